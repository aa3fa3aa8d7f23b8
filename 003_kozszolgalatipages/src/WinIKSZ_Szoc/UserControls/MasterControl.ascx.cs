/*
 * Drives a list-and-edit page built from the page's grid, data source, data panel and table. It
 * keeps the state (browse, new, edit) in view state and shows the button bar to match it. It loads
 * the selected row into the panel's field controls and writes them back with INSERT, UPDATE or
 * DELETE built from the table's schema. The selected id goes to view state and Session, where
 * detail sources and a modal opener read it, and a modal window closes itself after a select or a
 * save. The grid, table, key and master sit in plain fields that only initLeszarmazottData sets,
 * so it has to run on each request before the buttons are used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;
using BelneDex.Calsses;
using kozszolgalati.Classes;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    /// <summary>
    /// A lista-és-szerkesztő vezérlő: a lap GridView-ját és SqlDataSource-át kezeli, a gombsorát
    /// (Új, Mentés, Módosítás, Törlés, Mégsem, Vissza, Nyomtatás) az állapot (böngészés, új, szerkesztés)
    /// szerint mutatja, az adatpanel mezőit (InterfaceControls.Field) írja és tölti a TBName táblából.
    /// </summary>
    public partial class MasterControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Hook signatures: PlusEventCon receives the open connection the save runs on,
        /// PlusEventConWithID also receives the new record's id, and a PlusBeforeEvent that returns
        /// false stops the save.
        /// </summary>
        public delegate void PlusEvent();
        public delegate void PlusEventCon(SqlConnection con);
        public delegate void PlusEventConWithID(SqlConnection con, string id);
        public delegate void PlusEventWithID(string id);
        public delegate bool PlusBeforeEvent();

        public enum StateName { NEWMODE, EDITMODE, BROWSEMODE }

        /// <summary>
        /// The state values stored under VS_STATE. STATE_CANCEL goes to freeSessions, which then
        /// also clears the posted new id.
        /// </summary>
        public static readonly int STATE_BROWSE = 0;
        public static readonly int STATE_NEW = 1;
        public static readonly int STATE_EDIT = 2;
        public static readonly int STATE_CANCEL = 3;

        /// <summary>
        /// Appended to the Session keys in a modal window, so a list opened modally over the same
        /// table keeps its selection apart from the opener's.
        /// </summary>
        public static readonly string SESSION_MODAL = "_MODAL";
        public static readonly string SESSION_TABCONTAINER = "SESSION_TABCONTAINER";
        public static readonly string SESSION_TABCONTAINER_MASTER = "SESSION_TABCONTAINER_MASTER";
        public static readonly string SESSION_PARAMETER_VALUE = "SESSION_PARAMETER_VALUE";
        public static readonly string SESSION_PRINTPAGE = "SESSION_PRINTPAGE";
        /// <summary>
        /// Prefixes completed with the table name and, in a modal window, _MODAL; e.g. table T in a
        /// modal window gives SESSION_ROW_SELECTED_IDT_MODAL.
        /// </summary>
        private static readonly string SESSION_SELECTED_ID = "SESSION_SELECTED_ID";
        private static readonly string SESSION_ROW_SELECTED_ID = "SESSION_ROW_SELECTED_ID";
        // The key under which the masters (WebIKSZ.SESSION_POSTEDNEWID) read the id of the new record.
        private static readonly string SESSION_POSTEDNEWID = "SESSION_POSTEDNEWID";

        public static readonly string ROW_COLOR_S = IREgyebLabelcaption.ROW_COLOR_S;
        private static readonly string IMAGE_EDIT = "~/images_elemek/KSZH_EDIT_NEW_24_24.png";
        /// <summary>
        /// View state keys: the state, the selected id, the first SelectCommand seen (the base
        /// every filter is added to), the one-record flag of the first load, and the closed-record
        /// flag.
        /// </summary>
        private static readonly string VS_STATE = "MC_STATE";
        private static readonly string VS_SELECTED = "MC_SELECTED";
        private static readonly string VS_ORIGSQL = "MC_ORIGSQL";
        private static readonly string VS_SZERKFIRST = "MC_SZERKFIRST";
        /// <summary>
        /// The opener's filter field and value, which takeSzukitesFirst copies here from Session on
        /// the first load of a modal window.
        /// </summary>
        private static readonly string VS_SZFMEZO = "MC_SZFMEZO";
        private static readonly string VS_LEZART = "MC_LEZART";
        private static readonly string VS_SZFERTEK = "MC_SZFERTEK";

        /// <summary>
        /// Egy gomb mellé vagy egy panelbe tett plusz vezérlők: a cél látszása szerint látszanak.
        /// </summary>
        public class plusControl
        {
            /// <summary>
            /// Controls shown and hidden together. target is the bar button they follow, and it is
            /// null for controls placed elsewhere. kezdeti is the start visibility and plusfelt an
            /// extra condition.
            /// </summary>
            public Control[] mycontrols;
            public Control target;
            public bool kezdeti;
            public bool plusfelt;
            /// <summary>
            /// Left at -1 unless addplusControlsOnState ties the controls to one state;
            /// syncPlusControls checks state before target.
            /// </summary>
            public int state = -1;
        }

        public static class ControlFunctions
        {
            public static class DesignFunctions
            {
                public static void setPanelColor(Panel panel, bool border = true)
                {
                    panel.BackColor = IREgyebLabelcaption.AdatPanel_BackColor;
                    if (border)
                    {
                        panel.BorderStyle = BorderStyle.Solid;
                        panel.BorderWidth = Unit.Pixel(1);
                        panel.BorderColor = IREgyebLabelcaption.HeaderStyle_BLACK_COLOR;
                    }
                }

                /// <summary>
                /// Every panel passed gets the border as well.
                /// </summary>
                public static void setPanelColor(params Panel[] panels)
                {
                    foreach (Panel panel in panels)
                    {
                        setPanelColor(panel);
                    }
                }

                public static void setGridColor(GridView grid)
                {
                    grid.ForeColor = IREgyebLabelcaption.Fore_Color;
                    grid.RowStyle.BackColor = IREgyebLabelcaption.ROW_COLOR;
                    grid.AlternatingRowStyle.BackColor = IREgyebLabelcaption.ALTERNATE_ROW_COLOR;
                    grid.SelectedRowStyle.BackColor = IREgyebLabelcaption.SELECT_ROW_COLOR;
                    grid.SelectedRowStyle.Font.Bold = true;
                    grid.HeaderStyle.BackColor = IREgyebLabelcaption.HeaderStyle_BLACK_COLOR;
                    grid.HeaderStyle.ForeColor = Color.White;
                    grid.HeaderStyle.Font.Bold = true;
                }

                public static void setGridColorFull(params GridView[] grids)
                {
                    foreach (GridView grid in grids)
                    {
                        setGridColor(grid);
                    }
                }
            }
        }

        #region parts in the other files
        // MasterControl.Filter.ascx.cs: the filter control (SzukitoControl) and the opener's filter.
        partial void initSzukito();
        partial void setSzukitoWherePlus();
        partial void takeSzukitesFirst();
        // MasterControl.TempTables.ascx.cs: the temp tables (TempOperation) of the tabs.
        partial void tempNew();
        partial void tempLoad(SqlConnection con);
        partial void tempSave(SqlConnection con, string id, bool acceptChanges);
        partial void tempTabChanged(string tabId);
        #endregion

        #region fields
        /// <summary>
        /// Public so pages and the filter part reach the grid and source directly;
        /// initLeszarmazottData sets them on each request.
        /// </summary>
        public GridView GVLEszarmazott;
        public SqlDataSource SDSLEszarmazott;
        public DataView DVLEszarmazott;
        public Panel MyPanel_Leszarmazott;
        public SzukitoControl szukito;
        private TabContainer MyTabContainer;
        private Panel AdatPanel;
        /// <summary>
        /// The table that the grid lists and the data panel writes; also part of the selected-id
        /// Session keys.
        /// </summary>
        private string TBName;
        /// <summary>
        /// As the page gives it, possibly with the grid query's alias; statements use PK_column.
        /// </summary>
        private string PK_field;
        /// <summary>The key column without the alias of the grid's query (pages give "T.ID" for "ID"): the grid's key and the table's own statements name it so.</summary>
        private string PK_column { get { return PK_field.Substring(PK_field.LastIndexOf('.') + 1); } }
        private InterfaceMaster MyMaster;
        private ImageButton returnButton;
        /// <summary>
        /// Set by a header-and-items page, so that a row selection in a modal window does not close
        /// it.
        /// </summary>
        private bool masterAndDetail = false;

        /// <summary>
        /// Plain fields, true again on each request. A disable* call on the request turns off one
        /// button's or grid event's built-in action, while handlers the page attached itself still
        /// run.
        /// </summary>
        private bool NewHandler = true, EditHandler = true, PostHandler = true, DeleteHandler = true,
            CancelHandler = true, BackHandler = true, SelectHandler = true, RowEditHandler = true,
            PostDontCloseHandler = true, EditDontCloseHandler = true, MasterTabChangeHandler = true;
        /// <summary>
        /// A save that keeps the record open. While set, finishSave neither closes a modal window
        /// nor returns to browse state.
        /// </summary>
        private bool autoCloseIfModal = true;
        private bool isDontCloseRunning = false;
        /// <summary>
        /// Kept with its separator, e.g. "A=1 AND ", which addCondition strips again.
        /// </summary>
        private string where_plus = "";
        /// <summary>
        /// A fixed condition from setWhere_plusFix; empty means no filter.
        /// </summary>
        private string where_plusFix = "";
        /// <summary>
        /// Confirmation texts, read only by setConfirms when it builds the buttons' client-side
        /// prompts.
        /// </summary>
        private string postMessage = null;
        private string updateMessage = null;
        private readonly List<plusControl> plusControls = new List<plusControl>();
        /// <summary>
        /// Controls whose image buttons are enabled only in new and edit state; changeState updates
        /// them.
        /// </summary>
        private readonly List<Control> eventControls = new List<Control>();

        /// <summary>
        /// Runs before the insert or update; returning false stops the save and sets IsPostError
        /// without opening a connection.
        /// </summary>
        public PlusBeforeEvent CheckBeforePost;
        public PlusBeforeEvent CheckBeforeUpdate;
        /// <summary>
        /// Runs inside the save's try block on its connection, before the statement, so an
        /// exception they throw is reported like a failed save.
        /// </summary>
        public PlusEventCon BeforePost;
        public PlusEventCon BeforeUpdate;
        public PlusEventCon BeforeDelete;
        /// <summary>
        /// Run by setEditData and setPostData just before the temp tables are written;
        /// BeforePostTemp also gets the new id.
        /// </summary>
        public PlusEventCon BeforeUpdateTemp;
        public PlusEventConWithID BeforePostTemp;
        /// <summary>
        /// Called at the end of each setButtonVisibilities, before the plus controls are synced, so
        /// a page can change the visibility just set.
        /// </summary>
        public PlusEvent ButtonManipulation;

        /// <summary>
        /// Reset to false at the start of each Post, Edit and Delete. It is true after a refused
        /// check or a caught exception.
        /// </summary>
        public bool IsPostError { get; private set; }
        /// <summary>
        /// Lives only for the request; getPostedNewID falls back to the copy in Session.
        /// </summary>
        public string PostedNewId { get; set; }
        #endregion

        #region button visibility properties
        /// <summary>
        /// An unset flag counts as true, so New, Edit, Modify, Delete and Cancel show by default,
        /// while Print and the don't-close buttons stay hidden until they are set.
        /// </summary>
        private bool getFlag(string name)
        {
            return ViewState[name] == null || (bool)ViewState[name];
        }

        /// <summary>
        /// Each setter applies the visibilities again for the current state at once.
        /// </summary>
        public bool ButtonNewVisible { get { return getFlag("BNew"); } set { ViewState["BNew"] = value; setButtonVisibilities(getState()); } }
        public bool ButtonEditVisible { get { return getFlag("BEdit"); } set { ViewState["BEdit"] = value; setButtonVisibilities(getState()); } }
        public bool ButtonModifyVisible { get { return getFlag("BModify"); } set { ViewState["BModify"] = value; setButtonVisibilities(getState()); } }
        public bool ButtonDeleteVisible { get { return getFlag("BDelete"); } set { ViewState["BDelete"] = value; setButtonVisibilities(getState()); } }
        public bool ButtonCancelVisible { get { return getFlag("BCancel"); } set { ViewState["BCancel"] = value; setButtonVisibilities(getState()); } }
        public bool ButtonPrintVisible { get { return ViewState["BPrint"] != null && (bool)ViewState["BPrint"]; } set { ViewState["BPrint"] = value; setButtonVisibilities(getState()); } }
        private bool lezartRec { get { return ViewState[VS_LEZART] != null && (bool)ViewState[VS_LEZART]; } }
        private bool CanPostDontClose { get { return ViewState["BPostDC"] != null && (bool)ViewState["BPostDC"]; } }
        private bool CanEditDontClose { get { return ViewState["BEditDC"] != null && (bool)ViewState["BEditDC"]; } }

        /// <summary>Az Új, Módosítás, Törlés és Mégsem gombok együtt.</summary>
        public bool ButtonAllVisible
        {
            // The getter leaves out BModify, but the setter sets it together with the others.
            get { return ButtonNewVisible && ButtonEditVisible && ButtonDeleteVisible && ButtonCancelVisible; }
            set
            {
                ViewState["BNew"] = ViewState["BEdit"] = ViewState["BModify"] = ViewState["BDelete"] = ViewState["BCancel"] = value;
                setButtonVisibilities(getState());
            }
        }

        public bool IsUpdateMode { get { return getState() == STATE_EDIT; } }

        public bool PostConfirmButtonExtenderState
        {
            get { return ViewState["PostConfirm"] != null && (bool)ViewState["PostConfirm"]; }
            set { ViewState["PostConfirm"] = value; setConfirms(); }
        }

        /// <summary>
        /// Setting a message also turns the post confirmation on; null turns it off.
        /// </summary>
        public string LabelAllapotMessage { get { return postMessage; } set { postMessage = value; PostConfirmButtonExtenderState = value != null; } }
        public string LabelUpdateMessage { get { return updateMessage; } set { updateMessage = value; setConfirms(); } }
        public void ClearPostMessage() { postMessage = null; PostConfirmButtonExtenderState = false; }
        public void ClearUpdateMessage() { updateMessage = null; setConfirms(); }

        /// <summary>
        /// Post asks only when PostConfirm is on, with postMessage or a default question. Edit asks
        /// only when updateMessage is set. An empty OnClientClick removes the prompt.
        /// </summary>
        private void setConfirms()
        {
            ImageButtonMaster_PostButton.OnClientClick = PostConfirmButtonExtenderState ? confirmScript(postMessage ?? "Biztosan menti a tételt?") : "";
            ImageButtonMaster_EditButton.OnClientClick = updateMessage != null ? confirmScript(updateMessage) : "";
        }

        /// <summary>
        /// Drops markup and decodes HTML entities before JavaScript-escaping the text, so the
        /// confirm shows plain text. Returning the answer cancels the postback when the user
        /// declines.
        /// </summary>
        private static string confirmScript(string message)
        {
            string text = Regex.Replace(Regex.Replace(message, "<br\\s*/?>", "\\n", RegexOptions.IgnoreCase), "<[^>]*>", "");
            return "return confirm('" + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlDecode(text)) + "');";
        }
        #endregion

        #region buttons
        public Panel getPanelBTN() { return PanelBTN; }
        public Panel getButtonpluss_one() { return PanelButtonpluss_one; }
        public ImageButton getNewButton() { return ImageButtonMaster_NewButton; }
        public ImageButton getPostButton() { return ImageButtonMaster_PostButton; }
        public ImageButton getPostDontCloseButton() { return ImageButtonMaster_PostDontCloseButton; }
        public ImageButton getEditButton() { return ImageButtonMaster_EditButton; }
        public ImageButton getEditDontCloseButton() { return ImageButtonMaster_EditDontCloseButton; }
        public ImageButton getDeleteButton() { return ImageButtonMaster_DeleteButton; }
        public ImageButton getCancelButton() { return ImageButtonMaster_CancelButton; }
        public ImageButton getBackButton() { return ImageButtonMaster_BackButton; }
        public ImageButton getPrintButton() { return ImageButtonMaster_PrintButton; }
        public ImageButton getReturnButton() { return returnButton; }
        public Label getLblMaster_NewButton() { return LblMaster_NewButton; }
        public Label getLblMaster_DeleteButton() { return LblMaster_DeleteButton; }
        public Label getLblMaster_BackButton() { return LblMaster_BackButton; }
        public Label getPrintLabel() { return LblPrint; }
        public void setLblPrint_BackButton(string text) { LblPrint_BackButton.Text = text; }
        public GridView getGridView() { return GVLEszarmazott; }
        public Panel getAdatPanel() { return AdatPanel; }
        public TabContainer getTabContainer { get { return MyTabContainer; } }
        public string getTBName() { return TBName; }
        public string getPK_field() { return PK_field; }
        public SqlDataSource getSDSLEszarmazott() { return SDSLEszarmazott; }
        /// <summary>
        /// Also points the grid at the new source's ID. addCondition keeps building on the SQL
        /// stored in view state under VS_ORIGSQL.
        /// </summary>
        public void setSDSLEszarmazott(SqlDataSource source) { SDSLEszarmazott = source; GVLEszarmazott.DataSourceID = source.ID; }
        /// <summary>
        /// Stored in view state, so the command column added on later requests gets the same image.
        /// </summary>
        public void setEditUrl(string url) { ViewState["EditUrl"] = url; changeEditImage(GVLEszarmazott); }
        public List<plusControl> getPlusControls() { return plusControls; }

        /// <summary>
        /// The four save buttons validate this group; their Page_Init handlers run only when
        /// Page.IsValid.
        /// </summary>
        public void setValidationGroup(string group)
        {
            ImageButtonMaster_PostButton.ValidationGroup = ImageButtonMaster_PostDontCloseButton.ValidationGroup =
                ImageButtonMaster_EditButton.ValidationGroup = ImageButtonMaster_EditDontCloseButton.ValidationGroup = group;
        }

        public void showButtons(bool show) { PanelBTN.Visible = show; }

        /// <summary>
        /// Only for the current render: the next setButtonVisibilities (any state change or
        /// visibility property) sets these buttons again.
        /// </summary>
        public void setVisibleEdit(bool b) { ImageButtonMaster_EditButton.Visible = LblMaster_EditButton.Visible = b; syncPlusControls(); }
        public void setVisibleDelete(bool b) { ImageButtonMaster_DeleteButton.Visible = LblMaster_DeleteButton.Visible = b; syncPlusControls(); }
        public void setVisiblePost(bool b) { ImageButtonMaster_PostButton.Visible = LblMaster_PostButton.Visible = b; syncPlusControls(); }

        /// <summary>
        /// Modify and Cancel keep their settings.
        /// </summary>
        public void setVisibleAllButton(bool uj, bool edit, bool delete)
        {
            ViewState["BNew"] = uj;
            ViewState["BEdit"] = edit;
            ViewState["BDelete"] = delete;
            setButtonVisibilities(getState());
        }

        /// <summary>
        /// Persisted in view state, unlike the handler flags.
        /// </summary>
        public void setCanPostDontCloseButtonVisible(bool b) { ViewState["BPostDC"] = b; setButtonVisibilities(getState()); }
        public void setCanEditDontCloseButtonVisible(bool b) { ViewState["BEditDC"] = b; setButtonVisibilities(getState()); }
        public void setIsDontCloseRunning(bool b) { isDontCloseRunning = b; }
        public void DisableAutoCloseIfModal() { autoCloseIfModal = false; }
        /// <summary>A fej-tétel lap fejrésze: modális ablakban a sor kiválasztása nem zárja be az ablakot.</summary>
        public void setMasterAndDetail(bool b) { masterAndDetail = b; }

        /// <summary>
        /// A gombok az állapot szerint (a ButtonModifyVisible a rács sorkiválasztó parancsoszlopáé): böngészéskor az Új (és a Nyomtatás), új rekordnál a Mentés és a Mégsem,
        /// szerkesztéskor a Módosítás, a Törlés, a Vissza (és a Nyomtatás); lezárt rekordot nem lehet módosítani, törölni.
        /// </summary>
        public void setButtonVisibilities(int state)
        {
            // Nothing to do until the bar's buttons exist.
            if (ImageButtonMaster_NewButton == null) return;
            // E.g. in edit state on a closed record only Back remains, plus Print when
            // ButtonPrintVisible is set.
            bool browse = state == STATE_BROWSE, uj = state == STATE_NEW, edit = state == STATE_EDIT;
            ImageButtonMaster_NewButton.Visible = LblMaster_NewButton.Visible = browse && ButtonNewVisible;
            ImageButtonMaster_PostButton.Visible = LblMaster_PostButton.Visible = uj;
            ImageButtonMaster_PostDontCloseButton.Visible = LblMaster_PostDontCloseButton.Visible = uj && CanPostDontClose;
            ImageButtonMaster_CancelButton.Visible = LblMaster_CancelButton.Visible = uj && ButtonCancelVisible;
            ImageButtonMaster_EditButton.Visible = LblMaster_EditButton.Visible = edit && ButtonEditVisible && !lezartRec;
            ImageButtonMaster_EditDontCloseButton.Visible = LblMaster_EditDontCloseButton.Visible = edit && CanEditDontClose && ButtonEditVisible && !lezartRec;
            ImageButtonMaster_DeleteButton.Visible = LblMaster_DeleteButton.Visible = edit && ButtonDeleteVisible && !lezartRec;
            ImageButtonMaster_BackButton.Visible = LblMaster_BackButton.Visible = edit;
            ImageButtonMaster_PrintButton.Visible = LblPrint.Visible = !uj && ButtonPrintVisible;
            // The label shows only when it has text.
            LblPrint_BackButton.Visible = LblPrint_BackButton.Text.Length > 0;
            // The grid's command column follows ButtonModifyVisible in every state.
            if (GVLEszarmazott != null) changeVisibleToCommandField(ButtonModifyVisible);
            if (ButtonManipulation != null) ButtonManipulation();
            syncPlusControls();
        }
        #endregion

        #region state
        public int getState()
        {
            // With nothing stored the state is browse.
            return ViewState[VS_STATE] == null ? STATE_BROWSE : (int)ViewState[VS_STATE];
        }

        /// <summary>
        /// Állapotváltás: a gombok, a browse vezérlők és a lista/adatpanel látszása követi az állapotot.
        /// </summary>
        public void changeState(int state, bool clearPanels = true)
        {
            // Stored first, so ButtonManipulation and syncPlusControls, which call getState, see
            // the new state.
            ViewState[VS_STATE] = state;
            // The panel is emptied only on entering new state, and not when the caller asks to
            // keep its values.
            if (state == STATE_NEW && clearPanels && AdatPanel != null)
            {
                clearPanel(AdatPanel);
            }
            // Browse and edit buttons of the registered controls are usable in new and edit state,
            // never in browse.
            foreach (Control control in eventControls)
            {
                setControlEnabled(control, state != STATE_BROWSE);
            }
            setButtonVisibilities(state);
        }

        /// <summary>A lezárt rekord (a kiválasztásig, ill. az új rekordig) nem módosítható, nem törölhető.</summary>
        public void setLezartRec()
        {
            // Cleared again when a record is loaded (SelectedIndex) or a new one is started.
            ViewState[VS_LEZART] = true;
            setButtonVisibilities(getState());
        }

        public static void setPanelsColorToDefault(params WebControl[] panels)
        {
            foreach (WebControl panel in panels)
            {
                panel.BackColor = Color.Empty;
            }
        }
        #endregion

        #region handlers
        public void disableNewHandler() { NewHandler = false; }
        public void disableEditHandler() { EditHandler = false; }
        public void disablePostHandler() { PostHandler = false; }
        public void disableDeleteHandler() { DeleteHandler = false; }
        public void disableCancelHandler() { CancelHandler = false; }
        public void disableBackHandler() { BackHandler = false; }
        public void disableSelectHandler() { SelectHandler = false; }
        public void disableRowEditHandler() { RowEditHandler = false; }
        public void disablePostDontCloseHandler() { PostDontCloseHandler = false; }
        public void disableEditDontCloseHandler() { EditDontCloseHandler = false; }
        public void disableMasterTabChangeHandler() { MasterTabChangeHandler = false; }
        public bool getNewHandler() { return NewHandler; }
        public bool getEditHandler() { return EditHandler; }
        public bool getDeleteHandler() { return DeleteHandler; }

        /// <summary>
        /// Wired in Init, so the clicks are handled on every postback. The save buttons also need
        /// Page.IsValid, while Delete, Cancel and Back do not.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            ImageButtonMaster_NewButton.Click += (s, a) => { if (NewHandler) New(); };
            ImageButtonMaster_PostButton.Click += (s, a) => { if (PostHandler && Page.IsValid) Post(); };
            // The don't-close variants save with DontClose, so the record stays open in edit state
            // afterwards.
            ImageButtonMaster_PostDontCloseButton.Click += (s, a) => { if (PostDontCloseHandler && Page.IsValid) Post(true, false, null, true); };
            ImageButtonMaster_EditButton.Click += (s, a) => { if (EditHandler && Page.IsValid) Edit(); };
            ImageButtonMaster_EditDontCloseButton.Click += (s, a) => { if (EditDontCloseHandler && Page.IsValid) Edit(true, null, false, null, true); };
            ImageButtonMaster_DeleteButton.Click += (s, a) => { if (DeleteHandler) Delete(); };
            ImageButtonMaster_CancelButton.Click += (s, a) => { if (CancelHandler) Cancel(); };
            ImageButtonMaster_BackButton.Click += (s, a) => { if (BackHandler) Back(); };
        }

        /// <summary>
        /// Összeköti a vezérlőt a lap rácsával, adatforrásával, adatpaneljével és táblájával.
        /// </summary>
        public void initLeszarmazottData(GridView GVLEszarmazott, TabContainer MyTabContainer_Leszarmazott, Panel AdatPanel, string TBName,
            string PK_field, SqlDataSource SDSLEszarmazott, bool IssPostBack, InterfaceMaster MyMaster, Panel MyPanel_Leszarmazott,
            SzukitoControl szukitocontrol, ImageButton returnButton)
        {
            this.GVLEszarmazott = GVLEszarmazott;
            this.MyTabContainer = MyTabContainer_Leszarmazott;
            this.AdatPanel = AdatPanel;
            this.TBName = TBName;
            this.PK_field = PK_field;
            this.SDSLEszarmazott = SDSLEszarmazott;
            this.MyMaster = MyMaster;
            this.MyPanel_Leszarmazott = MyPanel_Leszarmazott;
            this.szukito = szukitocontrol;
            this.returnButton = returnButton;

            // Only the first SelectCommand is kept, so filtered commands set later never become
            // the base that addCondition extends.
            if (ViewState[VS_ORIGSQL] == null && SDSLEszarmazott != null)
            {
                ViewState[VS_ORIGSQL] = SDSLEszarmazott.SelectCommand;
            }
            if (GVLEszarmazott != null)
            {
                // The default key is the bare column, e.g. PK_field "T.ID" gives DataKeyNames
                // {"ID"}.
                if (GVLEszarmazott.DataKeyNames == null || GVLEszarmazott.DataKeyNames.Length == 0)
                {
                    GVLEszarmazott.DataKeyNames = new string[] { PK_column };
                }
                // Event handlers are not kept across requests, so they are attached on each call.
                GVLEszarmazott.SelectedIndexChanged += GridSelectedIndexChanged;
                GVLEszarmazott.RowEditing += RowEditing;
                ControlFunctions.DesignFunctions.setGridColor(GVLEszarmazott);
                // A command column is added only when the grid has none, so a second call does not
                // add another.
                if (!isCommandFieldFromGrid(GVLEszarmazott))
                {
                    insertFieldToGrid(false, GVLEszarmazott, false, (string)ViewState["EditUrl"]);
                }
            }
            if (MyTabContainer != null)
            {
                MyTabContainer.ActiveTabChanged += TabChanged;
                if (isModal())
                {
                    // A modal window leaves its tab container in Session.
                    Session[SESSION_TABCONTAINER] = MyTabContainer;
                }
            }
            if (returnButton != null)
            {
                // The return button shows only in a modal window.
                returnButton.Visible = isModal();
            }
            if (szukito != null)
            {
                initSzukito();
            }
            if (!IssPostBack)
            {
                // Taken before the first refresh, so the first bind already filters to the
                // opener's record.
                if (isModal()) takeSzukitesFirst();
                ViewState[VS_SZERKFIRST] = isSzerkesztesFirst();
                refresh();
                // Selecting row 0 raises SelectedIndexChanged. GridSelectedIndexChanged then keeps
                // the window open (the one-record flag is set) and loads the record into edit
                // state.
                if (isSzerkesztesFirstWhenPageLoad() && GVLEszarmazott != null && GVLEszarmazott.Rows.Count > 0)
                {
                    GVLEszarmazott.SelectRow(0);
                }
                else
                {
                    changeState(STATE_BROWSE);
                }
            }
            else
            {
                // On a postback the state comes from view state and only the buttons are set
                // again.
                setButtonVisibilities(getState());
            }
        }

        /// <summary>
        /// A kiválasztott sor azonosítója mindig megmarad (a lap saját kezelője is ezt olvassa); modális
        /// böngészéskor a kiválasztás visszamegy a hívó lapnak és az ablak bezárul; különben a rekord betöltődik.
        /// </summary>
        protected void GridSelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is the selected row's DataKeys value; a row-selected id also reaches
            // the opener's _MODAL key.
            setSelectedID(GVLEszarmazott.SelectedValue == null ? null : GVLEszarmazott.SelectedValue.ToString(), true);
            // A modal picker closes once the id is passed back. It stays open when autoclose is
            // off, for a header-and-items page, or when it opened on one record.
            if (isModal() && autoCloseIfModal && !masterAndDetail && !isSzerkesztesFirstWhenPageLoad())
            {
                closeModal();
                return;
            }
            if (SelectHandler)
            {
                SelectedIndex();
            }
        }

        /// <summary>A rács szerkesztés gombja a sort választja ki (a SelectedIndexChanged kezelői is lefutnak).</summary>
        public void RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Cancelled every time, so the grid never enters inline edit mode, even with
            // RowEditHandler off.
            e.Cancel = true;
            if (!RowEditHandler) return;
            GVLEszarmazott.SelectRow(e.NewEditIndex);
        }

        private void TabChanged(object sender, EventArgs e)
        {
            // Skipped in new state and when the page turned tab handling off.
            if (!MasterTabChangeHandler || MyTabContainer.ActiveTab == null || getState() == STATE_NEW) return;
            tempTabChanged(MyTabContainer.ActiveTab.ID);
        }
        #endregion

        #region selected id
        public static string getRowSelectedIdNameStat(string table, bool modal = false)
        {
            return SESSION_ROW_SELECTED_ID + table + (modal ? SESSION_MODAL : "");
        }

        public string getRowSelectedIdName() { return getRowSelectedIdNameStat(TBName, isModal()); }

        public string getSelectedIdName() { return SESSION_SELECTED_ID + TBName + (isModal() ? SESSION_MODAL : ""); }

        /// <summary>
        /// A kiválasztott sor azonosítója; a részletező adatforrások Session paraméterként olvassák,
        /// modális ablakban a hívó lap a getRowSelectedIdNameStat(tábla, true) kulcson kapja vissza.
        /// </summary>
        public void setSelectedID(string id, bool rowSelected = true)
        {
            // View state carries the id across postbacks for getSelectedID; the Session key is
            // what detail data sources read.
            ViewState[VS_SELECTED] = id;
            Session[getSelectedIdName()] = id;
            // Only row selections in a modal window reach the opener. New and Delete pass false
            // and clear only this control's own key.
            if (rowSelected && isModal())
            {
                Session[getRowSelectedIdNameStat(TBName, true)] = id;
            }
        }

        public string getSelectedID()
        {
            return (string)ViewState[VS_SELECTED];
        }

        public int getSelectedIDInt32()
        {
            int id;
            // Null or non-numeric ids give -1.
            return int.TryParse(getSelectedID(), out id) ? id : -1;
        }

        public string SelectedValue { get { return getSelectedID(); } }

        /// <summary>
        /// This request's PostedNewId comes first, then the Session copy that survives postbacks,
        /// else "".
        /// </summary>
        public string getPostedNewID() { return PostedNewId ?? (Session[SESSION_POSTEDNEWID] ?? "").ToString(); }

        public string SelectFieldFromTable(string field)
        {
            // Reads one column of the selected row on a connection of its own; no row and NULL
            // both give null.
            using (SqlConnection con = openConnection(null))
            using (SqlCommand cmd = new SqlCommand(string.Format("SELECT {0} FROM {1} WHERE {2}=@id", field, TBName, PK_column), con))
            {
                cmd.Parameters.AddWithValue("@id", getSelectedID());
                object o = cmd.ExecuteScalar();
                return o == null || o == DBNull.Value ? null : o.ToString();
            }
        }
        #endregion

        #region modal
        public bool isModal()
        {
            // Read from the query string or form through Request.Params.
            return Page != null && Page.Request.Params["MODAL"] == "1";
        }

        /// <summary>
        /// A hívó lap (SzukitesFirstSt) egy rekordra szűrve nyitotta meg az ablakot: a lista arra szűr.
        /// </summary>
        public bool isSzerkesztesFirst()
        {
            return ViewState[VS_SZFMEZO] != null;
        }

        /// <summary>Az első betöltéskor a lap egy rekordra szűrve nyílt meg (a visszatéréseken is megmarad).</summary>
        public bool isSzerkesztesFirstWhenPageLoad()
        {
            return ViewState[VS_SZERKFIRST] != null && (bool)ViewState[VS_SZERKFIRST];
        }

        public void setCaptionIfModal(string caption)
        {
            if (isModal()) Page.Title = caption;
        }

        /// <summary>
        /// In a modal window the given column's heading becomes the caption followed by plus; a
        /// missing column is left alone.
        /// </summary>
        public void setCaptionIfModal(InterfaceMaster master, string caption, GridView grid, int column, string plus)
        {
            if (!isModal()) return;
            Page.Title = caption;
            if (grid != null && grid.Columns.Count > column)
            {
                grid.Columns[column].HeaderText = caption + plus;
            }
        }

        private void closeModal()
        {
            // The fixed key registers the script once per request; the window closes in the
            // browser after this response.
            ScriptManager.RegisterStartupScript(Page, typeof(Page), "MasterControlClose", "window.close();", true);
        }

        public void addPlusCloseButton(HttpRequest request)
        {
            // Only in a modal window. The button closes it in the browser and returns false, so no
            // postback follows.
            if (request.Params["MODAL"] != "1") return;
            Control[] close = buttonAddfirst("ButtonPlusClose", "~/images_elemek/KSZH_CANCEL_28_28.png", "Bezárás");
            ((ImageButton)close[0]).OnClientClick = "window.close(); return false;";
            // Placed on the bar with no target and no state, so syncPlusControls never hides it.
            addPlusControls(close, null, true, true);
        }
        #endregion

        #region where and refresh
        public void setOrigSQL(string sql) { ViewState[VS_ORIGSQL] = sql; }
        public string getOrigSQL() { return (string)ViewState[VS_ORIGSQL] ?? (SDSLEszarmazott == null ? null : SDSLEszarmazott.SelectCommand); }

        public void setWhere_plus(string where, string elvalaszto = " AND ")
        {
            // E.g. "A=1" is kept as "A=1 AND "; null or empty removes the extra condition.
            where_plus = string.IsNullOrEmpty(where) ? "" : where + elvalaszto;
            if (szukito != null) setSzukitoWherePlus();
            // Rebuilds the source's command from the original SQL together with the opener's
            // filter.
            if (SDSLEszarmazott != null) SDSLEszarmazott.SelectCommand = addCondition(szukitesFirstFilter(), true);
        }

        public string getWhere_plus() { return where_plus; }

        /// <summary>
        /// A lista rögzített szűrése: a "mind" érték nem szűr, más érték feltételként kerül az adatforrásba.
        /// </summary>
        public void setWhere_plusFix(SqlDataSource source, string mind, string value)
        {
            // The mind value or null clears the fixed filter. The command is built from this
            // control's original SQL, without the opener's filter, whichever source is passed.
            where_plusFix = value == null || value == mind ? "" : value;
            source.SelectCommand = addCondition(null, true);
        }

        /// <summary>
        /// Az eredeti SQL a rögzített és a plusz feltétellel, és a megadott feltétellel.
        /// </summary>
        public string addCondition(string condition, bool withPlus)
        {
            // E.g. SQL "SELECT * FROM T WHERE Aktiv=1", fixed "Tipus=2" and where_plus "Nev='A'
            // AND " give "... WHERE (Tipus=2) AND (Nev='A') AND  Aktiv=1".
            string sql = getOrigSQL();
            List<string> conds = new List<string>();
            if (withPlus)
            {
                if (where_plusFix.Length > 0) conds.Add(where_plusFix);
                // The trailing AND that setWhere_plus added is removed before wrapping.
                if (where_plus.Length > 0) conds.Add(Regex.Replace(where_plus, "\\s*AND\\s*$", "", RegexOptions.IgnoreCase));
            }
            if (!string.IsNullOrEmpty(condition)) conds.Add(condition);
            // Without conditions the original SQL comes back unchanged.
            if (conds.Count == 0) return sql;
            // The filter control's rule (SzukitoControl.addWhereSqlCommand): the clause goes after the WHERE of
            // the original SQL, or in place of its --!Where mark.
            string where = string.Join(" AND ", conds.Select(c => "(" + c + ")"));
            // Each upper-case WHERE, subqueries included, gets the clause. With neither a WHERE
            // nor the mark, the SQL comes back without the conditions.
            return sql.Replace("WHERE", "WHERE " + where + " AND ").Replace("--!Where", "WHERE " + where);
        }

        public void refresh()
        {
            // Without a data source there is nothing to refresh.
            if (SDSLEszarmazott == null) return;
            refresh(addCondition(szukitesFirstFilter(), true));
        }

        /// <summary>A hívó lap szűrése (SzukitesFirstSt) paraméterként az adatforrásban, és a feltétele.</summary>
        private string szukitesFirstFilter()
        {
            // The old parameter is removed first, so repeated refreshes do not add a second
            // SzukitesFirst.
            Parameter old = SDSLEszarmazott.SelectParameters["SzukitesFirst"];
            if (old != null) SDSLEszarmazott.SelectParameters.Remove(old);
            if (!isSzerkesztesFirst()) return null;
            // E.g. field "T.UgyfelID" and value "42" give the condition
            // "T.UgyfelID=@SzukitesFirst" with the parameter set to 42.
            SDSLEszarmazott.SelectParameters.Add("SzukitesFirst", (string)ViewState[VS_SZFERTEK]);
            return (string)ViewState[VS_SZFMEZO] + "=@SzukitesFirst";
        }

        public void refresh(string sql)
        {
            SDSLEszarmazott.SelectCommand = sql;
            if (GVLEszarmazott != null)
            {
                // The grid is bound to the source only when the page gave it neither a
                // DataSourceID nor a DataSource; DataBind then runs the query again.
                if (string.IsNullOrEmpty(GVLEszarmazott.DataSourceID) && GVLEszarmazott.DataSource == null)
                {
                    GVLEszarmazott.DataSourceID = SDSLEszarmazott.ID;
                }
                GVLEszarmazott.DataBind();
            }
        }

        /// <summary>
        /// A kódtábla átvétele a járási adatbázisból: a MainID szerint párosított, nem saját (Ours) sorok
        /// neve frissül, a hiányzó járási sorok nem sajátként bekerülnek.
        /// </summary>
        public void syncJarasTable(string table, bool refreshGrid, string idField, string mainIdField, string nameField, string oursField)
        {
            // The district database is the source and the current database is the target.
            string jaras = MyMaster.getJarasDatabase();
            using (SqlConnection con = openConnection(null))
            {
                syncTable(con, jaras + ".." + table, table, idField, mainIdField, nameField, oursField);
            }
            if (refreshGrid) refresh();
        }

        /// <summary>
        /// Ugyanez minden beállított adatbázisba, amelyben a tábla megvan: azok e tábla sorait veszik át (a saját sorok maradnak).
        /// </summary>
        public void syncAllTable(string table, bool refreshGrid, string idField, string mainIdField, string nameField, string oursField)
        {
            using (SqlConnection con = openConnection(null))
            {
                // Each distinct catalog named by a SQL Server connection string, except the
                // current one. A string that fails to parse gives "" and is skipped.
                foreach (string db in System.Configuration.ConfigurationManager.ConnectionStrings.Cast<System.Configuration.ConnectionStringSettings>()
                    .Where(c => c.ProviderName == "" || c.ProviderName == "System.Data.SqlClient")
                    .Select(c => { try { return new SqlConnectionStringBuilder(c.ConnectionString).InitialCatalog; } catch (ArgumentException) { return ""; } })
                    .Where(d => d.Length > 0 && d != con.Database).Distinct())
                {
                    using (SqlCommand exists = new SqlCommand("SELECT OBJECT_ID(@t)", con))
                    {
                        exists.Parameters.AddWithValue("@t", db + ".." + table);
                        // OBJECT_ID returns NULL when that database has no such table, and the
                        // database is then skipped.
                        if (exists.ExecuteScalar() == DBNull.Value) continue;
                    }
                    // Here the current database is the source and each other database is the
                    // target.
                    syncTable(con, con.Database + ".." + table, db + ".." + table, idField, mainIdField, nameField, oursField);
                }
            }
            if (refreshGrid) refresh();
        }

        private static void syncTable(SqlConnection con, string source, string target, string idField, string mainIdField, string nameField, string oursField)
        {
            // E.g. source row id 5 "X": a target row with MainID 5 and Ours 0 or NULL gets the
            // name "X", one with Ours 1 keeps its own. Without any MainID 5 row, a row (5, "X", 0)
            // is inserted.
            string sql = string.Format(@"UPDATE L SET L.{4}=J.{4} FROM {1} L JOIN {0} J ON L.{3}=J.{2} WHERE ISNULL(L.{5},0)=0;
INSERT INTO {1} ({3},{4},{5}) SELECT J.{2},J.{4},0 FROM {0} J WHERE NOT EXISTS (SELECT 1 FROM {1} L WHERE L.{3}=J.{2});",
                source, target, idField, mainIdField, nameField, oursField);
            using (SqlCommand cmd = new SqlCommand(sql, con))
            {
                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region grid columns
        public static bool isCommandFieldFromGrid(GridView grid)
        {
            return grid.Columns.OfType<CommandField>().Any();
        }

        /// <summary>
        /// A sor kiválasztó képes parancsoszlopa a rács elejére: szerkesztés (RowEditing) vagy kiválasztás.
        /// </summary>
        public void insertFieldToGrid(bool? delete, GridView grid, bool select, string imageUrl)
        {
            // With select false the field shows an edit button, which RowEditing turns into a row
            // selection. A null delete counts as false.
            CommandField field = new CommandField();
            field.ButtonType = ButtonType.Image;
            field.ShowSelectButton = select;
            field.ShowEditButton = !select;
            field.ShowDeleteButton = delete == true;
            field.SelectImageUrl = field.EditImageUrl = string.IsNullOrEmpty(imageUrl) ? IMAGE_EDIT : imageUrl;
            // Added in order rather than inserted at 0: under Mono an inserted field comes back
            // from view state without its settings on the next postback.
            List<DataControlField> columns = new List<DataControlField>();
            foreach (DataControlField column in grid.Columns) columns.Add(column);
            grid.Columns.Clear();
            // The new field goes first and the existing columns are added back after it in their
            // order.
            grid.Columns.Add(field);
            foreach (DataControlField column in columns) grid.Columns.Add(column);
        }

        public static void insertFieldToGrid(GridView grid, string headerText, string imageUrl, int index)
        {
            ButtonField field = new ButtonField();
            field.ButtonType = ButtonType.Image;
            field.ImageUrl = imageUrl;
            field.HeaderText = headerText;
            field.CommandName = "Select";
            // An index past the end appends the button column.
            grid.Columns.Insert(Math.Min(index, grid.Columns.Count), field);
        }

        public void changeVisibleToCommandField(bool visible)
        {
            foreach (CommandField field in GVLEszarmazott.Columns.OfType<CommandField>())
            {
                field.Visible = visible;
            }
        }

        private void changeEditImage(GridView grid)
        {
            if (grid == null) return;
            foreach (CommandField field in grid.Columns.OfType<CommandField>())
            {
                // Every command column gets the URL from view state.
                field.EditImageUrl = field.SelectImageUrl = (string)ViewState["EditUrl"];
            }
        }
        #endregion

        #region data panel
        private SqlConnection openConnection(SqlConnection con)
        {
            // A connection passed in is opened when needed and left to its owner. A new one is
            // built from the data source and the caller disposes it; callers check con == null for
            // that.
            if (con != null)
            {
                if (con.State != ConnectionState.Open) con.Open();
                return con;
            }
            SqlConnection c = new SqlConnection(SDSLEszarmazott.ConnectionString);
            c.Open();
            return c;
        }

        private IEnumerable<Control> dataControls(Panel[] panels)
        {
            // Without panels the data panel is used. Only the first control of each Field is kept,
            // so a field shown twice is loaded and written once.
            Panel[] all = panels ?? (AdatPanel == null ? new Panel[0] : new Panel[] { AdatPanel });
            return all.SelectMany(p => DataBase_Func.fieldControls(p)).GroupBy(c => ((InterfaceControls)c).Field).Select(g => g.First());
        }

        private static void clearPanel(Control panel)
        {
            // Every field control is emptied, duplicates included.
            foreach (Control c in DataBase_Func.fieldControls(panel))
            {
                DataBase_Func.setValue(null, c, null);
            }
        }

        /// <summary>
        /// A kiválasztott rekord betöltése az adatpanelekbe, majd szerkesztő állapot; a betöltött sor
        /// (vagy null) visszaadva.
        /// </summary>
        public DataRow SelectedIndex(SqlConnection con, Panel[] panels, string table = null, string where = null, string sql = null)
        {
            DataRow row = null;
            // A closed flag from the previous record is dropped before the next one loads.
            ViewState[VS_LEZART] = null;
            SqlConnection c = openConnection(con);
            try
            {
                // By default "SELECT * FROM T WHERE ID=@id". A custom where or sql can use @id
                // too, and a null id matches no row.
                using (SqlCommand cmd = new SqlCommand(sql ?? string.Format("SELECT * FROM {0} WHERE {1}", table ?? TBName, where ?? PK_column + "=@id"), c))
                {
                    cmd.Parameters.AddWithValue("@id", (object)getSelectedID() ?? DBNull.Value);
                    DataTable dt = new DataTable();
                    new SqlDataAdapter(cmd).Fill(dt);
                    if (dt.Rows.Count > 0)
                    {
                        row = dt.Rows[0];
                        foreach (Control ctrl in dataControls(panels))
                        {
                            string field = ((InterfaceControls)ctrl).Field;
                            // Only fields that are columns of the result are loaded. OldValue
                            // keeps the loaded value as text.
                            if (dt.Columns.Contains(field))
                            {
                                DataBase_Func.setValue(c, ctrl, dt.Rows[0][field]);
                                ((InterfaceControls)ctrl).OldValue = dt.Rows[0][field].ToString();
                            }
                        }
                    }
                }
                // Temp tables load on the same connection, even when no row was found.
                tempLoad(c);
            }
            finally
            {
                // Disposed only when it was opened here.
                if (con == null) c.Dispose();
            }
            // Edit state follows whether or not a row was found; the caller tells the two apart by
            // the null result.
            changeState(STATE_EDIT);
            return row;
        }

        public void SelectedIndex(SqlConnection con, Panel panel) { SelectedIndex(con, new Panel[] { panel }); }

        public void SelectedIndex()
        {
            SelectedIndex(null, (Panel[])null);
        }

        /// <summary>Szerkesztő állapot a rekord betöltése nélkül (a lap maga tölti).</summary>
        public void SelectedIndexDoNtLoad()
        {
            changeState(STATE_EDIT);
        }

        /// <summary>
        /// The data-panel controls whose Field is a writable column of the table (not an identity, computed or
        /// read-only column).
        /// </summary>
        private List<Control> writableControls(SqlConnection con, Panel[] panels)
        {
            // FillSchema with SchemaType.Source marks identity columns AutoIncrement and computed
            // ones ReadOnly, so only those and fields that are not columns are left out.
            DataTable schema = new DataTable();
            using (SqlCommand sc = new SqlCommand("SELECT TOP 0 * FROM " + TBName, con))
            {
                new SqlDataAdapter(sc).FillSchema(schema, SchemaType.Source);
            }
            return dataControls(panels).Where(c =>
            {
                DataColumn col = schema.Columns[((InterfaceControls)c).Field];
                return col != null && !col.AutoIncrement && !col.ReadOnly;
            }).ToList();
        }

        private SqlCommand insertCommand(SqlConnection con, Panel[] panels)
        {
            List<Control> controls = writableControls(con, panels);
            SqlCommand cmd = new SqlCommand("", con);
            List<string> fields = new List<string>(), pars = new List<string>();
            // E.g. controls Nev and Cim give "INSERT INTO T (Nev,Cim) VALUES (@p0,@p1); SELECT
            // SCOPE_IDENTITY();".
            for (int i = 0; i < controls.Count; i++)
            {
                fields.Add(((InterfaceControls)controls[i]).Field);
                pars.Add("@p" + i);
                cmd.Parameters.AddWithValue("@p" + i, DataBase_Func.fieldValue(controls[i]));
            }
            // SCOPE_IDENTITY rather than OUTPUT, which a table with triggers refuses; a key that is no identity
            // comes from its own field.
            Control key = controls.FirstOrDefault(c => ((InterfaceControls)c).Field == PK_column);
            // When the key is itself a writable field with a control, the statement selects that
            // parameter back, e.g. "SELECT @p0".
            cmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2}); SELECT {3};", TBName, string.Join(",", fields), string.Join(",", pars),
                key != null ? "@p" + controls.IndexOf(key) : "SCOPE_IDENTITY()");
            return cmd;
        }

        private SqlCommand updateCommand(SqlConnection con, Panel[] panels)
        {
            // The key is left out of SET and used only in WHERE, e.g. "UPDATE T SET Nev=@p0 WHERE
            // ID=@id".
            List<Control> controls = writableControls(con, panels).Where(c => ((InterfaceControls)c).Field != PK_column).ToList();
            SqlCommand cmd = new SqlCommand("", con);
            List<string> sets = new List<string>();
            for (int i = 0; i < controls.Count; i++)
            {
                sets.Add(((InterfaceControls)controls[i]).Field + "=@p" + i);
                cmd.Parameters.AddWithValue("@p" + i, DataBase_Func.fieldValue(controls[i]));
            }
            cmd.Parameters.AddWithValue("@id", getSelectedID());
            cmd.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2}=@id", TBName, string.Join(",", sets), PK_column);
            return cmd;
        }
        #endregion

        #region New / Post / Edit / Delete / Cancel / Back
        public void New()
        {
            // Clears the closed flag, this control's selected id (not the opener's), this
            // request's new id and the temp tables, then clears the panel on entering new state.
            ViewState[VS_LEZART] = null;
            setSelectedID(null, false);
            PostedNewId = null;
            tempNew();
            changeState(STATE_NEW);
        }

        public void Post(bool Switch = true, bool loadNewID = false, Panel[] passPanelArray = null, bool isDontClose = false)
        {
            Post(null, Switch, loadNewID, passPanelArray, isDontClose);
        }

        public void Post(SqlConnection con, bool Switch, bool loadNewID, Panel[] panels)
        {
            Post(con, Switch, loadNewID, panels, false);
        }

        /// <summary>
        /// Új rekord mentése: az adatpanelek mezőit (Switch; hamis, ha a lap maga szúrta be) beszúrja a táblába, a temp
        /// táblák sorait az új azonosítóval menti, a listát frissíti (loadNewID: a lap adta új azonosító lesz a kiválasztott);
        /// modális ablakot bezár, ha nem "bezárás nélküli" a mentés.
        /// </summary>
        public void Post(SqlConnection con, bool Switch = true, bool loadNewID = false, Panel[] DataPanels = null, bool DontClose = false)
        {
            // Reset before the check, so a refused check also counts as a post error.
            IsPostError = false;
            if (CheckBeforePost != null && !CheckBeforePost()) { IsPostError = true; return; }
            SqlConnection c = openConnection(con);
            try
            {
                if (BeforePost != null) BeforePost(c);
                // With Switch false the page inserted the row itself, so neither the insert nor
                // the temp tables happen here.
                if (Switch)
                {
                    using (SqlCommand cmd = insertCommand(c, DataPanels))
                    {
                        // The selected identity comes back as a number, e.g. 17 gives "17".
                        PostedNewId = Convert.ToString(cmd.ExecuteScalar());
                    }
                    // Kept in Session, so getPostedNewID still finds it on later postbacks.
                    Session[SESSION_POSTEDNEWID] = PostedNewId;
                    setPostData(c);
                }
            }
            catch (Exception ex)
            {
                IsPostError = true;
                // With a master the error is shown and the state stays new, so the user can
                // correct and save again. Without one it is rethrown.
                if (MyMaster != null) MyMaster.SetExceptionLabel(ex); else throw;
                return;
            }
            finally
            {
                if (con == null) c.Dispose();
            }
            // Switch, or loadNewID when the page left its own id in PostedNewId or Session,
            // selects the new record; otherwise nothing new is selected.
            finishSave(Switch || loadNewID ? getPostedNewID() : null, DontClose);
        }

        public void Edit(bool Switch = true, string where = null, bool noStateChange = false, Panel[] passPanelArray = null, bool DontClose = false)
        {
            Edit(null, Switch, where, noStateChange, passPanelArray, DontClose);
        }

        public void Edit(SqlConnection con, bool Switch, Panel[] panels)
        {
            Edit(con, Switch, null, false, panels, false);
        }

        /// <summary>
        /// A kiválasztott rekord módosításának mentése (UPDATE a kiválasztott azonosítóra, where: plusz feltétel).
        /// </summary>
        public void Edit(SqlConnection con, bool Switch = true, string where = null, bool noStateChange = false, Panel[] DataPanels = null, bool DontClose = false)
        {
            IsPostError = false;
            // A refused check stops the save before any connection is opened.
            if (CheckBeforeUpdate != null && !CheckBeforeUpdate()) { IsPostError = true; return; }
            SqlConnection c = openConnection(con);
            try
            {
                if (BeforeUpdate != null) BeforeUpdate(c);
                if (Switch)
                {
                    using (SqlCommand cmd = updateCommand(c, DataPanels))
                    {
                        // An extra condition narrows the UPDATE, e.g. " AND (Lezart=0)". When no
                        // row matches, nothing is written and no error is raised.
                        if (!string.IsNullOrEmpty(where)) cmd.CommandText += " AND (" + where + ")";
                        cmd.ExecuteNonQuery();
                    }
                    setEditData(c);
                }
            }
            catch (Exception ex)
            {
                IsPostError = true;
                if (MyMaster != null) MyMaster.SetExceptionLabel(ex); else throw;
                return;
            }
            finally
            {
                if (con == null) c.Dispose();
            }
            // noStateChange skips the whole finishing step: no refresh, no close and no state
            // change.
            if (!noStateChange) finishSave(getSelectedID(), DontClose);
        }

        private void finishSave(string id, bool dontClose)
        {
            // Set as a row selection, so a modal opener receives the saved id.
            if (id != null) setSelectedID(id, true);
            if (isModal() && !dontClose && !isDontCloseRunning && autoCloseIfModal)
            {
                // Only registers the close script; the refresh and state change below still run
                // for this response.
                closeModal();
            }
            refresh();
            if (dontClose || isDontCloseRunning)
            {
                // With the record kept open, its row is selected again in the new grid and the
                // panel keeps its values.
                selectById(id);
                changeState(STATE_EDIT, false);
            }
            else
            {
                changeState(STATE_BROWSE);
            }
        }

        private void selectById(string id)
        {
            if (GVLEszarmazott == null || id == null) return;
            // Only the rows of the grid's current page are searched; a row not found leaves the
            // selection as it is.
            for (int i = 0; i < GVLEszarmazott.DataKeys.Count; i++)
            {
                if (Convert.ToString(GVLEszarmazott.DataKeys[i].Value) == id) { GVLEszarmazott.SelectedIndex = i; return; }
            }
        }

        /// <summary>
        /// A lap által beszúrt rekord (PostedNewId, vagy a Session-ben hagyott új azonosító) temp tábláinak mentése.
        /// </summary>
        public string setPostData(SqlConnection con, bool acceptChanges = true)
        {
            // Public, so a page that inserted the record itself can still save the temp tables
            // under the new id.
            string id = getPostedNewID();
            if (BeforePostTemp != null) BeforePostTemp(con, id);
            tempSave(con, id, acceptChanges);
            return id;
        }

        public void setEditData(SqlConnection con, bool acceptChanges = true)
        {
            if (BeforeUpdateTemp != null) BeforeUpdateTemp(con);
            // The temp tables are written with the selected id as their foreign key.
            tempSave(con, getSelectedID(), acceptChanges);
        }

        public void Delete(SqlConnection con = null, bool execDelete = true, bool noStateChange = false, bool dontClose = false)
        {
            IsPostError = false;
            // With execDelete false the page deleted the record itself, and only the selection and
            // state are reset.
            if (execDelete)
            {
                SqlConnection c = openConnection(con);
                try
                {
                    if (BeforeDelete != null) BeforeDelete(c);
                    using (SqlCommand cmd = new SqlCommand(string.Format("DELETE FROM {0} WHERE {1}=@id", TBName, PK_column), c))
                    {
                        cmd.Parameters.AddWithValue("@id", getSelectedID());
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    IsPostError = true;
                    if (MyMaster != null) MyMaster.SetExceptionLabel(ex); else throw;
                    // On error the record stays selected and the state is unchanged.
                    return;
                }
                finally
                {
                    if (con == null) c.Dispose();
                }
            }
            // Own key only; the opener's key is not changed.
            setSelectedID(null, false);
            if (GVLEszarmazott != null) GVLEszarmazott.SelectedIndex = -1;
            refresh();
            if (!noStateChange)
            {
                if (AdatPanel != null) clearPanel(AdatPanel);
                changeState(STATE_BROWSE);
            }
        }

        public void Cancel(bool refreshGrid = false, bool clearPanels = true)
        {
            // Clears the posted new id and empties the temp tables; the selected id stays.
            freeSessions(STATE_CANCEL);
            if (refreshGrid) refresh();
            if (clearPanels && AdatPanel != null) clearPanel(AdatPanel);
            changeState(STATE_BROWSE);
        }

        public void Back(bool refreshGrid = false, bool clearPanels = true)
        {
            // Back also drops the grid's row selection before cancelling.
            if (GVLEszarmazott != null) GVLEszarmazott.SelectedIndex = -1;
            Cancel(refreshGrid, clearPanels);
        }

        public void freeSessions(int state)
        {
            if (state == STATE_CANCEL)
            {
                Session[SESSION_POSTEDNEWID] = null;
                PostedNewId = null;
            }
            // Any other state empties only the temp tables.
            tempNew();
        }
        #endregion

        #region plus controls
        /// <summary>
        /// Egy képes gomb és a felirata a gombsor elejére.
        /// </summary>
        public Control[] buttonAddfirst(string id, string imageUrl, string text)
        {
            // Only creates the pair; addPlusControls places it. CausesValidation is false, so the
            // click skips validation.
            ImageButton button = new ImageButton { ID = id, ImageUrl = imageUrl, ToolTip = text, CausesValidation = false };
            Label label = new Label { ID = "Lbl" + id, Text = text };
            return new Control[] { button, label };
        }

        /// <summary>
        /// Egy jelölőnégyzet a gombsor elejére (a lap a visszakapott négyzetet olvassa).
        /// </summary>
        public CheckBox CheckBoxAddfirst(string id, string text, bool isChecked, bool autoPostBack)
        {
            CheckBox box = new CheckBox { ID = id, Text = text, Checked = isChecked, AutoPostBack = autoPostBack };
            // Put first in the extra-controls panel and not listed in plusControls, so state
            // changes do not touch its visibility.
            PanelButtonpluss_one.Controls.AddAt(0, box);
            return box;
        }

        /// <summary>
        /// A vezérlők a cél mellé kerülnek: ha a cél a gombsor egy gombja, a gombsorba, és annak látszását
        /// követik; a szűrő vezérlő gombjai közé; panelbe; más cél (rács, kiterjesztő) elé. kezdeti: a kezdő
        /// látszás, plusfelt: további feltétel.
        /// </summary>
        public void addPlusControls(Control[] controls, Control target = null, bool kezdeti = false, bool plusfelt = true)
        {
            // No target, or a target inside the button bar, means the bar's extra panel.
            bool onButtons = target == null || target.Parent == PanelBTN;
            foreach (Control c in controls)
            {
                // Controls that already have a parent keep their place, and only their visibility
                // is set.
                if (c.Parent == null)
                {
                    if (onButtons) PanelButtonpluss_one.Controls.Add(c);
                    else if (target is SzukitoControl) target.FindControl("SzukitoGombok").Controls.Add(c);
                    else if (target is Panel || target is PlaceHolder || target.Parent == null) target.Controls.Add(c);
                    else target.Parent.Controls.AddAt(target.Parent.Controls.IndexOf(target), c);
                }
                // The start visibility needs both kezdeti and plusfelt.
                c.Visible = kezdeti && plusfelt;
            }
            // The target is kept only for bar placement. Controls placed elsewhere are never
            // synced unless addplusControlsOnState ties them to a state.
            plusControls.Add(new plusControl { mycontrols = controls, target = onButtons ? target : null, kezdeti = kezdeti, plusfelt = plusfelt });
        }

        public void controlsVisible(Control[] controls, bool visible)
        {
            foreach (Control c in controls) c.Visible = visible;
        }

        public void controlsVisible(Control[] controls, Control target)
        {
            controlsVisible(controls, target.Visible);
        }

        public void addplusControlsOnState(Control[] controls, int state, bool visible = true)
        {
            // Matched by the same array instance; a new array holding the same controls makes a
            // new entry.
            plusControl plus = plusControls.FirstOrDefault(p => p.mycontrols == controls);
            if (plus == null)
            {
                plus = new plusControl { mycontrols = controls, kezdeti = visible, plusfelt = true };
                plusControls.Add(plus);
            }
            plus.state = state;
            plus.kezdeti = visible;
        }

        /// <summary>A plusz vezérlők látszása: célgomb szerint, vagy az állapot szerint.</summary>
        private void syncPlusControls()
        {
            foreach (plusControl plus in plusControls)
            {
                bool? vis = null;
                // E.g. state STATE_EDIT with kezdeti true shows the controls only in edit state;
                // with kezdeti false it hides them there and shows them in every other state.
                if (plus.state >= 0) vis = plus.kezdeti == (getState() == plus.state);
                else if (plus.target != null) vis = plus.target.Visible && plus.plusfelt;
                // Entries with neither a state nor a target are left as they are.
                if (vis.HasValue) controlsVisible(plus.mycontrols, vis.Value);
            }
        }

        public void OnplussVis(object sender, EventArgs e)
        {
            syncPlusControls();
        }

        public void addEventVisiblePluss(EventHandler selectPlus = null, ImageClickEventHandler buttonPlus = null)
        {
            if (GVLEszarmazott != null)
            {
                // Attached after the Page_Init handlers, so it runs once the button's action has
                // already changed the state.
                GVLEszarmazott.SelectedIndexChanged += OnplussVis;
                if (selectPlus != null) GVLEszarmazott.SelectedIndexChanged += selectPlus;
            }
            // The don't-close buttons are not included.
            foreach (ImageButton b in new[] { ImageButtonMaster_NewButton, ImageButtonMaster_PostButton, ImageButtonMaster_EditButton,
                ImageButtonMaster_DeleteButton, ImageButtonMaster_CancelButton, ImageButtonMaster_BackButton })
            {
                b.Click += OnplussVis;
                if (buttonPlus != null) b.Click += buttonPlus;
            }
        }

        public void addEventVisibleOnState()
        {
            addEventVisiblePluss();
            // Also syncs after the grid's edit button, which RowEditing turns into a selection.
            if (GVLEszarmazott != null) GVLEszarmazott.RowEditing += OnplussVis;
        }

        /// <summary>
        /// A gombsor, a rács és a lapozás eseményei után is lefut a megadott kezelő (pl. színezés).
        /// </summary>
        public void addToAllEvents(ImageClickEventHandler buttons, GridViewSortEventHandler sorting, EventHandler grid)
        {
            foreach (ImageButton b in new[] { ImageButtonMaster_NewButton, ImageButtonMaster_PostButton, ImageButtonMaster_PostDontCloseButton,
                ImageButtonMaster_EditButton, ImageButtonMaster_EditDontCloseButton, ImageButtonMaster_DeleteButton, ImageButtonMaster_CancelButton, ImageButtonMaster_BackButton })
            {
                if (buttons != null) b.Click += buttons;
            }
            // Without a grid only the buttons get the handler.
            if (GVLEszarmazott == null) return;
            if (sorting != null) GVLEszarmazott.Sorting += sorting;
            if (grid != null)
            {
                GVLEszarmazott.SelectedIndexChanged += grid;
                GVLEszarmazott.PageIndexChanged += grid;
                // DataBound also fires after refresh, so the handler runs after each rebind too.
                GVLEszarmazott.DataBound += grid;
            }
        }

        /// <summary>
        /// Egy böngésző/törlő gombos vezérlő: a kattintásra a kezelő fut (delete: a törlő gombon), és a
        /// gombjai csak új és szerkesztő állapotban használhatók.
        /// </summary>
        public void addEventToControl(Control control, ImageClickEventHandler handler = null, bool delete = false)
        {
            string id = delete ? "ImageButtonDelete" : "ImageButtonBrowse";
            // The control itself when it is an image button, else its first nested button with the
            // browse or delete ID.
            ImageButton button = control as ImageButton ?? allControls(control).OfType<ImageButton>().FirstOrDefault(b => b.ID == id);
            if (button != null && handler != null) button.Click += handler;
            // Registered even when no button or handler was found, so its buttons still follow the
            // state.
            registerEventControl(control);
        }

        public void addEventToControl(UserControl control, EventHandler handler, bool delete = false)
        {
            // The plain EventHandler is wrapped to run on an image button click.
            addEventToControl(control, handler == null ? null : new ImageClickEventHandler((s, e) => handler(s, e)), delete);
        }

        private void registerEventControl(Control control)
        {
            // Each control is registered once. It is enabled right away for the current state, so
            // a control added in edit state is usable at once.
            if (eventControls.Contains(control)) return;
            eventControls.Add(control);
            setControlEnabled(control, getState() != STATE_BROWSE);
        }

        private static IEnumerable<Control> allControls(Control root)
        {
            // Depth-first: each control comes before its children.
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control inner in allControls(c)) yield return inner;
            }
        }

        private static void setControlEnabled(Control control, bool enabled)
        {
            // Both the control itself and every nested image button are switched.
            if (control is ImageButton) ((ImageButton)control).Enabled = enabled;
            foreach (ImageButton c in allControls(control).OfType<ImageButton>())
            {
                c.Enabled = enabled;
            }
        }
        #endregion
    }
}
