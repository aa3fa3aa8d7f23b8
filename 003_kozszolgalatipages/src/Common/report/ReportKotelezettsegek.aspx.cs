using kozszolgalati.pages.WinIKSZ_Szoc.report;

namespace kozszolgalati.pages.Common.report
{
    /// <summary>
    /// The analytic register of the obligations (list type 8 of the guardianship office): each payment due of a
    /// benefit, with what was paid of it and what is left.
    /// </summary>
    public class ReportKotelezettsegek : JarasListakReport
    {
        public ReportKotelezettsegek() : base("Kötelezettségek analitikus nyilvántartása", "db,EllatasJogcim,UgyfelNev,SzulIdo",
            new[] { "", "Ellátás", "Sorsz", "Név", "Születési idő", "Ügyiratszám", "Esedékesség", "Összeg", "Pénz. telj. idő", "Pénz. telj. össz", "Fennmaradó kötelezettség" },
            new[] { "db", "EllatasJogcim", "rank", "UgyfelNev", "SzulIdo", "FelvUgyiratszam", "EsedekesDatum", "UtalasOsszeg", "UtalasDatum", "Fizetve", "Hatralek" },
            new[] { 80, 150, 10, 50, 25, 35, 25, 30, 25, 30, 30 },
            new[,] { { 0, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2 }, { 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 } },
            "UtalasOsszeg", "Fizetve", "Hatralek")
        {
        }
    }
}
