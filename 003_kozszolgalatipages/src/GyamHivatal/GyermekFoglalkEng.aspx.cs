/*
 * Runs an ASP.NET page that lists, filters and edits records through the master page's grid,
 * filter and New/Post/Edit/Cancel buttons. Page_Load wires the buttons and initialises the header,
 * representative, decision and client user controls on every request. Select, Edit and Post call
 * createUserControls to copy the controls of three side panels into PanelAdatok, let the master
 * control load or store that one panel, then undo the copy with removeUserControls. Edit and Post
 * first save the client, both representatives and the request through MyUgyAdatFej, so the IDs
 * they produce sit in the text boxes the master control writes.
 */
namespace kozszolgalati.pages.GyamHivatal
{
    using System;
    using System.Collections.Generic;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Data.SqlClient;
    using kozszolgalati.pages.GyamHivatal.Common;
    using kozszolgalati.pages.Szoc;
    using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
    using AjaxControlToolkit;
    using BelneDex;


    public class GyermekFoglalkEng : System.Web.UI.Page, IIntezkedesMain, Common.IFillDataOnState
    {
        /// <summary>
        /// Both references are set again in each Page_Load. Every handler below uses them, which
        /// works because ASP.NET raises postback events after Load.
        /// </summary>
        WinIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        protected Label PageCaption;
        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected TabContainer TabContainer2;
        protected TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected HtmlImage ImgDown;
        protected ImageButton ImageButtonReturn;
        protected TextBoxDB TextBoxDBKerelemID;
        protected TextBoxDB TextBoxDBRogzitoID;
        protected UgyAdatFej MyUgyAdatFej;
        protected TextBoxDB TextBoxDBUgyfelID;
        protected UgyfelAlapControl MyUgyfelAdatok;
        protected TesokCheck MyTesokCheck;
        protected TextBoxDB TextBoxDBKepviselo1ID;
        protected TextBoxDB TextBoxDBKepviselo1Titulus;
        protected KepviseloAdatai MyKepviseloAdatai;
        protected TextBoxDB TextBoxDBKepviselo2ID;
        protected TextBoxDB TextBoxDBKepviselo2Titulus;
        protected KepviseloAdatai MyKepviseloAdatai2;
        protected Panel Adatok1Panel;
        protected Label LabelFoglalkModja;
        protected DropDownList DropDownListFoglalkModja_;
        protected RequiredFieldValidator RFVFoglalkModja;
        protected ValidatorCalloutExtender ValidatorCalloutExtender2;
        protected HatarozatAdatok MyHatarozatAdatai;
        protected TextBox TextBoxFeljegyzesek;
        protected kozszolgalati.pages.UserControls.GOHome GOHomeBasic;

        /// <summary>
        /// Answers the interface with the record currently selected in the master control's grid.
        /// </summary>
        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }

        public int getIntezkedesKod()
        {
            return 0;
        }

        /// <summary>
        /// Handler subscriptions do not survive between requests, so every button and grid event is
        /// attached again on each load, including postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Also runs on a postback whose drop-down has come back empty, so the list items,
            // column headings and widths are rebuilt rather than left blank.
            if (!IsPostBack || (DropDownListFoglalkModja_.Items.Count == 0))
            {
                Fuggvenyek.Control_Functions.setKotelezo(LabelFoglalkModja);
                GyHivCommon.setGridMegnevezesek(GridViewData);
                GridViewData.SetColumnHeaderText("Datum", "Nyilv. vétel időpontja");
                GridViewData.SetColumnWidth("Datum", 150);
                GridViewData.SetColumnHeaderText("UgyfelNev", "Gyermek neve");
                GridViewData.SetColumnWidth("UgyfelNev", 200);
                GridViewData.SetColumnHeaderText("SSzulIdo", "Születési idő");
                GridViewData.SetColumnWidth("SSzulIdo", 130);

                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListFoglalkModja_, ListaData.GyermekFogl.FoglalkModja, false);
            }

            // The query name and the "Q.ID" key column tie the grid, filter and detail tabs to the
            // dsMaster data source.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "GyhivGyermekFoglalkEngMain", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);

            // In a modal window opened straight into editing, the Return button is shown so the
            // user can close the window through OnBackCancel.
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }
            // Each disable call comes before the page attaches its own handler to the same button
            // or grid.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(this.OnNew);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(this.OnPost);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(this.OnEdit);
            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(this.OnSelect);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(this.OnBackCancel);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(this.OnBackCancel);
            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(this.OnBackCancel);

            if (!IsPostBack)
            {
                // Only on the first load; on postbacks the layout comes back from view state.
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            MyUgyAdatFej.KerelemInit(this.Page, PanelAdatok, MyMasterPage);
            MyUgyAdatFej.initPanelsEngedelyezes(Adatok1Panel, MyHatarozatAdatai.AdatPanel);


            // Each representative control is bound to its own ID and title text boxes, which Post
            // and Edit fill through saveDataControls.
            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);

            MyKepviseloAdatai2.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai2.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);
            
            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            // Passes both representative controls to the client control, so choosing a client can
            // affect them.
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, this.Page, MyMasterPage, PanelAdatok, null, null, MyKepviseloAdatai, null, MyKepviseloAdatai2, true);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelBrowse), false);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelDelete), true);

            // Any master-control click, sort or grid event recolours the grid through szinez.
            MyMasterControl.addToAllEvents(
                new ImageClickEventHandler(this.szinez),
                new GridViewSortEventHandler(this.szinez),
                new EventHandler(this.szinez));

            GridViewData.RowDataBound += new GridViewRowEventHandler(GridViewData_RowDataBound);

            // Colours the grid on every request, including ones where no master event fires.
            szinez(null, null);

            // A modal window opened for editing loads its record at once, with no grid click
            // needed.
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
        /// Prepares the form for a new record: clears the stored request ID, empties the child
        /// controls and hides the sibling check.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {

            // With no stored ID, the next OnPost calls saveKerelem with an empty string and so
            // starts a fresh request.
            ViewState.Remove("UjKerelemID");
            fillOnState(true);

            MyHatarozatAdatai.resetControls();

            // One open connection is shared by the resets and the client load that need the
            // database.
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                conn.Open();
                MyKepviseloAdatai.resetDataControls(conn);
                MyKepviseloAdatai2.resetDataControls(conn);
                MyUgyAdatFej.resetKerelemControls();
                MyUgyAdatFej.resetUgyAlapadatokControls();
                MyUgyfelAdatok.loadFromTextBoxDB(conn);
            }

            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;

            TempTables.clearPanelsContent(Adatok1Panel);
        }

        /// <summary>
        /// Loads the selected grid row into PanelAdatok and the side panels, then refreshes the
        /// header and representatives from it.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            // Passes null for aktiv, where OnNew passes true, so the title lists are filled
            // differently for an existing record.
            fillOnState();

            createUserControls();
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                conn.Open();
                // Must run before the reads below. They use TextBoxDBUgyfelID and
                // TextBoxDBKerelemID, which this call fills from the selected row.
                MyMasterControl.SelectedIndex(conn, new Panel[] { PanelAdatok });
                MyUgyfelAdatok.loadFromTextBoxDB(conn);

                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, conn);
                MyUgyAdatFej.refresh();

                MyKepviseloAdatai.loadDataControls(conn);
                MyKepviseloAdatai2.loadDataControls(conn);
            }
            // Passes true here but false after Edit and Post.
            removeUserControls(true);

            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;

            PanelVisibilities();
        }

        /// <summary>
        /// Saves changes to the selected record. The request is saved first, under its current ID,
        /// so the master control writes the returned ID with the rest.
        /// </summary>
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            if (!ValidateData()) return;

            MyUgyfelAdatok.saveToTextBoxDB();

            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                conn.Open();
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, conn);

                createUserControls();
                MyMasterControl.Edit(conn);
                removeUserControls(false);
            }

            // When the page was opened directly for editing, the window closes after a save
            // without errors. Otherwise the page stays open.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {
            if (!ValidateData()) return;

            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                conn.Open();
                // A new record starts a new request, unless an unsuccessful earlier post of the same
                // record already stored one.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(ViewState["UjKerelemID"] as string ?? string.Empty, conn);
                // Kept in view state so a retried post after a failure reuses this request instead
                // of creating another.
                ViewState["UjKerelemID"] = TextBoxDBKerelemID.Text;

                createUserControls();
                MyMasterControl.Post(conn);
                removeUserControls(false);
                // On failure, the event row and sibling copies are skipped and the window stays
                // open, because the return also skips the close below.
                if (MyMasterControl.IsPostError)
                {
                    return;
                }
                // Records an event for the newly posted ID, with "GyermFoglalkID" filling the
                // format string's second placeholder.
                Fuggvenyek.DBFuncs.execSqlcon(conn,
                    String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "GyermFoglalkID"));


                // Applies the same posting to the siblings ticked in MyTesokCheck, keyed by the
                // new ID.
                if (!MyTesokCheck.IsEmpty)
                {
                    MyTesokCheck.execute(conn, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(),
                        "UgyfelID", String.Empty, String.Empty, String.Empty, String.Empty,
                        "GyermFoglalkID", MyMasterControl, false);
                }
            }

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        /// <summary>
        /// Back, Cancel and Return only close the window when it was opened directly for editing.
        /// Otherwise this handler leaves everything to the master control.
        /// </summary>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        /// <summary>
        /// These lists hold what createUserControls copied, so removeUserControls can undo exactly
        /// that copy. They are null until createUserControls runs in the same request.
        /// </summary>
        private List<Control> FromMyHat = null;
        private List<Control> ToMyHat = null;
        private List<Control> FromAdatok1 = null;
        private List<Control> ToAdatok1 = null;
        private List<Control> FromMyUgy = null;
        private List<Control> ToMyUgy = null;
        /// <summary>
        /// The decision and header panels are copied with true and Adatok1Panel with false, so the
        /// master control's work on PanelAdatok also covers their controls.
        /// </summary>
        public void createUserControls()
        {
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);
        }

        /// <summary>
        /// Must follow createUserControls in the same request, in the same panel order.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);
        }

        public void szinez(object sender, EventArgs e)
        {
            GyHivCommon.szinezes(GridViewData);
        }

        private void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GyHivCommon.szinezes(GridViewData, e.Row);
        }

        public void PanelVisibilities()
        {

        }

        public bool ValidateData()
        {
            return true;
        }

        /// <summary>
        /// Passes aktiv unchanged to both representatives' title drop-downs: true from OnNew, null
        /// from OnSelect.
        /// </summary>
        public void fillOnState(bool? aktiv = null)
        {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv);
            MyKepviseloAdatai2.fillKepviseloTitulusDDL(aktiv);
        }

        /// <summary>
        /// The sibling check is shown only when the PUB_TOBBGYERMEK setting is on and the Post
        /// button is visible, meaning a new record is being entered. With a client chosen it is
        /// filled from the client's ID, the master table and the case number. With none it is
        /// cleared.
        /// </summary>
        public void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible;
            if (!MyUgyfelAdatok.IsNull)
                MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), MyMasterControl.getTBName(), MyUgyAdatFej.GetUgyiratszam,
                    "Ugyiratszam", "UgyfelID");
            else
                MyTesokCheck.clear();
        }
        /// <summary>
        /// Removing the client hides the sibling check, so no siblings are posted for a client no
        /// longer selected.
        /// </summary>
        public void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = false;
        }
    }
}
