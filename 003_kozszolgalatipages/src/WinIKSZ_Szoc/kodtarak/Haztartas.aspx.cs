/*
 * Runs a two-level household editor: households in the master grid and their members (SzeTag rows)
 * in the detail grid, driven by the master page's generic grid controls. On every request,
 * Page_Load replaces their default handlers with this page's own. Creating a household goes
 * through onNewPost, which copies the chosen client address into the household fields and appends
 * the postSql batch that attaches the founding member. Member inserts and edits keep the member's
 * address row and the household address in step, then calcEgyuttlakok recounts the stored totals.
 * A separate move panel rewrites one household's address and its members' address rows in one
 * batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using AjaxControlToolkit;

using static kozszolgalati.Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.UserControls;
using BelneDex;
using kozszolgalati.pages.Szoc;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class Haztartas : System.Web.UI.Page
    {
        /// <summary>
        /// Icon for the move button that Page_Load adds in front of the master control's New
        /// button.
        /// </summary>
        public static readonly string Img_addr_move = "~/images_elemek/KSZH_ADDRESS_MOVE_28_28.png";

        /// <summary>
        /// Lower-case role name that OnSzerepkorChange and OnSzerepkorChangeMaster compare against
        /// the lower-cased dropdown text, so "Egyéb" from the role list also matches.
        /// </summary>
        private static readonly string EGYEB_SZEREPK = "egyéb";

        /// <summary>
        /// Set at the start of every Page_Load, because a new page instance serves each request.
        /// All later handlers depend on these references.
        /// </summary>
        private MasterAndDetail MyMasterPage;
        private UserControls.MasterControl MyMasterControl, MyDetailControl;

        /// <summary>
        /// Builds, but does not run, the SQL batch that makes a client a member of the newest
        /// household. The client is first removed from any household, so the client ends up in
        /// exactly one. CimTipus, RokoniAgID, SzerepkorEgyeb and LakHasznalatID are optional: a
        /// missing role or use value, or a control left at index 0, becomes SQL null. A missing
        /// address type falls back to the client's primary address type.
        /// </summary>
        public static string postSql(string ugyfelid, string Kezdete, string CimTipus = null,
            InputDropDownSimple RokoniAgID = null, InputTextSimple SzerepkorEgyeb = null, DropDownList LakHasznalatID = null)
        {
            // The @CimtipID block is prefixed only when no address type is given, and placeholder
            // {5} then refers to that variable. The two branches must stay paired, or the batch
            // references an undeclared variable. ISNULL(MAX(...),1) gives 1 when the client has no
            // primary address row, because MAX over zero rows is NULL.
            string SQL = @"" + (string.IsNullOrEmpty(CimTipus)? @"
                      DECLARE @CimtipID int;
                      SELECT @CimtipID = ISNULL( MAX(CimTipusID),1) FROM szeugyfelcim WHERE ugyfelid={0} and elsodleges=1;":"") + @"
                 DECLARE @HaztartasID int;
                 SELECT @HaztartasID = MAX(HaztartasID) FROM SzeHaztartas;
                 DELETE FROM SzeTag WHERE TagID={0};
                 INSERT INTO SzeTag (TagID,HaztartasID,Datum,RokoniAgID,SzerepkorEgyeb,LakHasznalatID,CimTipusID) 
                 SELECT 
                   {0} TagID
                   ,@HaztartasID HaztartasID
                   ,{1} Datum
                   ,{2} RokoniAgID
                   ,{3} SzerepkorEgyeb
                   ,{4} LakHasznalatID
                   ,{5} CimTipusID
                 ;"
                 ;

            // {0} goes through intLiteral, so a non-numeric client ID throws FormatException
            // before any SQL is built. Kezdete and SzerepkorEgyeb go through
            // StringFunctions.bound. Example: ugyfelid "42", no CimTipus, role index 0 gives
            // "DELETE FROM SzeTag WHERE TagID=42" and inserts 42 with RokoniAgID null and
            // CimTipusID @CimtipID.
            SQL = string.Format(SQL, intLiteral(ugyfelid)
                , Fuggvenyek.StringFunctions.bound(Kezdete, '\'')
                , RokoniAgID != null && RokoniAgID.SelectedIndex != 0 ? intLiteral(RokoniAgID.Value) : "null"
                , SzerepkorEgyeb != null && SzerepkorEgyeb.IsFilled ?
                      Fuggvenyek.StringFunctions.bound(SzerepkorEgyeb.Text, '\'')
                      : "null"
                , LakHasznalatID != null && LakHasznalatID.SelectedIndex != 0 ?
                    intLiteral(LakHasznalatID.SelectedValue) : "null"
                , !string.IsNullOrEmpty(CimTipus) ? intLiteral(CimTipus) : "@CimtipID");

            return SQL;
        }

        /// <summary>
        /// Returns how many SzeTag rows share a household with the given client. Example: a client
        /// in a three-member household gives 3. A client with no SzeTag row makes the subquery
        /// NULL, so no row matches and the result is 0.
        /// </summary>
        public static int getHaztartasTagDarab(SqlConnection con, Page page, string ugyfel_id)
        {
            SqlParameter[] parameters = {
                                new SqlParameter("@TagID",SqlDbType.Int) { Value = ugyfel_id }
                              };
            string sql = "SELECT 1 FROM SzeTag WHERE HaztartasID = (SELECT HaztartasID FROM SzeTag WHERE TagID=@TagID)";
            DataTable dataTable = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, parameters);
            // A null table and an empty table both yield 0, so callers never see a null.
            if (dataTable!=null && dataTable.Rows.Count>0)
            {
                return dataTable.Rows.Count;
            }
            else return 0;
        }

        /// <summary>
        /// Runs on every request. It rebuilds the master-page wiring and attaches this page's event
        /// handlers again, because ASP.NET does not keep handler subscriptions between requests.
        /// Control events such as button clicks are raised after Load, so handlers attached here
        /// still fire on the same postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (MasterAndDetail)this.Page.Master;
            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();

            ImageButtonMasterKolt_Cancel.ImageUrl = Szoc.WinIKSZ.Img_Cancel_POPUP;
            ImageButtonMasterKolt_Cancel.ToolTip = Szoc.WinIKSZ.Img_Cancel2_text;

            ImageButtonMasterTrans.ImageUrl = @"~/images_elemek/KSZH_TRANSFER_36_36.png";
            ImageButtonMasterTrans.ToolTip = "Átköltöztetés";

            // Dropdown contents are loaded only on the first request. On postbacks the page relies
            // on the controls keeping their items.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainerMaster);
                using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }

                    dataSourceCharge(conn);
                }
            }

            Fuggvenyek.Control_Functions.setKotelezo(LabelUgyfelIDMaster, LabelTagID);

            string plusWhere = this.plusWhere();

            // DataSourceID is cleared before DataSource is assigned, because a GridView bound with
            // both set throws InvalidOperationException.
            SzukitoControlMaster.Grid.DataSourceID = "";

            SzukitoControlMaster.Grid.DataSource = (System.Data.DataView)SzukitoControlMaster.DsMaster.Select(new DataSourceSelectArguments());
            // Each disableXHandler call followed by a Click subscription swaps the generic
            // control's built-in behaviour for this page's own handler. Removing the disable call
            // would run both.
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onNewPost);

            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(OnMasterDelete);

            MyDetailControl.disableEditHandler();
            MyDetailControl.getEditButton().Click += OnEditDetail;
            MyDetailControl.disablePostHandler();
            MyDetailControl.getPostButton().Click += OnPostDetail;

            MyDetailControl.disableDeleteHandler();
            MyDetailControl.getDeleteButton().Click += OnDeleteDetail;

            // Hooks the household grid and the member grid into the master page's master/detail
            // logic. Members are filtered by J.HaztartasID, taken from TextBoxDBHaztartasID, which
            // is the household key that the detail handlers also parse.
            MyMasterPage.InitLeszarmazottMasterDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerMaster,
                PanelHaztartasAdatok, "SzeHaztartas", "HaztartasID", SzukitoControlMaster.DsMaster,
                IsPostBack, null);
            MyMasterPage.InitLeszarmazottDetailDataSzukito(GridViewTag, null, TabContainerDetail, PanelAdatokTag,
                "SzeTag", "TagID", dsTag, IsPostBack, TextBoxDBHaztartasID, "J.HaztartasID", null);

            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNewMaster);
            MyMasterControl.disableSelectHandler();
            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelectMaster;

            ButtonPrint.Click += new ImageClickEventHandler(onPrint);

            SzukitoControlMaster.disableDeleteHandler();
            SzukitoControlMaster.ButtonFindDelete.Click += new ImageClickEventHandler(delPlusWhere);

            MyDetailControl.getNewButton().Click += OnNewDetail;
            MyDetailControl.disableSelectHandler();
            GridViewTag.SelectedIndexChanged += OnSelectDetail;

            MyMasterPage.addPostEvent(true, true, true, true);



            // Both restriction checkboxes post back immediately and share one handler, which only
            // inspects the detail checkbox.
            GraphicalCheckBoxKorlatozottDetail.AutoPostBack = true;
            GraphicalCheckBoxKorlatozottDetail.CheckedChanged += CheckBoxKorlatozottCheckedChanged;

            GraphicalCheckBoxKorlatozott.AutoPostBack = true;
            GraphicalCheckBoxKorlatozott.CheckedChanged += CheckBoxKorlatozottCheckedChanged;

            InputDropDownSimpleRokoniAgID.GetControl.SelectedIndexChanged += new EventHandler(OnSzerepkorChange);
            InputDropDownSimpleRokoniAgIDMaster.GetControl.SelectedIndexChanged += new EventHandler(OnSzerepkorChangeMaster);
            DropDownListDBHSZvHRSZ.SelectedIndexChanged += new EventHandler(OnHSZvHRSZChange);
            // Runs on each request so that the street field's Required flag always follows the
            // HSZvHRSZ dropdown before validation.
            SetCimVis();

            #region Minden ki és bekapcsolás
            MyMasterPage.addPlusControls(new Control[0], SzukitoControlMaster.PanelSzukitomezok, false, true);
            MyMasterPage.addPlusControls(new Control[] { ButtonPrint, LblPrint_BackButton }, SzukitoControlMaster.PanelSzukitomezok, true, true);

            MyMasterPage.addEventVisiblePluss();

            // Adds the move button in front of the master buttons. A click both opens the move
            // panel and runs the master control's own visibility toggle.
            Control[] wc = MyMasterControl.buttonAddfirst("BrowseControlAtkoltoztetesBrowse", Img_addr_move, "Átköltöztetés");
            ((ImageButton)wc[0]).Click += OnKoltozClick;
            ((ImageButton)wc[0]).Click += MyMasterControl.OnplussVis;

            MyMasterControl.addPlusControls(wc, MyMasterControl.getNewButton(), true, true);
            MyMasterControl.addEventVisiblePluss();

            MyDetailControl.addEventVisiblePluss();
            #endregion

            // Cancel on the move panel closes it and also runs the shared visibility toggle,
            // mirroring the two handlers on the move button.
            ImageButtonMasterKolt_Cancel.Click += MasterKolt_Cancel_Click;
            ImageButtonMasterKolt_Cancel.Click += MyMasterControl.OnplussVis;

            // Client pickers for the household's founding member and for a detail member. Both OK
            // buttons get extra handlers that load data for the chosen client.
            PopupUgyfelM.myInit(BrowseButtonUgyfelIDM, "SzeUgyfel", TextBoxInPairsUgyfelIDMaster,
                "u.Ugyfelid", new Panel[] { PanelHaztartasAdatok, MyMasterControl.getPanelBTN() });
            PopupUgyfelM.ButtonOK.Click += ButtonUgyfelMasterClick;

            PopupCimHely.myInit(InputPairsButtonTelepulesNev.GetButton, "CimTelepules", InputPairsButtonTelepulesNev.GetPairs,
                "TelepulesID", new Panel[] { PanelHaztartasCim, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() });
            PopupUtca.myInit(InputPairsButtonUtcaNev.GetButton, "CimUtca", InputPairsButtonUtcaNev.GetPairs,
                "UtcaID", new Panel[] { PanelHaztartasCim, MyMasterControl.getPanelBTN() });

            PopupUgyfelID.myInit(BrowseButtonUgyfelID, "SzeUgyfel", TextBoxInPairsTagID,
                "u.Ugyfelid", new Panel[] { PanelAdatokTag, MyDetailControl.getPanelBTN() });
            PopupUgyfelID.ButtonOK.Click += ButtonUgyfelDetailClick;

            // When restriction is on, the client picker offers only clients not yet in any
            // household, plus the currently chosen one. The master checkbox wins if both are
            // checked. ISNULL(TagID,-1) keeps NULLs out of the NOT IN list, since one NULL there
            // makes NOT IN match no rows. -1 fills the OR clause when no client is chosen yet.
            if (GraphicalCheckBoxKorlatozott.Checked)
            {
                ServerVariables.Store.storeLocalParams(this.Page, "UgyfelWhere",
                    (WebIKSZ.getModulIDStat()).ToString(),
                    @" (u.UgyfelID NOT IN (SELECT ISNULL(TagID,-1) FROM SzeTag) OR u.UgyfelID="
                    + (TextBoxInPairsUgyfelIDMaster.TextId.Length > 0 ? intLiteral(TextBoxInPairsUgyfelIDMaster.TextId) : "-1") + ")"
                    );
            }
            else if (GraphicalCheckBoxKorlatozottDetail.Checked)
            {
                ServerVariables.Store.storeLocalParams(this.Page, "UgyfelWhere",
                    (WebIKSZ.getModulIDStat()).ToString(),
                    @" (u.UgyfelID NOT IN (SELECT ISNULL(TagID,-1) FROM SzeTag) OR u.UgyfelID="
                    + (TextBoxInPairsTagID.TextId.Length > 0 ? intLiteral(TextBoxInPairsTagID.TextId) : "-1") + ")"
                );
            }

            //csak jelenlegi oldalt belépéskor kell legenerálni, visszalépéskor nem
            if (!IsPostBack)
            {
                // Resets the member role dropdown to its first entry only on the first visit, so a
                // role chosen before a postback is kept.
                InputDropDownSimpleRokoniAgID.GetControl.SelectedIndex = 0;
            }

        }

        /// <summary>
        /// Shared by both restriction checkboxes, but it reads only the detail one. The warning
        /// appears whenever the detail checkbox ends up unchecked, whichever checkbox fired.
        /// </summary>
        private void CheckBoxKorlatozottCheckedChanged(object sender, EventArgs e)
        {
            if (!GraphicalCheckBoxKorlatozottDetail.Checked) {
                this.MyMasterPage.getMyMasterPage().setLBLMessage("Figyelem! Az adott háztartás tagot törli minden más háztartásból, amiben benne van!");
            }
        }

        private void OnSzerepkorChange(object sender, EventArgs e)
        {
            // The free-text role field is shown only for the "egyéb" role. Comparison uses
            // ToLower, so casing in the lookup table does not matter.
            InputTextSzerepkorEgyeb.Visible = InputDropDownSimpleRokoniAgID.Text.ToLower().Equals(EGYEB_SZEREPK);
        }

        private void OnHSZvHRSZChange(object sender, EventArgs e)
        {
            this.SetCimVis();
        }

        /// <summary>
        /// Cím tipus ellenörzése hogy melyiket állítsa vissza!
        /// </summary>
        private void SetCimVis() {
            // Index 1 of the HSZvHRSZ dropdown switches the address to parcel-number mode. Street,
            // house number and flat fields are hidden, and the street is no longer required. Any
            // other index shows the street fields and hides the parcel number. Clearing Required
            // matters because a hidden required field would otherwise block saving.
            if (this.DropDownListDBHSZvHRSZ.SelectedIndex == 1)
            {
                this.InputPairsButtonUtcaNev.Visible = false;
                this.InputPairsButtonUtcaNev.Required = false;
                this.InputTextSimpleHazSz.Visible = false;
                this.InputTextSimpleEpulet.Visible = false;
                this.InputTextSimpleLepcsoHaz.Visible = false;
                this.InputTextSimpleEmelet.Visible = false;
                this.InputTextSimpleAjto.Visible = false;
                this.InputTextSimpleHelyrajziszam.Visible = true;
            }
            else
            {
                this.InputPairsButtonUtcaNev.Visible = true;
                this.InputPairsButtonUtcaNev.Required = true;
                this.InputTextSimpleHazSz.Visible = true;
                this.InputTextSimpleEpulet.Visible = true;
                this.InputTextSimpleLepcsoHaz.Visible = true;
                this.InputTextSimpleEmelet.Visible = true;
                this.InputTextSimpleAjto.Visible = true;
                this.InputTextSimpleHelyrajziszam.Visible = false;
            }
        }

        /// <summary>
        /// Same rule as OnSzerepkorChange, applied to the master panel's founding-member role.
        /// </summary>
        private void OnSzerepkorChangeMaster(object sender, EventArgs e)
        {
            InputTextSzerepkorEgyebMaster.Visible = InputDropDownSimpleRokoniAgIDMaster.Text.ToLower().Equals(EGYEB_SZEREPK);
        }


        //háztartás törlés
        private void OnMasterDelete(object sender, ImageClickEventArgs e)
        {
            // Member rows are deleted before the household row, so no SzeTag row is left pointing
            // at a removed household.
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }
                DBFuncs.execSqlcon(conn, @"delete szetag where HaztartasID=" + this.MyMasterControl.getSelectedID());

                MyMasterControl.Delete(conn, true, false);
            }
        }

        /// <summary>
        /// Selecting a household loads its fields for viewing or editing. It also hides the
        /// founding-member block (Tag_adatok), which only belongs to creating a household.
        /// </summary>
        protected void OnSelectMaster(object sender, EventArgs e)
        {
            Fuggvenyek.Control_Functions.setControlsVisible(true, new Control[] { 
                this.InputTextSimpleEgyuttlakok, this.InputTextSimpleGyermekekSzama
            });
            
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }

                MyMasterControl.SelectedIndex(conn, new Panel[] { PanelHaztartasAdatok }
                , null, null, null);

                Tag_adatok.Visible = false;
                resetMasterData();
                // Clearing the validation group keeps the founding-member required validator from
                // blocking edits of an existing household. OnNewMaster sets it back to
                // "InsAlapData".
                TextBoxInPairsUgyfelIDMaster.ValidationGroup =
                    RequiredFieldValidatorUgyfelIDMaster.ValidationGroup = "";

                OnSzerepkorChangeMaster(null, null);
                
                // Moves focus to the detail New button, the usual next step after choosing a
                // household.
                MyDetailControl.getNewButton().Focus();

            }
        }

        /// <summary>
        /// Prepares the master panel for a new household. The chained assignment turns on the
        /// founding-member block, the restriction checkbox and the active flag together. Defaults
        /// are today's start date, one co-resident and zero children.
        /// </summary>
        protected void OnNewMaster(object sender, EventArgs e)
        {
            Tag_adatok.Visible = GraphicalCheckBoxKorlatozott.Checked = GraphicalCheckBoxAktiv.Checked = true;

            TextBoxDBKezdete.Text = StringFunctions.DateAndAgeFunctions.formatDateNow(true);

            resetMasterData();
            // The client becomes mandatory only while creating, through the "InsAlapData" group.
            TextBoxInPairsUgyfelIDMaster.ValidationGroup =
                    RequiredFieldValidatorUgyfelIDMaster.ValidationGroup = "InsAlapData";

            Control_Functions.ClearTextBoxes(InputDropDownSimpleRokoniAgIDMaster, InputTextSzerepkorEgyebMaster);
            OnSzerepkorChangeMaster(null, null);
            Fuggvenyek.Control_Functions.setControlsVisible(true, new Control[] { this.InputTextSimpleEgyuttlakok,
                this.InputTextSimpleGyermekekSzama});
            // These defaults describe a household that holds only its founding member.
            InputTextSimpleEgyuttlakok.Text = 1.ToString();
            InputTextSimpleGyermekekSzama.Text = 0.ToString();
            this.InputDropDownSimpleRokoniAgID.GetControl.SelectedIndex = 0;
            this.InputDropDownSimpleRokoniAgID.SelectedIndex = 0;
        }

        /// <summary>
        /// Háztartás módosításakor Vicces, de nincs meghívva...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [Obsolete("Háztartás módosításakor Vicces, de nincs meghívva...")]
        private void onEdit(object sender, EventArgs e)
        {
            MyMasterControl.Edit(true, null, false, null, false);
        }

        /// <summary>
        /// Saves a new household. The chosen client address is copied into the hidden address
        /// textboxes first, and the child count is set from the founding member's role.
        /// InsertDBPlus then receives postSql's batch, which attaches the founder to the newest
        /// household using the chosen address type, or the primary one when TextBoxDBCimTipusID is
        /// empty. Failures are shown on the master page's exception label.
        /// </summary>
        private void onNewPost(object sender, EventArgs e)
        {
            // Must run before the insert, because it fills the hidden DB textboxes that carry the
            // address into the household row.
            setAdressControl();
            try
            {
                // A founding member whose role text is exactly "gyermek" counts as one child, any
                // other role as none. Any exception here is swallowed, and the field keeps its
                // previous value.
                InputTextSimpleGyermekekSzama.Text = (InputDropDownSimpleRokoniAgIDMaster.Text.Equals("gyermek") ? 1 : 0).ToString();
            }
            catch (Exception) { }


            string SQL = postSql(
                TextBoxInPairsUgyfelIDMaster.TextId, TextBoxDBKezdete.Text, TextBoxDBCimTipusID.Text,
                InputDropDownSimpleRokoniAgIDMaster, InputTextSzerepkorEgyebMaster, InputDropDownLakHasznalatIDMaster.GetControl );
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }
                try
                {
                    // The member batch is passed in with the household insert, and postSql takes
                    // MAX(HaztartasID) when that batch runs.
                    DataBase_Func.InsertDBPlus(conn, this.Page, "SzeHaztartas", new string[] { SQL }, true,
                        PanelHaztartasAdatok);
                    MyMasterControl.Post(false, false);
                }
                catch (Exception ex)
                {
                    ((WebIKSZ)this.MyMasterPage.Master).SetExceptionLabel(ex);
                }
            }
        }

        /// <summary>
        /// Prints only when the grid's data source is stored in session. It rebuilds the filtered
        /// household query, strips its ORDER BY clause, stores the command as report parameters and
        /// opens the report page in a popup. The command text must contain "ORDER BY", because
        /// IndexOf returns -1 otherwise and Substring throws.
        /// </summary>
        protected void onPrint(object sender, EventArgs e)
        {
            if (Session[SzukitoControl.getSESSION_SzukitoGridDataSource("SzeHaztartas", this.SzukitoControlMaster.ID, PageAndBrowserFunctions.PageisModal(this.Page))] != null)
            {
                SqlCommand com = SzukitoControlMaster.Szukites_Panel_SQL_Create(
                    SzukitoControlMaster.Grid, (SqlDataSource)Session[SzukitoControl.getSESSION_SzukitoGridDataSource("SzeHaztartas", SzukitoControlMaster.ID, PageAndBrowserFunctions.PageisModal(this.Page))],
                    false, this.MyMasterControl.getWhere_plus());
                com.CommandText = com.CommandText.Substring(0, com.CommandText.IndexOf("ORDER BY"));
                ServerVariables.Store.storeReportParams(this.Page, "", (WebIKSZ.getModulIDStat()).ToString(), com);

                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/HaztartasReport.aspx?MODAL=1", 1000, 670, '1', '0', '0');
            }
        }

        //Track és Egyuttlakokszáma ne legyen 0-ra!
        protected void OnDeleteDetail(object sender, EventArgs e)
        {
            // Deletion is refused unless the count query succeeds and returns more than one. Any
            // exception leaves this false.
            bool allowedToDelete = false;
            // Parsed before the connection opens, so an empty or non-numeric household ID throws
            // here.
            int HaztartasID = Int32.Parse(this.TextBoxDBHaztartasID.Text);

            SqlParameter[] sqlParameters = new SqlParameter[] {
                    new SqlParameter("@HaztartasID", SqlDbType.Int) { Value = TextBoxDBHaztartasID.Text }
                     };

            // Counts the household's members whose client record is active. Because the WHERE
            // clause tests SzeUgyfel.aktiv, rows without a matching client drop out, like an inner
            // join. Example: 3 members, 2 active gives 2.
            string sql = string.Format(@"SELECT COUNT(HaztartasID) ELS FROM SzeTag LEFT OUTER JOIN SzeUgyfel ON TagID=SzeUgyfel.UgyfelID 
                WHERE HaztartasID=@HaztartasID AND SzeUgyfel.aktiv=1;");
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }
                try
                {
                    int count = DBFuncs.getValueFromSqlCon<int>(conn, sql, sqlParameters, "ELS");
                    // At least two active members are needed, so deleting still leaves one. With 2
                    // the delete proceeds; with 1 the message below is shown.
                    allowedToDelete = count > 1;
                }
                catch (System.Exception) { }

                if (allowedToDelete)
                {
                    MyDetailControl.Delete(conn, true, false);
                    // Totals are recounted after the delete so the stored Egyuttlakok and
                    // GyermekekSzama match the remaining members.
                    this.calcEgyuttlakok(conn, HaztartasID);

                }
                else
                {
                    //ezt az útvonalat nem igazán lehet elérni de jo ha megvan a hibakezeles
                    MyMasterPage.masterSzures();
                    MessageControlDetailError.myInitPage(false, "Figyelem! Egy háztartásban egy Családtagnak lennie kell!", "350");
                }
            }
        }

        protected void OnSelectDetail(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }

                // Loads the selected member into the member and role panels.
                MyDetailControl.SelectedIndex(conn, new Panel[] { PanelAdatokTag, PanelSzerepkorData }, null, null, null);

                detChkLathat.Visible = false;
                // ez külön cakkban kell mert mindig kipipálja a checkbox korrlatozottat amikor a szerepkör panelt stretchelni akarod!
                GraphicalCheckBoxKorlatozottDetail.Checked = true;
                OnSzerepkorChange(null, null);

                // The address type loaded from the member row is saved before cimtipusFrissitese
                // reloads the list, because the reload resets the selection.
                string UgyfelCimID = null;

                if (InputDropDownCimTipusID.SelectedIndex > -1)
                {
                    UgyfelCimID = InputDropDownCimTipusID.Value;
                }

                cimtipusFrissitese(true);


                // Restores the saved type. If the member's client has no address of that type, it
                // is missing from the reloaded list and assigning it throws
                // ArgumentOutOfRangeException. The catch then asks for an address and clears the
                // selection.
                try
                {
                    if (UgyfelCimID != null)
                    {
                        InputDropDownCimTipusID.Value = UgyfelCimID;
                    }
                }
                catch (ArgumentOutOfRangeException) {
                    MyMasterPage.getMyMasterPage().setLBLMessage("Figyelem! Az ügyfélnek nincs megadva lakcíme vagy tartózkodási helye!\r\nKérem adjon meg ezek közül legalább egyet!");
                    InputDropDownCimTipusID.clear();
                      
                }
            }

        }

        /// <summary>
        /// Prepares the member panel for a new member. It shows the restriction checkbox and turns
        /// it on, resets the disability checkbox to its empty state and clears the role fields.
        /// </summary>
        protected void OnNewDetail(object sender, EventArgs e)
        {
            detChkLathat.Visible = GraphicalCheckBoxKorlatozottDetail.Checked = true;

            GraphicalCheckBoxFogyatekos.CheckState = BelneDex.CheckState.Empty;

            Control_Functions.ClearTextBoxes(InputDropDownSimpleRokoniAgID, InputTextSzerepkorEgyeb);
            OnSzerepkorChange(null, null);
            InputDropDownSimpleRokoniAgID.SelectedIndex = 0;
            this.InputDropDownSimpleRokoniAgID.GetControl.SelectedIndex = 0;
        }

        /// <summary>
        /// Saves an edited member and, where needed, one address. An address type must be chosen.
        /// If it differs from the stored type in TextBoxDBCimTipusClone, the household address is
        /// copied onto the member's address of the new type. If the type is unchanged and the
        /// household has no settlement, the member's address is copied onto the household instead.
        /// UpdateDBPluss runs only when one of these statements was built. Totals are recounted on
        /// every path except the early return.
        /// </summary>
        protected void OnEditDetail(object sender, EventArgs e) {
            string pageIndex = MyMasterControl.GVLEszarmazott.PageIndex.ToString();
            GraphicalCheckBoxKorlatozottDetail.Checked = true;
            string SQL = "";

            int HaztartasID = Int32.Parse(this.TextBoxDBHaztartasID.Text);

            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }
                if (!InputDropDownCimTipusID.IsEmpty)
                {
                    try
                    {
                        // egyCsaladFo returns true for any input, so this guard never ends the
                        // handler early.
                        if (!egyCsaladFo(conn)) { return; }

                        if (!InputDropDownCimTipusID.Value.Equals(TextBoxDBCimTipusClone.Text))
                        {
                            SQL = tagCimValtozasPlussz(conn);
                        }
                        else if (!isAdress(conn))
                        {
                            SQL = haztartasCimValtozasPlussz();
                        }


                        if (!String.IsNullOrEmpty(SQL))
                        {
                            DataBase_Func.UpdateDBPluss(conn, Int32.Parse(GridViewTag.SelectedValue.ToString()), "SzeTag",
                                "TagID", new string[] { SQL }, false, Szoc.WinIKSZ.TextAdminStatic(this.Page),
                                new Panel[] { PanelAdatokTag, PanelSzerepkorData });
                        }

                        MyDetailControl.Edit(false);
                        // "1=1" adds no extra filter when the member list is refreshed after the
                        // edit.
                        MyMasterPage.DetailCancelAndPostRefresh("1=1", null, null, true, true);
                    }
                    catch (Exception ex)
                    {
                        MyMasterPage.getMyMasterPage().SetExceptionLabel(ex);

                    }
                }
                else
                {
                    this.MyMasterPage.getMyMasterPage().setLBLMessage("Figyelem! A mentéshez állítsa be hogy milyen cím típuson van a háztartásban!");
                }

                this.calcEgyuttlakok(conn, HaztartasID);

            }
        }

        /// <summary>
        /// Adds a member to the current household. The person is first removed from any other
        /// household, and that household is deleted if this leaves it empty. The member's address
        /// of the chosen type is then replaced with a copy of the household address, and the insert
        /// runs together with that SQL. Totals are recounted and errors go to the exception label.
        /// </summary>
        protected void OnPostDetail(object sender, EventArgs e)
        {
            string SQL = "";

            int HaztartasID = Int32.Parse(this.TextBoxDBHaztartasID.Text);

            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }
                try
                {
                    if (!egyCsaladFo(conn, uj: true)) { return; }

                    // Runs before the insert, so the person's old SzeTag row is gone and the
                    // membership being added is the only one. The IF NOT EXISTS check drops the
                    // household the person left once it has no members. When that household is the
                    // current one, the insert below still references it.
                    DBFuncs.execSqlcon(conn, string.Format(@"DECLARE @HaztartasID INT;
                    SELECT @HaztartasID = HaztartasID FROM SzeTag WHERE TagID = {0};
                    DELETE FROM SzeTag WHERE TagID = {0};
                    IF NOT EXISTS (SELECT 1 FROM Szetag WHERE HaztartasID = @HaztartasID)
                    DELETE SzeHaztartas WHERE HaztartasID = @HaztartasID;", intLiteral(TextBoxInPairsTagID.TextId)));

                    // Built now, while the member's current address row still exists, because
                    // tagCimValtozasPlussz reads that row's Elsodleges flag for the copy.
                    SQL += tagCimValtozasPlussz(conn);

                    DataBase_Func.InsertDBPlus(conn, this.Page, "SzeTag",
                        new string[] { SQL }, true, PanelAdatokTag, PanelSzerepkorData);
                    MyDetailControl.Post(false, false);
                    MyMasterPage.DetailCancelAndPostRefresh("1=1");
                    this.calcEgyuttlakok(conn, HaztartasID);
                }
                catch (Exception ex)
                {
                    ((WebIKSZ)this.MyMasterPage.Master).SetExceptionLabel(ex);
                }
            }
        }

        /// <summary>
        /// Opens the move panel for the selected household. Without a selection it only shows a
        /// message.
        /// </summary>
        protected void OnKoltozClick(object sender, EventArgs e)
        {
            if (MyMasterControl.getGridView().SelectedValue == null)
            {
                this.MyMasterPage.getMyMasterPage().setLBLMessage("Előtte kérem válassza ki a háztartást!");
            }
            else
            {
                // Clears the address fields so the new address starts empty.
                TempTables.Select_ResetContent_Controls(PanelHaztartasCim, null, null, this.MyMasterPage.getMyMasterPage());
                this.setAtkoltoztetPanelVisible(true);

                string htID = MyMasterControl.getGridView().SelectedValue.ToString();
                this.SqlDataSourceAtkoltoz.SelectCommand = dsTag.SelectCommand;
                // The preview source is derived from the member grid's query by text replacement.
                // Each "] IS NULL" becomes "] IS NOT NULL", and a HaztartasID filter is inserted
                // right after W_WHERE. The derived query depends on dsTag.SelectCommand containing
                // those exact fragments; without them it stays unchanged.
                this.SqlDataSourceAtkoltoz.SelectCommand =
                    this.SqlDataSourceAtkoltoz.SelectCommand
                    .Replace("] IS NULL", "] IS NOT NULL")
                    .Replace(Szoc.WinIKSZ.W_WHERE, Szoc.WinIKSZ.W_WHERE + " HaztartasID=" + htID + " AND ");

                // Option 0, which updates each member's own address row, is the default scope.
                RadioButtonListFeltetel.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Shows the move panel and hides the master and detail panels, grids and button bars, or
        /// the reverse. Closing also reruns the household search and refreshes the detail part, so
        /// the grids reflect any address change.
        /// </summary>
        private void setAtkoltoztetPanelVisible(bool b)
        {
            PanelAtkoltoztet.Visible = b;
            Fuggvenyek.Control_Functions.setControlsVisible(!b, new Control[] { PanelMasterAdatok, PanelKodtarak,
                PanelDetailAdatok, this.GridViewTag, this.MyMasterControl.getPanelBTN(), this.MyDetailControl.getPanelBTN() });

            if (!b)
            {
                this.SzukitoControlMaster.Find_Click();
                this.MyMasterPage.DetailCancelAndPostRefresh();
            }
        }

        protected void MasterKolt_Cancel_Click(object sender, EventArgs e)
        {
            this.setAtkoltoztetPanelVisible(false);
        }

        /// <summary>
        /// Adds a parameter and returns its name, so the call can be placed inside the SET list and
        /// the value travels as a SqlParameter.
        /// </summary>
        private static string addSqlParameter(List<SqlParameter> parameters, string name, string value)
        {
            parameters.Add(new SqlParameter(name, value));
            return name;
        }

        /// <summary>
        /// Returns the integer in canonical form. Example: " 007" gives "7". Empty or non-numeric
        /// text throws FormatException, and values outside the 32-bit range throw
        /// OverflowException, so only digits with an optional minus sign reach the SQL text.
        /// </summary>
        private static string intLiteral(string value)
        {
            return Int32.Parse(value).ToString();
        }

        /// <summary>
        /// Moves the selected household to the address in the move panel. One batch updates the
        /// members' SzeUgyfelCim rows chosen by the radio option, then the SzeHaztartas row. The
        /// SET list and its parameters are shared by both statements.
        /// </summary>
        protected void MasterKolt_Trans_Click(object sender, EventArgs e)
        {
            string htID = MyMasterControl.getGridView().SelectedValue.ToString();
            int radioBtnSzures = RadioButtonListFeltetel.SelectedIndex;
            List<SqlParameter> parameters = new List<SqlParameter>();

            //Böngészések
            string plusSet = string.Format("TelepulesID={0}", this.InputPairsButtonTelepulesNev.TextId.Length > 0 ? addSqlParameter(parameters, "@TelepulesID", this.InputPairsButtonTelepulesNev.TextId) : "null");
            plusSet += string.Format(",HSZvHRSZ={0}", intLiteral(this.DropDownListDBHSZvHRSZ.SelectedValue));
            plusSet += string.Format(",UtcaID={0}", this.InputPairsButtonUtcaNev.TextId.Length > 0 ? addSqlParameter(parameters, "@UtcaID", this.InputPairsButtonUtcaNev.TextId) : "null");
            plusSet += string.Format(",Epulet={0}", this.InputTextSimpleEpulet.Text.Length > 0 ? addSqlParameter(parameters, "@Epulet", this.InputTextSimpleEpulet.Text) : "null");
            plusSet += string.Format(",LepcsoHaz={0}", this.InputTextSimpleLepcsoHaz.Text.Length > 0 ? addSqlParameter(parameters, "@LepcsoHaz", this.InputTextSimpleLepcsoHaz.Text) : "null");
            plusSet += string.Format(",Emelet={0}", this.InputTextSimpleEmelet.Text.Length > 0 ? addSqlParameter(parameters, "@Emelet", this.InputTextSimpleEmelet.Text) : "null");
            plusSet += string.Format(",Ajto={0}", this.InputTextSimpleAjto.Text.Length > 0 ? addSqlParameter(parameters, "@Ajto", this.InputTextSimpleAjto.Text) : "null");
            plusSet += string.Format(",HazSz={0}", this.InputTextSimpleHazSz.Text.Length > 0 ? addSqlParameter(parameters, "@HazSz", this.InputTextSimpleHazSz.Text) : "null");
            plusSet += string.Format(",Helyrajziszam={0}", this.InputTextSimpleHelyrajziszam.Text.Length > 0 ? addSqlParameter(parameters, "@Helyrajziszam", this.InputTextSimpleHelyrajziszam.Text) : "null");
            string Hazszam = "";

            // Composes the display house number from its parts. Example: HazSz "12", Epulet "A",
            // Emelet "3" gives "12. A ép. 3 em.". With no house number, Hazszam is set to null.
            // Only the member address rows receive it, not SzeHaztartas.
            if (this.InputTextSimpleHazSz.Text.Length > 0)
                Hazszam = ",Hazszam=" + addSqlParameter(parameters, "@Hazszam", string.Format("{0}.{1}{2}{3}{4}", this.InputTextSimpleHazSz.Text
                    , this.InputTextSimpleEpulet.Text.Length > 0 ? " " + this.InputTextSimpleEpulet.Text + " ép." : ""
                    , this.InputTextSimpleLepcsoHaz.Text.Length > 0 ? " " + this.InputTextSimpleLepcsoHaz.Text + " lph." : ""
                    , this.InputTextSimpleEmelet.Text.Length > 0 ? " " + this.InputTextSimpleEmelet.Text + " em." : ""
                    , this.InputTextSimpleAjto.Text.Length > 0 ? " " + this.InputTextSimpleAjto.Text + " ajtó" : ""
                    ));
            else Hazszam = string.Format(",Hazszam={0}", "null");

            //Mely Címek kerüljenek
            //0 => Minden
            //1 => Titkári, ha van nem létezők
            //2 => Titkári, ha van nem létezők + Tartózkodásihelyek
            //3 => Tartózkodásihelyek
            //4 => Levelezési+Tartózkodásihely

            string SQLCm = "";
            // A SelectedIndex outside 0–4, including -1 for no choice, leaves SQLCm empty, so only
            // the household row is updated.
            switch (radioBtnSzures)
            {
                // Updates, for each member, the address row whose type matches the member's SzeTag
                // CimTipusID, or the primary row when that is NULL. Members without a SzeTag match
                // are excluded by TagID IS NOT NULL.
                case 0:
                    //Minden
                    SQLCm = @"UPDATE SzeUgyfelCim SET " + plusSet + Hazszam + @" FROM SzeUgyfelCim LEFT OUTER JOIN (SELECT TagID,CimTipusID AS CimTID FROM SzeTag WHERE HaztartasID={7}) SzeTag ON SzeUgyfelCim.UgyfelID = TagID WHERE SzeTag.TagID IS NOT NULL AND (SzeUgyfelCim.CimTipusID=CimTID OR (CimTID IS NULL AND Elsodleges = 1));"
                        ;
                    break;
                // Updates members' primary addresses, then sets each member's CimTipusID to the
                // type of that member's primary address. The left join gives NULL for members
                // without one.
                case 1:
                    //Titkári, ha van nem létezők
                    SQLCm = @"UPDATE SzeUgyfelCim SET " + plusSet + Hazszam + @" FROM SzeUgyfelCim WHERE UgyfelID IN (SELECT TagID FROM SzeTag WHERE HaztartasID={7}) AND Elsodleges = 1;UPDATE SzeTag SET CimTipusID=CimTID FROM SzeTag LEFT OUTER JOIN (SELECT UgyfelID,CimTipusID AS CimTID,Elsodleges FROM SzeUgyfelCim )SzeUgyfelCim ON TagID=UgyfelID AND Elsodleges=1 WHERE HaztartasID={7};"
                        ;
                    break;
                // As option 1, but address rows of type 2 are also updated. The member type is
                // still resynced from the primary address.
                case 2:
                    //Titkári, ha van nem létezők + Tartózkodásihelyek
                    SQLCm = @"UPDATE SzeUgyfelCim SET " + plusSet + Hazszam + @" FROM SzeUgyfelCim WHERE UgyfelID IN (SELECT TagID FROM SzeTag WHERE HaztartasID={7}) AND (Elsodleges = 1 OR CimTipusID=2);UPDATE SzeTag SET CimTipusID=CimTID FROM SzeTag LEFT OUTER JOIN (SELECT UgyfelID,CimTipusID AS CimTID,Elsodleges FROM SzeUgyfelCim )SzeUgyfelCim ON TagID=UgyfelID AND Elsodleges=1 WHERE HaztartasID={7};"
                        ;
                    break;
                // Updates only type 2 address rows and sets every member of the household to type
                // 2.
                case 3:
                    //Tartózkodásihelyek
                     SQLCm = @"UPDATE SzeUgyfelCim SET " + plusSet + Hazszam + @" FROM SzeUgyfelCim WHERE UgyfelID IN (SELECT TagID FROM SzeTag WHERE HaztartasID={7}) AND CimTipusID IN (2);UPDATE SzeTag SET CimTipusID=2 WHERE HaztartasID={7};"
                        ;
                    break;
                // Updates type 1 and type 2 rows and sets every member to type 1.
                case 4:
                    //Levelezési+Tartózkodásihely
                    SQLCm = @"UPDATE SzeUgyfelCim SET " + plusSet + Hazszam + @" FROM SzeUgyfelCim WHERE UgyfelID IN (SELECT TagID FROM SzeTag WHERE HaztartasID={7}) AND CimTipusID IN (1,2);UPDATE SzeTag SET CimTipusID=1 WHERE HaztartasID={7};"
                        ;
                    break;
            }

            //Update Háztartás
            SQLCm = string.Format(SQLCm + @"UPDATE SzeHaztartas SET " + plusSet + @" WHERE HaztartasID={7};", this.InputPairsButtonTelepulesNev.TextId,
                     this.InputPairsButtonUtcaNev.TextId, this.InputTextSimpleEpulet.Text, this.InputTextSimpleLepcsoHaz.Text,
                    this.InputTextSimpleEmelet.Text, this.InputTextSimpleAjto.Text, this.InputTextSimpleHazSz.Text, htID);

            try
            {
                // The batch runs on its own connection. A failure only shows its message, and the
                // panel still closes below.
                DBFuncs.execSql(SQLCm, parameters.ToArray());
            }
            catch (Exception ex)
            {
                this.MyMasterPage.getMyMasterPage().setLBLMessage(ex.Message);
            }

            this.setAtkoltoztetPanelVisible(false);
        }

        /// <summary>
        /// After a member is picked, an empty date field is prefilled with the client's birth date.
        /// The address type list is then narrowed to the types this client actually has.
        /// </summary>
        private void ButtonUgyfelDetailClick(object sender, ImageClickEventArgs e)
        {
            if (TextBoxInPairsTagID.TextId.Length > 0)
            {

                if (InputDateDatum.IsEmpty)
                {
                    string SQL = "SELECT SzulIdo FROM SzeUgyfel WHERE UgyfelID=" + intLiteral(TextBoxInPairsTagID.TextId);
                    DataTable feltoltDataTabla = DBFuncs.getValueFromSql<DataTable>(SQL, null, null, null,
                        this.MyMasterPage.MasterPage.TextAdmin, 300000);
                    if (feltoltDataTabla != null && feltoltDataTabla.Rows.Count > 0)
                    {
                        if (!feltoltDataTabla.Rows[0][0].Equals(System.DBNull.Value))
                            InputDateDatum.GetTextBoxDB.Text = feltoltDataTabla.Rows[0][0].ToString().ToDateFormat(true, false);
                    }
                }
                this.cimtipusFrissitese(false);

            }
        }

        /// <summary>
        /// After the founding member is picked, loads all of the client's addresses into the
        /// household address dropdown and fills in birth date and mother's name. An empty display
        /// text clears the dropdown instead.
        /// </summary>
        private void ButtonUgyfelMasterClick(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                conn.Open();
                if (TextBoxInPairsUgyfelIDMaster.TextId.Length > 0)
                {
                    if (TextBoxInPairsUgyfelIDMaster.Text.Length > 0)
                    {
                        //Információ Kiíratás a hozzá tartozo Címekkel
                        SqlParameter[] parameters = {
                                new SqlParameter("@UgyfelID",SqlDbType.Int) { Value = this.TextBoxInPairsUgyfelIDMaster.TextId }
                              };
                        // MEGNEVEZES joins the address parts with spaces. With SQL Server's
                        // default null handling, ' ' + NULL is NULL, so isnull drops each missing
                        // part and its space. Convert style 102 formats the birth date as
                        // yyyy.mm.dd. The inner join to SzeUgyfel means a client with no address
                        // rows yields no rows at all.
                        string sql = @"
                            SELECT uc.UgyfelID, uc.TelepulesID, uc.UtcaID, CimID ID, uc.Epulet, uc.LepcsoHaz, uc.Emelet, uc.Ajto, uc.HazSz, uc.Helyrajziszam, uc.HSZvHRSZ, uc.CimTipusID
                                ,(
                                  ct.IrSzam + ' ' + ct.TelepulesNev 
                                   + isnull(' ' + cu.KozteruletNev,'') 
                                   + isnull(' ' + ckj.Megnevezes,'')
                                   + isnull(' ' + uc.Hazszam,'')
                                   + isnull(' hrsz: ' + uc.Helyrajziszam,'')
                                ) MEGNEVEZES
                                , convert(varchar(10), U.SzulIdo, 102) SzulIdo, U.AnyjaNeve
                            FROM SzeUgyfelCim uc
                            LEFT OUTER JOIN (SELECT TelepulesID,IrSzam,TelepulesNev FROM CimTelepules) ct ON (uc.TelepulesID = ct.TelepulesID)
                            LEFT OUTER JOIN (SELECT UtcaID,KozteruletNev,JellegID FROM CimUtca) cu ON (cu.UtcaID = uc.UtcaID)
                            LEFT OUTER JOIN (SELECT KozJellegID,Megnevezes FROM CimKozterJellege) ckj ON ckj.KozJellegID = cu.JellegID
                            INNER JOIN SzeUgyfel U ON U.UgyfelID = uc.UgyfelID
                            WHERE uc.UgyfelID=@UgyfelID";
                        DataTable dataTable = DBFuncs.getValueFromSqlCon<DataTable>(conn, sql, parameters);
                        
                        // The table is kept in page-local storage so setAdressControl can later
                        // find the chosen address row by its ID.
                        ServerVariables.Store.storeLocalParams(this.Page, "SzeHaztartas",
                            (WebIKSZ.getModulIDStat()).ToString(), dataTable);

                        DropDownListHaztartasCim.DataSource = dataTable;

                        // With no rows, Rows[0] throws and the catch leaves birth date and
                        // mother's name as they were.
                        try
                        {
                            InputTextSimpleMSzulido.Text = dataTable.Rows[0]["SzulIdo"].ToString();
                            InputTextSimpleMAnyjaNeve.Text = dataTable.Rows[0]["AnyjaNeve"].ToString();
                        }
                        catch (Exception) { }
                    }
                    else
                    {
                        DropDownListHaztartasCim.DataSource = null;
                        DropDownListHaztartasCim.Items.Clear();
                    }
                    DropDownListHaztartasCim.DataBind();
                }
            }
        }

        /// <summary>
        /// Builds the optional TAJ prefix filter. Single quotes are doubled, so input "12'3" gives
        /// "TAJSzam LIKE '12''3%'". An empty field gives "".
        /// </summary>
        private string plusWhere()
        {
            string PlusWhereSTR = "";

            if (this.InputTextTAJFeltetel.Text.Length > 0)
            {
                PlusWhereSTR += "TAJSzam LIKE '" + this.InputTextTAJFeltetel.Text.Replace("'", "''") + "%'";
            }

            return PlusWhereSTR;
        }

        /// <summary>
        /// Clears the TAJ filter, applies the now-empty extra condition and reruns the search.
        /// </summary>
        private void delPlusWhere(object sender, EventArgs e)
        {
            InputTextTAJFeltetel.Text = String.Empty;
            this.SzukitoControlMaster.WherePlus = plusWhere();
            this.SzukitoControlMaster.Find_Click();
        }

        /// <summary>
        /// Copies the address chosen in the dropdown into the hidden DB textboxes that the
        /// household insert reads. The row is found by ID in the table stored by
        /// ButtonUgyfelMasterClick. The stored table is cleared afterwards, so a later save cannot
        /// reuse an old client's addresses. An empty dropdown leaves the textboxes untouched.
        /// </summary>
        private void setAdressControl()
        {
            if (DropDownListHaztartasCim.Items.Count > 0)
            {
                object haztObj = ServerVariables.Store.getLocalParams<System.Object>(this.Page, "SzeHaztartas",
                    (WebIKSZ.getModulIDStat()).ToString());
                if (haztObj != null)
                {
                    DataTable dt = (DataTable)haztObj;
                    // DataTable.Select takes a filter expression. The selected item's value is the
                    // CimID aliased as ID in the stored query.
                    DataRow[] dataRows = dt.Select($"ID={DropDownListHaztartasCim.SelectedItem.Value}");

                    if (dataRows.Length > 0)
                    {
                        TextBoxDBTelepulesID.Text = dataRows[0]["TelepulesID"].ToString();
                        TextBoxDBUtcaID.Text = dataRows[0]["UtcaID"].ToString();
                        TextBoxDBHSZvHRSZ.Text = dataRows[0]["HSZvHRSZ"].ToString();
                        TextBoxDBEpulet.Text = dataRows[0]["Epulet"].ToString();
                        TextBoxDBLepcsoHaz.Text = dataRows[0]["LepcsoHaz"].ToString();
                        TextBoxDBEmelet.Text = dataRows[0]["Emelet"].ToString();
                        TextBoxDBAjto.Text = dataRows[0]["Ajto"].ToString();
                        TextBoxDBHazSz.Text = dataRows[0]["HazSz"].ToString();
                        TextBoxDBHelyrajziszam.Text = dataRows[0]["Helyrajziszam"].ToString();
                        TextBoxDBCimTipusID.Text = dataRows[0]["CimTipusID"].ToString();
                    }
                }
                ServerVariables.Store.clearLocalParams(this.Page, "SzeHaztartas",
                    (WebIKSZ.getModulIDStat()).ToString());
            }

        }

        /// <summary>
        /// Reloads the address type list for the current member, then selects the first entry, or
        /// the second when the list has exactly two entries.
        /// </summary>
        private void cimtipusFrissitese(bool update = true)
        {
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }
                cimTipSzukit(conn);
            }

            InputDropDownCimTipusID.SelectedIndex = 0;
            if (InputDropDownCimTipusID.Items.Count == 2)
            {
                InputDropDownCimTipusID.SelectedIndex = 1;
            }
        }

        private void cimTipSzukit(SqlConnection con)
        {
            // Lists only types 1 and 2, and only those the client has address rows for. An empty
            // client ID throws in intLiteral before the query runs.
            InputDropDownCimTipusID.loadFromSql(con,
                            $"SELECT ID, MEGNEVEZES FROM CimTipus WHERE ID IN (SELECT CimTipusID FROM SzeUgyfelCim WHERE UgyfelID={intLiteral(TextBoxInPairsTagID.TextId)}) AND ID IN (1,2) ORDER BY 2",
                            false);
        }

        [Obsolete("Nem tudom miért de ki lett kommentelve => töröld ha meglátod")]
        private void removeItemsCimTip2() { 
        }




        /// <summary>
        /// Clears the founding-member picker and empties the address dropdown. Binding a null
        /// source leaves it with no items.
        /// </summary>
        private void resetMasterData()
        {
            TextBoxInPairsUgyfelIDMaster.resetData();
            DropDownListHaztartasCim.Items.Clear();
            DropDownListHaztartasCim.DataSource = null;
            DropDownListHaztartasCim.DataBind();
        }



        private int getCimTipus(SqlConnection SQLConnectionObject)
        {
            SqlParameter[] parameters = {
                                new SqlParameter("@Ugyf",SqlDbType.Int) { Value = TextBoxInPairsTagID.TextId }
                              };

            string sql = string.Format(@"SELECT CimTipusID FROM SzeTag WHERE TagID=@Ugyf;");
            int CimType = DBFuncs.getValueFromSqlCon<int>(SQLConnectionObject, sql, parameters, "CimTipusID");
            return CimType;
        }

        private bool gyerekCsalOsszEll()
        {
            if (InputTextSimpleGyermekekSzama.Text.Length > 0 && Int32.Parse(InputTextSimpleGyermekekSzama.Text) > 0
                && !(new string[] { "1", "3" }.Contains(InputDropDownCsaladiOsszetetelID.Value)))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the member's address of the chosen type onto the household. The derived table is
        /// joined ON 1=1, so when the member has no address of that type every column comes back
        /// NULL and the household address is cleared.
        /// </summary>
        private string haztartasCimValtozasPlussz()
        {
            return string.Format(@"UPDATE SzeHaztartas SET TelepulesID=TId,UtcaID=UId,Epulet=Ep,LepcsoHaz=Lp,Emelet=Em,Ajto=Aj,HazSz=Hsz,Helyrajziszam=Hely, HSZvHRSZ=HelyVHely FROM SzeHaztartas LEFT OUTER JOIN (SELECT TelepulesID AS TId, UtcaID AS UId, Hazszam AS Ha, Epulet AS Ep, LepcsoHaz AS Lp, Emelet AS Em, Ajto AS Aj,HazSz AS Hsz, Helyrajziszam As Hely, HSZvHRSZ As HelyVHely FROM SzeUgyfelCim WHERE UgyfelID={0} AND CimTipusID={1}) CIM ON 1=1 WHERE HaztartasID={2};"
               , intLiteral(TextBoxInPairsTagID.TextId), intLiteral(InputDropDownCimTipusID.Value), intLiteral(TextBoxDBHaztartasID.Text));
        }

        /// <summary>
        /// Builds SQL that makes the member's address of the chosen type a copy of the household
        /// address. When the household has no settlement, it returns haztartasCimValtozasPlussz
        /// instead, and the copy runs the other way, from member to household. The member's
        /// existing row of that type is deleted and re-inserted, keeping its Elsodleges flag and
        /// recording the current user as RogzitoID.
        /// </summary>
        private string tagCimValtozasPlussz(SqlConnection con)
        {
            SqlParameter[] parameters = {
                                new SqlParameter("@HaztartasID",SqlDbType.Int) { Value = TextBoxDBHaztartasID.Text }
                              };

            string sql = "SELECT * FROM SzeHaztartas WHERE HaztartasID=@HaztartasID";
            DataRow dr = DBFuncs.getValueFromSqlCon<DataRow>(con, sql, parameters);
            string hSz = dr["HazSz"] != DBNull.Value ? dr["HazSz"].ToString() : "";
            string ep = dr["Epulet"] != DBNull.Value ? dr["Epulet"].ToString() : "";
            string lp = dr["LepcsoHaz"] != DBNull.Value ? dr["LepcsoHaz"].ToString() : "";
            string emelet = dr["Emelet"] != DBNull.Value ? dr["Emelet"].ToString() : "";
            string ajto = dr["Ajto"] != DBNull.Value ? dr["Ajto"].ToString() : "";
            string hrsz = dr["Helyrajziszam"] != DBNull.Value ? dr["Helyrajziszam"].ToString() : "";
            string hszvhrsz = dr["HSZvHRSZ"] != DBNull.Value ? dr["HSZvHRSZ"].ToString() : "";

            string telepID = dr["TelepulesID"] != DBNull.Value ? dr["TelepulesID"].ToString() : "";

            // An empty household settlement means the household has no address yet, so the
            // member's address fills it.
            if (String.IsNullOrEmpty(telepID))
            {
                return haztartasCimValtozasPlussz();
            }
            else if (hszvhrsz != "0")
            {
                return string.Format(@"DELETE FROM SzeUgyfelCim WHERE UgyfelID={0} AND CimTipusID={1}; INSERT INTO SzeUgyfelCim  (UgyfelID,TelepulesID,UtcaID,Hazszam,CimTipusID,RogzitoID,Elsodleges,Epulet,LepcsoHaz,Emelet,Ajto,HazSz,Helyrajziszam,HSZvHRSZ) SELECT {0},TelepulesID,UtcaID,'{5}',{1},{4},{3},Epulet,LepcsoHaz,Emelet,Ajto,HazSz, Helyrajziszam,HSZvHRSZ FROM SzeHaztartas WHERE HaztartasID={2};",
                     intLiteral(TextBoxInPairsTagID.TextId), intLiteral(InputDropDownCimTipusID.Value), intLiteral(TextBoxDBHaztartasID.Text), getElsodleges(con), MyMasterPage.getMyMasterPage().getUser(), null);
            }
            else
            {
                return string.Format(@"DELETE FROM SzeUgyfelCim WHERE UgyfelID={0} AND CimTipusID={1}; INSERT INTO SzeUgyfelCim  (UgyfelID,TelepulesID,UtcaID,Hazszam,CimTipusID,RogzitoID,Elsodleges,Epulet,LepcsoHaz,Emelet,Ajto,HazSz,Helyrajziszam,HSZvHRSZ) SELECT {0},TelepulesID,UtcaID,'{5}',{1},{4},{3},Epulet,LepcsoHaz,Emelet,Ajto,HazSz, Helyrajziszam,HSZvHRSZ FROM SzeHaztartas WHERE HaztartasID={2};",
                     intLiteral(TextBoxInPairsTagID.TextId), intLiteral(InputDropDownCimTipusID.Value), intLiteral(TextBoxDBHaztartasID.Text), getElsodleges(con), MyMasterPage.getMyMasterPage().getUser(), Common.UgyfelAll.hazSzamIlleszt(hSz, ep, lp, emelet, ajto, hrsz).Replace("'", "''"));
            }


        }

        [Obsolete("kikerült a rokoniág")]
        private bool egyCsaladFo(SqlConnection con, bool uj = false)
        {
            return true;
        }

        /// <summary>
        /// Elsodleges mező infó
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        private string getElsodleges(SqlConnection con)
        {
            SqlParameter[] parameters = {
                                 new SqlParameter("@Ugyf",SqlDbType.Int) { Value = TextBoxInPairsTagID.TextId },
                                 new SqlParameter("@cimtip",SqlDbType.Int) { Value = InputDropDownCimTipusID.Value }
                                };

            string sql = string.Format(@"SELECT CASE WHEN Elsodleges IS NULL THEN 0 ELSE Elsodleges END ELS FROM SzeUgyfelCim WHERE UgyfelID=@Ugyf AND CimTipusID=@cimtip;");
            return DBFuncs.getValueFromSqlCon<int>(con, sql, parameters, "ELS").ToString();
        }

        /// <summary>
        /// True only when the household row exists and its TelepulesID is not NULL. OnEditDetail
        /// uses this to decide whether the household still needs an address from its member.
        /// </summary>
        private bool isAdress(SqlConnection con)
        {
            SqlParameter[] parameters = {
                                new SqlParameter("@HaztartasID",SqlDbType.Int) { Value = TextBoxDBHaztartasID.Text }
                              };

            string sql = "SELECT TelepulesID FROM SzeHaztartas WHERE HaztartasID=@HaztartasID";
            DataRow dr = DBFuncs.getValueFromSqlCon<DataRow>(con, sql, parameters);
            if (dr != null)
            {
                if (!dr["TelepulesID"].Equals(System.DBNull.Value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Recomputes the stored totals from current data, counting only members whose client is
        /// active. Example: four active members, two of whose role name is 'gyermek', gives
        /// Egyuttlakok 4 and GyermekekSzama 2. HaztartasID is an int, so formatting it into the SQL
        /// yields only digits.
        /// </summary>
        private void calcEgyuttlakok(SqlConnection conn, int HaztartasID) { 
            DBFuncs.execSqlcon(conn, string.Format(@"
                    UPDATE SzeHaztartas SET 
                        Egyuttlakok=
                            (SELECT COUNT(1) FROM SzeTag T INNER JOIN SzeUgyfel U ON U.UgyfelID = T.TagID and U.Aktiv = 1 WHERE T.HaztartasID = {0})
                        , GyermekekSzama=
                            (SELECT COUNT(1) FROM SzeTag T INNER JOIN SzeUgyfel U ON U.UgyfelID = T.TagID and U.Aktiv = 1 
                             INNER JOIN SzeRokoniAg R ON R.ID = T.RokoniAgID AND R.MEGNEVEZES = 'gyermek'
                             WHERE T.HaztartasID = {0})
                    WHERE HaztartasID = {0}
                    ", HaztartasID));
        }

        /// <summary>
        /// Combobox ok, vezérlők feltöltése...
        /// </summary>
        /// <param name="con"></param>
        private void dataSourceCharge(SqlConnection con)
        {
            #region InputddlRokoniAgID
            // Only these role names are offered. Both the member and the founding-member dropdowns
            // share this list, and OnSzerepkorChange relies on 'Egyéb' being in it.
            string sql = @"
                SELECT id, megnevezes
                FROM szeRokoniAg
                WHERE
                    MEGNEVEZES IN (
                    'Egyéb', 'Gyermek', 'Gyermek házastársa/élettársa'
                    , 'Házastárs/élettárs', 'Házastárs/élettárs nagyszülője'
                    , 'Házastárs/élettárs szülője', 'Nagyszülő', 'Szülő', 'Testvér')";
            InputDropDownSimpleRokoniAgID.loadFromSql(con, sql, true);
            InputDropDownSimpleRokoniAgIDMaster.loadFromSql(con, sql, true);
            #endregion

            #region InputdllKomfort
            string SQLComfort = $@"
                    SELECT LOWER(MEGNEVEZES),ID FROM SzeHaztartasKomfort 
                    WHERE MEGNEVEZES IN ('Komfortnélküli','Félkomfortos','Komfortos','Összkomfortos')
                    ORDER BY 1
                    ";
            // Names are lower-cased and sorted by name. Renamed rows in the lookup table drop out
            // of the list because of the fixed IN filter.
            InputDropDownKomfort.loadFromDataTable(DBFuncs.getValueFromSqlCon<DataTable>(con, SQLComfort), true,
                "");
            #endregion

            #region InputddlCsaladiOsszetetelID
            string SQLSzocOssz = $@"
                    SELECT MEGNEVEZES,ID FROM SzeCsaladiOsszetetel 
                    WHERE MEGNEVEZES IN ( 'egyedül élő', 'egy szülő/törvényes képviselő 1-2 gyermekkel (eltartott fiatal felnőttel)',
                    'egy szülő/törvényes képviselő 3 vagy több gyermekkel (eltartott fiatal felnőttel)', 
                    'házastársi (élettársi) kapcsolatban együtt élők gyermek nélkül', 
                    'házastársi (élettársi) kapcsolatban együtt élők 1-2 gyermekkel (eltartott fiatal felnőttel)', 
                    'házastársi (élettársi) kapcsolatban együtt élők 3 vagy több gyermekkel (eltartott fiatal felnőttel)', 'egyéb' 
                    )
                    ORDER BY MEGNEVEZES";
            InputDropDownCsaladiOsszetetelID.loadFromDataTable(DBFuncs.getValueFromSqlCon<DataTable>(con, SQLSzocOssz), true,
                    "");
            #endregion

            #region InputDropDownLakhat
            string SQLBerlemeny = $@"
                    SELECT lower(MEGNEVEZES) MEGNEVEZES, ID FROM SzeLakHasznalat 
                    WHERE MEGNEVEZES in ('albérlet','önkormányzati bérlakás','egyéb','haszonélvezet','szívességi használat','tulajdon')
                    ORDER BY 1
                    ";

            // Read once and loaded into both the master and detail housing-use dropdowns.
            DataTable lakHasznalatTable = DBFuncs.getValueFromSqlCon<DataTable>(con, SQLBerlemeny);

            InputDropDownLakHasznalatIDMaster.loadFromDataTable(
                lakHasznalatTable, true,
                "");

            InputDropDownLakHasznalatID.loadFromDataTable(
                lakHasznalatTable, true,
                "");
            #endregion

            #region performance default value for ddl's
            // Initial content for the address type dropdown. cimtipusFrissitese later narrows it
            // to the types the selected member actually has.
            DataTable tipusTable = DBFuncs.getValueFromSqlCon<DataTable>(con, 
                @"SELECT MEGNEVEZES, ID FROM CimTipus WHERE ID in (1,2) ORDER BY 1");
            InputDropDownCimTipusID.loadFromDataTable(tipusTable, true, "");
            #endregion


        }
    }
}
