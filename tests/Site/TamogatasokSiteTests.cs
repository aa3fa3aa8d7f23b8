/*
 * Runs two static checks of the benefit page inside throwaway ASP.NET pages that hold
 * MessageControl instances, plus two InputDate controls for the second check. Each page is hosted
 * by SiteHost and fills one literal in PreRender. The literal joins each call's result, the
 * receipt text after the call (second check only), and in braces the message each call left on its
 * control's validator.
 */
using System;
using System.IO;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// Tamogatasok.checkShortDate, the month check that the date controls (ViszFizPopup, Levonasok, PugyControl)
    /// run before a save, and checkKikuldAtvetel, the order of a decision's dispatch and receipt that the benefit
    /// page checks as they are typed, on a page with the MessageControl (and InputDate) markup.
    /// </summary>
    public class TamogatasokSiteTests
    {
        [Fact]
        public void CheckShortDateTakesYearDotMonthAndShowsTheFormatMessageOtherwise()
        {
            // TempSite writes the page next to the listed user control files, so the real
            // MessageControl markup is compiled and its validator can be found by ID.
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
            // The host serves this single request and is disposed afterwards.
            using (var host = new SiteHost(root))
            {
                string page = host.Get("Datum.aspx");
                // Only the year-dot-month form passes. The slash form, the third call with its day
                // argument "30" and the empty string each fail and write the same format message
                // to their own control, while the passing call leaves its message empty.
                Assert.Contains("[True|False|False|False]{}{A dátum megadása yyyy.MM alakban}{A dátum megadása yyyy.MM alakban}{A dátum megadása yyyy.MM alakban}", page);
            }
        }

        [Fact]
        public void CheckKikuldAtvetelRefusesAReceiptBeforeTheDispatchAndEmptiesIt()
        {
            // K holds the dispatch date and A the receipt date; Check sets both, runs the check
            // and reports the result, the receipt text afterwards and the message.
            string root = SiteHost.TempSite("Posta.aspx",
                "<%@ Page Language=\"C#\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"Message\" Src=\"~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"Date\" Src=\"~/pages/UserControls/InputDate.ascx\" %>\n" +
                "<script runat=\"server\">string Check(string kikuld, string atvetel, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl m) {\n" +
                "  K.Text = kikuld; A.Text = atvetel;\n" +
                "  bool ok = kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Tamogatasok.checkKikuldAtvetel(K, A, m);\n" +
                "  return ok + \"(\" + A.Text + \"){\" + ((BaseValidator)m.FindControl(\"CompareValidatorMessage\")).ErrorMessage + \"}\";\n" +
                "}\n" +
                "protected void Page_PreRender(object s, EventArgs e) {\n" +
                "  Result.Text = \"[\" + Check(\"2024.03.01\", \"2024.03.05\", M1) + \"|\" + Check(\"2024.03.05\", \"2024.03.05\", M2)\n" +
                "    + \"|\" + Check(\"2024.03.05\", \"2024.03.01\", M3) + \"|\" + Check(\"\", \"2024.03.01\", M4) + \"]\";\n" +
                "}</script>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><asp:ScriptManager ID=\"SM\" runat=\"server\" />\n" +
                "<uc:Date ID=\"K\" runat=\"server\" /><uc:Date ID=\"A\" runat=\"server\" />\n" +
                "<uc:Message ID=\"M1\" runat=\"server\" /><uc:Message ID=\"M2\" runat=\"server\" /><uc:Message ID=\"M3\" runat=\"server\" /><uc:Message ID=\"M4\" runat=\"server\" />\n" +
                "<asp:Literal ID=\"Result\" runat=\"server\" /></form></body></html>",
                "WinIKSZ_Szoc/UserControls/MessageControl.ascx", "UserControls/InputDate.ascx");
            using (var host = new SiteHost(root))
            {
                string page = host.Get("Posta.aspx");
                // A receipt later than or equal to the dispatch passes unchanged. An earlier one
                // returns false, empties the receipt box and shows the order message. With no
                // dispatch date the check passes and keeps the receipt.
                Assert.Contains("[True(2024.03.05){}|True(2024.03.05){}|False(){Az átvétel dátuma nem lehet korábbi a kiküldés dátumánál!}|True(2024.03.01){}]", page);
            }
        }
    }
}
