namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The clients only (the list page's "csak névsor" box): every client of each database once, without the
    /// benefits.
    /// </summary>
    public class JarasListakrpt_csaknevsor : JarasListakReport
    {
        public JarasListakrpt_csaknevsor() : base("Ügyfelek névsora", "db,UgyfelNev",
            new[] { "", "Sorsz", "Név", "Születési idő", "Anyja neve", "Lakóhely" },
            new[] { "db", "rank", "UgyfelNev", "SzulIdo", "AnyjaNeve", "Cim" },
            new[] { 80, 10, 60, 25, 60, 100 },
            new[,] { { 0, 1, 1, 1, 1, 1 }, { 1, 1, 1, 0, 0, 0 } })
        {
        }
    }
}
