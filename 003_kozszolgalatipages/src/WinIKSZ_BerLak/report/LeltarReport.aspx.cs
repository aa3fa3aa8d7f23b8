namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the inventory items of each flat (Listak, other lists: flat inventory).
    /// </summary>
    public class LeltarReport : BerLakReport
    {
        public LeltarReport()
            : base("Lakásleltár",
                new string[] { "", "Típus", "Szobaszám", "Alapterület", "Komfortfokozat", "Cím", "Állapot", "Közművek", "Lakás felszereltsége", "Leltári szám" },
                new string[] { "rank", "TipusName", "Szobaszam", "Alapterulet", "Komfortfokozat", "Cim", "Allapot", "NameKozmuvek", "Item", "LeltariSzam" },
                new int[] { 10, 30, 20, 20, 30, 60, 30, 40, 50, 30 })
        {
        }
    }
}
