namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The name list of the district lists (list type 1): the clients of each benefit, per database.
    /// </summary>
    public class JarasListakrpt : JarasListakReport
    {
        public JarasListakrpt() : base("Névsor", "db,EllatasJogcim,UgyfelNev",
            new[] { "", "Ellátás", "Sorsz", "Név", "Születési idő", "Anyja neve", "Lakóhely" },
            new[] { "db", "EllatasJogcim", "rank", "UgyfelNev", "SzulIdo", "AnyjaNeve", "Cim" },
            new[] { 80, 150, 10, 60, 25, 60, 100 },
            new[,] { { 0, 1, 2, 2, 2, 2, 2 }, { 1, 1, 1, 1, 0, 0, 0 } })
        {
        }
    }
}
