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
    /// The environment study list that KornyezetVizsgBase prints: its stored conditions (KornyezetVizsgalat.ListForm)
    /// turned into the columns, query and parameters of KornyezetVizsgalat, as the list page exports them.
    /// </summary>
    public class KornyezetVizsgalatRpt : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Környezettanulmányok");

            KornyezetVizsgalat.ListForm lf = Store.getReportParams<KornyezetVizsgalat.ListForm>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (lf != null)
            {
                string[] fields = KornyezetVizsgalat.getFields(lf);
                MyMasterPage.setField(KornyezetVizsgalat.getSqlLabel(lf), fields, null);
                // The query is read on the first load only, as on the other report pages.
                if (!IsPostBack)
                {
                    commandString = KornyezetVizsgalat.getSqlCommand(lf);
                    commandParameters = KornyezetVizsgalat.getSqlParameters(lf);
                }
            }
            else
            {
                // Nothing stored: the plain columns and an empty command.
                MyMasterPage.setField(new string[] { "Név", "Születési idő", "Cím" }, new string[] { "UgyfelNev", "SzulIdo", "Cim" }, null);
            }
            // The birth date and the study dates come as dates.
            MyMasterPage.setDatumFormatumAllColumns(Constants.DateFormat.SHORT);

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            // The list page's order.
            MyMasterPage.setOrderBy("U.UgyfelNev,U.SzulIdo,U.Cim");
        }
    }
}
