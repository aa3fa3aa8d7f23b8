/*
 * Builds the postal transfer list on the shared UtalasRpt steps. It reads the stored query, hands
 * the master eight columns grouped by benefit and sorted by benefit, rank and payee, then fills
 * the totals labels.
 */
using System;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    /// <summary>
    /// Postal transfer list (EgyszeruUtalas_Posta, OsszevontUtalasPosta): payee, amount, postal fee
    /// and note, grouped by benefit.
    /// </summary>
    public class EgyszeruPostaRpt : UtalasRpt
    {
        private string[] fieldnames = { "Ellátás", "Ssz.", "Összeg felvételére jogosult", "Esedékes", "Kifizetendő", "Utalványdíj", "Pénznem", "Közlemény" };
        private string[] fields = { "EllFormaTeljesNev", "rank", "CimzettNevSzul", "EsedekesDatum", "Kifizetendo", "UtalvanyDij", "Penznem", "Kozlemeny" };
        private int[] fieldwidths = { 150, 10, 100, 30, 40, 30, 20, 100 };
        /// <summary>
        /// The highest value in row 0 is 1, so there are two levels: level 0 (benefit) is shaded
        /// and level 1 is the plain detail row.
        /// </summary>
        private int[,] fieldsgroup = { { 0, 1, 1, 1, 1, 1, 1, 1 }, { 1, 1, 1, 0, 0, 0, 0, 0 } };

        protected void Page_Load(object sender, EventArgs e)
        {
            setParameters();
            setReport("Átadó jegyzék postai utaláshoz", fieldnames, fields, fieldwidths, fieldsgroup, "EllFormaTeljesNev, rank, CimzettNevSzul");
            setSummary();
        }
    }
}
