/*
 * Lays out a temporary site with the site's own web.config and the guardianship and template
 * markup. Test pages set the session values these pages read and write out what the code under
 * test returns. The tests read IratmintaIntezo's file path and static flags, open the template
 * browser after a sign-in page fills the session, and print validateDatumok's messages for dates
 * taken from the query.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// Through the site's own settings (siteconfig/web.config: its connections and user control registrations)
    /// and the guardianship markup: IratmintaIntezo's choice of a template's file and of the module's kind of
    /// templates, the template browser opened in a session, and GyHivCommon.validateDatumok on the decision
    /// and termination controls.
    /// </summary>
    public class GyamHivatalSiteTests
    {
        private static string Site(string pageName, string page)
        {
            string src = Path.Combine(SiteHost.RepositoryRoot(), "003_kozszolgalatipages", "src");
            // The copied web.config registers the user controls site-wide, so every .ascx of
            // src/UserControls is laid out beside the four named files.
            string[] markup = new[] { "GyamHivatal/Common/HatarozatAdatok.ascx", "GyamHivatal/Common/MegszAdatai.ascx",
                    "iratminta/IratmintaBrowser.aspx", "WinIKSZ_Szoc/UserControls/ImageLinkButton.ascx" }
                .Concat(Directory.GetFiles(Path.Combine(src, "UserControls"), "*.ascx").Select(f => "UserControls/" + Path.GetFileName(f)))
                .ToArray();
            string root = SiteHost.TempSite(pageName, page, markup);
            // Overwrite is on, so the site's settings replace any web.config already in the
            // folder.
            File.Copy(Path.Combine(SiteHost.RepositoryRoot(), "003_kozszolgalatipages", "siteconfig", "web.config"), Path.Combine(root, "web.config"), true);
            return root;
        }

        [Fact]
        public void ATemplateFileStandsUnderItsDatabaseAndTheRentalModuleKeepsItsDocuments()
        {
            // The path is cut to what follows the application's physical folder. isBerlakas and
            // isHistory are static fields read after the call, so they show what this request's
            // call left there.
            string root = Site("Irat.aspx",
                "<%@ Page Language=\"C#\" %>\n" +
                "<%@ Import Namespace=\"kozszolgalati.pages\" %>\n" +
                "<%@ Import Namespace=\"kozszolgalati.pages.iratminta\" %>\n" +
                "<script runat=\"server\">protected void Page_Load(object s, EventArgs e) {\n" +
                "  Session[KSZH_Future.SESSION_IRATCONNECTION] = Request[\"conn\"];\n" +
                "  Session[KSZH_Future.SESSION_MODULID] = Request[\"modul\"];\n" +
                "  string file = IratmintaIntezo.GetIratmintaFile(this, Request[\"id\"]);\n" +
                "  Response.Write(\"[\" + file.Substring(Request.PhysicalApplicationPath.Length) + \"|\" + IratmintaIntezo.isBerlakas + \"|\" + IratmintaIntezo.isHistory + \"]\");\n" +
                "}</script>\n");
            using (var host = new SiteHost(root))
            {
                // Module 17 keeps both flags off, and the file is
                // files/Iratminta/iratminta/42.rtf, under the conn value.
                Assert.Contains("[" + Path.Combine("files", "Iratminta", "iratminta", "42.rtf") + "|False|False]", host.Get("Irat.aspx?conn=Iratminta&modul=17&id=42"));
                // Id 007 gives 7.rtf, so the id is read as a number; module 21 sets both flags.
                Assert.Contains("[" + Path.Combine("files", "Telepules1", "iratminta", "7.rtf") + "|True|True]", host.Get("Irat.aspx?conn=Telepules1&modul=21&id=007"));
                // Module 14 leaves both flags off, even right after the previous request set them.
                Assert.Contains("|False|False]", host.Get("Irat.aspx?conn=Iratminta&modul=14&id=1"));
            }
        }

        [Fact]
        public void TheTemplateBrowserOfASessionReadsItsTemplateDatabase()
        {
            string root = Site("Belepes.aspx",
                "<%@ Page Language=\"C#\" %>\n" +
                "<script runat=\"server\">protected void Page_Load(object s, EventArgs e) {\n" +
                "  Session[kozszolgalati.pages.KSZH_Future.SESSION_IRATCONNECTION] = \"Iratminta\";\n" +
                "  Session[kozszolgalati.pages.KSZH_Future.SESSION_MODULID] = \"17\";\n" +
                "}</script>\n");
            using (var host = new SiteHost(root))
            {
                // The first request only fills the session; the browser request depends on the
                // host carrying that same session.
                host.Get("Belepes.aspx");
                string page = host.Get("pages/iratminta/IratmintaBrowser.aspx?PARAM_ELLFORMAID=17001");
                // Reaching the SQL Server error, with no null reference, shows the browser found
                // its connection in the session.
                Assert.Matches("SqlException|SNI_ERROR", page);
                Assert.DoesNotContain("NullReferenceException", page);
            }
        }

        [Fact]
        public void TheDecisionAndTerminationDatesAreCheckedInTurn()
        {
            string root = Site("Datumok.aspx",
                "<%@ Page Language=\"C#\" %>\n" +
                "<%@ Import Namespace=\"kozszolgalati.pages.UserControls\" %>\n" +
                "<script runat=\"server\">protected void Page_Load(object s, EventArgs e) {\n" +
                "  ((InputText)H.FindControl(\"InputTextHatSzam\")).Text = Request[\"hszam\"];\n" +
                "  ((InputDate)H.FindControl(\"InputDateHatKelte\")).Text = Request[\"hkelte\"];\n" +
                "  ((InputDate)H.FindControl(\"InputDateHatJogero\")).Text = Request[\"hjogero\"];\n" +
                "  ((InputText)M.FindControl(\"InputTextMegszHat\")).Text = Request[\"mszam\"];\n" +
                "  ((InputDate)M.FindControl(\"InputDateMegszKelte\")).Text = Request[\"mkelte\"];\n" +
                "  ((InputDate)M.FindControl(\"InputDateMegszJogero\")).Text = Request[\"mjogero\"];\n" +
                "  Result.Text = \"[\" + kozszolgalati.pages.GyamHivatal.Common.GyHivCommon.validateDatumok(null, null, H, M) + \"]\";\n" +
                "}</script>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><asp:ScriptManager ID=\"SM\" runat=\"server\" />\n" +
                "<uc:HatarozatAdatok ID=\"H\" runat=\"server\" /><uc:MegszAdatai ID=\"M\" runat=\"server\" />\n" +
                "<asp:Literal ID=\"Result\" runat=\"server\" /></form></body></html>");
            using (var host = new SiteHost(root))
            {
                // Answers are HTML-decoded so that the quotes and > in the messages compare as
                // written.
                Func<string, string> check = q => System.Net.WebUtility.HtmlDecode(host.Get("Datumok.aspx?" + q));
                // Decision dates that come before the termination dates give an empty list.
                Assert.Contains("[]", check("hszam=1&hkelte=2020.01.10&hjogero=2020.02.01&mszam=2&mkelte=2021.01.10&mjogero=2021.02.01"));
                // A decision dated 2021.03.10 after a termination dated 2021.01.10 is named; the
                // test strips the message's leading heading.
                Assert.Contains("['Határozat kelte' > 'Megszüntetés kelte' ]", check("hszam=1&hkelte=2021.03.10&mszam=2&mkelte=2021.01.10").Replace("Hibás dátumok: ", ""));
                // Here the issue dates are in order, and only the final dates, 2021.03.01 against
                // 2021.02.01, clash.
                Assert.Contains("'Határozat végleges' > 'Megszüntetés végleges'", check("hszam=1&hkelte=2020.01.10&hjogero=2021.03.01&mszam=2&mkelte=2021.01.10&mjogero=2021.02.01"));
                // A decision number with no dates is reported as incomplete.
                Assert.Contains("Hiányosak a határozat adatai", check("hszam=1"));
                // With the decision's number and date given, a termination date without its number
                // is reported for the termination.
                Assert.Contains("Hiányosak a megszűnés adatai", check("hszam=1&hkelte=2020.01.10&mkelte=2021.01.10"));
                // A termination with no decision at all asks for the decision date.
                Assert.Contains("Megszüntetés esetén kötelező a 'Határozat kelte'", check("mszam=2&mkelte=2021.01.10"));
            }
        }
    }
}
