/*
 * Puts the calculator control alone on a page, hides its income panel, and drives its calculation
 * steps through reflection during `PreRender`. `Run` fills the control's inputs with fixed values
 * and one income. It calls three non-public methods in a fixed order and joins four result boxes
 * as "unit/household limit/computed/support". Four incomes are run in one request. The test checks
 * the four joined results in the order run. The site is built for this test alone and the host is
 * disposed when it ends.
 */
using System;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The FHT/regular social benefit calculator (SzamolFhtControl, ~/pages/WinIKSZ_Szoc/UserControls/SzamolFht.ascx)
    /// on a page of its own: the steps that stand apart from its queries, run on the values typed into it.
    /// </summary>
    public class SzamolFhtSiteTests
    {
        [Fact]
        public void TheSupportIsTheHouseholdLimitLessTheIncomeAtLeast1000AndAtMostTheCeilingAndTheLimit()
        {
            // `Call` matches a non-public method by name and argument count. For calls with
            // arguments, it also matches the first parameter's type, so `csalJovHat(bool)` and
            // `tamogatasOsszege(DateTime)` resolve to those overloads. `Run` re-fills every input
            // before each call sequence, so the four runs do not depend on one another.
            string root = SiteHost.TempSite("Szamol.aspx",
                "<%@ Page Language=\"C#\" %>\n" +
                "<%@ Import Namespace=\"System.Reflection\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"Szamol\" Src=\"~/pages/WinIKSZ_Szoc/UserControls/SzamolFht.ascx\" %>\n" +
                "<script runat=\"server\">\n" +
                "kozszolgalati.pages.UserControls.InputTextSimple T(string id) { return (kozszolgalati.pages.UserControls.InputTextSimple)S.FindControl(id); }\n" +
                "void Call(string name, params object[] args) { foreach (MethodInfo m in typeof(kozszolgalati.pages.WinIKSZ_Szoc.UserControls.SzamolFhtControl).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance))\n" +
                "  if (m.Name == name && m.GetParameters().Length == args.Length && (args.Length == 0 || m.GetParameters()[0].ParameterType == args[0].GetType())) { m.Invoke(S, args); return; } }\n" +
                "string Run(string income) {\n" +
                "  T(\"InputTextSimpleNyugdMin\").Text = \"28500\"; T(\"InputTextSimpleSzorzo\").Text = \"90\"; T(\"InputTextSimpleFogyEgy\").Text = \"2\";\n" +
                "  T(\"InputTextSimpleCsalOsszJov\").Text = income; T(\"InputTextSimpleMinberPlaf\").Text = \"30000\"; T(\"InputTextSimpleBEADASDATUM\").Text = \"2020.01.15\";\n" +
                "  Call(\"fogyEgysJovAllit\"); Call(\"csalJovHat\", true); Call(\"tamogatasOsszege\", new DateTime(2020, 1, 1));\n" +
                "  return T(\"InputTextSimpleFogyEgyJov\").Text + \"/\" + T(\"InputTextSimpleCsalJovHat\").Text + \"/\" + T(\"InputTextSimpleSzamOsszeg\").Text + \"/\" + T(\"InputTextSimpleTamogatasOsszeg\").Text;\n" +
                "}\n" +
                "protected void Page_Load(object s, EventArgs e) { S.FindControl(\"PanelEgyFoJov\").Visible = false; }\n" +
                "protected void Page_PreRender(object s, EventArgs e) {\n" +
                "  ((BelneDex.GraphicalCheckBox)S.FindControl(\"GraphicalCheckBoxFHT\")).Checked = true; T(\"InputTextSimpleMinberPlaf\").Visible = false;\n" +
                "  Result.Text = \"[\" + Run(\"10000\") + \"|\" + Run(\"40000\") + \"|\" + Run(\"53500\") + \"|\" + Run(\"60000\") + \"]\";\n" +
                "}</script>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><asp:ScriptManager ID=\"SM\" runat=\"server\" />\n" +
                "<uc:Szamol ID=\"S\" runat=\"server\" /><asp:Literal ID=\"Result\" runat=\"server\" /></form></body></html>",
                "WinIKSZ_Szoc/UserControls/SzamolFht.ascx", "UserControls/BreakLine.ascx", "UserControls/InputDropDown.ascx",
                "UserControls/InputPairsButton.ascx", "UserControls/BrowseButton.ascx", "UserControls/InputTextSimple.ascx",
                "WinIKSZ_Szoc/UserControls/MessageControl.ascx", "UserControls/Popup.ascx", "WinIKSZ_Szoc/UserControls/ReportFooter.ascx",
                "WinIKSZ_Szoc/UserControls/ReportHeader.ascx", "WinIKSZ_Szoc/UserControls/TempControl.ascx");
            // `using` stops the host after the single request, since no fixture shares it.
            using (var host = new SiteHost(root))
            {
                // With the `Run` inputs, 28500×90% gives 25650 and two units give 51300. The
                // support base is 2×0.95×28500 = 54150, less the income: 44150, 14150, 650 and
                // −5850 for the four incomes. The first is capped to 23862, 14150 stays, 650 rises
                // to 1000, and −5850 becomes 0.
                string page = host.Get("Szamol.aspx");
                // unit income 28500*90%, household limit 2 units of it; the support is 2*95% of 28500 less the income:
                // capped at the FHT limit 23862, at least 1000, and none above the limit.
                Assert.Contains("[25650/51300/44150/23862|25650/51300/14150/14150|25650/51300/650/1000|25650/51300/-5850/0]", page);
            }
        }
    }
}
