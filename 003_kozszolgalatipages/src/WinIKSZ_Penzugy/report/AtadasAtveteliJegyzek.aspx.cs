using System;
using static Fuggvenyek.Constants;
using kozszolgalati.pages.WinIKSZ_Szoc.report;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    /// <summary>
    /// Handover list of the combined cash payments (OsszevontUtalasKP): each payee with the total
    /// and room for the receiver's signature and ID, then the items of the clients paid to them.
    /// </summary>
    public class AtadasAtveteliJegyzek : UtalasRpt
    {
        private string[] fieldnames = { "Összeg felvételére jogosult", "Születési idő", "Születési hely", "Anyja neve", "Cím", "Összesen", "Átvevő", "Azonosító",
                                        "Ssz.", "Ellátott neve", "Születési idő", "Összeg", "Esedékes" };
        private string[] fields = { "CimzettUgyfelNev", "kepvszul", "TelepulesNev", "AnyjaNeve", "UtalasCim", "szumm", "Atvevo", "Azon",
                                    "rank", "UgyfelNev", "SzulIdo", "UtalasOsszeg", "EsedekesDatum" };
        private int[] fieldwidths = { 80, 30, 50, 60, 100, 40, 60, 60, 10, 80, 30, 40, 30 };
        private int[,] fieldsgroup = { { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 1 }, { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0 } };

        protected void Page_Load(object sender, EventArgs e)
        {
            setParameters();
            // CimzettUgyfelID keeps payees of the same name apart in the order; it is not shown.
            setReport("Átadás-átvételi jegyzék", fieldnames, fields, fieldwidths, fieldsgroup, "CimzettUgyfelNev, CimzettUgyfelID, rank");
            // The birth dates and the due date come as dates; the other lists' dates are text
            // (convert 102) in their queries.
            MyMasterPage.setDatumFormatum(1, DateFormat.SHORT);
            MyMasterPage.setDatumFormatum(10, DateFormat.SHORT);
            MyMasterPage.setDatumFormatum(12, DateFormat.SHORT);
            MyMasterPage.setNumberFormat(5, ReportMaster.NumberFormatType.DOUBLEFT);
            MyMasterPage.setNumberFormat(11, ReportMaster.NumberFormatType.DOUBLEFT);
            setSummary();
        }
    }
}
