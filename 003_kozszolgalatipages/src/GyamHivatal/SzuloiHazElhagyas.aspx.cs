/*
 * Code-behind of a page that browses, creates and edits GyHivSzuloiHazElhagyasMain records through
 * the master page's filter grid and master control. Page_Load runs on every request: it sets up
 * the grid, disables the master control's built-in post, edit and select handlers and attaches
 * this page's own, and initializes the user controls that work with the hidden TextBoxDB fields.
 * Select, Edit and Post each wrap the master control's load or save between createUserControls and
 * removeUserControls. Those two pass the header, decision and Adatok1Panel panels to TempTables
 * with PanelAdatok and carry the resulting control lists in six fields. A successful Post also
 * inserts an event row, and when isSzerkesztesFirstWhenPageLoad is true, saving or closing shuts
 * the window.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Collections.Generic;
using System.Web.UI;
using System.Data;

namespace kozszolgalati.pages.GyamHivatal
{
    public class SzuloiHazElhagyas : System.Web.UI.Page,IIntezkedesMain, kozszolgalati.pages.GyamHivatal.Common.IFillDataOnState
    {
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected Label PageCaption;
        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridMaster;
        protected SqlDataSource qMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected System.Web.UI.HtmlControls.HtmlImage ImgDown;
        protected ImageButton ImageButtonReturn;
        protected BelneDex.TextBoxDB TextBoxDBKepviselo1ID;
        protected BelneDex.TextBoxDB TextBoxDBKepviselo1Titulus;
        protected BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected UgyAdatFej MyUgyAdatFej;
        protected BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected UgyfelAlapControl MyUgyfelAdatok;
        protected KepviseloAdatai MyKepviseloAdatai;
        protected AnyaAdatok MyAnyaAdatok;
        protected ApaAdatok MyApaAdatok;
        protected BelneDex.TextBoxDB TextBoxDBBefogadoID;
        protected UgyfelAlapControl MyBefogadoAdatok;
        protected Panel Adatok1Panel;
        protected HatarozatAdatok MyHatarozatAdatai;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxKornytan_;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxBefMeghallgatasa_;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxEngedelyVissza_;
        protected TextBox TextBoxFeljegyzesek;
        protected kozszolgalati.pages.UserControls.GOHome GOHomeBasic;

        /// <summary>
        /// Filled by createUserControls and read by removeUserControls; the page object lives for
        /// one request, so both calls have to happen within the same handler.
        /// </summary>
        private List<Control>
            FromMyUgy = null
            , ToMyUgy = null
            , FromMyHat = null
            , ToMyHat = null
            , FromAdatok1 = null
            , ToAdatok1 = null
            ;

        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }
        /// <summary>
        /// Always 0 for this page.
        /// </summary>
        public int getIntezkedesKod() { return 0; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The master page and its master control are fetched first on every request, because
            // everything below uses them.
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Grid headings and widths are set only on the first load.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                GyHivCommon.setGridMegnevezesek(SzukitoControlMaster.Grid);
                SzukitoControlMaster.Grid.SetColumnHeaderText("UgyfelNev", "Gyermek neve");
                SzukitoControlMaster.Grid.SetColumnHeaderText("Datum", "Nyilv. vétel időpontja");
                SzukitoControlMaster.Grid.SetColumnWidth("Datum", 150);
            }

            // Runs on every request with the current postback flag, binding the filter grid to
            // GyHivSzuloiHazElhagyasMain with Q.ID as key.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivSzuloiHazElhagyasMain", "Q.ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            if ((MyMasterControl.isModal()) && (MyMasterControl.isSzerkesztesFirstWhenPageLoad()))
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            // Handlers are re-attached on every load because ASP.NET does not keep event
            // subscriptions between requests. Each disable call comes before this page's own
            // handler for the same control.
            MyMasterControl.getNewButton().Click += OnNew;

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += OnPost;

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += OnEdit;

            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += OnSelect;

            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;

            // a két AO.htm-es user control initje
            MyUgyAdatFej.KerelemInit(Page, PanelAdatok, MyMasterPage);
            // külön init két AO.htm init közben, mert másik panelbe kell tenni
            MyUgyAdatFej.initPanelsEngedelyezes(Adatok1Panel);

            // Képviselő paraméterei
            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);

            // The mother control is initialized with the father control before the father's own
            // init runs.
            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok);
            MyApaAdatok.init(this, PanelAdatok, null);

            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            // initként: TextBoxDB id,
            // oldal, oldal UC adatAllapot root panel id-ja,
            // anya-, apa uc-k, kepviselo uc, defaultUgyfel,
            // ugyfel panelje password resetjével. utolsó 'igen', hogy kell CloneAlted showModalBox

            MyUgyfelAdatok.init(TextBoxDBUgyfelID, this.Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai, null, null, true);
            MyBefogadoAdatok.init(TextBoxDBBefogadoID, this.Page, MyMasterPage, PanelAdatok, null, null, null);
            // szinez recolours the filter grid after each master-control event, and it is also
            // called once directly on every load.
            MyMasterControl.addToAllEvents(szinez, szinez, szinez);

            szinez(null, null);

            // On the first load in modal, edit-first mode, the selected record is loaded at once.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(null, null);
            }
        }

        /// <summary>
        /// Both change handlers only re-apply PanelVisibilities.
        /// </summary>
        private void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        // Kezdőpont lehet nyilvántartásba vétel vagy kérelem elfogadása: változott a Kezdőpont -> változó Tartalom
        private void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        //bezárás gomb
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            // Closes the window only when editing started at page load; otherwise the button does
            // nothing here.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }

        }

        //Új gomb
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            // Passes true to the title list fill, whereas OnSelect passes null.
            fillOnState(true);
            MyHatarozatAdatai.resetControls();

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }

                MyKepviseloAdatai.resetDataControls(conn);
                MyUgyAdatFej.resetKerelemControls();
                MyUgyAdatFej.resetUgyAlapadatokControls();
                MyUgyfelAdatok.loadFromTextBoxDB(conn);
                MyBefogadoAdatok.loadFromTextBoxDB(conn);
            }

            // Clears Adatok1Panel and drops any request ID held from a failed post, so the next
            // Post starts a new request.
            TempTables.clearPanelsContent(Adatok1Panel);
            ViewState.Remove("UjKerelemID");
            PanelVisibilities();
        }

        private void OnSelect(object sender, EventArgs e)
        {
            // createUserControls runs before SelectedIndex loads the record, and
            // removeUserControls follows after all loading, with true here; Edit and Post pass
            // false.
            fillOnState();
            createUserControls();
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }
                MyMasterControl.SelectedIndex(conn, new Panel[] { PanelAdatok });
                MyUgyfelAdatok.loadFromTextBoxDB(conn);
                MyBefogadoAdatok.loadFromTextBoxDB(conn);
                // The request is loaded by the value found in TextBoxDBKerelemID after
                // SelectedIndex has run.
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, conn);
                MyKepviseloAdatai.loadDataControls(conn);
            }
            removeUserControls(true);
            PanelVisibilities();
        }

        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            // User-control values are written into the hidden TextBoxDB fields before the master
            // control saves the record.
            MyUgyfelAdatok.saveToTextBoxDB();
            MyBefogadoAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }
                // saveKerelem receives the current request ID, and its return value is stored back
                // into TextBoxDBKerelemID before Edit runs.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, conn);
            }

            createUserControls();
            MyMasterControl.Edit(true);
            removeUserControls(false);

            // The window closes only after a save with no post error, and only when editing
            // started at page load.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }

        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {
            MyUgyfelAdatok.saveToTextBoxDB();
            MyBefogadoAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }
                // A new record starts a new request, unless one was already stored by an
                // unsuccessful earlier post of the same record.
                string ujKerelemID = ViewState["UjKerelemID"] as string;
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(ujKerelemID ?? String.Empty, conn);
            }

            createUserControls();
            MyMasterControl.Post(true);
            removeUserControls(false);

            if (MyMasterControl.IsPostError)
            { 
                // On failure the request ID is kept in ViewState so a retry passes it to
                // saveKerelem instead of an empty string. The event insert and the window close
                // are skipped.
                ViewState["UjKerelemID"] = TextBoxDBKerelemID.Text;
                return; 
            }
            // After a successful post the held ID is dropped, and one event row is inserted for
            // the new record ID under SzuloiHazElhID.
            ViewState.Remove("UjKerelemID");

            Fuggvenyek.DBFuncs.execSql(String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "SzuloiHazElhID"), null);

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        public void createUserControls()
        {
            // The first two panels are passed with true and Adatok1Panel with false. Each pair of
            // out lists goes to the matching removeControls call.
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);
        }

        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
        }

        public void szinez(object sender, EventArgs e)
        {
            GyHivCommon.szinezes(SzukitoControlMaster.Grid);
        }

        public void PanelVisibilities()
        {
            // Re-applies the closed state of the request, taken from IsLezart.
            this.MyUgyAdatFej.setLezartKerelem(this.MyUgyAdatFej.IsLezart);

            // A rejected request hides the decision control and Adatok1Panel; otherwise both are
            // shown.
            bool isNotElutasitva = !this.MyUgyAdatFej.isElutasitva;            
            this.MyHatarozatAdatai.Visible = isNotElutasitva;
            Adatok1Panel.Visible = isNotElutasitva;
        }

        public void fillOnState(bool? aktiv = null)
        {
            // aktiv is passed on unchanged and defaults to null.
            this.MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv);
        }
    }
}
