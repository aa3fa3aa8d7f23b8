/*
 * Builds a temporary site whose one page hosts the HatarozatPlus control, then drives that page
 * through a first load and a postback. On the first load the page stores an empty decision table
 * in the session under the control's key. On the postback it calls tempSave for ID 7 and due date
 * 2020.03.01 with the control's decision panel, then prints each stored row as [due date|case
 * number]. The test types a case number into the control's text box and looks for it in that
 * printout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// HatarozatPlus through its markup (~/pages/GyamHivatal/UserControls/HatarozatPlus.ascx): tempSave keeps the
    /// decision typed into its panel in the session table, under the columns that the markup's fields name.
    /// </summary>
    public class HatarozatPlusSiteTests
    {
        [Fact]
        public void TempSaveKeepsTheTypedDecisionForTheDueDate()
        {
            // Besides the page's own markup, the trailing paths name the control's markup and the
            // date input control that it registers.
            string root = SiteHost.TempSite("Hat.aspx",
                "<%@ Page Language=\"C#\" %>\n" +
                "<%@ Import Namespace=\"System.Data\" %>\n" +
                "<%@ Register TagPrefix=\"uc\" TagName=\"HatarozatPlus\" Src=\"~/pages/GyamHivatal/UserControls/HatarozatPlus.ascx\" %>\n" +
                "<script runat=\"server\">protected void Page_Load(object s, EventArgs e) {\n" +
                "  string key = kozszolgalati.pages.GyamHivatal.UserControls.HatarozatPlus.SESSION_EllEloirasPlusInfo;\n" +
                "  if (!IsPostBack) {\n" +
                "    DataTable t = new DataTable();\n" +
                "    foreach (string c in new[] { \"ID\", \"EloirasDatum\", \"HatTipus\", \"HatUgyiratszam\", \"HatDatum\", \"HatJogeros\", \"ElsoEgyedi\" }) t.Columns.Add(c);\n" +
                "    Session[key] = t;\n" +
                "  } else {\n" +
                "    H.tempSave(\"7\", \"2020.03.01\", H.PanelHatarozat);\n" +
                "    foreach (DataRow r in ((DataTable)Session[key]).Rows) Result.Text += \"[\" + r[\"EloirasDatum\"] + \"|\" + r[\"HatUgyiratszam\"] + \"]\";\n" +
                "  }\n" +
                "}</script>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><asp:ScriptManager ID=\"SM\" runat=\"server\" /><uc:HatarozatPlus ID=\"H\" runat=\"server\" />\n" +
                "<asp:Literal ID=\"Result\" runat=\"server\" /></form></body></html>",
                "GyamHivatal/UserControls/HatarozatPlus.ascx", "UserControls/InputDate.ascx");
            using (var host = new SiteHost(root))
            {
                string page = host.Get("Hat.aspx");
                // The text box renders under the control's naming prefix H$, and the postback
                // field name below must use that same name.
                Assert.Contains("name=\"H$TextBoxDBHatarozatSzam\"", page);
                // The typed value 12/2020 is what tempSave is expected to copy into the
                // HatUgyiratszam column.
                string saved = host.PostBack("Hat.aspx", page, new Dictionary<string, string> { { "H$TextBoxDBHatarozatSzam", "12/2020" } });
                // The expected row pairs the due date passed to tempSave with the typed case
                // number.
                Assert.Contains("[2020.03.01|12/2020]", saved);
            }
        }
    }
}
