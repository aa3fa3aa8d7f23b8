using System;
using System.Linq;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    /// <summary>
    /// Denomination summary of the cash payments (EgyszeruUtalasKP, OsszevontUtalasKP): one row per
    /// benefit with its amount and the number of notes and coins of each denomination.
    /// </summary>
    public class EgyszeruKPRpt_CimletJegyzekOssz : UtalasRpt
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            setParameters();

            string[] fieldnames = new string[] { "Ellátás", " ", "Kifizetendő" }.Concat(cimletNames).ToArray();
            string[] fields = new string[] { "EllFormaTeljesNev", "CimzettNev", "Kifizetendo" }.Concat(cimletFields).ToArray();
            int[] fieldwidths = new int[] { 150, 10, 40 }.Concat(cimletFields.Select(c => 15)).ToArray();

            setReport("Címletjegyzék összesítő", fieldnames, fields, fieldwidths, null, "EllFormaTeljesNev");

            // For this list the openers store the where condition and the signatures instead of a
            // totals query.
            string[] summary = Store.getReportSummary<string[]>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (summary != null)
            {
                Labelalairasok.Text = summary[1];
            }
        }
    }
}
