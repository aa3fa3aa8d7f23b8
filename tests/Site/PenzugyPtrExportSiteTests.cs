using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// A page that holds PtrExportControl through its markup (~/pages/UserControls/SpecialControls/PtrExportControl.ascx,
    /// with its ImageLinkButton), served with the built assemblies; no database is chosen.
    /// </summary>
    public class PtrExportSite : IDisposable
    {
        public readonly SiteHost Host;

        public PtrExportSite()
        {
            string root = Path.Combine(Path.GetTempPath(), "ptrexport-" + Guid.NewGuid().ToString("N"));
            string src = Path.Combine(SiteHost.RepositoryRoot(), "003_kozszolgalatipages", "src");
            string special = Path.Combine(root, "pages", "UserControls", "SpecialControls");
            string szoc = Path.Combine(root, "pages", "WinIKSZ_Szoc", "UserControls");
            Directory.CreateDirectory(special);
            Directory.CreateDirectory(szoc);
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            Directory.CreateDirectory(Path.Combine(root, "temp"));
            File.Copy(Path.Combine(src, "UserControls", "SpecialControls", "PtrExportControl.ascx"), Path.Combine(special, "PtrExportControl.ascx"));
            File.Copy(Path.Combine(src, "WinIKSZ_Szoc", "UserControls", "ImageLinkButton.ascx"), Path.Combine(szoc, "ImageLinkButton.ascx"));
            string built = Path.GetDirectoryName(typeof(SiteHost).Assembly.Location);
            foreach (string dll in new[] { "kozszolgalati.dll", "BelneDex.dll", "AjaxControlToolkit.dll", "NPOI.Core.dll", "EPPlus.dll" })
                if (File.Exists(Path.Combine(built, dll)))
                    File.Copy(Path.Combine(built, dll), Path.Combine(root, "bin", dll));
            File.WriteAllText(Path.Combine(root, "web.config"),
                "<?xml version=\"1.0\"?><configuration><system.web><compilation debug=\"true\" /></system.web></configuration>");
            File.WriteAllText(Path.Combine(root, "Ptr.aspx"),
                "<%@ Page Language=\"C#\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"PtrExportControl\" Src=\"~/pages/UserControls/SpecialControls/PtrExportControl.ascx\" %>\n" +
                "<script runat=\"server\">protected void Page_Load(object s, EventArgs e) { PE.init(null, true); }</script>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><uc:PtrExportControl ID=\"PE\" runat=\"server\" /></form></body></html>");
            Host = new SiteHost(root);
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    public class PenzugyPtrExportSiteTests : IClassFixture<PtrExportSite>
    {
        private readonly SiteHost m_Host;

        public PenzugyPtrExportSiteTests(PtrExportSite site)
        {
            m_Host = site.Host;
        }

        [Fact]
        public void The_export_offers_both_file_kinds_and_without_a_database_says_none_was_chosen()
        {
            string page = m_Host.Get("Ptr.aspx");
            Assert.Contains("<option value=\"xlsx\">Excel 2007 (.xlsx)</option>", page);
            Assert.Contains("<option value=\"xls\">Excel 97/2003 (.xls)</option>", page);
            Assert.DoesNotContain("Nincs kiválasztva adatbázis.", page);

            string done = m_Host.PostBack("Ptr.aspx", page, new Dictionary<string, string>
                { { "PE$ILBExecute$CImageButton.x", "5" }, { "PE$ILBExecute$CImageButton.y", "5" }, { "PE$DropDownListTech", "xls" } });
            Assert.Contains("Nincs kiválasztva adatbázis.", done);
        }
    }
}
