/*
 * Maintenance page for a code table named by the "table" request parameter. Its settings (key and
 * name columns, description, maximum length, insert/modify/delete rights and the Aktiv/Ours flags)
 * come from one KodTabla row, cached in session under a key kept in view state. Page_Load builds
 * the grid's SELECT and a comma list of editable columns in UpdateCommand from those settings,
 * with special handling for SZECSALALLAPOT (PTell link column) and SZECSALADIOSSZETETEL (fixed
 * name list). It then hands everything to the master page's setup and wires the new, select, edit
 * and post handlers, which keep rows marked Ours from being edited or deleted.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.Common
{
    public partial class KodTabla : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        /// <summary>
        /// View-state key whose value is the session key of the cached settings row; the same text
        /// is passed as the base name when the row is stored.
        /// </summary>
        private readonly string SESSION_KODTABLA_PARAMS = "SESSION_KODTABLA_PARAMS";
        private readonly string FIELD_NEVMEZO = "NevMezo";
        private readonly string FIELD_KODMEZO = "KodMezo";
        private readonly string FIELD_MEZOHOSSZ = "MezoHossz";
        private readonly string FIELD_KOD_DISCRIPTION = "KOD_DISCRIPTION";

        /// <summary>
        /// A "tipus" value meaning untyped, treated like a missing parameter.
        /// </summary>
        private String ID_TIPUS_NONE = "x";

        /// <summary>
        /// Loads the settings row lazily. The first access reads the KodTabla row for the table,
        /// storing it in session and keeping the returned session key in view state; later accesses
        /// only read session through that key. TOP 1 with ORDER BY 1 DESC picks the highest KodID
        /// when a table name appears twice. With no match it returns null and caches nothing, so
        /// each access queries again.
        /// </summary>
        private System.Data.DataRow Params
        {
            get
            {
                if (ViewState[SESSION_KODTABLA_PARAMS] == null)
                {
                    // Quotes are doubled because the name is embedded as a SQL literal, e.g. a'b
                    // becomes a''b.
                    String tabla = Tabla.ToString().Replace("'", "''");

                    System.Data.DataRowCollection rows = Fuggvenyek.DBFuncs.getValueFromSql<System.Data.DataRowCollection>(
            $@"
                                    SELECT TOP 1 
                                        KodID
                                        ,KOD_TABLANEV
                                        ,KOD_DISCRIPTION
                                        ,KOD_MODOSITHATO
                                        ,KOD_CATEGORY
                                        ,ISNULL(KodMezo,'ID') KodMezo
                                        ,ISNULL(NevMezo,'MEGNEVEZES') NevMezo
                                        ,CanInsert
                                        ,CanModify
                                        ,CanDelete
                                        ,MezoHossz
                                        ,VanAktiv
                                        ,VanOurs
                                        ,VanSzinkron
                                    FROM KodTabla WHERE KOD_TABLANEV = '{ tabla }' ORDER BY 1 DESC", null, null, true, null, timeout: 300000);
                    if (rows == null || rows.Count == 0)
                    {
                        return null;
                    }

                    ViewState[SESSION_KODTABLA_PARAMS] = Fuggvenyek.SessionFunctions.putStatSessionOnPageWithModul<DataRow>((WebIKSZ)this.Page.Master, SESSION_KODTABLA_PARAMS, rows[0]);
                }
                // If the session entry is gone while the view-state key remains, this returns
                // null.
                return (DataRow)Session[(String)ViewState[SESSION_KODTABLA_PARAMS]];
            }
        }

        private String Tipus
        {
            get { return Request.Params["tipus"]; }
        }
        private String Tabla
        {
            get { return Request.Params["table"]; }
        }

        /// <summary>
        /// Each right defaults to true when there is no settings row or the column is NULL.
        /// </summary>
        private bool CanInsert
        {
            get { return (Params != null && !Params.IsNull("CanInsert")) ? (bool)Params["CanInsert"] : true; }
        }
        private bool CanModify
        {
            get { return (Params != null && !Params.IsNull("CanModify")) ? (bool)Params["CanModify"] : true; }
        }
        private bool CanDelete
        {
            get { return (Params != null && !Params.IsNull("CanDelete")) ? (bool)Params["CanDelete"] : true; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            string fieldNev = string.Empty;
            string fieldKod = string.Empty;
            string ptellKodColumn = "CHPTellKodID";

            // Set before the null check, so with no settings row all three are true and the
            // exception below ends the request.
            MyMasterControl.ButtonNewVisible = CanInsert;
            MyMasterControl.ButtonEditVisible = CanModify;
            MyMasterControl.ButtonDeleteVisible = CanDelete;

            if (Params == null)
            {
                throw new Exception("Hiányzik a paraméterben megadott tábla a \"KodTabla\" táblából!");
            }

            string tablaNev = Params["KOD_TABLANEV"].ToString();

            // The query already maps NULL KodMezo to ID and NULL NevMezo to MEGNEVEZES, so only an
            // empty KodMezo reaches this fallback.
            if (Params[FIELD_KODMEZO].ToString().Equals(string.Empty))
            {
                fieldNev = "MEGNEVEZES";
                fieldKod = "ID";
            }
            else
            {
                fieldNev = Params[FIELD_NEVMEZO].ToString();
                fieldKod = Params[FIELD_KODMEZO].ToString();
            }

            // An empty description falls back to the generic label Megnevezés, which also becomes
            // the name column header.
            String MehetHost = ((String)Params[FIELD_KOD_DISCRIPTION]).Equals(String.Empty) ? "Megnevezés" : (String)Params[FIELD_KOD_DISCRIPTION];
            InputTextMEGNEVEZES.LabelText = MehetHost;
            InputTextMEGNEVEZES.TextMaxLength = (int)Params[FIELD_MEZOHOSSZ];
            InputTextMEGNEVEZES.Field = fieldNev;
            // The PTell link field is optional unless the SZECSALALLAPOT branch below makes it
            // required.
            this.TextBoxInPairsPtellID.Kotelezo = 0;
            // Untyped means no tipus parameter or "x"; typed tables instead filter rows by Tipus
            // and require the type field.
            if (Tipus == null || Tipus.Equals(ID_TIPUS_NONE))
            {
                switch (Tabla.ToUpper())
                {
                    case "SZECSALALLAPOT":
                        LiteralDivApoltBegin.Text = "<div class='control_div' >";
                        LiteralDivApoltEnd.Text = "</div>";
                        // SZECSALALLAPOT shows at most 20 rows plus a computed bit named
                        // CHPTellKodID that tells whether PTellKodID is set; the literals wrap the
                        // PTell controls in a visible div.
                        SzukitoControlMaster.DsMaster.SelectCommand = String.Format(@"SELECT TOP 20 
                                {1}
                                ,{2}
                                ,CONVERT(bit, CASE WHEN PTellKodID IS NULL THEN 0 ELSE 1 END) as {3}
                            FROM {0} WHERE (0=0) ", tablaNev, fieldKod, fieldNev, ptellKodColumn);
                        // UpdateCommand holds a comma list of editable columns rather than SQL;
                        // stripping CH gives the real column, e.g. ID,MEGNEVEZES,PTellKodID.
                        SzukitoControlMaster.DsMaster.UpdateCommand = String.Format("{0},{1},{2}", fieldKod, fieldNev, ptellKodColumn.Replace("CH", ""));
                        this.TextBoxInPairsPtellID.Kotelezo = 1;
                        break;
                    default:
                        // Other untyped tables keep the same column shape with a constant false
                        // bit, and the literals hide the PTell controls in a display:none div.
                        SzukitoControlMaster.DsMaster.SelectCommand = String.Format("SELECT {1}, {2}, convert(bit,0) AS {3} FROM {0} WHERE (0=0) ",
                            tablaNev, fieldKod, fieldNev, ptellKodColumn);
                        SzukitoControlMaster.DsMaster.UpdateCommand = String.Format("{0},{1}", fieldKod, fieldNev);

                        LiteralDivApoltBegin.Text = "<div style=\"display:none; \">";
                        LiteralDivApoltEnd.Text = "</div>";

                        break;
                }
                TextBoxDBTipus.Kotelezo = 0;
            }
            else
            {
                // asIntParameter supplies the type as an integer in the WHERE clause, and rows
                // with NULL Tipus match type 0.
                SzukitoControlMaster.DsMaster.SelectCommand = String.Format(@"SELECT {2}, {3}
                                 FROM {0} WHERE (isnull(Tipus,0)={1}) "
                                , tablaNev
                               , Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.asIntParameter(Tipus)
                                , fieldKod
                                , fieldNev);
                SzukitoControlMaster.DsMaster.UpdateCommand = String.Format("{0},{1},tipus", fieldKod, fieldNev);
                TextBoxDBTipus.Kotelezo = 1;
            }

            // The grid column is added only on first load, while the select and the update list
            // are extended on every request.
            if ((Boolean)Params["VanAktiv"])
            {
                if (!IsPostBack)
                {
                    CheckBoxField cbf = new CheckBoxField();

                    cbf.DataField = "Aktiv";
                    cbf.HeaderText = "Aktív";
                    cbf.SortExpression = "Aktiv";
                    cbf.ItemStyle.Width = Unit.Pixel(50);
                    SzukitoControlMaster.Grid.Columns.Add(cbf);
                }

                // Inserts the column before every " FROM ", e.g. "SELECT ID, MEGNEVEZES,
                // convert(bit,0) AS CHPTellKodID FROM T" becomes "... AS CHPTellKodID,Aktiv FROM
                // T".
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace(" FROM ", ",Aktiv FROM ");
                SzukitoControlMaster.DsMaster.UpdateCommand += ",Aktiv";
                this.GraphicalCheckBoxAktiv.Kotelezo = 1;
                this.GraphicalCheckBoxAktiv.Visible = true;
            }

            if ((Boolean)Params["VanOurs"])
            {
                if (!IsPostBack)
                {
                    CheckBoxField cbf = new CheckBoxField();
                    cbf.DataField = "Ours";
                    cbf.HeaderText = "Nem Módosítható";
                    cbf.SortExpression = "Ours";
                    cbf.ItemStyle.Width = Unit.Pixel(100);
                    SzukitoControlMaster.Grid.Columns.Add(cbf);
                    // Widens the grid by the 100 pixels the new column takes.
                    SzukitoControlMaster.Grid.Width = new Unit(Convert.ToInt32(SzukitoControlMaster.Grid.Width.Value) + 100);
                }

                // A NULL Ours reads as 0, so that row counts as editable.
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace(" FROM ", ",ISNULL(Ours,0) Ours FROM ");
                SzukitoControlMaster.DsMaster.UpdateCommand += ",Ours";
                this.GraphicalCheckBoxOurs.Kotelezo = 1;
            }

            // Grid rows are identified by the configured key column.
            SzukitoControlMaster.Grid.DataKeyNames = new string[] { fieldKod };

            // On first load the first two bound columns are pointed at the configured key and name
            // fields.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                ((BoundField)SzukitoControlMaster.Grid.Columns[0]).DataField = fieldKod;
                ((BoundField)SzukitoControlMaster.Grid.Columns[1]).DataField = fieldNev;

                ((BoundField)SzukitoControlMaster.Grid.Columns[0]).SortExpression = fieldKod;
                ((BoundField)SzukitoControlMaster.Grid.Columns[1]).SortExpression = fieldNev;
                ((BoundField)SzukitoControlMaster.Grid.Columns[1]).HeaderText = MehetHost;

                switch (Tabla.ToUpper())
                {
                    case "SZECSALALLAPOT":
                        break;
                    default:
                        // The third grid column stays only for SZECSALALLAPOT.
                        SzukitoControlMaster.Grid.Columns.RemoveAt(2);

                        break;
                }
            }

            // The PTell label, popup, field and browse button are shown only when isPTELLVisible
            // is true.
            Fuggvenyek.Control_Functions.setControlsVisible(
                Fuggvenyek.isPTELLVisible(),
                LabelPtellID,
                PopupPtellKodtar,
                TextBoxInPairsPtellID,
                BrowseButtonCsaladiAllapot);

            switch (Tabla.ToUpper())
            {
                case "SZECSALALLAPOT":
                    SzukitoControlMaster.Grid.SetColumnVisible(Fuggvenyek.isPTELLVisible(), ptellKodColumn.ToString());
                    break;
                default:
                    break;
            }


            switch (Tabla.ToUpper())
            {
                case "SZECSALADIOSSZETETEL":
                    // Replaces the whole select, including any Aktiv or Ours additions, with the
                    // distinct names from a fixed list, each paired with the smallest ID that has
                    // that name, so a repeated name appears once.
                    SzukitoControlMaster.DsMaster.SelectCommand = $@"SELECT DISTINCT  MEGNEVEZES, (SELECT MIN(cs1.ID) FROM SzeCsaladiOsszetetel cs1 WHERE cs2.MEGNEVEZES = cs1.MEGNEVEZES) AS ID FROM SzeCsaladiOsszetetel  cs2 WHERE MEGNEVEZES IN( 'egyedül élő', 'egy szülő/törvényes képviselő 1-2 gyermekkel (eltartott fiatal felnőttel)', 'egy szülő/törvényes képviselő 3 vagy több gyermekkel (eltartott fiatal felnőttel)', 'házastársi (élettársi) kapcsolatban együtt élők gyermek nélkül', 'házastársi (élettársi) kapcsolatban együtt élők 1-2 gyermekkel (eltartott fiatal felnőttel)', 'házastársi (élettársi) kapcsolatban együtt élők 3 vagy több gyermekkel (eltartott fiatal felnőttel)', 'egyéb')ORDER BY MEGNEVEZES";
                    break;
                default:
                    break;
            }

            // The record date and recorder fields start hidden and optional; the handlers below
            // turn them on.
            InputTextSimpleRogzitesDatuma.Visible = InputTextSimpleRogzito.Visible = false;
            InputTextSimpleRogzitesDatuma.Kotelezo = InputTextSimpleRogzito.Kotelezo = 0;
            TextBoxDBMainId.Kotelezo = 0;

            // On first load the settings row is saved before the master page setup and written
            // back under the same key afterwards, so Params finds the row there on later requests.
            System.Data.DataRow ParamsCopy = null;
            if (!IsPostBack)
            {
                ParamsCopy = (System.Data.DataRow)Session[(String)ViewState[SESSION_KODTABLA_PARAMS]];
            }

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, tablaNev, fieldKod, SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            if (!IsPostBack)
            {
                Session[(String)ViewState[SESSION_KODTABLA_PARAMS]] = ParamsCopy;
            }

            // Handlers are attached on every request because event subscriptions do not survive a
            // postback.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);

            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(OnSelect);

            // The master control's own post and edit handlers are turned off so OnEdit and OnPost
            // run instead.
            MyMasterControl.disablePostHandler();
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);

            PopupPtellKodtar.myInit(BrowseButtonCsaladiAllapot, "PTell_Kodtabla",
                 this.TextBoxInPairsPtellID, "ID",
                 new Panel[] {
                        this.PanelAdatok,
                        this.MyMasterControl.getPanelBTN()
                        });

        }


        /// <summary>
        /// A new record gets the request's type when the table is typed, and Aktiv starts checked
        /// when the table has that flag.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            if (TextBoxDBTipus.Kotelezo == 1) TextBoxDBTipus.Text = Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.asIntParameter(Tipus);

            if (GraphicalCheckBoxAktiv.Kotelezo == 1)
                this.GraphicalCheckBoxAktiv.CheckState = BelneDex.CheckState.Checked;
        }

        /// <summary>
        /// Edit and delete are offered only when the settings allow them and the Ours checkbox is
        /// not checked.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            MyMasterControl.setVisibleEdit(MyMasterControl.ButtonEditVisible && this.GraphicalCheckBoxOurs.CheckState != BelneDex.CheckState.Checked);
            MyMasterControl.setVisibleDelete(MyMasterControl.ButtonDeleteVisible && this.GraphicalCheckBoxOurs.CheckState != BelneDex.CheckState.Checked);
        }

        /// <summary>
        /// Ours is cleared before the master control enters edit mode.
        /// </summary>
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            this.GraphicalCheckBoxOurs.CheckState = BelneDex.CheckState.Unchecked;
            this.MyMasterControl.Edit(true, null, false, null, false);
        }

        /// <summary>
        /// Ours is cleared before saving, so the record is posted with Ours off.
        /// </summary>
        private void OnPost(object sender, ImageClickEventArgs e)
        {
            this.GraphicalCheckBoxOurs.CheckState = BelneDex.CheckState.Unchecked;
            this.MyMasterControl.Post(true, false, null, false);
        }

        /// <summary>
        /// Shows the record date and recorder fields and makes them required.
        /// </summary>
        private void GridViewData_SelectedIndexChangedBefore(Object sender, EventArgs e)
        {
            this.InputTextSimpleRogzitesDatuma.Visible = this.InputTextSimpleRogzito.Visible = true;
            this.InputTextSimpleRogzitesDatuma.Kotelezo = this.InputTextSimpleRogzito.Kotelezo = 1;
        }

        /// <summary>
        /// A new record shows only the recorder field, required and filled with the master page's
        /// updater.
        /// </summary>
        protected void onNewS(Object sender, EventArgs e)
        {
            this.InputTextSimpleRogzitesDatuma.Visible = false;
            this.InputTextSimpleRogzitesDatuma.Kotelezo = 0;

            this.InputTextSimpleRogzito.Visible = true;
            this.InputTextSimpleRogzito.Kotelezo = 1;
            this.InputTextSimpleRogzito.Text = this.MyMasterPage.getUpdater();
        }

        /// <summary>
        /// Refills the recorder field with the master page's updater.
        /// </summary>
        private void GridViewData_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.InputTextSimpleRogzito.Text = this.MyMasterPage.getUpdater();
        }
    }
}
