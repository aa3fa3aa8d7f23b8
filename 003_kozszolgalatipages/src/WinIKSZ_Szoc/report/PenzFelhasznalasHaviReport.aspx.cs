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
    /// The monthly form of PenzFelhasznalasRpt: for each benefit form's budget of the year and module, the amount
    /// paid out of it in each month of the year.
    /// </summary>
    public class PenzFelhasznalasHaviReport : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        /// <summary>
        /// The four arrays are parallel: column header, result column, width and sort type share one index.
        /// </summary>
        private string[] fieldnames = { "Ellátás", "Hónap", "Előirányzat", "Felhasznált" };
        private string[] fields = { "Ellatas", "Honap", "Eloiranyzat", "Felhasznalt" };
        private int[] fieldwidths = { 70, 15, 30, 30 };
        private int[] fieldsortype = { 1, 2, 2, 2 };
        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setField(fieldnames, fields, fieldwidths, fieldsortype);
            MyMasterPage.setNumberFormat(2, ReportMaster.NumberFormatType.DOUBLE);
            MyMasterPage.setNumberFormat(3, ReportMaster.NumberFormatType.DOUBLE);

            PenzFelhasznalasReport.PenzFelhParameters par = Store.getReportParams<PenzFelhasznalasReport.PenzFelhParameters>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            MyMasterPage.setTitle_name(par == null ? "Havi pénzfelhasználás" : string.Format("Havi pénzfelhasználás {0}", par.Year));

            // As on the other report pages, the query is built on the first load only.
            if (!IsPostBack && par != null)
            {
                commandString = string.Format(@"SELECT EF.EllFormaTeljesNev AS Ellatas, K.Honap, EE.Osszeg AS Eloiranyzat, K.Felhasznalt
                    FROM EllEloiranyzat EE
                    LEFT OUTER JOIN EllForma EF ON EF.EllFormaID = EE.EllFormaID
                    INNER JOIN ({0}) K ON K.EllFormaID = EE.EllFormaID
                    WHERE EE.ModulID = @ModulID AND EE.Ev = @Ev",
                    string.Format(PenzFelhasznalasRpt.FELHASZNALT_SQL, "MONTH(B.UtalasDatum) AS Honap,", ", MONTH(B.UtalasDatum)"));
                commandParameters = PenzFelhasznalasRpt.getSqlParameters(par);
            }

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setOrderBy("Ellatas, Honap");
        }
    }
}
