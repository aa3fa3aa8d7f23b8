/*
 * Copies the records of a selected client and the related people into another town's database,
 * picking that database by matching the chosen town's name against the stored JarasVarosai table.
 * Page_Load rebuilds the popups and event wiring on every request, loads dropdown data only on the
 * first visit, and restores the stored Datas object into adatok. A confirm click runs
 * ImageButtonTransfer_OK_Click, which checks the mapping grid, opens the target connection and
 * calls the insert methods in a fixed order. deleteDatas runs only when no error text was
 * recorded. Users whose AdmUser row has onlyRanger set do not see the transfer and confirm
 * buttons.
 */
using System;
using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.Fuggvenyek;
using static Fuggvenyek.Control_Functions;
using static kozszolgalati.Classes.ServerVariables;
using static kozszolgalati.Classes.ServerVariables.Store;
using System.Data;
using System.Linq;
using kozszolgalati.pages.Szoc;
using static kozszolgalati.pages.Szoc.WinIKSZ;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using kozszolgalati.pages.UserControls;
using System.Data.Common;
using AjaxControlToolkit;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {
        /// <summary>
        /// Set from Master on the first Page_Load of each request, because page fields do not
        /// survive a postback.
        /// </summary>
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        /// <summary>
        /// Restored from the module's local parameter store on every request; the transfer handler
        /// reads the client ID lists and JarasVarosai from it.
        /// </summary>
        private Datas adatok;

        protected UpdatePanel UpdatePanel1;
        protected Panel PanelAdatok;
        protected InputPairsButton InputPairsButtonKepviseltID;
        protected InputDropDownSimple InputDropDownTrasportType;
        protected UpdateProgress UpdateProgress1;
        protected BreakLine Breakline0;
        protected HtmlTable PersonTable;
        protected HtmlTableRow FamilyTable;
        protected Panel PanelFamily;
        protected Label LabelCaptionFamily;
        protected GridView GridViewFamily;
        protected SqlDataSource dsFamily;
        protected ImageButton ImageButtonFamilyToRight;
        protected ImageButton ImageButtonFamilyToLeft;
        protected Panel PanelSelectedFamily;
        protected Label LabelCaptionSelectedFamily;
        protected GridView GridViewSelectedFamily;
        protected SqlDataSource dsSelectedFamily;
        protected HtmlTableRow HouseHoldTable;
        protected Panel PanelHouseHold;
        protected Label LabelCaptionHouseHold;
        protected GridView GridViewHouseHold;
        protected SqlDataSource dsHouseHold;
        protected ImageButton ImageButtonHouseHoldToRight;
        protected ImageButton ImageButtonHouseHoldToLeft;
        protected Panel PanelSelectedHouseHold;
        protected Label LabelCaptionSelectedHouseHold;
        protected GridView GridViewSelectedHouseHold;
        protected SqlDataSource dsSelectedHouseHold;
        protected BreakLine Breakline1;
        protected InputDropDownSimple InputDropDownSimpleJarasok;
        protected InputDropDownSimple InputDropDownSimpleTowns;
        protected ImageButton ImageButtonRefresh;
        protected Label LabelRefresh;
        protected Panel PanelTransferInJaras;
        protected ImageButton ImageButtonTransfer;
        protected Label Label2;
        protected Panel PanelTeszt2;
        protected ImageButton ImageButtonTeszt2;
        protected Label LabelTeszt2;
        protected Panel PanelTransferOutJaras;
        protected ImageButton ImageButtonExport;
        protected Label LabelExport;
        protected ImageButton ImageButtonImport;
        protected Label LabelImport;
        protected Panel PanelNewAdress;
        protected InputPairsSimple InputPairsSimpleIrSzam;
        protected InputPairsButton InputPairsButtonTelepulesNev;
        protected InputPairsButton InputPairsButtonUtcaNev;
        protected InputTextSimple InputTextSimpleHazSz;
        protected InputTextSimple InputTextSimpleEpulet;
        protected InputTextSimple InputTextSimpleLepcsoHaz;
        protected InputTextSimple InputTextSimpleEmelet;
        protected InputTextSimple InputTextSimpleAjto;
        protected InputTextSimple InputTextSimpleHelyrajziszam;
        protected Panel PanelKerelem;
        protected Label LabelKerelem;
        protected GridView GridViewKerelem;
        protected SqlDataSource quKerelem;
        protected Panel PanelEllatas;
        protected Label LabelEllatas;
        protected GridView GridViewEllatas;
        protected SqlDataSource quEllatas;
        protected Panel PanelGyhivEllatas;
        protected Label LabelGyhivEllatas;
        protected GridView GridViewGyhivEllatas;
        protected SqlDataSource quGyhivEllatas;
        protected Panel PanelErintett;
        protected Label LabelErintett;
        protected GridView GridViewErintett;
        protected SqlDataSource dsErintett;
        protected ImageButton ImageButtonChangeNewDatabaseHidden;
        protected Panel PanelChangeNewDatabase;
        protected TabContainer TabContainerChangeNewDatabase;
        protected TabPanel TabPanelBeChanged;
        protected Panel PanelBeChanged;
        protected Label LabelBeChanged;
        protected GridView GridViewBeChanged;
        protected SqlDataSource dsBeChanged;
        protected TabPanel TabPanelInsertedData;
        protected Panel PanelInsertedData;
        protected Label LabelInsertedData;
        protected GridView GridViewInsertedData;
        protected SqlDataSource dsInsertedData;
        protected ImageButton ImageButtonChangeNewDatabase;
        protected Label LblChangeNewDatabase;
        protected ImageButton ImageButtonTransferCancel;
        protected Label LblTransferCancel;
        protected Panel TesztPopup;
        protected ImageButton ImageButtonTesztPopup;
        protected Label LabelTesztPopup;
        protected ModalPopupExtender ModalPopupExtenderChangeNewDatabase;
        protected Label LabelTransferError;
        /// <summary>
        /// Client picker; its OK button also runs ButtonPersonPlus_Click.
        /// </summary>
        protected Popup PopupKepviselt;
        /// <summary>
        /// Settlement picker for the new address; its OK button also runs
        /// BrowseButtonAddressPlus_Click.
        /// </summary>
        protected Popup PopupCimHely;
        protected Popup PopupUtca;

        protected void Page_Load(object sender, EventArgs e)
        {
            #region Masterpage beálitásai
            if (MyMasterPage == null)
                MyMasterPage = (WinIKSZ)Master;

            // Fetched on every request, since the popup setup below needs its button panel.
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.initLeszarmazottData(false);
            MyMasterPage.setHelpUrl(null, this.Page);

            if (!IsPostBack)
            {
                // On a fresh visit, stored parameters for this module are cleared, so state from
                // an earlier visit is not reused.
                clearLocalParams(Page,
                    "",
                    WebIKSZ.getModulIDStat().ToString());
                basicVisibleSettings();
            }

            // Runs on postbacks too, not only on the first load.
            initPanel();
            initGridView();
            #endregion               

            setKotelezo(InputDropDownTrasportType.Label2,
                InputDropDownSimpleJarasok.Label2,
                InputDropDownSimpleTowns.Label2,
                InputPairsSimpleIrSzam.GetLabel);

            #region popupok
            //kepviselt popup
            PopupKepviselt.myInit(
                InputPairsButtonKepviseltID.GetButton,
                "SzeUgyfel",
                InputPairsButtonKepviseltID.GetPairs,
                "u.Ugyfelid",
                PanelAdatok,
                MyMasterControl.getPanelBTN());
            //refresh hozza adása a change eseményhez 
            PopupKepviselt.ButtonOK.Click += new ImageClickEventHandler(ButtonPersonPlus_Click);

            // Unlike the client popup, no ID column name is passed here, and the button panel is
            // passed twice.
            PopupCimHely.myInit(
                InputPairsButtonTelepulesNev.GetButton,
                "CimTelepules",
                InputPairsButtonTelepulesNev.GetPairs,
                null,
                PanelNewAdress,
                MyMasterControl.getPanelBTN(),
                MyMasterControl.getPanelBTN());
            PopupUtca.myInit(
                InputPairsButtonUtcaNev.GetButton,
                "CimUtca",
                InputPairsButtonUtcaNev.GetPairs,
                null,
                PanelNewAdress,
                MyMasterControl.getPanelBTN(),
                MyMasterControl.getPanelBTN());
            PopupCimHely.ButtonOK.Click += new ImageClickEventHandler(BrowseButtonAddressPlus_Click);
            #endregion  

            // On a postback this block only opens and closes the connection; the work inside it
            // needs the first load.
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!(conn.State == System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }

                if (!IsPostBack)
                {
                    MyMasterPage.SetControlMax(PanelAdatok, null, null);

                    // Dropdown and grid data are loaded once; on postbacks the controls keep their
                    // values through view state.
                    datasourceCharge(conn);
                    if (!IsPostBack)
                    {
                        // The test buttons are shown to administrators only.
                        TesztPopup.Visible = PanelTeszt2.Visible= MyMasterPage.IsAdmin;
                    }
                }
            }
            // Read after the first-load setup on every request, so the click handlers that run
            // later in the page lifecycle see the current stored data.
            adatok = getLocalParams<Datas>(Page, "", WebIKSZ.getModulIDStat().ToString());

            // With AutoPostBack, a change of transport type or district posts back at once and
            // fires the handler attached on the next line.
            InputDropDownTrasportType.AutoPostBack = true;
            InputDropDownTrasportType.GetControl.SelectedIndexChanged += new System.EventHandler(this.InputDropDownTrasportType_SelectedIndexChanged);
            InputDropDownSimpleJarasok.AutoPostBack = true;
            InputDropDownSimpleJarasok.GetControl.SelectedIndexChanged += new System.EventHandler(this.InputDropDownSimpleJarasok_SelectedIndexChanged);
            // Handlers are attached on every request and before control events are raised,
            // otherwise the click of this postback would not reach them.
            ImageButtonRefresh.Click += new ImageClickEventHandler(ImageButtonRefresh_Click);
            ImageButtonTransfer.Click += new ImageClickEventHandler(ImageButtonTransfer_Click);
            ImageButtonTransferCancel.Click += new ImageClickEventHandler(ImageButtonTransfer_CANCEL_Click);
            // The confirm button inside the modal popup is what starts the actual transfer.
            ImageButtonChangeNewDatabase.Click += new ImageClickEventHandler(ImageButtonTransfer_OK_Click);
            ImageButtonExport.Click += new ImageClickEventHandler(ImageButtonExport_Click);
            ImageButtonImport.Click += new ImageClickEventHandler(ImageButtonImport_Click);
            ImageButtonTesztPopup.Click += new ImageClickEventHandler(ImageButtonTesztPopup_Click);
            ImageButtonTeszt2.Click += new ImageClickEventHandler(ImageButtonTeszt2_Click);

            // Runs last on every request, after the first-load visibility setup, so its hiding is
            // applied on top of it.
            onlyRanger();
        }

        /// <summary>
        /// Hides the transfer and confirm buttons and their labels for users whose AdmUser row has
        /// onlyRanger set.
        /// </summary>
        private void onlyRanger() {
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret().ToString())) {
                if (!conn.State.Equals(ConnectionState.Open))
                    conn.Open();
                     // Single quotes in the login name are doubled so it stays inside the SQL
                     // string literal; both sides are trimmed, and rows with UserID of 30 or less
                     // never match.
                     string SQL = $"SELECT onlyRanger FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{User.Identity.Name?.Replace("'", "''")}')) AND UserID>30";
                try {
                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(conn, SQL);
                    // Only the first matching row is checked; a null or missing row leaves the
                    // buttons visible.
                    if (dt != null && dt.Rows.Count > 0 && Convert.ToBoolean(dt.Rows[0]["onlyRanger"])) {
                        ImageButtonTransfer.Visible = false;
                        Label2.Visible = false;
                        ImageButtonChangeNewDatabase.Visible = false;
                        LblChangeNewDatabase.Visible = false;
                    }
                }
                catch (Exception ex) {
                    string msg = ex.ToString();
                }
            }
        }

        /// <summary>
        /// Copies the selected people and their data into the database of the town chosen in
        /// InputDropDownSimpleTowns.
        /// </summary>
        private void ImageButtonTransfer_OK_Click(object sender, ImageClickEventArgs e) {
            // A session flag keyed "Duplikacio" blocks a second run of the transfer, e.g. a double
            // click or a repeated postback. It is set before validation and only a failed validation
            // clears it, so once a run starts, every later click on this page returns here without doing anything.
            if (getLocalParamsWithPars<bool?>(Page, "", WebIKSZ.getModulIDStat().ToString(), new string[] { "Duplikacio" }) == true) return;
            storeLocalParamsWithPars(Page, "", WebIKSZ.getModulIDStat().ToString(), true, new string[] { "Duplikacio" });
           
            // Every row of the mapping grid must have a DropDownListWhereOF choice. On the first
            // empty one, the flag is cleared, the popup is shown again on its first tab and the
            // empty list gets focus, so the user can fill it in and confirm again.
            foreach (GridViewRow row in GridViewBeChanged.Rows) {
                DropDownList ddl = (DropDownList)row.FindControl("DropDownListWhereOF");
                if (ddl.SelectedValue.Length == 0) {
                    storeLocalParamsWithPars(Page, "", WebIKSZ.getModulIDStat().ToString(), false, new string[] { "Duplikacio" });
                    ModalPopupExtenderChangeNewDatabase.Show();
                    TabContainerChangeNewDatabase.TabIndex = 0;
                    TabContainerChangeNewDatabase.ActiveTabIndex = 0;
                    ddl.Focus();
                    return;
                }
            }
           
            LabelTransferError.Text = "";
            // The two boolean arguments pick which list is built: the first call gets the client
            // IDs, the second the household representative IDs, both based on the chosen client
            // and the transport type index.
            String ugyfelIDs = adatok.getUgyfelIDsSEparate(true, false,
                InputPairsButtonKepviseltID.TextId,
                InputDropDownTrasportType.SelectedIndex);
            String HaztKepviseloIDsSEparate = adatok.getUgyfelIDsSEparate(false, true,
                InputPairsButtonKepviseltID.TextId,
                InputDropDownTrasportType.SelectedIndex);
            // The query is lazy; Count and First below each run it over JarasVarosai. If no town
            // name matches, nothing is written and no message is shown.
            var localConnection = from item in adatok.JarasVarosai.AsEnumerable()
                                  where item["Name"].ToString().Equals(InputDropDownSimpleTowns.Text)
                                  select item["Connection"].ToString();
            if (localConnection != null && localConnection.Count() > 0) {
                using (SqlConnection connCol = new SqlConnection(localConnection.First())) {
                    try {
                        // Looks up the current user's ID in the target database; quotes in the
                        // name are doubled for the SQL literal.
                        string SQL = string.Format("SELECT TOP 1 UserID FROM admuser WHERE FelhNev='{0}'", MyMasterPage.UserName?.Replace("'", "''"));
                        int userid = DBFuncs.getValueFromSqlCon<int>(connCol, SQL, default, "UserID", false, TextAdminStatic(Page));
                        // A result of 0 means the user is missing there. The run goes on, but this
                        // text later stops deleteDatas and yields the failure message.
                        if (userid == 0)
                            LabelTransferError.Text = "A felhasználó hiányzik a cél településen!";

                        if (!connCol.State.Equals(ConnectionState.Open))
                            connCol.Open();
                        // repairdatbase, setkeyValue and insertCodeTabale run before any person
                        // row is written.
                        repairdatbase(null, connCol);

                        setkeyValue();

                        insertCodeTabale(connCol);
                        try {
                            // Household representatives are inserted before the clients, and only
                            // when their list is not null.
                            if (HaztKepviseloIDsSEparate != null)
                                insertPersonTable(connCol, HaztKepviseloIDsSEparate, true, userid.ToString());
                            // A failure here ends the run before family, request and care data are
                            // written.
                            insertPersonTable(connCol, ugyfelIDs, false, userid.ToString());
                        }
                        catch (Exception ex) {
                            SetLabelException(ex, "Sikertelen ügyfél rögzítés!");
                            return;
                        }
                        try {
                            // Family and guardianship request failures record a message but let
                            // the run continue; request, care and guardianship care failures end
                            // it.
                            insertFamilyTable(connCol, ugyfelIDs, userid.ToString());
                        }
                        catch (Exception ex) {
                            SetLabelException(ex, "Sikertelen Család/Háztartás rögzítés!");
                        }
                        try {
                            insertKerelemTable(connCol, ugyfelIDs, userid.ToString());
                        }
                        catch (Exception ex) {
                            SetLabelException(ex, "Sikertelen kérelem rögzítés!");
                            return;
                        }
                        try {
                            insertGyHivKerTable(connCol, ugyfelIDs, userid.ToString());
                        }
                        catch (Exception ex) {
                            SetLabelException(ex, "Sikertelen gyámhivatali ügyek rögzítés!");
                        }
                        try {
                            insertEllatasTable(connCol, ugyfelIDs, userid.ToString());
                        }
                        catch (Exception ex) {
                            SetLabelException(ex, "Sikertelen ellátás rögzítés!");
                            return;
                        }

                        try {
                            insertGyhivEllatasTable(connCol, ugyfelIDs, userid.ToString());
                        }
                        catch (Exception ex) {
                            SetLabelException(ex, "Sikertelen gyámhivatali ügyek rögzítés!");
                            return;
                        }
                        try {
                            // Any text in LabelTransferError, such as the missing-user message,
                            // keeps deleteDatas from running.
                            if (LabelTransferError.Text.Length > 0)
                                LabelTransferError.Text += Environment.NewLine + "Sikertelen átköltöztetés! Kérem ellenőrízze az adatokat!";
                            else {
                                deleteDatas();
                                LabelTransferError.Text += Environment.NewLine + "Az átköltöztetés vége! Kérem ellenőrízze az adatokat";
                            }
                            // Stored data and the client picker are cleared on both outcomes, so
                            // the next transfer starts from a new selection.
                            ClearAdatok();
                            InputPairsButtonKepviseltID.GetPairs.resetData();
                        }
                        catch (Exception ex) {
                            SetLabelException(ex, "Sikertelen Ellátások törlése rögzítés!");
                        }

                    }
                    catch (Exception ex) {
                        // Catches failures in the user lookup, opening the connection and the
                        // steps before the person insert.
                        SetLabelException(ex);
                    }
                }
            }
        }
        
       
    }
}
