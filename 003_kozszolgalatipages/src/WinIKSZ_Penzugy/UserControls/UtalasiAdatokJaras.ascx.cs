using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.UserControls
{
    /// <summary>
    /// The transfer conditions of the district (Járás) transfer masters: the databases of the district,
    /// the due-date range, the benefits, and for each database its transfer types, legal titles and
    /// splits. It does for several databases what EgyszeruUtalas's own panel does for one: the lists
    /// are read for the date range from every chosen database, one check box list for each, and the
    /// where clauses are built from what is ticked (plusWhere for what all databases share,
    /// plusWhereDependOnDB for one database's lists).
    /// The list queries are written from
    /// the tables and columns that the transfer pages read (PugyPenzugyBontas, PugyPenzugy,
    /// EllFelvetel, EllForma, EllJogcim, PugyUtalasTipus, LevonasJogcim).
    /// </summary>
    public partial class UtalasiAdatokJaras : System.Web.UI.UserControl
    {
        /// <summary>The session key of the legal titles read for the chosen benefits: one table for each database, with EllFormaID.</summary>
        public static readonly string SESSION_ALL_PAR_IN_UTALAS = "ALL_PAR_IN_UTALAS";
        private static readonly string SESSION_UTTIP_IN_UTALAS = "UTTIP_IN_UTALAS";
        private static readonly string SESSION_BONTAS_IN_UTALAS = "BONTAS_IN_UTALAS";

        /// <summary>The lists that stand once for each database.</summary>
        public enum CheckBoxListType
        {
            UtalasTipus,
            Jogcim,
            Bontas
        }

        // {0}: the database prefix ("db.."); the items of the date range that are not paid yet.
        private const string SQL_FROM = @" FROM {0}PugyPenzugyBontas B
                INNER JOIN {0}PugyPenzugy P ON B.PugyID=P.PugyID
                INNER JOIN {0}EllFelvetel F ON P.FelvetelID=F.FelvetelID";
        private const string SQL_WHERE = " WHERE B.EsedekesDatum BETWEEN @datumtol AND @datumig AND B.UtalasDatum IS NULL AND B.Fizetve<>'F'";

        public const string SQL_UTALASTIPUS = "SELECT DISTINCT B.UtalasTipusID, UT.PugyUtalasTipus, UT.UtalasFajta, @db{1} AS db" + SQL_FROM +
            " INNER JOIN {0}PugyUtalasTipus UT ON B.UtalasTipusID=UT.PugyUtalasTipusID" + SQL_WHERE + " ORDER BY UT.PugyUtalasTipus;";
        public const string SQL_TAMOGATASOK = "SELECT DISTINCT F.EllFormaID, FO.EllFormaTeljesNev" + SQL_FROM +
            " INNER JOIN {0}EllForma FO ON F.EllFormaID=FO.EllFormaID" + SQL_WHERE + " ORDER BY FO.EllFormaTeljesNev;";
        public const string SQL_JOGCIMEK = "SELECT DISTINCT F.JogcimID, J.JogcimTeljesNev, F.EllFormaID, @db{1} AS db" + SQL_FROM +
            " INNER JOIN {0}EllJogcim J ON F.JogcimID=J.JogcimID" + SQL_WHERE + " AND F.EllFormaID IN ({2}) ORDER BY J.JogcimTeljesNev;";
        public const string SQL_BONTASOK = "SELECT DISTINCT B.BontasJogcimID, L.LevonasJogcim, @db{1} AS db" + SQL_FROM +
            " INNER JOIN {0}LevonasJogcim L ON B.BontasJogcimID=L.LevonasJogcimID" + SQL_WHERE +
            " AND (L.DBTipus = 2 OR L.DBTipus = @dbtipus) ORDER BY L.LevonasJogcim;";

        protected Panel PanelAdatbazisok;
        protected ChangeDatabase ChangeDatabaseJaras;
        protected Panel PanelFizetesiFeltetelek;
        protected DatumValasztoControl EsedekesDatumValaszto;
        protected MessageControl MessageControlDatumValaszto;
        protected ImageButton ImageButtonDatumAlkalmaz;
        protected Label LabelSorokSzama;
        protected Label LabelOsszevonasMertek;
        protected DropDownList DropDownListMertek;
        protected GraphicalCheckBox GraphicalCheckBoxOsszevonUgyirat;
        protected Label LabelUtalasTipusok;
        protected Panel PanelUtalasTipusok;
        protected MessageControl MessageControlUtTip;
        protected ImageButton ImageButtonUtTipAll;
        protected ImageButton ImageButtonUtTipNone;
        protected Label LabelTamogatasok;
        protected CheckBoxList CheckBoxListTamogatasok;
        protected MessageControl MessageControlTamogatasok;
        protected ImageButton ImageButtonTamAll;
        protected ImageButton ImageButtonTamNone;
        protected ImageButton ImageButtonJogcimfeltolt;
        protected Label LabelJogcimek;
        protected Panel PanelJogcimek;
        protected MessageControl MessageControlJogcimek;
        protected ImageButton ImageButtonJogcimAll;
        protected ImageButton ImageButtonJogcimNone;
        protected Label LabelBontasok;
        protected Panel PanelBontasok;
        protected MessageControl MessageControlBontasok;
        protected ImageButton ImageButtonBontasAll;
        protected ImageButton ImageButtonBontasNone;

        private string dbTipus = "0";

        /// <summary>The user that the queries run for (the master's TextAdmin).</summary>
        public string Admin { get; private set; }

        public ChangeDatabase ChangeDatabaseDatabases { get { return ChangeDatabaseJaras; } }
        public DatumValasztoControl DatumEsedekesseg { get { return EsedekesDatumValaszto; } }
        public MessageControl ErrorMessageDatumValaszto { get { return MessageControlDatumValaszto; } }
        public ImageButton ButtonDatumraAlkalmaz { get { return ImageButtonDatumAlkalmaz; } }
        /// <summary>0: by legal title and month, 1: by month, 2: all in one.</summary>
        public DropDownList DropDownListOsszevonasMertek { get { return DropDownListMertek; } }
        /// <summary>Ticked: the items of several case numbers are merged too (only by legal title and month).</summary>
        public GraphicalCheckBox CheckBoxOsszevonUgyirat { get { return GraphicalCheckBoxOsszevonUgyirat; } }

        public string LabelSorok_Szama
        {
            get { return LabelSorokSzama.Text; }
            set { LabelSorokSzama.Text = value; }
        }

        public void clearLabelSorokSzama()
        {
            LabelSorokSzama.Text = "";
        }

        /// <summary>The chosen databases of the district (Id, Name, DatabaseName, Connection), or null.</summary>
        public DataTable DatabasesOfJaras
        {
            get { return ChangeDatabaseJaras.getDatabase(); }
        }

        /// <summary>The names of the chosen databases, or null when none is chosen.</summary>
        public List<string> databaseNames()
        {
            DataTable table = DatabasesOfJaras;
            if (table == null || table.Rows.Count == 0) return null;
            return table.AsEnumerable().Select(row => row["DatabaseName"].ToString()).ToList();
        }

        /// <summary>The IDs of the ticked benefits, comma separated (as SESSION_KTamogatasok holds them).</summary>
        public string TextEllformaIDs
        {
            get
            {
                return string.Join(",", CheckBoxListTamogatasok.Items.Cast<ListItem>().Where(item => item.Selected).Select(item => item.Value));
            }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            // The lists of each database are made again on every request from what the last reading
            // stored, so that their ticks come back with the posted form.
            if (IsPostBack)
            {
                insertCheckBoxLists(PanelUtalasTipusok, CheckBoxListType.UtalasTipus, SessionFunctions.getStaticSessionByID<DataSet>(SESSION_UTTIP_IN_UTALAS));
                insertCheckBoxLists(PanelJogcimek, CheckBoxListType.Jogcim, SessionFunctions.getStaticSessionByID<DataSet>(SESSION_ALL_PAR_IN_UTALAS));
                insertCheckBoxLists(PanelBontasok, CheckBoxListType.Bontas, SessionFunctions.getStaticSessionByID<DataSet>(SESSION_BONTAS_IN_UTALAS));
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                setButtonsProperty();
            }
            GraphicalCheckBoxOsszevonUgyirat.Visible = DropDownListMertek.SelectedValue == "0";
            ImageButtonUtTipAll.Click += (s, a) => checkAll(PanelUtalasTipusok, true);
            ImageButtonUtTipNone.Click += (s, a) => checkAll(PanelUtalasTipusok, false);
            ImageButtonTamAll.Click += (s, a) => { foreach (ListItem item in CheckBoxListTamogatasok.Items) item.Selected = true; };
            ImageButtonTamNone.Click += (s, a) => CheckBoxListTamogatasok.ClearSelection();
            ImageButtonJogcimfeltolt.Click += (s, a) => jogcimfeltolt();
            ImageButtonJogcimAll.Click += (s, a) => checkAll(PanelJogcimek, true);
            ImageButtonJogcimNone.Click += (s, a) => checkAll(PanelJogcimek, false);
            ImageButtonBontasAll.Click += (s, a) => checkAll(PanelBontasok, true);
            ImageButtonBontasNone.Click += (s, a) => checkAll(PanelBontasok, false);
        }

        /// <summary>
        /// Called by the master on every request: the database type (for the splits that the type
        /// allows) and the user of the queries. On the first request the range is the current month
        /// and no list is read yet.
        /// </summary>
        public void initData(string DBTipus, string textAdmin)
        {
            dbTipus = DBTipus;
            Admin = textAdmin;
            if (!IsPostBack)
            {
                EsedekesDatumValaszto.setDatumFromText("Esedékesség");
                EsedekesDatumValaszto.setDatumToText("időszaka");
                EsedekesDatumValaszto.setActualMonth();
                SessionFunctions.clearStaticSessionByID(this, SESSION_UTTIP_IN_UTALAS);
                SessionFunctions.clearStaticSessionByID(this, SESSION_ALL_PAR_IN_UTALAS);
                SessionFunctions.clearStaticSessionByID(this, SESSION_BONTAS_IN_UTALAS);
            }
        }

        private void setButtonsProperty()
        {
            foreach (ImageButton button in new[] { ImageButtonUtTipAll, ImageButtonTamAll, ImageButtonJogcimAll, ImageButtonBontasAll })
            {
                button.ImageUrl = WinIKSZ.Img_Select_28;
                button.ToolTip = WinIKSZ.Img_Select_chk_TEXT;
            }
            foreach (ImageButton button in new[] { ImageButtonUtTipNone, ImageButtonTamNone, ImageButtonJogcimNone, ImageButtonBontasNone })
            {
                button.ImageUrl = WinIKSZ.Img_Select_none_chk;
                button.ToolTip = WinIKSZ.Img_Select_none_chk_TEXT;
            }
        }

        private static void checkAll(Panel panel, bool check)
        {
            foreach (CheckBoxList list in panel.Controls.OfType<CheckBoxList>())
                foreach (ListItem item in list.Items) item.Selected = check;
        }

        private SqlParameter[] parameters(DataTable databases)
        {
            List<SqlParameter> result = new List<SqlParameter>
            {
                new SqlParameter("@datumtol", EsedekesDatumValaszto.getDatumFromValue() ?? ""),
                new SqlParameter("@datumig", EsedekesDatumValaszto.getDatumToValue() ?? ""),
                new SqlParameter("@dbtipus", StringFunctions.NumberFunctions.toNumber<int>(dbTipus, 0)),
            };
            for (int i = 0; i < databases.Rows.Count; i++)
                result.Add(new SqlParameter("@db" + i, databases.Rows[i]["Name"].ToString()));
            return result.ToArray();
        }

        /// <summary>
        /// One statement for each chosen database, read on the main connection with the database's
        /// prefix: a table for each database, named by the database.
        /// </summary>
        private DataSet selectAllDatabase(DataTable databases, string sql, string plus = "")
        {
            string batch = "";
            for (int i = 0; i < databases.Rows.Count; i++)
                batch += string.Format(sql, databases.Rows[i]["DatabaseName"] + "..", i, plus);
            DataSet set = DBFuncs.getValueFromSql<DataSet>(batch, parameters(databases), null, null, Admin, 300);
            if (set == null) return null;
            for (int i = 0; i < set.Tables.Count && i < databases.Rows.Count; i++)
                set.Tables[i].TableName = databases.Rows[i]["DatabaseName"].ToString();
            return set;
        }

        /// <summary>
        /// Reads the lists for the date range from the chosen databases: the transfer types (all
        /// ticked), the benefits (the union of the databases), the splits ("Ügyfélnek" ticked, or
        /// the first one), and the legal titles of the ticked benefits.
        /// </summary>
        public void ButtonDatumAlkalmaz_Click()
        {
            LabelSorokSzama.Text = "";
            CheckBoxListTamogatasok.Items.Clear();
            foreach (Panel panel in new[] { PanelUtalasTipusok, PanelJogcimek, PanelBontasok }) panel.Controls.Clear();
            SessionFunctions.clearStaticSessionByID(this, SESSION_ALL_PAR_IN_UTALAS);
            SessionFunctions.putSessionStat<string>(Page, EgyszeruUtalas.SESSION_KTamogatasok, "-1");

            DataTable databases = DatabasesOfJaras;
            if (databases == null || databases.Rows.Count == 0)
            {
                SessionFunctions.clearStaticSessionByID(this, SESSION_UTTIP_IN_UTALAS);
                SessionFunctions.clearStaticSessionByID(this, SESSION_BONTAS_IN_UTALAS);
                return;
            }

            DataSet uttip = selectAllDatabase(databases, SQL_UTALASTIPUS);
            SessionFunctions.putSessionStat(Page, SESSION_UTTIP_IN_UTALAS, uttip);
            insertCheckBoxLists(PanelUtalasTipusok, CheckBoxListType.UtalasTipus, uttip);
            checkAll(PanelUtalasTipusok, true);

            DataSet tam = selectAllDatabase(databases, SQL_TAMOGATASOK);
            DataTable tamogatasok = null;
            if (tam != null)
                foreach (DataTable table in tam.Tables)
                    tamogatasok = DBFuncs.Union<int>(table, tamogatasok, "EllFormaID");
            if (tamogatasok != null)
            {
                tamogatasok.DefaultView.Sort = "EllFormaTeljesNev";
                CheckBoxListTamogatasok.DataTextField = "EllFormaTeljesNev";
                CheckBoxListTamogatasok.DataValueField = "EllFormaID";
                CheckBoxListTamogatasok.DataSource = tamogatasok.DefaultView;
                CheckBoxListTamogatasok.DataBind();
            }

            DataSet bontas = selectAllDatabase(databases, SQL_BONTASOK);
            SessionFunctions.putSessionStat(Page, SESSION_BONTAS_IN_UTALAS, bontas);
            insertCheckBoxLists(PanelBontasok, CheckBoxListType.Bontas, bontas);
            foreach (CheckBoxList list in PanelBontasok.Controls.OfType<CheckBoxList>())
            {
                ListItem ugyfelnek = list.Items.Cast<ListItem>().FirstOrDefault(item => item.Text.Equals("Ügyfélnek"));
                (ugyfelnek ?? list.Items[0]).Selected = true;
            }

            jogcimfeltolt();
        }

        /// <summary>Reads the legal titles of the ticked benefits from each chosen database, all ticked.</summary>
        private void jogcimfeltolt()
        {
            PanelJogcimek.Controls.Clear();
            List<int> ids = CheckBoxListTamogatasok.Items.Cast<ListItem>().Where(item => item.Selected)
                .Select(item => StringFunctions.NumberFunctions.toNumber<int>(item.Value, -1)).ToList();
            DataTable databases = DatabasesOfJaras;
            if (ids.Count == 0 || databases == null || databases.Rows.Count == 0)
            {
                SessionFunctions.clearStaticSessionByID(this, SESSION_ALL_PAR_IN_UTALAS);
                return;
            }
            SessionFunctions.putSessionStat<string>(Page, EgyszeruUtalas.SESSION_KTamogatasok, TextEllformaIDs);
            DataSet jogcimek = selectAllDatabase(databases, SQL_JOGCIMEK, string.Join(",", ids));
            SessionFunctions.putSessionStat(Page, SESSION_ALL_PAR_IN_UTALAS, jogcimek);
            insertCheckBoxLists(PanelJogcimek, CheckBoxListType.Jogcim, jogcimek);
            checkAll(PanelJogcimek, true);
        }

        private static string listID(CheckBoxListType type, int index)
        {
            return "CheckBoxList" + type + "_" + index;
        }

        /// <summary>
        /// A heading (the database's name) and a check box list for each table that has rows; the
        /// list's index is the table's, so that its ID stays tied to the database.
        /// </summary>
        private static void insertCheckBoxLists(Panel panel, CheckBoxListType type, DataSet set)
        {
            if (set == null) return;
            string text = type == CheckBoxListType.UtalasTipus ? "PugyUtalasTipus" : type == CheckBoxListType.Jogcim ? "JogcimTeljesNev" : "LevonasJogcim";
            string value = type == CheckBoxListType.UtalasTipus ? "UtalasTipusID" : type == CheckBoxListType.Jogcim ? "JogcimID" : "BontasJogcimID";
            for (int i = 0; i < set.Tables.Count; i++)
            {
                DataTable table = set.Tables[i];
                if (table.Rows.Count == 0) continue;
                panel.Controls.Add(new LiteralControl("<b>" + System.Web.HttpUtility.HtmlEncode(table.Rows[0]["db"].ToString()) + "</b><br/>"));
                CheckBoxList list = new CheckBoxList { ID = listID(type, i), RepeatColumns = 2, DataTextField = text, DataValueField = value };
                list.Attributes["data-database"] = table.TableName;
                list.DataSource = table;
                list.DataBind();
                panel.Controls.Add(list);
            }
        }

        private Panel panelOf(CheckBoxListType type)
        {
            return type == CheckBoxListType.UtalasTipus ? PanelUtalasTipusok : type == CheckBoxListType.Jogcim ? PanelJogcimek : PanelBontasok;
        }

        /// <summary>
        /// The ticked values of one database's list of the given kind after "-1" (for example
        /// "-1,12,14"; "-1" when none is ticked), or null when that database has no such list.
        /// </summary>
        public string databaseWhere(string database, CheckBoxListType type)
        {
            CheckBoxList list = panelOf(type).Controls.OfType<CheckBoxList>().FirstOrDefault(item => item.Attributes["data-database"] == database);
            if (list == null) return null;
            string result = "-1";
            foreach (ListItem item in list.Items)
                if (item.Selected) result += "," + item.Value;
            return result;
        }

        /// <summary>
        /// The conditions that every database shares: the due-date range, not paid yet, and (unless
        /// zero amounts are asked for) a positive amount: on the view (B.Kifizetendo) or on the table
        /// PugyPenzugyBontas (B.Osszeg). With no benefit ticked it gives "1=0".
        /// </summary>
        public string plusWhere(bool view = true, bool nullasOsszeg = false)
        {
            if (TextEllformaIDs.Length == 0)
            {
                MessageControlTamogatasok.myInitPage(false, "Nem választott ki támogatást! ", "200", null);
                return "1=0";
            }
            string where = "B.EsedekesDatum BETWEEN '" + (EsedekesDatumValaszto.getDatumFromValue() ?? "").Replace("'", "''") +
                "' AND '" + (EsedekesDatumValaszto.getDatumToValue() ?? "").Replace("'", "''") + "' AND B.UtalasDatum IS NULL AND B.Fizetve='N'";
            if (!nullasOsszeg)
                where += view ? " AND B.Kifizetendo>0" : " AND B.Osszeg>0";
            return where;
        }

        /// <summary>
        /// The conditions of one database's lists, to be added after plusWhere: its ticked transfer
        /// types (not for the change report, which takes every type) and splits, and with jogcim
        /// its ticked legal titles (a column of the view, B.JogcimID). Null when the database is not
        /// chosen or nothing is ticked in one of its lists: that database is left out.
        /// </summary>
        public string plusWhereDependOnDB(string database, bool jogcim = false, bool valtozasjelento = false)
        {
            List<string> names = databaseNames();
            if (names == null || !names.Contains(database)) return null;
            string where = "";
            if (!valtozasjelento)
            {
                string uttip = databaseWhere(database, CheckBoxListType.UtalasTipus);
                if (uttip == null || uttip == "-1") return null;
                where += " AND B.UtalasTipusID IN (" + uttip.Substring(3) + ")";
            }
            string bontas = databaseWhere(database, CheckBoxListType.Bontas);
            if (bontas == null || bontas == "-1") return null;
            where += " AND B.BontasJogcimID IN (" + bontas.Substring(3) + ")";
            if (jogcim)
            {
                string jogcimek = databaseWhere(database, CheckBoxListType.Jogcim);
                if (jogcimek == null || jogcimek == "-1") return null;
                where += " AND B.JogcimID IN (" + jogcimek.Substring(3) + ")";
            }
            return where;
        }

        /// <summary>
        /// Ticks in each database's transfer types only those of the master's kind, by the type's
        /// UtalasFajta as the benefit pages read it: the post (2) or the bank transfer (1 and 5).
        /// </summary>
        public void kijelolFajta(bool posta)
        {
            DataSet set = SessionFunctions.getStaticSessionByID<DataSet>(SESSION_UTTIP_IN_UTALAS);
            if (set == null) return;
            foreach (CheckBoxList list in PanelUtalasTipusok.Controls.OfType<CheckBoxList>())
            {
                string database = list.Attributes["data-database"];
                if (!set.Tables.Contains(database)) continue;
                DataTable table = set.Tables[database];
                foreach (ListItem item in list.Items)
                {
                    DataRow row = table.AsEnumerable().FirstOrDefault(r => r["UtalasTipusID"].ToString() == item.Value);
                    item.Selected = row != null && Fajta(row["UtalasFajta"].ToString(), posta);
                }
            }
        }

        /// <summary>Whether a transfer type of the given UtalasFajta belongs to the post (2) or to the bank (1, 5).</summary>
        public static bool Fajta(string utalasFajta, bool posta)
        {
            return posta ? utalasFajta == "2" : (utalasFajta == "1" || utalasFajta == "5");
        }
    }
}
