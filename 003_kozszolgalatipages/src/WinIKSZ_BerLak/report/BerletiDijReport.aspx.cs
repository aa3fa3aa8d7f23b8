namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the rent charges of the lettings (Listak, rent list).
    /// </summary>
    public class BerletiDijReport : BerLakReport
    {
        public BerletiDijReport()
            : base("Bérleti díj lista",
                new string[] { "", "Bérlő", "Cím", "Esedékesség dátuma", "Bérleti díj", "Állapot" },
                new string[] { "rank", "Ugyfel", "Cim", "EsedekesDatum", "Osszeg", "Fizetve" },
                new int[] { 10, 50, 60, 30, 30, 20 }, datumOszlopok: new int[] { 3 })
        {
        }
    }
}
