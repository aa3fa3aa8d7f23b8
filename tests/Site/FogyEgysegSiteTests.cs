using System;
using System.IO;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The municipal benefits' consumption-unit window (szoc_page_onk/FogyEgyseg), served through its own markup
    /// with a script that runs its calculations that need no database.
    /// </summary>
    public class FogyEgysegSiteTests
    {
        [Fact]
        public void TheRecognisedFlatSizeGrowsWithTheHousehold()
        {
            string src = Path.Combine(SiteHost.RepositoryRoot(), "003_kozszolgalatipages", "src");
            string markup = File.ReadAllText(Path.Combine(src, "WinIKSZ_Szoc", "szoc_page_onk", "FogyEgyseg.aspx"));
            int directive = markup.IndexOf("%>") + 2;
            string page = markup.Substring(0, directive) + "\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"MessageControl\" Src=\"~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"ReportFooter\" Src=\"~/pages/WinIKSZ_Szoc/UserControls/ReportFooter.ascx\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"ReportHeader\" Src=\"~/pages/WinIKSZ_Szoc/UserControls/ReportHeader.ascx\" %>\n" +
                "<script runat=\"server\">protected override void OnPreRender(EventArgs e) { base.OnPreRender(e);\n" +
                "  string s = \"[\"; foreach (string n in new[] { \"\", \"1\", \"2\", \"3\", \"4\", \"6\" }) { TextBoxDEgyuttlakok.Text = n; s += lakasMeretCalc() + \"|\"; }\n" +
                "  Response.Write(s + \"]\"); }</script>\n" +
                markup.Substring(directive);
            string root = SiteHost.TempSite("FogyEgyseg.aspx", page,
                "WinIKSZ_Szoc/UserControls/MessageControl.ascx", "WinIKSZ_Szoc/UserControls/ReportFooter.ascx", "WinIKSZ_Szoc/UserControls/ReportHeader.ascx");
            using (var host = new SiteHost(root))
            {
                Assert.Contains("[0|35|45|55|65|75|]", host.Get("FogyEgyseg.aspx"));
            }
        }
    }
}
