using System;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The register of the provided-for (EllatottakNyilv) through its own markup, after its first load stopped at
    /// the master's database: what its export asks for before it queries.
    /// </summary>
    [Collection(StoppedPageSite.Name)]
    public class EllatottakNyilvSiteTests
    {
        /// <summary>
        /// The benefit forms as the page's data source lists them, the one of the "ell" query value ticked, the
        /// interval tol-ig; ExcelExportClick, then what it gave (the exception that stopped it), the master's
        /// message and the interval.
        /// </summary>
        internal const string Page = StoppedPageSite.Head +
            "protected void Page_Load(object s, EventArgs e) {\n" +
            "  Page p = Open(\"~/pages/WinIKSZ_Szoc/Listazas/EllatottakNyilv.aspx\");\n" +
            "  var forms = (CheckBoxList)F(p, \"CheckBoxListEllatasok\");\n" +
            "  forms.Items.Add(new ListItem(\"Ápolási díj\", \"2104\")); forms.Items.Add(new ListItem(\"Közgyógyellátás\", \"2210\"));\n" +
            "  if (Request[\"ell\"] != null) forms.Items.FindByValue(Request[\"ell\"]).Selected = true;\n" +
            "  var interval = (DatumValasztoControl)F(p, \"EllatasDatumValaszto\");\n" +
            "  interval.setDatumFromValue(Request[\"tol\"] ?? \"\"); interval.setDatumToValue(Request[\"ig\"] ?? \"\");\n" +
            "  object stop = Call(p, \"ExcelExportClick\", null, null);\n" +
            "  Response.Write(stop + \"|\" + ((Label)F(p.Master, \"LBLMessage\")).Text + \"|\" + interval.getDatumFromValue() + \"-\" + interval.getDatumToValue());\n" +
            "}</script>";

        private readonly SiteHost m_Host;

        public EllatottakNyilvSiteTests(StoppedPageSite site)
        {
            m_Host = site.Host;
        }

        /// <summary>
        /// The export needs a ticked form and an interval; an open end is closed at 1900.01.01 or 2900.01.01 and the
        /// export goes on to its query (stopped here by the missing SQL Server).
        /// </summary>
        [Theory]
        [InlineData("", "|Nem választott ki ellátási formát!|-")]
        [InlineData("ell=2104", "|Nem választotta ki az ellátás folyósításának időpontját!|-")]
        [InlineData("ell=2104&tol=2024.01.01", "SqlException||2024.01.01-2900.01.01")]
        [InlineData("ell=2210&ig=2024.06.30", "SqlException||1900.01.01-2024.06.30")]
        public void TheExportNeedsATickedFormAndAnIntervalWhoseOpenEndItCloses(string query, string answer)
        {
            Assert.Equal(answer, m_Host.Get("Ellatottak.aspx?" + query));
        }
    }
}
