/*
 * The base page reads the tender list query that Listak stored for the module on the first
 * request. It hands that query, with these columns, to the report master, ordered by rank.
 */
namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the tendered flats with their applicants (Listak, tender list).
    /// </summary>
    public class PalyazatReport : BerLakReport
    {
        /// <summary>
        /// The three arrays hold 18 parallel entries, and no index is named as a date column.
        /// </summary>
        public PalyazatReport()
            : base("Pályázott ingatlanok listája",
                new string[] { "", "Iktatószám", "Pályázat kiírás dátuma", "Típus", "Szobaszám", "Alapterület", "Komfortfokozat", "Jogcím", "Cím", "Állapot", "Közművek", "Előforduló hibák", "Pályázó", "Bérlés dátuma", "Elutasítás oka", "Egy főre eső alapterület", "Beteg személy", "18 év alattiak száma" },
                new string[] { "rank", "IktatoSzam", "KiirasDatuma", "TipusName", "Szobaszam", "Alapterulet", "Komfortfokozat", "Jogcim", "Cim", "Allapot", "NameKozmuvek", "NameFaulty", "Ugyfel", "BerlesDatuma", "ElutOK", "TarsDB", "Beteg", "KISDB" },
                new int[] { 10, 30, 40, 30, 20, 20, 30, 30, 60, 30, 40, 40, 50, 40, 40, 20, 15, 15 })
        {
        }
    }
}
