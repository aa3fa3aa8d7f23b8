using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The items of the FHT import (FHTExport, and the family data of FHTCsaladExport) that FHTXLSTetelek prints:
    /// it stores nothing and names the kind of its list in the address (sikeres: 1 the successful ones, 0 the
    /// failed ones, 2 the pending ones), as its grid lists them.
    /// </summary>
    public class FHTExcelImport : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        /// <summary>
        /// The three arrays are parallel: column header, result column and width share one index.
        /// </summary>
        private string[] fieldnames = { "Állapot", "TAJ szám", "Vezetéknév", "Utónév", "Születési idő", "Ügyiratszám", "Ellátás", "Hibaüzenet" };
        private string[] fields = { "ALLAPOT", "TAJSzam", "Vez_Nev", "Uto_Nev", "SzulIdo", "FelvUgyiratszam", "EllatasTipus", "HibaUzenet" };
        private int[] fieldwidths = { 25, 25, 30, 30, 22, 30, 25, 60 };

        /// <summary>
        /// The items of both tables with their state, as FHTXLSTetelek's grid reads them; {0} is the condition of
        /// the list's kind, put into both halves.
        /// </summary>
        private const string SQL = @"SELECT * FROM
                (
                    (
                      SELECT TOP 10000000 ID
                          ,CASE WHEN Sikeres = 1 THEN 'KÉSZ' WHEN ISNULL(HibaUzenet,'')='' THEN 'FOLYAMATBAN' ELSE 'HIBÁS' END ALLAPOT
                          ,TAJSzam, Vez_Nev, Uto_Nev, SzulIdo, FelvUgyiratszam
                          ,CASE SUBSTRING(ISNULL(EllatasTipus, ' '), 1, 1)
                              WHEN ' ' THEN 'FHT' WHEN 'F' THEN 'FHT' WHEN 'Ö' THEN 'FHT' WHEN '5' THEN 'FHT'
                              WHEN 'E' THEN 'EGYT' WHEN 'G' THEN 'EGYT'
                           END EllatasTipus
                          ,HibaUzenet
                      FROM FHTExport E
                      {0}
                    )
                    UNION
                    (
                      SELECT TOP 10000000 ID
                          ,CASE WHEN CS.Sikeres = 1 THEN 'KÉSZ' WHEN ISNULL(CS.HibaUzenet,'')='' THEN 'FOLYAMATBAN' ELSE 'HIBÁS' END ALLAPOT
                          ,CS.TAJ AS TAJSzam, CS.Vez_Nev, CS.Uto_Nev, CS.SzulIdo, NULL AS FelvUgyiratszam
                          ,'Családi adat' EllatasTipus
                          ,CS.HibaUzenet
                      FROM FHTCsaladExport AS CS
                      {0}
                    )
                ) AS Q";

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            string sikeres = Request.Params["sikeres"];
            string feltetel = getFeltetel(sikeres);

            // The successful list shows no message, as the grid hides it.
            bool uzenet = sikeres != "1";
            MyMasterPage.setField(uzenet ? fieldnames : fieldnames.Take(fieldnames.Length - 1).ToArray(),
                uzenet ? fields : fields.Take(fields.Length - 1).ToArray(),
                uzenet ? fieldwidths : fieldwidths.Take(fieldwidths.Length - 1).ToArray());
            MyMasterPage.setDatumFormatum(Array.IndexOf(fields, "SzulIdo"), Constants.DateFormat.SHORT);
            MyMasterPage.setTitle_name(getTitle(sikeres));

            // An address without a known kind gives an empty command, as the grid sets no query for it. The
            // query is set on the first load only, as on the other report pages.
            MyMasterPage.setCommandstring(!IsPostBack && feltetel != null ? string.Format(SQL, feltetel) : "");
            MyMasterPage.setOrderBy("Vez_Nev, Uto_Nev, SzulIdo");
        }

        /// <summary>
        /// The condition of the list's kind, as FHTXLSTetelek's grid sets it: 1 successful, 0 failed (not
        /// successful, with a message), 2 pending (no result yet, no message); any other value null.
        /// </summary>
        public static string getFeltetel(string sikeres)
        {
            switch (sikeres)
            {
                case "1": return "WHERE ISNULL(Sikeres, 0) = 1";
                case "0": return "WHERE (ISNULL(Sikeres,0) = 0) AND (ISNULL(HibaUzenet,'') != '')";
                case "2": return "WHERE (Sikeres IS NULL) AND (ISNULL(HibaUzenet,'') = '')";
                default: return null;
            }
        }

        /// <summary>The title of the list's kind, the caption of FHTXLSTetelek's grid.</summary>
        public static string getTitle(string sikeres)
        {
            switch (sikeres)
            {
                case "1": return "Sikeres küldések";
                case "0": return "Küldés során előforduló hibák";
                case "2": return "Folyamatban lévő (még fel nem adott) tételek";
                default: return "FHT tételek";
            }
        }
    }
}
