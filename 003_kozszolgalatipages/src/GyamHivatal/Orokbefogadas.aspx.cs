/*
 * Code-behind for a master/detail page that lists, creates, edits and un-closes records of the
 * GyhivOrokbefogadas table, each tying a child, earlier child data, one or two receiving persons,
 * a legal representative, the parents and two decisions to an optional request row in
 * GyHivKerelemMain. Page_Load reattaches every handler on each request and wires the shared master
 * control, whose grid selection fires onSelect and then onEdit; onEdit loads the row through
 * loadEllatas and the refresh methods and locks the panels with DisablePanels. Saving goes through
 * post or update, both gated by BeforePost; after an insert, postAfter deactivates client and
 * registry rows according to the decision dropdown, and onDelete reverses part of that. Browse
 * buttons work in two clicks: the first opens a modal list page, the second pops the chosen ID
 * from the session and fills the fields. The list of disabled controls is kept in ViewState
 * between DisablePanels and EnablePanels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using static Fuggvenyek.StringFunctions;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class Orokbefogadas : System.Web.UI.Page
    {
        /// <summary>
        /// Query-string key read in Page_Load; the value "A" on a first modal load narrows the
        /// master list to rows whose Dontes is 0.
        /// </summary>
        public static readonly string PARS_TIPUSID = "PARS_TIPUSID";
        /// <summary>
        /// Cast from Page.Master at the start of every Page_Load; every handler uses it for
        /// messages, the admin flag and the current user.
        /// </summary>
        private WinIKSZ MyMasterPage;
        /// <summary>
        /// Taken from the master page on each request; it owns the new, post, edit, delete, cancel
        /// and back buttons and the selected grid value.
        /// </summary>
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Rebuilt in every Page_Load, because fields do not survive postbacks; DisablePanels and
        /// EnablePanels always act on these two panels together.
        /// </summary>
        private Panel[] panels;
        /// <summary>
        /// IDs of controls left enabled when the panels are locked, but only while the record is
        /// not closed (MyUgyAlapAdatok.Lezarva); a closed record gets no exceptions.
        /// </summary>
        private string[] dontClosedControls;

        /// <summary>
        /// Thrown only by the lezar* methods, so that postAfter can tell these failures, whose
        /// message it returns as a warning, from any other exception, which it swallows.
        /// </summary>
        private class SikertelenException : Exception
        {
            public SikertelenException() { }
            public SikertelenException(string message) : base(message) { }
        }
        /// <summary>
        /// Runs on every request, first load and postback alike; the event handlers must be
        /// attached each time because ASP.NET does not keep delegate subscriptions between
        /// requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            Control_Functions.setKotelezo(LabelGyermekID, LabelChildsPreviousDataID, LabelUgyfelID, LabelHatTipus, LabelGondozasGyamHiv, LabelGondozasHatarozatSzam, LabelKepvTip, LabelTorvKepv, LabelDontes, LabelGyamHiv, LabelOrokbefJellege, LabelHatarozatSzam, LabelOrokbefElottiStatusz);

            // The query-string narrowing is applied only on the first load of a modal popup
            // (MODAL=1); on postbacks the data source keeps its declared command.
            if (!IsPostBack && Page.Request.Params.Get("MODAL") == "1")
            {
                // The "1=1" placeholder in the SelectCommand is swapped for "(O.Dontes=0)"; with
                // PARS_TIPUSID=A a query "... WHERE 1=1 ..." becomes "... WHERE (O.Dontes=0) ...",
                // and any other value leaves it unchanged.
                if (Page.Request.Params[PARS_TIPUSID] != null && Page.Request.Params[PARS_TIPUSID].ToString().Equals("A"))
                {
                    dsMaster.SelectCommand = dsMaster.SelectCommand.Replace("1=1", "(O.Dontes=0)");
                }
            }
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
            // First load only: both filter dropdowns start on their first item and the test-data
            // button is shown just to admins.
            if (!IsPostBack)
            {
                DropDownListAllapotFeltetel.SelectedIndex = 0;
                DropDownListElrendelesTipusFeltetel.SelectedIndex = 0;
                ButtonDelete_Click();
                BTNTeszt.Visible = MyMasterPage.IsAdmin;
            }
            // The extra filter is rebuilt from the two dropdowns on each request and passed on
            // only when not empty; for example "2" and "B" give "Dontes=0 AND ElrendelesTip IS NOT
            // NULL AND ElrendelesTip='B'".
            string plus = plusWhere();
            if (plus.Length > 0)
            {
                MyMasterControl.setWhere_plus(plus);
            }

            // Binds the grid, filter control, tab container and data panel to the master page for
            // table GyhivOrokbefogadas with key column O.ID.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "GyhivOrokbefogadas", "O.ID", dsMaster, IsPostBack, ImageButtonReturn);
            // DivLe and DivLe_Modal are mutually exclusive: the modal variant shows only when the
            // page runs as a popup.
            bool modal = MyMasterControl.isModal();
            if (DivLe != null)
            {
                DivLe.Visible = !modal;
                DivLe_Modal.Visible = modal;
            }

            // Must run before the button handlers below, since onNew, post and update read
            // MyUgyAlapAdatok.
            MyUgyAlapAdatok.myInit(MyMasterPage, this, PanelAdatok);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);
            MyMasterControl.disableSelectHandler();
            // Both handlers hang on the same event, so onSelect runs first and onEdit second, in
            // order of subscription; onEdit's full load relies on the selection made by onSelect.
            GridViewData.SelectedIndexChanged += new EventHandler(onSelect);
            GridViewData.SelectedIndexChanged += onEdit;

            // Cancel, back and the return button share OnBackCancel, which re-enables the locked
            // panels and resets the sibling control data.
            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            ImageButtonReturn.Click += OnBackCancel;
            // Called right before the page attaches its own post handlers to the same button; the
            // same pattern repeats for select and edit.
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onPost);
            // After saving, the filter dropdowns are reset to their first item by
            // ButtonFindDelete_Click, which runs after onPost.
            MyMasterControl.getPostButton().Click += ButtonFindDelete_Click;
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += onUpdate;
            // The edit button likewise saves through onUpdate and then resets the filters.
            MyMasterControl.getEditButton().Click += ButtonFindDelete_Click;
            SzukitoControlMaster.ButtonFindDelete.Click += ButtonFindDelete_Click;
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(onDelete);

            // Each browse control is told which text boxes it writes to; the first box of each
            // call is the ID-carrying pair control.
            BrowseControlChildsPreviousDataBrowse.setTargetMyControl(TextBoxInPairsChildsPreviousDataID,
                TextBoxDBChildsPreviousDataAnyjaNeve, TextBoxDBChildsPreviousDataLakohely, TextBoxDBChildsPreviousDataTartHely, TextBoxDBChildsPreviousDataAllam);
            BrowseControlChildBrowse.setTargetMyControl(TextBoxInPairsChildID, TextBoxDBChildSzulIdo,
                TextBoxDBChildAnyjaNeve, TextBoxDBAllamG);
            BrowseControlNewParentsBrowse.setTargetMyControl(TextBoxInPairsUgyfelID, TextBoxDBSzulIdo,
                TextBoxDBAnyjaNeve, TextBoxDBLakohely, TextBoxDBTartHely, TextBoxDBAllam,
                TextBoxInPairsUgyfelTarsID, TextBoxDBSzulIdoG, TextBoxDBAnyjaNeveG);
            BrowseControlTorvKepvBrowse.setTargetMyControl(TextBoxInPairsTorvKepv);
            // These six browse buttons route their clicks through the master control instead of
            // being attached directly.
            MyMasterControl.addEventToControl(BrowseControlChildsPreviousDataBrowse, new ImageClickEventHandler(BTNChildsPreviousDataBrowse_Click));
            MyMasterControl.addEventToControl(BrowseControlChildBrowse, new ImageClickEventHandler(BTNChildBrowse_Click));
            MyMasterControl.addEventToControl(BrowseControlNewParentsBrowse, new ImageClickEventHandler(BTNNewParentsBrowse_Click));
            MyMasterControl.addEventToControl(BrowseControlGyamHivBrowse, new ImageClickEventHandler(BTNGyHivBrowse_Click));
            MyMasterControl.addEventToControl(BrowseControlGondozasGyamHivBrowse, new ImageClickEventHandler(BTNGondozasGyHivBrowse_Click));
            MyMasterControl.addEventToControl(BrowseControlTorvKepvBrowse, new ImageClickEventHandler(BTNKepviseloBrowse_Click));

            // The mother and father pickers are wired directly, with separate browse and delete
            // handlers.
            BrowseControlAnyaID.setTargetMyControl(TextBoxInPairsAnyaID);
            BrowseControlApaID.setTargetMyControl(TextBoxInPairsApaID);
            BrowseControlAnyaID.getImageButtonBrowse().Click += new ImageClickEventHandler(OnAnyaIDBrowse);
            BrowseControlAnyaID.getImageButtonDelete().Click += new ImageClickEventHandler(OnAnyaIDDelete);
            BrowseControlApaID.getImageButtonBrowse().Click += new ImageClickEventHandler(OnApaIDBrowse);
            BrowseControlApaID.getImageButtonDelete().Click += new ImageClickEventHandler(OnApaIDDelete);
            // Any change of the KerTor checkbox, on or off, clears both the mother and the father
            // selection.
            GraphicalCheckBoxKerTor.CheckedChanged += new EventHandler(OnKerTor);
            panels = new Panel[] { MyUgyAlapAdatok.PanelAdat, PanelEljarasAdatok };
            dontClosedControls = new string[] { "InputDateHatJogero" };
            // Puts the two filter dropdowns and their labels into the filter area of
            // SzukitoControlMaster.
            MyMasterControl.addPlusControls(new Control[] { LabelAllapotFeltetel, DropDownListAllapotFeltetel,
                LabelElrendelesTipusFeltetel, DropDownListElrendelesTipusFeltetel}, SzukitoControlMaster, false);
            MyMasterControl.addEventVisiblePluss(null, null);

            // When the detail panel is open and the sibling control holds data, its controls are
            // rebuilt on each postback.
            if (PanelAdatok.Visible && MyOrokbEngTobbTestver.GetControlData != null) { MyOrokbEngTobbTestver.putControls(); }
        }

        /// <summary>
        /// Runs after the postback events, so the labels follow the care decision date loaded or
        /// typed in this request; a date in 2017 gives "Jogerős:", one in 2018 or later
        /// "Végleges:", and an empty date leaves the labels unchanged.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (((TextBox)InputDateGondozasHatarozatKelte.GetTextBoxDB).Text != string.Empty)
            {
                if (InputDateGondozasHatarozatKelte.Date.Year < 2018)
                {
                    InputDateGondozasHatarozatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateGondozasHatarozatJogeros.LabelDate = "Végleges:";
                }
            }
            // The main decision's final-date label also follows the care decision date, not
            // InputDateHatKelte.
            if (((TextBox)InputDateGondozasHatarozatKelte.GetTextBoxDB).Text != string.Empty)
            {
                if (InputDateGondozasHatarozatKelte.Date.Year < 2018)
                {
                    InputDateHatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateHatJogero.LabelDate = "Végleges:";
                }
            }
        }

        /// <summary>
        /// Stops when execute returns true; otherwise it opens a connection and fills the father's
        /// birth data, mother's name and citizenship for the chosen client.
        /// </summary>
        private void OnApaIDBrowse(object sender, ImageClickEventArgs e)
        {
            if (BrowseControlApaID.execute(sender, TextBoxInPairsApaID, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_UGYFEL, GyHivCommon.PK_UGYFEL, GyHivCommon.TABLE_UGYFEL, true)) { return; }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open)) { con.Open(); }
                loadApaAdatok(con);
            }
        }
        /// <summary>
        /// Runs SQL_UGYFEL_PLUSALAP for the father's client ID and copies three columns into three
        /// text boxes; the caller owns and opens the connection.
        /// </summary>
        private void loadApaAdatok(SqlConnection con)
        {
            SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_PLUSALAP, TextBoxInPairsApaID.TextId,
                new FieldControlPeer( "SzulHelyIdo", TextBoxDBApaSzulh ),
                new FieldControlPeer( "AnyjaNeve", TextBoxDBApaAnyja ),
                new FieldControlPeer( "Allampolgarsag",TextBoxDBApaAllamp)
            );
        }
        /// <summary>
        /// Clears the father's ID pair and his three detail boxes; OnKerTor calls it with null
        /// arguments.
        /// </summary>
        private void OnApaIDDelete(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsApaID.resetData();
            Fuggvenyek.Control_Functions.ClearTextBoxes(TextBoxDBApaSzulh, TextBoxDBApaAnyja, TextBoxDBApaAllamp);
        }
        /// <summary>
        /// Mirror of OnApaIDDelete for the mother's ID and her three detail boxes.
        /// </summary>
        private void OnAnyaIDDelete(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsAnyaID.resetData();
            Fuggvenyek.Control_Functions.ClearTextBoxes(TextBoxDBAnyaIDSzulh, TextBoxDBAnyaAnyjaNeve, TextBoxDBAnyaAllamp);
        }
        /// <summary>
        /// Same flow as OnApaIDBrowse, but the result lands in the mother's ID pair and
        /// loadAnyaAdatok fills her fields.
        /// </summary>
        private void OnAnyaIDBrowse(object sender, ImageClickEventArgs e)
        {
            if (BrowseControlApaID.execute(sender, TextBoxInPairsAnyaID, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_UGYFEL, GyHivCommon.PK_UGYFEL, GyHivCommon.TABLE_UGYFEL, true)) { return; }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open)) { con.Open(); }
                loadAnyaAdatok(con);
            }
        }
        /// <summary>
        /// Same query as loadApaAdatok, keyed by the mother's client ID and writing to her three
        /// boxes.
        /// </summary>
        private void loadAnyaAdatok(SqlConnection con)
        {
            SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_PLUSALAP, TextBoxInPairsAnyaID.TextId,
                new FieldControlPeer( "SzulHelyIdo", TextBoxDBAnyaIDSzulh ),
                new FieldControlPeer( "AnyjaNeve", TextBoxDBAnyaAnyjaNeve ),
                new FieldControlPeer( "Allampolgarsag",TextBoxDBAnyaAllamp)
            );
        }
        private void OnKerTor(object sender, EventArgs e)
        {
            OnAnyaIDDelete(null, null);
            OnApaIDDelete(null, null);
        }
        protected void onPost(object sender, EventArgs e)
        {
            post();
        }
        /// <summary>
        /// Prepares the form for a new record: clears the base data and the parents, resets
        /// PanelEljarasAdatok and preselects the own organisation.
        /// </summary>
        protected void onNew(object sender, EventArgs e)
        {
            MyUgyAlapAdatok.resetControls();

            TextBoxInPairsAnyaID.resetData();
            TextBoxInPairsApaID.resetData();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open)) { con.Open(); }
                // The parent detail loads run after the ID reset, so they work with the cleared
                // IDs.
                loadApaAdatok(con);
                loadAnyaAdatok(con);
                resetControls();
                // When the lookup returns a non-empty value it becomes the default of both
                // authority dropdowns; otherwise the reset values stay.
                string gyamSzerv = SqlViews.getSajatSzervezetunk(con);
                if (!string.IsNullOrEmpty(gyamSzerv))
                {
                    DropDownListGyamHiv.SelectedValue = gyamSzerv;
                    DropDownListGondozasGyamHiv.SelectedValue = gyamSzerv;
                }
            }
            // A new record starts with the earlier-data panel shown; loadEllatas hides it only
            // when the record's type is "A".
            LabelCaptionChildID.Visible = PanelChildsPreviousData.Visible = true;
            EnablePanels();
            // The state dropdown is not user-editable here; BeforePost sets it to "L" when the
            // decision's final date is filled.
            MyUgyAlapAdatok.DropDownEljarasAllapot.Enabled = false;
            MyOrokbEngTobbTestver.NewControlData();
            MyOrokbEngTobbTestver.ControlsVisible = false;
        }
        /// <summary>
        /// Inserts a record in one connection: validation, optional request row, main row linked to
        /// it, session ID, closing updates, master post, then sibling cloning; on failure an
        /// orphaned request row is deleted.
        /// </summary>
        private void post()
        {
            // The chosen parent IDs are copied into the data-bound boxes before any SQL is built,
            // so the values read from those boxes match the browse selection.
            TextBoxDBAnyaID.Text = TextBoxInPairsAnyaID.TextId;
            TextBoxDBApaID.Text = TextBoxInPairsApaID.TextId;
            string ChildsPreviousDataID = TextBoxInPairsChildsPreviousDataID.TextId;
            string strPostKerelem;
            SqlParameter[] paramsKerelem = MyUgyAlapAdatok.saveKerelemSQL(out strPostKerelem);
            SqlParameter[] paramsEllatas = null;

            string postedID = "";
            string postedEllatasID = "";
            string strPostEllatas = "";
            string postWarnings = "";
            try
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    con.Open();
                    // A failed validation returns with no row written; BeforePost has already
                    // shown its message.
                    if (!BeforePost(con, null)) { return; }
                    if (strPostKerelem.Trim().Length > 0)
                    {
                        // The insert and "SELECT @@identity" run in one batch, so COLUMN1 is the
                        // identity produced by that insert on this connection.
                        postedID = DBFuncs.getValueFromSqlCon<decimal>(con, strPostKerelem + ";SELECT @@identity", paramsKerelem, "COLUMN1", false).ToString();
                    }
                    // For a request-only record the registration date is set equal to the filing
                    // date before the main row is built.
                    if (MyUgyAlapAdatok.CsakKerelem)
                    {
                        MyUgyAlapAdatok.NyilvDatum = MyUgyAlapAdatok.IktatasDatum;
                    }
                    TempTables.SqlData tData = MyUgyAlapAdatok.getTamogatasPlusData("GyHivOtthonTerTam");
                    // FelvetelID carries the record's own key (onEdit selects O.ID AS FelvetelID),
                    // so the insert leaves it out and lets the database assign it.
                    tData.@remove("FelvetelID");
                    TempTables.SqlData tDataDomainem = tData.union(getTamogatas());
                    paramsEllatas = tDataDomainem.Par.ToArray();
                    strPostEllatas = tDataDomainem.getSQLInsert("GyhivOrokbefogadas");
                    if (postedID.Length > 0)
                    {
                        // Adds the request link by text editing: "INSERT ... (A,B) VALUES
                        // (@A,@B);" with postedID 57 becomes "(A,B,KerelemID) VALUES (@A,@B,57);";
                        // it depends on the generated SQL containing ") VALUES" and ");".
                        strPostEllatas = strPostEllatas.Replace(") VALUES", ",KerelemID) VALUES").Replace(");", "," + postedID + ");");
                    }
                    postedEllatasID = DBFuncs.getValueFromSqlCon<decimal>(con, strPostEllatas + ";SELECT @@identity", paramsEllatas, "COLUMN1", false).ToString();
                    // The new ID is stored under SESSION_POSTEDNEWID in the session before the
                    // master control's post steps run.
                    Session[WinIKSZ.SESSION_POSTEDNEWID] = postedEllatasID;

                    MyMasterControl.setPostData(con);
                    // The closing updates run before MyMasterControl.Post; their warning text is
                    // appended to the page message after the post.
                    postWarnings = postAfter(con);
                    MyMasterControl.Post(con,false);

                    ButtonPost_Click();
                    MyMasterPage.setLBLMessage(MyMasterPage.getLBLMessage().Text + postWarnings);
                    // Sibling data is cloned only when the sibling control holds clients;
                    // int.Parse of an empty earlier-data ID throws, which lands in the catch
                    // below.
                    if (MyOrokbEngTobbTestver.hasUgyfel) { MyOrokbEngTobbTestver.cloneAllUgyfel(con,int.Parse(MyMasterControl.getPostedNewID()), int.Parse(ChildsPreviousDataID)); MyMasterControl.refresh(); }
                }
            }
            catch (Exception ex)
            {
                // Compensating step: if the request row was inserted but the main row was not, the
                // request row is deleted so it is not left unlinked; errors of this cleanup are
                // ignored.
                if (!string.IsNullOrEmpty(postedID) && string.IsNullOrEmpty(postedEllatasID))
                {
                    try { DBFuncs.execSql(string.Format("DELETE GyHivKerelemMain WHERE ID={0}",postedID), null); } catch (Exception) { }
                }
                // For non-admin users the exception stops here, and a failure message is shown
                // instead.
                if (MyMasterPage.IsAdmin) { throw ex; }
                MyMasterPage.setLBLMessage("A mentés sikertelen");
            }
        }
        /// <summary>
        /// Lets the master control load the selected row into PanelAdatok, then clears the sibling
        /// control's data; onEdit runs next.
        /// </summary>
        private void onSelect(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open)) { con.Open(); }
                MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok });
            }
            MyOrokbEngTobbTestver.NewControlData();
        }
        protected void onUpdate(object sender, EventArgs e)
        {
            this.update();
        }
        /// <summary>
        /// Builds one SQL batch: detach the request, write the request, relink it, then update the
        /// main row unless only the request is kept.
        /// </summary>
        private void update()
        {
            TextBoxDBAnyaID.Text = TextBoxInPairsAnyaID.TextId;
            TextBoxDBApaID.Text = TextBoxInPairsApaID.TextId;
            string strPostKerelem;
            SqlParameter[] paramsKerelem = MyUgyAlapAdatok.saveKerelemSQL(out strPostKerelem);
            // KerelemID is first set to null, then the request statements follow, so the main row
            // never points at a request while it is being rewritten.
            string strEllPost = "UPDATE GyhivOrokbefogadas SET KerelemID=null WHERE ID=@OrokbefogadasID;" + strPostKerelem;
            if (paramsKerelem != null && paramsKerelem.Length != 0)
            {
                // Only when saveKerelemSQL returned parameters; @@identity then yields the last
                // identity value produced on the connection by the request statement.
                strEllPost += "UPDATE GyhivOrokbefogadas SET KerelemID=@@identity WHERE ID=@OrokbefogadasID;";
            }
            // The record key comes from FelvetelID; a null key becomes DBNull, and then the WHERE
            // clauses match no row.
            SqlParameter paramOrokbefogadasID = new SqlParameter("@OrokbefogadasID", (object)MyUgyAlapAdatok.FelvetelID ?? DBNull.Value);
            // With no request parameters the array holds only @OrokbefogadasID.
            paramsKerelem = paramsKerelem != null ? paramsKerelem.Concat(new SqlParameter[] { paramOrokbefogadasID }).ToArray() : new SqlParameter[] { paramOrokbefogadasID };
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open)) { con.Open(); }
                // The record's own ID is passed to BeforePost; a failed check returns before the
                // batch runs.
                if (!BeforePost(con, MyUgyAlapAdatok.FelvetelID)) { return; }
                // For a request-only record the main row's fields are not updated, only its
                // request link.
                if (!MyUgyAlapAdatok.CsakKerelem)
                {
                    TempTables.SqlData tData = MyUgyAlapAdatok.getTamogatasPlusData("GyHivOtthonTerTam");
                    TempTables.SqlData tDataDomainem = tData.union(getTamogatas());
                    // FelvetelID is dropped from the SET list because it is passed separately as
                    // the WHERE value of getSQLUpdate.
                    tDataDomainem.@remove("FelvetelID");
                    strEllPost += tDataDomainem.getSQLUpdate("GyhivOrokbefogadas", "ID", MyUgyAlapAdatok.FelvetelID);
                    // Union drops duplicates by SqlParameter's default equality, which is
                    // reference equality, so only identical instances collapse.
                    paramsKerelem = paramsKerelem != null ? paramsKerelem.Union<SqlParameter>(tDataDomainem.Par).ToArray<SqlParameter>() : tDataDomainem.Par.ToArray<SqlParameter>();
                }
                if (strEllPost.Trim().Length > 0)
                {
                    try
                    {
                        // The whole batch runs as a single command text on the open connection.
                        DBFuncs.execSqlcon(con, strEllPost, paramsKerelem, System.Data.CommandType.Text, MyMasterPage.TextAdmin);
                        MyMasterControl.setEditData(con);
                        MyMasterControl.Edit(false,null,true);
                        ButtonPost_Click();
                    }
                    catch (Exception ex2)
                    {
                        if (MyMasterPage.IsAdmin)
                        {
                            throw ex2;
                        }
                        else
                        {
                            MyMasterPage.setLBLMessage("A mentés sikertelen");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Attached to the post, edit and filter-clear buttons; all three only reset the two filter
        /// dropdowns.
        /// </summary>
        private void ButtonFindDelete_Click(object sender, ImageClickEventArgs e)
        {
            ButtonDelete_Click();
        }
        private void ButtonDelete_Click()
        {
            DropDownListAllapotFeltetel.SelectedIndex = 0;
            DropDownListElrendelesTipusFeltetel.SelectedIndex = 0;
        }
        /// <summary>
        /// Reverses the closing done by postAfter for decision "0": the earlier client is
        /// reactivated with its inactive date and end reason cleared, and the registry row's Lezart
        /// is emptied; for other values nothing runs.
        /// </summary>
        protected void onDelete(object sender, EventArgs e)
        {
            try
            {
                string strSQL = "";
                if (DropDownListDBDontes.SelectedValue.Equals("0"))
                {
                    strSQL = @"UPDATE SzeUgyfel SET Aktiv=1,InaktivDatum=null,MegszunesJogcim=null WHERE UgyfelID=@UgyfelID;UPDATE GyHivOrokbefGyerOrokbefNyilvMain SET Lezart=null WHERE ID=@ID;";
                    // @UgyfelID comes from the Copy box (client ID) and @ID from the pair box
                    // (registry row ID), as refreshPreviousChild stores them.
                    DBFuncs.execSql(strSQL, new SqlParameter[] {
                        new SqlParameter("@UgyfelID", (object)TextBoxInPairsChildsPreviousDataIDCopy.TextId ?? DBNull.Value),
                        new SqlParameter("@ID", (object)TextBoxInPairsChildsPreviousDataID.TextId ?? DBNull.Value) });
                }
            }
            catch (Exception ex)
            {
                // The database message is added only for admins; others see just the fixed failure
                // text, appended to the existing message.
                string hibaJelzes = MyMasterPage.IsAdmin ? ex.Message : "";
                MyMasterPage.setLBLMessage(MyMasterPage.getLBLMessage().Text + "Lezárás feloldása nem sikerült! " + hibaJelzes);
            }
        }

        /// <summary>
        /// Two-click pattern: in browse mode it narrows the list, opens the registry popup and
        /// locks the panel; on the next click it unlocks, pops the selected ID from the session and
        /// fills the fields.
        /// </summary>
        protected void BTNChildsPreviousDataBrowse_Click(object sender, EventArgs e)
        {
            if (this.MyMasterPage == null || this == null) { return; }
            else if (BrowseControlChildsPreviousDataBrowse.isBrowseMode(sender, null))
            {
                WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(this, TextBoxInPairsChildsPreviousDataID, "Q.ID");
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/GyamHivatal/OrokbefoNyil.aspx?MODAL=1&PARS_TIPUSID=O", 1000, 670);
                BrowseControlChildsPreviousDataBrowse.setBrowseModeAll(sender, this.PanelAdatok, MyMasterControl.getPanelBTN(), false);
            }
            else
            {
                BrowseControlChildsPreviousDataBrowse.setBrowseModeAll(sender, this.PanelAdatok, MyMasterControl.getPanelBTN(), true);
                // The selected ID is stored in the session under a key derived from the table
                // name; pop removes it, so it is used once.
                if (!SessionFunctions.isSelectedIDNull(this.Page, WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("GyHivOrokbefGyerOrokbefNyilvMain")))
                {
                    string selectedid = SessionFunctions.popSelectedID(this.Page, WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("GyHivOrokbefGyerOrokbefNyilvMain"));
                    refreshPreviousChild(selectedid);
                    // Sibling data is filled only while the post button is visible; both IDs are
                    // parsed with int.Parse, which throws on empty text.
                    if (MyMasterControl.getPostButton().Visible) {
                        using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                        {
                            con.Open();
                            MyOrokbEngTobbTestver.fillControlsByID(con, int.Parse(TextBoxInPairsChildsPreviousDataIDCopy.TextId), int.Parse(TextBoxInPairsChildsPreviousDataID.TextId));
                            MyOrokbEngTobbTestver.putControls();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same two-click flow for the child, listing clients and keeping the chosen client ID.
        /// </summary>
        protected void BTNChildBrowse_Click(object sender, EventArgs e)
        {
            if (this.MyMasterPage == null || this == null) { return; }
            else if (BrowseControlChildBrowse.isBrowseMode(sender, null))
            {
                WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(this, TextBoxInPairsChildID, "u.ugyfelid");
                PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1", 1000, 670);
                BrowseControlChildBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), false);
            }
            else
            {
                BrowseControlChildBrowse.setBrowseModeAll(sender, this.PanelAdatok, MyMasterControl.getPanelBTN(), true);
                if (!SessionFunctions.isSelectedIDNull(this.Page, WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel")))
                {
                    string selectedid = SessionFunctions.popSelectedID(this.Page, WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel"));
                    refreshChild(selectedid);
                }
            }
        }
        /// <summary>
        /// Same two-click flow for the receiving persons, listing pre-adoption records;
        /// refreshNewParents fills both persons from the chosen record.
        /// </summary>
        protected void BTNNewParentsBrowse_Click(object sender, EventArgs e)
        {
            if (this.MyMasterPage == null || this == null) { return; }
            else if (BrowseControlNewParentsBrowse.isBrowseMode(sender, null))
            {
                WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(this, TextBoxInPairsUgyfelID, "F.ID");
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/GyamHivatal/EllatasOrokbefogadasElott.aspx?MODAL=1&PARS_TIPUSID=F", 1000, 670);
                BrowseControlNewParentsBrowse.setBrowseModeAll(sender, this.PanelAdatok, MyMasterControl.getPanelBTN(), false);
            }
            else
            {
                BrowseControlNewParentsBrowse.setBrowseModeAll(sender, this.PanelAdatok, MyMasterControl.getPanelBTN(), true);
                if (!SessionFunctions.isSelectedIDNull(this.Page, WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("GyhivOrokbefogadasElott")))
                {
                    string selectedid = SessionFunctions.popSelectedID(this.Page, WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("GyhivOrokbefogadasElott"));
                    refreshNewParents(selectedid);
                }
            }
        }
        /// <summary>
        /// Narrows the authority list to the current dropdown value and lets the browse control
        /// handle the popup, dropdown and data source.
        /// </summary>
        private void BTNGyHivBrowse_Click(object sender, ImageClickEventArgs e)
        {
            WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(this, DropDownListGyamHiv, GyHivCommon.PK_JOGISZ);
            BrowseControlGyamHivBrowse.browseWindow(this, sender, GyHivCommon.PAGE_GYAMHAT, PanelAdatok,
                GyHivCommon.TABLE_JOGISZ, DropDownListGyamHiv, dsGyamHiv, null, MyMasterControl.getPanelBTN());
        }
        /// <summary>
        /// Same as BTNGyHivBrowse_Click for the care decision's authority dropdown and its own data
        /// source.
        /// </summary>
        private void BTNGondozasGyHivBrowse_Click(object sender, ImageClickEventArgs e)
        {
            WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(this, DropDownListGondozasGyamHiv, GyHivCommon.PK_JOGISZ);
            BrowseControlGondozasGyamHivBrowse.browseWindow(this, sender, GyHivCommon.PAGE_GYAMHAT, PanelAdatok,
                GyHivCommon.TABLE_JOGISZ, DropDownListGondozasGyamHiv, dsGondozasGyamHiv, null, MyMasterControl.getPanelBTN());
        }
        /// <summary>
        /// With no representative type chosen the second item is forced; the popup filter then
        /// follows the type: "C" sends PARS_TIPUSID=F, "D" sends A, others send none.
        /// </summary>
        protected void BTNKepviseloBrowse_Click(object sender, EventArgs e)
        {
            if (this.MyMasterPage == null || this == null) { return; }
            else
            {
                if (DropDownListDBKepvTip.SelectedIndex == 0)
                {
                    DropDownListDBKepvTip.SelectedIndex = 1;
                }
                if (BrowseControlTorvKepvBrowse.isBrowseMode(sender, null))
                {
                    WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(this, TextBoxInPairsTorvKepv, "u.ugyfelid");
                    if (DropDownListDBKepvTip.SelectedValue.Equals("C"))
                    {
                        PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=F&MODAL=1", 1000, 670);
                    }
                    else if (DropDownListDBKepvTip.SelectedValue.Equals("D"))
                    {
                        PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=A&MODAL=1", 1000, 670);
                    }
                    else
                    {
                        PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1", 1000, 670);
                    }
                    BrowseControlTorvKepvBrowse.setBrowseModeAll(sender, this.PanelAdatok, MyMasterControl.getPanelBTN(), false);
                }
                else
                {
                    BrowseControlTorvKepvBrowse.setBrowseModeAll(sender, this.PanelAdatok, MyMasterControl.getPanelBTN(), true);
                    if (!SessionFunctions.isSelectedIDNull(this.Page, WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel")))
                    {
                        string selectedid = SessionFunctions.popSelectedID(this.Page, WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel"));
                        // Unlike the other browses, the representative sets its ID and loads its
                        // display text straight through the pair control.
                        TextBoxInPairsTorvKepv.TextId = selectedid;
                        TextBoxInPairsTorvKepv.loadData(selectedid);
                    }
                }
            }
        }
        /// <summary>
        /// Loads a registry row and its client, returning silently on an empty ID or no row; an
        /// open connection may be passed, otherwise DBFuncs uses its own.
        /// </summary>
        private void refreshPreviousChild(string selectedid, SqlConnection con = null)
        {
            if (string.IsNullOrEmpty(selectedid)) { return; }
            // Addresses are joined per part with '+', so one NULL part makes the whole address '';
            // the literal 'Magyar állampolgár' is removed from the residence title before
            // dbo.VesszovelOsszerak combines it with the citizenship.
            string sqlStrg = " SELECT TOP 1 U.UgyfelID, ISNULL(U.Vez_Nev+' '+U.Uto_Nev,'') AS Neve, ISNULL(dbo.LongYearMonthDay2(U.SzulIdo),'') AS SzulIdo, ISNULL(S.TelepulesNev,'') AS SzulHely, ISNULL(U.AnyjaNeve,'') AS AnyjaNeve, dbo.VesszovelOsszerak(A.MEGNEVEZES, replace( isnull(ltrim(rtrim(MT.MEGNEVEZES)),'') , 'Magyar állampolgár','')  ) Allampolgarsag, ISNULL( CT1.IrSzam+' '+CT1.TelepulesNev+' '+CU1.UtcaNev+' '+UC1.Hazszam , '') AllandoCim, ISNULL( CT2.IrSzam+' '+CT2.TelepulesNev+' '+CU2.UtcaNev+' '+UC2.Hazszam , '') THely FROM GyHivOrokbefGyerOrokbefNyilvMain O LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=O.UgyfelID LEFT OUTER JOIN CimTelepules S ON (S.TelepulesID = U.SzulHely) LEFT OUTER JOIN SzeAllampolgarsag A ON (A.ID = U.AllampolgarsagID) LEFT OUTER JOIN SzeMoTartozkodasJogcim MT ON (MT.ID = U.MoTartozkodasJogcimID) LEFT OUTER JOIN SzeUgyfelCim UC1 ON (UC1.UgyfelID = U.UgyfelID and UC1.CimTipusID = 1) LEFT OUTER JOIN CimTelepules CT1 ON (CT1.TelepulesID = UC1.TelepulesID) LEFT OUTER JOIN CimUtca CU1 ON (CU1.UtcaID = UC1.UtcaID) LEFT OUTER JOIN SzeUgyfelCim UC2 ON (UC2.UgyfelID = U.UgyfelID and UC2.CimTipusID = 2) LEFT OUTER JOIN CimTelepules CT2 ON (CT2.TelepulesID = UC2.TelepulesID) LEFT OUTER JOIN CimUtca CU2 ON (CU2.UtcaID = UC2.UtcaID) WHERE O.ID=@ID ";
            DataRowCollection rows;
            if (con == null)
            {
                rows = DBFuncs.getValueFromSql<DataRowCollection>(sqlStrg, new SqlParameter[] { new SqlParameter("@ID", selectedid) });
                if (rows == null || rows.Count == 0) { return; }
            }
            else
            {
                rows = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlStrg, new SqlParameter[] { new SqlParameter("@ID", selectedid) });
                if (rows == null || rows.Count == 0) { return; }
            }
            // The pair box keeps the registry row ID and the Copy box the client ID; both show the
            // same name, and onDelete and lezarRegiGyermek rely on this split.
            TextBoxInPairsChildsPreviousDataID.TextId = selectedid;
            TextBoxInPairsChildsPreviousDataIDCopy.TextId = rows[0]["UgyfelID"].ToString();
            ((TextBox)TextBoxInPairsChildsPreviousDataID).Text = ((TextBox)TextBoxInPairsChildsPreviousDataIDCopy).Text = rows[0]["Neve"].ToString();
            ((TextBox)TextBoxDBChildsPreviousDataAnyjaNeve).Text = rows[0]["AnyjaNeve"].ToString();
            ((TextBox)TextBoxDBChildsPreviousDataLakohely).Text = rows[0]["AllandoCim"].ToString();
            ((TextBox)TextBoxDBChildsPreviousDataTartHely).Text = rows[0]["THely"].ToString();
            ((TextBox)TextBoxDBChildsPreviousDataAllam).Text = rows[0]["Allampolgarsag"].ToString();
        }
        /// <summary>
        /// The client ID is parsed first because it is put into SQL_UGYFEL_ADATOK_2 by
        /// string.Format; a value such as "12a" returns with nothing changed.
        /// </summary>
        private void refreshChild(string UgyfelID, SqlConnection con = null)
        {
            if (string.IsNullOrEmpty(UgyfelID)) { return; }
            int ugyfelIdNum;
            if (!int.TryParse(UgyfelID, out ugyfelIdNum)) { return; }
            DataRowCollection rows;
            if (con == null)
            {
                rows = DBFuncs.getValueFromSql<DataRowCollection>(string.Format(SqlViews.SQL_UGYFEL_ADATOK_2, ugyfelIdNum), null);
                if (rows == null || rows.Count == 0) { return; }
            }
            else
            {
                rows = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, string.Format(SqlViews.SQL_UGYFEL_ADATOK_2, ugyfelIdNum), null);
                if (rows == null || rows.Count == 0) { return; }
            }
            // Birth data is shown as "place, date", for example "Pécs, 2015. március 3." style
            // text from the query's two columns.
            TextBoxInPairsChildID.TextId = UgyfelID;
            ((TextBox)TextBoxInPairsChildID).Text = rows[0]["Neve"].ToString();
            ((TextBox)TextBoxDBChildSzulIdo).Text = rows[0]["SzulHely"].ToString() + ", " + rows[0]["SzulIdo"].ToString();
            ((TextBox)TextBoxDBChildAnyjaNeve).Text = rows[0]["AnyjaNeve"].ToString();
        }
        /// <summary>
        /// Loads a pre-adoption record with its first person (U) and second person (U2); the THely
        /// address is taken from the second person, because UC2 joins on U2.
        /// </summary>
        private void refreshNewParents(string selectedid, SqlConnection con = null)
        {
            if (string.IsNullOrEmpty(selectedid)) { return; }
            string sqlStrg = " SELECT TOP 1 U.UgyfelID, ISNULL(U.Vez_Nev+' '+U.Uto_Nev,'') AS Neve, ISNULL(dbo.LongYearMonthDay2(U.SzulIdo),'') AS SzulIdo, ISNULL(S.TelepulesNev,'') AS SzulHely, ISNULL(U.AnyjaNeve,'') AS AnyjaNeve, dbo.VesszovelOsszerak(A.MEGNEVEZES, replace( isnull(ltrim(rtrim(MT.MEGNEVEZES)),'') , 'Magyar állampolgár','')  ) Allampolgarsag, ISNULL( CT1.IrSzam+' '+CT1.TelepulesNev+' '+CU1.UtcaNev+' '+UC1.Hazszam , '') AllandoCim, ISNULL( CT2.IrSzam+' '+CT2.TelepulesNev+' '+CU2.UtcaNev+' '+UC2.Hazszam , '') THely, ISNULL(U2.Vez_Nev+' '+U2.Uto_Nev,'') AS Neve2,UgyfelAllapot, ISNULL(dbo.LongYearMonthDay2(U2.SzulIdo),'') AS SzulIdo2, ISNULL(S2.TelepulesNev,'') AS SzulHely2, ISNULL(U2.AnyjaNeve,'') AS AnyjaNeve2, dbo.VesszovelOsszerak(A2.MEGNEVEZES, replace( isnull(ltrim(rtrim(MT2.MEGNEVEZES)),'') , 'Magyar állampolgár','')  ) Allampolgarsag2 FROM GyhivOrokbefogadasElott O LEFT OUTER JOIN SzeUgyfel U ON U.UgyfelID=O.UgyfelID LEFT OUTER JOIN CimTelepules S ON (S.TelepulesID = U.SzulHely) LEFT OUTER JOIN SzeAllampolgarsag A ON (A.ID = U.AllampolgarsagID) LEFT OUTER JOIN SzeMoTartozkodasJogcim MT ON (MT.ID = U.MoTartozkodasJogcimID) LEFT OUTER JOIN SzeUgyfel U2 ON U2.UgyfelID=O.UgyfelTarsID LEFT OUTER JOIN CimTelepules S2 ON (S2.TelepulesID = U2.SzulHely) LEFT OUTER JOIN SzeAllampolgarsag A2 ON (A2.ID = U2.AllampolgarsagID) LEFT OUTER JOIN SzeMoTartozkodasJogcim MT2 ON (MT2.ID = U2.MoTartozkodasJogcimID) LEFT OUTER JOIN SzeUgyfelCim UC1 ON (UC1.UgyfelID = U.UgyfelID and UC1.CimTipusID = 1) LEFT OUTER JOIN CimTelepules CT1 ON (CT1.TelepulesID = UC1.TelepulesID) LEFT OUTER JOIN CimUtca CU1 ON (CU1.UtcaID = UC1.UtcaID) LEFT OUTER JOIN SzeUgyfelCim UC2 ON (UC2.UgyfelID = U2.UgyfelID and UC2.CimTipusID = 2) LEFT OUTER JOIN CimTelepules CT2 ON (CT2.TelepulesID = UC2.TelepulesID) LEFT OUTER JOIN CimUtca CU2 ON (CU2.UtcaID = UC2.UtcaID) WHERE O.ID=@ID ";
            DataRowCollection rows;
            if (con == null)
            {
                rows = DBFuncs.getValueFromSql<DataRowCollection>(sqlStrg, new SqlParameter[] { new SqlParameter("@ID", selectedid) });
                if (rows == null || rows.Count == 0) { return; }
            }
            else
            {
                rows = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlStrg, new SqlParameter[] { new SqlParameter("@ID", selectedid) });
                if (rows == null || rows.Count == 0) { return; }
            }
            // The record ID goes into the first pair box and the first person's client ID into
            // TextBoxInPairsSzulo1; both show the first person's name.
            TextBoxInPairsUgyfelID.TextId = selectedid;
            TextBoxInPairsSzulo1.TextId = rows[0]["UgyfelID"].ToString();
            ((TextBox)TextBoxInPairsUgyfelID).Text = ((TextBox)TextBoxInPairsSzulo1).Text = rows[0]["Neve"].ToString();
            ((TextBox)TextBoxDBSzulIdo).Text = rows[0]["SzulHely"].ToString() + ", " + rows[0]["SzulIdo"].ToString();
            ((TextBox)TextBoxDBAnyjaNeve).Text = rows[0]["AnyjaNeve"].ToString();
            ((TextBox)TextBoxDBLakohely).Text = rows[0]["AllandoCim"].ToString();
            ((TextBox)TextBoxDBTartHely).Text = rows[0]["THely"].ToString();
            ((TextBox)TextBoxDBAllam).Text = rows[0]["Allampolgarsag"].ToString();
            // The record's UgyfelAllapot column selects the matching item of
            // DropDownListUgyfelAllapot.
            TempTables.setControl(null, rows[0], "UgyfelAllapot", DropDownListUgyfelAllapot,true);

            // The second person's box also gets the selected record's ID as TextId and is filled
            // from the Neve2, SzulHely2, SzulIdo2, AnyjaNeve2 and Allampolgarsag2 columns.
            TextBoxInPairsUgyfelTarsID.TextId = selectedid;
            ((TextBox)TextBoxInPairsUgyfelTarsID).Text = rows[0]["Neve2"].ToString();
            ((TextBox)TextBoxDBSzulIdoG).Text = rows[0]["SzulHely2"].ToString() + ", " + rows[0]["SzulIdo2"].ToString();
            ((TextBox)TextBoxDBAnyjaNeveG).Text = rows[0]["AnyjaNeve2"].ToString();
            ((TextBox)TextBoxDBAllamG).Text = rows[0]["Allampolgarsag2"].ToString();
        }
        /// <summary>
        /// Reloads display text for one person from the ID already in its box: 0 child, 1 earlier
        /// child data, 2 first person, 3 second person, any other value the representative.
        /// </summary>
        private void refresh(int person, SqlConnection con = null)
        {
            string selectedid = null;
            if (person == 0)
            {
                selectedid = TextBoxInPairsChildID.TextId;
            }
            else if (person == 1)
            {
                selectedid = TextBoxInPairsChildsPreviousDataIDCopy.TextId;
            }
            else if (person == 2)
            {
                selectedid = TextBoxInPairsSzulo1.TextId;
            }
            else if (person == 3)
            {
                selectedid = TextBoxInPairsUgyfelTarsID.TextId;
            }
            else
            {
                selectedid = TextBoxInPairsTorvKepv.TextId;
            }
            // An empty ID stops here, and a non-numeric one at the next check; for example
            // refresh(2) with Szulo1 empty leaves the first person's boxes unchanged.
            if (selectedid.Equals(string.Empty)) { return; }
            int selectedIdNum;
            if (!int.TryParse(selectedid, out selectedIdNum)) { return; }
            DataRowCollection rows;
            if (con == null)
            {
                rows = DBFuncs.getValueFromSql<DataRowCollection>(string.Format(SqlViews.SQL_UGYFEL_ADATOK_2, selectedIdNum), null);
                if (rows == null || rows.Count == 0) { return; }
            }
            else
            {
                rows = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, string.Format(SqlViews.SQL_UGYFEL_ADATOK_2, selectedIdNum), null);
                if (rows == null || rows.Count == 0) { return; }
            }
            // Only the visible text is written; the IDs set by the caller stay as they were.
            if (person == 0)
            {
                ((TextBox)TextBoxInPairsChildID).Text = rows[0]["Neve"].ToString();
                ((TextBox)TextBoxDBChildSzulIdo).Text = rows[0]["SzulHely"].ToString() + ", " + rows[0]["SzulIdo"].ToString();
                ((TextBox)TextBoxDBChildAnyjaNeve).Text = rows[0]["AnyjaNeve"].ToString();
            }
            else if (person == 1)
            {

                ((TextBox)TextBoxInPairsChildsPreviousDataID).Text= ((TextBox)TextBoxInPairsChildsPreviousDataIDCopy).Text = rows[0]["Neve"].ToString();
                ((TextBox)TextBoxDBChildsPreviousDataAnyjaNeve).Text = rows[0]["AnyjaNeve"].ToString();
                ((TextBox)TextBoxDBChildsPreviousDataLakohely).Text = rows[0]["AllandoCim"].ToString();
                ((TextBox)TextBoxDBChildsPreviousDataTartHely).Text = rows[0]["THely"].ToString();
                ((TextBox)TextBoxDBChildsPreviousDataAllam).Text = rows[0]["Allampolgarsag"].ToString();
            }
            else if (person == 2)
            {
                ((TextBox)TextBoxInPairsSzulo1).Text = ((TextBox)TextBoxInPairsUgyfelID).Text = rows[0]["Neve"].ToString();
                ((TextBox)TextBoxDBSzulIdo).Text = rows[0]["SzulHely"].ToString() + ", " + rows[0]["SzulIdo"].ToString();
                ((TextBox)TextBoxDBAnyjaNeve).Text = rows[0]["AnyjaNeve"].ToString();
                ((TextBox)TextBoxDBLakohely).Text = rows[0]["AllandoCim"].ToString();
                ((TextBox)TextBoxDBTartHely).Text = rows[0]["THely"].ToString();
                ((TextBox)TextBoxDBAllam).Text = rows[0]["Allampolgarsag"].ToString();
            }
            else if (person == 3)
            {
                ((TextBox)TextBoxInPairsUgyfelTarsID).Text = rows[0]["Neve"].ToString();
                ((TextBox)TextBoxDBSzulIdoG).Text = rows[0]["SzulHely"].ToString() + ", " + rows[0]["SzulIdo"].ToString();
                ((TextBox)TextBoxDBAnyjaNeveG).Text = rows[0]["AnyjaNeve"].ToString();
                ((TextBox)TextBoxDBAllamG).Text = rows[0]["Allampolgarsag"].ToString();
            }
            else
            {
                ((TextBox)TextBoxInPairsTorvKepv).Text = rows[0]["Neve"].ToString();
            }
        }
        /// <summary>
        /// Fills the form from row 0 of onEdit's table: each ID is stored in its box first, then
        /// refresh reloads that person's display text.
        /// </summary>
        private bool loadEllatas(DataTable dt)
        {
            defaultValue(false);
            DataRow dr = dt.Rows[0];
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // ElrendelesTip is read first because the type decides below whether the
                // earlier-child-data panel is shown.
                TempTables.setControl(null, dt.Rows[0], "ElrendelesTip", DropDownOrokbefJellege,true);
                TempTables.setControl(null, dt.Rows[0], "ElrendelesElottiStatusz", DropDownListDBOrokbefElottiStatusz,true);

                TextBoxInPairsChildID.TextId = dt.Rows[0]["UgyfelID"].ToString();
                refresh(0, con);
                // Every type other than "A" shows earlier child data, taking the registry ID from
                // OrokbefogadhatoID and the client ID from GyermekOldID.
                if (!DropDownOrokbefJellege.SelectedValue.Equals("A"))
                {
                    LabelCaptionChildID.Visible = PanelChildsPreviousData.Visible =true;
                    TextBoxInPairsChildsPreviousDataID.TextId = dt.Rows[0]["OrokbefogadhatoID"].ToString();
                    TextBoxInPairsChildsPreviousDataIDCopy.TextId = dt.Rows[0]["GyermekOldID"].ToString();
                    refresh(1, con);
                }
                else
                {
                    LabelCaptionChildID.Visible = PanelChildsPreviousData.Visible = false;
                }
                // The first person's box gets the pre-adoption record ID, while Szulo1 and
                // UgyfelTarsID get the two client IDs that refresh uses.
                TextBoxInPairsUgyfelID.TextId = dt.Rows[0]["OrokbefogadasraAlkalmasID"].ToString();
                TextBoxInPairsSzulo1.TextId = dt.Rows[0]["SzuloAID"].ToString();
                refresh(2, con);
                TextBoxInPairsUgyfelTarsID.TextId = dt.Rows[0]["SzuloBID"].ToString();
                refresh(3, con);
                TextBoxDBHatarozatSzam.Text = dt.Rows[0]["HatSzam"].ToString();
                TextBoxHatTartalma.Text = dt.Rows[0]["HatTartalma"].ToString();
                TempTables.setControl(null, dt.Rows[0], "HatTipus", DropDownListHatTipus, true);
                TempTables.setControl(null, dt.Rows[0], "HatJogiSzemelyID", DropDownListGyamHiv, true);
                TempTables.setControl(null, dt.Rows[0], "HatKelte", InputDateHatKelte,true);
                TempTables.setControl(null, dt.Rows[0], "HatJogero", InputDateHatJogero,true);
                TextBoxDBGondozasHatarozatSzam.Text = dt.Rows[0]["GondozasbaHelyezesHatSzam"].ToString();
                TempTables.setControl(null, dt.Rows[0], "GondozasbaHelyezesHatJogiSzemelyID", DropDownListGondozasGyamHiv, true);
                TempTables.setControl(null, dt.Rows[0], "GondozasbaHelyezesHatKelte", InputDateGondozasHatarozatKelte,true);
                TempTables.setControl(null, dt.Rows[0], "GondozasbaHelyezesHatJogero", InputDateGondozasHatarozatJogeros,true);
                TempTables.setControl(null, dt.Rows[0], "GondozasbaHelyezesKezdete", InputDateGondozasKezdete,true);
                TempTables.setControl(null, dt.Rows[0], "KepviseloTip", DropDownListDBKepvTip,true);
                TextBoxInPairsTorvKepv.TextId = dt.Rows[0]["KepviseloID"].ToString();
                refresh(4, con);
                TempTables.setControl(null, dt.Rows[0], "Dontes",DropDownListDBDontes,true);
                // AnyaID and ApaID pass through the data-bound boxes into the pair controls before
                // the mother's and father's details are loaded.
                TempTables.setControl(null, dt.Rows[0], "AnyaID", TextBoxDBAnyaID,true);
                TempTables.setControl(null, dt.Rows[0], "ApaID", TextBoxDBApaID,true);
                TextBoxInPairsAnyaID.loadDataNullable(TextBoxDBAnyaID.Text);
                TextBoxInPairsApaID.loadDataNullable(TextBoxDBApaID.Text);
                loadApaAdatok(con);
                loadAnyaAdatok(con);

                TempTables.setControl(null, dt.Rows[0], "UgyfelAllapot", DropDownListUgyfelAllapot, true);
            }
            return true;
        }
        /// <summary>
        /// Enables first so a list saved earlier is restored before a new one replaces it;
        /// otherwise those controls would stay disabled. A closed record gets no exceptions and is
        /// marked closed.
        /// </summary>
        private void DisablePanels()
        {
            EnablePanels();
            ViewState[Constants.VIEWS_CTRLSET] = Control_Functions.DisabledDataPanels(panels, true, MyUgyAlapAdatok.Lezarva ? null : dontClosedControls);
            if (MyUgyAlapAdatok.Lezarva) { MyMasterControl.setLezartRec(); }
        }
        /// <summary>
        /// No-op when nothing is stored; after restoring, the stored list is cleared so a second
        /// call does nothing.
        /// </summary>
        private void EnablePanels()
        {
            if (ViewState[Constants.VIEWS_CTRLSET] == null) { return; }
            Control_Functions.EnabledDataPanels((System.Collections.Generic.List<string>)ViewState[Constants.VIEWS_CTRLSET], panels, true, MyUgyAlapAdatok.Lezarva ? null : dontClosedControls);
            ViewState[Constants.VIEWS_CTRLSET] = null;
        }
        /// <summary>
        /// Cancel and back both unlock the panels and reset the sibling control's data.
        /// </summary>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            EnablePanels();
            MyOrokbEngTobbTestver.NewControlData();
        }
        /// <summary>
        /// Sets the recording user to the current user.
        /// </summary>
        private void defaultValue(bool new_mode = true)
        {
            TextBoxDBRogzitoIDA.Text = MyMasterPage.getUser();
        }
        /// <summary>
        /// Resets every control inside PanelEljarasAdatok recursively, then fills the defaults; it
        /// always returns true.
        /// </summary>
        private bool resetControls()
        {
            Classes.Controls_Muveletek.ControlDefaultRecursive(PanelEljarasAdatok, 1);
            defaultValue();
            return true;
        }
        /// <summary>
        /// Collects the field values of the controls in PanelEljarasAdatok for GyhivOrokbefogadas;
        /// post and update merge it with the base data.
        /// </summary>
        private TempTables.SqlData getTamogatas()
        {
            TempTables.SqlData tData = TempTables.SqlData.dataGenerateRecursive(PanelEljarasAdatok, "GyhivOrokbefogadas", null);
            return tData;
        }
        /// <summary>
        /// Maps the state filter "1" to an open-state condition, "2" and "3" to Dontes 0 and 1, and
        /// adds a type condition for A to D, joined by " AND ".
        /// </summary>
        private string plusWhere()
        {
            string retval = "";
            if (DropDownListAllapotFeltetel.SelectedValue.Equals("1"))
            {
                retval += "EljarasAllapot!='L'";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("2"))
            {
                retval += "Dontes=0";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("3"))
            {
                retval += "Dontes=1";
            }
            if (DropDownListElrendelesTipusFeltetel.SelectedIndex > 0)
            {
                if (retval.Length > 0) { retval += " AND "; }
                if (DropDownListElrendelesTipusFeltetel.SelectedValue.Equals("A"))
                {
                    retval += "ElrendelesTip IS NOT NULL AND ElrendelesTip='A'";
                }
                else if (DropDownListElrendelesTipusFeltetel.SelectedValue.Equals("B"))
                {
                    retval += "ElrendelesTip IS NOT NULL AND ElrendelesTip='B'";
                }
                else if (DropDownListElrendelesTipusFeltetel.SelectedValue.Equals("C"))
                {
                    retval += "ElrendelesTip IS NOT NULL AND ElrendelesTip='C'";
                }
                else if (DropDownListElrendelesTipusFeltetel.SelectedValue.Equals("D"))
                {
                    retval += "ElrendelesTip IS NOT NULL AND ElrendelesTip='D'";
                }
            }
            return retval;
        }
        /// <summary>
        /// Runs only when the new child's client ID differs from the earlier one; it then
        /// deactivates the new child's client row.
        /// </summary>
        private void lezarUjGyermek(SqlConnection con)
        {
            if (!TextBoxInPairsChildsPreviousDataIDCopy.TextId.Equals(TextBoxInPairsChildID.TextId))
            {
                try
                {
                    string strSQL = @"UPDATE SzeUgyfel SET Aktiv=0 WHERE UgyfelID=@UgyfelID";
                    DBFuncs.execSqlcon(con, strSQL, new SqlParameter[] { new SqlParameter("@UgyfelID", (object)TextBoxInPairsChildID.TextId ?? DBNull.Value) });
                }
                catch (Exception ex)
                {
                    string hibaJelzes = MyMasterPage.IsAdmin ? ex.Message : "";
                    // Any database error is turned into SikertelenException, so postAfter shows
                    // this text instead of failing the save.
                    throw new SikertelenException("A gyermek adatainak 'lezárása' nem sikerült! " + hibaJelzes);
                }
            }
        }
        /// <summary>
        /// Runs under the same condition as lezarUjGyermek and deactivates the earlier client with
        /// the decision date as inactive date and reason 'O'.
        /// </summary>
        private void lezarRegiGyermek(SqlConnection con)
        {
            if (!TextBoxInPairsChildsPreviousDataIDCopy.TextId.Equals(TextBoxInPairsChildID.TextId))
            {
                try
                {
                    string strSQL = @"UPDATE SzeUgyfel SET Aktiv=0,InaktivDatum=@InaktivDatum,MegszunesJogcim='O' WHERE UgyfelID=@UgyfelID";
                    DBFuncs.execSqlcon(con, strSQL, new SqlParameter[] {
                        new SqlParameter("@UgyfelID", (object)TextBoxInPairsChildsPreviousDataIDCopy.TextId ?? DBNull.Value),
                        new SqlParameter("@InaktivDatum", (object)InputDateHatKelte.Text ?? DBNull.Value) });
                }
                catch (Exception ex)
                {
                    string hibaJelzes = MyMasterPage.IsAdmin ? ex.Message : "";
                    throw new SikertelenException("A gyermek korábbi adatainak 'lezárása' nem sikerült! " + hibaJelzes);
                }
            }
        }
        /// <summary>
        /// Unconditional: marks the registry row closed with 'O'; onDelete clears it again.
        /// </summary>
        private void lezarOrokbefogadhato(SqlConnection con)
        {
            try
            {
                string strSQL = @"UPDATE GyHivOrokbefGyerOrokbefNyilvMain SET Lezart='O' WHERE ID=@ID";
                DBFuncs.execSqlcon(con, strSQL, new SqlParameter[] { new SqlParameter("@ID", (object)TextBoxInPairsChildsPreviousDataID.TextId ?? DBNull.Value) });
            }
            catch (Exception ex)
            {
                string hibaJelzes = MyMasterPage.IsAdmin ? ex.Message : "";
                throw new SikertelenException("Az örökbefogadható gyermek 'lezárása' nem sikerült! " + hibaJelzes);
            }
        }
        /// <summary>
        /// Resets both filter dropdowns after a save.
        /// </summary>
        private void ButtonPost_Click()
        {
            DropDownListAllapotFeltetel.SelectedIndex = 0;
            DropDownListElrendelesTipusFeltetel.SelectedIndex = 0;
        }
        /// <summary>
        /// Validates before any write; the first failing check sets the message and returns false,
        /// and DateTime.Parse throws on an empty or unparsable date, which in post reaches the
        /// catch.
        /// </summary>
        private bool BeforePost(SqlConnection con, string selectID)
        {
            // Type "C" is rejected outright, so such records cannot be saved from this page.
            if (DropDownOrokbefJellege.SelectedValue.Equals("C"))
            {
                MyMasterPage.setLBLMessage("Nyílt (házastársi) örökbefogadás esetén, egy személy fogadhat örökbe!");
                return false;
            }

            // The registration date may not be later than the decision date; for example
            // 2021-03-10 against 2021-03-01 is rejected.
            if (DateTime.Parse(MyUgyAlapAdatok.NyilvDatum) > DateTime.Parse(InputDateHatKelte.GetTextBoxDB.Text))
            {
                MyMasterPage.setLBLMessage("'A beérkezés időpontja' nem lehet nagyobb mint a 'Határozat kelte'!");
                return false;
            }

            // Each later check runs only when its second date is filled in. The first date of each
            // pair is then parsed without a check, except the care decision's final date.
            if (InputDateHatJogero.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateHatKelte.GetTextBoxDB.Text) > DateTime.Parse(InputDateHatJogero.GetTextBoxDB.Text))
            {
                MyMasterPage.setLBLMessage("'A határozat kelte' nem lehet nagyobb mint a 'Határozat végleges'!");
                return false;
            }

            if (InputDateGondozasHatarozatJogeros.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateGondozasHatarozatKelte.GetTextBoxDB.Text) > DateTime.Parse(InputDateGondozasHatarozatJogeros.GetTextBoxDB.Text))
            {
                MyMasterPage.setLBLMessage("'A gondozás határozatának kelte' nem lehet nagyobb mint 'A gondozás határozata végleges'!");
                return false;
            }

            // Care start must not precede the care decision's final date; for example final
            // 2022-05-10 and start 2022-05-01 fails.
            if (InputDateGondozasKezdete.GetTextBoxDB.Text.Length > 0 && InputDateGondozasHatarozatJogeros.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateGondozasHatarozatJogeros.GetTextBoxDB.Text) > DateTime.Parse(InputDateGondozasKezdete.GetTextBoxDB.Text))
            {
                MyMasterPage.setLBLMessage("'A gondozás határozata végleges' nem lehet nagyobb mint 'Gondozásba helyezés időpontja'!");
                return false;
            }
            // Passing all checks with a final decision date filled closes the procedure: state "L"
            // and that date as closing date.
            if (InputDateHatJogero.GetTextBoxDB.Text.Length > 0)
            {
                MyUgyAlapAdatok.DropDownEljarasAllapot.SelectedValue = "L";
                MyUgyAlapAdatok.TextLezarasDatum = InputDateHatJogero.Text;
            }
            return true;
        }
        /// <summary>
        /// Loads the selected row with its pre-adoption, registry and request rows, fills the form,
        /// hides edit and delete for closed records and locks the panels.
        /// </summary>
        protected void onEdit(object sender, EventArgs e)
        {
            MyMasterControl.setVisibleEdit(true);
            MyMasterControl.setVisibleDelete(true);
            // The inner SELECT keeps only the row with @ID, so TOP 20 and the ORDER BY act on at
            // most one row.
            string strStoreProcedure = @"SELECT TOP 20 O.ID AS FelvetelID,O.Meginditva,O.EljarasAllapot,O.NyilvDatum,O.Ugyiratszam,O.LezarasDatum,O.HatSzam,O.HatTartalma,O.HatKelte,O.HatJogero,O.HatTipus,O.HatJogiSzemelyID,O.Dontes,O.ElrendelesTip,O.ElrendelesElottiStatusz,O.GondozasbaHelyezesHatSzam,O.GondozasbaHelyezesHatKelte,O.GondozasbaHelyezesHatJogero,O.GondozasbaHelyezesHatJogiSzemelyID,O.GondozasbaHelyezesKezdete,O.KepviseloTip,O.KepviseloID,O.KerelemID,O.OrokbefogadasraAlkalmasID,O.OrokbefogadhatoID,K.IktatasDatum AS KIktatasDatum,K.ElutasitasDatum AS KElutasitasDatum,K.IktatoSzam AS KIktatoSzam,K.ElutIktatoSzam AS KElutIktatoSzam,O.UgyfelID,P.UgyfelID AS SzuloAID,P.UgyfelTarsID AS SzuloBID,R.UgyfelID AS GyermekOldID,O.UgyintezoID,P.UgyfelAllapot,O.AnyaID,O.ApaID,O.KerTor  FROM (SELECT * FROM GyhivOrokbefogadas WHERE ID=@ID)  O LEFT OUTER JOIN GyhivOrokbefogadasElott P ON O.OrokbefogadasraAlkalmasID=P.ID LEFT OUTER JOIN GyHivOrokbefGyerOrokbefNyilvMain R ON O.OrokbefogadhatoID=R.ID LEFT OUTER JOIN GyHivKerelemMain K ON O.KerelemID=K.ID  WHERE 1=1 ORDER BY O.RogzitesDatuma DESC";
            try
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, strStoreProcedure, new SqlParameter[] { new SqlParameter("@ID", (object)MyMasterControl.SelectedValue ?? DBNull.Value) }, null, null, MyMasterPage.TextAdmin);
                    // With no row the method returns before DisablePanels, so the panels stay
                    // enabled.
                    if (dt == null || dt.Rows.Count == 0) { return; }
                    MyUgyAlapAdatok.loadControls(dt);
                    loadEllatas(dt);
                }
                if (MyUgyAlapAdatok.Lezarva)
                {

                    MyMasterControl.setVisibleEdit(false);
                    MyMasterControl.setVisibleDelete(false);
                }
                // The empty check is needed because "BCD".Contains("") is true; so types B, C and
                // D show the panel, and A or nothing hides it.
                PanelVerSzulok.Visible = !string.IsNullOrEmpty(DropDownOrokbefJellege.SelectedValue) && "BCD".Contains(DropDownOrokbefJellege.SelectedValue);
            }
            catch (Exception ex2)
            {
                // The message is set before admins get the exception rethrown; for others
                // DisablePanels still runs.
                MyMasterPage.setLBLMessage("Az adatok betöltése sikertelen!");
                if (MyMasterPage.IsAdmin) { throw ex2; }
            }
            DisablePanels();
        }
        /// <summary>
        /// Runs after the insert: decision "0" closes the registry row and then the earlier child,
        /// "1" deactivates the new child; a SikertelenException message is returned as warning
        /// text, any other error gives "".
        /// </summary>
        private string postAfter(SqlConnection con)
        {
            try
            {
                if (DropDownListDBDontes.SelectedValue.Equals("0"))
                {
                    // If this first update fails, lezarRegiGyermek does not run.
                    lezarOrokbefogadhato(con);
                    lezarRegiGyermek(con);
                }
                else if (DropDownListDBDontes.SelectedValue.Equals("1"))
                {
                    lezarUjGyermek(con);
                }
            }
            catch (SikertelenException ex)
            {
                return ex.Message;
            }
            catch (Exception) { }
            return "";
        }
        /// <summary>
        /// Fills the form with random clients and today's dates; its button is shown only to
        /// admins.
        /// </summary>
        protected void OnTeszt(object sender, EventArgs e)
        {
            MyUgyAlapAdatok.SetTesztAdatok();
            TextBoxInPairsSzulo1.loadData(GyHivCommon.getRandomUgyfel(""));
            TextBoxInPairsUgyfelTarsID.loadData(GyHivCommon.getRandomUgyfel(""));
            TextBoxInPairsAnyaID.loadData(GyHivCommon.getRandomUgyfel(" and neme='2' "));
            TextBoxInPairsApaID.loadData(GyHivCommon.getRandomUgyfel(" and neme='1' "));
            DropDownOrokbefJellege.SelectedValue = "B";
            TextBoxInPairsTorvKepv.loadData(GyHivCommon.getRandomUgyfel(""));
            DropDownListHatTipus.SelectedValue = "H";
            // Random.Next's upper bound is exclusive, so decision numbers fall between 10000000
            // and 89999999.
            TextBoxDBHatarozatSzam.Text = new Random().Next(10000000, 90000000).ToString();
            InputDateHatKelte.Text = DateAndAgeFunctions.formatDateNow();
            InputDateHatJogero.Text = DateAndAgeFunctions.formatDateNow();
            TextBoxDBGondozasHatarozatSzam.Text = new Random().Next(10000000, 90000000).ToString();
            InputDateGondozasHatarozatKelte.Date = DateTime.Today;
            InputDateGondozasHatarozatJogeros.Date = DateTime.Today;
            DropDownListDBKepvTip.SelectedIndex = 1;
            InputDateGondozasKezdete.Date = DateTime.Today;
            // Decision "0" makes postAfter close the registry row and the earlier child when the
            // test record is saved.
            DropDownListDBDontes.SelectedValue = "0";
            DropDownListDBOrokbefElottiStatusz.SelectedValue = "A";
        }
        private void TobbTestverCreate()
        {

        }
        
    }
}
