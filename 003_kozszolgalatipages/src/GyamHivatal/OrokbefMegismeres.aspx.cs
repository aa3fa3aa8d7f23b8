/*
 * Code-behind for a master/detail record page that runs inside the WinIKSZ master page. Page_Load
 * wires the master control's New, Post, Edit, grid-select, Cancel, Back and Return actions to
 * handlers here, and initialises the MyUgyAdatFej, MyKepviseloAdatai, MyHatarozatAdatai,
 * MyUgyfelAdatok and MyElovezetesControl user controls. Selecting a row loads the record into
 * PanelAdatok and the user controls, and New resets them. Edit and Post copy control state into
 * the hidden TextBoxDB fields, save the request through MyUgyAdatFej, then let the master control
 * write the record. createUserControls and removeUserControls bracket each master-control load or
 * save, sharing the From/To control lists held in fields. When MyUgyAdatFej reports IsLezart,
 * PanelAdatok is disabled and a list of the affected controls is kept in ViewState until
 * EnablePanels restores them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Fuggvenyek;
using kozszolgalati.pages.Common;
using Constants = Fuggvenyek.Constants;
using kozszolgalati.pages.GyamHivatal.Common;
using System.Collections.Generic;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class OrokbefMegismeres : System.Web.UI.Page
    {
        /// <summary>
        /// Both master references are assigned at the start of every Page_Load from Page.Master, so
        /// the event handlers, which run after Load, can rely on them.
        /// </summary>
        private pages.Szoc.WinIKSZ MyMasterPage;
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Holds only PanelAdatok; DisablePanels and EnablePanels pass it to Control_Functions, so
        /// it must be assigned in Page_Load before any handler runs.
        /// </summary>
        Panel[] panels;

        /// <summary>
        /// Returns the ID of the row currently selected in the master control's grid.
        /// </summary>
        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }

        public int getIntezkedesKod()
        {
            return 17003;
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (pages.Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // These two setup calls run only on the first load, not on postbacks.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                GyHivCommon.setGridMegnevezesek(GridViewData);
            }

            // Runs on every request, passing 'GyHivOrokbefMegismeres' and 'Q.ID' together with the
            // grid, filter control, data source, the current IsPostBack value and the return
            // button.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivOrokbefMegismeres", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            // Makes the first request-content box post back as soon as it is ticked, so
            // OnTartalmaChange can show or hide GraphicalCheckBoxEredmenyA_ without waiting for a
            // save.
            MyUgyAdatFej.KerelemTartalma1.AutoPostBack = true;

            // Handlers are attached on every request because event subscriptions are not kept
            // between postbacks; for Post, Edit and grid selection the master control's matching
            // disable...Handler method is called before the page's own handler is added.
            MyMasterControl.getNewButton().Click += OnNew;
            MyMasterControl.disablePostHandler(); MyMasterControl.getPostButton().Click += OnPost;
            MyMasterControl.disableEditHandler(); MyMasterControl.getEditButton().Click += OnEdit;
            MyMasterControl.disableSelectHandler(); MyMasterControl.getGridView().SelectedIndexChanged += OnSelect;

            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;

            MyUgyAdatFej.KerelemTartalma1.CheckedChanged += OnTartalmaChange;
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += OnMeginditvaChange;
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += OnAllapotChange;

            MyUgyAdatFej.KerelemInit(this.Page, PanelAdatok, MyMasterPage);

            MyUgyAdatFej.initPanelsEngedelyezes(new Panel[] { Adatok1Panel });

            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);

            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, this.Page, MyMasterPage, PanelAdatok, null, null, MyKepviseloAdatai, null, null, true);

            panels = new Panel[] { PanelAdatok };

            // Links MyElovezetesControl to DSElovezetes, its own tab panel and temp control, with
            // 'OrokbefMegismeresID' as the foreign key name and the modal flag as read at load
            // time.
            ElovezetesParams ep = new ElovezetesParams()
            {
                GetDataSource = DSElovezetes,
                GetForeignKeyName = "OrokbefMegismeresID",
                GetMasterControl = MyMasterControl,
                GetMasterPage = MyMasterPage,
                GetTabPanel = TabPanelElovezetes,
                GetTempControl = TempControlElovezetes,
                IsModal = MyMasterPage.getMasterControl().isModal()
            };
            MyElovezetesControl.init(ep);

            MyMasterControl.addEventVisiblePluss(null, null);

            // In modal edit-first mode the selected record is loaded straight away on the first
            // load; null sender and args are passed because OnSelect uses neither.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst()) OnSelect(null, null);
        }

        /// <summary>
        /// Clears the header, decision and request controls, the three content check boxes and
        /// Adatok1Panel, then reloads the representative and client controls over a new connection
        /// before setting panel visibility and re-enabling the panels.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            MyUgyAdatFej.resetUgyAlapadatokControls();
            MyHatarozatAdatai.resetControls();
            MyUgyAdatFej.resetKerelemControls();

            MyUgyAdatFej.KerelemTartalma1.Checked = false;
            MyUgyAdatFej.KerelemTartalma2.Checked = false;
            MyUgyAdatFej.KerelemTartalma3.Checked = false;

            TempTables.clearPanelsContent(new Panel[] { Adatok1Panel });

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) con.Open();
                MyKepviseloAdatai.resetDataControls(con);
                MyUgyfelAdatok.loadFromTextBoxDB(con);
            }

            PanelVisibilities();
            EnablePanels();
        }

        /// <summary>
        /// The master control fills PanelAdatok while the user-control panels are temporarily
        /// copied into it. The client, request and representative controls are then read over the
        /// same connection, and removeUserControls(true) moves the copied controls back out.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            createUserControls();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) con.Open();
                MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok });

                MyUgyfelAdatok.loadFromTextBoxDB(con);
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, con);
                MyKepviseloAdatai.loadDataControls(con);
            }

            // Each box is ticked only when its hidden field holds exactly '1'; '0', an empty
            // string or any other text leaves it unticked.
            MyUgyAdatFej.KerelemTartalma1.Checked = TextBoxDBKerelemIrany1.Text.Equals("1");
            MyUgyAdatFej.KerelemTartalma2.Checked = TextBoxDBKerelemIrany2.Text.Equals("1");
            MyUgyAdatFej.KerelemTartalma3.Checked = TextBoxDBKerelemIrany3.Text.Equals("1");

            removeUserControls(true);

            MyUgyAdatFej.refresh();

            PanelVisibilities();
            // DisablePanels locks the form only if the loaded request is closed.
            DisablePanels();
        }

        /// <summary>
        /// Order matters here: the client and representative values and the three check boxes are
        /// copied into their TextBoxDB fields and the request is saved before createUserControls,
        /// so MyMasterControl.Edit sees the final values, including the request ID that saveKerelem
        /// returns.
        /// </summary>
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            string match = MyMasterControl.getSelectedID();

            if (!ValidateData()) return;

            EnablePanels();

            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();

            // Writes '1' or '0' so that OnSelect can map each box back by comparing with '1'.
            TextBoxDBKerelemIrany1.Text = MyUgyAdatFej.KerelemTartalma1.Checked ? "1" : "0";
            TextBoxDBKerelemIrany2.Text = MyUgyAdatFej.KerelemTartalma2.Checked ? "1" : "0";
            TextBoxDBKerelemIrany3.Text = MyUgyAdatFej.KerelemTartalma3.Checked ? "1" : "0";

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) con.Open();

                // The returned ID replaces the field's text, so a request created here is present
                // in the field when the master record is written.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, con);
            }

            // Elutasitas runs after the request is saved and before the master record, and only
            // when MyUgyAdatFej flags isElutasitva.
            if (MyUgyAdatFej.isElutasitva)
            {
                MyUgyAdatFej.Elutasitas();
            }

            createUserControls();
            MyMasterControl.Edit(true, null);
            removeUserControls(false);

            // A window opened in edit-first mode closes after a successful save; when IsPostError
            // is set it stays open with the entered data.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        /// <summary>
        /// Inserts a new record with the same steps as OnEdit, except that MyMasterControl.Post is
        /// called instead of Edit.
        /// </summary>
        private void OnPost(object sender, ImageClickEventArgs e)
        {
            if (!ValidateData()) return;

            EnablePanels();

            MyKepviseloAdatai.saveDataControls();
            MyUgyfelAdatok.saveToTextBoxDB();

            TextBoxDBKerelemIrany1.Text = MyUgyAdatFej.KerelemTartalma1.Checked ? "1" : "0";
            TextBoxDBKerelemIrany2.Text = MyUgyAdatFej.KerelemTartalma2.Checked ? "1" : "0";
            TextBoxDBKerelemIrany3.Text = MyUgyAdatFej.KerelemTartalma3.Checked ? "1" : "0";

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) con.Open();

                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, con);

            }

            if (MyUgyAdatFej.isElutasitva)
            {
                MyUgyAdatFej.Elutasitas();
            }

            createUserControls();
            MyMasterControl.Post(true, false);
            removeUserControls(false);

            if (MyMasterControl.IsPostError) { } // csak azért, hogy a Grid frissítése ne történjen meg és a Createekku őrizze meg a változókat
            else if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }

        }

        /// <summary>
        /// Closes an edit-first window, then in every case calls EnablePanels so anything
        /// DisablePanels locked becomes editable again.
        /// </summary>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad()) Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            EnablePanels();
        }


        /// <summary>
        /// Copies the three user-control panels into PanelAdatok and records which controls were
        /// moved in the From/To fields. removeUserControls must be called later in the same
        /// request, because each request is handled by a new page instance whose lists start as
        /// null.
        /// </summary>
        public void createUserControls()
        {
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, this.PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, this.PanelAdatok, true, out FromMyUgy, out ToMyUgy);
            TempTables.copyPanelToPanel(Adatok1Panel, this.PanelAdatok, false, out FromAdatok1, out ToAdatok1);
        }

        List<Control> FromMyHat = null;
        List<Control> ToMyHat = null;

        List<Control> FromMyUgy = null;
        List<Control> ToMyUgy = null;

        List<Control> FromAdatok1 = null;
        List<Control> ToAdatok1 = null;

        /// <summary>
        /// Reverses createUserControls using the stored lists; KellMentes is true after loading a
        /// record and false after saving one.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, this.PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyUgy, ToMyUgy, this.PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, this.PanelAdatok, KellMentes);
        }

        /// <summary>
        /// GyHivCommon decides the visibility of Adatok1Panel and the header and decision controls
        /// from their current state; this is re-run whenever Meginditva or EljarasAllapot changes.
        /// </summary>
        public void PanelVisibilities()
        {
            GyHivCommon.setPanelAndUserControlsVisibilities(MyUgyAdatFej, MyHatarozatAdatai, null, Adatok1Panel, null, null
                );
        }

        private void OnTartalmaChange(object sender, EventArgs e)
        {
            GraphicalCheckBoxEredmenyA_.Visible = MyUgyAdatFej.KerelemTartalma1.Checked;
        }

        private void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        private void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        public bool ValidateData()
        {
            return true; // nincs még szükség ellenőrzésre.
        }

        /// <summary>
        /// EnablePanels is called first to undo any earlier lock, so locks never stack and the
        /// stored list always describes a single disable.
        /// </summary>
        public void DisablePanels()
        {
            EnablePanels();
            MyUgyAdatFej.setLezartKerelem(MyUgyAdatFej.IsLezart);
            if (!MyUgyAdatFej.IsLezart) return;
            // The list returned by DisabledDataPanels is kept in ViewState so that a later
            // postback can restore exactly those controls.
            ViewState[Constants.VIEWS_CTRLSET] = Control_Functions.DisabledDataPanels(panels, true);
        }

        public void EnablePanels()
        {
            // Returns early when no lock is stored, so a second call in a row does nothing.
            if (ViewState[Constants.VIEWS_CTRLSET] == null) return;
            Control_Functions.EnabledDataPanels((List<string>)ViewState[Constants.VIEWS_CTRLSET], panels, true);
            // Clearing the key marks the form as unlocked.
            ViewState[Constants.VIEWS_CTRLSET] = null;
        }
    }
}
