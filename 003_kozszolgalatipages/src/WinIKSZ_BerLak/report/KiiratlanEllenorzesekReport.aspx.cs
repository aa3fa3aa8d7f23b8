/*
 * The base page hands the module's stored inspection query and these columns to the report master,
 * ordered by rank.
 */
namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the lettings with no open inspection (Listak, inspections of type 2).
    /// </summary>
    public class KiiratlanEllenorzesekReport : BerLakReport
    {
        /// <summary>
        /// Index 11 of the parallel arrays, UtolsoEllenorzes, is the only column printed as a short
        /// date; BerlesDatuma at index 6 is not listed.
        /// </summary>
        public KiiratlanEllenorzesekReport()
            : base("Kiíratlan ellenőrzések",
                new string[] { "", "Bérlő", "Cím", "Komfortfokozat", "Szobaszám", "Alapterület", "Bérlés dátuma", "Ügyintéző", "Energetikai osztály", "Fűtési mód", "Melegvíz vételezési mód", "Utolsó ellenőrzés időpontja" },
                new string[] { "rank", "Ugyfel", "Cim", "Komfortfokozat", "Szobaszam", "Alapterulet", "BerlesDatuma", "Ugyintezo", "EnergetikaiOsztaly", "FutesiMod", "MelegvizVetelezesiMod", "UtolsoEllenorzes" },
                new int[] { 10, 50, 60, 30, 20, 20, 40, 40, 30, 30, 30, 30 }, datumOszlopok: new int[] { 11 })
        {
        }
    }
}
