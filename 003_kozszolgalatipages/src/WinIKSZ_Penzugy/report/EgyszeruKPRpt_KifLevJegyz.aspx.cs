using System;
using kozszolgalati.pages.WinIKSZ_Szoc.report;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    /// <summary>
    /// Cash payment list with deductions (EgyszeruUtalasKP): each item with its data and the sum of
    /// its deductions, then one line per deduction, grouped by benefit.
    /// </summary>
    public class EgyszeruKPRpt_KifLevJegyz : UtalasRpt
    {
        /// <summary>
        /// The item's last column: the signature on the cash list; the bank list
        /// (EgyszeruGIRORpt_KifLevJegyz) shows the account number there.
        /// </summary>
        protected string utolsoField = "Alairas";
        protected string utolsoName = "Aláírás";

        protected void Page_Load(object sender, EventArgs e)
        {
            setParameters();

            string[] fieldnames = { "Ellátás", "Összeg felvételére jogosult", "Cím", "Adószám", "Ügyiratszám", "Esedékes", "Kifizetendő", "Levonás összesen", utolsoName, "Levonás jogcíme", "Levonás összege" };
            string[] fields = { "EllFormaTeljesNev", "CimzettNev", "Cim", "Adoszam", "Ugyiratszam", "EsedekesDatum", "Kifizetendo", "lev", utolsoField, "lev_jog", "lev_ossz" };
            int[] fieldwidths = { 150, 80, 100, 40, 50, 30, 40, 40, 60, 80, 40 };
            // The query gives one row per deduction (lev_jog, lev_ossz), so the item's columns
            // form the group above them.
            int[,] fieldsgroup = { { 0, 1, 1, 1, 1, 1, 1, 1, 1, 2, 2 }, { 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0 } };

            setReport("Kifizetési jegyzék levonásokkal", fieldnames, fields, fieldwidths, fieldsgroup, "EllFormaTeljesNev, CimzettNev, Ugyiratszam, EsedekesDatum, lev_jog");
            MyMasterPage.setNumberFormat(6, ReportMaster.NumberFormatType.DOUBLEFT);
            MyMasterPage.setNumberFormat(7, ReportMaster.NumberFormatType.DOUBLEFT);
            MyMasterPage.setNumberFormat(10, ReportMaster.NumberFormatType.DOUBLEFT);
            setSummary();
        }
    }
}
