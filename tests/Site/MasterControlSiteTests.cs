/*
 * Serves MasterControl through its own markup and checks, over real requests, how its button panel
 * changes between browse and new state, and that SzukitoControl.gridRefresh reports a failed
 * refresh as an alert. MasterControlSite builds the temporary site once for the test class, and
 * each test reads its Host. Buttons reads the panel out of an answer, and Click posts a button
 * back over the answer before it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// A page that holds MasterControl through its markup (~/pages/WinIKSZ_Szoc/UserControls/MasterControl.ascx),
    /// served with the built assemblies.
    /// </summary>
    public class MasterControlSite : IDisposable
    {
        /// <summary>
        /// Shared by both tests of the class, so each test starts from its own Get rather than from
        /// another test's postbacks.
        /// </summary>
        public readonly SiteHost Host;

        public MasterControlSite()
        {
            // Grid.aspx puts the control in browse state on its first load only; after that, the
            // control's own buttons set the state.
            string root = SiteHost.TempSite("Grid.aspx",
                "<%@ Page Language=\"C#\" %>\n" +
                "<%@ Import Namespace=\"kozszolgalati.pages.WinIKSZ_Szoc.UserControls\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"MasterControl\" Src=\"~/pages/WinIKSZ_Szoc/UserControls/MasterControl.ascx\" %>\n" +
                "<script runat=\"server\">protected void Page_Load(object s, EventArgs e) { if (!IsPostBack) MC.changeState(MasterControl.STATE_BROWSE); }</script>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><uc:MasterControl ID=\"MC\" runat=\"server\" /></form></body></html>",
                "WinIKSZ_Szoc/UserControls/MasterControl.ascx");
            // a grid that SzukitoControl.gridRefresh fills, here without a database to fill it from
            File.WriteAllText(Path.Combine(root, "Refresh.aspx"),
                "<%@ Page Language=\"C#\" %>\n" +
                "<script runat=\"server\">protected void Page_Load(object s, EventArgs e) {\n" +
                "  kozszolgalati.pages.UserControls.SzukitoControl.gridRefresh(new System.Data.SqlClient.SqlCommand(\"SELECT 1\"), G); }</script>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><asp:ScriptManager ID=\"SM\" runat=\"server\" /><asp:GridView ID=\"G\" runat=\"server\" /></form></body></html>");
            // Both pages are written into root before the host is started on it.
            Host = new SiteHost(root);
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    public class MasterControlSiteTests : IClassFixture<MasterControlSite>
    {
        private readonly SiteHost m_Host;

        public MasterControlSiteTests(MasterControlSite site)
        {
            m_Host = site.Host;
        }

        /// <summary>
        /// Collects the word between ImageButtonMaster_ and Button of each rendered button id, in
        /// page order: ids ending _PostButton and _CancelButton give "Post Cancel".
        /// </summary>
        private static string Buttons(string html)
        {
            string s = "";
            foreach (Match m in Regex.Matches(html, "id=\"MC_ImageButtonMaster_(\\w+)Button\""))
                s += m.Groups[1].Value + " ";
            return s.Trim();
        }

        /// <summary>
        /// An image button posts back as its name with .x and .y click coordinates; the values are
        /// arbitrary, and only the names pick the button.
        /// </summary>
        private string Click(string html, string button)
        {
            return m_Host.PostBack("Grid.aspx", html, new Dictionary<string, string>
            {
                { "MC$ImageButtonMaster_" + button + "Button.x", "5" }, { "MC$ImageButtonMaster_" + button + "Button.y", "5" },
            });
        }

        [Fact]
        public void NewAndCancelSwitchTheButtonPanel()
        {
            string browse = m_Host.Get("Grid.aspx");
            Assert.Equal("New", Buttons(browse));
            // The answer shown after New is posted back again, so Cancel acts on the new state.
            string uj = Click(browse, "New");
            Assert.Equal("Post Cancel", Buttons(uj));
            Assert.Equal("New", Buttons(Click(uj, "Cancel")));
        }

        [Fact]
        public void AFailedGridRefreshIsShown()
        {
            // The SELECT 1 command has no connection here, so the refresh fails and the page must
            // answer with this alert.
            Assert.Contains("alert('A lista frissítése nem sikerült: ", m_Host.Get("Refresh.aspx"));
        }
    }
}
