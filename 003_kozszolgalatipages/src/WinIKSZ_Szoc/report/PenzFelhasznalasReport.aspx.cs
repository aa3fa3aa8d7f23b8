using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The yearly budget's use that PenzFelhasznalas prints: for each benefit form's budget of the year and module
    /// (EllEloiranyzat), the amount paid out of it in the year (the paid splits, PugyPenzugyBontas, of the
    /// benefits of that form, EllFelvetel) and what remains.
    /// </summary>
    public class PenzFelhasznalasRpt : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        /// <summary>
        /// The four arrays are parallel: column header, result column, width and sort type share one index.
        /// </summary>
        private string[] fieldnames = { "Ellátás", "Előirányzat", "Felhasznált", "Maradvány" };
        private string[] fields = { "Ellatas", "Eloiranyzat", "Felhasznalt", "Maradvany" };
        private int[] fieldwidths = { 70, 30, 30, 30 };
        private int[] fieldsortype = { 1, 2, 2, 2 };
        private string commandString = "";
        private SqlParameter[] commandParameters = null;

        /// <summary>
        /// The paid amounts of the year by benefit form: a split counts when it is paid ('F') and its transfer
        /// date falls in the year.
        /// </summary>
        public static readonly string FELHASZNALT_SQL = @"SELECT F.EllFormaID, {0} SUM(B.Osszeg) AS Felhasznalt
                FROM PugyPenzugyBontas B
                INNER JOIN PugyPenzugy P ON P.PugyID = B.PugyID
                INNER JOIN EllFelvetel F ON F.FelvetelID = P.FelvetelID
                WHERE B.Fizetve = 'F' AND YEAR(B.UtalasDatum) = @Ev AND F.ModulID = @ModulID
                GROUP BY F.EllFormaID {1}";

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setField(fieldnames, fields, fieldwidths, fieldsortype);
            for (int i = 1; i < fields.Length; i++)
            {
                MyMasterPage.setNumberFormat(i, ReportMaster.NumberFormatType.DOUBLE);
            }

            PenzFelhasznalasReport.PenzFelhParameters par = Store.getReportParams<PenzFelhasznalasReport.PenzFelhParameters>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            MyMasterPage.setTitle_name(par == null ? "Pénzfelhasználás" : string.Format("Pénzfelhasználás {0}", par.Year));

            // As on the other report pages, the query is built on the first load only.
            if (!IsPostBack && par != null)
            {
                commandString = string.Format(@"SELECT EF.EllFormaTeljesNev AS Ellatas, EE.Osszeg AS Eloiranyzat, ISNULL(K.Felhasznalt, 0) AS Felhasznalt,
                        EE.Osszeg - ISNULL(K.Felhasznalt, 0) AS Maradvany
                    FROM EllEloiranyzat EE
                    LEFT OUTER JOIN EllForma EF ON EF.EllFormaID = EE.EllFormaID
                    LEFT OUTER JOIN ({0}) K ON K.EllFormaID = EE.EllFormaID
                    WHERE EE.ModulID = @ModulID AND EE.Ev = @Ev", string.Format(FELHASZNALT_SQL, "", ""));
                commandParameters = getSqlParameters(par);
            }

            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setParameterek(commandParameters);
            MyMasterPage.setOrderBy("Ellatas");
        }

        /// <summary>
        /// @Ev and @ModulID from the stored year and module; a value that is not a number gives 0, which matches
        /// no row (as EgyszeruListaEv does with its year).
        /// </summary>
        public static SqlParameter[] getSqlParameters(PenzFelhasznalasReport.PenzFelhParameters par)
        {
            int ev, modulID;
            int.TryParse(par.Year, out ev);
            int.TryParse(par.ModulID, out modulID);
            return new SqlParameter[]
            {
                new SqlParameter("@Ev", SqlDbType.Int) { Value = ev },
                new SqlParameter("@ModulID", SqlDbType.Int) { Value = modulID }
            };
        }
    }
}
