/*
 * The base page reads the letting list's stored SQL and WHERE clause on the first request. It
 * passes them, with these columns, to the report master, ordered by rank.
 */
namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the lettings with their flats and decisions (Listak, letting list).
    /// </summary>
    public class BerlemenyReport : BerLakReport
    {
        /// <summary>
        /// All three arrays hold 14 entries, and no date columns are named.
        /// </summary>
        public BerlemenyReport()
            : base("Bérlések lista",
                new string[] { "", "Határozatszám", "Típus", "Szobaszám", "Alapterület", "Komfortfokozat", "Jogcím", "Cím", "Állapot", "Közművek", "Előforduló hibák", "Bérlő", "Bérlés dátuma", "Elutasítás / megszüntetés oka" },
                new string[] { "rank", "HatSzam", "TipusName", "Szobaszam", "Alapterulet", "Komfortfokozat", "Jogcim", "Cim", "Allapot", "NameKozmuvek", "NameFaulty", "Ugyfel", "BerlesDatuma", "ElutOK" },
                new int[] { 10, 30, 30, 20, 20, 30, 30, 60, 30, 40, 40, 50, 40, 40 })
        {
        }
    }
}
