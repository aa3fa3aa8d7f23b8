using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The district transfer conditions (UtalasiAdatokJaras) through their markup, with the lists of two
    /// databases as the date range's reading leaves them in the session: the post's transfer types are
    /// ticked, and each database's where clause is built from its own ticked lists.
    /// </summary>
    public class UtalasiAdatokJarasSiteTests
    {
        /// <summary>
        /// Each list row is id, text and UtalasFajta, and the db column holds the display name. The
        /// session is filled only on the first request, and db2's rights table is empty.
        /// </summary>
        private const string Page =
            "<%@ Page Language=\"C#\" %>\n" +
            "<%@ Import Namespace=\"System.Data\" %>\n" +
            "<%@ Import Namespace=\"kozszolgalati.pages.WinIKSZ_Penzugy.UserControls\" %>\n" +
            "<script runat=\"server\">\n" +
            "DataTable Lista(string db, string name, string id, string text, params object[][] rows) {\n" +
            "  var t = new DataTable(db); t.Columns.Add(id, typeof(int)); t.Columns.Add(text); t.Columns.Add(\"UtalasFajta\", typeof(int)); t.Columns.Add(\"db\");\n" +
            "  foreach (var r in rows) t.Rows.Add(r[0], r[1], r[2], name); return t; }\n" +
            "protected void Page_PreInit(object s, EventArgs e) {\n" +
            "  if (IsPostBack) return;\n" +
            "  var dbs = new DataTable(); foreach (var c in new[] { \"Id\", \"Name\", \"DatabaseName\", \"Connection\" }) dbs.Columns.Add(c, c == \"Id\" ? typeof(int) : typeof(string));\n" +
            "  dbs.Rows.Add(1, \"Alsó\", \"db1\", \"\"); dbs.Rows.Add(2, \"Felső\", \"db2\", \"\"); Session[\"REGISTRATION_DATA\"] = dbs;\n" +
            "  var ut = new DataSet(); ut.Tables.Add(Lista(\"db1\", \"Alsó\", \"UtalasTipusID\", \"PugyUtalasTipus\", new object[] { 3, \"Posta\", 2 }, new object[] { 4, \"Bank\", 1 }));\n" +
            "  ut.Tables.Add(Lista(\"db2\", \"Felső\", \"UtalasTipusID\", \"PugyUtalasTipus\", new object[] { 7, \"Bank\", 5 }, new object[] { 8, \"Posta\", 2 })); Session[\"UTTIP_IN_UTALAS\"] = ut;\n" +
            "  var bo = new DataSet(); bo.Tables.Add(Lista(\"db1\", \"Alsó\", \"BontasJogcimID\", \"LevonasJogcim\", new object[] { 12, \"Ügyfélnek\", 0 }));\n" +
            "  bo.Tables.Add(Lista(\"db2\", \"Felső\", \"BontasJogcimID\", \"LevonasJogcim\", new object[] { 12, \"Ügyfélnek\", 0 }, new object[] { 20, \"Lakbér\", 0 })); Session[\"BONTAS_IN_UTALAS\"] = bo;\n" +
            "  var jc = new DataSet(); jc.Tables.Add(Lista(\"db1\", \"Alsó\", \"JogcimID\", \"JogcimTeljesNev\", new object[] { 31, \"Alanyi\", 0 })); jc.Tables.Add(new DataTable(\"db2\"));\n" +
            "  Session[UtalasiAdatokJaras.SESSION_ALL_PAR_IN_UTALAS] = jc; }\n" +
            "protected void Page_Load(object s, EventArgs e) {\n" +
            "  var dbl = (CheckBoxList)UA.ChangeDatabaseDatabases.FindControl(\"CheckBoxListDatabases\");\n" +
            "  if (!IsPostBack) { dbl.Items.Add(new ListItem(\"Alsó\", \"1\") { Selected = true }); dbl.Items.Add(new ListItem(\"Felső\", \"2\") { Selected = true }); return; }\n" +
            "  UA.ChangeDatabaseDatabases.myInit(\"REGISTRATION_DATA\");\n" +
            "  if (Request.Form[\"kijelol\"] != null) UA.kijelolFajta(true);\n" +
            "  Result.Text = \"[\" + string.Join(\",\", UA.databaseNames()) + \"|\" + UA.plusWhereDependOnDB(\"db1\", true) + \"|\" + UA.plusWhereDependOnDB(\"db2\")\n" +
            "    + \"|\" + UA.plusWhereDependOnDB(\"db2\", false, true) + \"|\" + UA.plusWhereDependOnDB(\"db3\") + \"]\"; }\n" +
            "</script>\n" +
            "<html><body><form id=\"form1\" runat=\"server\"><asp:ScriptManager ID=\"SM\" runat=\"server\" />\n" +
            "<uc:UtalasiAdatokJaras ID=\"UA\" runat=\"server\" /><asp:Literal ID=\"Result\" runat=\"server\" /></form></body></html>";

        /// <summary>
        /// Browsers post only ticked checkboxes, and one without a value attribute as "on"; this
        /// builds the same form.
        /// </summary>
        private static Dictionary<string, string> Ticked(string html)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input id=\"[^\"]*\" type=\"checkbox\" name=\"([^\"]+)\" checked=\"checked\"(?: value=\"([^\"]*)\")?"))
                fields[m.Groups[1].Value] = m.Groups[2].Success ? m.Groups[2].Value : "on";
            return fields;
        }

        [Fact]
        public void The_post_kinds_are_ticked_and_each_database_gets_the_where_of_its_own_lists()
        {
            string root = SiteHost.TempSite("Utalas.aspx", Page,
                "WinIKSZ_Penzugy/UserControls/UtalasiAdatokJaras.ascx", "UserControls/ChangeDatabase.ascx",
                "UserControls/datumvalasztocontrol.ascx", "WinIKSZ_Szoc/UserControls/MessageControl.ascx");
            // The page has no Register directive, so its uc tags resolve through these web.config
            // entries.
            string config = File.ReadAllText(Path.Combine(root, "web.config"));
            File.WriteAllText(Path.Combine(root, "web.config"), config.Replace("</controls>",
                "<add tagPrefix=\"uc\" tagName=\"UtalasiAdatokJaras\" src=\"~/pages/WinIKSZ_Penzugy/UserControls/UtalasiAdatokJaras.ascx\" />" +
                "<add tagPrefix=\"uc\" tagName=\"ChangeDatabase\" src=\"~/pages/UserControls/ChangeDatabase.ascx\" />" +
                "<add tagPrefix=\"uc\" tagName=\"DatumValasztoControl\" src=\"~/pages/UserControls/datumvalasztocontrol.ascx\" />" +
                "<add tagPrefix=\"uc\" tagName=\"MessageControl\" src=\"~/pages/WinIKSZ_Szoc/UserControls/MessageControl.ascx\" />" +
                "</controls>"));
            using (var host = new SiteHost(root))
            {
                string first = host.Get("Utalas.aspx");
                var kijelol = Ticked(first);
                // Only the key's presence matters: it makes the page call kijelolFajta(true).
                kijelol["kijelol"] = "1";
                string lists = host.PostBack("Utalas.aspx", first, kijelol);
                // nothing of the splits is ticked yet: every database is left out
                Assert.Contains("[db1,db2||||]", lists);

                var fields = Ticked(lists);
                // Every split and rights checkbox is posted with its value, ticked or not, so all
                // of them are ticked on the next request.
                foreach (Match m in Regex.Matches(lists, "name=\"(UA\\$CheckBoxList(?:Bontas|Jogcim)_\\d+\\$\\d+)\"(?: checked=\"checked\")? value=\"([^\"]*)\""))
                    fields[m.Groups[1].Value] = m.Groups[2].Value;
                string where = host.PostBack("Utalas.aspx", lists, fields);
                // Only 3 and 8 are ticked, the rows whose UtalasFajta is 2. db1 with true gets a
                // JogcimID part, and db2 gets none, its rights table being empty. The third
                // argument drops the UtalasTipusID part, and an unknown database gives an empty
                // clause.
                Assert.Contains("[db1,db2| AND B.UtalasTipusID IN (3) AND B.BontasJogcimID IN (12) AND B.JogcimID IN (31)"
                    + "| AND B.UtalasTipusID IN (8) AND B.BontasJogcimID IN (12,20)| AND B.BontasJogcimID IN (12,20)|]", where);
            }
        }
    }
}
