/*
 * Serves a temporary site whose single page holds the export control, with `init(null, true)`
 * called from `Page_Load`, and checks the page twice. The first GET must offer both spreadsheet
 * formats and must not show the no-database message yet. A postback then clicks the execute image
 * button with the older format chosen, and that message must appear. The fixture builds the site
 * once for the test class, and the test reaches it through its host.
 */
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
            // The paths after the markup name the control files copied beside the page: the export
            // control, and the image link button it contains.
            string root = SiteHost.TempSite("Ptr.aspx",
                "<%@ Page Language=\"C#\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"PtrExportControl\" Src=\"~/pages/UserControls/SpecialControls/PtrExportControl.ascx\" %>\n" +
                "<script runat=\"server\">protected void Page_Load(object s, EventArgs e) { PE.init(null, true); }</script>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><uc:PtrExportControl ID=\"PE\" runat=\"server\" /></form></body></html>",
                "UserControls/SpecialControls/PtrExportControl.ascx", "WinIKSZ_Szoc/UserControls/ImageLinkButton.ascx");
            // The host is created only after `TempSite` has written the page and its controls
            // under `root`.
            Host = new SiteHost(root);
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    public class PenzugyPtrExportSiteTests : IClassFixture<PtrExportSite>
    {
        /// <summary>
        /// Taken from the shared fixture, so every test in the class uses the same running site.
        /// </summary>
        private readonly SiteHost m_Host;

        public PenzugyPtrExportSiteTests(PtrExportSite site)
        {
            m_Host = site.Host;
        }

        [Fact]
        public void The_export_offers_both_file_kinds_and_without_a_database_says_none_was_chosen()
        {
            string page = m_Host.Get("Ptr.aspx");
            // Both options must be rendered, with these exact values and captions, before any
            // action is taken.
            Assert.Contains("<option value=\"xlsx\">Excel 2007 (.xlsx)</option>", page);
            Assert.Contains("<option value=\"xls\">Excel 97/2003 (.xls)</option>", page);
            Assert.DoesNotContain("Nincs kiválasztva adatbázis.", page);

            // `PostBack` is handed the first response so that the postback builds on that page. An
            // image button reports its click as `.x` and `.y` coordinates under its unique name,
            // so both fields are sent to raise the click. `DropDownListTech` picks the xls option.
            string done = m_Host.PostBack("Ptr.aspx", page, new Dictionary<string, string>
                { { "PE$ILBExecute$CImageButton.x", "5" }, { "PE$ILBExecute$CImageButton.y", "5" }, { "PE$DropDownListTech", "xls" } });
            // The no-database message shows only after the execute click, because `init` was given
            // null.
            Assert.Contains("Nincs kiválasztva adatbázis.", done);
        }
    }
}
