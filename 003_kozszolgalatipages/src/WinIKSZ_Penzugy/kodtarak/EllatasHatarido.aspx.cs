/*
 * Maintains records of the PugyEllatasHatarido table, keyed by the ID column, inside the WinIKSZ
 * master page. On every request, Page_Load feeds the module ID and database type into the filter
 * control's data source and registers the page with the master page. It attaches two
 * grid-selection handlers and swaps the master control's edit, cancel, back and delete handling
 * for this page's own handlers. Selecting a row shows the recording-date field and hides edit and
 * delete when CheckBoxOurs is checked. A new record hides the date, an update stamps the current
 * date, and delete opens a connection and hands it to the master control.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.kodtarak
{
public class EllatasHatarido : System.Web.UI.Page
{
    /// <summary>
    /// Re-read from the page's master on each Page_Load, because page instances do not survive
    /// between requests.
    /// </summary>
    kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
    kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

    protected Panel PanelKodtarak;
    protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
    protected GridView GridViewData;
    protected SqlDataSource dsMaster;
    protected Panel PanelReszletesAdatMegjelenito;
    protected AjaxControlToolkit.TabContainer TabContainer2;
    protected AjaxControlToolkit.TabPanel TabPanel1;
    protected Panel PanelAdatok;
    protected ImageButton ImageButtonReturn;
    protected CheckBox CheckBoxOurs;
    protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim1;
    protected Label LabelMonthTime;
    protected DropDownList DropDownListMonthTime;
    protected Label LabelDayTime;
    protected DropDownList DropDownListDayTime;
    protected Label LabelRogzito;
    protected BelneDex.TextBoxDB TextBoxDBRogzito;
    protected Label LabelRogzitesDatuma;
    protected BelneDex.TextBoxDB TextBoxDBRogzitesDatuma;
    protected BelneDex.TextBoxDB TextBoxDBMainId;
    protected kozszolgalati.pages.UserControls.Popup PopupEllatasJogcim;

    protected void Page_Load(object sender, EventArgs e)
    {
        MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)this.Page.Master;
        MyMasterControl = MyMasterPage.getMasterControl();
        Fuggvenyek.Control_Functions.setKotelezo(LabelMonthTime,LabelDayTime);

        // Both default values are set before replaceParInSqlCommand runs, so the parameter values
        // are in place when it processes the filter's SQL command.
        SzukitoControlMaster.DsMaster.SelectParameters["ModulID"].DefaultValue = MyMasterPage.getModulID().ToString();
        string dbTipus = MyMasterPage.getDBTipus().ToString();
        SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = dbTipus;
        Fuggvenyek.DBFuncs.replaceParInSqlCommand(SzukitoControlMaster.DsMaster);
        // Handlers run in subscription order, so this one runs before
        // GridViewData_SelectedIndexChanged, which is attached further down.
        SzukitoControlMaster.Grid.SelectedIndexChanged += new System.EventHandler(GridViewData_SelectedIndexChangedBefore);
        // The jogcim control is bound to the data panel, the master control's button panel and its
        // own popup; the two null arguments are passed as they stand.
        EllatasJogcim1.myInitData(PanelAdatok, MyMasterControl.getPanelBTN(), null, null ,PopupEllatasJogcim);
        MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
            "PugyEllatasHatarido", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);


        // Sizing of the search area is applied only on the first load; postbacks keep the existing
        // layout.
        if (!IsPostBack)
        {
            //keresési feltételek felvétele
            MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);// keresési feltételek felvétele
        }
        if (!IsPostBack) {
            // When the page is opened with MODAL=1 in the request, the search runs at once so the
            // list is filled without a click.
            if (this.Page.Request.Params.Get("MODAL") == "1")
            { //első oldalbetöltésnél elsőkörben megjelenik a query result
                SzukitoControlMaster.Find_Click();
            }
        }
        // Event subscriptions are not kept across requests, so every handler here has to be
        // attached again on each postback.
        SzukitoControlMaster.Grid.SelectedIndexChanged += new System.EventHandler(GridViewData_SelectedIndexChanged);
        // For edit, cancel, back and delete, the master control's disable call comes before this
        // page attaches its own handler. The new button is attached without such a call.
        MyMasterControl.disableEditHandler();
        MyMasterControl.getEditButton().Click += new System.Web.UI.ImageClickEventHandler(onUpdate);
        MyMasterControl.getNewButton().Click += new System.Web.UI.ImageClickEventHandler(onNew);
        MyMasterControl.disableCancelHandler();
        MyMasterControl.getCancelButton().Click += new System.Web.UI.ImageClickEventHandler(onCancel);
        MyMasterControl.disableBackHandler();
        MyMasterControl.getBackButton().Click += new System.Web.UI.ImageClickEventHandler(onBack);
        MyMasterControl.disableDeleteHandler();
        MyMasterControl.getDeleteButton().Click += new System.Web.UI.ImageClickEventHandler(onDelete);
        Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);
        bool isModal = MyMasterControl.isModal();

    }
    private void GridViewData_SelectedIndexChangedBefore(object sender, System.EventArgs e)
    {
        // An existing row has a recording date, so the field is shown and made mandatory (Kotelezo
        // = 1).
        TextBoxDBRogzitesDatuma.Visible = LabelRogzitesDatuma.Visible = true;
        TextBoxDBRogzitesDatuma.Kotelezo = 1;
    }
    private void GridViewData_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // When CheckBoxOurs is checked for the selected row, the edit and delete buttons are
        // hidden.
        MyMasterControl.setVisibleEdit(!CheckBoxOurs.Checked);
        MyMasterControl.setVisibleDelete(!CheckBoxOurs.Checked);
        TextBoxDBRogzito.Text = MyMasterPage.getUpdater();
    }
    protected void onCancel(object sender, System.EventArgs e)
    {
        MyMasterControl.Cancel();
    }
    protected void onBack(object sender, System.EventArgs e)
    {
        MyMasterControl.Back();
    }
    protected void onNew(object sender, System.EventArgs e)
    {

        // A new record has no recording date yet, so the field is hidden and not mandatory
        // (Kotelezo = 0). The recorder is filled from the master page's updater.
        TextBoxDBRogzitesDatuma.Visible = LabelRogzitesDatuma.Visible = false;
        TextBoxDBRogzitesDatuma.Kotelezo = 0;
        TextBoxDBRogzito.Text = MyMasterPage.getUpdater();
    }
    protected void onUpdate(object sender, System.EventArgs e)
    {
        // The current date is written into the field before the master control switches to edit
        // mode.
        TextBoxDBRogzitesDatuma.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow();
        MyMasterControl.Edit();
    }

    protected void onDelete(object sender, System.EventArgs e)
    {
        // The connection is opened here and passed to MasterControl.Delete. The using block
        // disposes it once the delete returns or throws.
        using (SqlConnection sqlConnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
            if (sqlConnection.State != ConnectionState.Open)
            {
                sqlConnection.Open();
            }
            MyMasterControl.Delete(sqlConnection);
        }
    }

}
}
