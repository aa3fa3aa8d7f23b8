
/*
 * A Web Forms detail page over a master grid (dsMaster, GridViewData) whose New, Post, Edit,
 * Select and Cancel/Back/Return actions come from the master page's MasterControl; the handlers
 * are re-subscribed on every request. Before each read or write through the master control,
 * createUserControls moves fields from the header, decision, Adatok1 and court panels into
 * PanelAdatok, and removeUserControls returns them afterwards. Picking a client (UgyfelID) or a
 * Bantalmazo fills read-only detail boxes by SQL, each handler using its own short-lived
 * connection. A locked (IsLezart) record's disabled-control list is kept in ViewState under
 * VIEWS_CTRLSET, so DisablePanels and EnablePanels must pair up across postbacks.
 */
using static kozszolgalati.Fuggvenyek;

using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace kozszolgalati.pages.GyamHivatal
{
    public partial class GyHivCsalBelEr : Page, IEditUserControl, IIntezkedesMain, ILezarhatoAdatok, GyamHivatal.Common.IFillDataOnState
    {
        #region Global Variables section.

        /// <summary>
        /// Set from Page.Master at the start of every Page_Load; members that use it are valid only
        /// after Page_Load has run in the current request.
        /// </summary>
        private Szoc.WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        /// <summary>
        /// PanelAdatok plus the header's AdatPanel, rebuilt on each load; DisablePanels and
        /// EnablePanels lock and restore exactly these two.
        /// </summary>
        private Panel[] panels;

        /// <summary>
        /// Returns the ID of the row selected in the master control, so it depends on
        /// MyMasterControl having been set in Page_Load.
        /// </summary>
        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }

        /// <summary>
        /// Returns 0 on every call, whatever record is selected.
        /// </summary>
        public int getIntezkedesKod()
        {
            return 0;  //0 csak le van tiltva.
        }

        #endregion


        #region Events section

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Refills the three dropdowns on a first load, and also on a postback where the source
            // list came back empty, so a lost list is rebuilt instead of leaving empty choices.
            if (!IsPostBack || DropDownListHatForras_.Items.Count == 0)
            {
                Control_Functions.setKotelezo(new Control[] { LabelUgyfelID, LabelBantalmazo });
                Control_Functions.fillControlWithArray2(DropDownListHatForras_, ListaData.CsalBelEroszak.HatForras, false);
                Control_Functions.fillControlWithArray2(DropDownListIntezkedes_, ListaData.CsalBelEroszak.Intezkedes, false);
                Control_Functions.fillControlWithArray2(DropDownListBirDontes_, ListaData.Common.BirosagiDontes, false);
            }
            
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivCsalBelEr", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);

            //eseménykezelő kiterjesztése modál esetre
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                // The return button is shown only when the page is modal and it opened straight
                // into editing.
                MyMasterControl.getReturnButton().Visible = true;
            }

            //NEW
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);

            //POST
            MyMasterControl.disablePostHandler();
            // disablePostHandler runs before OnPost is subscribed; the same disable-then-subscribe
            // order is used for Edit and Select, and the subscriptions are redone on every request
            // because Web Forms does not keep event delegates between postbacks.
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);

            //EDIT
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);

            //GRIDVIEW SELECTED INDEX CHANGED
            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);

            //CANCEL, BACK
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(OnBackCancel);

            // Choosing an Intezkedes value toggles the court panel; see OnIntezkedes.
            DropDownListIntezkedes_.SelectedIndexChanged += OnIntezkedes;
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += OnMeginditvaChange;
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += OnAllapotChange; //ugyintezo panel is figyeli.

            MyUgyAdatFej.KerelemInit(Page, PanelAdatok, MyMasterPage);

            // The mother control gets this page and the father control, so it can reach the
            // father's data.
            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok, null, false);

            MyApaAdatok.init(Page, PanelAdatok, null, false);

            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);

            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            // EL_Params links the Elovezetes tab to this record through the foreign key column
            // "CsalBelErID" and passes on whether the page is modal.
            bool IsModal = MyMasterPage.getMasterControl().isModal();
            ElovezetesParams EL_Params = new ElovezetesParams()
            {
                GetDataSource = DSElovezetes,
                GetForeignKeyName = "CsalBelErID",
                GetMasterControl = MyMasterControl,
                GetMasterPage = MyMasterPage,
                GetTabPanel = TabPanelElovezetes,
                GetTempControl = TempControlElovezetes,
                IsModal = IsModal
            };
            MyElovezetesControl.init(EL_Params);

            BrowseControlUgyfelIDBrowse.setTargetMyControl(TextBoxInPairsUgyfelID);
            // Each browse control gets a browse handler; the second registration with true
            // attaches the delete handler to the same control.
            MyMasterControl.addEventToControl(BrowseControlUgyfelIDBrowse, OnUgyfelBrowse);
            MyMasterControl.addEventToControl(BrowseControlUgyfelIDBrowse, OnUgyfelDelete, true);

            BrowseControlBantalmazoID_Browse.setTargetMyControl(TextBoxInPairsBantalmazoID);
            MyMasterControl.addEventToControl(BrowseControlBantalmazoID_Browse, OnBantalmazoBrowse);
            MyMasterControl.addEventToControl(BrowseControlBantalmazoID_Browse, OnBantalmazoDelete, true);

            BrowseControlEljaroBirIDBrowse.setTargetMyControl(TextBoxInPairsEljaroBirID_);
            MyMasterControl.addEventToControl(BrowseControlEljaroBirIDBrowse, OnBirosag);

            // Must be built after the header control is initialised, since its AdatPanel is one of
            // the two panels locked by DisablePanels.
            panels = new Panel[] { PanelAdatok,  MyUgyAdatFej.AdatPanel };

            if (!IsPostBack)
            {
                // Size limits are applied once, on the first load only.
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            //PanelojKitoltes után....
            MyMasterControl.addToAllEvents(szinez, szinez, szinez);

            // The grid is coloured on every load, and again after every master-control event
            // through addToAllEvents.
            szinez(null, null);

            // On a first, non-postback modal load in edit-first mode, the selected record is
            // loaded at once by calling OnSelect directly.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(sender, e);
            }
        }


        /// <summary>
        /// Opens the court lookup against the court page, key and table; unlike the client browse,
        /// its return value is ignored and nothing else is reloaded.
        /// </summary>
        private void OnBirosag(object sender, ImageClickEventArgs e)
        {
            BrowseControlEljaroBirIDBrowse.execute(sender, TextBoxInPairsEljaroBirID_, MyMasterControl, PanelAdatok, GyamHivatal.Common.GyHivCommon.PAGE_BIROSAG, GyamHivatal.Common.GyHivCommon.PK_JOGISZ, GyamHivatal.Common.GyHivCommon.TABLE_JOGISZ, true);
        }

        private void OnIntezkedes(object sender, EventArgs e)
        {
            // The court panel shows only when the selected value equals "C" exactly
            // (case-sensitive); any other value, including an empty selection, hides it.
            PanelBirosagi.Visible = DropDownListIntezkedes_.SelectedValue.Equals("C");
        }

        /// <summary>
        /// After resetData the Bantalmazo text is empty, so loadBantalmazo takes its clearing
        /// branch and empties the five detail boxes.
        /// </summary>
        private void OnBantalmazoDelete(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsBantalmazoID.resetData();

            using (SqlConnection SqlConnection1 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // A newly built SqlConnection is closed, so this check always opens it here.
                if (!SqlConnection1.State.Equals(System.Data.ConnectionState.Open)) { SqlConnection1.Open(); }

                loadBantalmazo(SqlConnection1);
            }
        }

        /// <summary>
        /// Clears the client, then reloads the details and parents with the now-empty ID so their
        /// boxes are emptied, and hides the sibling check.
        /// </summary>
        private void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsUgyfelID.resetData();

            using (SqlConnection SqlConnection1 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!SqlConnection1.State.Equals(System.Data.ConnectionState.Open)) { SqlConnection1.Open(); }

                loadUgyfel(SqlConnection1);
                loadSzulok(SqlConnection1);
            }
            MyTesokCheck.Visible = false;
        }

        /// <summary>
        /// Also called from OnSelect with null event args; when execute returns true the method
        /// stops before any detail, parent or representative data is loaded.
        /// </summary>
        private void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            bool returnValue = BrowseControlUgyfelIDBrowse.execute(sender, TextBoxInPairsUgyfelID, MyMasterControl, PanelAdatok, GyamHivatal.Common.GyHivCommon.PAGE_UGYFEL, GyamHivatal.Common.GyHivCommon.PK_UGYFEL, GyamHivatal.Common.GyHivCommon.TABLE_UGYFEL, true);
            if (returnValue) { return; }

            using (SqlConnection SqlConnection1 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!SqlConnection1.State.Equals(System.Data.ConnectionState.Open)) { SqlConnection1.Open(); }

                loadUgyfel(SqlConnection1);
                loadSzulok(SqlConnection1);
                MyKepviseloAdatai.refresh(SqlConnection1, TextBoxInPairsUgyfelID.TextId);
            }

            // The sibling check is visible only when PUB_TOBBGYERMEK is set and the Post button is
            // visible; it is filled only for a non-empty client ID, and Int32.Parse throws if that
            // ID is not numeric.
            MyTesokCheck.Visible = GyamHivatal.Common.GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible;
            if (!string.IsNullOrEmpty(TextBoxInPairsUgyfelID.TextId))
                MyTesokCheck.fill(Int32.Parse(TextBoxInPairsUgyfelID.TextId), MyMasterControl.getTBName(), MyUgyAdatFej.GetUgyiratszam, "Ugyiratszam", "UgyfelID");
            else
                MyTesokCheck.clear();
        }

        private void OnBantalmazoBrowse(object sender, ImageClickEventArgs e)
        {
            bool returnValue = BrowseControlBantalmazoID_Browse.execute(sender, TextBoxInPairsBantalmazoID, MyMasterControl, PanelAdatok, GyamHivatal.Common.GyHivCommon.PAGE_UGYFEL, GyamHivatal.Common.GyHivCommon.PK_UGYFEL, GyamHivatal.Common.GyHivCommon.TABLE_UGYFEL, true);
            if (returnValue) { return; }

            using (SqlConnection SqlConnection1 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!SqlConnection1.State.Equals(System.Data.ConnectionState.Open)) { SqlConnection1.Open(); }

                loadBantalmazo(SqlConnection1);
            }
        }

        /// <summary>
        /// Resets the form for a new record in order: representative title list
        /// (fillOnState(true)), header and decision controls, then the representative data, both ID
        /// pairs and the Adatok1 and court panels inside one connection.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            //*** KEPVISELŐ adatok töltése FOR UZEMELTETES

            fillOnState(true);
        
            //ügyirat adatok töltése
            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();

            MyHatarozatAdatai.resetControls();

            using (SqlConnection SqlConnection1 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!SqlConnection1.State.Equals(System.Data.ConnectionState.Open)) { SqlConnection1.Open(); }

                //*** KEPVISELŐ adatok töltése 
                MyKepviseloAdatai.resetDataControls(SqlConnection1);

                //hatóság (ügyfél)
                TextBoxInPairsUgyfelID.resetData();

                TextBoxInPairsBantalmazoID.resetData();

                TempTables.clearPanelsContent(new Panel[] { Adatok1Panel });
                TempTables.clearPanelsContent(new Panel[] { PanelBirosagi });

                // The ID pairs were reset just above, so loadUgyfel and loadBantalmazo clear their
                // boxes and loadSzulok refreshes the parents with an empty client ID.
                loadUgyfel(SqlConnection1);
                loadSzulok(SqlConnection1);
                loadBantalmazo(SqlConnection1);
            }
            

            // Visibility is recomputed for the blank record, then EnablePanels lifts any lock left
            // from a previously viewed closed record.
            PanelVisibilities();

            EnablePanels();
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        }


        /// <summary>
        /// Loads the selected row: the moved fields must be in PanelAdatok while SelectedIndex
        /// fills it, and removeUserControls(true) is used only here, while Post and Edit pass
        /// false.
        /// </summary>
        private void OnSelect(object sender, System.EventArgs e)
        {
            //*** KEPVISELŐ adatok töltése NEW VÁLTOZAT

           fillOnState();

            createUserControls();

            using (SqlConnection SqlConnection1 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                SqlConnection1.Open();

                MyMasterControl.SelectedIndex(SqlConnection1, new Panel[] { PanelAdatok });
                // Reuses the browse handlers to fill the dependent client and Bantalmazo fields
                // from the IDs just loaded.
                OnUgyfelBrowse(sender, null);
                OnBantalmazoBrowse( sender, null);
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, SqlConnection1);

                //*** KEPVISELŐ adatok töltése 
                MyKepviseloAdatai.loadDataControls(SqlConnection1);

                removeUserControls(true);
            }

            MyUgyAdatFej.refresh();

            szinez(null, null);
            PanelVisibilities();
            // Runs after PanelVisibilities so that a closed record is locked only after its panels
            // have been shown or hidden.
            DisablePanels();

            // --------------------- T E S Ő K   C H E C K  -------------
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        }

        /// <summary>
        /// Saves the representative, then the request header; the ID returned by saveKerelem is
        /// written to TextBoxDBKerelemID before MyMasterControl.Edit runs, so the edited record
        /// stores the current request ID.
        /// </summary>
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            //*** KEPVISELŐ adatok mentése 
            MyKepviseloAdatai.saveDataControls();

            using (SqlConnection SqlConnection1 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                SqlConnection1.Open();

                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, SqlConnection1);

                createUserControls();

                MyMasterControl.Edit(SqlConnection1, true);

                removeUserControls(false);
            }

            // The window closes only in edit-first mode and only when the save reported no error,
            // so a failed save keeps the page open.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }

            EnablePanels();
        }


        /// <summary>
        /// Same save order as OnEdit, but for inserting a new record through MyMasterControl.Post.
        /// </summary>
        private void OnPost(object sender, ImageClickEventArgs e)
        {
            //*** KEPVISELŐ adatok mentése 
            MyKepviseloAdatai.saveDataControls();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                con.Open();

                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, con);

                createUserControls();

                MyMasterControl.Post(con, true);

                removeUserControls(false);

                // On a failed post the method returns here, so the event-table insert, the sibling
                // handling, the window close and EnablePanels are all skipped.
                if (MyMasterControl.IsPostError)
                    return;

                //ESEMENY tábla feltöltése
                DBFuncs.execSqlcon(con, string.Format(GyamHivatal.Common.GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "CsalBelErID"));

                // After the event row is inserted for the new ID under "CsalBelErID", the sibling
                // records are processed only when the sibling check holds entries, linked through
                // "UgyfelID" and "CsalBelErID".
                if (!MyTesokCheck.IsEmpty)
                {
                    MyTesokCheck.execute(con, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(), "UgyfelID", string.Empty, string.Empty, string.Empty, string.Empty, "CsalBelErID", MyMasterControl, false);
                }
            }

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }

            EnablePanels();
        }

        #endregion

        #region páldány képző, eltávolító

        /// <summary>
        /// Each From/To pair is filled as out parameters by createUserControls and handed back to
        /// removeUserControls; until create runs in the request, both stay null.
        /// </summary>
        private List<System.Web.UI.Control> FromMyHat = null;
        private List<System.Web.UI.Control> ToMyHat = null;
     
        private List<System.Web.UI.Control> FromMyUgy = null;
        private List<System.Web.UI.Control> ToMyUgy = null;

        private List<System.Web.UI.Control> FromAdatok1 = null;
        private List<System.Web.UI.Control> ToAdatok1 = null;

        private List<System.Web.UI.Control> FromBirosag = null;
        private List<System.Web.UI.Control> ToBirosag = null;


        /// <summary>
        /// The decision and header panels are copied with the flag true, Adatok1 and the court
        /// panel with false; removeUserControls must follow within the same request.
        /// </summary>
        public void createUserControls()
        {
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);

            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);

            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);
            TempTables.copyPanelToPanel(PanelBirosagi, PanelAdatok, false, out FromBirosag, out ToBirosag);
        }

        /// <summary>
        /// KellMentes is forwarded unchanged to all four removals: true after loading (OnSelect),
        /// false after saving (OnPost, OnEdit).
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);

            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);

            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
            TempTables.removeControls(FromBirosag, ToBirosag, PanelAdatok, KellMentes);
        }
        #endregion

        /// <summary>
        /// Shared by the Cancel, Back and Return buttons: closes the window in edit-first mode,
        /// otherwise lifts any panel lock.
        /// </summary>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }

            EnablePanels();
        }

        /// <summary>
        /// sender and e are unused, so it can be called directly with nulls as well as serve as an
        /// event handler.
        /// </summary>
        public void szinez(object sender, EventArgs e)
        {
            GyamHivatal.Common.GyHivCommon.szinezes(GridViewData);
        }

        /// <summary>
        /// Calls EnablePanels first so any earlier lock is lifted before a new one is set; the new
        /// list is stored only when the request is closed (IsLezart).
        /// </summary>
        public void DisablePanels()
        {
            EnablePanels();
            MyUgyAdatFej.setLezartKerelem(MyUgyAdatFej.IsLezart);
            if (!MyUgyAdatFej.IsLezart)
                return;

            ViewState[Constants.VIEWS_CTRLSET] = Control_Functions.DisabledDataPanels(panels, true);
        }

        /// <summary>
        /// Does nothing when no lock is stored; after restoring, the key is cleared so a second
        /// call cannot re-apply an old list.
        /// </summary>
        public void EnablePanels()
        {
            if (ViewState[Constants.VIEWS_CTRLSET] == null)
                return;

            Control_Functions.EnabledDataPanels((List<string>)ViewState[Constants.VIEWS_CTRLSET], panels, true);
            ViewState[Constants.VIEWS_CTRLSET] = null;
        }

        #region load fv, OnNew-ban használja

        /// <summary>
        /// Emptiness is judged by the visible Text, but the query uses TextId; an empty Text clears
        /// all five client detail boxes.
        /// </summary>
        private void loadUgyfel(SqlConnection con)
        {
            if (TextBoxInPairsUgyfelID.Text.Equals(string.Empty))
            {
                Control_Functions.ClearTextBoxes(new TextBox[] { TextBoxszulHelyIdo, TextBoxAnyus, TextBoxAllamP, TextBoxLakh, TextBoxTarth });
            }
            else
                SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ADATOK_2, TextBoxInPairsUgyfelID.TextId,
                    new FieldControlPeer("SzulHelyIdo", TextBoxszulHelyIdo), new FieldControlPeer("Allampolgarsag", TextBoxAllamP), new FieldControlPeer("AnyjaNeve", TextBoxAnyus), new FieldControlPeer("AllandoCim", TextBoxLakh), new FieldControlPeer("THely", TextBoxTarth)
                    );
        }

        private void loadSzulok(System.Data.SqlClient.SqlConnection con)
        {
            //anya, apa adatai
            MyAnyaAdatok.refresh(con, TextBoxInPairsUgyfelID.TextId, true);
            MyApaAdatok.refresh(con, TextBoxInPairsUgyfelID.TextId);
        }

        /// <summary>
        /// Same pattern as loadUgyfel, filling the Bantalmazo boxes from the same
        /// SQL_UGYFEL_ADATOK_2 view.
        /// </summary>
        private void loadBantalmazo(System.Data.SqlClient.SqlConnection con)
        {
            //Bantalmazó
            if (TextBoxInPairsBantalmazoID.Text.Equals(string.Empty))
            {
                Control_Functions.ClearTextBoxes(new TextBox[] { TextBoxBantSzulHelyIdo, TextBoxBantAllamP, TextBoxBantAnyus, TextBoxBantLakh, TextBoxBantTarth });
            }
            else
                SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ADATOK_2, TextBoxInPairsBantalmazoID.TextId,
                    new FieldControlPeer(TextBoxBantSzulHelyIdo, "SzulHelyIdo"), new FieldControlPeer(TextBoxBantAllamP, "Allampolgarsag"),
                    new FieldControlPeer(TextBoxBantAnyus, "AnyjaNeve"), new FieldControlPeer(TextBoxBantLakh, "AllandoCim"), new FieldControlPeer(TextBoxBantTarth, "THely")
                    );
        }
        #endregion

        /// <summary>
        /// Also reruns OnIntezkedes so the court panel follows the current Intezkedes choice after
        /// shared visibilities are reapplied.
        /// </summary>
        public void PanelVisibilities()
        {
            GyamHivatal.Common.GyHivCommon.setPanelAndUserControlsVisibilities(
                MyUgyAdatFej, MyHatarozatAdatai,
                null,
                Adatok1Panel,
                null, null
                );

            OnIntezkedes(null, null);
        }

        /// <summary>
        /// A change of procedure state reapplies all panel visibilities.
        /// </summary>
        private void OnAllapotChange(object sender, System.EventArgs e)
        {
            PanelVisibilities();
        }

        /// <summary>
        /// A change of the Meginditva value likewise reapplies all panel visibilities.
        /// </summary>
        private void OnMeginditvaChange(object sender, System.EventArgs e)
        {
            PanelVisibilities();
        }

        #region Interfészek

        /// <summary>
        /// aktiv is true when called from OnNew and null from OnSelect; it is passed straight to
        /// the representative title dropdown fill.
        /// </summary>
        public void fillOnState(bool? aktiv = null)
        {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv, false, false);
        }

        #endregion
    }
}
