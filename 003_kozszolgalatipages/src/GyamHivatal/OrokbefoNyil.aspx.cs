/*
 * Lists records in a grid fed by dsMaster and edits the selected one in PanelAdatok through the
 * shared MasterControl. Page_Load rewrites the grid's SQL text, fills the dropdowns on first load
 * and attaches this page's handlers to the master control's buttons on every request. It also
 * wires together the client, parent, representative and decision user controls. OnSelect, OnEdit
 * and OnPost wrap each MasterControl call between createUserControls and removeUserControls, which
 * move controls from side panels into PanelAdatok and back. After a save, updateUgyfelIfRequired
 * writes the Orokbefogadhato flag to szeugyfel.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using kozszolgalati.Classes;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

#endregion

namespace kozszolgalati.pages.GyamHivatal
{
  public class OrokbefoNyil : Page, IServerSideValidator, ILezarhatoAdatok, IEditUserControl
  {
    /// <summary>
    /// Both master references are reassigned at the start of every Page_Load, so every handler
    /// below relies on Page_Load having run first in the same request.
    /// </summary>
    private WinIKSZ MyMasterPage;
    private MasterControl MyMasterControl;
    private Panel[] panels;
    /// <summary>
    /// Name of the request parameter checked in modal mode; the value "O" narrows the grid query in
    /// Page_Load.
    /// </summary>
    public static readonly String PARS_TIPUSID = "PARS_TIPUSID";

    #region Controls

    protected Label PageCaption;
    protected Panel PanelKodtarak;
    protected Panel PanelAdatMegjelenito;
    protected SzukitoControl SzukitoControlMaster;
    protected GridView GridViewData;
    protected SqlDataSource dsMaster;
    protected Panel PanelReszletesAdatMegjelenito;
    protected AjaxControlToolkit.TabContainer TabContainer2;
    protected AjaxControlToolkit.TabPanel TabPanel1;
    protected Panel PanelAdatok;
    protected HtmlImage ImgDown;
    protected ImageButton ImageButtonReturn;
    protected InputDate InputDateDatum;
    protected InputText InputTextUgyiratszam;
    protected Label LabelMeginditva;
    protected DropDownList DropDownListMeginditva;
    protected Label LabelUgyintID;
    protected RequiredFieldValidator ValDropDownListUgyintID;
    protected AjaxControlToolkit.ValidatorCalloutExtender VEDownListUgyintID;
    protected DropDownList DropDownListUgyintID;
    protected BelneDex.TextBoxDB TextBoxDBRogzitoID;
    protected BelneDex.TextBoxDB TextBoxDBUgyfelID;
    protected UgyfelAlapControl MyUgyfelAdatok;
    protected TesokCheck MyTesokCheck;
    protected BelneDex.TextBoxInPairs TextBoxInPairsAtmNevHatGyHivatalID;
    protected BrowseControl BrowseControlAtmNevHatGyHivatalIDBrowse;
    protected InputText InputTextAtmNevHatSzama;
    protected InputDate InputDateAtmNevHatKelte;
    protected InputDate InputDateAtmNevHatJogero;
    protected BelneDex.TextBoxInPairs TextBoxInPairsEsetiGID_;
    protected BrowseControl BrowseControlEsetiGIDBrowse;
    protected InputText InputTextEsetiHatSzama_;
    protected InputDate InputDateEsetiHatKelte_;
    protected InputDate InputDateEsetiHatJogero_;
    protected BelneDex.GraphicalCheckBox GraphicalCheckBoxSzuloiFelJog_;
    protected CopySzulokToKepviselo MyCopySzulokToKepviselo;
    protected BelneDex.TextBoxDB TextBoxDBKepviselo1ID;
    protected BelneDex.TextBoxDB TextBoxDBKepviselo1Titulus;
    protected KepviseloAdatai MyKepviseloAdatai;
    protected BelneDex.TextBoxDB TextBoxDBKepviselo2ID;
    protected BelneDex.TextBoxDB TextBoxDBKepviselo2Titulus;
    protected KepviseloAdatai MyKepviseloAdatai2;
    protected AnyaAdatok MyAnyaAdatok;
    protected ApaAdatok MyApaAdatok;
    protected BelneDex.GraphicalCheckBox GraphicalCheckBoxSzuloiNyilatk;
    protected BreakLine BreakLine1;
    protected DropDownList DropDownListGondozTip;
    protected Label LabelGondozoID;
    protected BelneDex.TextBoxInPairs TextBoxInPairsGondozoID;
    protected BrowseControl BrowseControlGondozoIDBrowse;
    protected Label LabelGondIntezmenyID;
    protected BelneDex.TextBoxInPairs TextBoxInPairsGondIntezmenyID;
    protected BrowseControl BrowseControlGondIntezmenyIDBrowse;
    protected HtmlGenericControl DivGondozoCime;
    protected TextBox TextBoxGondozoCime;
    protected HtmlGenericControl DivIntezmenySzekhely;
    protected TextBox TextBoxIntSzekhely;
    protected HatarozatAdatok MyHatarozatAdatai;
    protected GyamKirendelesAdatai MyGyamKirendelesAdatai;
    protected GOHome GOHomeBasic;
    protected AjaxControlToolkit.TabPanel TabPanelKapcsKorl;
    protected Panel PanelSzunVKorl;
    protected DropDownList DropDownListKapcstSzunVKorl_;
    protected Panel PanelSzun;
    protected DropDownList DropDownListKapcstSzunModja_;
    protected InputText InputTextKapcstSzunHonap_;
    protected Panel PanelKorl;
    protected InputText InputTextKapcstKorlOka_;

    #endregion

    #region UserControlek kezelése

    public string getID()
    {
      // Delegates to the master control, so the value is whatever row is currently selected there.
      return MyMasterControl.getSelectedID();
    }

    public int getIntezkedesKod()
    {
      // Returns the constant -1 rather than a code taken from data.
      return -1;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Backed by ViewState, so the value survives postbacks; the getter calls ToString on the
    /// stored entry and throws if it is read before the first assignment made in Page_Load.
    /// </summary>
    public string MeginditvaView
    {
      get { return (ViewState["MeginditvaView"].ToString()); }
      set { ViewState["MeginditvaView"] = value; }
    }
    /// <summary>
    /// Same ViewState pattern as MeginditvaView; its text replaces the "$H" placeholder in the
    /// grid's select command.
    /// </summary>
    public string HatTartalmaView
    {
      get { return (ViewState["HatTartalmaView"].ToString()); }
      set { ViewState["HatTartalmaView"] = value; }
    }

    #endregion
    /// <summary>
    /// Handlers are attached anew on every request because ASP.NET does not persist event
    /// subscriptions between postbacks; the SQL edits must finish before dsMaster is handed to
    /// InitLeszarmazottDataSzukito.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
      MyMasterPage = (WinIKSZ)Page.Master;
      MyMasterControl = MyMasterPage.getMasterControl();
      if (Page.Request.Params.Get("MODAL") == "1")
      {
        // Only in modal mode with PARS_TIPUSID equal to "O": the literal "1=1" in the select text
        // becomes a filter for rows where Lezart is NULL and HatTartalmaOrokbef is 'A'. If the
        // text lacks "1=1", Replace leaves it unchanged.
        if (Page.Request.Params[PARS_TIPUSID] != null && Page.Request.Params[PARS_TIPUSID].ToString().Equals("O"))
        {
          dsMaster.SelectCommand = dsMaster.SelectCommand.Replace("1=1", "(Q.Lezart IS NULL AND Q.HatTartalmaOrokbef='A')");
        }
      }
      // Lists are refilled on the first load, and again on any postback where
      // DropDownListMeginditva has no items.
      if (!IsPostBack || DropDownListMeginditva.Items.Count == 0)
      {
        GyHivCommon.setGridMegnevezesek(GridViewData);
        Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListMeginditva, ListaData.OrokbefogadhatonakNyilv.Meginditva, false, false);
        Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListGondozTip, ListaData.OrokbefogadhatonakNyilv.GondozastVegzi, false, false);
        Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListKapcstSzunVKorl_, ListaData.OrokbefogadhatonakNyilv.SzunetelesVKorlatozas.Tipusa, false, false);
        Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListKapcstSzunModja_, ListaData.OrokbefogadhatonakNyilv.SzunetelesVKorlatozas.SzunModja, false, false);
        GyHivCommon.fillUgyintField(LabelUgyintID, DropDownListUgyintID, false);
      }
      if (!IsPostBack)
      {
        // Builds texts from the list data's id/nev pairs once; later requests read them back from
        // ViewState.
        MeginditvaView = ListaData.toView(ListaData.OrokbefogadhatonakNyilv.Meginditva, "id", "nev");
        HatTartalmaView = ListaData.toView(ListaData.OrokbefogadhatonakNyilv.Tartalma, "id", "nev");
      }
      // Substitutes both placeholders on every request; once they are gone, Replace finds nothing
      // and the text stays as is.
      dsMaster.SelectCommand = dsMaster.SelectCommand.Replace("$I", MeginditvaView).Replace("$H", HatTartalmaView);
      MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivOrokbefGyerOrokbefNyilvMain", "ID", dsMaster, IsPostBack, ImageButtonReturn);

      // The return button appears only when the page is modal and opened in edit-first mode.
      if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
      {
        MyMasterControl.getReturnButton().Visible = true;
      }
      MasterControl.setPanelsColorToDefault(new AjaxControlToolkit.TabPanel[] { TabPanelKapcsKorl });
      bool modal = MyMasterControl.isModal();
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
      // These three lists decide which optional fields and panels are visible; PanelVisibilities
      // replays the same handlers.
      DropDownListGondozTip.SelectedIndexChanged += OnGondozTipChange;
      DropDownListKapcstSzunVKorl_.SelectedIndexChanged += OnSzunetVKorlChange;
      DropDownListKapcstSzunModja_.SelectedIndexChanged += OnSzunModjaChange;

      panels = new System.Web.UI.WebControls.Panel[] { PanelAdatok };
      // User controls are initialized on every request against the same PanelAdatok, and each init
      // call receives the sibling controls it must read from or write to.
      MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai, null, MyKepviseloAdatai2, true);
      MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);
      MyKepviseloAdatai.init(Page, PanelAdatok, MyMasterPage, false, false);
      MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
      MyKepviseloAdatai2.init(Page, PanelAdatok, MyMasterPage, false, false);
      MyKepviseloAdatai2.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);
      MyAnyaAdatok.init(Page, MyApaAdatok, PanelAdatok, null, false);
      MyApaAdatok.init(Page, PanelAdatok, (MasterControl)null, false);
      MyCopySzulokToKepviselo.init(MyAnyaAdatok, MyApaAdatok,
               MyKepviseloAdatai,
               MyKepviseloAdatai2);
      // The same jogero text box from MyHatarozatAdatai is passed for both of these parameters.
      MyGyamKirendelesAdatai.init(Page, MyMasterControl, PanelAdatok, MyHatarozatAdatai.GetJogeroTextBoxDB, MyHatarozatAdatai.GetJogeroTextBoxDB, TextBoxDBUgyfelID, "2");

      MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, OnUgyfelBrowse, false);
      MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, OnUgyfelDelete, true);
      BrowseControlAtmNevHatGyHivatalIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsAtmNevHatGyHivatalID });
      BrowseControlAtmNevHatGyHivatalIDBrowse.getImageButtonBrowse().Click += OnAtmGyamBrowse;
      BrowseControlGondozoIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsGondozoID });
      BrowseControlGondozoIDBrowse.getImageButtonBrowse().Click += OnGondozoBrowse;
      BrowseControlGondIntezmenyIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsGondIntezmenyID });
      BrowseControlGondIntezmenyIDBrowse.getImageButtonBrowse().Click += OnGondIntezmenyBrowse;
      BrowseControlEsetiGIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsEsetiGID_ });
      BrowseControlEsetiGIDBrowse.getImageButtonBrowse().Click += OnEsetiGIDBrowse;
      MyUgyfelAdatok.GetBrowseButton.getImageButtonBrowse().Click += OnUgyfelBrowse;

      if (!IsPostBack)
      {
        MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
      }
      // Colors the grid now, and registers szinez for all three master control event kinds so
      // coloring is reapplied after each grid change.
      szinez(null, null);
      MyMasterControl.addToAllEvents(szinez, szinez, szinez);
      if (!IsPostBack)
      {
        // On first load in modal edit-first mode, the selected record is loaded at once, as if a
        // row had been clicked.
        if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
        {
          OnSelect(null, null);
        }
      }
    }
    /// <summary>
    /// Runs after postback event handlers, so the labels match dates those handlers loaded. Year
    /// before 2018 gives "Jogerős:", otherwise "Végleges:"; for example, 2017-12-31 gives
    /// "Jogerős:" and 2018-01-01 gives "Végleges:". Both labels follow InputDateAtmNevHatKelte's
    /// year, and they keep their previous text when that date is empty.
    /// </summary>
    protected void Page_LoadComplete(object sender, EventArgs e)
    {
      if (InputDateAtmNevHatKelte.GetTextBoxDB.Text != String.Empty)
      {
        if (InputDateAtmNevHatKelte.Date.Year < 2018)
          InputDateAtmNevHatJogero.LabelDate = "Jogerős:";
        else
          InputDateAtmNevHatJogero.LabelDate = "Végleges:";

        if (InputDateAtmNevHatKelte.Date.Year < 2018)
          InputDateEsetiHatJogero_.LabelDate = "Jogerős:";
        else
          InputDateEsetiHatJogero_.LabelDate = "Végleges:";
      }
    }

    /// <summary>
    /// "A" shows the Gondozo fields and "B" the Intezmeny fields; any other value hides both. The
    /// matching address box is then reloaded. The list must have a selected item, which Page_Load's
    /// fill provides.
    /// </summary>
    private void OnGondozTipChange(object sender, EventArgs e)
    {
      Fuggvenyek.Control_Functions.setControlsVisible(DropDownListGondozTip.SelectedItem.Value.Equals("A"), LabelGondozoID, TextBoxInPairsGondozoID, BrowseControlGondozoIDBrowse, DivGondozoCime);
      Fuggvenyek.Control_Functions.setControlsVisible(DropDownListGondozTip.SelectedItem.Value.Equals("B"), LabelGondIntezmenyID, TextBoxInPairsGondIntezmenyID, BrowseControlGondIntezmenyIDBrowse, DivIntezmenySzekhely);
      using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
      {
        // A freshly constructed SqlConnection is Closed, so Open runs here; the using block closes
        // it after loadGondozo.
        if (!con.State.Equals(ConnectionState.Open))
        {
          con.Open();
        }
        loadGondozo(con);
      }
    }

    /// <summary>
    /// "A" shows PanelSzun and "B" shows PanelKorl; any other value hides both.
    /// </summary>
    private void OnSzunetVKorlChange(object sender, EventArgs e)
    {
      Fuggvenyek.Control_Functions.setControlsVisible(DropDownListKapcstSzunVKorl_.SelectedItem.Value.Equals("A"), PanelSzun);
      Fuggvenyek.Control_Functions.setControlsVisible(DropDownListKapcstSzunVKorl_.SelectedItem.Value.Equals("B"), PanelKorl);
    }
    /// <summary>
    /// The month count input is visible only for value "B".
    /// </summary>
    private void OnSzunModjaChange(object sender, EventArgs e)
    {
      Fuggvenyek.Control_Functions.setControlsVisible(DropDownListKapcstSzunModja_.SelectedItem.Value.Equals("B"), InputTextKapcstSzunHonap_);
    }

    /// <summary>
    /// Refreshes the MyGyamKirendelesAdatai data for the chosen client. The sibling check is shown
    /// only when GyHivCommon.PUB_TOBBGYERMEK is set and the post button is visible. It is filled
    /// from the client ID and case number when a client is present, and cleared otherwise.
    /// </summary>
    void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
    {
      using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
      {
        if (!con.State.Equals(ConnectionState.Open))
        {
          con.Open();
        }
        MyGyamKirendelesAdatai.refresh(con);
      }
      MyTesokCheck.Visible = GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible;
      if (!MyUgyfelAdatok.IsNull)
        MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), MyMasterControl.getTBName(), InputTextUgyiratszam.Text, "Ugyiratszam", "UgyfelID");
      else
        MyTesokCheck.clear();
    }
    public void OnUgyfelDelete(object sender, ImageClickEventArgs e)
    {
      MyTesokCheck.Visible = false;
    }
    void OnEsetiGIDBrowse(object sender, ImageClickEventArgs e)
    {
      BrowseControlEsetiGIDBrowse.execute(sender, TextBoxInPairsEsetiGID_, MyMasterControl, PanelAdatok,
                                       GyHivCommon.PAGE_UGYFEL, GyHivCommon.PK_UGYFEL, GyHivCommon.TABLE_UGYFEL, true);
    }
    /// <summary>
    /// Applies SzukitesFirstSt to the target box, then opens a 1000x670 browse window on the
    /// PAGE_GYAMHAT list against TABLE_JOGISZ.
    /// </summary>
    void OnAtmGyamBrowse(object sender, ImageClickEventArgs e)
    {
      bool isbrowsemode = BrowseControlAtmNevHatGyHivatalIDBrowse.isBrowseMode(sender);
      MasterControl.SzukitesFirstSt(Page, TextBoxInPairsAtmNevHatGyHivatalID, GyHivCommon.PK_JOGISZ);
      BrowseControlAtmNevHatGyHivatalIDBrowse.browseWindow(Page, sender, GyHivCommon.PAGE_GYAMHAT, PanelAdatok,
              GyHivCommon.TABLE_JOGISZ, TextBoxInPairsAtmNevHatGyHivatalID, null, null,
              MyMasterControl.getPanelBTN(), true, true, 1000, 670);
    }
    void OnGondozoBrowse(object sender, ImageClickEventArgs e)
    {
      bool isbrowsemode = BrowseControlGondozoIDBrowse.isBrowseMode(sender);
      MasterControl.SzukitesFirstSt(Page, TextBoxInPairsGondozoID, GyHivCommon.PK_UGYFEL);
      BrowseControlGondozoIDBrowse.browseWindow(Page, sender, GyHivCommon.PAGE_UGYFEL, PanelAdatok,
              GyHivCommon.TABLE_UGYFEL, TextBoxInPairsGondozoID, null, null,
              MyMasterControl.getPanelBTN(), true, true, 1000, 670);
      // Only when isBrowseMode reports false for the sender is the address box refilled from the
      // ID now in the text box pair.
      if (isbrowsemode)
      {
      }
      else
      {
        using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
          if (!con.State.Equals(ConnectionState.Open))
          {
            con.Open();
          }
          loadGondozo(con);
        }
      }

    }
    void OnGondIntezmenyBrowse(object sender, ImageClickEventArgs e)
    {
      bool isbrowsemode = BrowseControlGondIntezmenyIDBrowse.isBrowseMode(sender);
      MasterControl.SzukitesFirstSt(Page, TextBoxInPairsGondIntezmenyID, GyHivCommon.PK_JOGISZ);
      BrowseControlGondIntezmenyIDBrowse.browseWindow(Page, sender, GyHivCommon.PAGE_GYERMEKOTTHON, PanelAdatok,
              GyHivCommon.TABLE_JOGISZ, TextBoxInPairsGondIntezmenyID, null, null,
              MyMasterControl.getPanelBTN(), true, true, 1000, 670);
      // Same rule as OnGondozoBrowse: the seat address is reloaded only when isBrowseMode is false
      // for the sender.
      if (isbrowsemode)
      {
      }
      else
      {
        using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
          if (!con.State.Equals(ConnectionState.Open))
          {
            con.Open();
          }
          loadGondozo(con);
        }
      }

    }
    /// <summary>
    /// Clears the form for a new record. Representative controls are reset and client data is
    /// reloaded from its hidden text box, each on its own connection. PanelVisibilities then aligns
    /// the optional fields with the dropdowns' current values.
    /// </summary>
    void OnNew(object sender, ImageClickEventArgs e)
    {
      GraphicalCheckBoxSzuloiNyilatk.Checked = false;
      MyHatarozatAdatai.resetControls();
      using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
      {
        if (!con.State.Equals(ConnectionState.Open))
        {
          con.Open();
        }
        MyKepviseloAdatai.resetDataControls(con);
        MyKepviseloAdatai2.resetDataControls(con);
      }
      GyHivCommon.resetUgyintField(DropDownListUgyintID);
      TempTables.clearPanelsContent(PanelSzunVKorl, PanelSzun, PanelKorl);
      using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
      {
        if (!con.State.Equals(ConnectionState.Open))
        {
          con.Open();
        }
        MyUgyfelAdatok.loadFromTextBoxDB(con);
      }
      PanelVisibilities();
      MyTesokCheck.clear();
      MyTesokCheck.Visible = false;
      EnablePanels();
    }

    /// <summary>
    /// Filled by createUserControls through out parameters and consumed by removeUserControls; they
    /// start as null on each request because the page object is new each time, so both calls must
    /// happen in the same request.
    /// </summary>
    private List<Control> FromMyHat = null, ToMyHat = null;
    private List<Control> FromSzunVKorl = null, ToSzunVKorl = null;
    private List<Control> FromSzun = null, ToSzun = null;
    private List<Control> FromKorl = null, ToKorl = null;

    /// <summary>
    /// Side panel controls are moved into PanelAdatok before SelectedIndex loads the row, so that
    /// their fields are filled too. They are then moved back with true, unlike the false used after
    /// Edit and Post. Client and representative controls read the values SelectedIndex wrote into
    /// their hidden text boxes.
    /// </summary>
    void OnSelect(object sender, EventArgs e)
    {
      createUserControls();
      using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
      {
        if (!con.State.Equals(ConnectionState.Open))
        {
          con.Open();
        }
        MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok }, null, null, null);
        MyUgyfelAdatok.loadFromTextBoxDB(con);
        MyKepviseloAdatai.loadDataControls(con);
        MyKepviseloAdatai2.loadDataControls(con);
        removeUserControls(true);
        MyGyamKirendelesAdatai.refresh(con);
      }
      MyTesokCheck.clear();
      MyTesokCheck.Visible = false;
      PanelVisibilities();
      DisablePanels();
    }

    /// <summary>
    /// Stops before any write if ValidateData fails. User control values are copied into their
    /// hidden text boxes first so that Edit stores them. The client ID is captured before Edit, and
    /// the flag update runs only when the decision says Orokbefogadhato.
    /// </summary>
    void OnEdit(object sender, ImageClickEventArgs e)
    {

      String EDTID = MyMasterControl.getSelectedID();
      if (!ValidateData())
        return;
      EnablePanels();
      MyUgyfelAdatok.saveToTextBoxDB();
      String backupugyfelid = MyUgyfelAdatok.UgyfelID;
      MyKepviseloAdatai.saveDataControls();
      MyKepviseloAdatai2.saveDataControls();
      using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
      {
        con.Open();
        createUserControls();
        MyMasterControl.Edit(con, true);
        removeUserControls(false);
        updateUgyfelIfRequired(con, backupugyfelid, true);
      }
      // In edit-first mode the window closes only when Edit reported no post error.
      if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
        Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
    }
    /// <summary>
    /// As in OnEdit, values go into the hidden text boxes before Post. On a post error the method
    /// returns inside the using block, which disposes the connection and leaves the window open. On
    /// success it inserts the event row for the new ID. It then always writes the client flag and,
    /// when siblings were chosen, runs the sibling check for the new record.
    /// </summary>
    void OnPost(object sender, ImageClickEventArgs e)
    {
      if (!ValidateData())
        return;
      EnablePanels();
      MyKepviseloAdatai.saveDataControls();
      MyKepviseloAdatai2.saveDataControls();
      MyUgyfelAdatok.saveToTextBoxDB();
      String backupugyfelid = MyUgyfelAdatok.UgyfelID;
      using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
      {
        con.Open();
        createUserControls();
        MyMasterControl.Post(true);
        removeUserControls(false);
        if (MyMasterControl.IsPostError)
          return;
        Fuggvenyek.DBFuncs.execSqlcon(con, String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "OrokbefoNyilID"));
        updateUgyfelIfRequired(con, backupugyfelid, false);
        if (!MyTesokCheck.IsEmpty)
        {
          MyTesokCheck.execute(con, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(), "UgyfelID", string.Empty, string.Empty, string.Empty, string.Empty, "OrokbefoNyilID", MyMasterControl, false);
        }
      }
      if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
        Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
    }

    /// <summary>
    /// With OnlyWhenOrokbefogadhato true (the edit path), the update runs only when the decision is
    /// set, so an edit can only set the flag to 1. The post path passes false and writes 1 or 0. A
    /// null client ID becomes DBNull, and under the default ANSI_NULLS setting "ugyfelid=NULL"
    /// matches no row.
    /// </summary>
    private void updateUgyfelIfRequired(SqlConnection conn, String ugyfelid, Boolean OnlyWhenOrokbefogadhato)
    {
      if (OnlyWhenOrokbefogadhato && !MyHatarozatAdatai.IsOrokbefogadhatonakNyilvanitotta)
        return;
      Fuggvenyek.DBFuncs.execSqlcon(conn, "update szeugyfel set Orokbefogadhato=@Orokbefogadhato where ugyfelid=@ugyfelid",
        new SqlParameter[]
        {
          new SqlParameter("@Orokbefogadhato", MyHatarozatAdatai.IsOrokbefogadhatonakNyilvanitotta ? 1 : 0),
          new SqlParameter("@ugyfelid", (object)ugyfelid ?? DBNull.Value)
        }, CommandType.Text, null, 0);
    }

    /// <summary>
    /// In edit-first mode, Back, Cancel and Return all close the window.
    /// </summary>
    private void OnBackCancel(object sender, ImageClickEventArgs e)
    {
      if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
        Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
      EnablePanels();
    }
    /// <summary>
    /// Moves controls from the decision panel and the three interruption/restriction panels into
    /// PanelAdatok; only the first copy passes true. The out lists record what moved so that
    /// removeUserControls can undo it.
    /// </summary>
    public void createUserControls()
    {
      TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
      TempTables.copyPanelToPanel(PanelSzunVKorl, PanelAdatok, false, out FromSzunVKorl, out ToSzunVKorl);
      TempTables.copyPanelToPanel(PanelSzun, PanelAdatok, false, out FromSzun, out ToSzun);
      TempTables.copyPanelToPanel(PanelKorl, PanelAdatok, false, out FromKorl, out ToKorl);
    }
    /// <summary>
    /// Reverses each createUserControls move using the recorded lists, passing KellMentes through
    /// to each call.
    /// </summary>
    public void removeUserControls(Boolean KellMentes)
    {
      TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
      TempTables.removeControls(FromSzunVKorl, ToSzunVKorl, PanelAdatok, KellMentes);
      TempTables.removeControls(FromSzun, ToSzun, PanelAdatok, KellMentes);
      TempTables.removeControls(FromKorl, ToKorl, PanelAdatok, KellMentes);
    }

    /// <summary>
    /// Replays the three change handlers with null arguments; the first of them also opens a
    /// connection and reloads an address.
    /// </summary>
    private void PanelVisibilities()
    {
      OnGondozTipChange(null, null);
      OnSzunetVKorlChange(null, null);
      OnSzunModjaChange(null, null);
    }
    /// <summary>
    /// "A" loads the Gondozo client's AlapCim into TextBoxGondozoCime, and "B" loads the
    /// institution's Cim into TextBoxIntSzekhely; any other value leaves both boxes unchanged.
    /// </summary>
    private void loadGondozo(SqlConnection con)
    {
      if (DropDownListGondozTip.SelectedItem.Value.Equals("A"))
      {
        SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ALAPCIM, TextBoxInPairsGondozoID.TextId, new FieldControlPeer(TextBoxGondozoCime, "AlapCim"));
      }
      else if (DropDownListGondozTip.SelectedItem.Value.Equals("B"))
      {
        SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_JOGISZ_CIM, TextBoxInPairsGondIntezmenyID.TextId, new FieldControlPeer(TextBoxIntSzekhely, "Cim"));
      }
    }

    /// <summary>
    /// The registration date may equal, but not exceed, the decision date and the final date; a
    /// check is skipped when either of its dates is empty. For example, Datum 2020-03-10 with a
    /// decision date of 2020-03-05 fails. Only the first failing check's message is shown.
    /// </summary>
    public bool ValidateData()
    {
      if (!String.IsNullOrEmpty(InputDateDatum.Text) && !string.IsNullOrEmpty(MyHatarozatAdatai.HatKelteAsString) && InputDateDatum.Date > MyHatarozatAdatai.HatKelteAsDate)
      {
        MyMasterPage.setLBLMessage("Hibás dátumok: 'Nyilvántartásba vétel' > 'Határozat kelte'", false);
        return false;
      }
      if (!String.IsNullOrEmpty(InputDateDatum.Text) && !string.IsNullOrEmpty(MyHatarozatAdatai.HatJogeroAsString) && InputDateDatum.Date > MyHatarozatAdatai.HatJogeroAsDate)
      {
        MyMasterPage.setLBLMessage("Hibás dátumok: 'Nyilvántartásba vétel' > 'Határozat végleges'", false);
        return false;
      }
      return true;
    }
    public void DisablePanels()
    {
    }

    public void EnablePanels()
    {
    }
    /// <summary>
    /// Passes GridViewData, the HatTartalma column and three pattern–color pairs ("elj" red, "elu"
    /// gray, "örö" black) to fillColorOnPattern, which applies them to the grid's rows.
    /// </summary>
    void szinez(object sender, EventArgs e)
    {
      Fuggvenyek.Design.fillColorOnPattern(GridViewData, "HatTartalma",
               new Fuggvenyek.Design.ColorWithPattern("elj", null, System.Drawing.Color.Red),
               new Fuggvenyek.Design.ColorWithPattern("elu", null, System.Drawing.Color.Gray),
               new Fuggvenyek.Design.ColorWithPattern("örö", null, System.Drawing.Color.Black));
    }
  }
}
