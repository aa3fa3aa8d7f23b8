/*
 * The base page passes the module's stored arrears query and these columns to the report master,
 * ordered by rank.
 */
namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the late payments (Listak, arrears list).
    /// </summary>
    public class KesedelmekReport : BerLakReport
    {
        /// <summary>
        /// The three arrays share seven indexes, and no date columns are named.
        /// </summary>
        public KesedelmekReport()
            : base("Késedelmek",
                new string[] { "", "Bérlő neve", "Bérelt ingatlan címe", "Késedelmes díj összege", "Esedékesség dátuma", "Kiegyenlítés dátuma", "Késedelem típusa" },
                new string[] { "rank", "UgyfelNev", "Cim", "Osszeg", "Esedekesseg", "Kiegyenlitve", "Mivel" },
                new int[] { 10, 50, 60, 30, 30, 30, 40 })
        {
        }
    }
}
