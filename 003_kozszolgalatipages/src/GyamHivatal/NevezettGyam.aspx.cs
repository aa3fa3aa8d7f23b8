/*
 * An ASP.NET Web Forms page that edits one "GyHivNevezettGyamMain" record through the master
 * page's grid, edit panel and button bar. Page_Load wires the master control's buttons to handlers
 * here on every request, calling its disable methods for post and edit before attaching Post and
 * Edit, which validate first. Choosing a family fills the mother and father controls and a child
 * dropdown, and choosing a child, client or excluded person fills read-only detail boxes from the
 * client-details query. TextBoxDBCsaladID and TextBoxDBGyermekID hold the keys saved with the
 * record, and a session key keeps a new record's ID after a save that leaves the page open.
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

using System.Web.Configuration;
using kozszolgalati;
using kozszolgalati.Classes;

using static kozszolgalati.Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.GyamHivatal.Common;
using Microsoft.Web.Services2.Messaging;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.Common;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class NevezettGyam : System.Web.UI.Page, IServerSideValidator, IIntezkedesMain, IEditPostDontClose
    {
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        private GyHivCommon MyGyHivCommon = null;
        public readonly string VIEWS_MENTETTPANELADATOK = "SESSION_MENTETTPANELADATOK";
        /// <summary>
        /// While the cancel button is hidden, the grid's selected ID is returned. Otherwise the
        /// value comes from the session key that Post fills after a keep-open save.
        /// </summary>
        public string getID()
        {
            if (MyMasterControl.getCancelButton().Visible == false)
                return MyMasterControl.getSelectedID();
            else
                return Session[GyHivCommon.SESSION_MYNEWID].ToString();
        }

        /// <summary>
        /// Returns a fixed code. The selected record does not affect it.
        /// </summary>
        public int getIntezkedesKod()
        {
            return 17009;
        }

        /// <summary>
        /// MyMasterPage and MyMasterControl are assigned first because every later step uses them.
        /// The handlers are attached on each request, postbacks included, because ASP.NET does not
        /// keep event wiring between requests. Without this, clicks would not reach the handlers
        /// here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Only on the first load: required labels are marked and the case-worker dropdown is
            // filled. View state carries these to later postbacks.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                Control_Functions.setKotelezo(new Control[]
                {
                    LabelGyermekID,
                    LabelDatum
                });

                GyHivCommon.fillUgyintField(LabelUgyintID, DropDownListUgyintID);
            }
            // This runs on every request and receives IsPostBack, so the grid, filter and edit
            // panel are bound to the dsMaster data source each time.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivNevezettGyamMain", "ID", dsMaster, IsPostBack, ImageButtonReturn);

            // In a modal window opened straight into editing, the return button is shown so the
            // user can leave without saving.
            if (MyMasterControl.isModal() == true && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            MyMasterControl.setCanEditDontCloseButtonVisible(true);
            MyMasterControl.setCanPostDontCloseButtonVisible(true);

            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);

            // The master control's disable calls for post and edit come before OnPost and OnEdit
            // are attached. As a result, saves go through Post and Edit, which check ValidateData
            // first.
            MyMasterControl.disablePostHandler();
            MyMasterControl.disablePostDontCloseHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.getPostDontCloseButton().Click += new ImageClickEventHandler(OnPostDontClose);

            MyMasterControl.disableEditHandler();
            MyMasterControl.disableEditDontCloseHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.getEditDontCloseButton().Click += new ImageClickEventHandler(OnEditDontClose);

            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBack);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnCancel);
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);

            // Return, cancel and back also run OnBackCancel. Cancel and back therefore have two
            // handlers each, and the empty OnCancel and OnBack still run.
            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBackCancel);

            MyGyHivCommon = GyHivCommon.addHatarozatAndAdatlapButton(this, MyMasterPage);
            MyMasterControl.addEventVisiblePluss(null, null);

            BrowseControlUgyfelIDBrowse.setTargetMyControl(TextBoxInPairsUgyfelID);
            // The client browse control is registered twice, with flag false for OnUgyfelBrowse
            // and flag true for OnUgyfelDelete.
            MyMasterControl.addEventToControl(BrowseControlUgyfelIDBrowse, new ImageClickEventHandler(OnUgyfelBrowse), false);
            MyMasterControl.addEventToControl(BrowseControlUgyfelIDBrowse, new ImageClickEventHandler(OnUgyfelDelete), true);

            BrowseControlGyamsKizartIDBrowse.setTargetMyControl(TextBoxInPairsGyamsKizartID);
            MyMasterControl.addEventToControl(BrowseControlGyamsKizartIDBrowse, new ImageClickEventHandler(OnGyamsKizart), false);

            MyMasterControl.addEventToControl(BrowseControlCsaladValasztBrowse, new ImageClickEventHandler(OnCsaladSelect), false);            
            DropDownListGyermekID.SelectedIndexChanged += OnGyermekSelect;

            // The mother control's init receives the father control as well. Both are refreshed
            // together by loadCsalad.
            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok, null, true);
            MyApaAdatok.init(this, PanelAdatok, null, true);

            // On first load in a modal window opened for editing, OnSelect is called directly.
            // This fills the form without a grid click.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(sender, e);
            }
        }

        private void OnCancel(object sender, ImageClickEventArgs e)
        {
        }
        private void OnBack(object sender, ImageClickEventArgs e)
        {
        }

        /// <summary>
        /// The selected child's ID is passed to SqlViews.fillSqlFieldsToControl, which copies four
        /// named columns of the client-details query into the child's text boxes. OnSelect also
        /// calls this directly, with null arguments.
        /// </summary>
        private void OnGyermekSelect(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }

                SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ADATOK_2, DropDownListGyermekID.SelectedItem.Value, new FieldControlPeer[] {
                    new FieldControlPeer("SzulHelyIdo",TextBoxGyermekSzulH),
                    new FieldControlPeer("Allampolgarsag",TextBoxGyermekAllamP),
                    new FieldControlPeer("AllandoCim",TextBoxGyermekLakh),
                    new FieldControlPeer("THely",TextBoxGyermekTartH)
                });
            }
        }
        /// <summary>
        /// After resetData, loadUgyfel finds the display text empty and clears the four client
        /// detail boxes.
        /// </summary>
        private void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsUgyfelID.resetData();
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }

                loadUgyfel(con);
            }
        }
        /// <summary>
        /// A date must be entered before the family picker opens, because the date is passed to the
        /// picker page as its DATUM query parameter. Without a date, a message control is shown
        /// instead.
        /// </summary>
        private void OnCsaladSelect(object sender, ImageClickEventArgs e)
        {
            if (TextBoxDBDatum.Text.Equals(String.Empty))
            {
                MSGCsaladElottDatum.myInitPage(false);
            }
            else
            {
                // The browse mode is read before browseWindow runs. If the sender was in that
                // mode, the method returns without loading the family.
                Boolean Torolve = BrowseControlCsaladValasztBrowse.isBrowseMode(sender);
                BrowseControlCsaladValasztBrowse.browseWindow(this, sender, GyHivCommon.PAGE_CSALADSELECT + "&DATUM=" + TextBoxDBDatum.Text,
                        PanelAdatok, GyHivCommon.TABLE_CSALADOKMAIN, TextBoxInPairsCsaladValaszt, null, null,
                        MyMasterControl.getPanelBTN(), false, true, 1000, 670
                    );

                if (Torolve)
                {
                    return;
                }
                else
                {
                    // Only a non-empty picked ID is copied into TextBoxDBCsaladID. loadCsalad then
                    // refreshes the parents and the child list from that ID.
                    if (!TextBoxInPairsCsaladValaszt.TextId.Equals(String.Empty))
                    {
                        TextBoxDBCsaladID.Text = TextBoxInPairsCsaladValaszt.TextId;
                        loadCsalad();
                    }
                }
            }
        }
        private void OnGyamsKizart(object sender, ImageClickEventArgs e)
        {
            // The detail boxes are reloaded only when execute returns false.
            if (!BrowseControlGyamsKizartIDBrowse.execute(sender, TextBoxInPairsGyamsKizartID, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_UGYFEL, GyHivCommon.PK_UGYFEL, GyHivCommon.TABLE_UGYFEL))
            {
                loadGyamsKizart();
            }
        }
        private void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            if (!BrowseControlUgyfelIDBrowse.execute(sender, TextBoxInPairsUgyfelID, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_UGYFEL, GyHivCommon.PK_UGYFEL, GyHivCommon.TABLE_UGYFEL))
            {
                using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                    {
                        con.Open();
                    }

                    loadUgyfel(con);
                }
            }
        }
        private void OnCsaladFrissit(object sender, EventArgs e)
        {
            loadGyermek();
        }
        /// <summary>
        /// The display text decides between clearing and loading, but the lookup parses TextId. If
        /// TextId is not a whole number or the query returns no rows, the boxes keep their old
        /// contents. Example: TextId "42" formats the query with 42, and the first row's columns
        /// fill the four boxes.
        /// </summary>
        private void loadGyamsKizart()
        {
            if (TextBoxInPairsGyamsKizartID.Text.Equals(String.Empty))
            {
                TextBoxGyamsKizartSzulH.Text = String.Empty;
                TextBoxGyamsKizartAnyus.Text = String.Empty;
                TextBoxGyamsKizartLHely.Text = String.Empty;
                TextBoxGyamsKizartTHely.Text = String.Empty;

            }
            else
            {
                long gyamsKizartId;
                if (!long.TryParse(TextBoxInPairsGyamsKizartID.TextId, out gyamsKizartId))
                    return;

                DataRowCollection rows = DBFuncs.getValueFromSql<DataRowCollection>(
                    String.Format(SqlViews.SQL_UGYFEL_ADATOK_2, gyamsKizartId)
                    );

                if (rows == null || rows.Count == 0)
                    return;

                TextBoxGyamsKizartSzulH.Text = rows[0]["SzulHelyIdo"].ToString();
                TextBoxGyamsKizartAnyus.Text = rows[0]["AnyjaNeve"].ToString();
                TextBoxGyamsKizartLHely.Text = rows[0]["AllandoCim"].ToString();
                TextBoxGyamsKizartTHely.Text = rows[0]["THely"].ToString();
            }
        }
        /// <summary>
        /// The caller supplies an already opened connection, and the lookup uses the hidden TextId.
        /// </summary>
        private void loadUgyfel(SqlConnection con)
        {
            if (TextBoxInPairsUgyfelID.Text.Equals(String.Empty))
            {
                Control_Functions.ClearTextBoxes(TextBoxszulHelyIdo, TextBoxAnyus, TextBoxLakh, TextBoxTarth);
            }
            else
            {
                // Four columns of the client-details query are mapped by name to the client text
                // boxes.
                SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ADATOK_2, TextBoxInPairsUgyfelID.TextId, new FieldControlPeer[] {
                    new FieldControlPeer("SzulHelyIdo",TextBoxszulHelyIdo),
                    new FieldControlPeer("AnyjaNeve",TextBoxAnyus),
                    new FieldControlPeer("AllandoCim",TextBoxLakh),
                    new FieldControlPeer("THely",TextBoxTarth)
                });
            }
        }
        /// <summary>
        /// With an empty family ID, Ugyfelid stays empty, both parent controls are refreshed with
        /// it, and loadGyermek clears the child list. Otherwise the first column of the first row
        /// returned for the family becomes the ID. An exception at any step ends the method without
        /// a message, and the later steps are not run.
        /// </summary>
        private void loadCsalad()
        {
            string Ugyfelid = string.Empty;
            try
            {
                if (!TextBoxDBCsaladID.Text.Equals(String.Empty))
                {
                    DataRowCollection Adatok = DBFuncs.getValueFromSql<DataRowCollection>(
                        String.Format(SqlViews.SQL_1UGYFEL_BY_CSALADID, long.Parse(TextBoxDBCsaladID.Text))
                    );

                    Ugyfelid = Adatok[0][0].ToString();
                }

                MyAnyaAdatok.refresh(Ugyfelid);
                MyApaAdatok.refresh(Ugyfelid);

                loadGyermek();

            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The stored new ID is cleared, so later calls to getID do not reuse it. The window closes
        /// only when the page was opened straight into editing.
        /// </summary>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            Session[GyHivCommon.SESSION_MYNEWID] = null;
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }
        /// <summary>
        /// A new record needs a picked family. The hidden family and child keys are cleared first,
        /// so loadCsalad refreshes the parents with an empty ID and empties the child list. The
        /// client and excluded-person boxes are then reloaded from their current pickers.
        /// </summary>
        public void OnNew(object sender, ImageClickEventArgs e)
        {
            if (string.IsNullOrEmpty(TextBoxInPairsCsaladValaszt.TextId))
            {
                MyMasterPage.setLBLMessage("Család választása kötelező", false);
            }else
            {
                Control_Functions.ClearTextBoxes(TextBoxDBCsaladID, TextBoxDBGyermekID);
                GyHivCommon.resetUgyintField(DropDownListUgyintID);
                loadCsalad();

                using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                    {
                        con.Open();
                    }

                    loadUgyfel(con);
                }
                loadGyamsKizart();
            }
        }
        /// <summary>
        /// Everything is rebuilt from the keys already in TextBoxDBCsaladID and TextBoxDBGyermekID.
        /// The child list must be loaded by loadCsalad before the saved child can be selected in
        /// it.
        /// </summary>
        public void OnSelect(object sender, System.EventArgs e)
        {
            loadCsalad();

            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }

                loadUgyfel(con);
            }
            loadGyamsKizart();

            // If the stored child ID is not in the dropdown, setting SelectedValue throws
            // ArgumentOutOfRangeException. The catch keeps the page working, but the child detail
            // boxes are not refreshed.
            try
            {
                DropDownListGyermekID.SelectedValue = TextBoxDBGyermekID.Text;
                OnGyermekSelect(null, null);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        public void OnEdit(object sender, ImageClickEventArgs e)
        {
            Edit(false);
        }
        public void OnEditDontClose(object sender, ImageClickEventArgs e)
        {
            Edit(true);
        }
        /// <summary>
        /// The chosen child is copied into the hidden key box before validation, so the saved
        /// record carries the dropdown's value. If validation fails, the message set by
        /// ValidateData stays and nothing is saved.
        /// </summary>
        public void Edit(bool DontClose = false)
        {
            TextBoxDBGyermekID.Text = DropDownListGyermekID.SelectedValue;

            if (!ValidateData()) { }
            else
            {
                MyMasterControl.Edit(true, null, false, null, DontClose);

                // The window closes only if it was opened for editing and the master control
                // reports no post error.
                if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
                {
                    PageAndBrowserFunctions.windowClosePage(this);
                }
            }
        }
        public void OnPost(object sender, ImageClickEventArgs e)
        {
            Post(false);
        }
        /// <summary>
        /// After the save, ValidateData is checked again. The print and data-sheet controls from
        /// GyHivCommon become visible only when validation passed and no post error occurred.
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
        /// Order matters: save, stop on error, keep the new ID in the session for getID when the
        /// page stays open, then insert an event row. The event row uses the same new ID with
        /// "NevezettGyamID" as the column name.
        /// </summary>
        public void Post(bool DontClose = false)
        {
            TextBoxDBGyermekID.Text = DropDownListGyermekID.SelectedValue;
            if (!ValidateData()) { }
            else
            {
                MyMasterControl.Post(true, false, null, DontClose);
                if (MyMasterControl.IsPostError)
                {
                    return;
                }
                if (DontClose == true)
                {
                    Session[GyHivCommon.SESSION_MYNEWID] = MyMasterControl.getPostedNewID();
                }
                DBFuncs.execSql(String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "NevezettGyamID"));
                if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
                {
                    PageAndBrowserFunctions.windowClosePage(this);
                }
            }
        }
        /// <summary>
        /// An empty or non-numeric family ID clears the list. Otherwise the parsed long is
        /// formatted into the query. The query lists family members whose relationship name is one
        /// of three values, with client ID as the item value and client name as the text.
        /// </summary>
        private void loadGyermek()
        {
            long csaladId;
            if (string.IsNullOrEmpty(TextBoxDBCsaladID.Text) || !long.TryParse(TextBoxDBCsaladID.Text, out csaladId))
            {
                DropDownListGyermekID.Items.Clear();
            }
            else
            {
                string query = string.Format(@" select U.ugyfelID, U.ugyfelnev from dbo.GyHivCsaladTag T inner join SzeUgyfel U on (T.UgyfelID = U.UgyfelID) inner join SzeRokoniAg R on (R.ID = T.RokoniAgID) where   (T.CsaladID = {0}) and   ((R.MEGNEVEZES = 'Gyermek') or (R.MEGNEVEZES = 'Nevelt gyermek') or (R.MEGNEVEZES = 'Unoka'))  ",
                        csaladId);

                Control_Functions.fillControl(DropDownListGyermekID, query, "ugyfelID", "ugyfelnev", true);
            }
        }
        /// <summary>
        /// Only the hidden family key is checked. An empty key writes a message to the master page
        /// label and blocks both Post and Edit.
        /// </summary>
        public bool ValidateData()
        {
            if (TextBoxDBCsaladID.Text.Equals(string.Empty))
            {
                MyMasterPage.getLBLMessage().Text = "A mentés nem lehetséges. Nem válsztott családot.";
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
