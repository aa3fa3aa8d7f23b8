using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.Common.report
{
    /// <summary>
    /// The next reviews of the current and the next month that the benefit pages store (TamogatasMaster.BeforePost,
    /// Tamogatasok.LoadPtl, Tamogatasok_onk.Helpers): their query as it stands, with the latest review of each benefit.
    /// </summary>
    public class KovFelulvizsgReport : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        /// <summary>
        /// The four arrays are parallel; the fields are the columns of the stored query.
        /// </summary>
        private string[] fieldnames = { "", "Név", "Ellátás", "Következő felülvizsgálat", "Felülvizsgálat dátuma", "Végezte", "Döntés", "Döntés dátuma", "Megszüntetés oka" };
        private string[] fields = { "rank", "UgyfelNev", "Rovidnev", "KovFelulVizsg", "FelulVizsgDate", "Vegezte", "Dontes", "DOntesDatum", "MegszuntetesOka" };
        private int[] fieldwidths = { 10, 45, 30, 25, 25, 35, 25, 25, 40 };
        private int[] fieldsortype = { 1, 1, 1, 1, 1, 1, 1, 1, 1 };
        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Következő felülvizsgálatok");
            MyMasterPage.setField(fieldnames, fields, fieldwidths, fieldsortype);

            // As on the other report pages, the query is read on the first load only.
            if (!IsPostBack)
            {
                SqlCommand commandParam = Store.getReportParams<SqlCommand>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
                if (commandParam != null)
                {
                    commandString = commandParam.CommandText;
                    commandParameters = ReportMaster.copyParam(commandParam.Parameters);
                }
            }

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            // The query's own numbering: form, next review, name.
            MyMasterPage.setOrderBy("rank");
        }
    }
}
