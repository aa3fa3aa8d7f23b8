using System.Data;
using System.Linq;
using System.Reflection;
using kozszolgalati.pages.WinIKSZ_Szoc.report;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The rule of the district lists' print pages that needs no database: a page prints the columns of its list
    /// that the table the list page stored holds (the list page adds some of them only with some of its choices).
    /// </summary>
    public class ListazasReportsTests
    {
        /// <summary>
        /// The benefits list: its query (ListakJaras.selectAllit, list type 2) adds the due date and the amount only
        /// with the payments box; without a stored table the page prints every caption.
        /// </summary>
        [Fact]
        public void TheBenefitsListPrintsTheColumnsOfTheStoredTable()
        {
            string[] fields = (string[])typeof(JarasListakReport).GetField("fields", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(new jarasListakrpt_Tamadat());
            var table = new DataTable();
            foreach (string column in new[] { "rank", "UgyfelNev", "SzulIdo", "AnyjaNeve", "Cim", "UgyfelID", "EllatasJogcim",
                "FelvUgyiratszam", "FolyositasDatum", "MegszunesDatuma", "Apolt_ID", "db" })
                table.Columns.Add(column);

            Assert.Equal(new[] { "db", "EllatasJogcim", "rank", "UgyfelNev", "FelvUgyiratszam", "FolyositasDatum", "MegszunesDatuma",
                "SzulIdo", "AnyjaNeve", "Cim" }, JarasListakReport.shownColumns(table, fields).Select(i => fields[i]));

            table.Columns.Add("EsedekesDatum");
            table.Columns.Add("Összeg");
            table.Columns.Add("csop");
            Assert.Equal(fields, JarasListakReport.shownColumns(table, fields).Select(i => fields[i]));
            Assert.Equal(fields, JarasListakReport.shownColumns(null, fields).Select(i => fields[i]));
        }
    }
}
