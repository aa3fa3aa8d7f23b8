using System;
using kozszolgalati.pages.WinIKSZ_Szoc.report;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    /// <summary>
    /// Bank transfer list of the simple and combined bank transfer pages (GIRO, OTP branch and
    /// terminal, Raiffeisen, Volksbank): payee, account number, amount and note, grouped by benefit.
    /// </summary>
    public class EgyszeruOTPFiokRpt : UtalasRpt
    {
        private string[] fieldnames = { "Ellátás", "Ssz.", "Összeg felvételére jogosult", "Számlaszám", "Esedékes", "Kifizetendő", "Pénznem", "Cím", "Adószám", "Közlemény" };
        private string[] fields = { "EllFormaTeljesNev", "rank", "CimzettNev", "CimzettSzamlaSzam", "Esedekes", "Kifizetendo", "Penznem", "UtalasCim", "Adoszam", "Kozlemeny" };
        private int[] fieldwidths = { 150, 10, 80, 60, 30, 40, 20, 100, 40, 100 };
        private int[,] fieldsgroup = { { 0, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, { 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 } };

        protected void Page_Load(object sender, EventArgs e)
        {
            setParameters();
            setReport("Átadó jegyzék csoportos utaláshoz", fieldnames, fields, fieldwidths, fieldsgroup, "EllFormaTeljesNev, rank, CimzettNev");
            MyMasterPage.setNumberFormat(5, ReportMaster.NumberFormatType.DOUBLEFT);
            setSummary();
        }
    }
}
