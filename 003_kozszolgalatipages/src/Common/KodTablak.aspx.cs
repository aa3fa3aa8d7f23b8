/*
 * Runs a generic edit page for a code table whose name arrives in the "table" request parameter.
 * The Params property looks that name up in KodTabla once and keeps the row in session under a key
 * held in view state. Page_Load and the permission properties take their settings from that row:
 * key and name columns, label, field length, and the CanInsert, CanModify, CanDelete, VanAktiv,
 * VanOurs and VanSzinkron flags. Page_Load builds the data source's SelectCommand as SQL text and
 * its UpdateCommand as a comma-separated column list, adding columns as each flag requires, then
 * shapes the grid and wires the master control's buttons. The handlers set Kotelezo flags and
 * visibility, prefill new records and clear the Ours checkbox before edit or post.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using AjaxControlToolkit;
using kozszolgalati.pages.Szoc;
namespace kozszolgalati.pages.Common
{
    public partial class KodTablak : System.Web.UI.Page
    {

        #region Section PageOverrides


        /// <summary>
        /// Set from Page.Master at the start of Page_Load; every later call on the master goes
        /// through it.
        /// </summary>
        WinIKSZ MyMasterPage = null;

        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl = null;

        /// <summary>
        /// Used as the view state key under which Params stores the session key of the cached
        /// KodTabla row.
        /// </summary>
        private readonly string SESSION_KODTABLA_PARAMS = "SESSION_KODTABLA_PARAMS";
        private readonly string FIELD_NEVMEZO = "NevMezo";
        private readonly string FIELD_KODMEZO = "KodMezo";
        private readonly string FIELD_MEZOHOSSZ = "MezoHossz";
        private readonly string FIELD_KOD_DISCRIPTION = "KOD_DISCRIPTION";

        #region Section Functions
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            string aliasedField = string.Empty;
            string realField = string.Empty;

            // Alias of the computed bit column; with its "CH" prefix removed it names the real
            // column PTellKodID in the update list.
            string pTellFieldName = "CHPTellKodID";


            MyMasterControl.ButtonNewVisible = CanInsert;
            MyMasterControl.ButtonEditVisible = CanModify;
            MyMasterControl.ButtonDeleteVisible = CanDelete;


            // Params is null when KodTabla has no row for the requested table, so the page cannot
            // be configured.
            if (Params == null)
                throw new Exception(@"Hiányzik a paraméterben megadott tábla a ""KodTabla"" táblából!");

            string tabla = Params["KOD_TABLANEV"].ToString();

            // The lookup query already turns a null KodMezo into 'ID', so only an empty string
            // reaches the fallback to ID and MEGNEVEZES here.
            if (Params[FIELD_KODMEZO].ToString().Equals(string.Empty))
            {
                aliasedField = "MEGNEVEZES";
                realField = "ID";
            }
            else
            {
                aliasedField = Params[FIELD_NEVMEZO].ToString();
                realField = Params[FIELD_KODMEZO].ToString();
            }

            string varFieldCap = ((string)Params[FIELD_KOD_DISCRIPTION]).Equals(string.Empty) ? "Megnevezés" : (string)Params[FIELD_KOD_DISCRIPTION];
            InputTextMEGNEVEZES.LabelText = varFieldCap;
            // MezoHossz from the KodTabla row caps the name input's length.
            InputTextMEGNEVEZES.TextMaxLength = (int)Params[FIELD_MEZOHOSSZ];

            InputTextMEGNEVEZES.Field = aliasedField;
            // Defaults to 0; only the SZECSALALLAPOT branch sets it to 1.
            TextBoxInPairsPtellID.Kotelezo = 0;

            // A missing "tipus" parameter, or the value "x", selects the per-table query; any
            // other value filters rows by their Tipus column.
            if (Tipus == null || Tipus.Equals(ID_TIPUS_NONE))
            {
                switch (tabla.ToUpper())
                {
                    case "SZECSALALLAPOT":
                        LiteralDivApoltBegin.Text = "<div class='control_div' >";
                        LiteralDivApoltEnd.Text = "</div>";
                        // For example, with table SZECSALALLAPOT and the default columns, the
                        // inner select returns ID, MEGNEVEZES and CHPTellKodID, which is 1 when
                        // PTellKodID has a value, and the outer select keeps 20 rows.
                        SzukitoControlMaster.DsMaster.SelectCommand = string.Format(@"SELECT TOP 20 * FROM ( SELECT 
                                {1}
                                ,{2}
                                ,convert (bit, CASE WHEN PTellKodID IS NULL THEN 0 ELSE 1 END) as {3}
                            FROM {0} ) AS QUERY WHERE (0=0) ", tabla, realField, aliasedField, pTellFieldName);
                        // Lists columns rather than SQL. Here it gives "ID,MEGNEVEZES,PTellKodID"
                        // for the default columns.
                        SzukitoControlMaster.DsMaster.UpdateCommand = string.Format(@"{0},{1},{2}", realField, aliasedField, pTellFieldName.Replace("CH", ""));
                        TextBoxInPairsPtellID.Kotelezo = 1;
                        break;
                    default:
                        // Returns a constant false CHPTellKodID so that the grid's bound columns
                        // find the same names as for SZECSALALLAPOT.
                        SzukitoControlMaster.DsMaster.SelectCommand = string.Format(@"SELECT {1}, {2}, convert(bit,0) AS {3} FROM {0} WHERE (0=0) ", tabla, realField, aliasedField, pTellFieldName);
                        SzukitoControlMaster.DsMaster.UpdateCommand = string.Format(@"{0},{1}", realField, aliasedField);
                        // Hides the input block for every table except SZECSALALLAPOT.
                        LiteralDivApoltBegin.Text = "<div style=\"display:none; \">";
                        LiteralDivApoltEnd.Text = "</div>";
                        break;
                }

                TextBoxDBTipus.Kotelezo = 0;
            }
            else
            {

                // asIntParameter converts the Tipus text before it goes into the SQL. isnull maps
                // a null Tipus column to 0, so rows without a type match a Tipus of 0.
                SzukitoControlMaster.DsMaster.SelectCommand = string.Format(@"SELECT {2}, {3} FROM {0} WHERE (isnull(Tipus,0)={1}) ", tabla, Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.asIntParameter(Tipus), realField, aliasedField);
                // Adds tipus to the saved columns; OnNew fills TextBoxDBTipus from the request
                // because its Kotelezo is set to 1 below.
                SzukitoControlMaster.DsMaster.UpdateCommand = string.Format(@"{0},{1},tipus", realField, aliasedField);
                TextBoxDBTipus.Kotelezo = 1;
            }

            if ((bool)Params["VanAktiv"])
            {
                //Attach
                if (!IsPostBack)
                {
                    // Added only on the first request so that postbacks do not append a second
                    // Aktiv column.
                    CheckBoxField fa = new CheckBoxField();
                    fa.DataField = "Aktiv";
                    fa.HeaderText = "Aktív";
                    fa.SortExpression = "Aktiv";
                    fa.ItemStyle.Width = Unit.Pixel(50);

                    SzukitoControlMaster.Grid.Columns.Add(fa);
                }

                // Adds Aktiv to the select list by inserting it before each " FROM ". For example,
                // "... AS CHPTellKodID FROM t WHERE (0=0)" becomes "... AS CHPTellKodID,Aktiv FROM
                // t WHERE (0=0)".
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace(" FROM ", ",Aktiv FROM ");
                SzukitoControlMaster.DsMaster.UpdateCommand += ",Aktiv";
                GraphicalCheckBoxAktiv.Kotelezo = 1;
                GraphicalCheckBoxAktiv.Visible = true;
            }

            if ((bool)Params["VanOurs"])
            {
                //Attach
                if (!IsPostBack)
                {
                    CheckBoxField f = new CheckBoxField();
                    f.DataField = "Ours";
                    f.HeaderText = "Nem Módosítható";
                    f.SortExpression = "Ours";
                    f.ItemStyle.Width = Unit.Pixel(100);

                    SzukitoControlMaster.Grid.Columns.Add(f);
                    // Widens the grid by the 100 pixels the new column takes.
                    SzukitoControlMaster.Grid.Width = Unit.Pixel(Convert.ToInt32(SzukitoControlMaster.Grid.Width.Value) + 100);
                }

                // A null Ours is read as 0, so OnSelect treats such rows as editable.
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace(" FROM ", ",ISNULL(Ours,0) Ours FROM ");
                SzukitoControlMaster.DsMaster.UpdateCommand += ",Ours";
                GraphicalCheckBoxOurs.Kotelezo = 1;
            }


            // Set on every request, unlike the column bindings below, and always keyed by the real
            // key column.
            SzukitoControlMaster.Grid.DataKeyNames = new string[] { realField };

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                ((BoundField)SzukitoControlMaster.Grid.Columns[0]).DataField = realField;
                ((BoundField)SzukitoControlMaster.Grid.Columns[1]).DataField = aliasedField;

                ((BoundField)SzukitoControlMaster.Grid.Columns[0]).SortExpression = realField;
                ((BoundField)SzukitoControlMaster.Grid.Columns[1]).SortExpression = aliasedField;

                ((BoundField)SzukitoControlMaster.Grid.Columns[1]).HeaderText = varFieldCap;


                // Checks the raw "table" parameter rather than KOD_TABLANEV from Params. For every
                // other table the grid column at index 2 is removed on the first request.
                switch (Tabla.ToUpper())
                {
                    case "SZECSALALLAPOT":
                        break;
                    default:
                        SzukitoControlMaster.Grid.Columns.RemoveAt(2);
                        break;
                }
            }

            // Shows or hides the PTell lookup controls together, depending on isPTELLVisible.
            Fuggvenyek.Control_Functions.setControlsVisible(Fuggvenyek.isPTELLVisible(),
                                                           LabelPtellID,
                                                           PopupPtellKodtar,
                                                           TextBoxInPairsPtellID,
                                                           BrowseButtonCsaladiAllapot);

            #region IkszV4ParV1
            if (Tabla.ToUpper().Equals("SZECSALALLAPOT")) { Extensions.SetColumnVisible(SzukitoControlMaster.Grid, Fuggvenyek.isPTELLVisible(), pTellFieldName); }
            #endregion


            // Handlers attached in code are not kept between requests, so this one is attached
            // again on each Page_Load.
            if (isSync)
            {
                SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(GridViewData_SelectedIndexChangedBefore);
                TextBoxDBMainId.Kotelezo = 1;

                // Synchronised tables also save MainId and the Rogzito fields, which
                // GridViewData_SelectedIndexChangedBefore makes required once a row is selected.
                SzukitoControlMaster.DsMaster.UpdateCommand += ",MainId,Rogzito,RogzitesDatuma";
            }
            else
            {
                InputTextSimpleRogzitesDatuma.Visible = InputTextSimpleRogzito.Visible = false;
                InputTextSimpleRogzitesDatuma.Kotelezo = InputTextSimpleRogzito.Kotelezo = 0;
                TextBoxDBMainId.Kotelezo = 0;
            }

            // Reads the row stored under the same session key that Params uses, before
            // InitLeszarmazottDataSzukito runs.
            DataRow rowPropService = null;
            if (!IsPostBack)
            {
                //sessionbol visszatolteni az elozo keresesi kriteriumot
                rowPropService = (DataRow)Session[(string)ViewState["SESSION_KODTABLA_PARAMS"]];
            }
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, tabla, realField, SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            if (!IsPostBack)
            {
                // Writes the saved row back, so Params keeps returning it even if the init call
                // replaced that session entry.
                Session[(string)ViewState["SESSION_KODTABLA_PARAMS"]] = rowPropService;
            }

            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(OnSelect);

            // The master's default post and edit handlers are disabled before OnEdit and OnPost
            // are attached. OnEdit and OnPost call Edit and Post themselves after clearing the
            // Ours checkbox.
            MyMasterControl.disablePostHandler();
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += OnEdit;
            MyMasterControl.getPostButton().Click += OnPost;

            // Replaces the CanDelete-based visibility set at the top of Page_Load, so only IsAdmin
            // decides the delete button.
            MyMasterControl.ButtonDeleteVisible = MyMasterPage.IsAdmin;

            //Kodtarak adatmodosito popupok init-e
            PopupPtellKodtar.myInit(BrowseButtonCsaladiAllapot, "PTell_Kodtabla", TextBoxInPairsPtellID, "ID",
                new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

        }

        private void OnNew(object sender, ImageClickEventArgs e)
        {
            // Kotelezo is 1 only when a Tipus filter or VanAktiv was applied in Page_Load. New
            // records then get the requested type and start as active.
            if (TextBoxDBTipus.Kotelezo == 1) TextBoxDBTipus.Text = Fuggvenyek.StringFunctions.SqlStringAndWhereFunctions.asIntParameter(Tipus);
            if (GraphicalCheckBoxAktiv.Kotelezo == 1) GraphicalCheckBoxAktiv.CheckState = BelneDex.CheckState.ActiveChecked;
        }
        #endregion Event


        #region Function
        private void OnSelect(object sender, EventArgs e)
        {
            // Relies on GraphicalCheckBoxOurs already holding the selected row's value; a checked
            // Ours hides both edit and delete.
            MyMasterControl.setVisibleEdit(GraphicalCheckBoxOurs.CheckState != BelneDex.CheckState.ActiveChecked);
            MyMasterControl.setVisibleDelete(GraphicalCheckBoxOurs.CheckState != BelneDex.CheckState.ActiveChecked);
        }
        #endregion Function
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            // Clearing Ours before editing means that, where Ours is in the update list, the saved
            // row ends up with Ours unchecked.
            GraphicalCheckBoxOurs.CheckState = BelneDex.CheckState.ActiveUnchecked;
            MyMasterControl.Edit(true, null, false, null, false);
        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {
            GraphicalCheckBoxOurs.CheckState = BelneDex.CheckState.ActiveUnchecked;
            MyMasterControl.Post(true, false, null, false);
        }



        /// <summary>
        /// Sentinel "tipus" value that Page_Load treats the same as a missing parameter.
        /// </summary>
        private string ID_TIPUS_NONE = "x";
        private string Tipus
        {
            get
            {
                // Request.Params merges query string, form, cookie and server variable values, so
                // "tipus" can come from any of them.
                return Request.Params["tipus"];
            }
        }

        private string Tabla
        {
            get
            {
                return Request.Params["table"];
            }
        }

        private DataRow Params
        {
            get
            {
                // Queries the database only while view state holds no key. After the first hit the
                // row comes from session.
                if (ViewState[SESSION_KODTABLA_PARAMS] == null)
                {
                    // ORDER BY 1 DESC picks the row with the highest KodID when several share the
                    // table name. Single quotes in the name are doubled before being placed in the
                    // SQL text.
                    string tabla = Tabla.ToString();
                    DataRowCollection Statwith = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(
                                    string.Format(@"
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
                                    FROM KodTabla WHERE KOD_TABLANEV = '{0}' ORDER BY 1 DESC", tabla.Replace("'", "''")), null, null, true, null, 300000);
                    // Leaves view state unset when nothing matches, so the next read queries again
                    // and also returns null.
                    if (Statwith == null || Statwith.Count == 0) return null;
                    // putStatSessionOnPage stores the row in session and returns the key that is
                    // kept in view state and used below.
                    ViewState[SESSION_KODTABLA_PARAMS] = Fuggvenyek.SessionFunctions.putStatSessionOnPage<DataRow>(Page, SESSION_KODTABLA_PARAMS, Statwith[0]);
                }




                return (DataRow)Session[(string)ViewState[SESSION_KODTABLA_PARAMS]];
            }
        }

        private bool isSync
        {
            get
            {
                // A missing Params row or a null VanSzinkron counts as not synchronised.
                return (Params != null && Params["VanSzinkron"] != DBNull.Value) ? (bool)Params["VanSzinkron"] : false;
            }
        }

        private bool CanInsert
        {
            get
            {
                // The permission properties default to true when Params is missing or the column
                // is null.
                return (Params != null && Params["CanInsert"] != DBNull.Value) ? (bool)Params["CanInsert"] : true;
            }
        }

        private bool CanModify
        {
            get
            {
                return (Params != null && Params["CanModify"] != DBNull.Value) ? (bool)Params["CanModify"] : true;
            }
        }

        private bool CanDelete
        {
            get
            {
                return (Params != null && Params["CanDelete"] != DBNull.Value) ? (bool)Params["CanDelete"] : true;
            }
        }
        #endregion


        private void GridViewData_SelectedIndexChangedBefore(object sender, EventArgs e)
        {
            // Attached only for synchronised tables: a selected row shows both Rogzito fields and
            // makes them required.
            InputTextSimpleRogzitesDatuma.Visible = InputTextSimpleRogzito.Visible = true;
            InputTextSimpleRogzitesDatuma.Kotelezo = InputTextSimpleRogzito.Kotelezo = 1;
        }

        protected void onNewS(object sender, EventArgs e)
        {
            // For a new record the date stays hidden and optional, while Rogzito is shown,
            // required and prefilled with getUpdater.
            InputTextSimpleRogzitesDatuma.Visible = false;
            InputTextSimpleRogzitesDatuma.Kotelezo = 0;

            InputTextSimpleRogzito.Visible = true;
            InputTextSimpleRogzito.Kotelezo = 1;
            InputTextSimpleRogzito.Text = MyMasterPage.getUpdater();
        }

        private void GridViewData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Prefills Rogzito with the master page's getUpdater value.
            InputTextSimpleRogzito.Text = MyMasterPage.getUpdater();
        }

    }

}
