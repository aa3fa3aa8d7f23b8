/*
 * Code-behind for an ASP.NET task-tracking page hosted in the WinIKSZ master page. Page_Load fills
 * the lookup drop-downs on the first request and wires every button and grid event on each
 * request, because handlers are not kept between postbacks. Task rows are read from and written to
 * the myTaskManager table with SQL strings built in place, and user input is quoted through
 * EscapeSql. Attachments live in a '$'-separated text box that several handlers split, rewrite and
 * turn into links. A second pair of grids moves task rows between an available list and a selected
 * list. That list state sits in a Datas object stored per page and module id, and the selected ids
 * feed Print_Click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;
using static kozszolgalati.Fuggvenyek;
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.iratminta;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions;
using static kozszolgalati.pages.Common.AltalanosEGyesites;

namespace kozszolgalati.pages.Common.common_pages {

    public partial class TaskManager : System.Web.UI.Page {

        /// <summary>
        /// Chooses which user array dataSourceCharge loads into the person drop-downs and whether
        /// the current selection is kept.
        /// </summary>
        private enum UserType {

            /// <summary>
            /// All loads the full Users array: first page load and before a grid row is selected.
            /// </summary>
            All,
            /// <summary>
            /// Active loads Users_Actual only, which is used before a new task is created.
            /// </summary>
            Active,
            /// <summary>
            /// ActivePlus loads Users_Actual but re-adds the previously chosen person if that
            /// person is not in the array, so an existing task keeps its value.
            /// </summary>
            ActivePlus

        }

        // The shared folder of the attachments: appSettings TaskManagerAttachmentPath.
        private static readonly string AttachmentPath = System.Configuration.ConfigurationManager.AppSettings["TaskManagerAttachmentPath"];

        /// <summary>
        /// Pairs of display text (column 0) and value (column 1); RefreshDropdown compares column 0
        /// with the old text, conditionDelete compares column 1 with the cookie value.
        /// </summary>
        public static readonly string[,] Users = { { "Aladár", "Aladár" }, { "Bence (Fejlesztő)", "Bence (Fejlesztő)" }
            , { "Dani", "Dani" }, { "Edit", "Edit" }, { "Feri", "Feri" }, { "Gréta", "Gréta" }, { "Hanna", "Hanna" }, { "Imre", "Imre" }, { "Judit", "Judit" }, { "Kristóf", "Kristóf" }, { "Lőrinc", "Lőrinc" }, { "Kiosztani", "Kiosztani" } };

        /// <summary>
        /// The shorter user list offered for new and edited tasks; conditionDelete accepts a cookie
        /// user only if it appears here.
        /// </summary>
        public static readonly string[,] Users_Actual = { { "Bence (Fejlesztő)", "Bence (Fejlesztő)" }
            , { "Dani", "Dani" }, { "Edit", "Edit" }, { "Feri", "Feri" }, { "Gréta", "Gréta" }, { "Imre", "Imre" }, { "Kristóf", "Kristóf" }, { "Lőrinc", "Lőrinc" }, { "Kiosztani", "Kiosztani" } };

        /// <summary>
        /// Master page and its master control are fetched at the start of every Page_Load, so every
        /// handler can rely on them being set.
        /// </summary>
        private Szoc.WinIKSZ MyMasterPage;
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Backing field of Adatok; set directly by Clear on the first load and otherwise filled
        /// lazily from the page store.
        /// </summary>
        private Datas adatok;

        /// <summary>
        /// Runs on every request: first-load setup, then grid and filter setup, then event wiring
        /// that must be repeated on each postback for the handlers to fire.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // The one-time part builds an empty list state, loads drop-down contents and applies
            // the default search filter; on postbacks the controls keep these through view state.
            if (!IsPostBack) {
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainer2);
                Clear();
                dataSourceCharge(UserType.All);
                // One connection is opened for both fillControl calls and is disposed at the end
                // of the using block.
                using (SqlConnection Econ = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {
                    if (!Econ.State.Equals(ConnectionState.Open))
                        Econ.Open();
                    // The same query fills both the edit drop-down and the export popup's
                    // condition drop-down, so the program type values match in both places.
                    Control_Functions.fillControl(Econ, new System.Web.UI.WebControls.ListControl[]{InputDropDownSimplePRGType.GetControl
                            , InputDropDownSimpleControlConditionOfPRGType.GetControl},
                                   $@"
                                SELECT 'webiksz' AS ID,'webiksz' AS Name
                                UNION SELECT 'winiksz' AS ID,'winiksz' AS Name
                                UNION SELECT 'webiksz+winiksz' AS ID,'webiksz+winiksz' AS Name
                                ", "ID", "Name", true);

                    Control_Functions.fillControl(Econ, new System.Web.UI.WebControls.ListControl[]{InputDropDownSimplePrgSubType.GetControl
                            , InputDropDownSimpleControlConditionOfPrgSubType.GetControl},
                       $@"SELECT 'Szociálpolitika' ID,'Szociálpolitika' Name
                                UNION SELECT 'Gyermekvédelem', 'Gyermekvédelem'
                                UNION SELECT 'Pénzügy', 'Pénzügy'
                                UNION SELECT 'Gyámhivatal', 'Gyámhivatal'
                                UNION SELECT 'Iratkezelő', 'Iratkezelő'
                                UNION SELECT 'Gyermekjólét', 'Gyermekjólét'
                                UNION SELECT 'Családsegítő', 'Családsegítő'
                                UNION SELECT 'PTELL interfész', 'PTELL interfész'
                                UNION SELECT 'Adatbázis frissítés', 'Adatbázis frissítés'
                                UNION SELECT 'Üres adatbázis', 'Üres adatbázis'
                                UNION SELECT 'Iktatás', 'Iktatás'", "ID", "Name", true);

                    // The tag drop-down gets text/code pairs from an array instead of a query.
                    Fuggvenyek.Control_Functions.fillControlWithArray2(InputDropDownTag.GetControl
                        , new string[,]{{"Fejlesztés","A"},{"Bug","B"},{"Dokumentáció","C"}
                                                ,{"Archivált (törölt)","D"},{"Demó","E"},}, true ,false ,"" );

                }

                // Resets the search check boxes and preselects the user remembered in the IKSZO
                // cookie.
                conditionDelete(true);
            }


            // Grid colors and select columns are applied on every request because the grids are
            // rebuilt each time.
            initGridView();
            initPanel();

            // The extra filter from the search user and check boxes is passed to the master
            // control only when it is non-empty.
            string wherePlus = plusWhere();
            if (wherePlus.Length > 0) {
                MyMasterControl.setWhere_plus(wherePlus, "");
            }

            // Attached before OnNew further down, so the drop-downs are reloaded with the active
            // users before OnNew runs on the same click.
            MyMasterControl.getNewButton().Click += new System.Web.UI.ImageClickEventHandler(OnNewBefore);

            SzukitoControlMaster.Grid.SelectedIndexChanged += new System.EventHandler(OnSelectBefore);

            // Links the master grid, search control, tabs and data panel to the myTaskManager
            // table keyed by K.ID.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "myTaskManager", "K.ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
           

            if (!IsPostBack) {
                // Stores the freshly created empty Datas so later postbacks can read it back
                // through Adatok.
                kozszolgalati.Classes.ServerVariables.Store.storeLocalParams(this.Page, "TaskManager", MyMasterPage.getModulID().ToString(), adatok);

                // Runs the search once on first load so the grid is filled with the default
                // filter.
                SzukitoControlMaster.Find_Click();
            }

            // Search controls added to the master control's extra area.
            Control[] pluss =
            {InputDropDownSimpleFindUser, GraphicalCheckBoxFindReady, GraphicalCheckBoxFindNowInProgress,GraphicalCheckBoxIsPontosit,GraphicalCheckBoxFindTesztelni,GraphicalCheckBoxFindDokumentálni};

            MyMasterControl.addPlusControls(pluss, SzukitoControlMaster, true, true);

            // buttonAddfirst returns the created controls; element 0 is the image button, and each
            // such button gets its own handler plus the master control's visibility toggle.
            Control[] printParams = MyMasterControl.buttonAddfirst("ImagePrint", "~/images_elemek/KSZH_PRINT_28_28.png", "Nyomtatás");
            ((ImageButton)printParams[0]).Click += new ImageClickEventHandler(Print_Click);
            ((ImageButton)printParams[0]).Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
            MyMasterControl.addPlusControls(printParams, SzukitoControlMaster, false, true);

            Control[] excelParams = MyMasterControl.buttonAddfirst("ImageExcel", "~/images_elemek/KSZH_SAVE_28_28.png", "Excel export");
            ((ImageButton)excelParams[0]).Click += new ImageClickEventHandler(Excel_Click);
            ((ImageButton)excelParams[0]).Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
            MyMasterControl.addPlusControls(excelParams, SzukitoControlMaster, true, true);

            MyMasterControl.addEventVisiblePluss(null, null);

            ImageButtoRefresh.Click += new ImageClickEventHandler(ImageButtoRefresh_Click);

            ImageButtonPRGType.Click += new ImageClickEventHandler(ImageButtonPRGType_Click);


            // Handlers attached here run after the OnNewBefore and OnSelectBefore handlers
            // registered earlier for the same clicks.
            MyMasterControl.getNewButton()
                .Click += new System.Web.UI.ImageClickEventHandler(OnNew);

            MyMasterControl.getGridView()
                .SelectedIndexChanged += new System.EventHandler(OnSelect);

            MyMasterControl.getPostButton()
                .Click += new System.Web.UI.ImageClickEventHandler(ImageButtonSzukitClick);
            MyMasterControl.getEditButton()
                .Click += new System.Web.UI.ImageClickEventHandler(ImageButtonSzukitClick);
            MyMasterControl.getBackButton()
                .Click += new System.Web.UI.ImageClickEventHandler(ImageButtonSzukitClick);
            MyMasterControl.getCancelButton()
                .Click += new System.Web.UI.ImageClickEventHandler(ImageButtonSzukitClick);
            ImageButtonCOOCKIE.Click += new ImageClickEventHandler(ImageButtonCOOCKIE_Click);
            ImageButtonReturn.Click += new ImageClickEventHandler(ImageButtonSzukitClick);

            SzukitoControlMaster.ButtonFind
                .Click += new System.Web.UI.ImageClickEventHandler(this.ButtonFind_Click);
            SzukitoControlMaster.ButtonFindDelete
                .Click += new System.Web.UI.ImageClickEventHandler(this.ButtonFindDelete_Click);


            ButtonAttachNew.Click += new System.EventHandler(this.ButtonAttachNew_Click);
            ButtonAttachDel.Click += new System.EventHandler(this.ButtonAttachDel_Click);
            ButtonAttachElementDel.Click += new System.EventHandler(this.ButtonAttachElementDel_Click);
            ButtonAttachBack.Click += new System.EventHandler(this.ButtonAttachBack_Click);


            ImageButtonChangeNewDatabase.Click += new ImageClickEventHandler(ImageButtonChangeNewDatabase_Click);
            ImageButtonTransferCancel.Click += new ImageClickEventHandler(ImageButtonTransferCancel_Click);

            ImageButtonElkeszult.Click += new ImageClickEventHandler(ImageButtonElkeszult_Click);

            // AutoPostBack makes a change of export type post back at once, so
            // DropDownListAllTip_SelectedIndexChanged can hide the old download link.
            DropDownListAllTip.AutoPostBack = true;
            DropDownListAllTip.SelectedIndexChanged += new System.EventHandler(this.DropDownListAllTip_SelectedIndexChanged);
            TaskPrint.CheckedChanged += new System.EventHandler(TaskPrint_CheckedChanged);
            ImageButtonRefresh.Click += new ImageClickEventHandler(ImageButtonRefresh_Click);
            GridViewStreets.PageIndexChanging += new GridViewPageEventHandler(GridViewStreets_PageIndexChanging);
        }

        /// <summary>
        /// Visibility for the UPDATE PANEL
        /// </summary>
        private void TaskPrint_CheckedChanged(object sender, EventArgs e) {
            // The Dobalos panel is shown only while the TaskPrint check box is ticked.
            Dobalos.Visible = TaskPrint.Checked;
        }

        /// <summary>
        /// Reloads all drop-downs with every user before a search grid row is selected, so any
        /// stored person can be shown.
        /// </summary>
        private void OnSelectBefore(object sender, EventArgs e) {
            dataSourceCharge(UserType.All);
        }

        /// <summary>
        /// New tasks may only be assigned to users in Users_Actual.
        /// </summary>
        private void OnNewBefore(object sender, ImageClickEventArgs e) {
            dataSourceCharge(UserType.Active);

        }

        // Új gomb
        private void OnNew(Object sender, ImageClickEventArgs e) {
            // Clears the attachment delete panel and rebuilds the attachment links; the refresh
            // button is shown and the program type copy button hidden, because there is no saved
            // row to copy yet.
            PanelDel.Visible = false;
            AddURLs();
            ImageButtoRefresh.Visible = true;
            ImageButtonPRGType.Visible = false;
            conditionDelete(false);

            TaskPrint.Visible = false;
            TaskPrint.Checked = false;
            Dobalos.Visible = false;
        }

        /// <summary>
        /// Runs when a master grid row is selected: restores search defaults with the row's
        /// accepter, shows the copy button, and derives the displayed task number.
        /// </summary>
        private void OnSelect(object sender, EventArgs e) {
            GridView item = sender as GridView;

            // Column 12 holds the accepter; grid cell text is HTML-encoded, so it is decoded
            // before it is compared with drop-down values.
            string accepterDecode = System.Web.HttpUtility.HtmlDecode(item.SelectedRow.Cells[12].Text);

            Dobalos.Visible = false;
            ImageButtoRefresh.Visible = false;
            ImageButtonPRGType.Visible = true;

            conditionDelete(false, accepterDecode);

            AddURLs();

            // The displayed task number is the record id plus 10000, e.g. id 42 is shown as 10042.
            InputTextSimpleIID.Text = (10000 + int.Parse(MyMasterControl.getSelectedID())).ToString();
            // ActivePlus keeps the stored person in each drop-down even if that person is no
            // longer in Users_Actual.
            dataSourceCharge(UserType.ActivePlus);

            TaskPrint.Visible = false;
            TaskPrint.Checked = false;
            Dobalos.Visible = false;
        }

        /// <summary>
        /// Marks the task finished: ready date set to today, program type set to the first real
        /// entry, not in progress, ready and ready for test.
        /// </summary>
        private void ImageButtonElkeszult_Click(object sender, ImageClickEventArgs e) {
            InputDateReadyDate.Text = StringFunctions.DateAndAgeFunctions.formatDateNow(true);
            // Index 1 is the first entry after the empty item added by fillControl.
            InputDropDownSimplePRGType.SelectedIndex = 1;
            GraphicalCheckBoxNowInProgress.Checked = false;
            GraphicalChecReady.Checked = GraphicalCheckBoxReadyForTest.Checked = true;
            // Creater and UserName are loaded from the same array with an empty first item, so
            // their indexes line up and copying the index copies the same person.
            if (InputDropDownSimpleCreater.SelectedIndex == 0) {
                InputDropDownSimpleCreater.SelectedIndex = InputDropDownSimpleUserName.SelectedIndex;
            }
        }
        private void ImageButtoRefresh_Click(object sender, ImageClickEventArgs e) {
            // Fills all four dates with today in one chained assignment.
            InputDateBeiginDate.Text = InputDateEndDate.Text = InputDateReallyEndDate.Text = InputDateReadyDate.Text = StringFunctions.DateAndAgeFunctions.formatDateNow(true);
           
            // The responsible user is set to whoever accepted the task.
            InputDropDownSimpleUserName.Value = InputDropDownSimpleAccepter.Value;
            InputDropDownSimplePRGType.SelectedIndex = 1;
            GraphicalCheckBoxNowInProgress.Checked = false;
            GraphicalChecReady.Checked = GraphicalCheckBoxReadyForTest.Checked = true;
        }

        /// <summary>
        /// Remembers the chosen user in the IKSZO cookie; conditionDelete reads it on later visits
        /// to preset the search user and the accepter.
        /// </summary>
        private void ImageButtonCOOCKIE_Click(object sender, ImageClickEventArgs e) {
            if (InputDropDownSimpleUserName.GetControl.SelectedIndex > 0) {
                Response.Cookies["IKSZO"]["USER"] = InputDropDownSimpleUserName.Value;
                // DateTime.MaxValue as expiry keeps the cookie for as long as the browser allows.
                Response.Cookies["IKSZO"].Expires = DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Copies the selected task into a new row assigned to 'Kiosztani', with the program type
        /// switched between webiksz and winiksz.
        /// </summary>
        private void ImageButtonPRGType_Click(object sender, ImageClickEventArgs e) {
            string altProgType = "";
            // Index 0 is treated as no selection, and nothing is copied.
            if (InputDropDownSimplePRGType.SelectedIndex == 0) {
                return;
            }
            else if (InputDropDownSimplePRGType.Value.Equals("webiksz")) {
                altProgType = "winiksz";
            }
            else if (InputDropDownSimplePRGType.Value.Equals("winiksz")) {
                altProgType = "webiksz";
            }

            // INSERT ... SELECT copies every listed column from the row whose ID is the master
            // control's selected value, replacing only UserName and PRGType.
            string sql = $@"INSERT INTO myTaskManager (UserName,BeiginDate,EndDate,Phone,Email,Tittle,Description,Ready,Creater,Condition,Accepter
                ,ReallyEndDate,ReadyDate,PRGType,NowInProgress,Principal,PrgSubType,Attachments)
                SELECT 'Kiosztani',BeiginDate,EndDate,Phone,Email,Tittle,Description,Ready,Creater,Condition,Accepter
                ,ReallyEndDate,ReadyDate,'{altProgType}',NowInProgress,Principal,PrgSubType,Attachments FROM myTaskManager WHERE ID={MyMasterControl.SelectedValue}";
            // The copy is written before Back is called, so the master control returns to its
            // list.
            Fuggvenyek.DBFuncs.execSql(sql);

            MyMasterControl.Back(false, true);
        }

        private void ImageButtonTransferCancel_Click(object sender, ImageClickEventArgs e) {
            ModalPopupExtenderChangeNewDatabase.Hide();
        }


        /// <summary>
        /// Export confirm button of the popup: builds a WHERE clause from the popup conditions and
        /// passes the result table to excelhiv.
        /// </summary>
        private void ImageButtonChangeNewDatabase_Click(object sender, ImageClickEventArgs e) {
            string where = "";
            if (InputDropDownSimpleControlConditionOfPRGType.SelectedIndex > 0) {
                where += string.Format(" AND {0}='{1}'", "PRGType", EscapeSql(InputDropDownSimpleControlConditionOfPRGType.Value));
            }
            if (InputDropDownSimpleControlConditionOfPrgSubType.SelectedIndex > 0) {
                where += string.Format(" AND {0}='{1}'", "PrgSubType", EscapeSql(InputDropDownSimpleControlConditionOfPrgSubType.Value));
            }
            if (InputDropDownSimpleControlConditionOfAccepter.SelectedIndex > 0) {
                where += string.Format(" AND {0}='{1}'", "Accepter", EscapeSql(InputDropDownSimpleControlConditionOfAccepter.Value));
            }
            if (InputDropDownSimpleControlConditionOfUserName.SelectedIndex > 0) {
                where += string.Format(" AND {0}='{1}'", "UserName", EscapeSql(InputDropDownSimpleControlConditionOfUserName.Value));
            }
            if (InputDropDownSimpleControlConditionOfCreater.SelectedIndex > 0) {
                where += string.Format(" AND {0}='{1}'", "Creater", EscapeSql(InputDropDownSimpleControlConditionOfCreater.Value));
            }
            if (InputDropDownConditionOfSimpleTester.SelectedIndex > 0) {
                where += string.Format(" AND {0}='{1}'", "Tester", EscapeSql(InputDropDownConditionOfSimpleTester.Value));
            }

            // A grey (undecided) check box adds no condition; a ticked one filters on 1 and a
            // cleared one on 0.
            if (!GraphicalCheckBoxControlConditionOfReady.CheckState.Equals(BelneDex.CheckState.Gray)) {
                where += string.Format(" AND {0}={1}", "Ready", GraphicalCheckBoxControlConditionOfReady.Checked ? "1" : "0");
            }
            if (!GraphicalCheckBoxControlConditionOfNowInProgress.CheckState.Equals(BelneDex.CheckState.Gray)) {
                where += string.Format(" AND {0}={1}", "NowInProgress", GraphicalCheckBoxControlConditionOfNowInProgress.Checked ? "1" : "0");
            }
            if (!GraphicalCheckBoxConditionOfReadyForTest.CheckState.Equals(BelneDex.CheckState.Gray)) {
                where += string.Format(" AND {0}={1}", "ReadyForTest", GraphicalCheckBoxConditionOfReadyForTest.Checked ? "1" : "0");
            }
            if (!GraphicalCheckBoxConditionOfPontatlan.CheckState.Equals(BelneDex.CheckState.Gray)) {
                where += string.Format(" AND {0}={1}", "Pontatlan", GraphicalCheckBoxConditionOfPontatlan.Checked ? "1" : "0");
            }
            if (InputTextConditionOfPrincipal.Text.Length > 0) {
                where += string.Format(" AND {0} LIKE '{1}%'", "Principal", EscapeSql(InputTextConditionOfPrincipal.Text));
            }
            // Each date picker gives a from value and an optional to value; a to bound is added
            // only when it is not empty.
            if (DatumValasztoControlControlConditionOfBeiginDate.getDatumFromValue().Length > 0) {
                where += string.Format(" AND BeiginDate >= '{0}'{1}", EscapeSql(DatumValasztoControlControlConditionOfBeiginDate.getDatumFromValue()), String.IsNullOrEmpty(DatumValasztoControlControlConditionOfBeiginDate.getDatumToValue()) ? "" : string.Format(" AND BeiginDate <= '{0}'", EscapeSql(DatumValasztoControlControlConditionOfBeiginDate.getDatumToValue())));
            }
            // The end-date filter uses ReallyEndDate when it is set and falls back to EndDate, so
            // a moved deadline is the one that counts.
            if (DatumValasztoControlControlConditionOfEndDate.getDatumFromValue().Length > 0) {
                where += string.Format(" AND ISNULL(ReallyEndDate,EndDate) >= '{0}'{1}", EscapeSql(DatumValasztoControlControlConditionOfEndDate.getDatumFromValue()), String.IsNullOrEmpty(DatumValasztoControlControlConditionOfEndDate.getDatumToValue()) ? "" : string.Format(" AND ISNULL(ReallyEndDate,EndDate) <= '{0}'", EscapeSql(DatumValasztoControlControlConditionOfEndDate.getDatumToValue())));
            }
            if (DatumValasztoControlConditionOfReadyDate.getDatumFromValue().Length > 0) {
                where += string.Format(" AND ReadyDate >= '{0}'{1}", EscapeSql(DatumValasztoControlConditionOfReadyDate.getDatumFromValue()), String.IsNullOrEmpty(DatumValasztoControlConditionOfReadyDate.getDatumToValue()) ? "" : string.Format(" AND ReadyDate <= '{0}'", EscapeSql(DatumValasztoControlConditionOfReadyDate.getDatumToValue())));
            }

            // The 24 columns appear in the same order as the 24 headers in excelhiv. Bit flags
            // become 'NEM'/'Igen', dates use style 102 (yyyy.mm.dd), and long texts are cut to 300
            // characters with CR and LF removed so each row stays on one line.
            string sql = $@"
                SELECT IID,PRGType,PrgSubType,CASE WHEN Ready=0 THEN 'NEM' ELSE 'Igen' END AS Ready
                    ,CASE WHEN NowInProgress=0 THEN 'NEM' ELSE 'Igen' END AS NowInProgress,CASE WHEN ReadyForTest=0 THEN 'NEM' ELSE 'Igen' END AS ReadyForTest
                    ,CASE WHEN Pontatlan=0 THEN 'NEM' ELSE 'Igen' END AS Pontatlan ,UserName,Accepter,CONVERT(VARCHAR(10),BeiginDate,102) AS BeiginDate
                    ,CONVERT(VARCHAR(10),EndDate,102) AS EndDate,CONVERT(VARCHAR(10),ReallyEndDate,102) AS ReallyEndDate,Creater
                    ,CONVERT(VARCHAR(10),ReadyDate,102) AS ReadyDate
                    ,Tester,Principal,Tittle,REPLACE(REPLACE(LEFT(ISNULL( Description,''),300), CHAR(13), ''), CHAR(10), '') AS Description
                    ,REPLACE(REPLACE(LEFT(ISNULL( Condition,''),300), CHAR(13), ''), CHAR(10), '') AS Condition
                    ,REPLACE(REPLACE(LEFT(ISNULL( MiertPontatlan,''),300), CHAR(13), ''), CHAR(10), '') AS MiertPontatlan
                    ,REPLACE(REPLACE(LEFT(ISNULL( Comments,''),300), CHAR(13), ''), CHAR(10), '') AS Comments
                    ,CASE WHEN Attachments IS NOT NULL THEN 'Van' ELSE 'Nincs' END AS Attachments,Phone,Email FROM MyTaskManager WHERE 1=1 {where}";

            // A null or empty table makes excelhiv do nothing.
            excelhiv(Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sql));
        }

        /// <summary>
        /// Doubles every apostrophe so a value stays inside its quoted SQL literal, e.g. a'b
        /// becomes a''b; null is passed through as null.
        /// </summary>
        private static string EscapeSql(string value) {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Upload extensions that are refused by ButtonAttachNew_Click.
        /// </summary>
        private static readonly string[] ServerExecutableExtensions = { ".asp", ".aspx", ".asa", ".ashx", ".asmx", ".axd", ".cshtml", ".vbhtml", ".svc", ".cer", ".cdx", ".shtml", ".shtm", ".stm", ".idc", ".rem", ".soap", ".php" };

        /// <summary>
        /// Used before an upload is saved under the web application's folder.
        /// </summary>
        private static bool IsServerExecutableExtension(string ext) {
            // Trims whitespace, strips trailing dots and spaces and lower-cases before the lookup,
            // e.g. ".ASPX. " becomes ".aspx" and matches; a null extension becomes empty and does
            // not match.
            string normalized = (ext ?? string.Empty).Trim().TrimEnd('.', ' ').ToLowerInvariant();
            return ServerExecutableExtensions.Contains(normalized);
        }

        // Visibility for excell panel
        private void DropDownListAllTip_SelectedIndexChanged(object sender, EventArgs e) {
            // Hides the previous download link and message so a link for the old file type is not
            // left on screen.
            hyl.Visible = false;
            MyMasterPage.setLBLMessage("", false);
        }


        /// <summary>
        /// Resets the four status conditions of the export popup to grey (no filter) before showing
        /// it.
        /// </summary>
        private void Excel_Click(object sender, EventArgs e) {
            GraphicalCheckBoxControlConditionOfReady.CheckState = GraphicalCheckBoxControlConditionOfNowInProgress.CheckState =
                    GraphicalCheckBoxConditionOfReadyForTest.CheckState = GraphicalCheckBoxConditionOfPontatlan.CheckState = BelneDex.CheckState.Gray;
            ModalPopupExtenderChangeNewDatabase.Show();
        }

        private void ButtonAttachBack_Click(object sender, EventArgs e) {
            PanelDel.Visible = false;
        }

        /// <summary>
        /// Rebuilds the attachment string without the pairs whose check box was ticked in the
        /// delete list.
        /// </summary>
        private void ButtonAttachElementDel_Click(object sender, EventArgs e) {
            string[] wordArray = InputTextAttachments.Text.Split('$');
            string fileName = string.Empty;
            string krdID = string.Empty;
            int i = 0;
            InputTextAttachments.Text = string.Empty;
            // The text is "stored$shown$" pairs ending in '$', so Split gives one extra empty
            // element; i walks the pair starts, e.g. "1.pdf$a.pdf$2.doc$b.doc$" gives i = 0 and 2.
            while (i < wordArray.Length - 1) {

                // Pair i/2 matches check box item i/2 only because ButtonAttachDel_Click added one
                // item per pair in the same order.
                if (!CBLAttachDel.Items[i / 2].Selected) {
                    fileName = wordArray[i];
                    krdID = wordArray[i + 1];
                    InputTextAttachments.Text += string.Format("{0}${1}$", fileName, krdID);
                }

                i += 2;
            }
            PanelDel.Visible = false;
            AddURLs();
        }

        /// <summary>
        /// Opens the delete panel and lists the shown name of each attachment as a check box, one
        /// per pair.
        /// </summary>
        private void ButtonAttachDel_Click(object sender, EventArgs e) {
            PanelDel.Visible = true;
            CBLAttachDel.Items.Clear();
            string[] wordArray = InputTextAttachments.Text.Split('$');
            string fileName = string.Empty;
            string krdID = string.Empty;
            int i = 0;
            // Same pair walk as in ButtonAttachElementDel_Click; the item order defines which pair
            // each check box stands for.
            while (i < wordArray.Length - 1) {
                fileName = wordArray[i];
                krdID = wordArray[i + 1];
                CBLAttachDel.Items.Add(krdID);
                i += 2;
            }
        }

        /// <summary>
        /// Saves an upload under a new number from MySeq and appends the pair
        /// "number+extension$cleaned name$" to the attachment text.
        /// </summary>
        private void ButtonAttachNew_Click(object sender, EventArgs e) {
            string id = string.Empty;
            string ext = string.Empty;
            // Nothing is saved when there is no file or the extension is in
            // ServerExecutableExtensions; id then stays empty and the copy step below is skipped.
            if (FileUpLoad1.HasFile && !IsServerExecutableExtension(Path.GetExtension(FileUpLoad1.FileName))) {
                // The cleaned original name is only the shown link text; the file on disk is named
                // by the sequence number.
                string fileName = Fuggvenyek.StringFunctions.buildCorrectFileName(FileUpLoad1.FileName, "_");
                ext = Path.GetExtension(FileUpLoad1.FileName);

                // The counter is raised first and then read back, so the new value becomes this
                // upload's number.
                Fuggvenyek.DBFuncs.execSql("update MySeq set X=X+1");
                id = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>("select X from MySeq", null, null, true)[0][0].ToString();

                // Stored under temp\attachments of the application with the original extension,
                // e.g. 1234.pdf.
                string path = this.Page.Request.PhysicalApplicationPath + "\\temp\\attachments\\" + id + ext;
                FileUpLoad1.SaveAs(path);

                // The stored name comes first and the shown name second, which is the order
                // AddURLs and the delete handlers expect.
                InputTextAttachments.Text += id + ext + "$" + fileName + "$";
                AddURLs();
            }
            // Only when the request URL contains "localhost" is the file also copied to the shared
            // folder from appSettings.
            if (id.Length > 0 && Context.Request.Url.AbsoluteUri.ToLower().Contains("localhost")) {
                File.Copy(this.Page.Request.PhysicalApplicationPath + "\\temp\\attachments\\" + id + ext, AttachmentPath + id + ext);

                // The label is shown when the copy is not found in the shared folder after
                // File.Copy; ImageButtonSzukitClick hides it again.
                if (!File.Exists(AttachmentPath + id + ext)) {
                    LabelAttachMsg.Visible = true;
                }

            }

        }

        // Szerkesztő gombok
        private void ImageButtonSzukitClick(Object sender, ImageClickEventArgs e) {
            // Common handler for post, edit, back, cancel and return: resets search defaults,
            // reapplies the extra filter and searches again.
            conditionDelete(false);

            string wherePlus = plusWhere();
            if (wherePlus.Length > 0) {
                SzukitoControlMaster.WherePlus = wherePlus;
            }

            // The grid and its data source are put into the session under keys built from the
            // table name, control id and modal state before Find_Click runs.
            Session[SzukitoControl.getSESSION_SzukitoGridView("myTaskManager"
              , SzukitoControlMaster.ID, MyMasterControl.isModal())] = SzukitoControlMaster.Grid;
            Session[SzukitoControl.getSESSION_SzukitoGridDataSource("myTaskManager"
              , SzukitoControlMaster.ID, MyMasterControl.isModal())] = SzukitoControlMaster.DsMaster;

            // After the search the print check box is shown again, unticked, with its panel
            // hidden.
            SzukitoControlMaster.Find_Click();
            LabelAttachMsg.Visible = false;
            TaskPrint.Visible = true;
            TaskPrint.Checked = false;
            Dobalos.Visible = false;
        }

        // Keresési gomb
        private void ButtonFindDelete_Click(object sender, ImageClickEventArgs e) {
            // Clears the search conditions back to their defaults, including the cookie user.
            conditionDelete(true);
        }

        private void ButtonFind_Click(object sender, ImageClickEventArgs e) {

        }

        /// <summary>
        /// Writes the table to a file whose extension comes from DropDownListAllTip, with xls as
        /// the default for any other value.
        /// </summary>
        private void excelhiv(DataTable dt) {
            string ext = "xls";
            // "1" gives Csv, "2" xls, "3" xlsx.
            switch (DropDownListAllTip.SelectedValue) {
                case "1":
                    ext = "Csv"; break;
                case "2":
                    ext = "xls"; break;
                case "3":
                    ext = "xlsx"; break;
            }
            // The user name is part of the file name, so each user overwrites only their own
            // export in the temp folder.
            string fileName = $"MyTaskManager{MyMasterPage.getUser()}";
            string fName = $"MyTaskManager{MyMasterPage.getUser()}.{ext}";
            string filePath = $"{this.Page.Request.PhysicalApplicationPath}{FileStoreTemp.DIR_TEMP}\\{fName}";
            string filePathUrl = $"~/{FileStoreTemp.DIR_TEMP}/{fName}";

            // Nothing is written for a null or empty table.
            if (dt != null && dt.Rows.Count > 0) {
                string[] headerName = { "ID", "Program típus", "Alrendszer", "Elkészült vagy sem", "Aktuális végzett feladatok"
                , "Tesztelhető", "Pontatlan", "Felelős", "Felvette", "Felvétel", "Határidő", "Új határidő", "Elkészítette"
                , "Elkészítés dátuma", "Tesztelte", "Ötletgazda", "Feladat megnevezése", "A feladat részletes leírása", "A feladat elvégzéséhez szükséges"
                , "Miért volt pontatlan", "Megjegyzés", "Csatolmány", "Telefon", "E-mail" };

                // An array of 24 default cell types, one for each header.
                Classes.ExcelFunctions.CellType[] cellTypes = new Classes.ExcelFunctions.CellType[24];
                try {
                    // CSV goes through exportAndSave only when the type drop-down is visible and
                    // "1" is chosen; otherwise Sql2Xls writes the file and sets up the hyl link.
                    if (DropDownListAllTip.Visible && DropDownListAllTip.SelectedValue.Equals("1")) {
                        Classes.ExcelFunctions.exportAndSave(this.Page, fName, filePathUrl, filePath, new Classes.ExcelFunctions.ExcelInfo[] { new Classes.ExcelFunctions.ExcelInfo(headerName, dt, cellTypes) });
                    }
                    else {
                        Classes.ExcelFunctions.Sql2Xls(this.Page, dt, fileName, "." + ext, headerName, hyl, 2, "ures");
                    }
                }
                catch (InvalidOperationException) {
                    // An InvalidOperationException from the export is shown as a message asking
                    // for another file type; other exceptions are not caught here.
                    MyMasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }

            }

        }

        /// <summary>
        /// Rebuilds the attachment links in LiteralAttach from the '$' pairs: the stored name goes
        /// into the href, the shown name is the link text.
        /// </summary>
        private void AddURLs() {
            // The relative path climbs three folders from this page to the temp/attachments folder
            // where ButtonAttachNew_Click saves files.
            string folder = "../../../temp/attachments/";

            LiteralAttach.Text = string.Empty;

            string[] wordArray = InputTextAttachments.Text.Split('$');
            string fileName = string.Empty;
            string id = string.Empty;
            int i = 0;
            // Same pair walk as the delete handlers; an empty text gives one element and no links.
            while (i < wordArray.Length - 1) {
                fileName = folder + wordArray[i];
                id = wordArray[i + 1];
                // Both parts are HTML-encoded before they are placed in the anchor.
                LiteralAttach.Text += string.Format("<a href='{0}' target='_new'>{1}</a><br/>", System.Web.HttpUtility.HtmlEncode(fileName), System.Web.HttpUtility.HtmlEncode(id));
                i += 2;
            }
        }

        /// <summary>
        /// Szűrési feltételek törlése (puclis és normalis)
        /// </summary>
        private void conditionDelete(bool puc, string Actr = null) {

            // Three search check boxes return to grey (no filter) and the ready box is cleared.
            GraphicalCheckBoxFindNowInProgress.CheckState = BelneDex.CheckState.Gray;
            GraphicalCheckBoxFindTesztelni.CheckState = BelneDex.CheckState.Gray;
            GraphicalCheckBoxFindDokumentálni.CheckState = BelneDex.CheckState.Gray;
            GraphicalCheckBoxFindReady.Checked = false;

            // Reads the user saved by ImageButtonCOOCKIE_Click; a missing cookie gives null.
            string topUser = Request.Cookies["IKSZO"] != null ? Request.Cookies["IKSZO"]["USER"] : null;

            // A cookie user is applied only if it equals a value in Users_Actual; otherwise
            // neither drop-down is changed. The accepter takes Actr when given (the selected row's
            // accepter) and the cookie user otherwise.
            if (!String.IsNullOrEmpty(topUser)) {
                for (int i = 0; i < Users_Actual.GetLength(0); i++) {
                    if (Users_Actual[i, 1].Equals(topUser)) {
                        InputDropDownSimpleFindUser.Value = topUser;
                        if (Actr != null) {
                            InputDropDownSimpleAccepter.Value = Actr;
                        }
                        else {
                            InputDropDownSimpleAccepter.Value = topUser;
                        }
                        break;
                    }
                }
            }
            else {
                // Without a cookie the search user goes to the last list item.
                InputDropDownSimpleFindUser.SelectedIndex = InputDropDownSimpleFindUser.Items.Count - 1;
            }
        }


        /// <summary>
        /// GV Manipulation!!!!!!
        /// </summary>
        /// <returns></returns>
        private string plusWhere() {
            // Builds the extra filter without a leading AND. Tester and documenter conditions come
            // first; the user-name and ready conditions are used only when neither of these was
            // added.
            string where = "";

            // With user U and the test box ticked this gives "Tester LIKE 'U' AND TestDate IS
            // NULL", i.e. tasks U still has to test.
            if (InputDropDownSimpleFindUser.SelectedIndex > 0 && GraphicalCheckBoxFindTesztelni.CheckState.Equals(BelneDex.CheckState.True)) {
                where += $"Tester LIKE '{EscapeSql(InputDropDownSimpleFindUser.Value)}' AND TestDate IS NULL";
            }

            // The documenter condition needs the same selected user and is joined to a tester
            // condition with AND.
            if (InputDropDownSimpleFindUser.SelectedIndex > 0 && GraphicalCheckBoxFindDokumentálni.CheckState.Equals(BelneDex.CheckState.True)) {
                if (where.Length > 0) {
                    where += " AND ";
                }
                where += $"Dokumentalo LIKE '{EscapeSql(InputDropDownSimpleFindUser.Value)}' AND DocDate IS NULL";
            }

            // Only when no tester or documenter condition exists does the user filter apply to
            // UserName, with the ready flag if that box is not grey.
            if (where.Length == 0) {
                if (InputDropDownSimpleFindUser.SelectedIndex > 0) {
                    where += $"UserName LIKE '{EscapeSql(InputDropDownSimpleFindUser.Value)}'";
                }
                if (!GraphicalCheckBoxFindReady.CheckState.Equals(BelneDex.CheckState.Gray)) {
                    if (where.Length > 0) {
                        where += " AND ";
                    }
                    where += $"(Ready={(GraphicalCheckBoxFindReady.Checked ? "1" : "0")})";
                }
            }


            if (!GraphicalCheckBoxFindNowInProgress.CheckState.Equals(BelneDex.CheckState.Gray)) {
                if (where.Length > 0) {
                    where += " AND ";
                }
                where += $"NowInProgress={(GraphicalCheckBoxFindNowInProgress.Checked ? "1" : "0")}";
            }
            // The Pontatlan condition is appended only when some condition already exists; on its
            // own it adds nothing.
            if (GraphicalCheckBoxIsPontosit.CheckState.Equals(BelneDex.CheckState.True)) {
                if (where.Length > 0) {
                    where += " AND Pontatlan=1 ";
                }
            }
            // Unsuccessful-test filter, added when its check box is ticked.
            if (GraphicalCheckBoxFindSikertelenTest.CheckState.Equals(BelneDex.CheckState.True)) {
                if (where.Length > 0) {
                    where += " AND ";
                }
                where += "UnSuccessfulTest=1";
            }
            // An empty string means no extra filter; callers then leave WherePlus unchanged.
            return where;
        }






        /// <summary>
        /// Reloads every person drop-down of the form and of the export popup from the array chosen
        /// by type.
        /// </summary>
        private void dataSourceCharge(UserType type) {
            string[,] usersToLoad = null;
            bool plusActual = false;

            // Any other value would leave usersToLoad null.
            switch (type) {
                case UserType.All:
                    usersToLoad = Users;
                    break;
                case UserType.Active:
                    usersToLoad = Users_Actual;
                    break;
                case UserType.ActivePlus:
                    usersToLoad = Users_Actual;
                    plusActual = true;
                    break;
            }

            RefreshDropdown(InputDropDownSimpleAccepter, usersToLoad, plusActual, false);
            RefreshDropdown(InputDropDownSimpleUserName, usersToLoad, plusActual, true);
            RefreshDropdown(InputDropDownSimpleCreater, usersToLoad, plusActual, true);
            RefreshDropdown(InputDropDownSimpleTester, usersToLoad, plusActual, true);

            RefreshDropdown(InputDropDownSimpleControlConditionOfAccepter, usersToLoad, plusActual, false);
            RefreshDropdown(InputDropDownSimpleControlConditionOfUserName, usersToLoad, plusActual, false);
            RefreshDropdown(InputDropDownSimpleControlConditionOfCreater, usersToLoad, plusActual, false);


            RefreshDropdown(InputDropDownConditionOfSimpleTester, usersToLoad, plusActual, true);

            RefreshDropdown(InputDropDownSimpleDokumentalo, usersToLoad, plusActual, true);


            // The search user drop-down always gets the full Users list with an empty item,
            // whatever the type.
            InputDropDownSimpleFindUser.loadFromArray(Users, true);
        }

        /// <summary>
        /// Without plusActualItem the drop-down is just reloaded; with it, the current text/value
        /// is remembered, the list reloaded, and a missing person added back as an extra item and
        /// reselected.
        /// </summary>
        private static void RefreshDropdown(InputDropDownSimple dropdown, string[,] users, bool plusActualItem, bool NeedEmpty) {
            if (!plusActualItem) {
                dropdown.loadFromArray(users, NeedEmpty);
            }
            else {
                string oldValue = null;
                string oldText = null;
                // The old selection is remembered only when both value and text are non-empty.
                if (!string.IsNullOrEmpty(dropdown.Value) && !string.IsNullOrEmpty(dropdown.Text)) {
                    oldValue = dropdown.Value;
                    oldText = dropdown.Text;
                }
                // Reloading clears the selection, so the old value must be captured first.
                dropdown.loadFromArray(users, NeedEmpty);

                bool isFind = false;

                // Looks up the old text in column 0 (the display text).
                for (int i = 0; i < users.GetLength(0); i++) {
                    if (users[i, 0].Equals(oldText)) {
                        isFind = true;
                        break;
                    }
                }
                // E.g. a task held by a user who is in Users but not Users_Actual: that name is
                // appended as one extra item and selected, so saving does not change the person.
                if (!isFind) {
                    dropdown.Items.Add(new ListItem(oldText, oldValue));
                    dropdown.Value = oldValue;
                }
                else {
                    dropdown.Value = oldValue;
                }

            }
        }








        /// <summary>
        /// Returns the cached Datas, or loads it from the page store by page name and module id on
        /// first use in the request.
        /// </summary>
        private Datas Adatok {
            get {
                if (adatok != null) {
                    return adatok;
                }
                else {
                    // The stored copy is the one written by storeLocalParams in Page_Load or in
                    // the grid and refresh handlers.
                    adatok = Store.getLocalParams<Datas>(this.Page, "TaskManager", MyMasterPage.getModulID().ToString());
                    return adatok;
                }
            }
        }


        /// <summary>
        /// Panelek formázása.
        /// </summary>
        private void initPanel() {
            // Applies the shared panel coloring to the two list panels.
            setPanelColor(PanelStreets, true);

            setPanelColor(PanelSelectedStreet, true);
        }


        /// <summary>
        /// Gridviewk inicializálása (két fajta utca GridView-ja van).
        /// </summary>
        private void initGridView() {
            // Colors are applied on every request, before the select columns are checked.
            setGridColor(GridViewStreets);

            setGridColor(GridViewSelectedStreet);

            // The select column is added only when isCommandFieldFromGrid reports none, so
            // repeated Page_Load calls do not stack columns.
            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewStreets))
                initStreetsGridView();
            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewSelectedStreet))
                initSelectedStreetGridView();



            //Esemény kezelők.
            GridViewStreets
              .SelectedIndexChanged += new EventHandler(GridViewStreets_SelectedIndexChanged);
            GridViewSelectedStreet
              .SelectedIndexChanged += new EventHandler(GridViewSelectedStreet_SelectedIndexChanged);
        }


        /// <summary>
        /// Az utca GridView (baloldali) inicializálása.
        /// </summary>
        private void initStreetsGridView() {
            // Image select button with a right arrow; selecting a row moves it to the selected
            // list.
            CommandField field = new CommandField() {
                ShowSelectButton = true,
                ButtonType = ButtonType.Image,
                SelectImageUrl = WebIKSZ.IMG_MOVE_RIGHT_24,
                HeaderText = "Hozzá-<br/>adás",
                ItemStyle = {
                    HorizontalAlign = HorizontalAlign.Center,
                    Width = Unit.Pixel(30)
                },
                UpdateText = "",
                CancelText = "",
                Visible = true
            };

            // Added as the last column of the left grid.
            GridViewStreets.Columns.Add(field);

            GridViewStreets.SelectedRowStyle.BackColor = System.Drawing.Color.FromName("#91A8C0");
            GridViewStreets.SelectedRowStyle.Font.Bold = true;
            GridViewStreets.SelectedRowStyle.ForeColor = System.Drawing.Color.FromName("#FFCC00");
        }


        /// <summary>
        /// A kiválasztott utcák GridView-jának beállításai és a kiválasztófüggvény
        /// (jobboldali).
        /// </summary>
        private void initSelectedStreetGridView() {
            CommandField field = new CommandField() {
                ShowSelectButton = true,
                ButtonType = ButtonType.Image,
                SelectImageUrl = WebIKSZ.IMG_MOVE_LEFT_24,
                HeaderText = "Vissza-<br/>vonás",
                ItemStyle = {
                    HorizontalAlign = HorizontalAlign.Center,
                    Width = Unit.Pixel(30)
                },
                UpdateText = "",
                CancelText = "",
                Visible = true
            };

            // In the right grid the select column is inserted at position 0, so the back arrow is
            // the first column.
            GridViewSelectedStreet.Columns.Insert(0, field);
        }


        /// <summary>
        /// Ha kijelelünk egy tételt, akkor
        /// a kijelőlés bekerül a kiválasztottak utcák GridView-jába,
        /// a sort kitöröljük a sok utcák tömbből,
        /// és frissítjük mindkét GridView-t.
        /// 
        /// Első oszlop az utca ID-ja.
        /// </summary>
        private void GridViewStreets_SelectedIndexChanged(object sender, EventArgs e) {
            // The selected value is the row's ID key, used to find and move the row in Datas.
            string utcaIDs = GridViewStreets.SelectedValue.ToString();

            // The row is fetched before move; the result is not used further here.
            DataRow utcaRow = Adatok.getSelectedRow(utcaIDs);

            // move takes the row out of the available list into the selected list, and the state
            // is stored again so the next postback sees the change.
            Adatok.move(utcaIDs);

            // Every change to Adatok is stored back before refresh, because the next request
            // reloads it from the store.
            Store.storeLocalParams(this.Page, "TaskManager", MyMasterPage.getModulID().ToString(), Adatok);

            refresh();
        }


        private void GridViewSelectedStreet_SelectedIndexChanged(object sender, EventArgs e) {
            string utcaIDs = GridViewSelectedStreet.SelectedValue.ToString();

            // move_undo puts the row back into the available list.
            Adatok.move_undo(utcaIDs);

            Store.storeLocalParams(this.Page, "TaskManager", MyMasterPage.getModulID().ToString(), Adatok);

            refresh();
        }


        private void GridViewStreets_PageIndexChanging(object sender, GridViewPageEventArgs e) {
            // The grid is rebound with the current data first so the new page index applies to the
            // filtered rows.
            refresh(Adatok.Streets, GridViewStreets, true, Adatok.Selected_streets);

            // The selection is cleared because row indexes on the new page point to other rows.
            GridViewStreets.PageIndex = e.NewPageIndex;
            GridViewStreets.SelectedIndex = -1;
            GridViewStreets.DataBind();
        }

        /// <summary>
        /// Reloads only the available list from the database using the search fields.
        /// </summary>
        private void BrowseButton_Click(object sender, ImageClickEventArgs e) {
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString())) {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                refreshMaster(con);
            }
        }

        /// <summary>
        /// Kiválasztott kérelmek adatait lekérdezi az adatbázisból, majd a rekordokat betölti
        /// a mastertáblával megegyező szerkezetű táblába.
        /// </summary>
        private void ImageButtonRefresh_Click(object sender, ImageClickEventArgs e) {
            // Reloads the available list and then clears the selected list, each storing the state
            // and refreshing the grids.
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString())) {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                refreshMaster(con);
                // refreshDetail empties Selected_streets, so after this button nothing is
                // selected.
                refreshDetail(con);
            }
        }
        /// <summary>
        /// Returns when no list state exists; a statement is built and run only when the selected
        /// list is empty, after which the master control is cancelled and a message shown, and
        /// errors are shown through SetExceptionLabel.
        /// </summary>
        private void ImageButtonFinish_Click(object sender, ImageClickEventArgs e) {
            if (Adatok == null) {
                return;
            }
            string sql = "";
            if (Adatok.Selected_streets == null || Adatok.Selected_streets.Rows.Count == 0) {
                sql = $"DELETE  WHERE ={MyMasterControl.getSelectedID()} AND  ";
            }
            if (sql.Length > 0) {
                try {
                    using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString())) {
                        if (!con.State.Equals(ConnectionState.Open)) {
                            con.Open();
                        }
                        Fuggvenyek.DBFuncs.execSqlcon(con, sql, Page, 0);
                    }
                    MyMasterControl.Cancel(false, true);

                    MyMasterPage.setLBLMessage("Az ügyfelek pályázathoz rendelése elkészült!", false);
                }
                catch (Exception ex) {
                    MyMasterPage.SetExceptionLabel(ex, null);
                }
            }
        }

        /// <summary>
        /// Builds the search SQL for the available list, loads at most 300 rows ordered by title
        /// into Adatok.Streets, stores the state and rebinds both grids.
        /// </summary>
        private void refreshMaster(SqlConnection con) {
            string where = "";
            string sql = "";

            // User filter on the task's UserName, with the value quoted by EscapeSql.
            if (InputDropDownSimpleFindUser.SelectedIndex > 0) {
                where = $"AND T.UserName LIKE '{EscapeSql(InputDropDownSimpleFindUser.Value)}'";
            }
            if (!String.IsNullOrWhiteSpace(InputTextTask.Text)) {
                where += $"AND T.IID LIKE '{EscapeSql(InputTextTask.Text)}'";
            }
            // Matches the typed text anywhere in the begin date formatted as yyyy.mm.dd, so
            // "2023.05" finds every task begun in that month.
            if (!String.IsNullOrWhiteSpace(InputDateSzulIdoFind.Text)) {
                where += $"AND CONVERT(VARCHAR(10),T.BeiginDate,102) LIKE '%{EscapeSql(InputDateSzulIdoFind.Text)}%'";
            }
            // Column aliases ID, Nev, PlusN, Kiiras, UserName follow the layout Clear creates;
            // refresh sorts on the second column, Nev.
            sql = $@"
                SELECT TOP 300
                    T.ID
                    ,T.Tittle AS Nev
                    ,T.IID AS PlusN
                    ,convert(VARCHAR(10),T.BeiginDate,102) AS Kiiras
                    ,T.UserName AS UserName
                    
                FROM myTaskManager T
                WHERE 1=1 {where}
                ORDER BY Nev

            ";

            if (sql.Length > 0) {
                // The table replaces Streets entirely; rows already in the selected list are kept
                // out later by refresh.
                DataTable streets = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, MyMasterPage.TextAdmin, 0);
                Adatok.Streets = streets;
                Store.storeLocalParams(this.Page, "TaskManager", MyMasterPage.getModulID().ToString(), Adatok);
            }
            refresh();
        }

        private void refreshDetail(SqlConnection con) {

            // Empties the selected list in place and stores it.
            Adatok.Selected_streets.Clear();

            Store.storeLocalParams(this.Page, "TaskManager", MyMasterPage.getModulID().ToString(), Adatok);

            refresh();
        }


        /// <summary>
        /// A felsoroló GridView-k frissítése/
        /// </summary>
        private void refresh() {
            // Rebinds both grids; the left one is bound with the selected list so already chosen
            // rows are hidden there.
            if (Adatok != null) {
                refresh(Adatok.Streets, GridViewStreets, true, Adatok.Selected_streets);
                refresh(Adatok.Selected_streets, GridViewSelectedStreet, false);
            }
        }


        /// <summary>
        /// Binds target to view, leaving out rows whose first (int) column also appears in
        /// selectedTable, keeping at most 300, and sorting by the second column ascending.
        /// </summary>
        private void refresh(DataTable target, GridView view, bool cond = false, DataTable selectedTable = null) {
            view.DataSourceID = "";
            //Adatforrás inicializálása, és kezelése.
            if (target == null || target.Rows.Count == 0) {
                // A null or empty table binds the grid to nothing and clears its selection.
                view.DataSource = null;
                view.SelectedIndex = -1;
                view.DataSource = null;
                view.DataBind();

                return;
            }


            DataTable saved;

            // Without a non-empty selectedTable the target is bound as it is.
            if (selectedTable != null && selectedTable.Rows.Count > 0) {

                // Keeps rows whose ID is not among the selected IDs, e.g. target IDs 1,2,3 with
                // selected 2 keep 1 and 3.
                var cut = from row in target.AsEnumerable()
                          where !(from item in selectedTable.AsEnumerable()
                                  select item.Field<int>(0)).ToList().Contains(row.Field<int>(0))
                          select row;
                if (cut != null && cut.Count() > 0) {
                    // CopyToDataTable works only on a non-empty sequence, hence the Count check
                    // above.
                    saved = cut.Take(300).CopyToDataTable();
                }
                else {
                    // When every row is selected, an empty copy keeps the columns so sorting by
                    // name still works.
                    saved = target.Copy();
                    saved.Clear();
                }
            }
            else {
                saved = target;
            }

            DataView viewDs = saved.DefaultView;
            // Sorting uses the target's second column name, which is Nev for both tables.
            viewDs.Sort = string.Format("{0} ASC", target.Columns[1].ColumnName);

            view.DataSource = viewDs;
            view.SelectedIndex = -1;

            view.DataBind();

        }

        /// <summary>
        /// Creates the empty list tables on first load: streets with five columns and
        /// selected_streets as an empty copy of the same layout, both wrapped in a new Datas.
        /// </summary>
        private void Clear() {
            GridViewStreets.DataSourceID = "";
            GridViewSelectedStreet.DataSourceID = "";
            DataTable streets = new System.Data.DataTable();
            streets.Columns.Add("ID", typeof(int));
            streets.Columns.Add("Nev", typeof(string));
            streets.Columns.Add("PlusN", typeof(int));
            streets.Columns.Add("Kiiras", typeof(string));
            streets.Columns.Add("user", typeof(string));
            // The copy gives the selected list the same columns, so row IDs can be compared and
            // rows moved between the two tables.
            DataTable selected_streets = streets == null ? null : streets.Copy();
            if (selected_streets != null) {
                selected_streets.Clear();
            }

            // Sets the backing field directly; Page_Load then stores this object so later requests
            // can read it.
            adatok = new Datas(streets, selected_streets);
        }

        /// <summary>
        /// Passes the IDs of the selected list to the template browser for printing.
        /// </summary>
        protected void Print_Click(object sender, ImageClickEventArgs e) {
            List<string> printIds = new List<string>();
            // IDs are collected only while the right grid shows rows; otherwise an empty list is
            // passed on.
            if (GridViewSelectedStreet.Rows.Count > 0) {
                foreach (DataRow row in Adatok.Selected_streets.Rows) {
                    string print = row.ItemArray[0].ToString();
                    printIds.Add(print);
                }
            }
            // The first column of each selected row is the task ID from refreshMaster.
            IratmintaBrowser.callIratmintaBrowserTasks(this.Page, printIds);
        }
    }
}
