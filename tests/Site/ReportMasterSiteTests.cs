using System;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// A print page of the district lists over the report master, through their own markup: the rows that the list
    /// page stores are what the master prints.
    /// </summary>
    [Collection(StoppedPageSite.Name)]
    public class ReportMasterSiteTests
    {
        /// <summary>
        /// Signs a user in to the social module, stores a table as ListakJaras.selectAllit stores its rows (two
        /// clients of one benefit in one database), runs the name list's print page and writes what it rendered.
        /// </summary>
        internal const string Page = StoppedPageSite.Head +
            "protected void Page_Load(object s, EventArgs e) {\n" +
            "  Session[kozszolgalati.pages.KSZH_Future.SESSION_MODULID] = \"14\";\n" +
            "  var t = new DataTable();\n" +
            "  foreach (string c in new[] { \"db\", \"EllatasJogcim\", \"rank\", \"UgyfelNev\", \"SzulIdo\", \"AnyjaNeve\", \"Cim\" }) t.Columns.Add(c);\n" +
            "  t.Rows.Add(\"Alsóváros\", \"Ápolási díj\", \"1\", \"Kiss Anna\", \"1950.01.02\", \"Nagy Éva\", \"Fő utca 1.\");\n" +
            "  t.Rows.Add(\"Alsóváros\", \"Ápolási díj\", \"2\", \"Szabó Béla\", \"1961.03.04\", \"Tóth Ilona\", \"Kert utca 2.\");\n" +
            "  kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this, \"\", kozszolgalati.pages.WebIKSZ.getModulIDStat().ToString(), t);\n" +
            "  var w = new StringWriter(); Server.Execute(\"~/pages/WinIKSZ_Szoc/report/JarasListakrpt.aspx\", w);\n" +
            "  Response.Write(w.ToString());\n" +
            "}</script>";

        private readonly SiteHost m_Host;

        public ReportMasterSiteTests(StoppedPageSite site)
        {
            m_Host = site.Host;
        }

        [Fact]
        public void ThePrintPagePrintsTheStoredRowsUnderTheirGroup()
        {
            string html = System.Net.WebUtility.HtmlDecode(m_Host.Get("Riport.aspx"));
            Assert.Contains("Névsor", html);
            Assert.Contains("Kiss Anna", html);
            Assert.Contains("Tóth Ilona", html);
            Assert.Contains("Ápolási díj", html);
            Assert.True(html.IndexOf("Ápolási díj", StringComparison.Ordinal) < html.IndexOf("Kiss Anna", StringComparison.Ordinal), "the group's caption comes before its rows");
        }
    }
}
