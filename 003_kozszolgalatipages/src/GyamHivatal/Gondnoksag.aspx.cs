/*
 * Drives a master-detail page for guardianship cases (Gondnoksag). Page_Load wires the shared
 * MasterControl buttons, the child user controls and the appointment temp grid to this page's
 * handlers, and it redoes this on every request. Selecting a row loads the record and its related
 * controls and locks them when the case is closed. Edit and Post first copy child-control values
 * into hidden DB text boxes, then save the request, the checkbox list and the temp grid. They then
 * derive the current guardian from the latest appointment before handing the panels to
 * MasterControl for the actual save. Panels from user controls are copied into PanelAdatok only
 * around MasterControl calls, so createUserControls and removeUserControls must always run as a
 * pair.
 */
using AjaxControlToolkit;
using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;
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

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class Gondnoksag : System.Web.UI.Page, IIntezkedesMain, ILezarhatoAdatok, IEditPostDontClose
    {
        #region Members

        /// <summary>
        /// Set near the end of Page_Load; OnPostDontClose later uses it to show the print and
        /// data-sheet controls.
        /// </summary>
        private GyHivCommon MyGyHivCommon = null;
        WinIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        /// <summary>
        /// Built on every Page_Load. DisablePanels and EnablePanels apply the saved enable state to
        /// these panels.
        /// </summary>
        private System.Web.UI.WebControls.Panel[] panels;

        /// <summary>
        /// Checked with string.Contains, so any value that is a substring of this constant counts.
        /// For example "C" or "G" matches, while "B" or an empty value does not.
        /// </summary>
        private static readonly string HTARTMINOSEG_VISIBLE_IDS = "CG";

        #endregion

        #region events
        public string getID()
        {
            // When the cancel button is hidden, the ID comes from the grid selection. Otherwise it
            // comes from the session value that Post stores after a "post, don't close" save. If
            // that session entry is null, ToString throws here.
            return !MyMasterControl.getCancelButton().Visible ? MyMasterControl.getSelectedID() : Session[GyHivCommon.SESSION_MYNEWID].ToString();
        }

        public int getIntezkedesKod()
        {
            // Fixed code returned through IIntezkedesMain.
            return 17024;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            #region Masterpage settings
            // Lists are filled on the first request. They are filled again on a postback if the
            // guardian dropdown came back empty, so later SelectedValue assignments have items to
            // match.
            if (!IsPostBack || DropDownListHGyamVGondnok.Items.Count == 0)
            {
                GyHivCommon.setGridMegnevezesek(GridViewData);
                Control_Functions.fillControlWithArray2(DropDownListHGyamVGondnok, ListaData.Gondnoksag.Gondnokok, false, false, "");
                Control_Functions.fillControlWithArray2(DropDownListGondnTipus_, ListaData.Gondnoksag.GondnTipusa, false, false, "");
                Control_Functions.fillControlWithArray2(DropDownListGondnTipKorlatozo_, ListaData.Gondnoksag.GondnTipusaKorlatozo, false, false, "");
                Control_Functions.fillControlWithArray2(DropDownListGondnTipGondEllato_, ListaData.Gondnoksag.GondnEllato, false, false, "");
                Control_Functions.fillControlWithArray2(CheckBoxListLeltarozottVagyon, ListaData.Gondnoksag.LelVagyon, false, false, "");
                Control_Functions.fillControlWithArray2(DropDownListKirugGondnOka_, ListaData.Gondnoksag.MegszOka, false, false, "");
                Control_Functions.fillControlWithArray2(DropDownListGondnModositasTip_, ListaData.Gondnoksag.GondnsModositas, false, false, "");
                InputDropDownVJogKizaras_.loadFromArray(ListaData.Gondnoksag.VJogKizaras, false, "");
                InputDropDownGKirGondTipus.loadFromArray(ListaData.Gondnoksag.Gondnokok, false, "");
            }

            //Our own settings	
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivGondnoksagMain", "ID", dsMaster, IsPostBack, ImageButtonReturn);

            // The return button appears only when the page is modal and was opened straight into
            // editing.
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
                MyMasterControl.getReturnButton().Visible = true;

            MyMasterControl.setCanEditDontCloseButtonVisible(true);
            MyMasterControl.setCanPostDontCloseButtonVisible(true);

            MyMasterControl.getNewButton().Click += OnNew;

            #endregion

            // The master control's default post and edit handling is turned off first, so that
            // only this page's OnPost, OnPostDontClose, OnEdit and OnEditDontClose run on those
            // buttons.
            MyMasterControl.disablePostHandler();
            MyMasterControl.disablePostDontCloseHandler();
            MyMasterControl.getPostButton().Click += OnPost;
            MyMasterControl.getPostDontCloseButton().Click += OnPostDontClose;

            MyMasterControl.disableEditHandler();
            MyMasterControl.disableEditDontCloseHandler();
            MyMasterControl.getEditButton().Click += OnEdit;
            MyMasterControl.getEditDontCloseButton().Click += OnEditDontClose;

            // Handlers added in code do not survive a postback, so these subscriptions run on
            // every Page_Load rather than only on the first request.
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect); MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;

            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += new EventHandler(OnMeginditvaChange);
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += new EventHandler(OnAllapotChange);

            GraphicalCheckBoxKirugas_.CheckedChanged += new EventHandler(OnKirugasChecked);
            DropDownListKirugGondnOka_.SelectedIndexChanged += new EventHandler(OnGondnOka);

            DropDownListGondnTipus_.SelectedIndexChanged += new EventHandler(OnGondnTipus);
            GraphicalCheckBoxSzamadKot_.CheckedChanged += new EventHandler(OnSzamadasraKot);

            ((ListControl)InputDropDownGKirGondTipus.GetControl).SelectedIndexChanged += OnKirGondnTipus;


            // Both popups fill a paired text box from their table's primary key and are scoped to
            // Adatok1Panel. The OK click of the second popup then fills the extra guardian's
            // detail boxes.
            PopupBirosag.myInit(BrowseButtonGondnTipBirosagIDBrowse, GyHivCommon.TABLE_JOGISZ, TextBoxInPairsGondnTipBirosagID_, GyHivCommon.PK_JOGISZ, new System.Web.UI.WebControls.Panel[] { Adatok1Panel });
            PopupTobbesGondnok.myInit(BrowseButtonTobbesGondnokID_Browse, GyHivCommon.TABLE_UGYFEL, TextBoxInPairsTobbesGondnokID_, GyHivCommon.PK_UGYFEL, new System.Web.UI.WebControls.Panel[] { Adatok1Panel });
            PopupTobbesGondnok.ButtonOK.Click += OnTobbesGondnok;
            BrowseButtonTobbesGondnokID_Browse.ImageDeleteButton.Click += OnTobbesGondnokDelete;

            BrowseControlSzamadasIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsSzamadasID_ });

            // OnSzamadasBrowse opens a filtered browse window whose chosen ID lands in
            // TextBoxInPairsSzamadasID_.
            MyMasterControl.addEventToControl(BrowseControlSzamadasIDBrowse, OnSzamadasBrowse);

            //Alapadatok init			
            MyUgyAdatFej.KerelemInit(Page, PanelAdatok, MyMasterPage);
            MyUgyAdatFej.initPanelsEngedelyezes(new Panel[] { Adatok1Panel });

            //Kepviselo adatok init
            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false, true);

            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyKepviseloAdatai.ReadOnly = true;

            //Határozat
            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            //Ugyfel init
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, null, null, MyKepviseloAdatai, null, null, true);
            MyUgyfelAdatok.GetPopup.Caption = "Gondnokolt személy kijelölése";

            // These are the panels that a closed case disables, including both review panels of
            // MyFelulvControls.
            panels = new Panel[] { PanelAdatok, MyUgyAdatFej.AdatPanel, MyFelulvControls.AdatPanel, MyFelulvControls.AdatPanel2 };
            if (!IsPostBack)
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

            // The grid is recoloured after every master event and on each row bind. It is also
            // coloured once right away for the current request.
            MyMasterControl.addToAllEvents(szinez, szinez, szinez);

            GridViewData.RowDataBound += new GridViewRowEventHandler(GridViewData_RowDataBound);
            szinez(null, null);

            MyFelulvControls.init(Page, MyMasterPage, TabPanelFelulvizsgalat, PanelAdatok, "FGondnoksID", MyUgyAdatFej.IsLezart);
            #region Gondnokság Kirendelés TempControl
            bool cond = MyMasterPage.getMasterControl().isModal();
            TempControlGondnokKir.initPage(PanelGondnokKir, MyMasterPage, cond);
            // Registers the appointment temp grid with the master control. Its rows are stored in
            // GyHivGondnoksagGondnKirend and linked to the master record by GKirFKID.
            MyMasterControl.putListTempTable(new Classes.TempOperation(TabPanelGondnokKir.ID, TempControlGondnokKir, DSGondnokKir, "GyHivGondnoksagGondnKirend", "GKirFKID", "ID", MyMasterPage, cond));
            MyGondnok.init(TextBoxDBGKirGondnokID, Page, MyMasterPage, PanelAdatok, null, null, null, null, null, false);
            MyGondnok.GetPopup.Caption = "Gondnok kijelölés";
            #endregion
            #region Válasz panel init
            ElovezetesParams evParams = new ElovezetesParams() { GetDataSource = DSElovezetes, GetForeignKeyName = "GondnoksagID", GetMasterControl = MyMasterControl, GetMasterPage = MyMasterPage, GetTabPanel = TabPanelElovezetes, GetTempControl = TempControlElovezetes, IsModal = cond };
            MyElovezetesControl.init(evParams);
            #endregion

            //Temp controls
            TempControlGondnokKir.disableNewHandler();
            // The temp control's own new and save handling is turned off, so that OnGondnokKirAdd
            // and OnGondnokKirSave run instead.
            TempControlGondnokKir.ButtonAdd.Click += OnGondnokKirAdd;

            TempControlGondnokKir.disableSaveHandler();
            TempControlGondnokKir.ButtonSave.Click += OnGondnokKirSave;

            TempControlGondnokKir.GridViewtemp.SelectedIndexChanged += new EventHandler(OnGondnokKirSelect);

            MyGyHivCommon = GyHivCommon.addHatarozatAndAdatlapButton(this, MyMasterPage);

            #region SelectFirst Category
            MyMasterControl.addEventVisiblePluss(null, null);

            // On the first load of a modal page opened for editing, the selected record is loaded
            // at once as if a grid row had been clicked.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(null, null);
            }
            #endregion

        }

        protected void Page_LoadComplete(object sender, System.EventArgs e)
        {
            // Runs only when the verdict date has text. All three date labels follow the year of
            // this one verdict date.
            if (((TextBox)InputDateGondnTipBirosagiIteletKelte_.GetTextBoxDB).Text != string.Empty)
            {
                // For example, a verdict dated 2017 labels the field "Jogerős:", and one dated
                // 2018 or later labels it "Végleges:".
                if (InputDateGondnTipBirosagiIteletKelte_.Date.Year < 2018)
                {
                    InputDateGondnTipBirosagiIteletJogero_.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateGondnTipBirosagiIteletJogero_.LabelDate = "Végleges:";
                }

                if (InputDateGondnTipBirosagiIteletKelte_.Date.Year < 2018)
                {
                    InputDateGondnMegszBirJogeros_.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateGondnMegszBirJogeros_.LabelDate = "Végleges:";
                }

                if (InputDateGondnTipBirosagiIteletKelte_.Date.Year < 2018)
                {
                    InputDateGKirHatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateGKirHatJogeros.LabelDate = "Végleges:";
                }

            }
        }

        /// <summary>
        /// Empties only the detail boxes of the extra guardian. Nothing in this method touches the
        /// ID box itself.
        /// </summary>
        private void OnTobbesGondnokDelete(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            TextBoxTobbesGondnokSzulHIdo.Text = string.Empty;
            TextBoxTobbesGondnokAnyus.Text = string.Empty;
            TextBoxTobbesGondnokLHely.Text = string.Empty;
            TextBoxTobbesGondnokTHely.Text = string.Empty;
            TextBoxTobbesGondnokTel.Text = string.Empty;
            TextBoxTobbesGondnokAllamp.Text = string.Empty;
            ((TextBox)TextBoxDBTobbesGondnokHozzatartMinoseg_).Text = string.Empty;
        }

        private void OnSzamadasBrowse(object sender, ImageClickEventArgs e)
        {
            // Narrows the browse list by the current value in TextBoxInPairsSzamadasID_. It then
            // opens the browse page with the client's ID added as a query parameter, so the choice
            // is limited to that client's records.
            BrowseControlSzamadasIDBrowse.isBrowseMode(sender, null);
            MasterControl.SzukitesFirstSt(this, TextBoxInPairsSzamadasID_, "ID", "");
            BrowseControlSzamadasIDBrowse.browseWindow(this, sender, DBFuncs.getMenuIkszUrlModal(266) + String.Format("&{0}={1}", GyHivKkVagyoniMain.PARAM_UGYFELID, MyUgyfelAdatok.UgyfelID), PanelAdatok, "GyHivKkVagyoniMain", TextBoxInPairsSzamadasID_, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
        }

        private void OnTobbesGondnok(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();
                FillTobbesGondnok(con);
            }
        }

        /// <summary>
        /// Looks up the client whose ID is in TextBoxInPairsTobbesGondnokID_.TextId and copies each
        /// named column into its paired text box. OnSelect and the popup OK both use it.
        /// </summary>
        private void FillTobbesGondnok(SqlConnection con)
        {
            pages.Common.SqlViews.fillSqlFieldsToControl(con, pages.Common.SqlViews.SQL_UGYFEL_ADATOK_2, TextBoxInPairsTobbesGondnokID_.TextId
                , new FieldControlPeer[]
                {
                    new FieldControlPeer("SzulHelyIdo", TextBoxTobbesGondnokSzulHIdo)
                    , new FieldControlPeer("AnyjaNeve", TextBoxTobbesGondnokAnyus)
                    , new FieldControlPeer("AllandoCim", TextBoxTobbesGondnokLHely)
                    , new FieldControlPeer("THely", TextBoxTobbesGondnokTHely)
                    , new FieldControlPeer("Tel", TextBoxTobbesGondnokTel)
                    , new FieldControlPeer("Allampolgarsag", TextBoxTobbesGondnokAllamp)
                });
        }

        private void OnKirGondnTipus(object sender, EventArgs e)
        {
            // Shows the relationship field only for a non-empty type that HTARTMINOSEG_VISIBLE_IDS
            // contains. For example, "G" shows it and "B" or an empty selection hides it.
            InputTextGKirGondHtartMinoseg.Visible = !InputDropDownGKirGondTipus.Value.Equals(string.Empty) && HTARTMINOSEG_VISIBLE_IDS.Contains(InputDropDownGKirGondTipus.Value);
        }

        private void OnSzamadasraKot(object sender, EventArgs e)
        {
            // The settlement ID box and its browse button are visible only while the checkbox is
            // checked.
            Control_Functions.setControlsVisible(GraphicalCheckBoxSzamadKot_.Checked
                , new Control[] { LabelSzamadasID, TextBoxInPairsSzamadasID_, BrowseControlSzamadasIDBrowse });
        }

        private void OnGondnTipus(object sender, EventArgs e)
        {
            // Only type "B" shows the limiting-type dropdown and its two labels.
            Control_Functions.setControlsVisible(DropDownListGondnTipus_.SelectedItem.Value.Equals("B"), new Control[] { DropDownListGondnTipKorlatozo_, LabelGondnTipKorlatozo, LabelGondnTipKorlatozo2 });
        }

        private void OnGondnOka(object sender, EventArgs e)
        {
            // Only reason "B" shows the court decision number, date and final date of the
            // termination.
            Control_Functions.setControlsVisible(DropDownListKirugGondnOka_.SelectedValue.Equals("B"), new Control[] { InputTextGondnMegszBirSzama_, InputDateGondnMegszBirKelte_, InputDateGondnMegszBirJogeros_ });
        }

        /// StatuszAllapot
        void OnAllapotChange(object sender, EventArgs e)
        {
            // A state change can alter which panels apply, so all visibility rules are run again.
            PanelVisibilities();
        }
        /// MeghozoHatosagMeginditasa
        void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        void OnKirugasChecked(object sender, EventArgs e)
        {
            // The termination block shows only when its parent block is visible and the checkbox
            // is checked. A hidden parent therefore always hides it.
            DivGondnMegsz.Visible = DivKirugas.Visible && GraphicalCheckBoxKirugas_.Checked;
        }
        void OnNew(object sender, ImageClickEventArgs e)
        {
            // Clears the request, header and decision controls before reloading the representative
            // and client controls from the now-empty hidden fields.
            MyUgyAdatFej.resetUgyAlapadatokControls();
            MyUgyAdatFej.resetKerelemControls();
            MyHatarozatAdatai.resetControls();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();
                MyKepviseloAdatai.resetDataControls(con);
                MyUgyfelAdatok.loadFromTextBoxDB(con);
            }

            // The checkbox list is refilled from the hidden text box, and then the data panels are
            // emptied. Visibility is recomputed for the blank record, and any lock from a closed
            // case is lifted.
            loadLeltarozottVagyon();
            TempTables.clearPanelsContent(new Panel[] { Adatok1Panel, DivKirugas, DivGondnMegsz });
            PanelVisibilities();
            EnablePanels();
        }
        void OnSelect(object sender, EventArgs e)
        {
            // The user-control panels must sit inside PanelAdatok while SelectedIndex binds the
            // record, so that their fields receive values. Passing true to removeUserControls
            // afterwards takes them back out.
            createUserControls();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok });
                MyUgyfelAdatok.loadFromTextBoxDB(con);
                // The request is loaded by the ID that SelectedIndex has just written into
                // TextBoxDBKerelemID.
                MyUgyAdatFej.loadKerelem(((TextBox)TextBoxDBKerelemID).Text, con);
                MyKepviseloAdatai.loadDataControls(con);

                removeUserControls(true);

                MyUgyAdatFej.refresh();
                loadLeltarozottVagyon();
                FillTobbesGondnok(con);
            }

            PanelVisibilities();
            // Called after the visibility rules, so a closed case ends with its panels disabled.
            DisablePanels();
        }
        public void OnEdit(object sender, ImageClickEventArgs e)
        {
            Edit();
        }
        public void OnEditDontClose(object sender, ImageClickEventArgs e)
        {
            Edit(true);
        }
        public void Edit(bool DontClose = false)
        {
            // ValidateData always returns true, so this check never stops the save as the method
            // is now written.
            if (!ValidateData())
                return;

            MyKepviseloAdatai.saveDataControls();
            MyUgyfelAdatok.saveToTextBoxDB();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                ((TextBox)TextBoxDBKerelemID).Text = MyUgyAdatFej.saveKerelem(((TextBox)TextBoxDBKerelemID).Text, con);
            }
            saveLeltarozottVagyon();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelGondnokKir, null);
            }
            // The appointment grid decides the current guardian before the panels are copied in
            // and saved.
            setLastGondnokToCurrent();
            createUserControls();
            MyMasterControl.Edit(true, null, false, null, DontClose);
            removeUserControls(false);

            // A page opened straight into editing closes itself after a save with no errors.
            // Otherwise the panels are re-enabled and stay open.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
                PageAndBrowserFunctions.windowClosePage(this);
            EnablePanels();
        }

        public void OnPost(object sender, ImageClickEventArgs e)
        {
            Post();
        }
        public void OnPostDontClose(object sender, ImageClickEventArgs e)
        {
            Post(true);
            // The print and data-sheet controls are shown only when validation passes and the
            // master post reports no error.
            if (ValidateData() && !MyMasterControl.IsPostError)
            {
                MyGyHivCommon.PrintControlVisible = true;
                MyGyHivCommon.AdatlapControlVisible = true;
            }
        }
        public void Post(bool DontClose = false)
        {
            if (!ValidateData())
                return;
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();
                ((TextBox)TextBoxDBKerelemID).Text = MyUgyAdatFej.saveKerelem(((TextBox)TextBoxDBKerelemID).Text, con);
            }
            saveLeltarozottVagyon();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelGondnokKir, null);
            }

            setLastGondnokToCurrent();
            createUserControls();
            MyMasterControl.Post(true, false, null, DontClose);
            removeUserControls(false);
            // On a failed post, the session ID is not stored, no event row is written and the
            // window stays open.
            if (MyMasterControl.IsPostError)
                return;

            //PagePars Session
            if (DontClose)
            {
                // Stores the new ID so that getID can return it while the window stays open.
                Session[GyHivCommon.SESSION_MYNEWID] = MyMasterControl.getPostedNewID();
            }

            // Writes an event row for the newly posted record, with the key column named
            // GondnoksID.
            DBFuncs.execSql(string.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "GondnoksID"));

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
                PageAndBrowserFunctions.windowClosePage(this);
            EnablePanels();
        }

        void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            // Clears the stored new ID, so getID falls back to the grid selection.
            Session[GyHivCommon.SESSION_MYNEWID] = null;

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
                PageAndBrowserFunctions.windowClosePage(this);
            EnablePanels();
        }

        #region User Controls
        /// <summary>
        /// Filled by createUserControls and used by removeUserControls. Each From/To pair records
        /// what was moved, so the same controls can be put back.
        /// </summary>
        System.Collections.Generic.List<System.Web.UI.Control> FromMyHat = null, FromMyUgy = null, FromAdatok1 = null, FromGondMegsz = null, FromGYGFelfugg = null;
        System.Collections.Generic.List<System.Web.UI.Control> ToMyHat = null, ToMyUgy = null, ToAdatok1 = null, ToGondMegsz = null, ToGYGFelfugg = null;

        public void createUserControls()
        {
            // The first two panels are copied with true and the last three with false. Each list
            // pair is then handed back to removeUserControls in the same order.
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);
            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);
            TempTables.copyPanelToPanel(DivKirugas, PanelAdatok, false, out FromGYGFelfugg, out ToGYGFelfugg);
            TempTables.copyPanelToPanel(DivGondnMegsz, PanelAdatok, false, out FromGondMegsz, out ToGondMegsz);
            MyFelulvControls.createUserControls();
        }

        /// <summary>
        /// OnSelect passes true after loading a record, and Edit and Post pass false after saving.
        /// The flag is also passed to MyFelulvControls.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
            TempTables.removeControls(FromGYGFelfugg, ToGYGFelfugg, PanelAdatok, KellMentes);
            TempTables.removeControls(FromGondMegsz, ToGondMegsz, PanelAdatok, KellMentes);
            MyFelulvControls.removeUserControls(KellMentes);
        }
        #endregion

        void loadLeltarozottVagyon()
        {
            // The selection of the checkbox list is kept as one string in the hidden
            // TextBoxDBLeltarozottVagyon_. It is loaded on select or new and written back by
            // saveLeltarozottVagyon before each save.
            Control_Functions.fillCheckBoxListFromString(CheckBoxListLeltarozottVagyon, ((TextBox)TextBoxDBLeltarozottVagyon_).Text);
        }

        void saveLeltarozottVagyon()
        {
            ((TextBox)TextBoxDBLeltarozottVagyon_).Text = Control_Functions.getCheckBoxListToString(CheckBoxListLeltarozottVagyon);
        }

        private void PanelVisibilities()
        {
            // Applies the shared panel rules first, then re-runs each local visibility handler.
            // Finally it shows the relationship field of the current guardian only for types in
            // HTARTMINOSEG_VISIBLE_IDS.
            GyHivCommon.setPanelAndUserControlsVisibilities(MyUgyAdatFej, MyHatarozatAdatai, null, Adatok1Panel, TabPanelFelulvizsgalat);
            #region INTEGRÁLT
            OnGondnTipus(null, null);
            OnGondnOka(null, null);
            OnKirugasChecked(null, null);
            OnSzamadasraKot(null, null);
            Control_Functions.setControlsVisible(!DropDownListHGyamVGondnok.SelectedValue.Equals(string.Empty) && HTARTMINOSEG_VISIBLE_IDS.Contains(DropDownListHGyamVGondnok.SelectedValue)
            , new Control[] { LabelHtartMinoseg, TextBoxDBKepviselo1HTartMinoseg });
            #endregion
        }

        void szinez(object sender, EventArgs e)
        {
            // Colours the whole grid. The row-bound handler below colours one row at a time as it
            // is bound.
            GyHivCommon.szinezes(GridViewData);
        }

        void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GyHivCommon.szinezes(GridViewData, e.Row);
        }

        public bool ValidateData()
        {
            // Trims the multi-line notes box to its length limit, then always returns true.
            InputText.cutTextBoxMultiLineMax(new TextBox[] { TextBoxFeljegyzesek });
            return true;
        }

        public void DisablePanels()
        {
            // Re-enables first, so a previous lock is undone before the next one is taken. Only a
            // closed case saves the disabled list and locks the panels.
            EnablePanels();
            if (!MyUgyAdatFej.IsLezart)
                return;
            ViewState[Constants.VIEWS_CTRLSET] = Control_Functions.DisabledDataPanels(panels);
        }
        public void EnablePanels()
        {
            // Does nothing when no disabled list is stored. Otherwise it re-enables the listed
            // controls and clears the entry, so they are not restored twice.
            if (ViewState[Constants.VIEWS_CTRLSET] == null) return;
            Control_Functions.EnabledDataPanels((System.Collections.Generic.List<string>)ViewState[Constants.VIEWS_CTRLSET], panels);
            ViewState[Constants.VIEWS_CTRLSET] = null;
        }

        /// <summary>
        /// Gondnok kirendelés TemplateControl Select Event
        /// </summary>
        void OnGondnokKirSelect(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                #region MyGondnok.loadFromTextBoxDB(con);
                // Loads the guardian control from the hidden fields that the temp grid filled for
                // the selected row. The type, relationship and field visibility then follow.
                MyGondnok.loadFromTextBoxDB(con);
                #endregion
            }
            InputDropDownGKirGondTipus.Value = ((TextBox)TextBoxDBGKirGondTipus).Text;
            InputTextGKirGondHtartMinoseg.Text = ((TextBox)TextBoxDBGKirGondHtartMinoseg).Text;
            OnKirGondnTipus(null, null);
        }

        /// <summary>
        /// Gondnok kirendelés TemplateControl Save Event
        /// </summary>
        void OnGondnokKirSave(object sender, ImageClickEventArgs e)
        {

            ((TextBox)TextBoxDBGKirGondTipus).Text = InputDropDownGKirGondTipus.Value;
            ((TextBox)TextBoxDBGKirGondHtartMinoseg).Text = InputTextGKirGondHtartMinoseg.Text;
            ((TextBox)TextBoxDBGKirGondnokNev).Text = MyGondnok.UgyfelText;

            #region gondnok
            MyGondnok.saveToTextBoxDB();
            #endregion
            #region tempControl
            TempControlGondnokKir.tempSave();
            #endregion
            // Saving a row can change which appointment is the latest, so the current guardian is
            // recomputed and the representative control is reloaded from the ID that was just
            // written.
            setLastGondnokToCurrent();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();
                #region MyKepviselo.loadDataControls();
                MyKepviseloAdatai.loadDataControls(con);
                #endregion
            }
        }

        /// <summary>
        /// Gondnok kirendelés TemplateControl Add Event
        /// </summary>
        void OnGondnokKirAdd(object sender, ImageClickEventArgs e)
        {
            // The guardian browse page is set on the first add, when no URL is present yet.
            if (MyGondnok.BrowseUrl.Equals(string.Empty))
                MyGondnok.BrowseUrl = GyHivCommon.PAGE_GONDNOK;

            #region tempControl
            // Starts a new temp row, then clears the type and relationship inputs and reloads the
            // guardian control from the now-empty hidden fields.
            TempControlGondnokKir.tempNew();
            #endregion

            #region Gondnok = null
            InputDropDownGKirGondTipus.reset();
            InputTextGKirGondHtartMinoseg.Text = string.Empty;
            #endregion

            #region  MyGondnok.loadFromTextBoxDB(con);
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) con.Open();
                MyGondnok.loadFromTextBoxDB(con);
            }
            #endregion 
        }

        private void setLastGondnokToCurrent()
        {
            DataTable Dt = TempControlGondnokKir.getDataTable();
            // With no table, or only deleted rows, there is no current guardian. The
            // representative is reset, the guardian dropdown goes back to its first item and the
            // relationship field is hidden.
            if (Dt == null || Dt.Rows.Cast<DataRow>().All(r => r.RowState == DataRowState.Deleted))
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                        con.Open();

                    MyKepviseloAdatai.resetDataControls(con);
                }
                DropDownListHGyamVGondnok.SelectedIndex = 0;

                ((Control)TextBoxDBKepviselo1HTartMinoseg).Visible = false;
                LabelHtartMinoseg.Visible = false;
            }
            else
            {
                // Starts empty, so a row whose GKirHatKelte is empty never wins.
                string Kelte = "";
                foreach (DataRow row in Dt.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;

                    // Rows are compared as strings with String.Compare, and only a strictly
                    // greater date replaces the current one. For example, with "2020.01.05" and
                    // "2021.03.01" the second row wins. With two equal dates, the earlier row in
                    // the table stays.
                    if (String.Compare(row["GKirHatKelte"].ToString(), Kelte) > 0)
                    {
                        Kelte = row["GKirHatKelte"].ToString();
                        ((TextBox)MyKepviseloAdatai.GetDataKepviseloID).Text = row["GKirGondnokID"].ToString();
                        DropDownListHGyamVGondnok.SelectedValue = row["GKirGondTipus"].ToString();
                        if (!DropDownListHGyamVGondnok.SelectedValue.Equals(string.Empty) && HTARTMINOSEG_VISIBLE_IDS.Contains(DropDownListHGyamVGondnok.SelectedValue))
                        {

                            ((TextBox)TextBoxDBKepviselo1HTartMinoseg).Text = row["GKirGondHtartMinoseg"].ToString();
                            ((Control)TextBoxDBKepviselo1HTartMinoseg).Visible = true;
                            LabelHtartMinoseg.Visible = true;
                        }
                        else
                        {
                            ((TextBox)TextBoxDBKepviselo1HTartMinoseg).Text = string.Empty;
                            ((Control)TextBoxDBKepviselo1HTartMinoseg).Visible = false;
                            LabelHtartMinoseg.Visible = false;
                        }
                    }
                }

            }
        }

        #endregion
    }
}
