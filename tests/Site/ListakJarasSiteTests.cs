using System;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The district lists page (ListakJaras, built from its seven pieces) through its own markup, after its first
    /// load stopped at the master's database: the legal-base condition of each database, the date the carer list
    /// is dated by, the conditions that the receivables list hands to its report, and the choices the lists
    /// require before they query.
    /// </summary>
    [Collection(StoppedPageSite.Name)]
    public class ListakJarasSiteTests
    {
        /// <summary>
        /// do=jogcim: the legal bases of two databases laid out by insertCheckbox as jogcimRefresh's query answers
        /// them, 3 and 7 ticked in the first one's list, then plusWhere of three databases (the third has no list).
        /// do=datum: dateCheckerForSQL with the ends (ellatasig, hatig) of the benefit and decision intervals.
        /// do=lista: selectAllit for the list type (lista) of the module, with the filter panels that Page_Load
        /// shows for it, the review lists as dataSourceCharge fills them, the clerk lists as datasourceCharge's
        /// query fills them, every database of the sign-in
        /// ticked (db=1), and the filters: szul, ell, hat, feldatum (from-to), neme, nev, hajlektalan, osszeg,
        /// fizetve; written: its answer, the list's and the databases' messages, and the conditions it stored
        /// for the receivables report.
        /// </summary>
        internal const string Page = StoppedPageSite.Head +
            "DataTable Jogcimek(string db, params int[] ids) {\n" +
            "  var t = new DataTable(); t.Columns.Add(\"JogcimID\", typeof(int)); t.Columns.Add(\"JogcimTeljesNev\"); t.Columns.Add(\"db\");\n" +
            "  foreach (int id in ids) t.Rows.Add(id, \"Jogcím \" + id, db); return t; }\n" +
            "void Interval(Page p, string field, string value) {\n" +
            "  if (value == null) return;\n" +
            "  var d = (DatumValasztoControl)F(p, field); d.setDatumFromValue(value.Split('-')[0]); d.setDatumToValue(value.Split('-')[1]); }\n" +
            "void Jogcim(Page p) {\n" +
            "  var ds = new DataSet(); ds.Tables.Add(Jogcimek(\"Alsó\", 3, 7, 9)); ds.Tables.Add(Jogcimek(\"Felső\", 12));\n" +
            "  var pan = (Panel)F(p, \"PanelJogcimek\");\n" +
            "  Call(p, \"insertCheckbox\", p, ds, pan);\n" +
            "  var first = (CheckBoxList)pan.Controls.OfType<CheckBoxList>().First();\n" +
            "  first.Items.FindByValue(\"3\").Selected = first.Items.FindByValue(\"7\").Selected = true;\n" +
            "  var dbs = new DataTable(); dbs.Columns.Add(\"Name\"); dbs.Columns.Add(\"DatabaseName\");\n" +
            "  dbs.Rows.Add(\"Alsó\", \"db1\"); dbs.Rows.Add(\"Felső\", \"db2\"); dbs.Rows.Add(\"Harmadik\", \"db3\");\n" +
            "  Response.Write(Call(p, \"plusWhere\", dbs, \"db1\") + \"|\" + Call(p, \"plusWhere\", dbs, \"db2\") + \"|\" + Call(p, \"plusWhere\", dbs, \"db3\")); }\n" +
            "void Datum(Page p) {\n" +
            "  ((DatumValasztoControl)F(p, \"EllatasDatumValaszto\")).setDatumToValue(Request[\"ellatasig\"] ?? \"\");\n" +
            "  ((DatumValasztoControl)F(p, \"HatKelteDatumValaszto\")).setDatumToValue(Request[\"hatig\"] ?? \"\");\n" +
            "  Response.Write(Call(p, \"dateCheckerForSQL\")); }\n" +
            "void Lista(Page p) {\n" +
            "  string lista = Request[\"lista\"];\n" +
            "  Call(p, \"setListaTipus\"); ((DropDownList)F(p, \"DropDownListListaTipus\")).SelectedValue = lista; Call(p, \"setSettings\");\n" +
            "  string[] shown = lista == \"9\" ? new[] { \"PanelTamAdat\", \"PanelUgyfel\" } : new[] { \"PanelFelulvizsg\", \"PanelUgyfel\" };\n" +
            "  foreach (string panel in new[] { \"PanelTamAdat\", \"PanelKerelem\", \"PanelUgyfel\", \"PanelApolasi\", \"PanelGyod\", \"PanelSikertelenFiz\",\n" +
            "      \"PanelTranzakcio\", \"PanelFelulvizsg\", \"PanelSzunetelesek\", \"PanelLevonasok\", \"PanelApoloApolt\" })\n" +
            "    ((Control)F(p, panel)).Visible = shown.Contains(panel);\n" +
            "  Call(p, \"dataSourceCharge\");\n" +
            "  var clerks = new DataTable(); clerks.Columns.Add(\"DolgozoNev\"); clerks.Columns.Add(\"DolgozoID\"); clerks.Rows.Add(\"Kovács Éva\", \"5\");\n" +
            "  Fuggvenyek.Control_Functions.fillControl(new[] { \"InputDropDownFelUgyintezoID\", \"InputDropDownSimpleUgyintezoID\", \"InputDropDownFelVegzo\",\n" +
            "      \"InputDropDownEllenorizte\", \"InputDropDownlevUgyintezo\", \"InputDropDownUgyintezo\" }.Select(n => (ListControl)((InputDropDown)F(p, n)).GetControl).ToArray(), clerks);\n" +
            "  if (Request[\"db\"] == \"1\") {\n" +
            "    kozszolgalati.pages.reg.Reg.toSession(this, 1);\n" +
            "    ((ChangeDatabase)F(p, \"Databases\")).myInit(kozszolgalati.pages.WinIKSZ_Penzugy.JarasEgyszUtalas.SESSION_REGISTRATION_DATA); }\n" +
            "  Interval(p, \"SzulIdoDatumValaszto\", Request[\"szul\"]); Interval(p, \"EllatasDatumValaszto\", Request[\"ell\"]);\n" +
            "  Interval(p, \"HatKelteDatumValaszto\", Request[\"hat\"]); Interval(p, \"DatumValasztoControlFelDate\", Request[\"feldatum\"]);\n" +
            "  ((DropDownList)F(p, \"DropDownListNeme\")).SelectedValue = Request[\"neme\"] ?? \"0\";\n" +
            "  ((TextBox)F(p, \"TextBoxUgyfel\")).Text = Request[\"nev\"] ?? \"\";\n" +
            "  ((BelneDex.GraphicalCheckBox)F(p, \"GraphicalCheckBoxHajlektalan\")).Checked = Request[\"hajlektalan\"] == \"1\";\n" +
            "  ((BelneDex.GraphicalCheckBox)F(p, \"GraphicalCheckBoxVanOsszeg\")).Checked = Request[\"osszeg\"] == \"1\";\n" +
            "  ((DropDownList)F(p, \"DropDownListOsszegAllapot\")).SelectedValue = Request[\"fizetve\"] ?? \"M\";\n" +
            "  string modul = Request[\"modul\"] ?? \"14\";\n" +
            "  kozszolgalati.Classes.ServerVariables.Store.clearReportParams(p, \"\", modul);\n" +
            "  object ok = Call(p, \"selectAllit\", true);\n" +
            "  var report = kozszolgalati.Classes.ServerVariables.Store.getReportParams<kozszolgalati.pages.GyamHivatal.report.KovetelesekAnalitikusNyilv.KovetelesekDatas>(p, \"\", modul);\n" +
            "  Response.Write(ok + \"|\" + Message(p, \"MessageControlLista\") + \"|\" + Message(p, \"MessageControlJogcimek\")\n" +
            "    + (report == null ? \"\" : \"|\" + report.ClientCondition + \"|\" + report.TamogatasCodition + \"|\" + report.PugyCondition)); }\n" +
            "protected void Page_Load(object s, EventArgs e) {\n" +
            "  Page p = Open(\"~/pages/WinIKSZ_Szoc/Listazas/ListakJaras.aspx\");\n" +
            "  if (Request[\"do\"] == \"jogcim\") Jogcim(p); else if (Request[\"do\"] == \"datum\") Datum(p); else Lista(p);\n" +
            "}</script>";

        private readonly SiteHost m_Host;

        public ListakJarasSiteTests(StoppedPageSite site)
        {
            m_Host = site.Host;
        }

        private string Get(string query)
        {
            return m_Host.Get("Listak.aspx?" + Uri.EscapeUriString(query));
        }

        /// <summary>
        /// Each database is listed with the legal bases ticked in its own list; none ticked there is refused
        /// (NincsJogcimException: "Nem választott ki jogcímet!"); a database without a list of its own gets none.
        /// </summary>
        [Fact]
        public void EachDatabaseTakesTheLegalBasesTickedInItsOwnList()
        {
            Assert.Equal(" AND F.JogcimID IN (3,7)|NincsJogcimException| AND F.JogcimID IN (-1)", Get("do=jogcim"));
        }

        /// <summary>The carer list's amounts are taken as of the end of the benefit interval, else of the decision interval, else today.</summary>
        [Theory]
        [InlineData("ellatasig=2024.03.31&hatig=2024.02.29", "'2024.03.31'")]
        [InlineData("hatig=2024.02.29", "'2024.02.29'")]
        [InlineData("", "GETDATE()")]
        public void TheCarerListIsDatedByTheEndOfTheBenefitElseOfTheDecisionElseToday(string ends, string date)
        {
            Assert.Equal(date, Get("do=datum&" + ends));
        }

        /// <summary>
        /// The receivables list (module 17) builds no query of its own: it hands its report the client conditions
        /// (an open end of the birth interval closed at 1900.01.01), the benefit conditions (the decision interval,
        /// or the benefit interval when no amounts are asked for; an open end closed at 2900.01.01) and the payment
        /// conditions (the due dates of the benefit interval, or any due date, and the paid state).
        /// </summary>
        [Theory]
        [InlineData("szul=-2000.12.31&neme=1&nev=O'Kovács&hajlektalan=1&hat=2023.01.01-&ell=2024.01.01-2024.03.31&osszeg=1&fizetve=N",
            " AND UV.SzulIdo BETWEEN '1900.01.01' AND '2000.12.31'  AND UV.Neme='1'  AND UV.UgyfelNev LIKE 'O''Kovács%' AND UV.Hajlektalan=1",
            "AND F.FelvetelDatuma BETWEEN '2023.01.01' AND '2900.01.01' ",
            " AND P.EsedekesDatum BETWEEN '2024.01.01' AND '2024.03.31' AND P.Fizetve='N' ")]
        [InlineData("ell=2024.01.01-2024.03.31",
            "", " AND dbo.IsSameInterval(F.FolyositasDatum,F.MegszunesDatuma,'2024.01.01','2024.03.31')=1 ", "")]
        [InlineData("osszeg=1", "", "", " AND P.EsedekesDatum IS NOT NULL")]
        public void TheReceivablesListHandsItsConditionsToItsReport(string filters, string client, string benefit, string payment)
        {
            Assert.Equal("True|||" + client + "|" + benefit + "|" + payment, Get("modul=17&lista=9&db=1&" + filters));
        }

        /// <summary>
        /// Before querying, the review list (module 14) needs one of its date pairs, and the lists need a ticked
        /// database ("Nem választott ki települést!").
        /// </summary>
        [Theory]
        [InlineData("modul=14&lista=12", "False|Az 'Ellátást kap','Folyósítás dátuma' vagy 'Felülvizsgálat dátuma' értékpárok egyikét kötelező megadni|")]
        [InlineData("modul=14&lista=12&feldatum=2024.01.01-2024.12.31", "False||Nem választott ki települést! ")]
        [InlineData("modul=17&lista=9", "False||Nem választott ki települést! ")]
        public void TheListsRefuseWithoutTheirRequiredChoices(string query, string answer)
        {
            Assert.Equal(answer, Get(query));
        }
    }
}
