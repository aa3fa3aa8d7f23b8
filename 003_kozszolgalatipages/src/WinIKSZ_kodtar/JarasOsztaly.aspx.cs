/*
 * Reads and saves one text setting, stored under key PARAM_JARASOSZTALY, in the database named by
 * getJarasDatabaseStat. The value is loaded into the text box only on the first GET and is written
 * through SetStrDBParam when the save button is clicked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class JarasOsztaly : System.Web.UI.Page
    {
        /// <summary>
        /// The setting key is used both when reading and when saving, so the two always address the
        /// same entry.
        /// </summary>
        const string PARAM_JARASOSZTALY = "JARO";
        WebIKSZ MyMasterPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterPage.initLeszarmazottData(true);
            // The master toolbar is hidden; ILBSave is the only way to save on this page.
            MyMasterPage.getMasterControl().showButtons(false);

            ILBSave.setEvent(OnSave);
            if (!IsPostBack)
            {
                // Takes the first column of the first row. '' is passed as getStrDBParam's second
                // argument.
                TextBoxJarasOsztaly.Text = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(
                 string.Format("select {0}.dbo.getStrDBParam('{1}','')", WebIKSZ.getJarasDatabaseStat(Page, true), PARAM_JARASOSZTALY)
                )[0][0].ToString();
            }
        }

        private void OnSave(object sender, EventArgs e)
        {
            // The database name and the key are formatted into the SQL text, while the entered
            // value goes in as a parameter.
            Fuggvenyek.DBFuncs.execSql(
                string.Format("exec {0}.dbo.SetStrDBParam '{1}',@Value", WebIKSZ.getJarasDatabaseStat(Page, true), PARAM_JARASOSZTALY),
                new SqlParameter[] { new SqlParameter("@Value", TextBoxJarasOsztaly.Text) }
                );
            // Echoes the saved text back to the user as confirmation.
            LBLInfo.Text = "Elmentve, a mentett adat: " + TextBoxJarasOsztaly.Text;
        }

    }
}
