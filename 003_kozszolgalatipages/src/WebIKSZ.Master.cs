/*
 * Serves as the inner master page for the service pages, nested inside a KSZH_Future master that
 * it reaches through MyMaster. Per-user data (user code, names, substitute, menu XML and a
 * page-to-menu lookup table) lives in a DefaultMasterData object kept in Session under
 * DEFAULT_MASTER_DATA and cached in the defaultmasterdata field; most getters read the field and
 * fall back to Session when it is still null. Content pages call initLeszarmazottData or
 * InitLeszarmazottDataSzukito, which load or build that object and then run setMenuXml. setMenuXml
 * fetches the menu from the database once per session, indexes it by lowercased page file name,
 * and sets the page title and caption. The rest resolves connection strings from the current
 * registration, maps the current page to its menu entry, and writes messages and exception details
 * to LBLMessage.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using BelneDex;
using System.IO;
using System.Data.SqlClient;
using System.Diagnostics;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.Common.common_pages;
using Fuggvenyek;
using DefaultMasterData = kozszolgalati.pages.Szoc.WinIKSZ.DefaultMasterData;
using MenuData = kozszolgalati.pages.Szoc.WinIKSZ.MenuData;

namespace kozszolgalati.pages
{
    /// <summary>
    /// Implements InterfaceMaster, so content pages can reach these helpers without knowing the
    /// concrete master type.
    /// </summary>
    public class WebIKSZ : System.Web.UI.MasterPage, InterfaceMaster
    {
        /// <summary>
        /// Session key for the shared DefaultMasterData; the instance getters, the static getters
        /// and setMenu, setHelyettes and setUser(String) all use this same key.
        /// </summary>
        public readonly static string DEFAULT_MASTER_DATA = "DEFAULT_MASTER_DATA";
        public readonly static string SESSION_MASTERSORTING = "MasterSorting";
        public readonly static string SESSION_POSTEDNEWID = "SESSION_POSTEDNEWID";
        public readonly static string SESSION_FORCE_REFRESH = "SESSION_FORCE_REFRESH"; 
                /// <summary>
                /// SQL keyword fragments for building query text; W_AND carries its own surrounding
                /// spaces so it can be placed directly between two conditions, and W_BL is a CR LF
                /// line break.
                /// </summary>
                public readonly static string W_BL = "\r\n";
        public readonly static string W_SELECT = "SELECT";
        public readonly static string W_WHERE = "WHERE";
        public readonly static string W_FROM = "FROM";
        public readonly static string W_AND = " and ";

        // ikon-ok
        public readonly static string Img_Edit = "~/images_elemek/KSZH_EDIT_NEW_24_24.png";
        public readonly static string Img_Select = "~/images_elemek/KSZH_SELECT_24_24.png";
        public readonly static string Img_Select_28 = "~/images_elemek/KSZH_SELECT_28_28.png";
        public readonly static string Img_Find2 = "~/images_elemek/KSZH_SEARCH_24_24.png";
        public readonly static string Img_Cancel = "~/images_elemek/KSZH_CANCEL_24_24.png";
        public readonly static string Img_Cancel_POPUP = "~/images_elemek/KSZH_CANCEL_36_36.png";
        public readonly static string Img_Cancel_POPUP2 = "~/images_elemek/KSZH_CANCEL_28_28.png";
        public readonly static string Img_New = "~/images_elemek/KSZH_NEW_28_28.png";
        public readonly static string Img_Save = "~/images_elemek/KSZH_SAVE_28_28.png";
        public readonly static string Img_Save_36 = "~/images_elemek/KSZH_SAVE_36_36.png";
        public readonly static string Img_Erase = "~/images_elemek/KSZH_ERASE_28_28.png";
        public readonly static string Img_OK_POPUP = "~/images_elemek/KSZH_POPUP_OK_36_36.png";
        public readonly static string Img_OK_POPUP2 = "~/images_elemek/KSZH_POPUP_OK_28_28.png";
        public readonly static string Img_Find = "~/images_elemek/KSZH_BROWSE_36_36.png";
        public readonly static string IMG_FIND_GRAY = "~/images_elemek/KSZH_BROWSE_COLORLESS_36_36.png";  
        public readonly static string Img_CALC = "~/images_elemek/KSZH_CALC_36_36.png";
        public readonly static string Img_CALC_GRAY = "~/images_elemek/KSZH_CALC_COLORLESS_36_36.png";
        public readonly static string IMG_MOVE_LEFT_36 = "~/images_elemek/KSZH_MOVE_LEFT_36_36.png";
        public readonly static string IMG_MOVE_RIGHT_36 = "~/images_elemek/KSZH_MOVE_RIGHT_36_36.png";
        public readonly static string IMG_MOVE_RIGHT_24 = "~/images_elemek/KSZH_MOVE_RIGHT_24_24.png";
        public readonly static string IMG_MOVE_LEFT_24 = "~/images_elemek/KSZH_MOVE_LEFT_24_24.png";
        public readonly static string IMG_PRINTVIEW_36 = "~/images_elemek/KSZH_PRINTVIEW_36_36.png";
        public readonly static string IMG_PRINTVIEW_28 = "~/images_elemek/KSZH_PRINTVIEW_28_28.png";
        public readonly static string IMG_PRINT_36 = "~/images_elemek/KSZH_PRINT_36_36.png";
        public readonly static string IMG_PRINT_28 = "~/images_elemek/KSZH_PRINT_28_28.png";
        public readonly static string Img_Select_none_chk = "~/images_elemek/KSZH_SELECT_CLEAR_28_28.png"; 
        public readonly static string IMG_CLOSE_28 = "~/images_elemek/KSZH_MOVE_LEFT_28_28.png";

        /// <summary>
        /// Caption and tooltip texts that go with the icons above; they are shown to users as
        /// written.
        /// </summary>
        public readonly static string Img_Cancel2_text = "Mégse";
        public readonly static string Img_New_TEXT = "Új elem felvitele";
        public readonly static string Img_Save_TEXT = "Elem mentése";
        public readonly static string Img_Erase_TEXT = "Elem törlése";

        public readonly static string Img_Find3 = "~/images_elemek/STR_ADVANCED_SEARCH_24.gif"; 
              
        public readonly static string Img_PayBack = "~/images_elemek/STR_PAYBACK_28.gif";
        public readonly static string Img_Select_chk_TEXT = "Összes elem kijelölése";
        public readonly static string Img_Select_none_chk_TEXT = "Összes kijelölés törlése";
        public readonly static string Img_Iratminta = "~/images_elemek/KSZH_PRINT_28_28.png";
        public readonly static string Img_Iratminta_Save = "~/images_elemek/KSZH_SAVE_28_28.png";
              
        /// <summary>
        /// Edit-state codes 0 to 3 shared by the pages that use this master.
        /// </summary>
        public readonly static int STATE_BROWSE = 0;
        public readonly static int STATE_NEW = 1;
        public readonly static int STATE_EDIT = 2;
        public readonly static int STATE_EXIT_POPUP = 3;

        protected System.Web.UI.WebControls.ContentPlaceHolder HeadContent;
        protected System.Web.UI.WebControls.Panel MenuPanel;
        protected System.Web.UI.WebControls.Menu Menu1;
        protected System.Web.UI.WebControls.XmlDataSource XmlDataSourceMenu;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Button ButtonClickElnyelo;
        protected System.Web.UI.WebControls.Panel PanelMain;
        protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderWinIKSZ;
        protected System.Web.UI.WebControls.Label LBLMessage;
        protected MessageControl MessageControlGridMasertcontrol;
        protected MasterControl GridMasterControl;

        Controls_Muveletek CM = new Controls_Muveletek();
        /// <summary>
        /// DBF supplies DEV_GetXML, which setMenuXml uses to load the menu XML.
        /// </summary>
        DataBase_Func DBF = new DataBase_Func();
        /// <summary>
        /// Request-local cache of the session DefaultMasterData; it is null until setUser,
        /// initLeszarmazottData or getElementFromHashTable fills it.
        /// </summary>
        DefaultMasterData defaultmasterdata = null;

        
        /// <summary>
        /// A direct cast, so it throws InvalidCastException if this master is nested in anything
        /// other than a KSZH_Future.
        /// </summary>
        public KSZH_Future MyMaster
        {
            get { return (KSZH_Future)this.Master; }
        }

        public System.Web.UI.Page MyPage {
            get { return this.Page; }
        }

        bool MasterPermHandler = false;
        public bool PermissionHandler {
            get { return this.MasterPermHandler; }
            set { this.MasterPermHandler= value; }
        }

        public System.Web.UI.UpdatePanel MyUpdatePanel
        {
            get { return UpdatePanel1;  }
            set { this.UpdatePanel1 = value; }
        }

        /// <summary>
        /// Compares the module ID parsed from Session (see getModulID) with 15; a missing module ID
        /// gives -1 and so false.
        /// </summary>
        public bool IsPenzugy { get { return this.getModulID() == 15; } }

        public System.Web.UI.WebControls.Label getLBLMessage()
        {
            return this.LBLMessage;
        }

        public void clearMessage()
        {
            this.LBLMessage.Text = "";
            this.LBLMessage.Visible = false;
        }

        /// <summary>
        /// With plus the new text is appended after the existing text and a &lt;br/&gt;, otherwise
        /// it replaces it; for example Text "A" with ("B", true) gives "A&lt;br/&gt;B". The label
        /// is made visible in both cases.
        /// </summary>
        public void setLBLMessage(String LBLMessage, bool plus = false)
        {
            this.LBLMessage.Text = String.Format("{1}{0}", LBLMessage, (plus ? (this.LBLMessage.Text + "<br/>") : String.Empty));
            this.LBLMessage.Visible = true;
        }

        public String getUpdater()
        {
            // Produces "<user full name> - <registration full name>".
            return String.Format("{0} - {1}", this.getUserFullName(), kozszolgalati.pages.reg.Reg.getCurrentReg(this.Page).getFullNev()); 
        }

        String fixtagID = null;
        public String getFixtagID()
        {
            return fixtagID;
        }

        public void setFixtagID(String fixtagID)
        {
            this.fixtagID = fixtagID;
        }

        /// <summary>
        /// Looks up the logged-in membership user and copies code, full name, case-handler ID and
        /// admin flag from its admin record into defaultmasterdata. It does not write Session
        /// itself; on the initLeszarmazottData path the object reaches Session through setMenu in
        /// setMenuXml.
        /// </summary>
        void setUser()
        {
            MembershipUser mu = UserAdatok.getUser(this.Page, null, true);
            if (mu != null)
            {
                if (this.defaultmasterdata == null) this.defaultmasterdata = new DefaultMasterData();
                UserAdatok ua = new UserAdatok();
                UserAdatok.UserData ud = ua.getAdmUser(mu.UserName);
                this.defaultmasterdata.User_code = ud.UserCode.ToString();
                this.defaultmasterdata.User_full_name = ud.UserFullName;
                this.defaultmasterdata.UgyintezoID = ud.UgyintezoID;
                this.defaultmasterdata.SetAdmin(this.Page);
                this.defaultmasterdata.User = mu;
            }
            else //session lejárata esetén
            {
                // Response.Redirect with its default endResponse ends the current request here, so
                // nothing after setUser runs for this request.
                this.Response.Redirect("~/Default.aspx");
            }
        }

        public string UserName {
            get {
            
                // Reads the cached field first; with no field and no session data the
                // null-conditional yields null instead of throwing.
                return this.defaultmasterdata == null ?  (this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.User.UserName
                    :  this.defaultmasterdata.User.UserName;
            }
        }

        /// <summary>
        /// Unlike the parameterless overload, this stores the object in Session at once, with the
        /// given code and a fixed full-name text.
        /// </summary>
        public void setUser(String user_code)
        {
            if (this.defaultmasterdata == null) this.defaultmasterdata = new DefaultMasterData();
            this.defaultmasterdata.User_code = user_code;
            this.defaultmasterdata.User_full_name = "Helyettesítő";
            this.Session[DEFAULT_MASTER_DATA] = defaultmasterdata;
        }

        /// <summary>
        /// Requires the user data to be loaded already; without it the user is sent back to
        /// Default.aspx. The code defaults to -1, which is also what getHelyettesCode returns when
        /// nothing is stored.
        /// </summary>
        public void setHelyettes(String helyettes_name, int helyettes_code = -1)
        {
            if (this.defaultmasterdata == null)
            {
                this.Response.Redirect("~/Default.aspx");
                return;
            }

            this.defaultmasterdata.Helyettes_name = helyettes_name;
            this.defaultmasterdata.Helyettes_code = helyettes_code;

            this.Session[DEFAULT_MASTER_DATA] = defaultmasterdata;
        }

        /// <summary>
        /// Caches the menu XML and lookup table in Session, so setMenuXml can skip the database on
        /// later requests while the session lasts.
        /// </summary>
        public void setMenu(String menu_user, Hashtable menu_hash)
        {
            if (this.defaultmasterdata == null)
            {
                this.Response.Redirect("~/Default.aspx");
                return;
            }

            this.defaultmasterdata.Menu_user = menu_user;
            this.defaultmasterdata.Menu_hash = menu_hash;

            this.Session[DEFAULT_MASTER_DATA] = defaultmasterdata;
        }

        public String getUser()
        {
             return this.defaultmasterdata == null ? (this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.User_code :
                     this.defaultmasterdata.User_code;
                     
        }

        public bool IsAdmin {
                get {
                // Comparing with "== true" turns a missing session object (null) into false.
                return this.defaultmasterdata == null ? ((this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.IsAdmin == true) :
                        this.defaultmasterdata.IsAdmin;
            }
        }

        public string TextAdmin {
            get { 
                return this.defaultmasterdata == null ? (this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.Admin :
                        this.defaultmasterdata.Admin;
            }
        }

        /// <summary>
        /// Static variants read the given page's Session directly and ignore any instance cache;
        /// they return null when nothing is stored.
        /// </summary>
        public static String getUserStatic(System.Web.UI.Page page)
        {
            var x = (page.Session[DEFAULT_MASTER_DATA] as DefaultMasterData);
            return x?.User_code;

        }


        public String getUserFullName()
        {
            return this.defaultmasterdata == null ? ((this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.User_full_name) :
                    this.defaultmasterdata.User_full_name;
        }

        public static String getUserFullNameStatic(System.Web.UI.Page page)
        {
            return (page.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.User_full_name;
        }

        /// <summary>
        /// Selects the logged-in user's case-handler ID in a drop-down-like control, returning
        /// early when the ID is negative or missing (-1). The casts go through object because a
        /// generic TIP cannot be cast straight to a concrete control type. Exceptions raised while
        /// assigning are swallowed, so a value that is not among the items (DropDownList rejects
        /// such values) leaves the control as it was, and unsupported control types are ignored.
        /// </summary>
        public void setUgyintezo<TIP>(TIP Control)
        {
            int ugyintez = this.defaultmasterdata == null ? ((this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.UgyintezoID ?? -1) :
                    this.defaultmasterdata.UgyintezoID;

            if (ugyintez < 0) return;

            try
            {
                if (Control is DropDownList)
                    ((DropDownList)(object)Control).SelectedValue = ugyintez.ToString();
                else if (Control is DropDownListDB)
                    ((DropDownListDB)(object)Control).SelectedValue = ugyintez.ToString();
                else if (Control is InputDropDown)
                    ((InputDropDown)(object)Control).Value = ugyintez.ToString();
                else if (Control is InputDropDownSimple)
                    ((InputDropDownSimple)(object)Control).Value = ugyintez.ToString();
                else
                    return;
            }
            catch (Exception) { }

        }

        public int UgyintezoID
        {
            get
            {
                // A missing session object gives -1, which is then clamped to 0 below.
                int ugyintezo = this.defaultmasterdata == null ? ((this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.UgyintezoID ?? -1) :
                    this.defaultmasterdata.UgyintezoID;
                

                return ugyintezo < 0 ? 0 : ugyintezo;
            }

        }

        /// <summary>
        /// Uses SessionFunctions instead of a Page, so it can be called from code that has no page
        /// reference.
        /// </summary>
        public static String getUserStatic()
        {
            return (Fuggvenyek.SessionFunctions.getStaticSessionObjByID(DEFAULT_MASTER_DATA) as DefaultMasterData)?.User_code;
        }

        public String getHelyettesName()
        {
            return this.defaultmasterdata == null ? ((this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.Helyettes_name) :
                this.defaultmasterdata.Helyettes_name;
        }

        public int getHelyettesCode()
        {
            // Returns -1 when no user data exists, matching the default code in setHelyettes.
            return this.defaultmasterdata == null ? ((this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.Helyettes_code ?? -1) :
                this.defaultmasterdata.Helyettes_code;
        }

        public static String getHelyettesNameStatic()
        {
            
            return (Fuggvenyek.SessionFunctions.getStaticSessionObjByID(DEFAULT_MASTER_DATA) as DefaultMasterData)?.Helyettes_name;
        }

        public static int getHelyettesCodeStatic()
        {
            return (Fuggvenyek.SessionFunctions.getStaticSessionObjByID(DEFAULT_MASTER_DATA) as DefaultMasterData)?.Helyettes_code ?? -1;
        }

        /// <summary>
        /// Returns "" instead of null when there is no session data; setMenuXml uses IsNullOrEmpty,
        /// so either value makes it rebuild the menu.
        /// </summary>
        public String getUserMenu()
        {
            if (this.defaultmasterdata != null) return this.defaultmasterdata.Menu_user;
            DefaultMasterData sessionData = this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData;
            return sessionData == null ? "" : sessionData.Menu_user;
        }

        public Hashtable getMenuHash()
        {
            return this.defaultmasterdata == null ? (this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.Menu_hash : this.defaultmasterdata.Menu_hash;
        }

        public int getDBTipus()
        {
            // -1 means no user data is available.
            return defaultmasterdata == null ? (this.Session[DEFAULT_MASTER_DATA] as DefaultMasterData)?.getDBTipus() ?? -1 : 
                defaultmasterdata.getDBTipus();
        }

        public static int getDBTipusStatic()
        {
            return (Fuggvenyek.SessionFunctions.getStaticSessionObjByID(DEFAULT_MASTER_DATA) as DefaultMasterData)?.getDBTipus() ?? -1;
        }

        /// <summary>
        /// Maps the current page to its menu entry's Jog_code, or null when the page is not in the
        /// menu. In a modal popup (MODAL=1) the file name is taken with GetUrlFileName(false) and
        /// matched by substring, returning the first matching key in the table's enumeration order;
        /// otherwise the lookup needs an exact key.
        /// </summary>
        public String getActualTag()
        {
            bool isModalPopup = this.Page.Request.Params.Get("MODAL") == "1";
            String keyFileName = PageAndBrowserFunctions.GetUrlFileName(!isModalPopup).ToLower();
            Object o = this.getElementFromHashTable("/" + keyFileName, isModalPopup);

            if (o != null)
                return ((MenuData)o).getJog_code();
            return null;
        }
        /// <summary>
        /// Always uses an exact key, with no special handling for modal popups.
        /// </summary>
        public String getActualMenuId()
        {
            String keyFileName = PageAndBrowserFunctions.GetUrlFileName(true).ToLower();
            Object o = this.getElementFromHashTable("/" + keyFileName, false);

            if (o != null)
                return ((MenuData)o).getMenuID();
            return null;
        }

        public Label ErrorMessage {
            get { return this.LBLMessage; }
            set { this.LBLMessage = value; }
        }

        /// <summary>
        /// Shows an error on LBLMessage. The stack trace is split on two localized location markers
        /// and rebuilt with those markers alternating and &lt;br/&gt; between entries; empty pieces
        /// are skipped without toggling. A trace that contains neither marker splits into one
        /// element, and the raw trace is used.
        /// </summary>
        public void SetExceptionLabel(Exception ex, String message = null)
        {
            String messages = "";
            String[] split = ex.StackTrace.Split(new string[] { "a következő helyen:", "hely:" }, StringSplitOptions.None);
            if (split != null && split.Length > 1)
            {
                bool next = true;
                foreach (string item in split)
                {
                    
                    if (String.IsNullOrEmpty(item.Trim())) continue;

                    messages += (next ? "a következő helyen: " : "hely:") +   "<br/>" + item + "<br/>";
                    next = !next;
                }
            }
            else
                messages = ex.StackTrace;

            // Only admins get the exception message, formatted trace and MessageOriginal in green
            // below the message; everyone else sees just the message.
            String extradetail = IsAdmin ? String.Format("</br><font style='color:Green;font-size: small;font-family: Trebuchet MS;'>{1}</br><hr/></br>{2}</br><hr/></br>{3}</font>", Environment.NewLine, ex.Message, messages, ex.MessageOriginal()) : "";


            // Without a caller message a fixed generic error text is used; plus is false, so any
            // earlier label text is replaced.
            this.setLBLMessage(String.Format("{0}{1}", message ?? "A művelet közben hiba történt!", extradetail), false);
        }

        /// <summary>
        /// The module ID is stored in Session as a string; when it is missing the result is -1, and
        /// a non-numeric value makes Int32.Parse throw a FormatException.
        /// </summary>
        public int getModulID()
        {
            String modulId = (String)this.Session[KSZH_Future.SESSION_MODULID];
            return Int32.Parse(modulId ?? "-1");
        }

        public static int getModulIDStat()
        {
            String modulId = Fuggvenyek.SessionFunctions.getStaticSessionByID(KSZH_Future.SESSION_MODULID);
            return Int32.Parse(modulId ?? "-1");
        }

        /// <summary>
        /// Returns 2^(moduleID-1): module 1 gives 1 and module 3 gives 4. A missing module (-1)
        /// gives 2^-2 = 0.25, which rounds to 0.
        /// </summary>
        public static int GetModulBit()
        {
            return Convert.ToInt32(Math.Round(Math.Pow(2, (getModulIDStat() - 1) * 1)));
        }

        public MasterControl getMasterControl()
        {
            return this.GridMasterControl;
        }

        public Menu getMenu()
        {
            return Menu1;
        }

        public Panel getMenuPanel()
        {
            return MenuPanel;
        }

        /// <summary>
        /// Removes every top-level menu item. It walks from the last index down so removing an item
        /// does not shift the ones still to be visited.
        /// </summary>
        public void setMenuPanelVisible()
        {
            for (int i = Menu1.Items.Count - 1; i >= 0; i--)
            {
                Menu1.Items.Remove(Menu1.Items[i]);
            }
        }

        public MessageControl getMessageControl()
        {
            return this.MessageControlGridMasertcontrol;
        }

        /// <summary>
        /// Accepts only a string or a long. A boxed int is not a long, so passing an int literal
        /// throws instead of comparing.
        /// </summary>
        public static bool IsIratkezelo<TIP>(TIP modul_code)
        {
            if (modul_code is string && ((String)(object)modul_code).Equals("524288"))
            {
                return true;
            }
            else if (modul_code is long && ((long)(object)modul_code == 524288L))
            {
                return true;
            }
            else
            {
                if (!(modul_code is string) && !(modul_code is long))
                    throw new Exception("Csak string vagy Int64 típusra");

                return false;
            }
        }

        /// <summary>
        /// Passes the current user's full name to the outer master together with the given
        /// controls.
        /// </summary>
        public void SetControlMax(System.Web.UI.WebControls.Panel PanelMain, SzukitoControl SzukitoControlMaster, AjaxControlToolkit.TabContainer TabContainerMaster)
        {
            this.MyMaster.SetControlMax(this.getUserFullName(), PanelMain, SzukitoControlMaster, TabContainerMaster);
        }

        /// <summary>
        /// Copies the server exception message to the ScriptManager so a failing partial postback
        /// shows it on the client; Page_Load attaches this handler.
        /// </summary>
        protected void ScriptManager1_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {
            ((ScriptManager)this.MyMaster.MyToolkitScriptManager).AsyncPostBackErrorMessage = e.Exception.Message;
        }

        /// <summary>
        /// Order matters: initLeszarmazottData first loads the user data and menu that the grid
        /// control and admin check rely on, then the grid is set up, and session info is shown only
        /// to admins.
        /// </summary>
        public void InitLeszarmazottDataSzukito(GridView GVLEszarmazott, SzukitoControl szukitocontrol, AjaxControlToolkit.TabContainer MyTabContainer_Leszarmazott,
System.Web.UI.WebControls.Panel AdatPanel, string TBName, string PK_field, SqlDataSource SDSLEszarmazott, bool IssPostBack,
ImageButton returnButton = null)
        {
            this.initLeszarmazottData(true);

            GridMasterControl.initLeszarmazottData(GVLEszarmazott, MyTabContainer_Leszarmazott, AdatPanel, TBName, PK_field, SDSLEszarmazott, IssPostBack, this, null, szukitocontrol,
                returnButton);

            this.MyMaster.setSessionInfoVisible(this.IsAdmin);
        }

        /// <summary>
        /// Any MODAL parameter (not only "1", unlike Page_Load) hides the offered-browsers area.
        /// Reuses the session DefaultMasterData when it exists and otherwise builds it from the
        /// membership user before the menu is loaded.
        /// </summary>
        public void initLeszarmazottData(bool showButtons = true)
        {
            if (this.Page.Request.Params["MODAL"] != null)
            {
                this.MyMaster.OfferedBrowsersVisible = false;
            }

            this.Page.MaintainScrollPositionOnPostBack = true;

            Object o = this.Session[DEFAULT_MASTER_DATA];
            if (o != null)
                this.defaultmasterdata = (DefaultMasterData)o;
            else
                this.setSessionParameter();

            this.setMenuXml(false);
            if (!showButtons) this.GridMasterControl.showButtons(false);
        }

        private void setSessionParameter()
        {
           // setUser has to run first because it creates the defaultmasterdata object that
           // setDBTipus is then called on.
           this.setUser();
           this.defaultmasterdata.setDBTipus(); 
        }

       
        /// <summary>
        /// The error handler is attached on every request, postbacks included, because event
        /// subscriptions do not survive between requests.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            this.MyMaster.MyToolkitScriptManager.AsyncPostBackError += ScriptManager1_AsyncPostBackError;
            if (!IsPostBack)
            {
                try
                {
                    // On first load the menu is hidden in modal popups; any exception while
                    // reading the parameter is ignored and the menu keeps its current visibility.
                    Menu1.Visible = this.Page.Request.Params.Get("MODAL") != "1";
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// On the first load (or when alltime is set) and with no cached menu, loads the menu XML
        /// from the database and builds a table keyed by "/" plus the lowercased file name of each
        /// item's NavigateUrl, then stores both through setMenu. Otherwise the cached XML is bound.
        /// Either way it then sets the browser title and caption from the current page's entry.
        /// </summary>
        void setMenuXml(bool alltime = false)
        {
            if (alltime || !IsPostBack)
            {
                if (String.IsNullOrEmpty(this.getUserMenu()))
                {
                    int dbTipus = this.getDBTipus();
                    // The connection lives only while the XML is fetched and is disposed by the
                    // using block.
                    using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!conn.State.Equals(System.Data.ConnectionState.Open)) conn.Open();

                        this.XmlDataSourceMenu.Data = this.DBF.DEV_GetXML(conn, this.Page, 1, this.getUser(), "MenuIKSZ", ((KSZH_Future)this.Master).getModulID(),dbTipus);
                    }

                    Hashtable h = new Hashtable();
                    // Seed entry for the start page with an empty name, so its title becomes just
                    // the module name.
                    h.Add("/start.aspx", new MenuData("", "", ""));

                    XmlNodeList MenuItems = this.XmlDataSourceMenu.GetXmlDocument().GetElementsByTagName("MenuItem");

                    foreach (XmlNode item in MenuItems)
                    {
                        // Path.GetFileName keeps any query string, so a key can look like
                        // "/page.aspx?id=5".
                        string vs = "/" + Path.GetFileName(item.Attributes["NavigateUrl"].InnerText).ToLower();
                        // When the URL has more than one '?', each "?id=" becomes "&id="; for
                        // example "/a.aspx?x=1?id=5" becomes "/a.aspx?x=1&id=5". Only the
                        // lowercase form is matched, which is what remains after ToLower.
                        vs = vs.Split(new char[] { '?' }).Length > 2 ? vs.Replace("?id=", "&id=") : vs;
                        // Only entries pointing at .aspx pages go into the lookup table; group
                        // headers without a page are skipped. When two menu items point at the
                        // same page, the later item's data is kept.
                        if (vs.Contains(".aspx"))
                            h[vs.ToString()] = new MenuData(item.Attributes["Text"].InnerText, item.Attributes["Tag"].InnerText, item.Attributes["MenuID"].InnerText);
                    }
                    this.setMenu(this.XmlDataSourceMenu.Data, h);
                }
                else
                    this.XmlDataSourceMenu.Data = this.getUserMenu();
            }
            else
                this.XmlDataSourceMenu.Data = this.getUserMenu();

            // The title lookup always uses an exact key, even in modal popups.
            object o = this.getElementFromHashTable("/" + PageAndBrowserFunctions.GetUrlFileName(true).ToLower(), false);

            if (o != null)
            {
                string _Title = ((MenuData)o).getName();
                string lbName = "";
                // The separator is added only when the menu text is non-empty, so no dangling " -
                // " appears.
                if (_Title.ToString().Length > 0)
                    lbName = " - ";
                this.Page.Header.Title = this.getModulName(lbName) + _Title.ToString();

                // For module "M", menu text "T" and connected settlement "S" the caption is "M - T
                // [S]"; a missing settlement gives empty brackets.
                this.MyMaster.setCaption(String.Format("{0}{1}{2} [{3}]", this.getModulName(String.Empty), lbName, _Title.ToString(),
                    (this.Session[KSZH_Future.SESSION_CONNECTEDTELEPULES] ?? "").ToString()));
            }
        }

        /// <summary>
        /// Loads the session data into the field when needed, and sends the user back to
        /// Default.aspx when there is none. Returns null when no lookup table exists. In contain
        /// mode the first key containing the search text wins; otherwise the Hashtable indexer is
        /// used, which returns null for a missing key.
        /// </summary>
        Object getElementFromHashTable(string key, bool contain)
        {
            if (this.defaultmasterdata == null)
            {
                Object o1 = this.Session[DEFAULT_MASTER_DATA];
                if (o1 != null)
                    this.defaultmasterdata = (DefaultMasterData)o1;
                else
                {
                    this.Response.Redirect("~/Default.aspx");
                    return null;
                }
            }
          
            Object o = this.defaultmasterdata.Menu_hash;

            Hashtable h;
            if (o != null)
            {
                h = (Hashtable)o;
            }
            else
            {
                return null;
            }
            if (contain)
            {
                foreach (Object item in h.Keys)
                {
                    if (item.ToString().IndexOf(key) > -1)
                    {
                        return h[item.ToString()];
                    }
                }
            }
            else
            {
                return h[key];
            }

            return null;
        }

        /// <summary>
        /// The suffix is added only when a module name exists; with none the result is "" and the
        /// suffix is dropped as well.
        /// </summary>
        public string getModulName(string elv="")
        {
            Object o = this.Session[KSZH_Future.SESSION_MODUL_NAME];
            if (o != null)
                return o.ToString()+elv;
            else
                return "";
        }

        /// <summary>
        /// Hides the message label and the grid control's button panel.
        /// </summary>
        public void setBaseMode()
        {
            this.LBLMessage.Visible = false;
            this.GridMasterControl.getPanelBTN().Visible = false;
        }

        protected void Menu1_MenuItemClick(object sender, MenuEventArgs e)
        {
            // Uses the same extra-'?' rewrite as setMenuXml but for uppercase "?ID="; endResponse
            // false lets the current request finish instead of ending it.
            this.Response.Redirect(e.Item.Value.Split(new char[] { '?' }).Length > 2 ? e.Item.Value.Replace("?ID=", "&ID=") : e.Item.Value, false);
        }

        protected void Menu1_MenuItemDataBound(object sender, MenuEventArgs e)
        {

        }

        public bool isPtellUse()
        {
             // Only checks whether the session entry exists, not its value.
             return this.Session[KSZH_Future.SESSION_INTERFACEUSE] != null;
        }

        public static bool isPtellUseStatic(System.Web.UI.Page page)
        {
            return page.Session[KSZH_Future.SESSION_INTERFACEUSE] != null;
        }

        /// <summary>
        /// Returns the database name of the registration's main connection, found by name in the
        /// config. When no name is set, must=true parses the registration's connection value as a
        /// positional index into the configured connection strings, and must=false returns null.
        /// </summary>
        public string getMainDatabase(bool must=true)
        {
            string kapcsolat = kozszolgalati.pages.reg.Reg.getCurrentReg(this.Page).getMainConnection();
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            if (!String.IsNullOrEmpty(kapcsolat))
                csb.ConnectionString = ConfigurationManager.ConnectionStrings[kapcsolat].ConnectionString;
            else
            {
                if (must)
                {
                    string szervezetId = Reg.getCurrentReg(this.Page).getConnection();
                    csb.ConnectionString = ConfigurationManager.ConnectionStrings[Int32.Parse(szervezetId)].ConnectionString;
                }
                else
                    return null;
            }
            return csb.InitialCatalog;
        }

        /// <summary>
        /// Same resolution as getMainDatabase, but returns the whole connection string instead of
        /// only the catalog.
        /// </summary>
        public string getMainConnection(bool must = true)
        {
            string kapcsolat = kozszolgalati.pages.reg.Reg.getCurrentReg(this.Page).getMainConnection();
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            if (!String.IsNullOrEmpty(kapcsolat))
                csb.ConnectionString = ConfigurationManager.ConnectionStrings[kapcsolat].ConnectionString;
            else
            {
                if (must)
                {
                    string szervezetId = Reg.getCurrentReg(this.Page).getConnection();
                    csb.ConnectionString = ConfigurationManager.ConnectionStrings[Int32.Parse(szervezetId)].ConnectionString;
                }
                else
                    return null;
            }
            return csb.ConnectionString;
        }

        private SqlConnectionStringBuilder getJaras(bool must=true)
        {
            return getJaras(Page, must);

        }

        /// <summary>
        /// Resolves the registration's district connection the same way and returns the builder, so
        /// callers can take either the full string or the catalog; with must=false and no district
        /// connection it returns null.
        /// </summary>
        private static SqlConnectionStringBuilder getJaras(System.Web.UI.Page page, bool must = true)
        {
            
            string kapcsolat = reg.Reg.getCurrentReg(page).getJarasConnection();
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            if (!String.IsNullOrEmpty(kapcsolat))
                csb.ConnectionString = ConfigurationManager.ConnectionStrings[kapcsolat].ConnectionString;
            else
            {
                if (must)
                {
                    string szervezetId =reg.Reg.getCurrentReg(page).getConnection();
                    csb.ConnectionString = ConfigurationManager.ConnectionStrings[Int32.Parse(szervezetId)].ConnectionString;
                }
                else
                    return null;
            }
            return csb;
        }

        public string getJarasConnection(bool must = true)
        {
            // With must=false and no district connection, getJaras returns null and so does this
            // method.
            return getJaras(must)?.ConnectionString;
        }

        public static string getJarasConnection(System.Web.UI.Page page, bool must = true)
		{
            return getJaras(page, must)?.ConnectionString;
        }

        public string getJarasDatabase(bool must = true)
        {
            return getJaras(must)?.InitialCatalog;
        }

        /// <summary>
        /// Repeats getJaras's resolution for a given page but returns only the catalog name.
        /// </summary>
        public static string getJarasDatabaseStat(System.Web.UI.Page page, bool must = true)
		{
            string kapcsolat = reg.Reg.getCurrentReg(page).getJarasConnection();
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            if (!String.IsNullOrEmpty(kapcsolat))
                csb.ConnectionString = ConfigurationManager.ConnectionStrings[kapcsolat].ConnectionString;
            else
            {
                if (must)
                {
                    string szervezetId = reg.Reg.getCurrentReg(page).getConnection();
                    csb.ConnectionString = ConfigurationManager.ConnectionStrings[Int32.Parse(szervezetId)].ConnectionString;
                }
                else
                    return null;
            }
            return csb.InitialCatalog;
        }

        /// <summary>
        /// With no menuid the current page's menu ID is used, and help is shown only if that ID
        /// parses as an integer and Help.isHelp confirms it. Any exception along the way (null ID,
        /// non-numeric ID, failed check) leaves help hidden and clears the session help entry. A
        /// supplied menuid is stored and help shown without any check.
        /// </summary>
        public void setHelpUrl(string menuid, System.Web.UI.Page page)
        {
            if (menuid == null)
            {
                bool isHelp_new = false;
                String actId = null;
                try
                {
                    actId = this.getActualMenuId();
                    int.Parse(actId);
                    isHelp_new = Help.isHelp(this.Page, actId);
                }
                catch (Exception) { }

                if (isHelp_new && actId != null)
                {
                    this.Session[KSZH_Future.SESSION_HELP_URL] = actId.ToString();
                    ((KSZH_Future)this.Master).setHelpVisible(true);
                }
                else
                {
                    this.Session[KSZH_Future.SESSION_HELP_URL] = null;
                    ((KSZH_Future)this.Master).setHelpVisible(false); 
                }
            }
            else
            {
                this.Session[KSZH_Future.SESSION_HELP_URL] = menuid.ToString();
                ((KSZH_Future)this.Master).setHelpVisible(true);
            }
        }

        public int getSzervezetID()
        {
            // Going through ToString and Int32.Parse accepts whatever type getSzervezetID returns,
            // as long as its text is an integer.
            return Int32.Parse(reg.Reg.getCurrentReg(this.Page).getSzervezetID().ToString());                   
        }
    }
}
