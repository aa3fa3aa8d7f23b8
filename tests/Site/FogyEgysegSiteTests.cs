/*
 * Serves the consumption-unit window from its own source markup in a temporary site. A script
 * injected into OnPreRender calls the page's own members and writes their results into the
 * response. Site splices that script and the user-control registrations in after the page
 * directive, and can edit the rest of the markup. The tests then look for a bracketed line in the
 * returned page.
 */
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
        /// <summary>The window's own markup with a script that runs before it renders; edit changes the markup.</summary>
        private static string Site(string preRender, Func<string, string> edit = null)
        {
            string src = Path.Combine(SiteHost.RepositoryRoot(), "003_kozszolgalatipages", "src");
            string markup = File.ReadAllText(Path.Combine(src, "WinIKSZ_Szoc", "szoc_page_onk", "FogyEgyseg.aspx"));
            // Cuts after the first %>, the page directive, so the added directives and script
            // follow it and the body stays as written.
            int directive = markup.IndexOf("%>") + 2;
            // The Register lines are needed because no site web.config is copied here to register
            // the uc controls that the markup uses.
            string page = markup.Substring(0, directive) + "\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"MessageControl\" Src=\"~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"ReportFooter\" Src=\"~/pages/WinIKSZ_Szoc/UserControls/ReportFooter.ascx\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"ReportHeader\" Src=\"~/pages/WinIKSZ_Szoc/UserControls/ReportHeader.ascx\" %>\n" +
                "<script runat=\"server\">protected override void OnPreRender(EventArgs e) { base.OnPreRender(e);\n" + preRender + " }</script>\n" +
                (edit == null ? markup.Substring(directive) : edit(markup.Substring(directive)));
            // The three user controls are copied alongside so that the registered paths resolve.
            return SiteHost.TempSite("FogyEgyseg.aspx", page,
                "WinIKSZ_Szoc/UserControls/MessageControl.ascx", "WinIKSZ_Szoc/UserControls/ReportFooter.ascx", "WinIKSZ_Szoc/UserControls/ReportHeader.ascx");
        }

        [Fact]
        public void TheRecognisedFlatSizeGrowsWithTheHousehold()
        {
            // An empty household gives 0 and one member 35. Each further member up to four adds
            // 10, and six members give 75.
            string root = Site(
                "  string s = \"[\"; foreach (string n in new[] { \"\", \"1\", \"2\", \"3\", \"4\", \"6\" }) { TextBoxDEgyuttlakok.Text = n; s += lakasMeretCalc() + \"|\"; }\n" +
                "  Response.Write(s + \"]\");");
            using (var host = new SiteHost(root))
            {
                Assert.Contains("[0|35|45|55|65|75|]", host.Get("FogyEgyseg.aspx"));
            }
        }

        [Fact]
        public void RefreshingTheMembersKeepsEachTickedMembersIncomeOnItsOwnRow()
        {
            // The members table is put in the session under TempControlHaztartasLFT and bound to
            // the grid. The refresh then writes the ticks and incomes of the grid rows back into
            // that table, which is t, so t is read afterwards.
            string root = Site(
                "  var t = new System.Data.DataTable(); t.Columns.Add(\"TagID\", typeof(int)); t.Columns.Add(\"Jovedelem\", typeof(string));\n" +
                "  foreach (string c in new[] { \"Kell\", \"Kiskoru\", \"Fogyatek\", \"EgyedulNevel\" }) t.Columns.Add(c, typeof(bool));\n" +
                "  t.Rows.Add(1, \"\", false, false, false, false); t.Rows.Add(2, \"\", false, false, false, false);\n" +
                "  Session[\"TempControlHaztartasLFT\"] = t; GridViewTagok.DataSource = t; GridViewTagok.DataBind();\n" +
                "  ((CheckBox)GridViewTagok.Rows[1].FindControl(\"chkKell\")).Checked = true; ((TextBox)GridViewTagok.Rows[1].FindControl(\"TextBoxTagJov\")).Text = \"50000\";\n" +
                // the consumption units that follow need the database: the rows are written before them
                "  try { tagAdatokFrissit(null, null); } catch (Exception) { }\n" +
                "  Response.Write(\"[\" + t.Rows[0][\"Jovedelem\"] + \"|\" + t.Rows[1][\"Jovedelem\"] + \"|\" + t.Rows[1][\"Kell\"] + \"]\");",
                markup => markup.Replace("<asp:GridView ID=\"GridViewTagok\" runat=\"server\" />",
                    "<asp:GridView ID=\"GridViewTagok\" runat=\"server\" AutoGenerateColumns=\"false\"><Columns><asp:TemplateField><ItemTemplate>" +
                    "<asp:CheckBox ID=\"chkKell\" runat=\"server\" /><asp:TextBox ID=\"TextBoxTagJov\" runat=\"server\" /><asp:CheckBox ID=\"chkFogyatek\" runat=\"server\" />" +
                    "<asp:CheckBox ID=\"chkKiskoru\" runat=\"server\" /><asp:CheckBox ID=\"chkEgyedulNevel\" runat=\"server\" /></ItemTemplate></asp:TemplateField></Columns></asp:GridView>"));
            // The edit swaps the empty GridViewTagok for one whose template holds chkKell,
            // TextBoxTagJov and the other boxes, so FindControl finds them. If the markup's tag
            // differs, Replace leaves the markup as it is and those lookups come back null.
            using (var host = new SiteHost(root))
            {
                // the first member is left unticked, the second is ticked with an income
                Assert.Contains("[|50000|True]", host.Get("FogyEgyseg.aspx"));
            }
        }
    }
}
