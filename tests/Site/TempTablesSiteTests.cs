using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// A page that holds TempControl through its markup (~/pages/WinIKSZ_Szoc/UserControls/TempControl.ascx)
    /// with a data panel, over a temp table in the session, served with the built assemblies.
    /// </summary>
    public class TempControlSite : IDisposable
    {
        public readonly SiteHost Host;

        public TempControlSite()
        {
            // initPage runs on every request, postbacks included. The table is made and handed
            // over only on the first load, since the session keeps it, and tempCancel leaves the
            // control browsing.
            string root = SiteHost.TempSite("Temp.aspx",
                "<%@ Page Language=\"C#\" %>\n" +
                "<%@ Import Namespace=\"System.Data\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"TempControl\" Src=\"~/pages/WinIKSZ_Szoc/UserControls/TempControl.ascx\" %>\n" +
                "<script runat=\"server\">protected void Page_Load(object s, EventArgs e) {\n" +
                "  TC.initPage(PanelTemp, null, false);\n" +
                "  if (!IsPostBack) {\n" +
                "    DataTable t = new DataTable(); t.Columns.Add(\"ID\", typeof(int)); t.Columns.Add(\"Nev\", typeof(string));\n" +
                "    TC.setDataTable(t, \"ID\"); TC.AddFieldToGrid(t); TC.tempCancel();\n" +
                "  }\n" +
                "}</script>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><uc:TempControl ID=\"TC\" runat=\"server\" />\n" +
                "<asp:Panel ID=\"PanelTemp\" runat=\"server\"><asp:Label ID=\"LabelNev\" runat=\"server\" Text=\"Név\" />" +
                "<BelneDex:TextBoxDB ID=\"TextBoxDBNev\" runat=\"server\" Field=\"Nev\" /><BelneDex:TextBoxDB ID=\"TextBoxDBID\" runat=\"server\" Field=\"ID\" /></asp:Panel>\n" +
                "</form></body></html>",
                "WinIKSZ_Szoc/UserControls/TempControl.ascx");
            Host = new SiteHost(root);
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    /// <summary>
    /// One site serves every test of the class through the fixture.
    /// </summary>
    public class TempControlSiteTests : IClassFixture<TempControlSite>
    {
        private readonly SiteHost m_Host;

        public TempControlSiteTests(TempControlSite site)
        {
            m_Host = site.Host;
        }

        private string Click(string html, string button, IDictionary<string, string> fields = null)
        {
            // An image button's click is posted as its name with .x and .y coordinates; without
            // them the page sees no click.
            var form = new Dictionary<string, string> { { button + ".x", "5" }, { button + ".y", "5" } };
            if (fields != null) foreach (var pair in fields) form[pair.Key] = pair.Value;
            return m_Host.PostBack("Temp.aspx", html, form);
        }

        private static string NevBox(string html)
        {
            Match m = Regex.Match(html, "<input[^>]*name=\"TextBoxDBNev\"[^>]*>");
            // Null means the box is not rendered at all; an input without a value attribute also
            // gives "".
            return m.Success ? Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value : null;
        }

        [Fact]
        public void ASavedTempRowShowsInTheGridAndTheFormCloses()
        {
            string browse = m_Host.Get("Temp.aspx");
            Assert.Contains("TC_ImageButtonAdd", browse);
            Assert.DoesNotContain("TC_ImageButtonSave", browse);
            // While browsing, the data panel with the name box is not rendered.
            Assert.Null(NevBox(browse));

            string uj = Click(browse, "TC$ImageButtonAdd");
            Assert.Contains("TC_ImageButtonSave", uj);
            Assert.Equal("", NevBox(uj));

            string saved = Click(uj, "TC$ImageButtonSave", new Dictionary<string, string> { { "TextBoxDBNev", "Anna" } });
            // The header is the label's text Név, not the column name Nev.
            Assert.Contains("<th scope=\"col\">Név</th>", saved);
            Assert.Matches("<td>Anna</td>", saved);
            Assert.Null(NevBox(saved));

            // A second saved row is added after the first, not in its place.
            string second = Click(Click(saved, "TC$ImageButtonAdd"), "TC$ImageButtonSave", new Dictionary<string, string> { { "TextBoxDBNev", "Béla" } });
            Assert.Matches("<td>Anna</td>(.|\\n)*<td>Béla</td>", second);
        }
    }
}
