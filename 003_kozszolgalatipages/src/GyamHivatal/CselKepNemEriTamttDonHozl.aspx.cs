/*
 * Drives an editing page for one master record and its child rows. Page_Load runs on every
 * request: it fills lists and labels on the first load only, and rewires the master grid, the
 * buttons, the pickers and the child temp table each time. OnSelect, OnEdit and OnPost call the
 * master control themselves. Around those calls, createUserControls and removeUserControls move
 * the controls of six side panels into PanelAdatok and back, and the picker controls write their
 * state into hidden text boxes first. The Felulv child rows live in a temp table with their own
 * handlers, and saving one can reload MySegito or MySegito2. Page_LoadComplete then relabels the
 * date fields from the year of InputDateDatum.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.GyamHivatal.Common;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class CselKepNemEriTamttDonHozl : System.Web.UI.Page, IIntezkedesMain, kozszolgalati.pages.Common.IEditUserControl
    {
        #region Global variables
        /// <summary>
        /// Taken from Page.Master at the start of every Page_Load, so it is not set before that
        /// point in a request.
        /// </summary>
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// Comes from MyMasterPage.getMasterControl(). It owns the grid, the main buttons, the
        /// temp-table list and the Post, Edit and SelectedIndex calls used below.
        /// </summary>
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Holds the value returned by GyHivCommon.addHatarozatAndAdatlapButton during Page_Load.
        /// </summary>
        private GyHivCommon MyGyHivCommon = null;
        #endregion

        #region Page lifecycle
        /// <summary>
        /// Handlers added in code are not kept between requests, so everything outside the
        /// IsPostBack block must run again on each postback for the button and grid events to fire.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Get the master page reference
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)this.Page.Master;
            // Get the master control
            MyMasterControl = MyMasterPage.getMasterControl();

            // The list contents and the tooltips are set only on the first request.
            if (!IsPostBack)
            {
                // Set the controls
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // Set tooltips
                GyHivCommon.setGridMegnevezesek(GridViewData);
                // Fill Ugyintezo field
                GyHivCommon.fillUgyintField(LabelUgyintID, DropDownListUgyintID);

                // Both dropdowns take their items from the ListaData.TamogatottDonteshozatal
                // arrays, with the same true flag passed to each.
                InputDropDownSegitoTipus.loadFromArrayAktiv(ListaData.TamogatottDonteshozatal.SegitoTipus, true);
                InputDropDownJellege.loadFromArrayAktiv(ListaData.TamogatottDonteshozatal.Jellege, true);

                // These codes are what OnFelulvEredmChange and InitEredmenyControls test against
                // "BD".
                Fuggvenyek.Control_Functions.fillControlWithArray3Aktiv(DropDownListFelulvEredm, kozszolgalati.pages.GyamHivatal.Common.ListaData.TamogatottDonteshozatal.FelulvEredmeny, true, false);
            }
            // The Jellege array is turned into a view using its id and nev columns, and that view
            // replaces the "$1$" placeholder in the master select command. If the placeholder is
            // absent, string.Replace returns the text unchanged.
            String Jelleg = ListaData.toView(ListaData.TamogatottDonteshozatal.Jellege, "id", "nev");
            dsMaster.SelectCommand = dsMaster.SelectCommand.Replace("$1$", Jelleg);

            // Initialize page handlers
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2,
                PanelAdatok, "GyHivCselKepNemEriTamttDonHozlMain", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);

            // The return button is shown only when the page is modal and was opened straight into
            // editing. Both conditions are needed.
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            // Set New button handler
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            // Set Post button handler
            MyMasterControl.disablePostHandler();
            // OnPost, OnEdit and OnSelect call MyMasterControl.Post, Edit and SelectedIndex
            // themselves, so each matching default handler is disabled before the page's own
            // handler is attached.
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
           // Set Edit button handler
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            // Set select record handler
            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);
            // Set Cancel button handler
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnBackCancel);
            // Cancel, Back and Return all share OnBackCancel.
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(OnBackCancel);

            // Each picker is bound to the hidden text box that stores its ID. loadFromTextBoxDB
            // and saveToTextBoxDB later move values between the picker and that box.
            MySegito.init(TextBoxDBSegitoID, this.Page, MyMasterPage, PanelAdatok);
            MySegito.GetPopup.Caption = "Támogató 1. kijelölés";

            MySegito2.init(TextBoxDBSegito2ID,  this.Page, MyMasterPage, PanelAdatok);
            MySegito2.GetPopup.Caption = "Támogató 2. kijelölés";

            MyFelulvSegitoID.init(TextBoxDBFelulvSegitoID, this.Page, MyMasterPage, PanelAdatok);
            MyFelulvSegitoID.GetPopup.Caption = "Új támogató kijelölés";

            MyFelulvFelmentett.init(TextBoxDBFelulvFelmentettID, this.Page, MyMasterPage, PanelAdatok);
            MyFelulvFelmentett.GetPopup.Caption = "Felmetett támogató kijelölése";

            // MyKepviseloAdatai must be initialised before MySegitsSzorulo, because it is passed
            // into MySegitsSzorulo.init.
            MyKepviseloAdatai.init(this.Page, PanelAdatok, MyMasterPage, false, false, true);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyKepviseloAdatai.GetPopup.Caption = "Gondnok kijelölés";

            MySegitsSzorulo.init(TextBoxDBSegitsegreSzoruloID, this.Page, MyMasterPage, PanelAdatok, null, null, MyKepviseloAdatai, null, null, true);
            MySegitsSzorulo.GetPopup.Caption = "Segítségre szoruló kijelölése";

            // Set layout properties for TempTables
            TempControlFelulv.initPage(PanelFelulv, MyMasterPage, MyMasterControl.isModal());
            // Registers the Felulv temp table with the master control. It gives the tab id, the
            // control, the data source, the table name, the foreign-key column "FKID" and the key
            // column "ID".
            MyMasterControl.putListTempTable(new kozszolgalati.Classes.TempOperation(TabPanelFelulv.ID,
                TempControlFelulv, DSFelulv, "GyHivTamttDonHozlFelulv", "FKID", "ID", MyMasterPage, MyMasterControl.isModal()));

            // The Elovezetes child list is linked to the master through the "TamDontesID" foreign
            // key. It reuses the same master page, master control and modal flag.
            ElovezetesParams ElovParams = new ElovezetesParams()
            {
                GetDataSource = DSElovezetes,
                GetForeignKeyName = "TamDontesID",
                GetMasterControl = this.MyMasterControl,
                GetMasterPage = MyMasterPage,
                GetTabPanel = TabPanelElovezetes,
                GetTempControl = TempControlElovezetes,
                IsModal = this.MyMasterPage.getMasterControl().isModal()
            };
            // Set layout properties for TempTables.
            MyElovezetesControl.init(ElovParams);


            // Set New button handler
            TempControlFelulv.disableNewHandler();
            // The temp control's own New and Save handlers are disabled first, so OnNewFelulv and
            // OnSaveFelulv can run extra steps around tempNew and tempSave.
            TempControlFelulv.ButtonAdd.Click += new ImageClickEventHandler(OnNewFelulv);
            // Set Save button handler
            TempControlFelulv.disableSaveHandler();
            TempControlFelulv.ButtonSave.Click += new ImageClickEventHandler(OnSaveFelulv);
            // Set Cancel button handler
            TempControlFelulv.ButtonCancel.Click += new ImageClickEventHandler(OnCancelFelulv);
            // Set select record handler
            TempControlFelulv.GridViewtemp.SelectedIndexChanged += new EventHandler(OnSelectFelulv);

            // Those buttons insert to the master buttons panel which are every error linkedd, where a first focus is happen
            MyGyHivCommon = GyHivCommon.addHatarozatAndAdatlapButton(this, MyMasterPage);

            /* For opening a popup window and another auxiliaries  */
            // Event for browsing from MyEvent to Parent Event
            MyMasterControl.addEventVisiblePluss(null, null);

            // Set the Target control for a BC
            BrowseControlSegitoBirIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsSegitoBirID });
            // Browse button event
            BrowseControlSegitoBirIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(OnSegitoBirBrowse);

            // Set the target control for a BC
            BrowseControlKirGyamIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsKirGyamID });
            // Browse button event
            BrowseControlKirGyamIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(OnKirGyamBrowse);

            // Each checkbox shows or hides its own detail panel. CheckAllEvents calls the same
            // handlers again after a record is loaded or created.
            GraphicalCheckBoxTamFelment_A_.CheckedChanged += new EventHandler(OnTamFelmentCheck);
            GraphicalCheckBoxTamElmozd_B_.CheckedChanged += new EventHandler(OnTamElmozdCheck);
            GraphicalCheckBoxTamFelfugg_C_.CheckedChanged += new EventHandler(OnTamFelfuggCheck);
            GraphicalCheckBoxTamMegszun_D_.CheckedChanged += new EventHandler(OnTamMegszunCheck);
            GraphicalCheckBoxCselkReszKorl_.CheckedChanged += new EventHandler(OnReszlKorlCheck);

            // Changing the result code switches between the new-supporter picker and the dropdown
            // of current supporters.
            DropDownListFelulvEredm.SelectedIndexChanged += new EventHandler(OnFelulvEredmChange);
        }

        /// <summary>
        /// LoadComplete runs after the postback event handlers. The labels therefore follow a date
        /// that OnSelect or OnNew loaded in the same request. If the date box is empty, every label
        /// keeps its previous text.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            /* Új, Módosítás Évszám alapján ez alapján felirat lesz Végleges vagy Jogerős */
            if (InputDateDatum.GetTextBoxDB.Text != string.Empty)
            {
                // For example, a date in 2017 gives "Jogerős:" and a date of 2018.01.01 gives
                // "Végleges:". The same year test is repeated for each of the six date controls.
                if (InputDateDatum.Date.Year < 2018)
                {
                    InputDateKirGyamHatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateKirGyamHatJogeros.LabelDate = "Végleges:";
                }
                if (InputDateDatum.Date.Year < 2018)
                {
                    InputDateSegitoBirHatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateSegitoBirHatJogeros.LabelDate = "Végleges:";
                }

                if (InputDateDatum.Date.Year < 2018)
                {
                    InputDateKirGyam2HatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateKirGyam2HatJogeros.LabelDate = "Végleges:";
                }

                if (InputDateDatum.Date.Year < 2018)
                {
                    // These two controls use LabelDateWithBR and take the text with the "&nbsp;$"
                    // prefix, while the others use LabelDate.
                    InputDateTMegsz_A_Jogeros_.LabelDateWithBR = "&nbsp;$Jogerős:";
                }
                else
                {
                    InputDateTMegsz_A_Jogeros_.LabelDateWithBR = "&nbsp;$Végleges:";
                }
                if (InputDateDatum.Date.Year < 2018)
                {
                    InputDateTMegsz_B_Jogeros_.LabelDateWithBR = "&nbsp;$Jogerős:";
                }
                else
                {
                    InputDateTMegsz_B_Jogeros_.LabelDateWithBR = "&nbsp;$Végleges:";
                }

                if (InputDateDatum.Date.Year < 2018)
                {
                    InputDateFelulvHatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateFelulvHatJogeros.LabelDate = "Végleges:";
                }
            }

        }

        /// <summary>
        /// The controls are enabled when the selected code is non-empty and is contained in "BD",
        /// such as "B" or "D". When enabled, the stored-value picker MyFelulvFelmentett is hidden,
        /// and the dropdown is rebuilt with a null entry plus one "name | birth date" entry for
        /// each of MySegito and MySegito2 that is set. When disabled, MyFelulvFelmentett keeps its
        /// current visibility.
        /// </summary>
        private void OnFelulvEredmChange(object sender, EventArgs e)
        {
            bool EnableControls = !string.IsNullOrEmpty(DropDownListFelulvEredm.SelectedValue) &&
                "BD".Contains(DropDownListFelulvEredm.SelectedValue);

            MyFelulvSegitoID.Visible = EnableControls;
            InputDropDownFelulvFelmentett.Visible = MyFelulvSegitoID.Visible;
            if (EnableControls)
            {
                MyFelulvFelmentett.Visible = false;
                this.InputDropDownFelulvFelmentett.clear();
                InputDropDownFelulvFelmentett.AddNullValue = true;
                if (!this.MySegito.IsNull)
                {
                    InputDropDownFelulvFelmentett.AddElement(this.MySegito.getID(), $"{this.MySegito.GetNev} | {this.MySegito.GetSzulIdoAsString}");
                }
                if (!this.MySegito2.IsNull)
                {
                    InputDropDownFelulvFelmentett.AddElement(this.MySegito2.getID(), $"{this.MySegito2.GetNev} | {this.MySegito2.GetSzulIdoAsString}");
                }
            }
        }
        /// <summary>
        /// Uses the same "BD" test as OnFelulvEredmChange but always hides the dropdown. It shows
        /// the MyFelulvFelmentett picker instead and loads it from its text box on a new
        /// connection. A stored row therefore shows the saved released supporter, while a live
        /// change of result offers the choice list.
        /// </summary>
        private void InitEredmenyControls()
        {
            bool EnableControls = !string.IsNullOrEmpty(DropDownListFelulvEredm.SelectedValue) &&
                "BD".Contains(DropDownListFelulvEredm.SelectedValue);

            InputDropDownFelulvFelmentett.Visible = false;
            MyFelulvSegitoID.Visible = EnableControls;
            MyFelulvFelmentett.Visible = EnableControls;
            if (MyFelulvFelmentett.Visible)
            {
                using (SqlConnection Conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!Conn.State.Equals(System.Data.ConnectionState.Open))
                    {
                        Conn.Open();
                    }
                    MyFelulvFelmentett.loadFromTextBoxDB(Conn);
                }
            }
        }
        /// <summary>
        /// Copies the stored result code into the dropdown before InitEredmenyControls reads it.
        /// DropDownList.SelectedValue throws if the code is not among the items.
        /// </summary>
        private void OnSelectFelulv(object sender, System.EventArgs e)
        {
            DropDownListFelulvEredm.SelectedValue = TextBoxDBFelulvEredm.Text;

            using (System.Data.SqlClient.SqlConnection Conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!Conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    Conn.Open();
                }
                MyFelulvSegitoID.loadFromTextBoxDB(Conn);

                // InitEredmenyControls decides whether MyFelulvFelmentett is visible, and that
                // visibility gates the load on the next line.
                InitEredmenyControls();
                if (MyFelulvFelmentett.Visible)
                {
                    MyFelulvFelmentett.loadFromTextBoxDB(Conn);
                }
            }
        }

        /// <summary>
        /// Clears the result and the new-supporter ID without a database load.
        /// </summary>
        private void OnCancelFelulv(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            DropDownListFelulvEredm.SelectedValue = "";
            MyFelulvSegitoID.resetUgyfelIDWithoutLoad();
        }
        /// <summary>
        /// The dropdown and picker values are written into their hidden text boxes before tempSave,
        /// because the temp control saves from those boxes. FelulvFelmentettID is copied only when
        /// the dropdown is visible, has items and has a non-empty selection.
        /// </summary>
        private void OnSaveFelulv(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            bool FelmutatottFrissulhet = false;

            TextBoxDBFelulvEredm.Text = DropDownListFelulvEredm.SelectedValue;
            MyFelulvSegitoID.saveToTextBoxDB();

            if (InputDropDownFelulvFelmentett.Visible && InputDropDownFelulvFelmentett.Items.Count > 0 && !InputDropDownFelulvFelmentett.IsEmpty)
            {
                FelmutatottFrissulhet = true;
                TextBoxDBFelulvFelmentettID.Text = InputDropDownFelulvFelmentett.Value;
            }

            TempControlFelulv.tempSave();

            if (FelmutatottFrissulhet)
            {
                // The latest FelulvDatum is found by string CompareTo on the ToString text,
                // starting from this floor. This orders by date when the text is year-first. For
                // example, with rows "2020.03.01" (released supporter set) and "2021.06.01"
                // (none), MaxDate becomes "2020.03.01".
                string MaxDate = "1900.01.01";
                // Miután elmentettem a rekordot, ha módostaottam egy olyan támogatót, aki az felülvizsgálat szerinti felmentett, akkor az aktuális adatokra frissítem
                DataRowCollection TempRows = TempControlFelulv.getDataTable().Rows;
                if (TempRows != null && TempRows.Count > 0)
                {
                    foreach (DataRow TempRow in TempRows)
                    {
                        // Reading a field of a row in the Deleted state throws
                        // DeletedRowInaccessibleException, so deleted rows are skipped in both
                        // loops.
                        if (TempRow.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }
                        // Only rows that have a released supporter take part in choosing MaxDate.
                        if (TempRow["FelulvDatum"].ToString().CompareTo(MaxDate) > 0 && !TempRow["FelulvFelmentettID"].Equals(DBNull.Value))
                        {
                            MaxDate = TempRow["FelulvDatum"].ToString();
                        }
                    }

                    foreach (DataRow TempRow in TempRows)
                    {
                        if (TempRow.RowState == DataRowState.Deleted)
                        {
                            continue;
                        }
                        // If no row qualified, MaxDate stays "1900.01.01" and only rows whose date
                        // text equals that are checked.
                        if (MaxDate.Equals(TempRow["FelulvDatum"].ToString()))
                        {
                            // When the released supporter of the latest row is the current first
                            // supporter, and a new supporter is recorded, MySegito is reloaded
                            // with the new supporter's ID. MySegito2 is checked only if this test
                            // fails.
                            if (!MySegito.IsNull && TempRow["FelulvFelmentettID"] != DBNull.Value && MySegito.getID().Equals(TempRow["FelulvFelmentettID"].ToString())
                                && !TempRow["FelulvSegitoID"].Equals(DBNull.Value))
                            {
                                using (SqlConnection Conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                                {
                                    if (!Conn.State.Equals(System.Data.ConnectionState.Open))
                                    {
                                        Conn.Open();
                                    }
                                    MySegito.load(Conn, TempRow["FelulvSegitoID"].ToString(), true);
                                }
                            }
                            else if (!MySegito2.IsNull && TempRow["FelulvFelmentettID"] != DBNull.Value && MySegito2.getID().Equals(TempRow["FelulvFelmentettID"].ToString())
                                && !TempRow["FelulvSegitoID"].Equals(DBNull.Value))
                            {
                                using (SqlConnection Conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                                {
                                    if (!Conn.State.Equals(System.Data.ConnectionState.Open))
                                    {
                                        Conn.Open();
                                    }
                                    MySegito2.load(Conn, TempRow["FelulvSegitoID"].ToString(), true);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// OnNewFelulv
        /// </summary>
        private void OnNewFelulv(object sender, ImageClickEventArgs e)
        {
            // The new row starts with an empty result and no new supporter. InitEredmenyControls
            // then hides both supporter controls, because the empty code fails the "BD" test.
            TempControlFelulv.tempNew();
            DropDownListFelulvEredm.SelectedValue = "";
            MyFelulvSegitoID.resetUgyfelIDWithoutLoad();
            InitEredmenyControls();
        }

        /// <summary>
        /// OnReszlKorlCheck
        /// </summary>
        private void OnReszlKorlCheck(object sender, EventArgs e)
        {
            // The group list and its text field follow the restriction checkbox together.
            DivCSRKUgycsoportok.Visible = GraphicalCheckBoxCselkReszKorl_.Checked;
            InputTextSimpleCSRKUgycsoportok_.Visible = GraphicalCheckBoxCselkReszKorl_.Checked;
        }

        /// <summary>
        /// OnTamFelmentCheck
        /// </summary>
        private void OnTamFelmentCheck(object sender, EventArgs e)
        {
            DivMegsz_A.Visible = GraphicalCheckBoxTamFelment_A_.Checked;
        }

        /// <summary>
        /// OnTamElmozdCheck
        /// </summary>
        private void OnTamElmozdCheck(object sender, EventArgs e)
        {
            DivMegsz_B.Visible = GraphicalCheckBoxTamElmozd_B_.Checked;
        }

        private void OnTamFelfuggCheck(object sender, EventArgs e)
        {
            DivMegsz_C.Visible = GraphicalCheckBoxTamFelfugg_C_.Checked;
        }

        private void OnTamMegszunCheck(object sender, EventArgs e)
        {
            DivMegsz_D.Visible = GraphicalCheckBoxTamMegszun_D_.Checked;
        }

        /// <summary>
        /// The handlers ignore their arguments, so null is passed. This brings all five panels in
        /// line with the checkbox states just loaded or reset.
        /// </summary>
        private void CheckAllEvents()
        {
            OnTamFelmentCheck(null, null);
            OnTamElmozdCheck(null, null);
            OnTamFelfuggCheck(null, null);
            OnTamMegszunCheck(null, null);
            OnReszlKorlCheck(null, null);
        }

        /// <summary>
        /// Each visible Megsz panel is replaced by null and each hidden one is kept, so only hidden
        /// panels are handed over for clearing. With only A checked, for example, the array is
        /// {null, DivMegsz_B, DivMegsz_C, DivMegsz_D}. This runs before the pickers are saved and
        /// Edit or Post is called.
        /// </summary>
        private void clearCheckDataBeforeSave()
        {
            TempTables.clearPanelsContent(new Panel[] { DivMegsz_A.Visible ? null : DivMegsz_A,
                DivMegsz_B.Visible ? null : DivMegsz_B,
                DivMegsz_C.Visible ? null : DivMegsz_C,
                DivMegsz_D.Visible ? null : DivMegsz_D });
        }


        #endregion

        #region Master events
        /// <summary>
        /// The window is closed only when the page was opened straight into editing. Otherwise
        /// nothing happens here.
        /// </summary>
        private void OnBackCancel(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }
        /// <summary>
        /// New button event
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            // One connection serves the representative reset and the three picker reloads. Titulus
            // is set to "A" after resetDataControls.
            using (SqlConnection Conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!Conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    Conn.Open();
                }
                MyKepviseloAdatai.resetDataControls(Conn);
                MyKepviseloAdatai.KepviseloTitulus.SelectedValue = "A";
                GyHivCommon.resetUgyintField(DropDownListUgyintID);

                MySegitsSzorulo.loadFromTextBoxDB(Conn);
                MySegito.loadFromTextBoxDB(Conn);
                MySegito2.loadFromTextBoxDB(Conn);
            }
            // The termination, A to D and group panels are cleared after the pickers reload.
            // CheckAllEvents then updates panel visibility from the reset checkboxes.
            TempTables.clearPanelsContent(new Panel[] { PanelMegszunAdatok, DivMegsz_A, DivMegsz_B, DivMegsz_C, DivMegsz_D, PanelUgycsoportok });
            CheckAllEvents();
        }
        /// <summary>
        /// Select record event
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            // The side-panel controls must be inside PanelAdatok when SelectedIndex fills it, so
            // they are moved in first and moved back after the pickers load.
            createUserControls();
            using (SqlConnection Conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!Conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    Conn.Open();
                }
                MyMasterControl.SelectedIndex(Conn, new Panel[] { PanelAdatok });

                MyKepviseloAdatai.loadDataControls(Conn);
                MySegitsSzorulo.loadFromTextBoxDB(Conn);
                MySegito.loadFromTextBoxDB(Conn);
                MySegito2.loadFromTextBoxDB(Conn);
            }
            // Passes true here, while OnEdit and OnPost pass false.
            removeUserControls(true);
            CheckAllEvents();
            // Titulus is set to "A" after loading, so a selected record always shows "A".
            MyKepviseloAdatai.KepviseloTitulus.SelectedValue = "A";
        }
        /// <summary>
        /// Edit button event
        /// </summary>
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            // Order matters. Hidden panels are cleared first, then the pickers and representative
            // data go into their text boxes, then the panels are moved into PanelAdatok so that
            // Edit sees all their fields.
            clearCheckDataBeforeSave();
            MySegitsSzorulo.saveToTextBoxDB();
            MySegito.saveToTextBoxDB();
            MySegito2.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();

            createUserControls();
            MyMasterControl.Edit(true);
            removeUserControls(false);

            // A failed edit leaves the window open so the user can see the errors.
            if (MyMasterControl.IsPostError)
            {
                return;
            }
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }
        /// <summary>
        /// Post button event
        /// </summary>
        private void OnPost(object sender, ImageClickEventArgs e)
        {
            // Same sequence as OnEdit, with Post in place of Edit.
            clearCheckDataBeforeSave();
            MySegitsSzorulo.saveToTextBoxDB();
            MySegito.saveToTextBoxDB();
            MySegito2.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();

            createUserControls();
            MyMasterControl.Post(true);
            removeUserControls(false);

            // As with Edit, a Post error keeps the page open.
            if (MyMasterControl.IsPostError)
            {
                return;
            }
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        /// <summary>
        /// The narrowing is first set on TextBoxInPairsSegitoBirID with PK_JOGISZ. The browse
        /// window then opens on PAGE_BIROSAG over TABLE_JOGISZ with the result going into that text
        /// box, at 1000 by 670.
        /// </summary>
        private void OnSegitoBirBrowse(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            bool BrowsMode = BrowseControlSegitoBirIDBrowse.isBrowseMode(sender, null);

            WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(this, TextBoxInPairsSegitoBirID, GyHivCommon.PK_JOGISZ);

            BrowseControlSegitoBirIDBrowse.browseWindow(this, sender, GyHivCommon.PAGE_BIROSAG, PanelAdatok, GyHivCommon.TABLE_JOGISZ, TextBoxInPairsSegitoBirID,
                null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
        }

        /// <summary>
        /// Same as OnSegitoBirBrowse but targets PAGE_GYAMHAT and TextBoxInPairsKirGyamID, with the
        /// true flag in place of false.
        /// </summary>
        private void OnKirGyamBrowse(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            bool BrowsMode = BrowseControlKirGyamIDBrowse.isBrowseMode(sender, null);

            WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(this, TextBoxInPairsKirGyamID, GyHivCommon.PK_JOGISZ);

            BrowseControlKirGyamIDBrowse.browseWindow(this, sender, GyHivCommon.PAGE_GYAMHAT, PanelAdatok, GyHivCommon.TABLE_JOGISZ, TextBoxInPairsKirGyamID,
                null, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }

        #endregion

        /// <summary>
        /// Create user controls
        /// </summary>
        public void createUserControls()
        {
            // Moves the controls of six panels into PanelAdatok, keeping the from/to lists in the
            // fields below. removeUserControls must follow in the same request, because a page
            // instance and these fields do not survive between requests.
            TempTables.copyPanelToPanel(PanelMegszunAdatok, PanelAdatok, false, out FromMegszun, out ToMegszun);
            TempTables.copyPanelToPanel(DivMegsz_A, PanelAdatok, false, out FromMegszunA, out ToMegszunA);
            TempTables.copyPanelToPanel(DivMegsz_B, PanelAdatok, false, out FromMegszunB, out ToMegszunB);
            TempTables.copyPanelToPanel(DivMegsz_C, PanelAdatok, false, out FromMegszunC, out ToMegszunC);
            TempTables.copyPanelToPanel(DivMegsz_D, PanelAdatok, false, out FromMegszunD, out ToMegszunD);
            TempTables.copyPanelToPanel(PanelUgycsoportok, PanelAdatok, false, out FromUgycsoportok, out ToUgycsoportok);
        }

        /// <summary>
        /// Remove user controls
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            // Undoes createUserControls panel by panel using the saved lists. Calling it before
            // createUserControls in a request passes null lists.
            TempTables.removeControls(FromMegszun, ToMegszun, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMegszunA, ToMegszunA, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMegszunB, ToMegszunB, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMegszunC, ToMegszunC, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMegszunD, ToMegszunD, PanelAdatok, KellMentes);
            TempTables.removeControls(FromUgycsoportok, ToUgycsoportok, PanelAdatok, KellMentes);
        }

        #region IIntezkedesMain

        /// <summary>
        /// While the Cancel button is hidden, the grid's selected ID is returned. Otherwise the ID
        /// comes from the SESSION_MYNEWID session entry, and ToString throws NullReferenceException
        /// if that entry is absent.
        /// </summary>
        public string getID()
        {
            string RetStr = !MyMasterControl.getCancelButton().Visible ? MyMasterControl.getSelectedID() : Session[GyHivCommon.SESSION_MYNEWID].ToString();
            return RetStr;
        }

        /// <summary>
        /// A fixed code returned for every record on this page.
        /// </summary>
        public int getIntezkedesKod()
        {
            return 17029;
        }

        #endregion

        #region Location of Controls

        /// <summary>
        /// Each pair is null until createUserControls fills it, and is read back by
        /// removeUserControls.
        /// </summary>
        private List<System.Web.UI.Control> FromMegszun = null;
        private List<System.Web.UI.Control> ToMegszun = null;

        private List<System.Web.UI.Control> FromMegszunA = null;
        private List<System.Web.UI.Control> ToMegszunA = null;

        private List<System.Web.UI.Control> FromMegszunB = null;
        private List<System.Web.UI.Control> ToMegszunB = null;

        private List<System.Web.UI.Control> FromMegszunC = null;
        private List<System.Web.UI.Control> ToMegszunC = null;

        private List<System.Web.UI.Control> FromMegszunD = null;
        private List<System.Web.UI.Control> ToMegszunD = null;

        private List<System.Web.UI.Control> FromUgycsoportok = null;
        private List<System.Web.UI.Control> ToUgycsoportok = null;

        #endregion
    }
}
