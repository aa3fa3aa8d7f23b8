/*
 * Code-behind for a master/detail ASP.NET page that lists records in GridViewData and edits one
 * record in PanelAdatok through the master page's MasterControl, which does the actual select,
 * post and edit against SQL Server. Page_Load fills the lookup dropdowns, initialises the embedded
 * user controls and attaches this page's handlers to the master's buttons and grid on every
 * request. Selecting a row loads the record and related data, then locks the panels if the case is
 * closed. New, Edit and Post reset or save the dependent user controls, then call the
 * MasterControl method. Every MasterControl call is wrapped in createUserControls and
 * removeUserControls, which temporarily move the user controls' panels into PanelAdatok. The list
 * of controls disabled by the lock is kept in ViewState so a later request can re-enable exactly
 * those controls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Data.SqlClient;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Common;
using AjaxControlToolkit;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class GyamsagGond : System.Web.UI.Page, IIntezkedesMain, ILezarhatoAdatok
    {
        /// <summary>
        /// Assigned in Page_Load from addHatarozatAndAdatlapButton; OnPostDontClose uses it to show
        /// the print and adatlap controls after a successful post.
        /// </summary>
        private kozszolgalati.pages.GyamHivatal.Common.GyHivCommon MyGyHivCommon = null;

        #region Menüpontok kezeléséhez szükséges változók

        /// <summary>
        /// Each From/To pair is filled through the out parameters of TempTables.copyPanelToPanel in
        /// createUserControls and read back by removeUserControls. They are plain fields, so they
        /// start as null on every request and are only valid between those two calls within the
        /// same request.
        /// </summary>
        private List<Control> FromMyHat = null;
        private List<Control> ToMyHat = null;
        private List<Control> FromMyUgy = null;
        private List<Control> ToMyUgy = null;
        private List<Control> FromMyMegsz = null;
        private List<Control> ToMyMegsz = null;

        private List<Control> FromAdatok1 = null;
        private List<Control> ToAdatok1 = null;
        private List<Control> FromAdatok2 = null;
        private List<Control> ToAdatok2 = null;

        private List<Control> FromGYGFelfugg = null;
        private List<Control> ToGYGFelfugg = null;
        private List<Control> FromGyamtisz = null;
        private List<Control> ToGyamtisz = null;

        #endregion

        /// <summary>
        /// While the cancel button is visible, this returns the ID that Post(true) put into the
        /// session. Otherwise it returns the grid selection held by MasterControl.
        /// </summary>
        public string getID()
        {
            if (MyMasterControl.getCancelButton().Visible)
                return Session[GyHivCommon.SESSION_MYNEWID].ToString();
            else
                return MyMasterControl.getSelectedID();
        }

        /// <summary>
        /// Fixed code for this page; callers through IIntezkedesMain get the same value on every
        /// call.
        /// </summary>
        public int getIntezkedesKod()
        {
            return 17007;
        }
        
        /// <summary>
        /// MyMasterPage and MyMasterControl are reassigned at the start of every Page_Load, so they
        /// can be used by the event handlers, which run after Load.
        /// </summary>
        kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        MasterControl MyMasterControl;
        /// <summary>
        /// PanelAdatok plus three user-control data panels, built in Page_Load; DisablePanels and
        /// EnablePanels lock and unlock this same set.
        /// </summary>
        private Panel[] panels;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            
            // The lookup dropdowns are filled on the first request, or again on a postback that
            // arrives with DropDownListGyamFoTipus empty.
            if (!IsPostBack || DropDownListGyamFoTipus.Items.Count==0)
            {
                GyHivCommon.setGridMegnevezesek(GridViewData);
                Fuggvenyek.Control_Functions.fillControlWithArray2((ListControl)DropDownListGyamFoTipus, ListaData.Gyamsag.GyamFoTipus, false, false, "");
                Fuggvenyek.Control_Functions.fillControlWithArray2((ListControl)DropDownListGyamFoTipus2, ListaData.Gyamsag.GyamFoTipus, false, false, "");
                Fuggvenyek.Control_Functions.fillControlWithArray2((ListControl)DropDownListLeltarozottVagyon_, ListaData.Gondnoksag.LelVagyon, false, false, "");
                Fuggvenyek.Control_Functions.fillControlWithArray2((ListControl)DropDownListGyamrOka_, ListaData.Gyamsag.GyamrendelesOka, false, false, "");
                Fuggvenyek.Control_Functions.fillControlWithArray2((ListControl)DropDownListKirugGyamOka_, ListaData.Gyamsag.MegszOka, false, false, "");
                Fuggvenyek.Control_Functions.fillControlWithArray2((ListControl)DropDownListGyamTipus, ListaData.Gyamsag.GyamTipus, false, false, "");
                Fuggvenyek.Control_Functions.fillControlWithArray2((ListControl)DropDownListGyamTipus2, ListaData.Gyamsag.GyamTipus, false, false, "");

                Fuggvenyek.Control_Functions.setKotelezo(new Control[] { LabelHGyamVGondnok});
                
            }
            // Binds the grid, filter control, tab container and data panel to the
            // GyHivGyamGondAlattMain source, keyed on ID. It runs on every request and receives
            // IsPostBack.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivGyamGondAlattMain", "ID", dsMaster, IsPostBack, ImageButtonReturn);

            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            // Handlers added with += do not survive a postback, so every button and grid handler
            // below must be attached again on each Page_Load. Otherwise clicks on the master's
            // buttons would not reach this page.
            MyMasterControl.setCanEditDontCloseButtonVisible(true);
            MyMasterControl.setCanPostDontCloseButtonVisible(true);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);

            // The master's own post and edit handling is switched off through these calls before
            // OnPost, OnPostDontClose, OnEdit and OnEditDontClose are attached.
            MyMasterControl.disablePostHandler();
            MyMasterControl.disablePostDontCloseHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.getPostDontCloseButton().Click += new ImageClickEventHandler(OnPostDontClose);

            MyMasterControl.disableEditHandler();
            MyMasterControl.disableEditDontCloseHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.getEditDontCloseButton().Click += new ImageClickEventHandler(OnEditDontClose);

            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);

            // Back, Cancel and Return all share OnBackCancel, which clears the stored new ID and
            // closes the window in first-edit mode.
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(OnBackCancel);

            if (!IsPostBack)
            {
                // Only on the first request; postbacks do not call SetControlMax again.
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += OnMeginditvaChange;
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += OnAllapotChange;

            GraphicalCheckBoxKirugas_.CheckedChanged += new EventHandler(OnKirugasChecked);
            GraphicalCheckBoxGyamtiszMegsz_.CheckedChanged += new EventHandler(OnGyamTiszMegsz);

            // The request header control manages Adatok1Panel and Adatok2Panel, which the main
            // data panel does not hold.
            MyUgyAdatFej.KerelemInit(this, PanelAdatok, MyMasterPage);
            MyUgyAdatFej.initPanelsEngedelyezes(new Panel[] { Adatok1Panel, Adatok2Panel });
            MyUgyAdatFej.GetPopup.Caption = "Bejelentő kijelölés";
            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok, null, false);
            MyApaAdatok.init(Page, PanelAdatok, (MasterControl)null, false);

            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false, true, false);
            // Each representative control gets three hidden text boxes (ID, title, quality).
            // saveDataControls and loadDataControls in Post, Edit and OnSelect move data between
            // the control and these boxes.
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus, TextBoxDBHTartMinoseg);
            MyKepviseloAdatai2.init(this, PanelAdatok, MyMasterPage, false, true, false);
            MyKepviseloAdatai2.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus, TextBoxDBHTartMinoseg2);

            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);
            MyMegszAdatai.init(this, PanelAdatok, MyMasterPage);

            MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai, null, MyKepviseloAdatai2,true);
            // Two handlers are attached to the same browse button, with false and true as the last
            // argument. OnUgyfelBrowse fills the sibling check and OnUgyfelDelete hides it.
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelBrowse), false);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelDelete), true);

            panels = new Panel[] { PanelAdatok, MyUgyAdatFej.AdatPanel, MyFelulvControls.AdatPanel, MyFelulvControls.AdatPanel2 };

            // szinez is attached to the master's click, sort and plain events and is also called
            // here directly, so the grid is coloured even on a request where none of those events
            // fire. RowDataBound colours each row as it is bound.
            MyMasterControl.addToAllEvents(new ImageClickEventHandler(szinez), new GridViewSortEventHandler(szinez), new EventHandler(szinez));
            GridViewData.RowDataBound += new GridViewRowEventHandler(GridViewData_RowDataBound);
            szinez(null, null);

            // The review controls are told whether the case is closed (IsLezart) at init time, and
            // they receive the FGyamGondAlattID column name.
            MyFelulvControls.init(Page, MyMasterPage, TabPanelFelulvizsgalat, PanelAdatok, "FGyamGondAlattID", MyUgyAdatFej.IsLezart);

            ///////////////////////
            /// Elővezetések
            ///////////////////////
            bool IsModal = MyMasterPage.getMasterControl().isModal();
            // The Elovezetes tab gets its own data source and uses GyamsagID as the foreign key to
            // this record.
            ElovezetesParams p = new ElovezetesParams
            {
                GetDataSource = DSElovezetes,
                GetForeignKeyName = "GyamsagID",
                GetMasterControl = MyMasterControl,
                GetMasterPage = MyMasterPage,
                GetTabPanel = TabPanelElovezetes,
                GetTempControl = TempControlElovezetes,
                IsModal = IsModal
            };

            MyElovezetesControl.init(p);

            ///////////////////////
            /// Gyám/gnok adatlap és hatNyom nyomtatás
            ///////////////////////
            MyGyHivCommon = GyHivCommon.addHatarozatAndAdatlapButton(this, MyMasterPage);

            #region bejelentő/gondnokolt estés

            MyMasterControl.addEventVisiblePluss(null, null);
           
            #endregion

            // Only on the first request of a modal page opened directly for editing: OnSelect
            // loads the record immediately, without waiting for a grid click.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(null, null);
            }
        }

        public void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            // The sibling check is shown only when PUB_TOBBGYERMEK is set and the Post button is
            // visible, meaning a new record is being entered. It is filled for the selected
            // client's ID or cleared when no client is set.
            MyTesokCheck.Visible = GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible;
            if(!MyUgyfelAdatok.IsNull)
                MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), MyMasterControl.getTBName(), MyUgyAdatFej.GetUgyiratszam, "Ugyiratszam", "UgyfelID");
            else
                MyTesokCheck.clear();
        }

        public void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = false;
        }

        #region OnChange és OnChecked események

        /// <summary>
        /// Shows DivGyamtisz exactly when its checkbox is ticked. PanelVisibilities calls this with
        /// null arguments to apply the current state.
        /// </summary>
        private void OnGyamTiszMegsz(object sender, EventArgs e)
        {
            DivGyamtisz.Visible = GraphicalCheckBoxGyamtiszMegsz_.Checked;
        }

        private void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        
        private void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        
        private void OnKirugasChecked(object sender, EventArgs e)
        {
            DivKirugas.Visible = GraphicalCheckBoxKirugas_.Checked;
        }

        #endregion

        /// <summary>
        /// The client data is loaded on one connection and closed before the reset calls. The
        /// representatives are reset on a second connection.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection SqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!SqlConn.State.Equals(ConnectionState.Open))
                {
                    SqlConn.Open();
                }
                MyUgyfelAdatok.loadFromTextBoxDB(SqlConn);
            }
            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();
            MyHatarozatAdatai.resetControls();
            MyMegszAdatai.resetControls();

            using (SqlConnection SqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!SqlConn.State.Equals(ConnectionState.Open))
                {
                    SqlConn.Open();
                }
                MyKepviseloAdatai.resetDataControls(SqlConn);
                MyKepviseloAdatai2.resetDataControls(SqlConn);
            }

            // Clears the temporary content of the request panels, then recomputes visibilities and
            // unlocks anything a previously selected closed record had locked.
            TempTables.clearPanelsContent(new Panel[] { Adatok1Panel, Adatok2Panel });
            PanelVisibilities();
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            EnablePanels();
        }

        /// <summary>
        /// Order matters: the user-control panels must be inside PanelAdatok while
        /// MasterControl.SelectedIndex fills the controls from the selected row. After that, the
        /// client, request and representatives are loaded from the hidden ID boxes that
        /// SelectedIndex just filled.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            createUserControls();
            using (SqlConnection SqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!SqlConn.State.Equals(ConnectionState.Open))
                {
                    SqlConn.Open();
                }
                MyMasterControl.SelectedIndex(SqlConn,new Panel[]{PanelAdatok}, null, null, null);
                MyUgyfelAdatok.loadFromTextBoxDB(SqlConn);
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, SqlConn);
                MyKepviseloAdatai.loadDataControls(SqlConn);
                MyKepviseloAdatai2.loadDataControls(SqlConn);
            }
            // True is passed here after loading, unlike false after saving, so removeUserControls
            // handles the controls differently for the two cases.
            removeUserControls(true);
            MyUgyAdatFej.refresh();
            PanelVisibilities();

            // Runs after visibilities are set; it locks the panels only if the loaded case is
            // closed.
            DisablePanels();
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        }

        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            Edit(false);
        }

        public void OnEditDontClose(object sender, ImageClickEventArgs e)
        {
            Edit(true);
        }

        /// <summary>
        /// The representative controls and the client are written into their hidden boxes first.
        /// saveKerelem's returned ID is stored back into TextBoxDBKerelemID, so MasterControl.Edit
        /// writes the current request ID with the record.
        /// </summary>
        private void Edit(bool DontClose = false)
        {
            if (!ValidateData()) return;

            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();

            using (SqlConnection SqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                SqlConn.Open();

                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, SqlConn);
                MyUgyfelAdatok.saveToTextBoxDB();

                createUserControls();
                MyMasterControl.Edit(SqlConn, true, (string)null, false, (Panel[])null, DontClose);
                removeUserControls(false);
            }
            // The window is closed only in first-edit mode, and only when MasterControl reported
            // no post error.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            EnablePanels();
        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {
            Post();
        }

        /// <summary>
        /// After Post(true), the print and adatlap controls are shown only if the post did not
        /// report an error.
        /// </summary>
        public void OnPostDontClose(object sender, ImageClickEventArgs e)
        {
            Post(true);
            if (ValidateData() && !MyMasterControl.IsPostError)
            {
                MyGyHivCommon.PrintControlVisible = true;
                MyGyHivCommon.AdatlapControlVisible = true;
            }
        }

        /// <summary>
        /// Saving follows the same order as Edit, except that the client is saved to its box first.
        /// MasterControl.Post inserts the record and makes its new ID available through
        /// getPostedNewID for the steps that follow.
        /// </summary>
        private void Post(bool DontClose = false)
        {
            MyUgyfelAdatok.saveToTextBoxDB();

            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();

            using (SqlConnection SqlConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                SqlConn.Open();

                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, SqlConn);
                createUserControls();
                MyMasterControl.Post(SqlConn, true,false,null, DontClose);
                removeUserControls(false);
                
                // On a post error this returns inside the using block, so no event row is
                // inserted, the window stays open and EnablePanels is not called.
                if (MyMasterControl.IsPostError)
                    return;

                // In DontClose mode the new ID goes into the session, so getID returns it while
                // the cancel button is visible.
                if(DontClose)
                    Session[GyHivCommon.SESSION_MYNEWID] = MyMasterControl.getPostedNewID();

                // Inserts an event row built with string.Format from the SQL_INS_ESEMENY template,
                // the new record ID and the GyamGondAlattID column name, using the same open
                // connection.
                Fuggvenyek.DBFuncs.execSqlcon(SqlConn, string.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "GyamGondAlattID"), null, CommandType.Text, null, 0);

                // Only when siblings were ticked: the same data is applied to their records,
                // linked through UgyfelID and GyamGondAlattID.
                if(!MyTesokCheck.IsEmpty)
                {
                    MyTesokCheck.execute(SqlConn, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(), "UgyfelID", string.Empty, string.Empty, string.Empty, string.Empty, "GyamGondAlattID", MyMasterControl,DontClose);
                }

            }
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            EnablePanels();
        }

        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            // Drops the new ID kept for DontClose mode, so getID falls back to the grid selection.
            Session[GyHivCommon.SESSION_MYNEWID] = null;
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(Page);
            EnablePanels();
        }

        #region Menupontok létrehozása/visszaállítása

        /// <summary>
        /// Létrehozza a különböző usercontrolokat (pl. menüpontok), amiket majd az ügyintéző rakosgathat, és elrejti azokat.
        /// </summary>
        public void createUserControls()
        {
            // The first three copies pass true and the remaining four pass false as the third
            // argument. Each pair of out lists records what was moved so removeUserControls can
            // undo it, and MasterControl sees all of these controls inside PanelAdatok.
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);
            TempTables.copyPanelToPanel(MyMegszAdatai.AdatPanel, PanelAdatok, true, out FromMyMegsz, out ToMyMegsz);

            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);
            TempTables.copyPanelToPanel(Adatok2Panel, PanelAdatok, false, out FromAdatok2, out ToAdatok2);

            TempTables.copyPanelToPanel(DivKirugas, PanelAdatok, false, out FromGYGFelfugg, out ToGYGFelfugg);
            TempTables.copyPanelToPanel(DivGyamtisz, PanelAdatok, false, out FromGyamtisz, out ToGyamtisz);

            MyFelulvControls.createUserControls();
        }

        /// <summary>
        /// Visszaállítja az usercontrolokat (pl. menüpontok), amiket majd az ügyintéző rakosgathat, hogy aztán onPost és onEdit esetén menthesse.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyMegsz, ToMyMegsz, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok2, ToAdatok2, PanelAdatok, KellMentes);
            TempTables.removeControls(FromGYGFelfugg, ToGYGFelfugg, PanelAdatok, KellMentes);
            TempTables.removeControls(FromGyamtisz, ToGyamtisz, PanelAdatok, KellMentes);

            // Each pair filled by createUserControls is handed back in the same set. Calling this
            // without a preceding createUserControls in the same request would pass null lists.
            MyFelulvControls.removeUserControls(KellMentes);
        }

        #endregion

        #region Panelek, ControlOk, FüggőségEseményei

        private void PanelVisibilities()
        {
            // The shared routine sets the user control and panel visibilities. The two
            // checkbox-driven divs are then synced with their current checkbox state.
            GyHivCommon.setPanelAndUserControlsVisibilities(MyUgyAdatFej, MyHatarozatAdatai, MyMegszAdatai, Adatok1Panel, TabPanelFelulvizsgalat, null);
            OnKirugasChecked(null, null);
            OnGyamTiszMegsz(null, null);
        }

        /// <summary>
        /// Set-only: one value shows or hides the parent caption together with both parent
        /// controls.
        /// </summary>
        private bool SzulokAdataiVisible
        {
            set
            {
                LBLSzuloCaption.Visible = value;
                MyApaAdatok.Visible = value;
                MyAnyaAdatok.Visible = value;
            }
        }
        #endregion

        #region Színezések és Validálások, Panelek Ki/Be kapcsolása

        /// <summary>
        /// Színezéseket végez el a listán.
        /// </summary>
        private void szinez(object sender, EventArgs e)
        {
            GyHivCommon.szinezes(GridViewData);
        }

        private void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GyHivCommon.szinezes(GridViewData, e.Row);
        }

        public bool ValidateData()
        {
            return true;
        }

        /// <summary>
        /// Figyeli, hogy lezárt állapotban van-e az ügy.
        /// Ha lezárt, a paneleket "zárolt" állapotba állítja.
        /// </summary>
        public void DisablePanels()
        {
            // Any earlier lock is undone first, so its ViewState list is not overwritten and lost.
            // The panels are then locked again only if the case is closed.
            EnablePanels();
            MyUgyAdatFej.setLezartKerelem(MyUgyAdatFej.IsLezart);

            if (MyUgyAdatFej.IsLezart)
            {
                // DisabledDataPanels returns the list of controls it disabled. That list is saved
                // in ViewState so EnablePanels can restore them on a later postback.
                this.ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] = Fuggvenyek.Control_Functions.DisabledDataPanels(panels, true, null);
                
            }

        }

        /// <summary>
        /// Visszaállítja a menüpont lezárt állapotát.
        /// </summary>
        public void EnablePanels()
        {
            // Does nothing when no lock list is stored. After restoring, the entry is cleared, so
            // calling this twice is harmless.
            if (this.ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] != null)
            {
                Fuggvenyek.Control_Functions.EnabledDataPanels((List<string>)this.ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET], panels, true, null);
                this.ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] = null;
            }
        }

        #endregion
        
    }
}
