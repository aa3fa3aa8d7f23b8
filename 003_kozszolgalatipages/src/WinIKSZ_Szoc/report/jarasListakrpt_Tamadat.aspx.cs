namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The benefits list (list type 2): each client's benefit with its decision and dates; the due date and
    /// the amount only where the list asked for the payments (then one row per payment).
    /// </summary>
    public class jarasListakrpt_Tamadat : JarasListakReport
    {
        public jarasListakrpt_Tamadat() : base("Támogatások", "db,EllatasJogcim,UgyfelNev",
            new[] { "", "Ellátás", "Sorsz", "Név", "Ügyiratszám", "Folyósítás dátuma", "Folyósítás vége", "Születési idő", "Anyja neve", "Lakóhely", "Esedékesség", "Összeg" },
            new[] { "db", "EllatasJogcim", "rank", "UgyfelNev", "FelvUgyiratszam", "FolyositasDatum", "MegszunesDatuma", "SzulIdo", "AnyjaNeve", "Cim", "EsedekesDatum", "Összeg" },
            new[] { 80, 150, 10, 50, 35, 25, 25, 25, 50, 80, 25, 30 },
            new[,] { { 0, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 }, { 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0 } },
            "Összeg")
        {
        }
    }
}
