namespace kozszolgalati.pages.WinIKSZ_BerLak.report
{
    /// <summary>
    /// Lists the debts of former tenants (Listak, other lists).
    /// </summary>
    public class KorabbiBerloTartozas : BerLakReport
    {
        public KorabbiBerloTartozas()
            : base("Korábbi bérlők tartozásai",
                new string[] { "", "Bérlő", "Cím", "Bérlet vége", "Tartozás" },
                new string[] { "rank", "Ugyfel", "Cim", "BerlesVege", "Tartozas" },
                new int[] { 10, 50, 60, 30, 30 })
        {
        }
    }
}
