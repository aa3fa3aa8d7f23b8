/*
 * Builds the compact cash payment list on the shared UtalasRpt steps. It reads the stored query,
 * hands the master five columns with the benefit column as the shaded group, and fills the totals
 * labels.
 */
using System;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    /// <summary>
    /// Compact cash payment list (EgyszeruUtalasKP, OsszevontUtalasKP): payee, address, amount and
    /// due date, grouped by benefit.
    /// </summary>
    public class EgyszeruKPRpt_KifJegyzTom : UtalasRpt
    {
        private string[] fieldnames = { "Ellátás", "Összeg felvételére jogosult", "Cím", "Kifizetendő", "Esedékes" };
        private string[] fields = { "EllFormaTeljesNev", "CimzettNevSzul", "UtalasCim", "Kifizetendo", "EsedekesDatum" };
        private int[] fieldwidths = { 150, 100, 100, 40, 30 };
        /// <summary>
        /// Row 0 gives the benefit column level 0 and the others level 1, so setReport finds two
        /// levels and shades only the benefit heading. The whole array goes to the master as it is.
        /// </summary>
        private int[,] fieldsgroup = { { 0, 1, 1, 1, 1 }, { 1, 1, 0, 0, 0 } };

        protected void Page_Load(object sender, EventArgs e)
        {
            setParameters();
            setReport("Kifizetési jegyzék (tömör)", fieldnames, fields, fieldwidths, fieldsgroup, "EllFormaTeljesNev, CimzettNevSzul");
            setSummary();
        }
    }
}
