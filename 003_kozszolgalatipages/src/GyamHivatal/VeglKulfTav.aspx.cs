/*
 * Code-behind for a page that lists, creates and edits records of the GyHivVeglKulfTavMain data
 * source through the WinIKSZ master page and its MasterControl, which own the grid, the filter and
 * the New, Post, Edit and Select buttons. Page_Load attaches this page's OnNew, OnPost, OnEdit and
 * OnSelect to those buttons on every request and initialises the embedded case, client, parent,
 * representative and decision controls. Before the master reads or writes PanelAdatok,
 * createUserControls copies the fields of the case-header, decision and Adatok1 panels into it,
 * and removeUserControls moves them back, so the two calls bracket each select, edit and post.
 * Before a save, client and representative data are written into TextBoxDB fields and the request
 * row is saved through MyUgyAdatFej, so its ID is stored with the record. When the page was opened
 * modally straight into editing, cancelling or a successful save closes the window.
 */
using AjaxControlToolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.GyamHivatal
{
    /// <summary>
    /// Végleges külföldön tartózkodási engedély nyilvántartása
    /// </summary>
    public class VeglKulfTav : Page, IIntezkedesMain, IFillDataOnState
    {
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected Label PageCaption;
        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected TabContainer TabContainer2;
        protected TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected HtmlImage ImgDown;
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
        protected BelneDex.TextBoxInPairs TextBoxInPairsJogNyilatkTevoID;
        protected BrowseControl BrowseControlJogNyilatkTevoIDBrowse;
        protected HtmlGenericControl gfdg45kl6j45lk6j;
        protected TextBox TextBoxJszulHelyIdo;
        protected TextBox TextBoxJAllamP;
        protected TextBox TextBoxJAnyus;
        protected TextBox TextBoxJLakh;
        protected TextBox TextBoxJTarth;
        protected Panel Adatok1Panel;
        protected HatarozatAdatok MyHatarozatAdatai;
        protected TextBox TextBoxFeljegyzesek;
        protected GOHome GOHomeBasic;


        /// <summary>
        /// From/To control lists filled by createUserControls and read by removeUserControls; the
        /// page object is rebuilt on each postback, so both calls must happen within the same
        /// handler.
        /// </summary>
        private List<Control> FromMyUgy = null;
        private List<Control> ToMyUgy = null;


        private List<Control> FromMyHat = null;
        private List<Control> ToMyHat = null;

        private List<Control> FromAdatok1 = null;
        private List<Control> ToAdatok1 = null;


        /// <summary>
        /// Returns the key of the row selected in the master grid, as IIntezkedesMain requires.
        /// </summary>
        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }

        /// <summary>
        /// Always returns 0 for this page.
        /// </summary>
        public int getIntezkedesKod()
        {
            return 0;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Layout sizing and grid column headings and widths are applied only on the first
            // request.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                GyHivCommon.setGridMegnevezesek(GridViewData);
                GridViewData.SetColumnHeaderText("UgyfelNev", "Gyermek neve");
                GridViewData.SetColumnHeaderText("Datum", "Nyilv. vétel időpontja");
                GridViewData.SetColumnWidth("Datum", 150);
                GridViewData.SetColumnWidth("UgyIratszam", 130);

            }

            // Binds grid, filter, tab container and detail panel to the GyHivVeglKulfTavMain
            // source with Q.ID as the key; it runs on every request and gets IsPostBack so it can
            // tell first load from postback itself.
            this.MyMasterPage.InitLeszarmazottDataSzukito(this.GridViewData, this.SzukitoControlMaster, this.TabContainer2, this.PanelAdatok, "GyHivVeglKulfTavMain", "Q.ID", this.dsMaster, IsPostBack, this.ImageButtonReturn);

            // The return button is shown only when the page is modal and was opened directly for
            // editing.
            if (this.MyMasterControl.isModal() && this.MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                this.MyMasterControl.getReturnButton().Visible = true;
            }


            // ASP.NET keeps no event subscriptions between requests, so every handler is attached
            // again on each load, postbacks included, before the click events are raised.
            this.MyMasterControl.getNewButton().Click += new System.Web.UI.ImageClickEventHandler(this.OnNew);
            this.MyMasterControl.disablePostHandler();
            this.MyMasterControl.getPostButton().Click += new System.Web.UI.ImageClickEventHandler(this.OnPost);
            this.MyMasterControl.disableEditHandler();
            this.MyMasterControl.getEditButton().Click += new System.Web.UI.ImageClickEventHandler(this.OnEdit);
            this.MyMasterControl.disableSelectHandler();
            this.MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(this.OnSelect);
            this.MyMasterControl.getCancelButton().Click += new System.Web.UI.ImageClickEventHandler(this.OnBackCancel);
            this.MyMasterControl.getBackButton().Click += new System.Web.UI.ImageClickEventHandler(this.OnBackCancel);
            this.MyMasterControl.getReturnButton().Click += new System.Web.UI.ImageClickEventHandler(this.OnBackCancel);

            // The browse control writes the picked client into TextBoxInPairsJogNyilatkTevoID; its
            // browse and delete buttons reload the declarant's detail boxes.
            this.BrowseControlJogNyilatkTevoIDBrowse.setTargetMyControl(this.TextBoxInPairsJogNyilatkTevoID);
            this.BrowseControlJogNyilatkTevoIDBrowse.getImageButtonBrowse().Click += new System.Web.UI.ImageClickEventHandler(this.OnJogNyilatkTevo);
            this.BrowseControlJogNyilatkTevoIDBrowse.getImageButtonDelete().Click += new System.Web.UI.ImageClickEventHandler(this.OnJogNyilatkTevoDelete);

            // Each embedded control is initialised on every request with PanelAdatok as host;
            // MyAnyaAdatok is linked to MyApaAdatok, and MyUgyfelAdatok to TextBoxDBUgyfelID and
            // the mother, father and representative controls.
            this.MyUgyAdatFej.KerelemInit(this.Page, this.PanelAdatok, this.MyMasterPage);
            this.MyUgyAdatFej.initPanelsEngedelyezes(new Panel[] { this.Adatok1Panel });
            this.MyKepviseloAdatai.init(this, this.PanelAdatok, this.MyMasterPage, false, false, false);
            this.MyKepviseloAdatai.initDataControls(this.TextBoxDBKepviselo1ID, this.TextBoxDBKepviselo1Titulus);
            this.MyAnyaAdatok.init(this, this.MyApaAdatok, this.PanelAdatok, null, false);
            this.MyApaAdatok.init(this, this.PanelAdatok, (MasterControl)null, false);
            this.MyHatarozatAdatai.init(this, this.PanelAdatok, this.MyMasterPage);
            this.MyUgyfelAdatok.init(this.TextBoxDBUgyfelID, this.Page, this.MyMasterPage, this.PanelAdatok, this.MyAnyaAdatok, this.MyApaAdatok, this.MyKepviseloAdatai, null, null, true);


            // Grid colouring is reapplied after every master event and on each bound row, and once
            // here so the first render is coloured as well.
            this.MyMasterControl.addToAllEvents(new System.Web.UI.ImageClickEventHandler(this.szinez), new GridViewSortEventHandler(this.szinez), new EventHandler(this.szinez));
            GridViewData.RowDataBound += new GridViewRowEventHandler(GridViewData_RowDataBound);
            szinez(null, null);

            // In modal edit-first mode the selected record is loaded on the first request without
            // waiting for a grid click.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(null, null);
            }

        }

        /// <summary>
        /// Back, cancel and return share this handler; it closes the window only when the page was
        /// opened straight into editing, otherwise it does nothing here.
        /// </summary>
        private void OnBackCancel(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
                return;
            }
        }

        private void OnNew(object sender, ImageClickEventArgs e)
        {

            // Dropping the stored request ID makes the next OnPost create a new request instead of
            // reusing one saved by an earlier failed post.
            ViewState.Remove("UjKerelemID");
            // Passes true to the representative title dropdown fill, while OnSelect passes null.
            fillOnState(true);

            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();

            // The connection is opened only if not already open and is disposed when the using
            // block ends.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                MyHatarozatAdatai.resetControls();
                MyKepviseloAdatai.resetDataControls(con);
                MyUgyfelAdatok.loadFromTextBoxDB(con);
            }

            // Adatok1Panel is emptied separately because its fields are not reset by any of the
            // user controls above.
            TempTables.clearPanelsContent(new Panel[] { Adatok1Panel });
            PanelVisibilities();
        }

        void OnSelect(object sender, EventArgs e)
        {
            fillOnState();
            // The user-control fields are copied into PanelAdatok so that SelectedIndex fills them
            // with the page's own fields; removeUserControls(true) afterwards moves the loaded
            // values back.
            createUserControls();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

               
                MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok });

                // Runs after SelectedIndex, which has just filled TextBoxDBUgyfelID, the box this
                // control was initialised with.
                MyUgyfelAdatok.loadFromTextBoxDB(con);

                // Loads the declarant's detail boxes for the ID that SelectedIndex placed in
                // TextBoxInPairsJogNyilatkTevoID.
                OnJogNyilatkTevo(sender, null);

                // The request header is loaded by the request ID that SelectedIndex filled into
                // TextBoxDBKerelemID.
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, con);


                MyKepviseloAdatai.loadDataControls(con);
            }
            removeUserControls(true);
            PanelVisibilities();
        }

        private void OnEdit(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Client and representative values are written into their TextBoxDB fields first, so
            // the master's Edit stores them with the record.
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                

                // The request row is saved before the record, and its returned ID goes into
                // TextBoxDBKerelemID so that Edit writes the current request ID.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, con);
            }


            // Same bracket as in OnSelect, but with false, because the values were only needed for
            // writing.
            createUserControls();
            MyMasterControl.Edit(true, null, false, null);
            removeUserControls(false);

            // The window closes only in edit-first mode and only if the edit reported no error;
            // otherwise the user stays on the page.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
                return;
            }

        }

        private void OnPost(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();


            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                 // A new record starts a new request, unless an unsuccessful earlier post of the same
                 // record already stored one.
                 TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(ViewState["UjKerelemID"] as string ?? string.Empty, con);
                 // Kept in view state until OnNew removes it, so a retry after IsPostError updates
                 // this request instead of adding another.
                 ViewState["UjKerelemID"] = TextBoxDBKerelemID.Text;
            }

            createUserControls();
            MyMasterControl.Post(true, false, null);
            removeUserControls(false);

            // After a failed post no event row is written and the window stays open for
            // correction.
            if (MyMasterControl.IsPostError)
            {
                return;
            }

            // Records an event for the new row: the shared insert template is formatted with the
            // posted ID and the column name VeglKulfTavID and executed.
            Fuggvenyek.DBFuncs.execSql(string.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "VeglKulfTavID"), null );


            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
                return;
            }
        }

        #region usercontrol módosítása

        /// <summary>
        /// Copies the controls of three panels into PanelAdatok and keeps the source and target
        /// lists in the fields; the case-header and decision panels pass true, Adatok1Panel passes
        /// false.
        /// </summary>
        public void createUserControls()
        {
            //------------- UGYAdatFej ---------------//
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);

            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
            
            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out  FromAdatok1, out ToAdatok1);

        }

        /// <summary>
        /// Moves the copied controls back using the lists from createUserControls; KellMentes is
        /// true after loading in OnSelect and false after Edit or Post.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);

            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);

            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
        }

        #endregion

        #region színezés
        /// <summary>
        /// Recolours the whole grid; its signature fits the image-click, sort and plain event
        /// handlers it is registered as.
        /// </summary>
        public void szinez(object sender, EventArgs e)
        {
            GyHivCommon.szinezes(GridViewData);
        }

        /// <summary>
        /// Colours each row as it is bound.
        /// </summary>
        void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GyHivCommon.szinezes(GridViewData, e.Row);
        }

        #endregion

        public void PanelVisibilities()
        {
        }

        #region Előremeneti jello

        private void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        private void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        #endregion

        #region FillIntezkedest, de nem csak

        /// <summary>
        /// aktiv is passed unchanged to the representative title dropdown fill: true from OnNew,
        /// null from OnSelect.
        /// </summary>
        public void fillOnState(bool? aktiv = null)
        {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv);
        }

        #endregion

        /// <summary>
        /// Rerunning the load after the delete click clears the five detail boxes when the ID box
        /// is empty.
        /// </summary>
        private void OnJogNyilatkTevoDelete(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                loadJogNyilatkTevo(con);
            }
        }

        private void OnJogNyilatkTevo(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Browse mode is read before browseWindow runs, because it decides whether details are
            // loaded after the call.
            bool isBrowse = BrowseControlJogNyilatkTevoIDBrowse.isBrowseMode(sender);

            MasterControl.SzukitesFirstSt(this, TextBoxInPairsJogNyilatkTevoID, GyHivCommon.PK_UGYFEL);

            // Opens the client page PAGE_UGYFEL in a 1000 by 670 window, bound to
            // TextBoxInPairsJogNyilatkTevoID and the master's button panel.
            BrowseControlJogNyilatkTevoIDBrowse.browseWindow(this, sender, GyHivCommon.PAGE_UGYFEL, PanelAdatok, GyHivCommon.TABLE_UGYFEL, TextBoxInPairsJogNyilatkTevoID, null, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
            // When the click only opened the picker, nothing is loaded yet; otherwise the details
            // for the current ID are loaded.
            if (isBrowse)
            {
                return;
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                loadJogNyilatkTevo(con);
            }
        }

        private void loadJogNyilatkTevo(SqlConnection con)
        {
            // An empty ID clears all five detail boxes instead of querying.
            if (TextBoxInPairsJogNyilatkTevoID.Text.Equals(string.Empty))
            {
                TextBoxJszulHelyIdo.Text = string.Empty;
                TextBoxJAllamP.Text = string.Empty;
                TextBoxJAnyus.Text = string.Empty;
                TextBoxJLakh.Text = string.Empty;
                TextBoxJTarth.Text = string.Empty;
                return;
            }

            // Reads the row of SQL_UGYFEL_ADATOK_2 for the ID in TextId and copies each named
            // column into its paired box.
            SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ADATOK_2, TextBoxInPairsJogNyilatkTevoID.TextId,
                new FieldControlPeer("SzulHelyIdo", TextBoxJszulHelyIdo),
                new FieldControlPeer("Allampolgarsag", TextBoxJAllamP),
                new FieldControlPeer("AnyjaNeve", TextBoxJAnyus),
                new FieldControlPeer("AllandoCim", TextBoxJLakh),
                new FieldControlPeer("THely", TextBoxJTarth)
                );
        }
    }
}
