/*
 * Code-behind for a master/detail page that lists records of the GyHivHazKotEng table in a grid
 * and edits the selected record in tab panels. Page_Load runs on every request: it wires the
 * master page, grid filter, shared user controls and button handlers, and it re-subscribes the
 * handlers each time. OnNew, OnSelect, OnEdit and OnPost share one pattern: createUserControls
 * moves the detail panels' controls into PanelAdatok, the master control loads or stores
 * PanelAdatok, and removeUserControls moves them back. The two client controls pass their data
 * through hidden text boxes, so saveToTextBoxDB has to run before a record is stored.
 */
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal
{

public partial class HazKotEng : Page, IIntezkedesMain
{
    /// <summary>
    /// Set again on every Page_Load, because page fields do not survive a postback.
    /// </summary>
    private WinIKSZ MyMasterPage;
    private MasterControl MyMasterControl;
    private kozszolgalati.pages.GyamHivatal.Common.GyHivCommon MyGyHivCommon = null;
    /// <summary>
    /// The six lists are filled in pairs by createUserControls and read by removeUserControls, so
    /// the second needs the first to have run earlier in the same request.
    /// </summary>
    private List<Control> FromMyUgy = null;
    private List<Control> ToMyUgy = null;
    private List<Control> FromMyHat = null;
    private List<Control> ToMyHat = null;
    private List<Control> FromAdatok1 = null;
    private List<Control> ToAdatok1 = null;

    public string getID()
    {
        // Returns the master control's selected ID; OnOnjoguValas skips its update when this is
        // null or empty.
        return this.MyMasterControl.getSelectedID();
    }
    public int getIntezkedesKod()
    {
        // Fixed code returned through IIntezkedesMain.
        return 17013;
    }
    #region events

    protected void Page_Load(object sender, EventArgs e)
    {
        MyMasterPage = (WinIKSZ)this.Page.Master;
        MyMasterControl = MyMasterPage.getMasterControl();

        if (!IsPostBack)
        { 
            // Grid headers are set only on the first load; later postbacks keep them.
            MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            kozszolgalati.pages.GyamHivatal.Common.GyHivCommon.setGridMegnevezesek(this.GridViewData);
            this.GridViewData.SetColumnHeaderText("UgyfelNev", "Házasuló (kk.) neve 1");
            this.GridViewData.SetColumnWidth("UgyfelNev", 170);
            // Runs after setGridMegnevezesek, so the S2SzulIdo column copies the header it gave to
            // SSzulIdo.
            this.GridViewData.getColumnByName("S2SzulIdo").HeaderText =
                this.GridViewData.getColumnByName("SSzulIdo").HeaderText;
        }

        // Binds the grid, filter control, tabs and data source on every request, keyed by "Q.ID",
        // and passes IsPostBack so the master page can tell a first load from a postback.
        this.MyMasterPage.InitLeszarmazottDataSzukito(this.GridViewData, this.SzukitoControlMaster,
            this.TabContainer2, this.PanelAdatok,
            "GyHivHazKotEng", "Q.ID", this.dsMaster, IsPostBack, this.ImageButtonReturn);

        if (this.MyMasterControl.isModal() && this.MyMasterControl.isSzerkesztesFirstWhenPageLoad())
        {
            this.MyMasterControl.getReturnButton().Visible = true;
        }

        // ASP.NET keeps no event subscriptions between requests, so every handler is attached
        // again on each load.
        this.MyMasterControl.getNewButton().Click += OnNew;

        // The master control's own post handling is disabled before OnPost is attached; edit and
        // select follow the same pattern.
        this.MyMasterControl.disablePostHandler();
        this.MyMasterControl.getPostButton().Click += OnPost;

        this.MyMasterControl.disableEditHandler();
        this.MyMasterControl.getEditButton().Click += OnEdit;

        this.MyMasterControl.disableSelectHandler();
        this.MyMasterControl.getGridView().SelectedIndexChanged += OnSelect;

        this.MyMasterControl.getCancelButton().Click += OnBackCancel;
        this.MyMasterControl.getBackButton().Click += OnBackCancel;
        this.MyMasterControl.getReturnButton().Click += OnBackCancel;

        // The checkbox handler also runs directly from OnNew and OnSelect, so the date field
        // matches the loaded or cleared data.
        this.GraphicalCheckBoxHazassagMegtortent_.CheckedChanged += OnHazassagChecked;
        this.ILBOnjoguUpdate.setEvent(OnOnjoguValas);

        ElovezetesParams myElovezetesParams = new ElovezetesParams();
        myElovezetesParams.GetDataSource = this.DSElovezetes;
        // Rows of DSElovezetes are tied to the current record through the HazKotID column.
        myElovezetesParams.GetForeignKeyName = "HazKotID";
        myElovezetesParams.GetMasterControl = this.MyMasterControl;
        myElovezetesParams.GetMasterPage = this.MyMasterPage;
        myElovezetesParams.GetTabPanel = this.TabPanelElovezetes;
        myElovezetesParams.GetTempControl = this.TempControlElovezetes;
        myElovezetesParams.IsModal = this.MyMasterPage.getMasterControl().isModal();
        this.MyElovezetesControl.init(myElovezetesParams);

        this.MyGyHivCommon = GyHivCommon.addHatarozatAndAdatlapButton(this, this.MyMasterPage);

        this.MyUgyAdatFej.KerelemInit(this, this.PanelAdatok, this.MyMasterPage);
        this.MyUgyAdatFej.initPanelsEngedelyezes(new Panel[] { Adatok1Panel });

        // Each mother-data control gets its matching father-data control, and both pairs are then
        // handed to the two client controls below.
        MyAnyaAdatok.init(this, MyApaAdatok, this.PanelAdatok, null, false);
        MyApaAdatok.init(this, this.PanelAdatok, null, false);

        MyAnyaAdatok2.init(this, MyApaAdatok2, this.PanelAdatok, null, false);
        MyApaAdatok2.init(this, this.PanelAdatok, null, false);

        this.MyHatarozatAdatai.init(this, this.PanelAdatok, this.MyMasterPage);
        
        this.MyUgyfelAdatok.init(this.TextBoxDBUgyfelID, this.Page, this.MyMasterPage, this.PanelAdatok,
            MyAnyaAdatok, MyApaAdatok, null, null, null, true);
        this.MyUgyfelAdatok.GetPopup.Caption = "Házasuló (kiskorú) kijelölése";

        this.MyUgyfelAdatok2.init(this.TextBoxDBUgyfel2ID, this.Page, this.MyMasterPage, this.PanelAdatok,
            MyAnyaAdatok2, MyApaAdatok2, null, null, null, true);
        this.MyUgyfelAdatok2.GetPopup.Caption = "Házasuló kijelölése";

        // Links the browse button to the paired text box on Adatok1Panel and looks up rows in the
        // client table by its primary key.
        this.PopupAnyakonyvvezeto.myInit(BrowseButtonAnyaKonyvVezetoIDBrowse,
                GyHivCommon.TABLE_UGYFEL,
                this.TextBoxInPairsAnyaKonyvVezetoID_,
                GyHivCommon.PK_UGYFEL,
                new Panel[] { Adatok1Panel });

        // Colouring is registered for three master-control events and applied once at once, so the
        // grid is coloured on every load.
        this.MyMasterControl.addToAllEvents(szinez, szinez, szinez);
        szinez(null, null);

        this.MyMasterControl.addEventVisiblePluss(null, null);

        // A modal page opened straight for editing loads the selected record on its first load,
        // without a grid click.
        if (!IsPostBack && this.MyMasterControl.isModal() && this.MyMasterControl.isSzerkesztesFirst())
            OnSelect(null, null);
    }

    private void OnHazassagChecked(object sender, EventArgs e)
    {
        // Only the KO_1 state shows the date input, makes it required and shows the link button;
        // any other state hides all three.
        bool isChecked = GraphicalCheckBoxHazassagMegtortent_.CheckState == BelneDex.CheckState.KO_1;
        this.InputDateHazKotDatuma_.Visible = isChecked;
        this.InputDateHazKotDatuma_.Required = isChecked;
        this.ILBOnjoguUpdate.Visible = isChecked;
    }

    private void OnAnyaKonyvVezBrowse(object sender, ImageClickEventArgs e)
    {

    }

    private void OnAllapotChange(object sender, EventArgs e)
    {
        this.PanelVisibilities();
    }

    private void OnMeginditvaChange(object sender, EventArgs e)
    {
        this.PanelVisibilities();
    }

    #region OnOnjoguValas

    protected void OnOnjoguValas(object sender, EventArgs e)
    {
        try
        {
            // The client control gets the date text even when no record is selected.
            MyUgyfelAdatok.SetNagykoruvaValas = this.InputDateHazKotDatuma_.Text;

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // With no selected ID the UPDATE is skipped, yet the label below still becomes
                // visible.
                if (!String.IsNullOrEmpty(this.getID()))
                {
                    conn.Open();
                    // Sets OnjoguvaValt = 1 on the SzeUgyfel row whose UgyfelID is stored in the
                    // selected GyHivHazKotEng row. The ID goes inside a quoted literal with quotes
                    // doubled, so an ID such as a'b becomes 'a''b'.
                    Fuggvenyek.DBFuncs.execSqlcon(conn, String.Format(
                        @"
                        UPDATE SzeUgyfel SET
	                        OnjoguvaValt = 1 
                        WHERE
	                        SzeUgyfel.UgyfelID IN
                            (
		                        SELECT 
        	                        GY.UgyfelID 
                                FROM GyHivHazKotEng AS GY 
                                WHERE GY.ID = '{0}'
                            )"
                        , this.getID().Replace("'", "''")), this.Page);
                }
            }

            this.LabelOnjoguUpdate.Visible = true;
        }
        catch (Exception ex)
        {
            throw ex;
        }
    }

    #endregion

    private void OnBackCancel(object sender, ImageClickEventArgs e)
    {
        // Closes the window only when the page was opened straight for editing; otherwise the
        // master control handles the button.
        if (this.MyMasterControl.isSzerkesztesFirstWhenPageLoad())
        {
            Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
        }
    }

    void OnNew(object sender, ImageClickEventArgs e)
    {
        // Removing the stored request ID makes the next OnPost create a new request instead of
        // reusing an earlier one.
        ViewState.Remove("UjKerelemID");
        this.MyHatarozatAdatai.resetControls();
        this.MyUgyAdatFej.resetKerelemControls();
        this.MyUgyAdatFej.resetUgyAlapadatokControls();

        using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
            if (!conn.State.Equals(System.Data.ConnectionState.Open))
            {
                conn.Open();
            }

            // Both client controls reload from their hidden ID text boxes, so their display
            // matches those values after the reset.
            this.MyUgyfelAdatok.loadFromTextBoxDB(conn);
            this.MyUgyfelAdatok2.loadFromTextBoxDB(conn);
        }

        // Adatok1Panel is not reset by the helper controls above, so it is cleared here.
        TempTables.clearPanelsContent(new Panel[] { Adatok1Panel });

        this.OnHazassagChecked(null, null);
        this.LabelOnjoguUpdate.Visible = false;
    }

    void OnSelect(object sender, EventArgs e)
    {
        // SelectedIndex only fills PanelAdatok, so the detail panels' controls must be moved there
        // first.
        this.createUserControls();

        using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
            if (!conn.State.Equals(System.Data.ConnectionState.Open))
            {
                conn.Open();
            }

            this.MyMasterControl.SelectedIndex(conn, new Panel[] { PanelAdatok }, null, null, null);
            this.MyUgyfelAdatok.loadFromTextBoxDB(conn);
            this.MyUgyfelAdatok2.loadFromTextBoxDB(conn);

            // Runs after SelectedIndex so that TextBoxDBKerelemID already holds the request ID of
            // the selected record.
            this.MyUgyAdatFej.loadKerelem(((TextBox)this.TextBoxDBKerelemID).Text, conn);
        }

        // Passes true here, while OnEdit and OnPost pass false.
        removeUserControls(true);
        this.szinez(null, null);

        this.OnHazassagChecked(null, null);
        this.LabelOnjoguUpdate.Visible = false;
    }

    void OnEdit(object sender, ImageClickEventArgs e)
    {
        // Stores both clients' IDs in their hidden text boxes before Edit reads the panels.
        MyUgyfelAdatok.saveToTextBoxDB();
        MyUgyfelAdatok2.saveToTextBoxDB();

        using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
            if (!conn.State.Equals(System.Data.ConnectionState.Open))
            {
                conn.Open();
            }

            ((TextBox)this.TextBoxDBKerelemID).Text =
                this.MyUgyAdatFej.saveKerelem(((TextBox)this.TextBoxDBKerelemID).Text, conn);
        }

        this.createUserControls();

        this.MyMasterControl.Edit(true, null, false, null, false);

        this.removeUserControls(false);

        // Runs after Edit has stored the record.
        this.ifNagykoruPost();

        // The window closes only if the edit saved without error.
        if (this.MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !this.MyMasterControl.IsPostError)
        {
            Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
        }
    }

    void OnPost(object sender, ImageClickEventArgs e)
    {
        MyUgyfelAdatok.saveToTextBoxDB();
        MyUgyfelAdatok2.saveToTextBoxDB();

        using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
            if (!conn.State.Equals(System.Data.ConnectionState.Open))
            {
                conn.Open();
            }
                
            // A new record starts a new request, unless an unsuccessful earlier post of the same
            // record already stored one.
            ((TextBox)this.TextBoxDBKerelemID).Text = MyUgyAdatFej.saveKerelem(ViewState["UjKerelemID"] as string ?? string.Empty, conn);
            // Kept until a post succeeds or OnNew clears it, so a retry after a failed post reuses
            // this request.
            ViewState["UjKerelemID"] = ((TextBox)this.TextBoxDBKerelemID).Text;
        }

        this.createUserControls();
        this.MyMasterControl.Post(true, false, null, false);
        this.removeUserControls(false);

        if (this.MyMasterControl.IsPostError)
        {
            // Hiba esetén nem menthető!
        }
        else
        {
            // The new record's ID is read only after an error-free post.
            string postedID = this.MyMasterControl.getPostedNewID();

            // FIGY: ESEMENY !!!
            Fuggvenyek.DBFuncs.execSql(String.Format(
                GyHivCommon.SQL_INS_ESEMENY, postedID, "HazKotEngID"));

            this.ifNagykoruPost();

            if (this.MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }
    }

    #endregion

    #region help funcs

    public void createUserControls()
    {
        // The third argument is true for the two helper-control panels and false for Adatok1Panel.
        TempTables.copyPanelToPanel(this.MyUgyAdatFej.AdatPanel, this.PanelAdatok, true, out FromMyUgy, out ToMyUgy);
        TempTables.copyPanelToPanel(this.MyHatarozatAdatai.AdatPanel, this.PanelAdatok, true, out FromMyHat, out ToMyHat);
        TempTables.copyPanelToPanel(this.Adatok1Panel, this.PanelAdatok, false, out FromAdatok1, out ToAdatok1);
    }

    public void removeUserControls(bool KellMentes)
    {
        // Each pair of lists recorded by createUserControls is undone in the same order;
        // KellMentes is passed on unchanged.
        TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);
        TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
        TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
    }

    public void szinez(object sender, EventArgs e)
    {
        GyHivCommon.szinezes(this.GridViewData);
    }

    public void PanelVisibilities()
    {

    }

    public void ifNagykoruPost()
    {
        // Acts only when the checkbox is in the KO_1 state, then calls setNagykoru with the first
        // client's UgyfelID.
        if (GraphicalCheckBoxHazassagMegtortent_.CheckState == BelneDex.CheckState.KO_1
            && !String.IsNullOrEmpty(this.InputDateHazKotDatuma_.ToString()))
        {
            GyHivCommon.setNagykoru(this.MyUgyfelAdatok.UgyfelID, this.InputDateHazKotDatuma_.ToString(), true);
        }
    }

    #endregion
}

}
