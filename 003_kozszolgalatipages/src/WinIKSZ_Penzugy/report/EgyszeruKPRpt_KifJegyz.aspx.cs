using System;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    /// <summary>
    /// Cash payment list (EgyszeruUtalasKP, OsszevontUtalasKP): one row per payee with a line for
    /// the signature, grouped by benefit.
    /// </summary>
    public class EgyszeruKPRpt_KifJegyz : UtalasRpt
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            setParameters();

            // The simple cash page lists each item's case number and due date (Ugyiratszam), the
            // combined one the payee's tax number (Adoszam) in the same place.
            bool ugyiratszam = commandString.IndexOf(" as Ugyiratszam", StringComparison.OrdinalIgnoreCase) >= 0;

            string[] fieldnames = { "Ellátás", "Ssz.", "Név, cím", ugyiratszam ? "Ügyiratszám<br/>Esedékes" : "Adószám", "Kifizetendő", "Aláírás" };
            string[] fields = { "EllFormaTeljesNev", "rank", "CimzettNev", ugyiratszam ? "Ugyiratszam" : "Adoszam", "Kifizetendo", "Alairas" };
            int[] fieldwidths = { 150, 10, 100, 50, 40, 70 };
            int[,] fieldsgroup = { { 0, 1, 1, 1, 1, 1 }, { 1, 1, 1, 0, 0, 0 } };

            setReport("Kifizetési jegyzék", fieldnames, fields, fieldwidths, fieldsgroup, "EllFormaTeljesNev, rank");
            setSummary();
        }
    }
}
