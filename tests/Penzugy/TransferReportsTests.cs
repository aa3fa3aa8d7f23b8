using System;
using System.IO;
using Enterprise.Tests.Site;
using Xunit;

namespace Enterprise.Tests.Penzugy
{
    /// <summary>
    /// The cash payment list (~/pages/WinIKSZ_Penzugy/report/EgyszeruKPRpt_KifJegyz.aspx) through its own markup
    /// and ReportMaster, with the site's settings: a test page stores a list query as the transfer pages do
    /// (Store.storeReportParams, module 14), runs the list (its master stops at the database) and writes the columns it
    /// handed its master.
    /// </summary>
    public class TransferReportsTests
    {
        private const string Page =
            "<%@ Page Language=\"C#\" %>\n" +
            "<script runat=\"server\">\n" +
            "protected void Page_Load(object s, EventArgs e) {\n" +
            "  Session[kozszolgalati.pages.KSZH_Future.SESSION_MODULID] = \"14\";\n" +
            "  kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this, \"\", \"14\", new System.Data.SqlClient.SqlCommand(Request[\"sql\"]));\n" +
            "  var page = (Page)System.Web.Compilation.BuildManager.CreateInstanceFromVirtualPath(\"~/pages/WinIKSZ_Penzugy/report/EgyszeruKPRpt_KifJegyz.aspx\", typeof(Page));\n" +
            "  try { Server.Execute(page, new System.IO.StringWriter(), false); } catch (HttpException) { } // the master runs the query: no SQL Server here\n" +
            "  var fields = (string[])typeof(kozszolgalati.pages.WinIKSZ_Szoc.report.ReportMaster).GetField(\"fields\", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page.Master);\n" +
            "  Response.Clear(); Response.Write(\"[\" + string.Join(\",\", fields) + \"]\"); Response.End(); }\n" +
            "</script>\n";

        [Theory]
        // EgyszeruUtalasKP: each item's case number and due date.
        [InlineData("select B.EllFormaTeljesNev,B.CimzettNevSzul+'<br/>'+B.UtalasCim AS CimzettNev,B.FelvUgyiratszam+'<br/>'+convert(VARCHAR(10),B.EsedekesDatum,102) as Ugyiratszam FROM PugyTetelekWebViewFirst B where 1=1",
            "[EllFormaTeljesNev,rank,CimzettNev,Ugyiratszam,Kifizetendo,Alairas]")]
        // OsszevontUtalasKP: the payee's tax number.
        [InlineData(" SELECT B.EllFormaTeljesNev,B.CimzettNevSzul+'<br/>'+B.UtalasCim as CimzettNev,isnull(B.Adoszam,'') as Adoszam FROM PugyTetelekWebViewFirst B WHERE B.Kifizetendo>0",
            "[EllFormaTeljesNev,rank,CimzettNev,Adoszam,Kifizetendo,Alairas]")]
        public void The_cash_list_shows_the_case_number_of_simple_items_and_the_tax_number_of_combined_ones(string sql, string columns)
        {
            string root = SiteHost.TempSite("Kif.aspx", Page, "WinIKSZ_Penzugy/report/EgyszeruKPRpt_KifJegyz.aspx",
                "WinIKSZ_Szoc/report/ReportMaster.Master", "WinIKSZ_Szoc/UserControls/ReportHeader.ascx", "WinIKSZ_Szoc/UserControls/ReportFooter.ascx");
            string config = Path.Combine(SiteHost.RepositoryRoot(), "003_kozszolgalatipages", "siteconfig");
            File.Copy(Path.Combine(config, "web.config"), Path.Combine(root, "web.config"), true);
            using (var host = new SiteHost(root))
            {
                Assert.Contains(columns, host.Get("Kif.aspx?sql=" + Uri.EscapeDataString(sql)));
            }
        }
    }
}
