using kozszolgalati.pages.WinIKSZ_Szoc.report;

namespace kozszolgalati.pages.WinIKSZ_Gyermek.report
{
    /// <summary>
    /// The representatives and the represented (list type 6 of the child protection module, the advance of child
    /// support): per benefit each representative with the children represented and their payments.
    /// </summary>
    public class jarasKepviselo_kepviselt_lista : JarasListakReport
    {
        public jarasKepviselo_kepviselt_lista() : base("Gyermektartásdíj megelőlegezése lista", "db,EllatasJogcim,KepviseloNev,UgyfelNev",
            new[] { "", "Ellátás", "Képviselő", "Születési idő", "Születési hely", "Anyja neve", "TAJ szám", "Cím",
                "Sorsz", "Képviselt", "Születési idő", "Születési hely", "Anyja neve", "TAJ szám", "Ügyiratszám", "Folyósítás dátuma", "Megszűnés dátuma", "Összeg" },
            new[] { "db", "EllatasJogcim", "KepviseloNev", "KepvSzulIdo", "KepvSzulHely", "KepvAnyjaNeve", "KepviseloTAJ", "Kepvcime",
                "rnk", "UgyfelNev", "SzulIdo", "SzulHely", "AnyjaNeve", "UgyfelTAJ", "FelvUgyiratszam", "FolyositasDatum", "MegszunesDatuma", "UtalasOsszeg" },
            new[] { 80, 150, 50, 25, 40, 50, 30, 80, 10, 50, 25, 40, 50, 30, 35, 25, 25, 30 },
            new[,] { { 0, 1, 2, 2, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 3, 3, 3, 3 }, { 1, 1, 1, 1, 0, 0, 0, 0, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0 } },
            "UtalasOsszeg")
        {
        }
    }
}
