using System.Data.SqlClient;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the lettings that the group charge page (BerlakCsoportosEloiras) selects, with the
    /// charge that each already has for the chosen month.
    /// </summary>
    public class CsEloirasreport : BerLakReport
    {
        public CsEloirasreport()
            : base("Csoportos előírás",
                new string[] { "Azonosító", "Bérlő", "Cím", "Jogcím", "Bérbeadás", "Előírás" },
                new string[] { "ID", "UgyfelNev", "Cim", "Jogcim", "BerlesDatum", "Eloiras" },
                new int[] { 20, 50, 60, 30, 30, 30 }, orderBy: "UgyfelNev", datumOszlopok: new int[] { 4 })
        {
        }

        protected override void setParameters()
        {
            // The group charge page stores the WHERE clause of its grid (beginning with WHERE, over
            // the aliases BA and BL of its charge insert) and the first day of the chosen month.
            string[] param = Store.getReportParams<string[]>(this, "", WebIKSZ.getModulIDStat().ToString());
            if (param != null)
            {
                commandString = @"SELECT BA.ID, U.UgyfelNev, BL.Cim, J.Megnevezes AS Jogcim, BA.BerlesDatum
                        ,(SELECT SUM(E.Osszeg) FROM BerLakEloiras E WHERE E.BerbeAdasID=BA.ID AND dbo.FirstDayOfMonth(E.EloirasDatum)=@EloirasDatum) AS Eloiras
                    FROM BerLakBerbeAdas BA
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN BerLakasView BL ON BA.LakasID=BL.ID
                    LEFT OUTER JOIN BerLakJogcim J ON BA.JogcimID=J.ID
                    " + param[0];
                commandParameters = new SqlParameter[] { new SqlParameter("@EloirasDatum", param[1]) };
            }
        }
    }
}
