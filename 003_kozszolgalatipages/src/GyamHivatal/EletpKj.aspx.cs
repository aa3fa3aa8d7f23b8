/*
 * Code-behind for an ASP.NET page that shows records in a grid with a detail panel and lets the
 * user start, select, edit and post a record through the master control's buttons. Page_Load runs
 * on every request: it fetches the master page and master control, attaches this page's handlers
 * to their buttons and grid, and initialises the child user controls that sit on PanelAdatok. Each
 * handler opens its own SqlConnection and passes it to the child controls and the master control.
 * TextBoxDBKerelemID and the ViewState key "UjKerelemID" carry the request id between steps. In
 * OnEdit and OnPost, the child controls' save methods are called before the master control's Edit
 * or Post, which take PostPanels.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using System.Data;
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Data.SqlClient;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.GyamHivatal.Common;



namespace kozszolgalati.pages.GyamHivatal
{
    public partial class EletpKj : System.Web.UI.Page, IServerSideValidator, IIntezkedesMain, IFillDataOnState
    {
        /// <summary>
        /// Reassigned in every Page_Load, because page instance fields do not survive between
        /// requests.
        /// </summary>
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }
        /// <summary>
        /// Always returns 0.
        /// </summary>
        public int getIntezkedesKod()
        {
            return 0;
        }

        /// <summary>
        /// A new array is built on each read, so SelectedIndex, Edit and Post are all given the
        /// same three panels.
        /// </summary>
        private Panel[] PostPanels
        {
            get
            {
                return new Panel[] { PanelAdatok, MyHatarozatAdatai.AdatPanel, MyUgyAdatFej.AdatPanel };
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Set only on the first request; Visible is kept in ViewState on postbacks.
            if (!IsPostBack)
            {
                PageCaption.Visible = MyMasterControl.isModal();
            }

            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "GyHivEletpKjMain", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);

            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            // Handlers attached in code are not kept across postbacks, so this wiring must run on
            // every Page_Load before the click events fire. Each disable call comes just before
            // this page attaches its own handler to that button or grid.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);

            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;

            MyUgyAdatFej.KerelemInit(Page, PanelAdatok, MyMasterPage);
            MyUgyAdatFej.initPanelsEngedelyezes(new Panel[] { MyHatarozatAdatai.AdatPanel });
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += OnMeginditvaChange;
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += OnAllapotChange;

            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok);
            MyApaAdatok.init(this, PanelAdatok);
            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyKepviselo2Adatai.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviselo2Adatai.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);

            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok,
                        MyKepviseloAdatai, null, MyKepviselo2Adatai, true);

            // The code-table limits are applied only on the first load.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            // In modal edit-first mode the record is loaded at once by calling OnSelect directly;
            // its sender and arguments are unused, so nulls are enough.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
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

        /// <summary>
        /// Removing UjKerelemID makes the next OnPost pass an empty id to saveKerelem, so a new
        /// record never reuses the request of a previously posted one.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            ViewState.Remove("UjKerelemID");
            fillOnState(true);
            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();
            using (SqlConnection Sqlconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (Sqlconn.State.Equals(System.Data.ConnectionState.Open) == false)
                {
                    Sqlconn.Open();
                }

                MyKepviseloAdatai.resetDataControls(Sqlconn);
                MyKepviselo2Adatai.resetDataControls(Sqlconn);
                MyUgyfelAdatok.loadFromTextBoxDB(Sqlconn);
            }
            MyHatarozatAdatai.resetControls();
        }

        /// <summary>
        /// The title lists are filled with aktiv left null before any values are loaded.
        /// loadKerelem runs after SelectedIndex and reads TextBoxDBKerelemID, so it uses the id of
        /// the record just selected.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            fillOnState();

            using (SqlConnection Sqlconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                Sqlconn.Open();
                MyMasterControl.SelectedIndex(Sqlconn, PostPanels);
                MyUgyfelAdatok.loadFromTextBoxDB(Sqlconn);
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, Sqlconn);
                MyKepviseloAdatai.loadDataControls(Sqlconn);
                MyKepviselo2Adatai.loadDataControls(Sqlconn);
            }
            MyUgyAdatFej.refresh();
            PanelVisibilities();
        }

        /// <summary>
        /// ValidateData currently always returns true, so this check never stops the save.
        /// </summary>
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            if (ValidateData() == false)
            {
                return;
            }
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviselo2Adatai.saveDataControls();

            using (SqlConnection Sqlconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                Sqlconn.Open();
                // The id returned by saveKerelem is written back before Edit runs, so the edited
                // record is stored with the current request id.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, Sqlconn);
                MyMasterControl.Edit(Sqlconn, true, null, false, PostPanels, false);
            }

            // The popup closes only when it was opened edit-first and Edit reported no error;
            // otherwise it stays open showing the result.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }

            return;
        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {
            if (ValidateData() == false)
            {
                return;
            }

            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviselo2Adatai.saveDataControls();

            using (SqlConnection Sqlconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                Sqlconn.Open();
                // A new record starts a new request, unless an unsuccessful earlier post of the same
                // record already stored one.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(ViewState["UjKerelemID"] as string ?? string.Empty, Sqlconn);
                ViewState["UjKerelemID"] = TextBoxDBKerelemID.Text;
                MyMasterControl.Post(Sqlconn, true, false, PostPanels, false);

                // Returning here disposes the connection without adding the event row and keeps
                // UjKerelemID, so a repeated post reuses the stored request.
                if (MyMasterControl.IsPostError == true)
                {
                    return;
                }

                // The event row is added only after a successful post, keyed by the new record's
                // id under the "EletpKJID" name.
                Fuggvenyek.DBFuncs.execSqlcon(Sqlconn, string.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(),
                    "EletpKJID"));
            }

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }

        }

        /// <summary>
        /// Outside edit-first mode this does nothing, leaving cancel and back to the master
        /// control.
        /// </summary>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        /// <summary>
        /// Has no body; it is called after a select and whenever the started or procedure-state
        /// list changes.
        /// </summary>
        public void PanelVisibilities()
        {
        }

        public bool ValidateData()
        {
            return true;
        }

        /// <summary>
        /// OnNew passes true and OnSelect leaves the default null. Both representative controls
        /// receive the same value.
        /// </summary>
        public void fillOnState(bool? aktiv = null)
        {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv, false, false);
            MyKepviselo2Adatai.fillKepviseloTitulusDDL(aktiv, false, false);
        }
    }
}
