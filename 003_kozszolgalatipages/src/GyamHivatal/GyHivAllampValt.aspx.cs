/*
 * Handles one kind of guardianship-office case page, with a record grid and a detail form.
 * Page_Load runs on every request: it connects the master control's buttons and grid to this
 * page's handlers and initialises the shared user controls. OnSelect loads the chosen record into
 * PostPanels and the user controls over a single connection. OnEdit and OnPost copy user-control
 * values into the page's TextBoxDB fields and save the request header before the master control
 * writes the panels. After a successful post, an event row is inserted. In modal mode that starts
 * with editing, a save or a cancel closes the window.
 */
using AjaxControlToolkit;
using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class GyHivAllampValt : System.Web.UI.Page
    {
        /// <summary>
        /// Both fields are assigned at the start of every Page_Load, so handlers that run later in
        /// the same request can use them.
        /// </summary>
        WinIKSZ MyMasterPage;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }
        public int getIntezkedesKod()
        {
            // A fixed constant for this page; it is not read from the selected record.
            return 17030;
        }

        /// <summary>
        /// A new array is built on each access. The same three panels go to SelectedIndex, Edit and
        /// Post, so fields in the decision and case-header controls load and save together with
        /// PanelAdatok.
        /// </summary>
        private Panel[] PostPanels { get { return new Panel[] { PanelAdatok, MyHatarozatAdatai.AdatPanel, MyUgyAdatFej.AdatPanel }; }}

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Set only on the first load; on postbacks the Visible value comes back through view
            // state.
            if (!IsPostBack)
            {
                PageCaption.Visible = MyMasterControl.isModal();
            }

            // Runs on every request with IsPostBack passed in, binding the grid, filter, tabs,
            // detail panel and data source under the key column "Q.ID".
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "GyHivAllampValt",
                "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }
            // Event handlers do not survive a postback, so they are attached again on every load.
            // Each disable call for post, edit and select is followed by attaching this page's own
            // handler for that button.
            MyMasterControl.getNewButton().Click += OnNew;
            MyMasterControl.disablePostHandler(); //PostHandler-t majd kezzel allitod_off: MyMasterControl_Post method
            MyMasterControl.getPostButton().Click += OnPost;
            MyMasterControl.disableEditHandler();  //EditHandler-t majd kezzel allitod_off: MyMasterControl_Edit method
            MyMasterControl.getEditButton().Click += OnEdit;
            MyMasterControl.disableSelectHandler(); //SelectHandler-t majd kezzel allitod_off: MyMasterControl_Select method
            MyMasterControl.getGridView().SelectedIndexChanged += OnSelect;
            // Cancel, back and return all share OnBackCancel.
            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;

            MyUgyAdatFej.KerelemInit(Page, PanelAdatok, MyMasterPage);
            MyUgyAdatFej.initPanelsEngedelyezes(MyHatarozatAdatai.AdatPanel);
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += OnMeginditvaChange;
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += OnAllapotChange;
            // The mother, father and representative controls are initialised before
            // MyUgyfelAdatok, which receives them as arguments.
            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok, null, false); // nem ok, ha ugyfelID legyen, mert nem biztos, hogy van korabbi!!!!!!!
            MyApaAdatok.init(this, PanelAdatok, null, false);

            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);

            MyKepviselo2Adatai.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviselo2Adatai.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);

            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai, null, MyKepviselo2Adatai, true);

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
            // The popup is set up on every request: browse button, source "SzeAllampolgarsag",
            // target text box, key "ID", and the panels it works over.
            PopupAllampolgarsag.myInit(BrowseButtonAllampolgarsag, "SzeAllampolgarsag", TextBoxInPairsAllampolgarsagID, "ID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                // OnSelect ignores sender and e, so null arguments are enough to fill the form on
                // the first modal load without a grid click.
                OnSelect(null, null);
            }
        }
        private void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        private void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            // Dropping the stored request ID means the next OnPost starts a fresh request instead
            // of reusing the previous record's.
            ViewState.Remove("UjKerelemID");
            fillOnState(true);
            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();
            using (SqlConnection MyConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // A newly constructed connection is closed, so Open always runs here.
                if (!MyConnection.State.Equals(ConnectionState.Open))
                {
                    MyConnection.Open();
                }
                MyKepviseloAdatai.resetDataControls(MyConnection);
                MyKepviselo2Adatai.resetDataControls(MyConnection);
                MyUgyfelAdatok.loadFromTextBoxDB(MyConnection);
            }
            MyHatarozatAdatai.resetControls();
        }

        private void OnSelect(object sender, EventArgs e)
        {
            fillOnState();

            using (SqlConnection MyConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                MyConnection.Open();
                // SelectedIndex fills the panels first. The loads that follow read their IDs from
                // the page's text boxes, such as TextBoxDBKerelemID.
                MyMasterControl.SelectedIndex(MyConnection, PostPanels);
                MyUgyfelAdatok.loadFromTextBoxDB(MyConnection);
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, MyConnection);
                MyKepviseloAdatai.loadDataControls(MyConnection);
                MyKepviselo2Adatai.loadDataControls(MyConnection);
            }
            MyUgyAdatFej.refresh();
            PanelVisibilities();
        }


        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            // ValidateData always returns true, so this never returns early.
            if (!ValidateData())
            {
                return;
            }
            // User-control values must be in their TextBoxDB fields before Edit writes the panels.
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviselo2Adatai.saveDataControls();

            using (SqlConnection MyConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                MyConnection.Open();
                // The ID returned by saveKerelem is written back so that Edit stores it with the
                // record.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, MyConnection);
                MyMasterControl.Edit(MyConnection, true, null, false, PostPanels);
            }
            // The window closes only when the edit raised no post error.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }
        private void OnPost(object sender, ImageClickEventArgs e)
        {
            if (!ValidateData())
            {
                return;
            }
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviselo2Adatai.saveDataControls();

            using (SqlConnection MyConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                MyConnection.Open();
                // A new record starts a new request, unless an unsuccessful earlier post of the same
                // record already stored one.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(ViewState["UjKerelemID"] as string ?? string.Empty, MyConnection);
                // Stored before Post. If Post reports an error, the next attempt passes this ID to
                // saveKerelem instead of an empty string.
                ViewState["UjKerelemID"] = TextBoxDBKerelemID.Text;
                MyMasterControl.Post(MyConnection, true, false, PostPanels);
                // On error, no event row is written and the window stays open.
                if (MyMasterControl.IsPostError)
                {
                    return;
                }
                // Inserts the event row on the same connection, using the newly posted ID and the
                // column name "AllampValtID".
                DBFuncs.execSqlcon(MyConnection, String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "AllampValtID"));
            }
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        private void OnAllampolgarsag(object sender, ImageClickEventArgs e)
        {
        }
        private void OnAllampolgarsagDEL(object sender, ImageClickEventArgs e)
        {
            // Clears the citizenship ID pair chosen through the popup.
            TextBoxInPairsAllampolgarsagID.resetData();
        }
        public void PanelVisibilities()
        {
        }
        public bool ValidateData()
        {
            return true;
        }

        /// <summary>
        /// OnSelect passes null and OnNew passes true; the value is forwarded to both
        /// representative title lists.
        /// </summary>
        public void fillOnState(bool? aktiv = null)
        {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv, false,false);
            MyKepviselo2Adatai.fillKepviseloTitulusDDL(aktiv, false, false);
        }
    }
}
