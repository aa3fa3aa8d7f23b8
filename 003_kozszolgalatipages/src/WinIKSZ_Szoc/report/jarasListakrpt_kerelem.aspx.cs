namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// The applications list (list type 4): the applications (EllKerelem) with their date, file number and
    /// amount; in the guardianship module (17) the requests of the benefits (GyHivKerelemMain), with the date
    /// of the refusal in place of the amount.
    /// </summary>
    public class jarasListakrpt_kerelem : JarasListakReport
    {
        public jarasListakrpt_kerelem() : base("Kérelmek", "db,EllatasJogcim,UgyfelNev",
            new[] { "", "Ellátás", "Sorsz", "Név", "Ügyiratszám", "Beadás dátuma", "Összeg", "Elutasítás dátuma", "Születési idő", "Anyja neve", "Lakóhely" },
            new[] { "db", "EllatasJogcim", "rank", "UgyfelNev", "Ugyiratszam", "BeadasDatuma", "Osszeg", "ElutasitasDatum", "SzulIdo", "AnyjaNeve", "Cim" },
            new[] { 80, 150, 10, 50, 35, 25, 30, 25, 25, 50, 80 },
            new[,] { { 0, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2 }, { 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 } },
            "Osszeg")
        {
        }
    }
}
