/*
 * Code-behind for an ASP.NET page that lists, creates and edits records through the WinIKSZ master
 * page and its MasterControl. Page_Load runs on every request: it reattaches the master control's
 * button and grid events to this page's handlers and initialises the user controls. OnNew clears
 * the form and OnSelect loads the chosen record. OnEdit and OnPost first copy the user controls'
 * data into the page, then save the Kerelem through MyUgyAdatFej, then let the master control
 * write PostPanels. View state key "UjKerelemID" links OnNew and OnPost. In edit-first mode, a
 * successful save or any cancel closes the window.
 */
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class GyHivNevValt : System.Web.UI.Page
    {
        /// <summary>
        /// Set again in each Page_Load, because page fields do not survive between requests, and
        /// every handler relies on both of these.
        /// </summary>
        WinIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        #region IIntezkedes
        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }

        /// <summary>
        /// Returns a fixed code for this page.
        /// </summary>
        public int getIntezkedesKod()
        {
            return 17031;
        }
        #endregion IIntezkedes

        /// <summary>
        /// Builds a new array on each access. SelectedIndex, Edit and Post get the same three
        /// panels, so loading and saving cover the same fields.
        /// </summary>
        private Panel[] PostPanels
        {
            get { return new Panel[] { PanelAdatok, MyHatarozatAdatai.AdatPanel, MyUgyAdatFej.AdatPanel }; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Must come first, because every later step uses MyMasterPage or MyMasterControl.
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                PageCaption.Visible = MyMasterControl.isModal();
            }

            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, this.PanelAdatok, "GyHivNevValt", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);
            
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad()) { MyMasterControl.getReturnButton().Visible = true; }

            // Event handlers are not kept between requests. They are attached again on every load,
            // including postbacks; otherwise clicks in that postback would not reach OnNew,
            // OnPost, OnEdit, OnSelect or OnBackCancel.
            MyMasterControl.getNewButton().Click   += new ImageClickEventHandler(OnNew);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click  += new ImageClickEventHandler(OnPost);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click  += new ImageClickEventHandler(OnEdit);
            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);
            this.MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnBackCancel);
            this.MyMasterControl.getBackButton().Click   += new ImageClickEventHandler(OnBackCancel);
            this.MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(OnBackCancel);

            MyUgyAdatFej.KerelemInit(this.Page, PanelAdatok, MyMasterPage);
            MyUgyAdatFej.initPanelsEngedelyezes(new Panel[] { MyHatarozatAdatai.AdatPanel });
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += new EventHandler(OnMeginditvaChange);
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += new EventHandler(OnAllapotChange);

            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok);
            MyApaAdatok.init(this, PanelAdatok);

            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false, false);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyKepviselo2Adatai.init(this, PanelAdatok, MyMasterPage, false, false);
            MyKepviselo2Adatai.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);

            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            // Receives the parent and representative controls set up above, so it must be
            // initialised after them.
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, this.Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai, null, MyKepviselo2Adatai, true);

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, this.TabContainer2);
            }

            // On first load in modal edit-first mode, the selected record is loaded at once.
            // OnSelect ignores its null sender and arguments.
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

        private void OnNew(object sender, ImageClickEventArgs e)
        {      
            // Clears the Kerelem ID kept from an earlier record, so the next OnPost passes an
            // empty string to saveKerelem.
            ViewState.Remove("UjKerelemID");
            // Passes true here, while OnSelect passes null; the value goes unchanged to both
            // representatives' dropdowns.
            fillOnState(true);
            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();

            using (SqlConnection SqlCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!SqlCon.State.Equals(ConnectionState.Open)) { SqlCon.Open(); }

                MyKepviseloAdatai.resetDataControls(SqlCon);
                MyKepviselo2Adatai.resetDataControls(SqlCon);
                MyUgyfelAdatok.loadFromTextBoxDB(SqlCon);                
            } 
            MyHatarozatAdatai.resetControls();
        }

        private void OnSelect(object sender, EventArgs e)
        {
            // Fills the representatives' dropdowns before the record's values are loaded into
            // them.
            fillOnState();
            using (SqlConnection SqlCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                SqlCon.Open();
                // Runs before the loads below, which read page fields such as TextBoxDBKerelemID
                // once SelectedIndex has filled PostPanels.
                MyMasterControl.SelectedIndex(SqlCon, PostPanels);
                MyUgyfelAdatok.loadFromTextBoxDB(SqlCon);
                MyUgyAdatFej.loadKerelem(this.TextBoxDBKerelemID.Text, SqlCon);
                MyKepviseloAdatai.loadDataControls(SqlCon);
                MyKepviselo2Adatai.loadDataControls(SqlCon);
            }
            MyUgyAdatFej.refresh();
            PanelVisibilities();
        }

        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            if (!ValidateData()) { return; }
             
            // These run before Edit, so that whatever the user controls write into the page's
            // fields is included when Edit processes PostPanels.
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviselo2Adatai.saveDataControls();

            using (SqlConnection SqlCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                SqlCon.Open();
                // The returned Kerelem ID is written into the page before Edit, so the edited
                // record is saved with it.
                this.TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(this.TextBoxDBKerelemID.Text, SqlCon);
                MyMasterControl.Edit(SqlCon, true, null, false, PostPanels);
            }

            // Closes the window only in edit-first mode and only if Edit reported no error.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError) { Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this); }
        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {
            if (!ValidateData()) { return; }

            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviselo2Adatai.saveDataControls();

            using (SqlConnection SqlCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                SqlCon.Open();
                // A new record starts a new request, unless an unsuccessful earlier post of the same
                // record already stored one.
                this.TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(ViewState["UjKerelemID"] as string ?? string.Empty, SqlCon);
                ViewState["UjKerelemID"] = this.TextBoxDBKerelemID.Text;
                // Gets the same PostPanels that OnSelect loads from and OnEdit saves.
                MyMasterControl.Post(SqlCon, true, false, PostPanels);
                // On error, the method returns inside the using block: the connection is disposed,
                // no event row is written and the window stays open.
                if (MyMasterControl.IsPostError) { return; }

                // Uses the same open connection to insert an event row. The template is filled
                // with the ID that Post just created and the literal "NevValtID".
                Fuggvenyek.DBFuncs.execSqlcon(SqlCon, string.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "NevValtID"));
            }

            // Reached only after a Post without error, so the window closes only on success.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad()) { Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this); }
        }

        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            // Cancel, back and return close the window only in edit-first mode; otherwise this
            // handler does nothing.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad()) { Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this); }
        }

        public void PanelVisibilities()
        {
        }

        public bool ValidateData()
        {
            return true;
        }

       /// <summary>
       /// The value comes in as null from OnSelect and true from OnNew, and is passed on to both
       /// KepviseloAdatai controls.
       /// </summary>
       public void fillOnState(bool? aktiv = null)
       {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv);
            MyKepviselo2Adatai.fillKepviseloTitulusDDL(aktiv);
       }
    }
}
