/*
 * Runs a two-tab page for circular-letter records and their document templates. The first tab
 * lists EllKorlevelek rows through a filter control: selecting a row asks to delete it, a
 * delete-all button asks to clear the whole table, and an export writes the filtered rows with
 * resolved client, address, decision and case-worker data to CSV, XLS or XLSX. The second tab
 * edits templates in an Iratminta table of the database whose name the session holds. An uploaded
 * file's text is copied into a field before the shared master control posts the record. A selected
 * template can be opened as an RTF file or merged with the current filter into a letter document.
 * Page_Load re-attaches every handler on each request, and the master control's own post and edit
 * handlers are swapped for this page's.
 */
using AjaxControlToolkit;
using Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.iratminta;
using kozszolgalati.pages.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Configuration;

namespace kozszolgalati.pages.Common
{
    public class KorlevelGeneral : System.Web.UI.Page
    {
        /// <summary>
        /// Master page of type WebIKSZ, cast in Page_Load; it supplies the message label, the user,
        /// the module ID and the filter setup helpers.
        /// </summary>
        WebIKSZ MyMasterPage;
        /// <summary>
        /// Shared toolbar and grid control taken from the master page; its New, Post, Edit, Back
        /// and Cancel buttons are rewired here, and its grid's selected value is used as the
        /// template ID.
        /// </summary>
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        /// <summary>
        /// ASP.NET fills these protected fields with the page's controls of the same ID.
        /// </summary>
        protected Panel PanelKodtarak;
        protected TabContainer TabContainerMain;
        protected TabPanel TabPanel3;
        protected UpdatePanel UpdatePanel1;
        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewDataA;
        protected SqlDataSource dsMasterA;
        protected HiddenField HiddenFieldErase;
        protected Panel PanelMerge;
        protected Label LabelMergeCaption;
        protected ImageButton ImageButtonMergeYES;
        protected ImageButton ImageButtonMergeNO;
        protected ModalPopupExtender ModalPopupExtenderMerge;
        protected Panel PanelReszletesAdatMegjelenito;
        protected ImageButton ImageButtonDeleteAll;
        protected Label LblDeleteAll;
        protected Label LabelAllTip;
        protected DropDownList DropDownListAllTip;
        protected HtmlGenericControl divDeleteAll;
        protected ImageButton ImageButton_ExcelExport;
        protected Label LblExcelExportButton;
        protected HyperLink hyl;
        protected HiddenField HiddenFieldEraseAll;
        protected Panel PanelEraseAll;
        protected Label LabelEraseAll;
        protected ImageButton ImageButtonEraseAllYes;
        protected ImageButton ImageButtonEraseAllNo;
        protected ModalPopupExtender ModalPopupExtenderEraseAll;
        protected TabPanel TabPanel2;
        protected Panel PanelIratminta;
        protected SzukitoControl SzukitoControlDetail;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected UpdatePanel UpdatePanelIratmintaButtons;
        protected HtmlTable TableKorlevelPanel;
        protected ImageButton ImageButtonOpenIratmintaPopup;
        protected Label LabelOpenIratmintaPopup;
        protected ImageButton ImageButtonEditDoc;
        protected Label LabelImageButtonEditDoc;
        protected Panel PanelDetail;
        protected TabContainer TabContainerDetail;
        protected TabPanel TabPanel4;
        protected Panel PanelAdatokDetail;
        protected ImageButton ImageButtonReturnDetail;
        protected InputTextSimple InputTextSimpleIratmintaNev;
        protected InputTextSimple InputTextSimpleEllatasID;
        protected InputTextSimple InputTextSimpleModulID;
        protected InputTextSimple InputTextSimpleIratminta;
        protected InputDropDown InputDropDownAssociation;
        protected InputDropDown InputDropDownCsoportID;
        protected UpdatePanel UpdPanelFeltolt;
        protected HtmlGenericControl DIV_Feltoltes;
        protected Label Label2;
        protected FileUpload FileUpLoad1;
        protected Button BTNFeltolt;
        protected InputTextSimple InputTextSimpleUploaded;

        /// <summary>
        /// Runs on every request, before postback control events, so handlers attached here are in
        /// place when a button or grid event is raised later in the same request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Throws InvalidCastException if the page's master is not a WebIKSZ.
            MyMasterPage = (WebIKSZ)Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // The panel layout and both drop-down lists are set up only on the first request.
            if (!IsPostBack)
            {
                // Panelek 
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainerMain);

                // Each inner pair is display text and value; the leading empty pair gives a blank
                // choice with an empty value.
                InputDropDownAssociation.loadFromArray(new string[,] {  { "", "" },
                                                                        { "Word", "W" },
                                                                        { "LibreOffice/OpenOffice", "L" }}, false, "");

                InputDropDownCsoportID.loadFromArray(new string[,] {  { "", "" },
                                                                        { "Boríték", "14" },
                                                                        { "Tértivevény", "15" },
                                                                        { "Körlevél", "16" }}, false, "");
            }

            // Puts the session's template database name where "$" stands in the detail query. The
            // session value must be set, since ToString is called on it directly.
            SzukitoControlDetail.DsMaster.SelectCommand =
                SzukitoControlDetail.DsMaster.SelectCommand.Replace("$", Session[KSZH_Future.SESSION_IRATDB].ToString());//new iratdb adatbazisból olvassa az iratmintát

            //grid design színek
            WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions.setGridColor(SzukitoControlMaster.Grid);

            //panel design szînek
            WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions.setPanelColor(new Panel[]{ PanelAdatMegjelenito
                    ,PanelKodtarak
                    ,PanelIratminta
                    ,PanelReszletesAdatMegjelenito
            });
            // betoltöm a tablakolumn változókba a nézetből a mezök nevét, hosszát , tipusát, 
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlDetail.Grid, SzukitoControlDetail, TabContainerDetail, PanelAdatokDetail, Session[KSZH_Future.SESSION_IRATDB]?.ToString() + "..Iratminta", "IratmintaID", SzukitoControlDetail.DsMaster, IsPostBack, ImageButtonReturnDetail);

            // Must run on every request, because it refreshes the session entries that hold the
            // master grid and its data source.
            CreateSzukitoPanel();

            // Selecting a row in the record grid is treated as a delete request and opens the
            // confirmation popup.
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(OnDelete);

            // AutoPostBack makes a change of export type post back at once, so the stale download
            // link can be hidden.
            DropDownListAllTip.AutoPostBack = true;
            DropDownListAllTip.SelectedIndexChanged += new EventHandler(DropDownListAllTip_SelectedIndexChanged);

            // Selecting a template hides the letter buttons panel until a back, cancel, post or
            // edit shows it again.
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);

            //Post/Edit/New/Back/Cancel gomb eseménykezelõinek felülírása
            MyMasterControl.disablePostHandler();
            // Handlers on one event run in the order they were added, so OnPost checks the upload
            // before OnplussVis runs.
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(MyMasterControl.OnplussVis);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBack);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnCancel);
            ImageButtonReturnDetail.Click += new ImageClickEventHandler(OnTopBack);

            // The New button and its label are shown with the detail grid only when a tab other
            // than the first one is active.
            MyMasterControl.addPlusControls(new System.Web.UI.Control[] { MyMasterControl.getNewButton(), MyMasterControl.getLblMaster_NewButton()}, SzukitoControlDetail.Grid, true, TabContainerMain.ActiveTabIndex != 0);

            MyMasterControl.addEventVisiblePluss(null, null);

            // Hides the delete-all button for users flagged in AdmUser.
            onlyRanger();

            TabContainerMain.ActiveTabChanged += OnMainTabChanged;

            BTNFeltolt.Click += BTNFeltolt_Click;

            ImageButtonEditDoc.Click += OnEditDoc;

            ImageButtonOpenIratmintaPopup.Click += OnCreateKorlevel;
        }

        /// <summary>
        /// Reads the onlyRanger flag of the logged-in user. Names are compared with surrounding
        /// spaces trimmed, and only accounts with UserID above 30 match. A true flag hides the
        /// delete-all button and its label. Any error, including a NULL flag, which makes
        /// Convert.ToBoolean throw, is caught, and the button stays visible.
        /// </summary>
        void onlyRanger()
        {
            using (SqlConnection sqlCon = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                // A freshly constructed connection is closed, so this branch always opens it.
                if (!sqlCon.State.Equals(ConnectionState.Open))
                {
                    sqlCon.Open();
                }
                // Single quotes in the login name are doubled so the name stays inside the SQL
                // string literal; a null name formats as an empty string.
                string StrSQL = string.Format("SELECT onlyRanger FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}')) AND UserID>30", User.Identity.Name?.Replace("'", "''"));
                try
                {
                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(sqlCon, StrSQL);
                    if (dt != null && dt.Rows.Count > 0 && Convert.ToBoolean(dt.Rows[0]["onlyRanger"]))
                    {
                        ImageButtonDeleteAll.Visible = false;
                        LblDeleteAll.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    string message = ex.ToString();
                }
            }
        }

        /// <summary>
        /// Keeps the New button in step with the active tab: it is visible only when the detail
        /// grid is visible and the first tab is not active, and its label follows the button.
        /// </summary>
        void OnMainTabChanged(object sender, EventArgs e)
        {
            MyMasterControl.getNewButton().Visible = SzukitoControlDetail.Grid.Visible && TabContainerMain.ActiveTabIndex != 0;
            MyMasterControl.getLblMaster_NewButton().Visible = MyMasterControl.getNewButton().Visible;
        }

        void OnSelect(Object sender, EventArgs e)
        {
            TableKorlevelPanel.Visible = false;
        }

        /// <summary>
        /// Refuses to post until an upload has filled the uploaded-file field, which
        /// BTNFeltolt_Click sets and OnNew clears.
        /// </summary>
        void OnPost(object sender, ImageClickEventArgs e)
        {
            if (!InputTextSimpleUploaded.IsFilled)
            {
                MyMasterPage.setLBLMessage("Töltse fel az iratmintafájlt.", false);
            }
            else
            {
                MyMasterControl.Post(true, false);
                TableKorlevelPanel.Visible = true;
            }
        }

        /// <summary>
        /// Edits through the master control, then shows the letter panel again.
        /// </summary>
        void OnEdit(object sender, ImageClickEventArgs e)
        {
            MyMasterControl.Edit();
            TableKorlevelPanel.Visible = true;
        }

        /// <summary>
        /// Back, cancel and the detail return button all undo the hiding done by OnSelect and
        /// OnNew.
        /// </summary>
        private void OnTopBack(object sender, ImageClickEventArgs e)
        {
            TableKorlevelPanel.Visible = true;
        }

        void OnCancel(object sender, ImageClickEventArgs e)
        {
            TableKorlevelPanel.Visible = true;
        }

        void OnBack(object sender, ImageClickEventArgs e)
        {
            TableKorlevelPanel.Visible = true;
        }

        /// <summary>
        /// Clearing the uploaded marker forces a new upload before this record can be posted. The
        /// module ID comes from the master page, and the EllatasID field is preset to the fixed
        /// value 4001.
        /// </summary>
        void OnNew(object sender, ImageClickEventArgs e)
        {
            InputTextSimpleUploaded.Text = string.Empty;
            InputTextSimpleModulID.Text = MyMasterPage.getModulID().ToString();
            InputTextSimpleEllatasID.Text = 4001.ToString();
            TableKorlevelPanel.Visible = false;
        }


        /// <summary>
        /// Records the uploaded file's name only when Upload found a file; that name is the marker
        /// OnPost checks.
        /// </summary>
        void BTNFeltolt_Click(object sender, EventArgs e)
        {
            if (Upload())
            {
                InputTextSimpleUploaded.Text = FileUpLoad1.FileName;
            }
        }

        /// <summary>
        /// Needs a selected template whose value parses as an integer, otherwise int.Parse throws
        /// FormatException.
        /// </summary>
        void OnCreateKorlevel(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.getGridView().SelectedValue == null || string.IsNullOrWhiteSpace(MyMasterControl.getGridView().SelectedValue.ToString()))
            {
                MyMasterPage.setLBLMessage("Előbb válasszon iratmintát.", false);
            }
            else
            {
                // Builds the filter condition from the record grid's filter and rewrites its
                // aliases to table names: for example "EK.JoinType = 2" becomes
                // "EllKorlevelek.JoinType = 2", and "KE." becomes "EllKerelem.".
                string where = SzukitoControlMaster.Szukites_Where_Create2().Replace("EK.", "EllKorlevelek.").Replace("KE.", "EllKerelem.");

                // The document is created in the temp directory; the returned file name is mapped
                // to a path there and opened in a popup.
                string filename = KorlevelDoc.saveDocEnvelope(Page, where, int.Parse(MyMasterControl.getGridView().SelectedValue.ToString()));
                FileFunctions.popupNewStoredFile(Page, StringFunctions.getMappedPath(FileStoreTemp.DIR_TEMP,filename));
            }
        }


        /// <summary>
        /// Writes the selected template's stored text to an .rtf file in the temp directory and
        /// opens it.
        /// </summary>
        void OnEditDoc(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.getGridView().SelectedValue == null || string.IsNullOrWhiteSpace(MyMasterControl.getGridView().SelectedValue.ToString()))
            {
                MyMasterPage.setLBLMessage("Előbb válasszon iratmintát.", false);
            }
            else
            {
                // Takes the first Iratminta value for the selected ID from the session's database;
                // indexing [0][0] throws if no row matches.
                string document = DBFuncs.getValueFromSql<DataRowCollection>(string.Format("select top 1 Iratminta from {0}..Iratminta where IratmintaID = {1}", Session[KSZH_Future.SESSION_IRATDB].ToString(), Convert.ToInt32(MyMasterControl.getGridView().SelectedValue)))[0][0].ToString();

                // The file name joins the grid's fifth cell text, the database name and the user,
                // so one user reopening the same template overwrites the same file.
                string filename = StringFunctions.buildCorrectFileName(MyMasterControl.getGridView().SelectedRow.Cells[4].Text+"_"+DBFuncs.getDBName() + "_" + MyMasterPage.getUser() + ".rtf");

                // WriteAllText replaces any existing file of that name.
                File.WriteAllText(this.Page.Request.PhysicalApplicationPath + "\\" + FileStoreTemp.DIR_TEMP + "\\" + filename, document);

                FileFunctions.popupNewStoredFile(this.Page, StringFunctions.getMappedPath(FileStoreTemp.DIR_TEMP, filename));
            }
        }

        /// <summary>
        /// Loads the chosen file's text into the template field and returns whether a file was
        /// sent. The file is saved to the temp directory, read back as text and deleted, so nothing
        /// stays on disk. With required set to false, a missing file returns false without a
        /// message.
        /// </summary>
        private bool Upload(bool required = true)
        {
            if (FileUpLoad1.HasFile)
            {
                string savePath = this.Page.Request.PhysicalApplicationPath + FileStoreTemp.DIR_TEMP + "\\" + StringFunctions.buildCorrectFileName(FileUpLoad1.FileName);

                FileUpLoad1.SaveAs(savePath);

                string document = File.ReadAllText(savePath);

                File.Delete(savePath);

                SqlConnection sqlcon = new SqlConnection(ConfigurationManager.ConnectionStrings[Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString);
                char changeCharTo = '$';
                // Every '&' in the text becomes '$' before it is stored, for example "A & B"
                // becomes "A $ B".
                document = document.Replace('&', changeCharTo);

                // The text travels in this field, so the master control's post stores it with the
                // record.
                InputTextSimpleIratminta.Text = document;

                MyMasterPage.setLBLMessage("A feltöltés megtörtént.", false);

            }
            else
            {
                if (required) MyMasterPage.setLBLMessage("Kérem tallózza ki a feltöltendő iratminta fájlt.", false);
                return false;
            }
            return true;

        }
        
        /// <summary>
        /// Only shows the confirmation; the deletion itself happens in MergeYes_Click.
        /// </summary>
        private void OnDelete(object sender, EventArgs e)
        {
            ModalPopupExtenderMerge.Show();
        }

        /// <summary>
        /// Clearing the selection leaves no row marked for deletion.
        /// </summary>
        protected void MergeNo_Click(object sender, ImageClickEventArgs e)
        {
            SzukitoControlMaster.Grid.SelectedIndex = -1;
            ModalPopupExtenderMerge.Hide();
        }

        protected void MergeYes_Click(object sender, ImageClickEventArgs e)
        {
            string idrec = SzukitoControlMaster.Grid.SelectedValue.ToString();
            using (SqlConnection sqlCon = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                if (!sqlCon.State.Equals(ConnectionState.Open))
                {
                    sqlCon.Open();
                }
                if (DBFuncs.execSqlcon(sqlCon, "DELETE EllKorlevelek WHERE ID = @ID", new SqlParameter[] { new SqlParameter("@ID", idrec) }))
                {
                    MyMasterPage.setLBLMessage(Constants.SIKERES_Torles);
                }
            }
            SzukitoControlMaster.Grid.SelectedIndex = -1;
            SzukitoControlMaster.Find_Click();
            ModalPopupExtenderMerge.Hide();
            MyMasterPage.setLBLMessage("A törlés sikeres!");
        }

        /// <summary>
        /// Only shows the confirmation popup; EraseAllYes_Click does the work.
        /// </summary>
        protected void DeleteAllClick(object sender, EventArgs e)
        {
            ModalPopupExtenderEraseAll.Show();
        }

        protected void EraseAllNo_Click(object sender, ImageClickEventArgs e)
        {
            SzukitoControlMaster.Grid.SelectedIndex = -1;
            ModalPopupExtenderEraseAll.Hide();
        }
       
        /// <summary>
        /// Deletes every EllKorlevelek row, not only the filtered ones, then refreshes the grid and
        /// closes the popup.
        /// </summary>
        protected void EraseAllYes_Click(object sender, ImageClickEventArgs e)
        {
            SzukitoControlMaster.Grid.SelectedIndex = -1;
            using (SqlConnection sqlCon = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                if (!sqlCon.State.Equals(ConnectionState.Open))
                {
                    sqlCon.Open();
                }
                if (DBFuncs.execSqlcon(sqlCon, "DELETE EllKorlevelek"))
                {
                    MyMasterPage.setLBLMessage(Constants.SIKERES_Torles);
                }
            }
            SzukitoControlMaster.Find_Click();
            ModalPopupExtenderEraseAll.Hide();
            MyMasterPage.setLBLMessage("A törlés sikeres!");
        }

        /// <summary>
        /// Builds the filter panel for the record grid under the name EllKorlevelek and stores the
        /// grid and its data source in session, under keys built from that name and the filter
        /// control's ID. Both branches store the data source, so the entry is refreshed on every
        /// request.
        /// </summary>
        public void CreateSzukitoPanel()
        {
            GridView gridView = SzukitoControlMaster.Grid;
            string gridName = "EllKorlevelek";
            SzukitoControlMaster.Szukito_Panel_Control_Create(gridView, gridName, MyMasterPage.getLBLMessage(), false, "");
            Session[SzukitoControl.getSESSION_SzukitoGridView(gridName, SzukitoControlMaster.ID)] = gridView;

            if (!IsPostBack)
            {
                Session[SzukitoControl.getSESSION_SzukitoGridDataSource(gridName, SzukitoControlMaster.ID)] = SzukitoControlMaster.DsMaster;
            }
            else
            {
                Session[SzukitoControl.getSESSION_SzukitoGridDataSource(gridName, SzukitoControlMaster.ID)] = SzukitoControlMaster.DsMaster;
            }
        }
        
        /// <summary>
        /// Exports the filtered records with one row per record. JoinType 1 rows get their client
        /// from EllKerelem, and other types from EllFelvetel. Addresses come from the client's
        /// primary address, and the decision type and number depend on JoinType.
        /// </summary>
        protected void ExcelExportClick(object sender, EventArgs e)
        {
            // The FV and SZ2 self-joins look for a later review or suspension of the same
            // admission, and the WHERE clause keeps rows where none exists, so only the latest one
            // remains. For example, with reviews dated d1 and d2 where d1 < d2, the d1 row finds
            // FV = d2 and is dropped, and the d2 row is kept. Equal dates are ordered by ID. The
            // filter condition is appended after the fixed conditions.
            string SqlCommand = string.Format(@"
                SELECT 
                    ISNULL(ti.MEGNEVEZES + ' ','') + U.Ugyfelnev AS FullName 
                    , ISNULL(CT.IrSzam+' ', '') IrSzam
                    , ISNULL(CT.TelepulesNev,'') AS TelepulesNev
                    , CASE WHEN uc.Helyrajziszam IS NULL THEN '' ELSE uc.Helyrajziszam END AS Helyrajziszam
                    , CASE WHEN cu.KozteruletNev IS NULL THEN '' ELSE cu.KozteruletNev END
                        + CASE WHEN cu.KozteruletNev IS NULL OR ckj.Megnevezes IS NULL THEN '' ELSE ' ' + ckj.Megnevezes END AS Kozterulet
                    , CASE WHEN uc.Hazszam IS NULL THEN '' ELSE uc.Hazszam END AS Hazszam
                    , CASE JoinType WHEN 1 THEN 'Elutasítás'
                                    WHEN 2 THEN 'Megállapítás'
                                    WHEN 3 THEN 'Felülvizsgálat'
                                    WHEN 4 THEN 'Szünetelés'
                                    WHEN 5 THEN 'Megszüntetés'
                                    ELSE '' END AS Tip
                    , CASE JoinType WHEN 1 THEN KE.ElutIktatoSzam
                                    WHEN 2 THEN F.FelvUgyiratszam
                                    WHEN 3 THEN FV0.Ugyiratszam
                                    WHEN 4 THEN SZ0.KezdeteHatSzam
                                    WHEN 5 THEN F.MegszUgyiratszam
                                    ELSE '' END AS HatSzam
                    , D.DolgozoNev
                    ,EF.Rovidnev
                FROM EllKorlevelek EK
                    LEFT OUTER JOIN EllFelvetel F ON (EK.JoinType != 1 AND F.FelvetelID = EK.FelvetelID)
                    LEFT OUTER JOIN EllKerelem KE ON (EK.JoinType = 1 AND KE.KerelemID = EK.KerelemID)
                    LEFT OUTER JOIN SzeUgyfel U ON ISNULL(F.UgyfelID,KE.UgyfelID) = U.UgyfelID
                    LEFT OUTER JOIN SzeUgyfelCim uc ON u.UgyfelID = uc.UgyfelID AND uc.Elsodleges = 1
                    LEFT OUTER JOIN CimTelepules ct ON uc.TelepulesID = ct.TelepulesID
                    LEFT OUTER JOIN CimUtca cu ON cu.UtcaID = uc.UtcaID
                    LEFT OUTER JOIN CimKozterJellege ckj ON ckj.KozJellegID = cu.JellegID    
                    LEFT OUTER JOIN EllFelulvizsgalat FV0 ON EK.JoinType = 3 AND FV0.FelvetelID = F.FelvetelID
                    LEFT OUTER JOIN EllFelulvizsgalat FV ON EK.JoinType = 3 AND FV.FelvetelID = FV0.FelvetelID 
                    AND (FV.Datum > FV0.Datum OR (FV.Datum=FV0.Datum AND FV.FVizsgID>FV0.FVizsgID))
                    LEFT OUTER JOIN EllSzunet SZ0 ON EK.JoinType = 4 AND SZ0.FelvetelID = F.FelvetelID
                    LEFT OUTER JOIN EllSzunet SZ2 ON EK.JoinType = 4 AND SZ2.FelvetelID = SZ0.FelvetelID                                  
                    AND (SZ2.Kezdete > SZ0.Kezdete OR (SZ2.Kezdete=SZ0.Kezdete AND SZ2.SzunetID>SZ0.SzunetID))
                    LEFT OUTER JOIN Dolgozo D ON (EK.JoinType in (2,4,5) AND D.DolgozoID = F.UgyintezoID)
                        OR (EK.JoinType = 1 AND D.DolgozoID = KE.UgyintezoID)
                        OR (EK.JoinType = 3 AND D.DolgozoID = FV0.VegezteDolgozoID)
                    LEFT OUTER JOIN EllForma EF ON ISNULL(F.EllFormaID,KE.EllFormaID) = EF.EllFormaID 
                    LEFT OUTER JOIN SzeTitulus ti ON (U.TitulusID = ti.ID)
                WHERE FV.FelvetelID IS NULL AND SZ2.FelvetelID IS NULL {0}
                ORDER BY UgyfelNev", SzukitoControlMaster.Szukites_Where_Create2());
            SqlDataSource dsHistory = new SqlDataSource();
            dsHistory.ConnectionString = DBFuncs.ConnS_Func_Ret();
            dsHistory.SelectCommand = SqlCommand;

            using (SqlConnection sqlCon = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                if (!sqlCon.State.Equals(ConnectionState.Open))
                {
                    sqlCon.Open();
                }
                if (SqlCommand != null)
                {
                    string sqlstr = string.Format(SqlCommand);

                    // Value "1" gives CSV and "2" gives XLS; "3" or any other value gives XLSX.
                    string tipus = "xlsx";
                    switch (DropDownListAllTip.SelectedValue)
                    {
                        case "1":
                            tipus = "Csv";
                            break;
                        case "2":
                            tipus = "xls";
                            break;
                        case "3":
                            tipus = "xlsx";
                            break;
                    }

                    // File names carry the user name, so each user overwrites only their own
                    // export of a given type, for example korlevel<user>.xlsx.
                    string xlsx = "korlevel" + MyMasterPage.getUser();
                    string FileNameSave = string.Format("korlevel{0}.{1}", MyMasterPage.getUser(), tipus);
                    string fileNameSave = string.Format("{0}{1}\\{2}", Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, FileNameSave);
                    string fileNameOpen = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, FileNameSave);

                    // Runs outside the try block, so a failing query is not turned into the format
                    // message.
                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(sqlCon, sqlstr);
                    try
                    {
                        // An empty result creates no file and shows no message.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            string[] heads = new string[]{  "Ügyfél"
                                                    ,"Irányítószám"
                                                    ,"Település"
                                                    ,"Helyrajzi szám"
                                                    ,"Közterulet"
                                                    ,"Házszam"
                                                    ,"Határozat típusa"
                                                    ,"Határozat száma"
                                                    ,"Ügyintéző"
                                                    ,"Ellátási forma"
                                                };
                            // One default cell type for each of the ten headings.
                            ExcelFunctions.CellType[] types = new ExcelFunctions.CellType[10];

                            // CSV is written by exportAndSave; XLS and XLSX go through Sql2Xls,
                            // which is given the download link control hyl.
                            if (DropDownListAllTip.SelectedValue.Equals("1"))
                            {
                                ExcelFunctions.exportAndSave(this.Page, FileNameSave, fileNameOpen, fileNameSave, new ExcelFunctions.ExcelInfo[] { new ExcelFunctions.ExcelInfo(heads, dt, types) });
                            }
                            else
                            {
                                ExcelFunctions.Sql2Xls(this.Page, dt, xlsx, "." + tipus , heads, hyl, 2, "ures");
                            }
                        }
                    }
                    catch (System.InvalidOperationException)
                    {
                        MyMasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!");
                    }
                }
            }
        }

        /// <summary>
        /// A new export type makes the previous download link and message stale, so both are
        /// cleared.
        /// </summary>
        private void DropDownListAllTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            hyl.Visible = false;
            MyMasterPage.setLBLMessage("");
        }
    }
}
