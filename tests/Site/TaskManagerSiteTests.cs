using System;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The task manager (TaskManager) through its own markup, after its first load stopped at the database: the
    /// rules apart from its queries — the find filters' condition, the user the browser remembers, the colleagues
    /// the user lists offer, a task marked done, a task recorded at once, the attachments kept after deleting some.
    /// </summary>
    [Collection(StoppedPageSite.Name)]
    public class TaskManagerSiteTests
    {
        /// <summary>
        /// do=szures: the filters as the first load resets them (conditionDelete), the find user "felhasznalo"
        /// and the boxes kesz, folyamat, teszt, dok, pont, sikertelen (0 clear, 1 ticked, 2 grey), then plusWhere.
        /// do=emlekezz: the user "felhasznalo" remembered (ImageButtonCOOCKIE_Click). do=nyit: the filters reset,
        /// then the find user and the accepter. do=lista: the user list of a task of "felhasznalo" reloaded for a
        /// new task (tipus=1) or a chosen one (tipus=2). do=kesz: a task of "felhasznalo" (creator "keszito") marked
        /// done. do=uj: a new task accepted by "atvevo" recorded at once. do=csatolmany: three attachments, the
        /// delete list opened, the second one deleted.
        /// </summary>
        internal const string Page = StoppedPageSite.Head +
            "InputDropDownSimple D(Page p, string n) { return (InputDropDownSimple)F(p, n); }\n" +
            "BelneDex.GraphicalCheckBox G(Page p, string n) { return (BelneDex.GraphicalCheckBox)F(p, n); }\n" +
            "string Dates(Page p, params string[] n) { return string.Join(\",\", n.Select(x => ((InputDate)F(p, x)).Text)); }\n" +
            "string Task(Page p) { return D(p, \"InputDropDownSimplePRGType\").Value + \"|\" + G(p, \"GraphicalCheckBoxNowInProgress\").Checked\n" +
            "  + \"|\" + G(p, \"GraphicalChecReady\").Checked + \"|\" + G(p, \"GraphicalCheckBoxReadyForTest\").Checked; }\n" +
            "void ProgramTypes(Page p) {\n" +
            "  var t = new DataTable(); t.Columns.Add(\"ID\"); t.Columns.Add(\"Name\");\n" +
            "  foreach (string type in new[] { \"webiksz\", \"winiksz\", \"webiksz+winiksz\" }) t.Rows.Add(type, type);\n" +
            "  Fuggvenyek.Control_Functions.fillControl(new ListControl[] { D(p, \"InputDropDownSimplePRGType\").GetControl }, t, null, true); }\n" +
            "protected void Page_Load(object s, EventArgs e) {\n" +
            "  Page p = Open(\"~/pages/Common/common_pages/TaskManager.aspx\");\n" +
            "  switch (Request[\"do\"]) {\n" +
            "  case \"szures\":\n" +
            "    Call(p, \"conditionDelete\", true, null);\n" +
            "    D(p, \"InputDropDownSimpleFindUser\").Value = Request[\"felhasznalo\"];\n" +
            "    foreach (string box in new[] { \"kesz:GraphicalCheckBoxFindReady\", \"folyamat:GraphicalCheckBoxFindNowInProgress\", \"teszt:GraphicalCheckBoxFindTesztelni\",\n" +
            "        \"dok:GraphicalCheckBoxFindDokumentálni\", \"pont:GraphicalCheckBoxIsPontosit\", \"sikertelen:GraphicalCheckBoxFindSikertelenTest\" })\n" +
            "      if (Request[box.Split(':')[0]] != null) G(p, box.Split(':')[1]).CheckState = (BelneDex.CheckState)int.Parse(Request[box.Split(':')[0]]);\n" +
            "    Response.Write(Call(p, \"plusWhere\")); break;\n" +
            "  case \"emlekezz\":\n" +
            "    D(p, \"InputDropDownSimpleUserName\").Value = Request[\"felhasznalo\"]; Call(p, \"ImageButtonCOOCKIE_Click\", null, null); break;\n" +
            "  case \"nyit\":\n" +
            "    Call(p, \"conditionDelete\", true, null);\n" +
            "    Response.Write(D(p, \"InputDropDownSimpleFindUser\").Value + \"|\" + D(p, \"InputDropDownSimpleAccepter\").Value); break;\n" +
            "  case \"lista\":\n" +
            "    D(p, \"InputDropDownSimpleUserName\").Value = Request[\"felhasznalo\"];\n" +
            "    Call(p, \"dataSourceCharge\", Enum.ToObject(p.GetType().BaseType.GetNestedType(\"UserType\", Any), int.Parse(Request[\"tipus\"])));\n" +
            "    var users = D(p, \"InputDropDownSimpleUserName\");\n" +
            "    Response.Write(string.Join(\",\", users.Items.Cast<ListItem>().Select(i => i.Text)) + \"|\" + users.Value); break;\n" +
            "  case \"kesz\":\n" +
            "    ProgramTypes(p);\n" +
            "    D(p, \"InputDropDownSimpleUserName\").Value = Request[\"felhasznalo\"]; D(p, \"InputDropDownSimpleCreater\").Value = Request[\"keszito\"] ?? \"\";\n" +
            "    Call(p, \"ImageButtonElkeszult_Click\", null, null);\n" +
            "    Response.Write(Dates(p, \"InputDateReadyDate\") + \"|\" + Task(p) + \"|\" + D(p, \"InputDropDownSimpleCreater\").Value); break;\n" +
            "  case \"uj\":\n" +
            "    ProgramTypes(p); Call(p, \"OnNewBefore\", null, null); Call(p, \"OnNew\", null, null);\n" +
            "    D(p, \"InputDropDownSimpleAccepter\").Value = Request[\"atvevo\"];\n" +
            "    Call(p, \"ImageButtoRefresh_Click\", null, null);\n" +
            "    Response.Write(Dates(p, \"InputDateBeiginDate\", \"InputDateEndDate\", \"InputDateReallyEndDate\", \"InputDateReadyDate\") + \"|\" + Task(p)\n" +
            "      + \"|\" + D(p, \"InputDropDownSimpleUserName\").Value); break;\n" +
            "  case \"csatolmany\":\n" +
            "    var attachments = (InputTextSimple)F(p, \"InputTextAttachments\");\n" +
            "    attachments.Text = \"12.pdf$terv.pdf$13.doc$levél.doc$14.txt$jegyzet.txt$\";\n" +
            "    Call(p, \"ButtonAttachDel_Click\", null, null);\n" +
            "    var list = (CheckBoxList)F(p, \"CBLAttachDel\");\n" +
            "    Response.Write(string.Join(\",\", list.Items.Cast<ListItem>().Select(i => i.Text)) + \"|\" + ((Panel)F(p, \"PanelDel\")).Visible);\n" +
            "    list.Items[1].Selected = true;\n" +
            "    Call(p, \"ButtonAttachElementDel_Click\", null, null);\n" +
            "    Response.Write(\"|\" + attachments.Text + \"|\" + ((Literal)F(p, \"LiteralAttach\")).Text + \"|\" + ((Panel)F(p, \"PanelDel\")).Visible); break;\n" +
            "  }\n" +
            "}</script>";

        private readonly SiteHost m_Host;

        public TaskManagerSiteTests(StoppedPageSite site)
        {
            m_Host = site.Host;
        }

        private string Get(string query)
        {
            return m_Host.Get("Feladatok.aspx?" + Uri.EscapeUriString(query));
        }

        private static string Today
        {
            get { return DateTime.Now.ToString("yyyy.MM.dd"); }
        }

        /// <summary>
        /// The find filters: the user's tasks of the ready state; to test or to document, the user's ones not yet
        /// tested or documented instead (only with a user); in progress, to be clarified and failed tests narrow
        /// further.
        /// </summary>
        [Theory]
        [InlineData("felhasznalo=Kiosztani", "UserName LIKE 'Kiosztani' AND (Ready=0)")]
        [InlineData("felhasznalo=Dani&kesz=1&teszt=1", "Tester LIKE 'Dani' AND TestDate IS NULL")]
        [InlineData("felhasznalo=Dani&teszt=1&dok=1", "Tester LIKE 'Dani' AND TestDate IS NULL AND Dokumentalo LIKE 'Dani' AND DocDate IS NULL")]
        [InlineData("felhasznalo=&kesz=1&teszt=1", "(Ready=1)")]
        [InlineData("felhasznalo=Dani&kesz=2&folyamat=1&pont=1", "UserName LIKE 'Dani' AND NowInProgress=1 AND Pontatlan=1 ")]
        [InlineData("felhasznalo=Dani&kesz=2&sikertelen=1", "UserName LIKE 'Dani' AND UnSuccessfulTest=1")]
        public void TheFindFiltersGiveTheirCondition(string filters, string where)
        {
            Assert.Equal(where, Get("do=szures&" + filters));
        }

        /// <summary>
        /// The find user is the one the browser remembers, if a current colleague (also as accepter of a new task);
        /// a former colleague remembered gives no user; nobody remembered gives "Kiosztani" (to be assigned).
        /// </summary>
        [Fact]
        public void TheFindUserIsTheRememberedCurrentColleagueElseToBeAssigned()
        {
            Assert.StartsWith("Kiosztani|", Get("do=nyit"));
            Get("do=emlekezz&felhasznalo=Dani");
            Assert.Equal("Dani|Dani", Get("do=nyit"));
            Get("do=emlekezz&felhasznalo=Hanna");
            Assert.StartsWith("|", Get("do=nyit"));
        }

        /// <summary>A new task offers the current colleagues only; a chosen task keeps its former colleague in the list.</summary>
        [Theory]
        [InlineData("1", "Aladár", ",Bence (Fejlesztő),Dani,Edit,Feri,Gréta,Imre,Kristóf,Lőrinc,Kiosztani|")]
        [InlineData("2", "Aladár", ",Bence (Fejlesztő),Dani,Edit,Feri,Gréta,Imre,Kristóf,Lőrinc,Kiosztani,Aladár|Aladár")]
        [InlineData("2", "Dani", ",Bence (Fejlesztő),Dani,Edit,Feri,Gréta,Imre,Kristóf,Lőrinc,Kiosztani|Dani")]
        public void TheUserListsOfferCurrentColleaguesAndKeepAChosenTasksOwn(string tipus, string felhasznalo, string users)
        {
            Assert.Equal(users, Get("do=lista&tipus=" + tipus + "&felhasznalo=" + felhasznalo));
        }

        /// <summary>Marking a task done: ready today, no longer in progress, ready and ready for testing; its creator is its user if none.</summary>
        [Theory]
        [InlineData("", "Dani")]
        [InlineData("Edit", "Edit")]
        public void ATaskMarkedDoneIsReadyTodayAndItsCreatorIsItsUserIfNone(string keszito, string creator)
        {
            Assert.Equal(Today + "|webiksz|False|True|True|" + creator, Get("do=kesz&felhasznalo=Dani&keszito=" + keszito));
        }

        /// <summary>A new task recorded at once is begun, due and done today, by the colleague who accepted it.</summary>
        [Fact]
        public void ANewTaskRecordedAtOnceIsDoneTodayByItsAccepter()
        {
            Assert.Equal(string.Join(",", Today, Today, Today, Today) + "|webiksz|False|True|True|Dani", Get("do=uj&atvevo=Dani"));
        }

        /// <summary>The attachments (file$name$ pairs) listed by name for deletion; the unticked ones stay, each linked to its file.</summary>
        [Fact]
        public void DeletingAttachmentsKeepsTheUntickedOnesAndTheirLinks()
        {
            Assert.Equal("terv.pdf,levél.doc,jegyzet.txt|True|12.pdf$terv.pdf$14.txt$jegyzet.txt$"
                + "|<a href='../../../temp/attachments/12.pdf' target='_new'>terv.pdf</a><br/><a href='../../../temp/attachments/14.txt' target='_new'>jegyzet.txt</a><br/>"
                + "|False", Get("do=csatolmany"));
        }
    }
}
