using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The submitted applications (EllKerelem) as the Kerelem page's grid lists them: the grid's query with its
    /// filter, stored by the page's print button without its ORDER BY.
    /// </summary>
    public class KerelemBeadasReport : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        /// <summary>
        /// The four arrays are parallel; the fields are the columns of the grid's query.
        /// </summary>
        private string[] fieldnames = { "Beadás dátuma", "Ügyiratszám", "Ügyfél neve", "Ellátás", "Jogcím", "HH/HHH" };
        private string[] fields = { "BeadasDatuma", "Ugyiratszam", "UgyfelNev", "Ellatas", "Jogcim", "HH_v_HHH" };
        private int[] fieldwidths = { 25, 30, 45, 50, 50, 15 };
        private int[] fieldsortype = { 1, 1, 1, 1, 1, 1 };
        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Beadott kérelmek");
            MyMasterPage.setField(fieldnames, fields, fieldwidths, fieldsortype);

            // As on the other report pages, the query is read on the first load only.
            if (!IsPostBack)
            {
                setParameters();
            }

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setOrderBy("KerelemID DESC");
        }

        private void setParameters()
        {
            SqlCommand commandParam = Store.getReportParams<SqlCommand>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (commandParam != null)
            {
                // The grid's own parameters are already written into the text (replaceParInSqlCommand); the
                // command carries only the filter's parameters.
                commandString = commandParam.CommandText;
                commandParameters = ReportMaster.copyParam(commandParam.Parameters);
            }
        }
    }
}
