namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the flats that can be let, with their current tenant (Listak, flat list).
    /// </summary>
    public class BerlakasReport : BerLakReport
    {
        public BerlakasReport()
            : base("Bérbe adható ingatlanok listája",
                new string[] { "", "Típus", "Szobaszám", "Alapterület", "Komfortfokozat", "Cím", "Állapot", "Közművek", "Előforduló hibák", "Bérlő", "Bérlés dátuma" },
                new string[] { "rank", "TipusName", "Szobaszam", "Alapterulet", "Komfortfokozat", "Cim", "Allapot", "NameKozmuvek", "NameFaulty", "Ugyfel", "BerlesDatuma" },
                new int[] { 10, 30, 20, 20, 30, 60, 30, 40, 40, 50, 40 })
        {
        }
    }
}
