/*
 * Builds one temporary site with four test pages that share a stripped-down master, and checks
 * what the pre-save checks return. Each page turns off automatic event wiring, so its
 * database-bound `Page_Load` never runs. Instead, its `OnPreRender` copies query values into the
 * controls, calls the check (through reflection when it is non-public), and writes
 * "[result|message]" into a literal. The tests fetch a page with a query string and look for that
 * bracketed text in the decoded response. The fixture is created once for the test class, so all
 * tests share one site and one host.
 */
using System;
using System.IO;
using System.Net;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The application page (Kerelem), the benefit page (Tamogatasok) and the deductions page (Levonasok), each
    /// on the controls its pre-save checks (and Kerelem's regularly paid amount handler) read (the site's own
    /// control markup and settings) under a master of the pages' master class
    /// (WinIKSZ, its message label and message control only); the page's own check runs on the values of
    /// the query and answers its result and the master's message. The pages' Page_Load (which needs the
    /// database) is not wired.
    /// </summary>
    public class PreSaveChecksSite : IDisposable
    {
        public readonly SiteHost Host;

        /// <summary>
        /// Spliced into the pages that need `DataTable` (Tamogatasok) or reflection types (Kerelem
        /// and Tamogatasok). The other two pages use neither.
        /// </summary>
        private const string Imports = "<%@ Import Namespace=\"System.Data\" %>\n<%@ Import Namespace=\"System.Reflection\" %>\n";
        /// <summary>
        /// Text pasted into the page code, so that `GetField` and `GetMethod` find non-public
        /// instance members such as `MyMasterPage`, `testError` and `BeforePost`.
        /// </summary>
        private const string Flags = "BindingFlags.NonPublic | BindingFlags.Instance";

        public PreSaveChecksSite()
        {
            // On Kerelem, `MyMasterPage` is set to the master before `testError` runs. Missing
            // query values become "", so the empty state item and empty fields are used. The
            // drop-down holds the states "", S, E and M. `testError` is invoked with a null
            // argument. Its return value is paired with the `ErrorMessage` of the master message
            // control's validator. The trailing paths list the user-control markup copied into the
            // site.
            string root = SiteHost.TempSite("Kerelem.aspx",
                "<%@ Page Language=\"C#\" MasterPageFile=\"~/Teszt.master\" AutoEventWireup=\"false\" Inherits=\"kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Kerelem\" %>\n" + Imports +
                "<script runat=\"server\">protected override void OnPreRender(EventArgs e) {\n" +
                "  base.OnPreRender(e);\n" +
                "  Type t = typeof(kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Kerelem);\n" +
                "  t.GetField(\"MyMasterPage\", " + Flags + ").SetValue(this, Master);\n" +
                "  ((ListControl)DropDownListAllapot).SelectedValue = Request[\"allapot\"] ?? \"\";\n" +
                "  InputTextUgyiratszam.Text = Request[\"iktato\"] ?? \"\";\n" +
                "  InputDateBeadasDatuma.Text = Request[\"beadas\"] ?? \"\";\n" +
                "  InputDateAllapotDatum.Text = Request[\"allapotdatum\"] ?? \"\";\n" +
                "  object hiba = t.GetMethod(\"testError\", " + Flags + ").Invoke(this, new object[] { null });\n" +
                "  TesztEredmeny.Text = \"[\" + hiba + \"|\" + ((BaseValidator)Master.FindControl(\"MessageControlGridMasertcontrol\").FindControl(\"CompareValidatorMessage\")).ErrorMessage + \"]\";\n" +
                "}</script>\n" +
                "<asp:Content ContentPlaceHolderID=\"C\" runat=\"server\">\n" +
                "<BelneDex:DropDownListDB ID=\"DropDownListAllapot\" runat=\"server\"><asp:ListItem Value=\"\" /><asp:ListItem Value=\"S\" /><asp:ListItem Value=\"E\" /><asp:ListItem Value=\"M\" /></BelneDex:DropDownListDB>\n" +
                "<uc:InputText ID=\"InputTextUgyiratszam\" runat=\"server\" /><uc:InputDate ID=\"InputDateBeadasDatuma\" runat=\"server\" />\n" +
                "<uc:InputDate ID=\"InputDateAllapotDatum\" runat=\"server\" /><BelneDex:TextBoxInPairs ID=\"TextBoxInPairsKerelmezoID\" runat=\"server\" />\n" +
                "<uc:EllatasJogcim ID=\"EllatasJogcim1\" runat=\"server\" /><uc:PtellData ID=\"PtellDataBAsic\" runat=\"server\" />\n" +
                "<asp:Literal ID=\"TesztEredmeny\" runat=\"server\" /></asp:Content>",
                "UserControls/BreakLine.ascx", "UserControls/BrowseButton.ascx", "UserControls/InputDate.ascx", "UserControls/InputDropDown.ascx",
                "UserControls/InputPairsButton.ascx", "UserControls/InputText.ascx", "UserControls/InputTextSimple.ascx", "UserControls/Popup.ascx",
                "UserControls/SpecialControls/EgyFoJovControl.ascx", "UserControls/SpecialControls/FelulvizsgFrame.ascx",
                "UserControls/SpecialControls/PtellData.ascx", "WinIKSZ_Szoc/UserControls/EgyFoJovExtendedControl.ascx",
                "WinIKSZ_Szoc/UserControls/EllatasJogcim.ascx", "WinIKSZ_Szoc/UserControls/MessageControl.ascx",
                "WinIKSZ_Szoc/UserControls/ReportFooter.ascx", "WinIKSZ_Szoc/UserControls/ReportHeader.ascx",
                "WinIKSZ_Szoc/UserControls/SzamolFht.ascx", "WinIKSZ_Szoc/UserControls/SzamolLftControl.ascx",
                "WinIKSZ_Szoc/UserControls/TempControl.ascx");
            // Overwrites any `web.config` in `root`. The pages use the `uc` and `BelneDex` tag
            // prefixes with no Register directive, so the site's own settings must supply them.
            File.Copy(Path.Combine(SiteHost.RepositoryRoot(), "003_kozszolgalatipages", "siteconfig", "web.config"), Path.Combine(root, "web.config"), true);
            // The master inherits the real master class but carries only the form, a
            // `ScriptManager`, placeholder C, `LBLMessage` and the message control that the checks
            // report to.
            File.WriteAllText(Path.Combine(root, "Teszt.master"),
                "<%@ Master Language=\"C#\" Inherits=\"kozszolgalati.pages.Szoc.WinIKSZ\" %>\n" +
                "<html><body><form id=\"form1\" runat=\"server\"><asp:ScriptManager ID=\"SM\" runat=\"server\" />\n" +
                "<asp:ContentPlaceHolder ID=\"C\" runat=\"server\" /><asp:Label ID=\"LBLMessage\" runat=\"server\" />\n" +
                "<uc:MessageControl ID=\"MessageControlGridMasertcontrol\" runat=\"server\" /></form></body></html>");
            // On Tamogatasok, the two dates and the next-review date come from `kiad`, `jogeros`
            // and `kov`, and the review table comes from `sorok`; then `BeforePost("dsinsert")`
            // runs. When the check passes, `BeforePost` goes on toward the database and throws,
            // and `TargetInvocationException` is unwrapped to the inner exception's type name. So
            // "SqlException" marks a check that let the save through. Output is
            // "[result|`LBLMessage` text]".
            File.WriteAllText(Path.Combine(root, "Tamogatasok.aspx"),
                "<%@ Page Language=\"C#\" MasterPageFile=\"~/Teszt.master\" AutoEventWireup=\"false\" Inherits=\"kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Tamogatasok\" %>\n" + Imports +
                "<script runat=\"server\">protected override void OnPreRender(EventArgs e) {\n" +
                "  base.OnPreRender(e);\n" +
                "  Type t = typeof(kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Tamogatasok);\n" +
                "  t.GetField(\"MyMasterPage\", " + Flags + ").SetValue(this, Master);\n" +
                "  InputDateKiadmanyozasdatuma.Text = Request[\"kiad\"] ?? \"\";\n" +
                "  InputDateGondozasHatarozatJogeros.Text = Request[\"jogeros\"] ?? \"\";\n" +
                "  FelulvizsgFrameBase.InputDateKovFelulVizsgal = Request[\"kov\"] ?? \"\";\n" +
                // review rows "Datum,HatKelte;..." (HatKelte may be empty)
                "  DataTable dt = new DataTable(); dt.Columns.Add(\"Datum\", typeof(DateTime)); dt.Columns.Add(\"HatKelte\", typeof(DateTime));\n" +
                "  foreach (string sor in (Request[\"sorok\"] ?? \"\").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {\n" +
                "    string[] d = sor.Split(','); dt.Rows.Add(DateTime.Parse(d[0]), d[1].Length > 0 ? (object)DateTime.Parse(d[1]) : DBNull.Value); }\n" +
                "  TempControlEllFelulvizsgalat.SessionDataTableName = \"TesztFelulvizsgalat\"; TempControlEllFelulvizsgalat.setDataTable(dt);\n" +
                "  string kimenet;\n" +
                "  try { kimenet = t.GetMethod(\"BeforePost\", " + Flags + ").Invoke(this, new object[] { \"dsinsert\" }).ToString(); }\n" +
                "  catch (TargetInvocationException ex) { kimenet = ex.InnerException.GetType().Name; }\n" +
                "  TesztEredmeny.Text = \"[\" + kimenet + \"|\" + ((Label)Master.FindControl(\"LBLMessage\")).Text + \"]\";\n" +
                "}</script>\n" +
                "<asp:Content ContentPlaceHolderID=\"C\" runat=\"server\">\n" +
                "<uc:InputDate ID=\"InputDateKiadmanyozasdatuma\" runat=\"server\" /><uc:InputDate ID=\"InputDateGondozasHatarozatJogeros\" runat=\"server\" />\n" +
                "<uc:TempControl ID=\"TempControlEllFelulvizsgalat\" runat=\"server\" /><uc:FelulvizsgFrame ID=\"FelulvizsgFrameBase\" runat=\"server\" />\n" +
                "<asp:Literal ID=\"TesztEredmeny\" runat=\"server\" /></asp:Content>");
            // Uses the Kerelem class with only the regularly paid amount input. The query value
            // goes into that input's inner text box, and the `TextChanged` handler is called
            // directly. Any exception is reported by its type name; otherwise the output is "ok".
            File.WriteAllText(Path.Combine(root, "KerelemRendszeres.aspx"),
                "<%@ Page Language=\"C#\" MasterPageFile=\"~/Teszt.master\" AutoEventWireup=\"false\" Inherits=\"kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Kerelem\" %>\n" +
                "<script runat=\"server\">protected override void OnPreRender(EventArgs e) {\n" +
                "  base.OnPreRender(e);\n" +
                "  ((TextBox)InputTextRendszPenzEll.GetTextBoxDB).Text = Request[\"rendszeres\"] ?? \"\";\n" +
                "  string kimenet = \"ok\";\n" +
                "  try { InputTextRendszPenzEll_TextChanged(InputTextRendszPenzEll, EventArgs.Empty); } catch (Exception ex) { kimenet = ex.GetType().Name; }\n" +
                "  TesztEredmeny.Text = \"[\" + kimenet + \"]\";\n" +
                "}</script>\n" +
                "<asp:Content ContentPlaceHolderID=\"C\" runat=\"server\">\n" +
                "<uc:InputText ID=\"InputTextRendszPenzEll\" runat=\"server\" /><asp:Literal ID=\"TesztEredmeny\" runat=\"server\" /></asp:Content>");
            // `checkLevonas` is called without reflection because the page's code is compiled into
            // a subclass of Levonasok. The amount is fixed at 1000, and start and end come from
            // `kezdete` and `vege`. The result is paired with the validator message of
            // `MessageControlLevonasVege`.
            File.WriteAllText(Path.Combine(root, "Levonasok.aspx"),
                "<%@ Page Language=\"C#\" MasterPageFile=\"~/Teszt.master\" AutoEventWireup=\"false\" Inherits=\"kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Levonasok\" %>\n" +
                "<script runat=\"server\">protected override void OnPreRender(EventArgs e) {\n" +
                "  base.OnPreRender(e);\n" +
                "  TextBoxDBOsszeg.Text = \"1000\";\n" +
                "  TextBoxDBLevonasKezdete.Text = Request[\"kezdete\"] ?? \"\";\n" +
                "  TextBoxDBLevonasVege.Text = Request[\"vege\"] ?? \"\";\n" +
                "  string kimenet;\n" +
                "  try { kimenet = checkLevonas().ToString(); } catch (Exception ex) { kimenet = ex.GetType().Name; }\n" +
                "  TesztEredmeny.Text = \"[\" + kimenet + \"|\" + ((BaseValidator)MessageControlLevonasVege.FindControl(\"CompareValidatorMessage\")).ErrorMessage + \"]\";\n" +
                "}</script>\n" +
                "<asp:Content ContentPlaceHolderID=\"C\" runat=\"server\">\n" +
                "<BelneDex:TextBoxDB ID=\"TextBoxDBOsszeg\" runat=\"server\" /><BelneDex:TextBoxDB ID=\"TextBoxDBSzazalek\" runat=\"server\" />\n" +
                "<BelneDex:TextBoxInPairs ID=\"TextBoxInPairsCelUgyfelID\" runat=\"server\" /><BelneDex:TextBoxInPairs ID=\"TextBoxInPairsCelJogiSzemelyID\" runat=\"server\" />\n" +
                "<BelneDex:TextBoxDB ID=\"TextBoxDBLevonasKezdete\" runat=\"server\" /><BelneDex:TextBoxDB ID=\"TextBoxDBLevonasVege\" runat=\"server\" />\n" +
                "<uc:MessageControl ID=\"MessageControlLevonasVege\" runat=\"server\" /><asp:Literal ID=\"TesztEredmeny\" runat=\"server\" /></asp:Content>");
            // Created last, once every page, the master and the configuration are in place under
            // `root`.
            Host = new SiteHost(root);
        }

        public string Get(string page, string query)
        {
            // Decoding makes entity-encoded characters in the response, such as an apostrophe or
            // an accented letter, compare equal to the literal expected strings. For example,
            // "&#39;" comes back as "'".
            return WebUtility.HtmlDecode(Host.Get(page + "?" + query));
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    public class PreSaveChecksSiteTests : IClassFixture<PreSaveChecksSite>
    {
        private readonly PreSaveChecksSite m_Site;

        public PreSaveChecksSiteTests(PreSaveChecksSite site)
        {
            m_Site = site;
        }

        /// <summary>
        /// Expected master message when a finished state has no filing number.
        /// </summary>
        private const string Iktato = "Befejezett tranzakciónál az 'Iktató szám' mező kitöltése kötelező";
        /// <summary>
        /// Expected master message when the status date lies before the submission date.
        /// </summary>
        private const string Allapot = "Az 'állapot dátuma' mező nem lehet kisebb mint a 'beadás dátuma' !";

        /// <summary>Kerelem.testError: a finished application (states E, N, F, M) needs its filing number.</summary>
        [Theory]
        [InlineData("E", "", "[True|" + Iktato + "]")]
        [InlineData("M", "123/2024", "[False|]")]
        [InlineData("S", "", "[False|]")]
        public void AFinishedApplicationNeedsItsFilingNumber(string allapot, string iktato, string expected)
        {
            // With state E and no number, `testError` returns True and shows `Iktato`. M with a
            // number, and S, which is not finished, both give False and an empty message.
            // `EscapeDataString` keeps the slash in "123/2024" intact in the query.
            Assert.Contains(expected, m_Site.Get("Kerelem.aspx", "allapot=" + allapot + "&iktato=" + Uri.EscapeDataString(iktato)));
        }

        /// <summary>Kerelem.testError: the status date may not precede the submission; only full dates are compared, and one that is no date is refused.</summary>
        [Theory]
        [InlineData("2024.03.05", "2024.03.01", "[True|" + Allapot + "]")]
        [InlineData("2024.03.05", "2024.03.05", "[False|]")]
        [InlineData("2024.03.05", "2024.03", "[False|]")]
        [InlineData("2024.13.05", "2024.03.05", "[True|" + Allapot + "]")]
        public void TheStatusDateMayNotPrecedeTheSubmission(string beadas, string allapotDatum, string expected)
        {
            // State is absent here, so the empty item is selected and the filing-number rule does
            // not fire. 03.01 before 03.05 is refused, and equal dates pass. "2024.03" is not a
            // full date, so no comparison is made. Month 13 cannot be parsed, and it is refused
            // with the same message.
            Assert.Contains(expected, m_Site.Get("Kerelem.aspx", "beadas=" + beadas + "&allapotdatum=" + allapotDatum));
        }

        /// <summary>
        /// Tamogatasok.BeforePost: the decision may not become final before it was issued; when both dates
        /// stand right (or one is missing) the check lets the save on to the database.
        /// </summary>
        [Theory]
        [InlineData("2024.03.05", "2024.03.01", "[False|A 'Véglegesség dátuma' nem lehet kisebb mint a 'Kiadmányozás dátuma']")]
        [InlineData("2024.03.05", "2024.03.05", "[SqlException|]")]
        [InlineData("", "2024.03.01", "[SqlException|]")]
        public void TheDecisionBecomesFinalNotBeforeItIsIssued(string kiad, string jogeros, string expected)
        {
            // Final 03.01 before issue 03.05 gives False with the message. Equal dates pass to the
            // database (SqlException). With an empty issue date nothing is compared. No `sorok` or
            // `kov` is sent, so the review table is empty.
            Assert.Contains(expected, m_Site.Get("Tamogatasok.aspx", "kiad=" + kiad + "&jogeros=" + jogeros));
        }

        /// <summary>
        /// Tamogatasok.BeforePost: the latest review (its decision date, else its date) may not be later than
        /// the next review date.
        /// </summary>
        [Theory]
        [InlineData("2024.03.01,;2024.05.01,", "[False|A felülvizsgálatnál rögzített dátum (2024.05.01) nem lehet nagyobb mint a 'Következő felülvizsgálat dátuma']")]
        [InlineData("2024.05.01,2024.04.20", "[SqlException|]")]
        public void NoReviewIsLaterThanTheNextReviewDate(string sorok, string expected)
        {
            // Next review is fixed at 2024.04.30. Case one gives two rows with no decision date,
            // so the latest date, 2024.05.01, is compared and refused, and the message names it.
            // Case two has date 05.01 but decision date 04.20, and 04.20 is what is compared. It
            // is not after 04.30, so the save goes on to the database.
            Assert.Contains(expected, m_Site.Get("Tamogatasok.aspx", "kov=2024.04.30&sorok=" + sorok));
        }

        /// <summary>Kerelem: clearing the regularly paid amount counts as none and leaves the page working.</summary>
        [Fact]
        public void AClearedRegularlyPaidAmountCountsAsNone()
        {
            // "rendszeres=" sends an empty amount. The handler must run without throwing, so the
            // output is "[ok]".
            Assert.Contains("[ok]", m_Site.Get("KerelemRendszeres.aspx", "rendszeres="));
        }

        /// <summary>Levonasok.checkLevonas: an end date with an empty start date is refused with a message.</summary>
        [Fact]
        public void AnEndDateWithoutAStartDateIsRefusedWithAMessage()
        {
            // Start is empty and end is 2024.03.01. `checkLevonas` returns False, and the message
            // appears in `MessageControlLevonasVege`.
            Assert.Contains("[False|A 'Levonás kezdete' és a 'Levonás vége' mezőkben érvényes dátumot kell megadni]",
                m_Site.Get("Levonasok.aspx", "kezdete=&vege=2024.03.01"));
        }
    }
}
