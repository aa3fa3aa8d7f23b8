using System;
using System.IO;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// Tamogatasok.checkShortDate, the month check that the date controls (ViszFizPopup, Levonasok, PugyControl)
    /// run before a save, on a page with the MessageControl markup (~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx).
    /// </summary>
    public class TamogatasokSiteTests
    {
        [Fact]
        public void CheckShortDateTakesYearDotMonthAndShowsTheFormatMessageOtherwise()
        {
            string root = SiteHost.TempSite("Datum.aspx",
                "<%@ Page Language=\"C#\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"Message\" Src=\"~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx\" %>\n" +
                "<script runat=\"server\">protected void Page_PreRender(object s, EventArgs e) {\n" +
                "  Result.Text = \"[\" + kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Tamogatasok.checkShortDate(\"2020.03\", M1, \"01\")\n" +
                "    + \"|\" + kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Tamogatasok.checkShortDate(\"2020/03\", M2, \"01\")\n" +
                "    + \"|\" + kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Tamogatasok.checkShortDate(\"2021.02\", M3, \"30\")\n" +
                "    + \"|\" + kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Tamogatasok.checkShortDate(\"\", M4, \"01\") + \"]\";\n" +
                "  foreach (Control m in new Control[] { M1, M2, M3, M4 }) Result.Text += \"{\" + ((BaseValidator)m.FindControl(\"CompareValidatorMessage\")).ErrorMessage + \"}\";\n" +
                "}</script>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><asp:ScriptManager ID=\"SM\" runat=\"server\" />\n" +
                "<uc:Message ID=\"M1\" runat=\"server\" /><uc:Message ID=\"M2\" runat=\"server\" /><uc:Message ID=\"M3\" runat=\"server\" /><uc:Message ID=\"M4\" runat=\"server\" />\n" +
                "<asp:Literal ID=\"Result\" runat=\"server\" /></form></body></html>",
                "WinIKSZ_Szoc/UserControls/MessageControl.ascx");
            using (var host = new SiteHost(root))
            {
                string page = host.Get("Datum.aspx");
                Assert.Contains("[True|False|False|False]{}{A dátum megadása yyyy.MM alakban}{A dátum megadása yyyy.MM alakban}{A dátum megadása yyyy.MM alakban}", page);
            }
        }
    }
}
