namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the payments of one bank statement month per account with the opening and closing balance (Listak, other lists: account balance).
    /// </summary>
    public class EgyenlegReport : BerLakReport
    {
        public EgyenlegReport()
            : base("Számla egyenleg lekérdezése",
                new string[] { "", "Számla sorszáma", "Számlakivonat hónapja", "Befizető", "Cím", "Azonosító", "Befizetés kelte", "Összeg", "Nyitó egyenleg", "Záró egyenleg" },
                new string[] { "rank", "SzamlaSorSzama", "SzamlaKivonatKelte", "Ugyfel", "Cim", "BerLakImportAzon", "BefizetesKelte", "Osszeg", "osszesen", "osszesen2" },
                new int[] { 10, 30, 30, 50, 60, 30, 30, 30, 30, 30 }, orderBy: "SzamlaSorSzama,rank", datumOszlopok: new int[] { 6 })
        {
        }
    }
}
