namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the co-tenants without a co-tenancy contract (Listak, other lists).
    /// </summary>
    public class NincsSzerzodesReport : BerLakReport
    {
        public NincsSzerzodesReport()
            : base("Bérlőtársi szerződéssel nem rendelkező tagok",
                new string[] { "", "Név", "Születési idő", "Életkor", "Kezdete", "Cím" },
                new string[] { "rank", "UgyfelNev", "SzulIdo", "diffYearsCalc", "Kezdete", "Cim" },
                new int[] { 10, 60, 30, 15, 30, 60 })
        {
        }
    }
}
