/*
 * Runs the edit page for family legal-status records held in the "GyHivCsalJogallasMain" grid, on
 * top of a shared master page and master control that supply the grid, the buttons and the generic
 * save logic. Page_Load wires the page's own handlers into that master control on every request,
 * so selecting, creating, editing and posting all pass through this class. Fields kept in separate
 * sub-panels (case header, father data, the A–D settlement blocks) are copied into PanelAdatok by
 * createUserControls just before the master control reads or writes the record, then moved back by
 * removeUserControls. The settlement mode drop-down decides which block is shown and which blocks
 * are blanked before saving. Locked cases have their panels disabled, and the list of disabled
 * controls is held in ViewState until the next edit action restores it.
 */
using System;
using Fuggvenyek;
using AjaxControlToolkit;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Drawing;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using BelneDex;
using System.Collections.Generic;
using kozszolgalati.pages.GyamHivatal.Common;
using Szukites = kozszolgalati.pages.UserControls.SzukitoControl;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class CsaladiJogallas : Page, IEditUserControl, IIntezkedesMain, ILezarhatoAdatok, IFillDataOnState, IEditPostDontClose
    {
        /// <summary>
        /// Set at the start of every Page_Load from Page.Master; all handlers depend on it being
        /// assigned first.
        /// </summary>
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        /// <summary>
        /// The data panel and the case-header panel; DisablePanels and EnablePanels lock and unlock
        /// exactly these.
        /// </summary>
        private Panel[] panels;

        /// <summary>
        /// Each From/To pair receives the control lists produced by copyPanelToPanel in
        /// createUserControls and is handed back in removeUserControls. They start null on every
        /// request, so the two calls must be paired within the same handler, create first.
        /// </summary>
        private List<Control> FromUgy = null;
        private List<Control> ToUgy = null;
        private List<Control> FromApa = null;
        private List<Control> ToApa = null;
        private List<Control> FromDivA = null;
        private List<Control> ToDivA = null;
        private List<Control> FromDivB = null;
        private List<Control> ToDivB = null;
        private List<Control> FromDivC = null;
        private List<Control> ToDivC = null;
        private List<Control> FromDivD = null;
        private List<Control> ToDivD = null;

        private int[] AddHeightByOption = { 30, 400, 420, 550, 820, 400 };
        /// <summary>
        /// While the cancel button is visible the ID is read from the session value that Post
        /// stores after a don't-close save; otherwise it is the ID of the row selected in the
        /// master grid.
        /// </summary>
        public string getID()
        {
            return MyMasterControl.getCancelButton().Visible
                ? Session[GyHivCommon.SESSION_MYNEWID].ToString()
                : MyMasterControl.getSelectedID();
        }
        /// <summary>
        /// Assigned in Page_Load by addHatarozatAndAdatlapButton; OnPostDontClose uses it to make
        /// the print and data-sheet controls visible.
        /// </summary>
        GyHivCommon MyGyHivCommon = null;

        public int getIntezkedesKod()
        {
            return 17005;
        }

        /// <summary>
        /// Backed by ViewState and stored only on the first, non-postback load; the getter unboxes
        /// the value directly, so it can be read only after that first store.
        /// </summary>
        private bool IsChrome
        {
            get { return (bool)ViewState["IsChrome"]; }
            set { ViewState["IsChrome"] = value; }
        }

        /// <summary>
        /// Holds the view text built from the settlement-mode list on the first load; later
        /// postbacks reuse it instead of rebuilding it.
        /// </summary>
        private String RendezesModjaView
        {
            get { return ViewState["RM"].ToString(); }
            set { ViewState["RM"] = value; }
        }

        /// <summary>
        /// Runs on every request: fills lists when needed, prepares the master query and grid
        /// filter, then re-attaches every event handler, since handler subscriptions do not survive
        /// between postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // The lists are refilled on a postback too if the D court-decision list has come back
            // empty, so the three drop-downs are never left without items.
            if (!IsPostBack || (DropDownListD_BirosagDontes_.Items.Count == 0))
            {
                GyHivCommon.setGridMegnevezesek(GridViewData);
                Control_Functions.fillControlWithArray2(DropDownListD_BirosagDontes_, ListaData.Common.BirosagiDontes, false, false);
                Control_Functions.fillControlWithArray2(DropDownListC_BirosagDontes_, ListaData.Common.BirosagiDontes, false, false);
                Control_Functions.fillControlWithArray2(DropDownListRendezesModja, ListaData.CsaladiJogallas.RendezesMod, false, false);
            }
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                IsChrome = PageAndBrowserFunctions.IsChrome(Page);
                RendezesModjaView = ListaData.toView(ListaData.CsaladiJogallas.RendezesMod);
            }
            // The "$" placeholder in the master select command is replaced with the stored view
            // text before dsMaster is passed to the filter initialisation on the next line.
            dsMaster.SelectCommand = dsMaster.SelectCommand.Replace("$", RendezesModjaView);
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivCsalJogallasMain", "ID", dsMaster, IsPostBack, ImageButtonReturn);
            // Shows the return button only in a modal window opened straight into editing.
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }
            //----DontClose
            MyMasterControl.setCanEditDontCloseButtonVisible(true);
            MyMasterControl.setCanPostDontCloseButtonVisible(true);
            MyMasterControl.getNewButton().Click += OnNew;
            MyMasterControl.disablePostHandler();
            MyMasterControl.disablePostDontCloseHandler();
            MyMasterControl.getPostButton().Click += OnPost;
            MyMasterControl.getPostDontCloseButton().Click += OnPostDontClose;
            MyMasterControl.disableEditHandler();
            MyMasterControl.disableEditDontCloseHandler();
            MyMasterControl.getEditButton().Click += OnEdit;
            MyMasterControl.getEditDontCloseButton().Click += OnEditDontClose;
            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += OnSelect;
            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;
            DropDownListRendezesModja.SelectedIndexChanged += OnRendezesChange;
            GraphicalCheckBoxMehMagzat.CheckedChanged += OnMehMagzatCheck;
            ILBAutoCsaladIns.setEvent(OnAutoCsaladIns);
            MyUgyAdatFej.KerelemInit(this,PanelAdatok, MyMasterPage);
            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok, MyMasterControl, false);
            MyApaAdatok.init(this, PanelAdatok, MyMasterControl, false);

            // The parent-data controls are given the unborn-child parent text boxes, so
            // OnMehMagzatCheck and OnAutoCsaladIns can read the chosen parent IDs through them.
            MyApaAdatok.MehmagApa = TextBoxDBMehmagApa;
            MyAnyaAdatok.MehmagAnya = TextBoxDBMehmagAnya;

            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += OnMeginditva;
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai, null,null,true);
            // The same browse button carries two handlers; the final true argument registers
            // OnUgyfelDelete as the delete action and false registers the browse action.
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, OnUgyfelBrowse, false);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, OnUgyfelDelete, true);

            // Each browse control is bound to the text box that receives the chosen ID and to the
            // handler that opens its lookup window.
            BrowseControlA_JegyzkIDBrowse.setTargetMyControl(TextBoxDBA_JegyzkID);
            MyMasterControl.addEventToControl(BrowseControlA_JegyzkIDBrowse, OnA_JegyzkBrowse, false);
            MyMasterControl.addEventToControl(BrowseControlA_JegyzkIDBrowse, OnA_JegyzkDelete, true);
            BrowseControlC_BirosagIDBrowse.setTargetMyControl(TextBoxInPairsC_BirosagID_);
            MyMasterControl.addEventToControl(BrowseControlC_BirosagIDBrowse, OnCBirosag, false);
            BrowseControlB_HatHozGyamhIDBrowse.setTargetMyControl(TextBoxInPairsB_HatHozGyamhID_);
            MyMasterControl.addEventToControl(BrowseControlB_HatHozGyamhIDBrowse, OnBGyamHiv, false);
            BrowseControlD_BirosagIDBrowse.setTargetMyControl(TextBoxInPairsD_BirosagID_);
            MyMasterControl.addEventToControl(BrowseControlD_BirosagIDBrowse, OnDBirosag, false);
            BrowseControlD_EsetiGIDBrowse.setTargetMyControl(TextBoxInPairsD_EsetiGID_);
            MyMasterControl.addEventToControl(BrowseControlD_EsetiGIDBrowse, OnDEsetiG, false);
            BrowseControlC_EsetiGIDBrowse.setTargetMyControl(TextBoxInPairsC_EsetiGID_);
            MyMasterControl.addEventToControl(BrowseControlC_EsetiGIDBrowse, OnCEsetiG, false);
            BrowseControlD_EsetiGKirGyamhIDBrowse.setTargetMyControl(TextBoxInPairsD_EsetiGKirGyamhID_);
            MyMasterControl.addEventToControl(BrowseControlD_EsetiGKirGyamhIDBrowse, OnDKirGyamh, false);
            BrowseControlE_EsetiGIDBrowse.setTargetMyControl(TextBoxInPairsE_EsetiGID_);
            MyMasterControl.addEventToControl(BrowseControlE_EsetiGIDBrowse, OnEEsetiG, false);

            panels = new Panel[] { PanelAdatok, MyUgyAdatFej.AdatPanel };

            // The pre-appearance tab is linked to this record through the "CsalJogallasID" foreign
            // key of DSElovezetes.
            ElovezetesParams EP = new ElovezetesParams()
            {
                GetDataSource = DSElovezetes,
                GetForeignKeyName = "CsalJogallasID",
                GetMasterControl = MyMasterControl,
                GetMasterPage = MyMasterPage,
                GetTabPanel = TabPanelElovezetes,
                GetTempControl = TempControlElovezetes,
                IsModal = MyMasterPage.getMasterControl().isModal(),
            };
            MyElovezetesControl.init(EP);
            MyGyHivCommon = GyHivCommon.addHatarozatAndAdatlapButton(this, MyMasterPage);
            // szinez is hooked to all master-control events and also called at once, so the grid
            // is coloured on every request as well as after each action.
            MyMasterControl.addToAllEvents(szinez, szinez, szinez);
            GridViewData.RowDataBound += GridViewData_RowDataBound;
            szinez(null, null);
            MyMasterControl.addEventVisiblePluss(null, null);
            // On the first load of a modal edit-first window the record is selected right away,
            // without a grid click.
            if (!IsPostBack)
            {
                if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
                {
                    OnSelect(sender, e);
                }
            }
        }

        /// <summary>
        /// Updates the labels on the date fields from the B decision date: a year before 2018 gives
        /// the "Jogerős:" wording, 2018 or later gives "Végleges:". For example 2017-11-30 gives
        /// "Jogerős:" and 2018-01-02 gives "Végleges:". The C and D labels also follow the B date,
        /// and nothing changes while the B date box is empty.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (InputDateB_Kelte_.GetTextBoxDB.Text != string.Empty)
            {
                if (InputDateB_Kelte_.Date.Year < 2018)
                    InputDateB_Jogeros_.LabelDate = "Jogerős:";
                else
                    InputDateB_Jogeros_.LabelDate = "Végleges:";

                if (InputDateB_Kelte_.Date.Year < 2018)
                    InputDateC_HatJogeros_.LabelDate = "Jogerős:";
                else
                    InputDateC_HatJogeros_.LabelDate = "Végleges:";

                if (InputDateB_Kelte_.Date.Year < 2018)
                    InputDateC_Jogeros_.LabelDate = "Jogerős:";
                else
                    InputDateC_Jogeros_.LabelDate = "Végleges:";
                if (InputDateB_Kelte_.Date.Year < 2018)
                    InputDateD_Jogeros_.LabelDate = "Jogerős:";
                else
                    InputDateD_Jogeros_.LabelDate = "Végleges:";

                if (InputDateB_Kelte_.Date.Year < 2018)
                    InputDateD_IteletJogeros_.LabelDate = "Ítélet jogerős:";
                else
                    InputDateD_IteletJogeros_.LabelDate = "Ítélet végleges:";
            }
        }

        /// <summary>
        /// The sibling check is shown only when GyHivCommon.PUB_TOBBGYERMEK is set and the post
        /// button is visible; it is filled for the chosen client by case number, or cleared when no
        /// client is selected.
        /// </summary>
        public void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible;
            if (!MyUgyfelAdatok.IsNull)
                MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), MyMasterControl.getTBName(), MyUgyAdatFej.GetUgyiratszam, "Ugyiratszam", "UgyfelID");
            else
                MyTesokCheck.clear();
        }

        public void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = false;
        }


        /// <summary>
        /// Opens the minutes lookup window; when the box already holds an ID, the window is first
        /// narrowed to it through "Q.ID". The detail fields are reloaded unless isBrowseMode
        /// reports the click as a delete.
        /// </summary>
        private void OnA_JegyzkBrowse(object sender, ImageClickEventArgs e)
        {
            bool IsOnDelete = BrowseControlA_JegyzkIDBrowse.isBrowseMode(sender);
            if (!String.IsNullOrEmpty(TextBoxDBA_JegyzkID.Text))
            {
                MasterControl.SzukitesFirstSt(Page, TextBoxDBA_JegyzkID.Text, "Q.ID");
            }
            BrowseControlA_JegyzkIDBrowse.browseWindow(Page, sender, DBFuncs.getMenuIkszUrlModal(633), PanelAdatok, "GyHivJegyzokonyvek", TextBoxDBA_JegyzkID, null, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
            if (IsOnDelete) return;
            loadA_Jegyzk();
        }

        /// <summary>
        /// Empties the minutes ID and reloads, so the four display boxes are refreshed from an
        /// empty ID.
        /// </summary>
        private void OnA_JegyzkDelete(object sender, ImageClickEventArgs e)
        {
            TextBoxDBA_JegyzkID.Text = string.Empty;
            loadA_Jegyzk();
        }

        /// <summary>
        /// Reads one minutes row joined to its issuing legal entity and copies name, number, date
        /// and organisation name into the four read-only boxes; the date is formatted with SQL
        /// style 102. The ID is cleaned by NumericIdText before it is placed in the {0} slot.
        /// </summary>
        private void loadA_Jegyzk()
        {
            using (SqlConnection myCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!myCon.State.Equals(ConnectionState.Open))
                {
                    myCon.Open();
                }

                SqlViews.fillSqlFieldsToControl(myCon, @"select top 1  M.ID,  M.nev,  M.szama,   convert(varchar(10),M.kelte,102) kelte,   J.Nev SzervNev from GyHivJegyzokonyvek M inner join JogiSzemely J on (J.JogiSzemelyID = M.SzervID)  where M.ID={0}", NumericIdText(TextBoxDBA_JegyzkID.Text),
                    new FieldControlPeer(TextBoxA_JegyzK_Szerv, "SzervNev"),
                    new FieldControlPeer(TextBoxA_JegyzK_Keszitette, "nev"),
                    new FieldControlPeer(TextBoxA_JegyzK_Szama, "szama"),
                    new FieldControlPeer(TextBoxA_JegyzK_Kelte, "kelte")
                    );
            }

        }

        /// <summary>
        /// Returns the text only if it parses as a long, written back in invariant form; otherwise
        /// returns an empty string. For example "42" and " 42 " give "42", "-5" gives "-5", while
        /// "4a", "" and null give "".
        /// </summary>
        private static string NumericIdText(object value)
        {
            long id;
            return long.TryParse(Convert.ToString(value), out id) ? id.ToString(System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>
        /// Turns on the settlement-mode required validator and its callout and marks the
        /// settlement-mode label as required.
        /// </summary>
        private void OnMeginditva(object sender, EventArgs e)
        {
            bool MehMagzatNem = true;
            RequiredFieldValidatorRendezesModja.Enabled = MehMagzatNem;
            ValidatorCalloutExtenderRendezesModja.Enabled = MehMagzatNem;
            Control_Functions.setControlsKotelezoOpcionalis(MehMagzatNem,
                LabelRendezesMod);
            if (!MehMagzatNem)
            {
                DropDownListRendezesModja.SelectedIndex = 0;
                OnRendezesChange(sender, null);
            }
        }

        /// <summary>
        /// Each browse handler below delegates to the browse control's execute, passing the target
        /// box, the lookup page, and the key and table of the looked-up entity (legal entity or
        /// client).
        /// </summary>
        private void OnDKirGyamh(object sender, ImageClickEventArgs e)
        {
            BrowseControlD_EsetiGKirGyamhIDBrowse.execute(sender, TextBoxInPairsD_EsetiGKirGyamhID_, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_GYAMHAT, 
                GyHivCommon.PK_JOGISZ, GyHivCommon.TABLE_JOGISZ);
        }

        /// <summary>
        /// When execute returns false, the address of the chosen guardian is read with
        /// SQL_UGYFEL_ALAPCIM and written into TextBox__D_LHelye.
        /// </summary>
        private void OnDEsetiG(object sender, ImageClickEventArgs e)
        {
            if (!BrowseControlD_EsetiGIDBrowse.execute(sender, TextBoxInPairsD_EsetiGID_, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_GONDNOK, GyHivCommon.PK_UGYFEL, GyHivCommon.TABLE_UGYFEL))
            {
                using (SqlConnection myCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!myCon.State.Equals(ConnectionState.Open))
                    {
                        myCon.Open();
                    }
                    SqlViews.fillSqlFieldsToControl(myCon, SqlViews.SQL_UGYFEL_ALAPCIM, NumericIdText(TextBoxInPairsD_EsetiGID_.TextId), new FieldControlPeer(TextBox__D_LHelye, "AlapCim"));
                }

            }
        }

        /// <summary>
        /// Unlike the other E-block-like handlers, this one opens the window itself, narrowing it
        /// first to the current guardian ID on the client key.
        /// </summary>
        private void OnEEsetiG(object sender, ImageClickEventArgs e)
        {
            bool IsOnDelete = BrowseControlE_EsetiGIDBrowse.isBrowseMode(sender);
            MasterControl.SzukitesFirstSt(Page, TextBoxInPairsE_EsetiGID_, GyHivCommon.PK_UGYFEL);
            BrowseControlE_EsetiGIDBrowse.browseWindow(Page, sender, GyHivCommon.PAGE_GONDNOK, PanelAdatok, GyHivCommon.TABLE_UGYFEL, TextBoxInPairsE_EsetiGID_,
                null, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }

        private void OnCEsetiG(object sender, ImageClickEventArgs e)
        {
            BrowseControlC_EsetiGIDBrowse.execute(sender, TextBoxInPairsC_EsetiGID_, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_GONDNOK, GyHivCommon.PK_UGYFEL, GyHivCommon.TABLE_UGYFEL);
        }

        private void OnDBirosag(object sender, ImageClickEventArgs e)
        {
            BrowseControlD_BirosagIDBrowse.execute(sender, TextBoxInPairsD_BirosagID_, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_BIROSAG, GyHivCommon.PK_JOGISZ, GyHivCommon.TABLE_JOGISZ);
        }

        private void OnBGyamHiv(object sender, ImageClickEventArgs e)
        {
            BrowseControlB_HatHozGyamhIDBrowse.execute(sender, TextBoxInPairsB_HatHozGyamhID_, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_GYAMHAT, GyHivCommon.PK_JOGISZ, GyHivCommon.TABLE_JOGISZ);
        }

        private void OnCBirosag(object sender, ImageClickEventArgs e)
        {
            BrowseControlC_BirosagIDBrowse.execute(sender, TextBoxInPairsC_BirosagID_, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_BIROSAG, GyHivCommon.PK_JOGISZ, GyHivCommon.TABLE_JOGISZ);
        }

        /// <summary>
        /// Shows only the block whose letter matches the selected settlement mode, A to E; an empty
        /// selection hides all five. For example "C" shows div_C alone. The mother's data is
        /// required in every mode except "B".
        /// </summary>
        private void RendezesVisibilities()
        {
            div_A.Visible = DropDownListRendezesModja.SelectedValue.Equals("A");
            div_B.Visible = DropDownListRendezesModja.SelectedValue.Equals("B");
            div_C.Visible = DropDownListRendezesModja.SelectedValue.Equals("C");
            div_D.Visible = DropDownListRendezesModja.SelectedValue.Equals("D");
            Div_E.Visible = DropDownListRendezesModja.SelectedValue.Equals("E");
            MyAnyaAdatok.Kotelezo = !DropDownListRendezesModja.SelectedValue.Equals("B");
        }

        /// <summary>
        /// Builds a family record for the selected child from the unborn-child parent IDs, and
        /// needs a selected child first; otherwise only a prompt is shown.
        /// </summary>
        private void OnAutoCsaladIns(object sender, EventArgs e)
        {

            if (MyUgyfelAdatok.UgyfelID.Equals(string.Empty)) { LBLAutoInsCsalad.Text = "A család elkészítéséhez kérem válasszon gyermeket."; }
            else
            {

                // The batch looks at families where the client is a member with the "Gyermek"
                // relation. If such a family already has both an "apa" and an "anya" member it
                // stops. If it has only "apa", the mother is added; if only "anya", the father is
                // added. Otherwise a new family is inserted and the mother, the father and the
                // child are added. A missing birth date makes the membership start '1900.01.01'.
                string sql = @"
declare @csid int;
declare @gyermek int;
select top 1 @gyermek = ID from SzeRokoniAg where MEGNEVEZES like 'Gyermek';

-- midkettő van együtt
if exists (
select top 1 CS.ID from
  GyHivCsalad CS
  inner join GyHivCsaladTag T1 on (T1.CsaladID = CS.ID)
  inner join SzeRokoniAg R1 on (R1.ID = T1.RokoniAgID)
  
  inner join GyHivCsaladTag T2 on (T2.CsaladID = CS.ID)  
  inner join SzeRokoniAg R2 on (R2.ID = T2.RokoniAgID)
where
  CS.ID in (select Z.CsaladID from GyHivCsaladTag Z where Z.UgyfelID = @UgyfelID and Z.RokoniAgID = @gyermek)
  and R1.MEGNEVEZES like 'apa'
  and R2.MEGNEVEZES like 'anya'
  )
begin
  return;
end

select top 1 @csid = CS.ID from
  GyHivCsalad CS
  inner join GyHivCsaladTag T1 on (T1.CsaladID = CS.ID)
  inner join SzeRokoniAg R1 on (R1.ID = T1.RokoniAgID)    
where
  CS.ID in (select Z.CsaladID from GyHivCsaladTag Z where Z.UgyfelID = @UgyfelID and Z.RokoniAgID = @gyermek)
  and R1.MEGNEVEZES like 'apa';

-- csak az apa van
if (@csid is not null) begin

  insert into GyHivCsaladTag (CsaladID, UgyfelID, RokoniAgID, TagsagKezdete, TagsagVege, CsaladdalEgyuttEl, SzulokKapcsolata)
  select 
   @csid CsaladID
   ,@AnyaID UgyfelID
   ,(select top 1 Z.ID from SzeRokoniAg Z where Z.isInFamily=1 and Z.MEGNEVEZES like 'anya') RokoniAgID
   ,isnull( (select top 1 Z.SzulIdo from SzeUgyfel Z where Z.UgyfelID = @AnyaID) , '1900.01.01') TagsagKezdete
   ,null TagsagVege
   ,1 CsaladdalEgyuttEl
   ,null SzulokKapcsolata;

  return;
end


select top 1 @csid = CS.ID from
  GyHivCsalad CS
  
  inner join GyHivCsaladTag T2 on (T2.CsaladID = CS.ID)  
  inner join SzeRokoniAg R2 on (R2.ID = T2.RokoniAgID)
  
where
  CS.ID in (select Z.CsaladID from GyHivCsaladTag Z where Z.UgyfelID = @UgyfelID and Z.RokoniAgID = @gyermek)
  and R2.MEGNEVEZES like 'anya';

-- csak az anya van
if (@csid is not null) begin

  insert into GyHivCsaladTag (CsaladID, UgyfelID, RokoniAgID, TagsagKezdete, TagsagVege, CsaladdalEgyuttEl, SzulokKapcsolata)
  select 
   @csid CsaladID
   ,@ApaID UgyfelID
   ,(select top 1 Z.ID from SzeRokoniAg Z where Z.isInFamily=1 and Z.MEGNEVEZES like 'apa') RokoniAgID
   ,isnull( (select top 1 Z.SzulIdo from SzeUgyfel Z where Z.UgyfelID = @ApaID) , '1900.01.01') TagsagKezdete
   ,null TagsagVege
   ,1 CsaladdalEgyuttEl
   ,null SzulokKapcsolata;

  return;
end

-- sem apa, sem anya nincs
begin
  insert into GyHivCsalad (Megjegyzes) values (null);
  set @csid = @@IDENTITY;

  insert into GyHivCsaladTag (CsaladID, UgyfelID, RokoniAgID, TagsagKezdete, TagsagVege, CsaladdalEgyuttEl, SzulokKapcsolata)
  select 
   @csid CsaladID
   ,@AnyaID UgyfelID
   ,(select top 1 Z.ID from SzeRokoniAg Z where Z.isInFamily=1 and Z.MEGNEVEZES like 'anya') RokoniAgID
   ,isnull( (select top 1 Z.SzulIdo from SzeUgyfel Z where Z.UgyfelID = @AnyaID) , '1900.01.01') TagsagKezdete
   ,null TagsagVege
   ,1 CsaladdalEgyuttEl
   ,null SzulokKapcsolata;

  insert into GyHivCsaladTag (CsaladID, UgyfelID, RokoniAgID, TagsagKezdete, TagsagVege, CsaladdalEgyuttEl, SzulokKapcsolata)
  select 
   @csid CsaladID
   ,@ApaID UgyfelID
   ,(select top 1 Z.ID from SzeRokoniAg Z where Z.isInFamily=1 and Z.MEGNEVEZES like 'apa') RokoniAgID
   ,isnull( (select top 1 Z.SzulIdo from SzeUgyfel Z where Z.UgyfelID = @ApaID) , '1900.01.01') TagsagKezdete
   ,null TagsagVege
   ,1 CsaladdalEgyuttEl
   ,null SzulokKapcsolata;

  insert into GyHivCsaladTag (CsaladID, UgyfelID, RokoniAgID, TagsagKezdete, TagsagVege, CsaladdalEgyuttEl, SzulokKapcsolata)
  select 
   @csid CsaladID
   ,@UgyfelID UgyfelID
   ,(select top 1 Z.ID from SzeRokoniAg Z where Z.isInFamily=1 and Z.MEGNEVEZES like 'Gyermek') RokoniAgID
   ,isnull( (select top 1 Z.SzulIdo from SzeUgyfel Z where Z.UgyfelID = @UgyfelID) , '1900.01.01') TagsagKezdete
   ,null TagsagVege
   ,1 CsaladdalEgyuttEl
   ,null SzulokKapcsolata;

end
";

                using (SqlConnection myCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!myCon.State.Equals(ConnectionState.Open))
                    {
                        myCon.Open();
                    }
                    // The parent IDs are passed as the raw text of the two unborn-child boxes,
                    // while the client ID comes from the client control.
                    DBFuncs.execSqlcon(myCon, sql, new SqlParameter[]
                    {
                        new SqlParameter("@UgyfelID", MyUgyfelAdatok.UgyfelID),
                        new SqlParameter("@AnyaID", MyAnyaAdatok.MehmagAnya.Text),
                        new SqlParameter("@ApaID", MyApaAdatok.MehmagApa.Text)
                    });

                    LBLAutoInsCsalad.Text = "A család rögzítése kész!";
                    // The father's legal status is saved before the client data is reloaded and
                    // written back after it, so the value on screen afterwards is the one that was
                    // there before.
                    string ApaJogallasaSave = MyApaAdatok.ApaJogallasa;
                    MyUgyfelAdatok.load(myCon, MyUgyfelAdatok.UgyfelID, true);
                    MyApaAdatok.ApaJogallasa = ApaJogallasaSave;
                }
            }
        }

        /// <summary>
        /// Blanks the contents of blocks A to D before switching visibility, so values from the
        /// previous mode are not carried over; block E is not blanked here.
        /// </summary>
        private void OnRendezesChange(object sender, EventArgs e)
        {
            TempTables.clearPanelsContent(div_A, div_B, div_C, div_D);
            RendezesVisibilities();
        }

        /// <summary>
        /// The family-insert box is shown only when the unborn-child option is off and both parent
        /// boxes hold a value; the message label is emptied in both cases. When the option is on,
        /// the client panel and the name checkbox are hidden and both parent controls switch to
        /// unborn-child mode.
        /// </summary>
        private void OnMehMagzatCheck(object sender, EventArgs e)
        {

            if (!GraphicalCheckBoxMehMagzat.Checked && MyApaAdatok.MehmagApa.Text != string.Empty && MyAnyaAdatok.MehmagAnya.Text != string.Empty)
            {
                div_CsaladIns.Visible = true;
                LBLAutoInsCsalad.Text = string.Empty;
            }
            else
            {
                div_CsaladIns.Visible = false;
                LBLAutoInsCsalad.Text = string.Empty;
            }

            MyUgyfelAdatok.Visible = !GraphicalCheckBoxMehMagzat.Checked;
            MyApaAdatok.IsMehMagzat = GraphicalCheckBoxMehMagzat.Checked;
            MyAnyaAdatok.IsMehMagzat = GraphicalCheckBoxMehMagzat.Checked;
            GraphicalCheckBoxNevGyHivAltalMega.Visible = !GraphicalCheckBoxMehMagzat.Checked;
        }

        /// <summary>
        /// Clears the stored new ID so getID falls back to the grid selection, closes the window in
        /// edit-first mode, and restores any panels locked by DisablePanels.
        /// </summary>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            Session[GyHivCommon.SESSION_MYNEWID] = null;
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
            EnablePanels();
        }

        /// <summary>
        /// Prepares an empty form: representative titles for active entries, an empty settlement
        /// mode, reset case and request fields, then the required flags, block visibility and
        /// minutes boxes are refreshed through the same helpers used when selecting.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            fillOnState(true);
            MyAnyaAdatok.Kotelezo = false;
            DropDownListRendezesModja.SelectedValue = string.Empty;
            MyUgyAdatFej.resetUgyAlapadatokControls();
            MyUgyAdatFej.resetKerelemControls();
            using (SqlConnection myCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!myCon.State.Equals(ConnectionState.Open))
                {
                    myCon.Open();
                }
                MyKepviseloAdatai.resetDataControls(myCon);
                // resetDataControls is called twice in a row on the same connection.
                MyKepviseloAdatai.resetDataControls(myCon);
                MyUgyfelAdatok.loadFromTextBoxDB(myCon);
            }
            OnMeginditva(sender, null);
            OnRendezesChange(sender, null);
            loadA_Jegyzk();
            EnablePanels();
            MyUgyAdatFej.setBeerkezesDatuma();
            // The request parameters are read into a local that nothing else reads.
            var Params = Request.Params;
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        }

        /// <summary>
        /// Loads the selected record. The sub-panel controls are copied into PanelAdatok before
        /// SelectedIndex so the loaded values reach them, then moved back with true so those values
        /// are kept. The derived visibility, minutes details and required flags are rebuilt from
        /// the loaded data, and the panels are disabled last if the case is locked.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            fillOnState();
            createUserControls();
            using (SqlConnection myCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!myCon.State.Equals(ConnectionState.Open))
                {
                    myCon.Open();
                }
                MyMasterControl.SelectedIndex(myCon, new Panel[] { PanelAdatok });
                MyUgyfelAdatok.loadFromTextBoxDB(myCon);
                MyKepviseloAdatai.loadDataControls(myCon);
                MyKepviseloAdatai.refresh(myCon);
                MyUgyAdatFej.refresh();
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, myCon);
            }
            removeUserControls(true);
            MyAnyaAdatok.IsMehMagzatWithoutLoad = GraphicalCheckBoxMehMagzat.Checked;
            MyApaAdatok.IsMehMagzatWithoutLoad = GraphicalCheckBoxMehMagzat.Checked;
            MyUgyfelAdatok.Visible = !GraphicalCheckBoxMehMagzat.Checked;
            GraphicalCheckBoxNevGyHivAltalMega.Visible = !GraphicalCheckBoxMehMagzat.Checked;
            RendezesVisibilities();
            loadA_Jegyzk();
            OnMeginditva(sender, null);

            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            DisablePanels();
        }

        public void OnEdit(object sender, ImageClickEventArgs e)
        {
            Edit();
        }
        public void OnEditDontClose(object sender, ImageClickEventArgs e)
        {
            Edit(true);
        }
        /// <summary>
        /// Shared by both edit buttons. Unused fields are blanked and the client, representative
        /// and request data written into their hidden boxes before the sub-panels are copied in, so
        /// the master control's Edit saves them with the record. In edit-first mode the window
        /// closes only when the save reported no error.
        /// </summary>
        public void Edit(bool DontClose = false)
        {
            clearUnusedFields();
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            using (SqlConnection myCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!myCon.State.Equals(ConnectionState.Open))
                {
                    myCon.Open();
                }
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, myCon);
            }
            createUserControls();
            MyMasterControl.Edit(DontClose: DontClose);
            removeUserControls(false);
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
            EnablePanels();
        }

        public void OnPost(object sender, ImageClickEventArgs e)
        {
            Post();
        }
        public void OnPostDontClose(object sender, ImageClickEventArgs e)
        {
            Post(DontClose: true);
            // After a "don't close" post that saved, the record exists, so the print and
            // data-sheet buttons become usable.
            if (!MyMasterControl.IsPostError)
            {
                MyGyHivCommon.PrintControlVisible = true;
                MyGyHivCommon.AdatlapControlVisible = true;
            }
        }

        /// <summary>
        /// Saves a new record. Unlike Edit, it always creates a new request row first and stores
        /// its ID. After a successful post the new ID is kept in session for don't-close saves, an
        /// event row is inserted for it under "CsalJogallasID", and the sibling records are written
        /// when any are checked. On a post error it returns before any of this.
        /// </summary>
        public void Post(bool DontClose = false)
        {
            clearUnusedFields();
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            using (SqlConnection myCon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!myCon.State.Equals(ConnectionState.Open))
                {
                    myCon.Open();
                }
                TextBoxDBKerelemID.Text = MyUgyAdatFej.newKerelemRow(myCon);
            }

            createUserControls();
            MyMasterControl.Post(true, false, null, DontClose);
            removeUserControls(false);
            if (MyMasterControl.IsPostError) return;
            // Kept only for don't-close saves, so getID can still return the new record while the
            // form stays open.
            if (DontClose)
            {
                Session[GyHivCommon.SESSION_MYNEWID] = MyMasterControl.getPostedNewID();
            }

            // Rögzítő felhasználó mentése
            using (SqlConnection myCon4 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                myCon4.Open();
                Fuggvenyek.DBFuncs.execSqlcon(myCon4, String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "CsalJogallasID"));
                // In edit-first mode the close is requested before the sibling records are written
                // on the same connection.
                if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
                {
                    PageAndBrowserFunctions.windowClosePage(this);
                }
                if (!MyTesokCheck.IsEmpty)
                {
                    MyTesokCheck.execute(myCon4, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(), "UgyfelID", string.Empty, string.Empty, string.Empty, string.Empty, "CsalJogallasID", MyMasterControl, DontClose);
                }
            }

            EnablePanels();
        }
        /// <summary>
        /// Copies the controls of the case header, the father's status panel and blocks A to D into
        /// PanelAdatok; the header and father copies use true as the third argument and the blocks
        /// use false. Must be called before any master-control read or write in the same request.
        /// </summary>
        public void createUserControls()
        {
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromUgy, out ToUgy);
            TempTables.copyPanelToPanel(MyApaAdatok.AdatPanelJogallas, PanelAdatok, true, out FromApa, out ToApa);
            TempTables.copyPanelToPanel(div_A, PanelAdatok, false, out FromDivA, out ToDivA);
            TempTables.copyPanelToPanel(div_B, PanelAdatok, false, out FromDivB, out ToDivB);
            TempTables.copyPanelToPanel(div_C, PanelAdatok, false, out FromDivC, out ToDivC);
            TempTables.copyPanelToPanel(div_D, PanelAdatok, false, out FromDivD, out ToDivD);
        }

        /// <summary>
        /// Undoes createUserControls using the lists it produced; true is passed after loading a
        /// record, false after saving.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromUgy, ToUgy, PanelAdatok, KellMentes);
            TempTables.removeControls(FromApa, ToApa, PanelAdatok, KellMentes);
            TempTables.removeControls(FromDivA, ToDivA, PanelAdatok, KellMentes);
            TempTables.removeControls(FromDivB, ToDivB, PanelAdatok, KellMentes);
            TempTables.removeControls(FromDivC, ToDivC, PanelAdatok, KellMentes);
            TempTables.removeControls(FromDivD, ToDivD, PanelAdatok, KellMentes);
        }

        /// <summary>
        /// Blanks data not used under the current choices so it is not saved. With the unborn-child
        /// option off the two parent boxes are emptied, with it on the client ID is. Every
        /// settlement block other than the selected one is emptied, so mode "C" clears the A, B and
        /// D fields and both court-decision lists except C's. Block E is not covered.
        /// </summary>
        private void clearUnusedFields()
        {
            if (!GraphicalCheckBoxMehMagzat.Checked)
            {
                Control_Functions.ClearTextBoxes(TextBoxDBMehmagAnya, TextBoxDBMehmagApa);
            }
            else
            {
                Control_Functions.ClearTextBoxes(TextBoxDBUgyfelID);
                MyUgyfelAdatok.resetUgyfelIDWithoutLoad();
            }

            //DropDownListRendezesModja
            if (!DropDownListRendezesModja.SelectedValue.Equals("A"))
            {
                Control_Functions.ClearTextBoxes(TextBoxDBA_JegyzkID);
            }
            if (!DropDownListRendezesModja.SelectedValue.Equals("B"))
            {
                Control_Functions.ClearTextBoxes(TextBoxInPairsB_HatHozGyamhID_, InputTextB_HatSzama_.GetTextBoxDB, InputDateB_Kelte_.GetTextBoxDB, InputDateB_Jogeros_.GetTextBoxDB);
            }
            if (!DropDownListRendezesModja.SelectedValue.Equals("C"))
            {
                Control_Functions.ClearTextBoxes(TextBoxInPairsC_EsetiGID_, InputTextC_HatSzama_.GetTextBoxDB, InputDateC_HatKelte_.GetTextBoxDB, InputDateC_HatJogeros_.GetTextBoxDB,
                    TextBoxInPairsC_BirosagID_, InputTextC_IteletSzama_.GetTextBoxDB, InputDateC_Kelte_.GetTextBoxDB, InputDateC_Jogeros_.GetTextBoxDB);
                DropDownListC_BirosagDontes_.SelectedValue = string.Empty;
            }
            if (!DropDownListRendezesModja.SelectedValue.Equals("D"))
            {
                Control_Functions.ClearTextBoxes(TextBoxInPairsD_EsetiGKirGyamhID_, InputTextD_HatSzama_.GetTextBoxDB, InputDateD_Kelte_.GetTextBoxDB, InputDateD_Jogeros_.GetTextBoxDB,
                   TextBoxInPairsD_EsetiGID_, TextBoxInPairsD_BirosagID_, InputTextD_IteletSzama_.GetTextBoxDB, InputDateD_IteletKelte_.GetTextBoxDB, InputDateD_IteletJogeros_.GetTextBoxDB);
                DropDownListD_BirosagDontes_.SelectedValue = string.Empty;
            }
        }

        /// <summary>
        /// Colours the grid by the "EAllapot" column, "L" in red and "F" in black, unless the
        /// request asks for immediate editing.
        /// </summary>
        public void szinez(object sender, EventArgs e)
        {
            if (GridViewData.Page.Request[Szukites.PARAMS_EDITIMMEDIATELY] != null) return;
            Fuggvenyek.Design.fillColorOnPattern(GridViewData, "EAllapot"
                   , new Fuggvenyek.Design.ColorWithPattern("L", null, Color.Red)
                   , new Fuggvenyek.Design.ColorWithPattern("F", null, Color.Black)
                   );
        }

        /// <summary>
        /// Applies the same colouring to each data row as it is bound; header and footer rows are
        /// skipped and the column index is looked up for every row.
        /// </summary>
        private void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (GridViewData.Page.Request[Szukites.PARAMS_EDITIMMEDIATELY] != null) return;
            if (!(e.Row.RowType == DataControlRowType.DataRow)) return;
            int index_EAllapot = Fuggvenyek.Control_Functions.getColumnIndexByName(GridViewData, "EAllapot");
            Fuggvenyek.Design.fillColorRowOnPattern
                    (e.Row, index_EAllapot
                   , new Fuggvenyek.Design.ColorWithPattern("L", null, Color.Red)
                   , new Fuggvenyek.Design.ColorWithPattern("F", null, Color.Black)
                   );
        }

        /// <summary>
        /// Always unlocks first, so a lock list left from an earlier action is restored before a
        /// new one is stored. Only a locked case is then disabled, and the returned list of
        /// affected controls is kept in ViewState.
        /// </summary>
        public void DisablePanels()
        {
            EnablePanels();
            if (!MyUgyAdatFej.IsLezart) return;
            ViewState[Constants.VIEWS_CTRLSET] = Control_Functions.DisabledDataPanels(panels, true, null);
        }
        /// <summary>
        /// Does nothing when no lock list is stored; otherwise re-enables the controls in that list
        /// and removes it, so the same list is never applied twice.
        /// </summary>
        public void EnablePanels()
        {
            if (ViewState[Constants.VIEWS_CTRLSET] == null) return;
            Control_Functions.EnabledDataPanels(ViewState[Constants.VIEWS_CTRLSET] as List<string>, panels, true, null);
            ViewState[Constants.VIEWS_CTRLSET] = null;
        }


        /// <summary>
        /// OnNew passes true to offer only active representative titles; OnSelect passes nothing,
        /// so the null default is used.
        /// </summary>
        public void fillOnState(bool? aktiv = null)
        {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv, false, false);
        }
    }
}
