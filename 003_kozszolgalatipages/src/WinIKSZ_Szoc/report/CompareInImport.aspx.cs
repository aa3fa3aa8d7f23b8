using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The comparison that FHTImport stores (a DataTable): for each imported client (FHTExport) whose data differ
    /// from the client's in the database (SzeUgyfel), the imported data in one line (newdata, "Új adat") and the
    /// database's under it (olddata, "Adatbázisban").
    /// </summary>
    public class CompareInImport : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        /// <summary>
        /// The four arrays are parallel; the database's line starts at index 8 (a new line of each row).
        /// </summary>
        private string[] fieldnames = { "", "Név", "Anyja neve", "Születési hely", "Születési idő", "Adóazonosító", "Számlaszám", "Cím",
                                        "", "Név (adatbázis)", "Anyja neve (adatbázis)", "Születési hely (adatbázis)", "Születési idő (adatbázis)", "Adóazonosító (adatbázis)", "Számlaszám (adatbázis)", "Cím (adatbázis)" };
        private string[] fields = { "newdata", "vez", "anya", "szu", "szi", "ado", "sza", "cim",
                                    "olddata", "vezDB", "anyaDB", "szuDB", "sziDB", "adoDB", "szaDB", "cimDB" };
        private int[] fieldwidths = { 25, 40, 40, 30, 22, 25, 40, 60, 25, 40, 40, 30, 22, 25, 40, 60 };
        private const int ADATBAZIS_SOR = 8;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Import és adatbázis eltérései");
            MyMasterPage.setField(fieldnames, fields, fieldwidths);
            MyMasterPage.setNew_line(ADATBAZIS_SOR, true);

            // The table is the opener's own; nothing stored gives no rows.
            MyMasterPage.setDataTable(Store.getReportParams<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString()));
        }
    }
}
