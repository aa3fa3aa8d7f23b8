using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.Fuggvenyek;
using static Fuggvenyek.Control_Functions;
using Szukites = kozszolgalati.pages.UserControls.SzukitoControl;

namespace kozszolgalati.pages
{
    public partial class MasterAndDetail : System.Web.UI.MasterPage
    {
        /// <summary>
        /// A fejlécadatot tartalmazó rekordban a ID érték akkor frissülhet, ha nincs új rekord felvitel mód
        /// </summary>
        private bool MasterUpdateHandler = true;
        /// <summary>
        /// Holds the key of the selected master row and is kept equal to the key textbox's text.
        /// </summary>
        private String DetailFKID = "";
        /// <summary>
        /// A fejlécadatot tartalmazó rekordban a select esemény akkor frissülhet, ha nincs új rekord felvitel mód
        /// </summary>
        private bool MasterRowEditHandler = true;
        /// <summary>
        /// These flags start as true, and nothing in this class sets them back to true once a
        /// disable method has cleared them.
        /// </summary>
        private bool DetailRowSelectHandler = true;
        private bool DetailRowCancelHandler = true;
        private bool DetailDeleteHandler = true;
        private bool DetailUpdateHandler = true;
        private bool DetailPostHandler = true;
        private bool DetailNewHandler = true;

        /// <summary>
        /// The states are consecutive values from 0 to 7. setVisibilities compares them for
        /// equality, and any other value changes nothing.
        /// </summary>
        public static readonly int STATE_BROWSE = 0;
        public static readonly int STATE_MASTER = 1;
        public static readonly int STATE_DETAIL = STATE_MASTER + 1;
        public static readonly int STATE_SELECT = STATE_DETAIL + 1;
        public static readonly int STATE_MASTER_FIND = STATE_SELECT + 1;
        public static readonly int STATE_MASTER_EDIT = STATE_MASTER_FIND + 1;
        public static readonly int STATE_MASTER_NONE = STATE_MASTER_EDIT + 1;
        public static readonly int STATE_MASTER_UNDO = STATE_MASTER_NONE + 1;

        /// <summary>
        /// Beállítja a magasságot oldalrészenként %%
        /// </summary>
        public void SetControlMax(System.Web.UI.WebControls.Panel PanelMain, Szukites SzukitoControlMaster, AjaxControlToolkit.TabContainer TabContainerMaster)
        {
            // This master page must be nested in a WebIKSZ master, otherwise the cast throws
            // InvalidCastException.
            WebIKSZ baseMaster = (WebIKSZ)Master;
            baseMaster.SetControlMax(PanelMain, SzukitoControlMaster, TabContainerMaster);
        }
        private WebIKSZ MyMasterPage;
        private TextBoxDB DetailFKControl;
        public String User;
        /// <summary>
        /// detail oldal adatait tartalmazó tábla kapcsolati mezőjének a neve
        /// </summary>
        private String DetailFKField;
        public String DetailFkID
        {
            get
            {
                return DetailFKID;
            }
            set
            {
                // The setter writes both the field and the textbox, so DetailFKControl must be set
                // beforehand or a NullReferenceException is thrown.
                DetailFKID = DetailFKControl.Text = value;
            }
        }

        public WebIKSZ MasterPage { get { return MyMasterPage; }  }
        public System.Web.UI.WebControls.Panel PanelMaster { 
            get { return PanelBTN; } 
            set { PanelBTN = value; } }
        /// <summary>
        /// detail oldalon az adatok szűrési kritériumait tartalmazó vezérlők változatlanul hagyása
        /// </summary>
        public bool PermissionHandler
        {
            get
            {
                return ((WebIKSZ)Master).PermissionHandler;
            }
            set
            {
                ((WebIKSZ)Master).PermissionHandler = value;
            }
        }
        public void DisableMasterUpdateHandler()
        {
            this.MasterUpdateHandler = false;
        }

        public void addPlusControls(System.Web.UI.Control[] controls, System.Web.UI.Control target, bool kezdeti = false, bool plusfelt = true)
        {
            // The same extra controls are registered on both the master and the detail control.
            this.GridMasterControl.addPlusControls(controls, target, kezdeti, plusfelt);
            this.GridDetailControl.addPlusControls(controls, target, kezdeti, plusfelt);
        }
        public void addEventVisiblePluss()
        {
            this.GridMasterControl.addEventVisiblePluss(null, null);
            // Editing a master row also triggers the master control's OnplussVis handler.
            this.GridMasterControl.getGridView().RowEditing += GridMasterControl.OnplussVis;
            this.GridDetailControl.addEventVisiblePluss(null, null);
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Metódus feltölti a MasterControl GridView tartalmát, az eseményekhez hozzárendeli a MasterAndDetail-ben lévő eseményeket
        /// </summary>
        /// <param name="GVLEszarmazott">Master GridView-ja</param>
        /// <param name="MyTabContainer_Leszarmazott">Master TabContainere</param>
        /// <param name="AdatPanel">Felviteli panel</param>
        /// <param name="TBName">Master tábla neve</param>
        /// <param name="PK_field">Master tábla elsődleges kulcs mezőjének a neve</param>
        /// <param name="SDSLEszarmazott">Master form SqlDataSource objektuma</param>
        /// <param name="IssPostBack">Page.IsPostBack</param>
        /// <param name="returnButton">Vissza gomb előszűrésbe</param>
        public void InitLeszarmazottMasterDataSzukito(System.Web.UI.WebControls.GridView GVLEszarmazott, Szukites szukitocontrol, TabContainer MyTabContainer_Leszarmazott, Panel AdatPanel, String TBName,
           String PK_field, SqlDataSource SDSLEszarmazott, bool IssPostBack, ImageButton returnButton = null)
        {
            // The parent master page is resolved once and reused by later calls.
            if (MyMasterPage == null) MyMasterPage = (WebIKSZ)Master;
            string whereFixId = ServerVariables.Store.getLocalParams<string>(Page, "WhereFix", WebIKSZ.getModulIDStat().ToString());
            // In modal mode with a stored fixed ID, the master list is restricted to that single
            // record.
            if (Page.Request.Params["MODAL"] == "1" && whereFixId != null)
            {
                SqlCommand command = new SqlCommand(SDSLEszarmazott.SelectCommand, new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()));
                // whereFixId is inserted as is, so it must be a valid literal for the primary key
                // column, such as a number. The command object only holds the text and is never
                // executed here.
                command.CommandText = Szukites.addWhereSqlCommand(command.CommandText, PK_field + "=" + whereFixId);
                SDSLEszarmazott.SelectCommand = command.CommandText;
            }
            MyMasterPage.initLeszarmazottData(false);
            GridMasterControl.setMasterAndDetail(true);

            GridMasterControl.initLeszarmazottData(GVLEszarmazott, MyTabContainer_Leszarmazott, AdatPanel, TBName, PK_field, SDSLEszarmazott, IssPostBack, MyMasterPage, null,  szukitocontrol, returnButton);
            // The MasterControl's own row-edit handling is switched off, so only
            // RowEditingMasterAndDetail reacts to RowEditing.
            GridMasterControl.disableRowEditHandler();
            GVLEszarmazott.RowEditing += RowEditingMasterAndDetail;
            GridMasterControl.getNewButton().Click += MasterNewButtonClick;
            GridMasterControl.getCancelButton().Click += MasterCancelButtonClick;
            // The back button is handled exactly like cancel.
            GridMasterControl.getBackButton().Click += MasterCancelButtonClick;
            GridMasterControl.getPostButton().Click += MasterPostButtonClick;
            // Edit and delete also end in MasterPostButtonClick, so after saving or deleting the
            // page returns to browse on success.
            GridMasterControl.getEditButton().Click += MasterPostButtonClick;
            GridMasterControl.getDeleteButton().Click += MasterDeleteButtonClick;
            // Handlers run in subscription order, so a delete first clears the master selection
            // and then applies the post logic.
            GridMasterControl.getDeleteButton().Click += MasterPostButtonClick;
            GVLEszarmazott.SelectedIndexChanged += MasterSelectedIndexChanged;
            GVLEszarmazott.PageIndexChanging += MasterChangePageEvent;
            if (szukitocontrol != null && szukitocontrol.Visible)
            {
                szukitocontrol.ButtonFind.Click += DetailVisibleFalse;
                szukitocontrol.ButtonFindDelete.Click += ButtonSzukitCancel;
            }
        }
        /// <summary>
        /// Metódus feltölti a DetailControl GridView tartalmát, az eseményekhez hozzárendeli a MasterAndDetail-ben lévő eseményeket
        /// </summary>
        /// <param name="GVLEszarmazott">Detail GridView-ja</param>
        /// <param name="MyTabContainer_Leszarmazott">Detail TabContainere</param>
        /// <param name="AdatPanel">Felviteli panel</param>
        /// <param name="TBName">Detail tábla neve</param>
        /// <param name="PK_field">Detail tábla elsődleges kulcs mezőjének a neve</param>
        /// <param name="SDSLEszarmazott">Detail form SqlDataSource objektuma</param>
        /// <param name="IssPostBack">Page.IsPostBack</param>
        /// <param name="DetailFKControl">A Master és a detail kapcsolati mezője</param>
        /// <param name="DetailFKField">Detail tábla kapcsolati mezőjének neve</param>
        /// <param name="returnButton">Vissza gomb előszűrésbe</param>
        public void InitLeszarmazottDetailDataSzukito(System.Web.UI.WebControls.GridView GVLEszarmazott, Szukites szukitocontrol, TabContainer MyTabContainer_Leszarmazott, Panel AdatPanel, String TBName,
           String PK_field, SqlDataSource SDSLEszarmazott, bool IssPostBack, TextBoxDB DetailFKControl, String DetailFKField,  ImageButton returnButton = null)
        {
            if (MyMasterPage == null) MyMasterPage = (WebIKSZ)Master;
            int pg = GVLEszarmazott.PageIndex;
            // An empty textbox leaves DetailFKID empty, because setDetailFKControl overwrites it
            // only with a non-empty value.
            DetailFKID = DetailFKControl.Text;
            setDetailFKControl(DetailFKControl, DetailFKField);
            if (Page.Request.Params["MODAL"] == "1")
            {
                // In modal mode the current tab container stored in Session is also saved as the
                // master's tab container.
                if (Session[MasterControl.SESSION_TABCONTAINER] != null) {
                    Session[MasterControl.SESSION_TABCONTAINER_MASTER] = (TabContainer)Session[MasterControl.SESSION_TABCONTAINER];                
                }

            }
            GridDetailControl.setMasterAndDetail(false);
            GVLEszarmazott.Sorting += sort;
            GridDetailControl.initLeszarmazottData(GVLEszarmazott, MyTabContainer_Leszarmazott, AdatPanel, TBName, PK_field, SDSLEszarmazott, IssPostBack, MyMasterPage, null, szukitocontrol, returnButton);
            GridDetailControl.setValidationGroup("InsDetailData");
            // The control's own new-record handling is switched off, so a new detail record goes
            // through DetailNewClick, which keeps the master key.
            GridDetailControl.disableNewHandler();
            GridDetailControl.getNewButton().Click += DetailNewButtonClick;
            GridDetailControl.getPostButton().Click += DetailPostButtonClick;
            GridDetailControl.getEditButton().Click += DetailPostUpdateClick;
            GridDetailControl.getBackButton().Click += DetailCancelButtonClick;
            GridDetailControl.getCancelButton().Click += DetailCancelButtonClick;
            if (GridDetailControl.getReturnButton() != null)
            {
                GridDetailControl.getReturnButton().Click += DetailCancelButtonClick;
            }
            GridDetailControl.getDeleteButton().Click += DetailPostDeleteClick;
            GVLEszarmazott.SelectedIndexChanged += DetailSelectedIndexChanged;
            GVLEszarmazott.PageIndexChanging += DetailChangePageEvent;
            // The browse layout is set only on first load. On postbacks the visibility restored
            // from view state is kept.
            if (!IssPostBack)
            {
                setVisibilities(STATE_BROWSE);
            }
            string whereFixId = ServerVariables.Store.getLocalParams<string>(Page, "WhereFix", WebIKSZ.getModulIDStat().ToString());
            // In modal mode the master list has been restricted to the fixed record, so row 0 is
            // selected automatically and its details are loaded.
            if (Page.Request.Params["MODAL"] == "1" && whereFixId != null && GridMasterControl.GVLEszarmazott.Visible)
            {
                RowEditingMasterAndDetail(0);
            }
            
            if (GridMasterControl != null)
            {
                // The details are loaded only when a master key is already known.
                if (DetailFKControl != null && DetailFKControl.Text.Length > 0)
                {
                    refreshDetail(szukitocontrol, true);
                }
            }
        }
        private void refreshDetail(Szukites szukitocontrol, bool reChargePageIndex)
        {
            string szukites = "";
            var ctrlname = GetPostBackControlId(Page);

            // The narrowing conditions from the narrowing control are left out when the postback
            // came from the find or find-delete image buttons.
            if (szukitocontrol != null && 
                    !(new string[] { "ImageButtonFind", "ImageButtonFindDelete" }).Contains(ctrlname))
            {
                szukites = Szukites.Szukites_Where_Create3(szukitocontrol.Page, GridDetailControl.getTBName(), szukitocontrol.ID, GridMasterControl.isModal());
            }
            // The narrowing text is appended directly after the key condition, so it must be empty
            // or start with its own connector, as in "FK=N'5' AND ...".
            refreshDetail(addCondition(GridDetailControl, $"{DetailFKField}={SqlLiteral(DetailFKControl.Text)}{szukites}"), reChargePageIndex);
        }
        /// <summary>
        /// A Master form-ot kezelő MasterControl vezérlő
        /// </summary>
        /// <returns>MasterControl</returns>
        public MasterControl getGridMasterControl()
        {
            return GridMasterControl;
        }
        /// <summary>
        /// Detail form-ot kezelő MasterControl vezérlő
        /// </summary>
        /// <returns>MasterControl</returns>
        public MasterControl getGridDetailControl()
        {
            return GridDetailControl;
        }
        /// <summary>
        /// Master oldal objektum
        /// </summary>
        /// <returns>WebIKSZ</returns>
        public WebIKSZ getMyMasterPage()
        {
            return MyMasterPage;
        }
        /// <summary>
        /// WebIKSZ objektum beállítása a Master oldalon
        /// </summary>
        public void setMyMasterPage()
        {
           if (MyMasterPage == null) MyMasterPage = (WebIKSZ)Master;
        }
        /// <summary>
        /// DetailFKControl beállítása
        /// </summary>
        /// <param name="DetailFKControl">A Master és a detail kapcsolati mezője</param>
        /// <param name="DetailFKField">Detail tábla kapcsolati mezőjének neve</param>
        public void setDetailFKControl(TextBoxDB DetailFKControl, String DetailFKField)
        {
            // An empty textbox does not clear an already stored key.
            if (DetailFKControl.Text.Length > 0)
            {
                DetailFKID = DetailFKControl.Text;
            }
            this.DetailFKControl = DetailFKControl;
            // A null field name keeps the previously set field name.
            if (DetailFKField != null)
            {
                this.DetailFKField = DetailFKField;
            }
        }
        /// <summary>
        /// WebIKSZ-en defináltált üzenetező lekérdezése
        /// </summary>
        /// <returns>Üzenet szöveg</returns>
        public String getLBLMessage()
        {
            return MyMasterPage.getLBLMessage().Text;
        }
        /// <summary>
        /// DetailFKField lekérdezése
        /// </summary>
        /// <returns>Detail tábla kapcsolati mezőjének neve</returns>
        public String getDetailFKField()
        {
            return DetailFKField;
        }
        /// <summary>
        /// Master oldal üzenetező objektum lekérdezése
        /// </summary>
        /// <returns>MessageControl-MesssageControlMasertcontrol</returns>
        public MessageControl getMessageControlMaster()
        {
            return MessageControlMasertcontrol;
        }
        /// <summary>
        /// Detail oldal üzenetező objektum lekérdezése
        /// </summary>
        /// <returns>MessageControl-MesssageControlDetailcontrol</returns>
        public MessageControl getMessageControlDetail()
        {
            return MessageControlDetailcontrol;
        }
        /// <summary>
        /// Detail rekord sorszámának lekérdezése
        /// </summary>
        /// <returns>TextBox-TextBoxSavePage</returns>
        public System.Web.UI.WebControls.TextBox getTextBoxSavePage()
        {
            return TextBoxSavePage;
        }
        /// <summary>
        /// A GVLEszarmazott (Master) select esemény figyelésének tiltása
        /// </summary>
        public void disableRowEditHandler()
        {
            this.MasterRowEditHandler = false;
        }
        /// <summary>
        /// A GVLEszarmazott (Master) select esemény figyelésének a lekérdezése
        /// </summary>
        /// <returns>Logikai érték</returns>
        public bool getRowEditHandler()
        {
            return MasterRowEditHandler;
        }
        /// <summary>
        /// A a Detail oldal törlés esemény visszavonása
        /// </summary>
        public void disableDetailDeleteHandler()
        {
            this.DetailDeleteHandler = false;
        }
        /// <summary>
        /// A GVLEszarmazott (Detail) select esemény figyelésének tiltása
        /// </summary>
        public void disableRowSelectHandler()
        {
            this.DetailRowSelectHandler = false;

        }
        /// <summary>
        /// A GVLEszarmazott (Detail) select esemény figyelésének a lekérdezése
        /// </summary>
        /// <returns>Logikai érték</returns>
        public bool getRowSelectHandler()
        {
            return DetailRowSelectHandler;
        }
        /// <summary>
        /// A Detail oldal szerkesztésből való kilépés esemény visszavonása
        /// </summary>
        public void disableCancelHandler()
        {
            this.DetailRowCancelHandler = false;
        }
        /// <summary>
        /// A Detail oldal szerkesztésből való kilépés esemény esemény figyelése?
        /// </summary>
        /// <returns></returns>
        public bool getCancelHandler()
        {
            return DetailRowCancelHandler;
        }
        /// <summary>
        /// Detail oldal adatainak szerkeztése esemény visszavonása
        /// </summary>
        public void disableUpdateHandler()
        {
            this.DetailUpdateHandler = false;
        }
        /// <summary>
        /// Detail oldalon rekord feltöltésének esemény visszavonása
        /// </summary>
        public void disablePostHandler()
        {
            this.DetailPostHandler = false;
        }
        /// <summary>
        /// Detail oldalon rekord feltöltésének esemény visszavonása
        /// </summary>
        public void disableNewHandler()
        {
            this.DetailNewHandler = false;
        }
        #region Detail metodusok
        /// <summary>
        /// Detail rekordsor kiválasztása esemény indítása
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void DetailSelectedIndexChanged(Object sender, EventArgs e)
        {
            // The textbox is restored from the stored master key before selection handling, so the
            // master filter in selectedIndexChangedDetail uses the master's key.
            DetailFKControl.Text = DetailFKID;
            if (this.DetailRowSelectHandler)
            {
                selectedIndexChangedDetail();
            }
        }
        /// <summary>
        /// Detail rekordsor kiválasztása esemény indítása
        /// </summary>
        /// <param name="condition">opcionális szűrési feltetelek</param>
        public void selectedIndexChangedDetail(string condition = null)
        {
            // The master is narrowed to the parent row only while the detail control is in edit
            // state.
            if (GridDetailControl.getState() == MasterControl.STATE_EDIT)
            {
                // The master page index is saved before the master list is narrowed to the single
                // parent record.
                TextBoxSavePage.Text = GridMasterControl.GVLEszarmazott.PageIndex.ToString();
                masterSzures(condition);
                setVisibilities(STATE_DETAIL);
            }
        }
        /// <summary>
        /// A Detail-on üzemelő Cancel gomb esemény indítása
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void DetailCancelButtonClick(Object sender, EventArgs e)
        {
            if (this.DetailRowCancelHandler)
            {
                DetailCancelAndPostRefresh("1=1", null, null, true, true);
            }
        }
        /// <summary>
        /// A Detail-on üzemelő APSTUpdate gomb esemény indítsa esemény indítása
        /// </summary>
        /// <param name="sender">Objecte</param>
        /// <param name="e">EventArgs</param>
        protected void DetailPostUpdateClick(object sender, EventArgs e)
        {
            if (this.DetailUpdateHandler)
            {
                DetailUpdateClick();
            }
        }
        /// <summary>
        /// A Detail-on üzemelő APSTUpdate gomb esemény indítsa esemény indítása
        /// </summary>
        /// <param name="basic_condition">alapértelmezett szűrési kritérium</param>
        /// <param name="master_selectedid">Master oldal selectelt rekordjának az azonosítója, melyre szűrni kell a Detail táblát</param>
        /// <param name="condition">opcionális szűrési feltetelek</param>
        public void DetailUpdateClick(string basic_condition = "1=1", string master_selectedid = null, string condition = null)
        {
            // If validation fails, or the control is in neither browse state nor update-enabled,
            // only the master list is narrowed to the current parent and the detail form stays
            // open.
            if (Page.IsValid && (GridDetailControl.getState() == MasterControl.STATE_BROWSE || GridDetailControl.getEditHandler()))
            {
                DetailCancelAndPostRefresh(basic_condition, master_selectedid, condition, true, true);
            }
            else
            {
                masterSzures(condition);
            }
        }
        /// <summary>
        /// A Detail-on üzemelő Post gomb esemény figyelése
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void DetailPostButtonClick(object sender, EventArgs e)
        {
            if (this.DetailPostHandler)
            {
                DetailPostClick();
            }
        }
        /// <summary>
        /// A Detail-on üzemelő Post gomb esemény indítsa esemény indítása
        /// </summary>
        /// <param name="basic_condition">alapértelmezett szűrési kritérium</param>
        /// <param name="master_selectedid">Master oldal selectelt rekordjának az azonosítója, melyre szűrni kell a Detail táblát</param>
        /// <param name="condition">opcionális szűrési feltetelek</param>
        public void DetailPostClick(string basic_condition = "1=1", string master_selectedid = null, string condition = null)
        {
            // Same rule as for update, but gated by the new-record handler.
            if (Page.IsValid && (GridDetailControl.getState() == MasterControl.STATE_BROWSE || GridDetailControl.getNewHandler()))
            {
                DetailCancelAndPostRefresh(basic_condition, master_selectedid, condition, true, true);
            }
            else
            {
                masterSzures(condition);
            }
        }
        /// <summary>
        /// A Detail-on üzemelő APSTDelete gomb indítsa esemény indítása
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void DetailPostDeleteClick(object sender, EventArgs e)
        {
            if (this.DetailDeleteHandler)
            {
                DetailDeleteClick();
            }
        }
        /// <summary>
        /// A Detail-on üzemelő APSTDelete gomb esemény indítsa esemény indítása
        /// </summary>
        /// <param name="basic_condition">alapértelmezett szűrési kritérium</param>
        /// <param name="master_selectedid">Master oldal selectelt rekordjának az azonosítója, melyre szűrni kell a Detail táblát</param>
        /// <param name="condition">opcionális szűrési feltetelek</param>
        public void DetailDeleteClick(string basic_condition = "1=1", string master_selectedid = null, string condition = null)
        {
            // Delete is not gated by page validation.
            if (GridDetailControl.getState() == MasterControl.STATE_BROWSE || GridDetailControl.getDeleteHandler())
            {
                // After a delete the detail page index is not restored.
                DetailCancelAndPostRefresh(basic_condition, master_selectedid, condition, true, false);
            }
            else
            {
                masterSzures(condition);
            }
        }
        /// <summary>
        /// A Detail táblát leszűri a Master oldalon selectelt aznosítóval
        /// </summary>
        /// <param name="basic_condition">alapértelmezett szűrési kritérium</param>
        /// <param name="master_selectedid">Master oldal selectelt rekordjának az azonosítója, melyre szűrni kell a Detail táblát</param>
        /// <param name="condition">opcionális szűrési feltetelek</param>
        public void DetailCancelAndPostRefresh(string basic_condition = "1=1", string master_selectedid = null, string condition = null, bool refreshdeatil = true, bool reChargePageIndex = false)
        {
            string szukites = "";
            if (GridMasterControl.MyPanel_Leszarmazott != null)
            {
                szukites = Szukites.Szukites_Where_Create2(GridMasterControl.MyPanel_Leszarmazott);
            } else if(GridMasterControl.szukito != null)
            {
                szukites = GridMasterControl.szukito.Szukites_Where_Create2();
            }
            GridMasterControl.changeVisibleToCommandField(true);
            GridMasterControl.refresh(GridMasterControl.addCondition(basic_condition, true));
            // The saved master page index is reapplied after the refresh. It is only ever written
            // from an int, so the parse succeeds.
            if (TextBoxSavePage.Text.Length > 0)
            {
                GridMasterControl.GVLEszarmazott.PageIndex = int.Parse(TextBoxSavePage.Text);
            }
            // Without an explicit ID, the master row that owns the current details, taken from the
            // key textbox, is reselected.
            GridMasterControl.setSelectedID(master_selectedid ?? DetailFKControl.Text, false);
            GridMasterControl.GVLEszarmazott.DataBind();
            var selv = GridMasterControl.GVLEszarmazott.SelectedValue;
            // If the reselected master row is not the detail's parent, the master list is narrowed
            // to the parent by key.
            if (selv != null && selv.ToString() != DetailFKControl.Text)
            {
                masterSzures(condition);
            }
            // With no master rows left, the selection is cleared, the details are unbound and the
            // master reloads with its original SQL. The details are not refreshed.
            if (GridMasterControl.GVLEszarmazott.Rows.Count == 0)
            {
                clearMaster();
                setVisibilities(STATE_BROWSE);
            }
            else if (refreshdeatil)
            {
                setVisibilities(STATE_BROWSE);
                refreshDetail(addCondition(GridDetailControl, DetailFKField + "=" + SqlLiteral(DetailFKControl.Text)), reChargePageIndex);
                // The cast holds only while the SqlDataSource is in DataSet mode. In DataReader
                // mode Select returns a data reader and the cast fails.
                GridDetailControl.DVLEszarmazott = (DataView)GridDetailControl.getSDSLEszarmazott().Select(new DataSourceSelectArguments());
            }
        }
        /// <summary>
        /// Detail-n hozzáadja a megfelelő eseményt a visszaadott objektumhoz
        /// </summary>
        /// <param name="update">Adatfelviteli gomb esemény-update esemény</param>
        /// <param name="uj">Új rekord felvitele gomb esemény- insert esemény</param>
        /// <param name="del">Rekord törlése gomb esemény- delete esemény</param>
        /// <param name="sel">Rekord kiválasztása gomb esemény- select esemény</param>
        public void addPostEvent(bool update = true, bool uj = true, bool del = true, bool sel = true)
        {
            if (uj)
            {
                GridDetailControl.getPostButton().Click += DetailPostButtonClick;
            }
            if (update)
            {
                GridDetailControl.getEditButton().Click += DetailPostUpdateClick;
            }
            if (del)
            {
                GridDetailControl.getDeleteButton().Click += DetailPostDeleteClick;
            }
            if (sel)
            {
                GridDetailControl.GVLEszarmazott.SelectedIndexChanged += DetailSelectedIndexChanged;
            }
        }
        /// <summary>
        /// Detai-n a Master lekérdezésének a módosítása, majd a Detail oldalnak a visszadobása
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void DetailNewButtonClick(object sender, EventArgs e)
        {
            if (this.DetailNewHandler)
            {
                DetailNewClick();
            }
        }
        /// <summary>
        /// Detai-n a Master lekérdezésének a módosítása, majd a Detail oldalnak a visszadobása
        /// </summary>
        /// <param name="condition">opcionális szűrési feltetelek</param>
        public void DetailNewClick(string condition = null)
        {
            // The master page index is saved here so that DetailCancelAndPostRefresh can return
            // the master grid to this page.
            TextBoxSavePage.Text = GridMasterControl.GVLEszarmazott.PageIndex.ToString();
            // The key is saved before New() and written back after it, so the new detail record
            // stays linked to the current master row whatever New() does to the form.
            String detailfkiddetailnew = DetailFKControl.Text;
            GridDetailControl.New();
            DetailFKControl.Text = detailfkiddetailnew;
            masterSzures(condition);
            setVisibilities(STATE_DETAIL);
        }
        /// <summary>
        /// Detai-n a Detail GridView PageIndexChanging eseményének a lezálása majd detail oldal visszatöltése a Master oldalon a DetailFKField-ben lévő értékre
        /// </summary>
        private void DetailChangePageEvent(Object sender, GridViewPageEventArgs e)
        {
            // Paging the detail grid keeps the details visible.
            setVisibilities(STATE_SELECT);
        }
        /// <summary>
        /// Sort esemény megvalsítása a Detail-on
        /// </summary>
        private void sort(Object sender, GridViewSortEventArgs e)
        {
            refreshDetail(addCondition(GridDetailControl, DetailFKField + "=" + SqlLiteral(DetailFKControl.Text)), false);
        }
        /// <summary>
        /// Master lekérdezésének a módosítása a DetailFKControl tartalmára
        /// </summary>
        public void masterSzures(string condition = null)
        {
            // Without an explicit condition, the master list is narrowed to the row whose primary
            // key equals the current key textbox.
            GridMasterControl.refresh(GridMasterControl.addCondition(condition ?? GridMasterControl.getPK_field() + "=" + SqlLiteral(DetailFKControl.Text), true));
        }
        #endregion Detail metodusok
        #region Master Metodusok
        /// <summary>
        /// Master oldal GridView RowEditing eseményének lezálása és meghívja a konkrét eseményt
        /// </summary>
        private void RowEditingMasterAndDetail(Object sender, GridViewEditEventArgs e)
        {
            // When the handler is disabled the event is not cancelled, so the GridView's normal
            // row editing goes ahead.
            if (!MasterRowEditHandler)
            {
                return;
            }
            // Cancelling stops the GridView from entering inline edit mode. The edit click is used
            // only to select the master row and load its details.
            e.Cancel = true;
            RowEditingMasterAndDetail(e.NewEditIndex);
        }
        /// <summary>
        /// Master oldal GridView RowEditing eseménye
        /// </summary>
        public void RowEditingMasterAndDetail(int index)
        {
            // The key textbox is only known after InitLeszarmazottDetailDataSzukito or
            // setDetailFKControl has run. Until then the selection is ignored and no state
            // changes.
            if (DetailFKControl == null)
            {
                return;
            }
            setVisibilities(STATE_SELECT);
            GridMasterControl.GVLEszarmazott.SelectedIndex = index;

            // "0" is used when there is no selected row or its key is empty.
            String SelectedValue = "0";
            var selv = GridMasterControl.GVLEszarmazott.SelectedValue;
            if (selv != null)
            {
                if (selv.ToString().Length > 0)
                {
                    SelectedValue = GridMasterControl.GVLEszarmazott.SelectedValue.ToString();
                }
            }
            GridMasterControl.setSelectedID(SelectedValue, false);
            String Selid = GridMasterControl.getSelectedID();
            DetailFKControl.Text = Selid;
            // Selid is inserted as is and not through SqlLiteral, so it must already be a valid
            // SQL literal for the key column.
            refreshDetail(addCondition(GridDetailControl, DetailFKField + "=" + Selid), false);
            GridDetailControl.DVLEszarmazott = (DataView)GridDetailControl.getSDSLEszarmazott().Select(new DataSourceSelectArguments());
            MyMasterPage.clearMessage();
        }
        /// <summary>
        /// Master oldal-en indított új rekord felvitel eseményének az elkapása
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void MasterNewButtonClick(object sender, EventArgs e)
        {
            setVisibilities(STATE_MASTER);
            // -1 marks that no existing master row is selected while a new master record is
            // entered.
            GridMasterControl.setSelectedID("-1", true);
        }

        protected void MasterCancelButtonClick(object sender, EventArgs e)
        {
            setVisibilities(STATE_BROWSE);
        }
        /// <summary>
        /// Master oldal kijelölési eseményének elkapása után átvált a STATE_MASTER állapotba
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void MasterSelectedIndexChanged(object sender, EventArgs e)
        {
            setVisibilities(STATE_MASTER);
        }
        /// <summary>
        /// Master oldalon a Post gomb eseményének indítása esemény indítása
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void MasterPostButtonClick(object sender, EventArgs e)
        {
            if (this.MasterUpdateHandler)
            {
                MasterPostButtonClick();
            }
        }
        /// <summary>
        /// Master oldalon a Post gomb eseményének indítása esemény indítása
        /// </summary>
        public void MasterPostButtonClick()
        {
            // The master returns to browse state only when there is no message or the message is
            // one of the success texts. Any other message keeps the current panels.
            String message = getLBLMessage();
            if (getLBLMessage().Length == 0 || (new String[] { Fuggvenyek.Constants.SIKERES_Torles, Fuggvenyek.Constants.SIKERES_MENTES}).Contains(getLBLMessage()))
            {
                setVisibilities(STATE_BROWSE);
            }
        }
        /// <summary>
        /// Master oldalon a Delete gomb eseményének indítása esemény indítása
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        protected void MasterDeleteButtonClick(object sender, EventArgs e)
        {
            clearMaster();
        }
        /// <summary>
        /// Master oldal GridView alaphelyzetbe történő beállítsa eseménye
        /// </summary>
        private void clearMaster()
        {
            // The master selection is reset to -1, the detail grid is unbound and the master
            // reloads with its original SQL, dropping any added condition.
            GridMasterControl.setSelectedID("-1", false);
            GridDetailControl.GVLEszarmazott.DataSourceID = "";
            GridDetailControl.GVLEszarmazott.DataSource = null;
            GridMasterControl.refresh(GridMasterControl.getOrigSQL());
        }
        /// <summary>
        /// A Master GridView jelenlegi lapozási helyzetének a beállításának a lezálása
        /// </summary>
        protected void MasterChangePageEvent(object sender, GridViewPageEventArgs e)
        {
            // Paging the master grid returns to browse state.
            setVisibilities(STATE_BROWSE);
        }
        #endregion Master Metodusok
        #region Help Metodusok
        /// <summary>
        /// Master oldalon leendő szűrési feltétel hozzáadása
        /// </summary>
        /// <param name="Condition">>Szűrési feltételek</param>
        /// <returns>Query string vagy null</returns>
        public String addCondition(MasterControl mc, String Condition)
        {
            // The select command is reset to the original SQL first, so repeated calls replace the
            // previous condition instead of stacking onto it.
            mc.SDSLEszarmazott.SelectCommand = mc.getOrigSQL();
            // The original select must contain a "[column] IS NULL" placeholder. Every occurrence
            // is rewritten to "IS NOT NULL AND " plus the condition, for example "WHERE [X] IS
            // NULL" becomes "WHERE [X] IS NOT NULL AND FK=N'5'". Without the placeholder the
            // condition is silently dropped and the unfiltered query is returned.
            String SelectSQL = mc.SDSLEszarmazott.SelectCommand.Replace("] IS NULL", "] IS NOT NULL AND " + Condition);
            return SelectSQL;
        }
        /// <summary>
        /// Érték SQL szöveg literállá alakítása
        /// </summary>
        private static string SqlLiteral(string value)
        {
            // Single quotes are doubled and the value is wrapped as a Unicode string literal, so
            // "a'b" becomes N'a''b'. A null value becomes N''.
            return "N'" + (value ?? "").Replace("'", "''") + "'";
        }
        /// <summary>
        /// Detail oldal alaphelyzetbe állítása
        /// </summary>
        /// <param name="DetailSelectSQL">Query string vagy null</param>
        public void refreshDetail(String DetailSelectSQL, bool reChargePageIndex)
        {
            // The detail page index is captured before rebinding, because DataBind may change it.
            int pg = GridDetailControl.GVLEszarmazott.PageIndex;
            // DataSourceID is cleared before DataSource is assigned, because a GridView throws
            // when both are set.
            GridDetailControl.GVLEszarmazott.DataSourceID = "";
            GridDetailControl.GVLEszarmazott.DataSource = null;
            GridDetailControl.SDSLEszarmazott.SelectCommand = DetailSelectSQL;
            GridDetailControl.SDSLEszarmazott.DataBind();
            GridDetailControl.GVLEszarmazott.DataSource = GridDetailControl.SDSLEszarmazott;
            GridDetailControl.GVLEszarmazott.DataBind();
            // Any exception from reapplying the old page index is swallowed, so the grid stays on
            // whatever page DataBind produced.
            try
            {
                if (reChargePageIndex)
                {
                    GridDetailControl.GVLEszarmazott.PageIndex = pg;
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Panelek láthatóságának a beállítása az aktuális STATE-nek megfelelően
        /// </summary>
        /// <param name="state">int</param>
        public void setVisibilities(int state)
        {
            if (state == STATE_BROWSE)
            {
                GridMasterControl.Visible = true;
                setPanelVisible(GridMasterControl, true);
                // A negative selected ID, -1, is the "no master row selected" marker, which hides
                // the details.
                if (GridMasterControl.getSelectedIDInt32() >= 0)
                {
                    GridDetailControl.Visible = true;
                    setPanelVisible(GridDetailControl, true);
                    GridDetailControl.GVLEszarmazott.Visible = true;
                }
                else
                {
                    GridDetailControl.Visible = false;
                    setPanelVisible(GridDetailControl, false);
                    GridDetailControl.GVLEszarmazott.Visible = false;
                }
            }
            else if (state == STATE_MASTER)
            {
                GridDetailControl.Visible = false;
                setPanelVisible(GridDetailControl, false);
                GridDetailControl.GVLEszarmazott.Visible = false;
            }
            else if (state == STATE_DETAIL)
            {
                GridMasterControl.Visible = false;
                setPanelVisible(GridMasterControl, false);
                // The master command field hidden here is shown again by
                // DetailCancelAndPostRefresh and the parameterless DetailVisibleFalse.
                GridMasterControl.changeVisibleToCommandField(false);
            }
            else if (state == STATE_SELECT)
            {
                GridDetailControl.Visible = true;
                setPanelVisible(GridDetailControl, true);
                GridDetailControl.GVLEszarmazott.Visible = true;
            }
            else if (state == STATE_MASTER_FIND)
            {
                GridDetailControl.Visible = false;
                setPanelVisible(GridDetailControl, false);
                GridDetailControl.GVLEszarmazott.Visible = false;
            }
            else if (state == STATE_MASTER_EDIT)
            {
                // Only the panel and the grid are hidden here. GridMasterControl.Visible itself is
                // left unchanged.
                setPanelVisible(GridMasterControl, false);
                GridMasterControl.GVLEszarmazott.Visible = false;
            }
            else if (state == STATE_MASTER_NONE)
            {
                GridMasterControl.Visible = false;
                setPanelVisible(GridMasterControl, false);
                GridMasterControl.GVLEszarmazott.Visible = false;
                GridDetailControl.Visible = false;
                setPanelVisible(GridDetailControl, false);
                GridDetailControl.GVLEszarmazott.Visible = false;
            }
            else if (state == STATE_MASTER_UNDO)
            {
                GridMasterControl.Visible = true;
                setPanelVisible(GridMasterControl, true);
                GridMasterControl.GVLEszarmazott.Visible = true;
                GridDetailControl.Visible = false;
                setPanelVisible(GridDetailControl, false);
                GridDetailControl.GVLEszarmazott.Visible = false;
            }
        }
        private void setPanelVisible(MasterControl mcontrol, bool vis) { 
                // The panel takes precedence. The narrowing control's panels are switched only
                // when there is no panel.
                if (mcontrol.MyPanel_Leszarmazott != null) {
                mcontrol.MyPanel_Leszarmazott.Visible = vis;
            }else if (mcontrol.szukito != null) {
                
                mcontrol.szukito.PanelSzukitomezok.Visible = mcontrol.szukito.PanelSzukitoGombok.Visible = vis;
            }
        }
        /// <summary>
        /// Master detail oldal szűrési panelnek az elrejtése
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        public void DetailVisibleFalse(object sender, EventArgs e)
        {
            // Unlike the parameterless overload, this one leaves the master list unrefreshed and
            // moves to the find state, hiding the details.
            GridMasterControl.setSelectedID("-1", true);
            setVisibilities(STATE_MASTER_FIND);
        }

        /// <summary>
        /// Master detail oldal szűrési panelnek az elrejtése
        /// </summary>
        public void DetailVisibleFalse()
        {
            // This overload returns to browse and reloads the master with the no-op condition
            // "1=1".
            GridMasterControl.setSelectedID("-1", true);
            setVisibilities(STATE_BROWSE);
            GridMasterControl.changeVisibleToCommandField(true);
            GridMasterControl.refresh(GridMasterControl.addCondition("1=1", false));
        }


        /// <summary>
        /// Master detail oldal szűrési panelnek az elrejtése
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        public void ButtonSzukitCancel(object sender, EventArgs e)
        {
            // The handler first hides the details and then reloads the master list with the no-op
            // condition "1=1".
            DetailVisibleFalse(sender, e);
            GridMasterControl.refresh(GridMasterControl.addCondition("1=1", false));
        }
        /// <summary>
        /// Master oldal szűrési panelnek az elrejtése
        /// </summary>
        public void MasterVisibleFalse()
        {
            // The two states are applied one after the other. The detail is hidden first, then the
            // master's panel and grid.
            setVisibilities(STATE_MASTER_FIND);
            setVisibilities(STATE_MASTER_EDIT);
        }

        public void MasterSzukitoTextClear(object sender, EventArgs e)
        {
        }
        #endregion Help metodusok
        /// <summary>
        /// User session-ben eltárolt MODUID értékének lekérdezése
        /// </summary>
        /// <returns></returns>
        public int getModulID()
        {
            // The Session value must be a numeric string, and a missing value yields -1. Any other
            // object type throws InvalidCastException, and non-numeric text throws
            // FormatException.
            return int.Parse((string)(Session[KSZH_Future.SESSION_MODULID] ?? "-1"));
        }
    }
}
