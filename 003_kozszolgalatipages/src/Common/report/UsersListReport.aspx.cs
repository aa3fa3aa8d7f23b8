using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.Common.report
{
    /// <summary>
    /// The current users of the chosen databases that UsersAndPermissions stores (a query): user name, full name
    /// and database, numbered within each database.
    /// </summary>
    public class UsersListReport : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        /// <summary>
        /// The four arrays are parallel; the fields are the columns of the stored query.
        /// </summary>
        private string[] fieldnames = { "Adatbázis", "", "Felhasználónév", "Teljes név" };
        private string[] fields = { "dbname", "rank", "FelhNev", "TeljesNev" };
        private int[] fieldwidths = { 40, 10, 40, 60 };
        private int[] fieldsortype = { 1, 1, 1, 1 };
        private string commandString = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Felhasználók");
            MyMasterPage.setField(fieldnames, fields, fieldwidths, fieldsortype);

            // As on the other report pages, the query is read on the first load only.
            if (!IsPostBack)
            {
                commandString = Store.getReportParams<string>(this.Page, "", WebIKSZ.getModulIDStat().ToString()) ?? "";
            }

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setOrderBy("dbname, rank");
        }
    }
}
