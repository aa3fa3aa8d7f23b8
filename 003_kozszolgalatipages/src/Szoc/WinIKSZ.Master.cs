/*
 * Keeps the logged-in user's data for a group of pages and builds their menu. The data is a
 * DefaultMasterData object, cached in the defaultmasterdata field and stored in session under
 * DEFAULT_MASTER_DATA. Content pages call initBasePage, or initLeszarmazottData directly or
 * through InitLeszarmazottDataSzukito. These load or rebuild the user data, open a SQL connection
 * and run setMenuXml. On first load, setMenuXml builds the menu XML from the database and a hash
 * from lowercased page file name to MenuData, then sets the title and caption from the current
 * page's entry. Instance getters read the field first, then the session, then a default. Static
 * getters read only the session.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using kozszolgalati.Classes;
using kozszolgalati.pages;
using kozszolgalati.pages.Common.common_pages;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Configuration;
using Fuggvenyek;
using AjaxControlToolkit;
using System.Web.UI.HtmlControls;
using kozszolgalati.pages.reg;

namespace kozszolgalati.pages.Szoc
{
    public partial class WinIKSZ : MasterPage, InterfaceMaster
    {
        #region CONSTANTS
        /// <summary>
        /// Session key for the DefaultMasterData instance; every instance and static getter in the
        /// MASTER_DATA region reads this key.
        /// </summary>
        public static readonly string DEFAULT_MASTER_DATA = "DEFAULT_MASTER_DATA";
        public static readonly string SESSION_MASTERSORTING = "MasterSorting";
        public static readonly string SESSION_POSTEDNEWID = "SESSION_POSTEDNEWID";
        public static readonly string SESSION_FORCE_REFRESH = "SESSION_FORCE_REFRESH";
        /// <summary>
        /// Session key for the boolean flag that initBasePage writes for the KSZR module and the
        /// IsBerlemenyEllenorzes setter writes directly.
        /// </summary>
        public static readonly string SESSION_ISBERLEMENYELLENORZES = "SESSION_ISBERLEMENYELLENORZES";
        /// <summary>
        /// Line-break and SQL keyword fragments exposed as public constants for other code to use.
        /// </summary>
        public static readonly string W_BL = "\r\n";
        public static readonly string W_SELECT = "SELECT";
        public static readonly string W_WHERE = "WHERE";
        public static readonly string W_FROM = "FROM";
        public static readonly string W_AND = " and ";

        //mindig nagyitott képek
        public static readonly string Img_Edit = "~/images_elemek/KSZH_EDIT_NEW_24_24.png";
        /// <summary>
        /// App-relative image URLs for toolbar and popup buttons; the size suffix in each file name
        /// picks the icon size.
        /// </summary>
        public static readonly string Img_Select = "~/images_elemek/KSZH_SELECT_24_24.png";
        public static readonly string Img_Select_28 = "~/images_elemek/KSZH_SELECT_28_28.png";
        public static readonly string Img_Find2 = "~/images_elemek/KSZH_SEARCH_24_24.png";
        public static readonly string Img_Cancel = "~/images_elemek/KSZH_CANCEL_24_24.png";
        public static readonly string Img_Cancel_POPUP = "~/images_elemek/KSZH_CANCEL_36_36.png";
        public static readonly string Img_Cancel_POPUP2 = "~/images_elemek/KSZH_CANCEL_28_28.png";
        public static readonly string Img_New = "~/images_elemek/KSZH_NEW_28_28.png";
        public static readonly string Img_Save = "~/images_elemek/KSZH_SAVE_28_28.png";
        public static readonly string Img_Save_36 = "~/images_elemek/KSZH_SAVE_36_36.png";
        public static readonly string Img_Erase = "~/images_elemek/KSZH_ERASE_28_28.png";
        public static readonly string Img_OK_POPUP = "~/images_elemek/KSZH_POPUP_OK_36_36.png";
        public static readonly string Img_OK_POPUP2 = "~/images_elemek/KSZH_POPUP_OK_28_28.png";
        public static readonly string Img_Find = "~/images_elemek/KSZH_BROWSE_36_36.png";
        public static readonly string IMG_FIND_GRAY = "~/images_elemek/KSZH_BROWSE_COLORLESS_36_36.png";

        public static readonly string Img_CALC = "~/images_elemek/KSZH_CALC_36_36.png";
        public static readonly string Img_CALC_GRAY = "~/images_elemek/KSZH_CALC_COLORLESS_36_36.png";


        public static readonly string IMG_MOVE_LEFT_36 = "~/images_elemek/KSZH_MOVE_LEFT_36_36.png";
        public static readonly string IMG_MOVE_RIGHT_36 = "~/images_elemek/KSZH_MOVE_RIGHT_36_36.png";
        public static readonly string IMG_MOVE_RIGHT_24 = "~/images_elemek/KSZH_MOVE_RIGHT_24_24.png";
        public static readonly string IMG_MOVE_LEFT_24 = "~/images_elemek/KSZH_MOVE_LEFT_24_24.png";


        public static readonly string IMG_PRINTVIEW_36 = "~/images_elemek/KSZH_PRINTVIEW_36_36.png";
        public static readonly string IMG_PRINTVIEW_28 = "~/images_elemek/KSZH_PRINTVIEW_28_28.png";

        public static readonly string IMG_PRINT_36 = "~/images_elemek/KSZH_PRINT_36_36.png";
        public static readonly string IMG_PRINT_28 = "~/images_elemek/KSZH_PRINT_28_28.png";

        public static readonly string Img_Select_none_chk = "~/images_elemek/KSZH_SELECT_CLEAR_28_28.png";


        public static readonly string IMG_CLOSE_28 = "~/images_elemek/KSZH_MOVE_LEFT_28_28.png";
        
        
        /// <summary>
        /// Display texts paired with the button images above.
        /// </summary>
        public static readonly string Img_Cancel2_text = "Mégse";

        public static readonly string Img_New_TEXT = "Új elem felvitele";
        public static readonly string Img_Save_TEXT = "Elem mentése";
        public static readonly string Img_Erase_TEXT = "Elem törlése";

        public static readonly string Img_Find3 = "~/images_elemek/STR_ADVANCED_SEARCH_24.gif";
        public static readonly string Img_PayBack = "~/images_elemek/STR_PAYBACK_28.gif";

        public static readonly string Img_Select_chk_TEXT = "Összes elem kijelölése";
        public static readonly string Img_Select_none_chk_TEXT = "Összes kijelölés törlése";

        public static readonly string Img_Iratminta= "~/images_elemek/KSZH_PRINT_28_28.png";
        public static readonly string Img_Iratminta_Save = "~/images_elemek/KSZH_SAVE_28_28.png";


        /// <summary>
        /// Page state codes 0 to 3 exposed for pages that use this master.
        /// </summary>
        public static readonly int STATE_BROWSE = 0;
        public static readonly int STATE_NEW = 1;
        public static readonly int STATE_EDIT = 2;
        public static readonly int STATE_EXIT_POPUP = 3;

        #endregion

        /// <summary>
        /// DBF builds the menu XML in setMenuXml.
        /// </summary>
        Controls_Muveletek CM = new Controls_Muveletek();
        DataBase_Func DBF = new DataBase_Func();

        /// <summary>
        /// Backing field for PermissionHandler; this class reads it only through that property.
        /// </summary>
        bool MasterPermHandler = false;
        public bool PermissionHandler { get { return MasterPermHandler; } set { MasterPermHandler = value; } }
        /// <summary>
        /// Casts the nested master page; an InvalidCastException follows if the outer master is not
        /// a KSZH_Future.
        /// </summary>
        public KSZH_Future MyMaster { get { return (KSZH_Future)this.Master; } }
        public Page MyPage { get { return this.Page; } }
        /// <summary>
        /// True only when the session module id parses to 15; with no module id getModulID returns
        /// -1, so this is false.
        /// </summary>
        public bool IsPenzugy { get { return getModulID() == 15; } }
        public bool IsBerlemenyEllenorzes
        {
            get
            {
                // The shown code stores a bool here. Convert.ToBoolean(null) gives false, so an
                // unset key reads as false.
                object value = Session[SESSION_ISBERLEMENYELLENORZES];
                try
                {
                    // A value that cannot convert throws, for example the string "1" gives a
                    // FormatException, and the catch turns it into false.
                    return Convert.ToBoolean(value);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            set
            {
                Session[SESSION_ISBERLEMENYELLENORZES] = value;
            }
        }

        #region MASTER_DATA
        /// <summary>
        /// Cached copy of the session's DefaultMasterData for this request. It stays null until
        /// setUser, initLeszarmazottData or getElementFromHashTable fills it, so the getters fall
        /// back to the session until then.
        /// </summary>
        private DefaultMasterData defaultmasterdata;
        /// <summary>
        /// One menu entry built in setMenuXml from the Text, Tag and MenuID attributes of a
        /// MenuItem node. It cannot change after construction.
        /// </summary>
        public class MenuData
        {
            private string name;
            private string jog_code;
            private string menuID;

            public MenuData(string name, string jog_code, string menuID)
            {
                this.name = name;
                this.jog_code = jog_code;
                this.menuID = menuID;
            }

            public string getName() { return name; }
            public string getJog_code() { return jog_code; }
            public string getMenuID() { return menuID; }
        }

        // Deklaráció helyett nyilvánossá tett változó, amelybe eltárolható a jelenleg bejelentkezett felhasználó neve, helyettesítő neve, menü, stb.
        public class DefaultMasterData
        {
            private string user_code;
            private string user_full_name;
            /// <summary>
            /// -1 means either not yet loaded or that the DBParams query failed.
            /// </summary>
            private int DBTipus;

            private string helyettes_name;
            private int helyettes_code;

            private string connected_telepules;

            private string menu_user;
            /// <summary>
            /// Maps "/pagename.aspx" keys to MenuData; null until setMenu stores the hash built by
            /// setMenuXml.
            /// </summary>
            private System.Collections.Hashtable menu_hash;

            //Ügyintézőkhöz
            private int ugyintezoID;

            public string User_code
            {
                get { return user_code; }
                set { user_code = value; }
            }
            public string User_full_name
            {
                get { return user_full_name; }
                set { user_full_name = value; }
            }

            public int getDBTipus()
            {
                return DBTipus;
            }
            public void setDBTipus(int DBTipus)
            {
                this.DBTipus = DBTipus;
            }
            /// <summary>
            /// Reads ParamInt for the DBTipus row of DBParams. Any exception from the query leaves
            /// -1, the same value as never loaded.
            /// </summary>
            public void setDBTipus()
            {
                try
                {
                    DBTipus = Fuggvenyek.DBFuncs.getValueFromSql<int>("SELECT ParamInt FROM DBParams WHERE ParamName LIKE 'DBTipus'", null, "ParamInt", false);
                }
                catch (Exception)
                {
                    DBTipus = -1;
                }
            }
            public string Helyettes_name
            {
                get { return helyettes_name; }
                set { helyettes_name = value; }
            }
            public int Helyettes_code
            {
                get { return helyettes_code; }
                set { helyettes_code = value; }
            }
            public string Connected_telepules
            {
                get { return connected_telepules; }
                set { connected_telepules = value; }
            }
            public string Menu_user
            {
                get { return menu_user; }
                set { menu_user = value; }
            }
            public System.Collections.Hashtable Menu_hash
            {
                get { return menu_hash; }
                set { menu_hash = value; }
            }
            public int UgyintezoID
            {
                get { return ugyintezoID; }
                set { ugyintezoID = value; }
            }
            /// <summary>
            /// Uses the static session helper rather than a page, so it works without a Page
            /// reference. It returns null when nothing is stored.
            /// </summary>
            public static DefaultMasterData getDefault_master_data()
            {
                object obj = SessionFunctions.getStaticSessionObjByID(DEFAULT_MASTER_DATA);
                if (obj != null)
                {
                    return (DefaultMasterData)obj;
                }
                return null;
            }
            /// <summary>
            /// Both constructors set the same sentinels: -1 for the integer ids, empty strings for
            /// names and menu, and a null menu hash.
            /// </summary>
            public DefaultMasterData(string user_code)
            {
                this.user_code = user_code;
                this.DBTipus = -1;
                helyettes_name = "";
                helyettes_code = -1;
                connected_telepules = "";
                menu_user = "";
                menu_hash = null;
                ugyintezoID = -1;
            }
            public DefaultMasterData()
            {
                this.user_code = "";
                this.DBTipus = -1;
                helyettes_name = "";
                helyettes_code = -1;
                connected_telepules = "";
                menu_user = "";
                menu_hash = null;
                ugyintezoID = -1;
            }

            private bool isAdmin;
            public bool IsAdmin
            {
                get { return isAdmin; }
                set { isAdmin = value; }
            }

            private MembershipUser user;
            public MembershipUser User
            {
                get { return user; }
                set { user = value; }
            }

            /// <summary>
            /// Looks up the membership user again and stores it in user. When a user is found, the
            /// current role provider's "Admin" membership decides isAdmin.
            /// </summary>
            public void SetAdmin(Page page)
            {
                user = UserAdatok.getUser(page, null, true);
                if (user != null)
                {
                    if (!Fuggvenyek.ConfigAndConnectionFunctions.getCurrentRoleProvider(page).IsUserInRole(user.UserName,"Admin"))
                    {
                        isAdmin = false;
                        return;
                    }
                }
                isAdmin = true;
            }

            /// <summary>
            /// Text form of the admin flag, "ADMIN" or null, returned by TextAdmin and
            /// TextAdminStatic.
            /// </summary>
            public string Admin
            {
                get
                {
                    return isAdmin ? "ADMIN" : null;
                }
            }
            
        }

        //Oldal betöltése
        private void setUser()
        {
            // Without a membership user, Response.Redirect with one argument ends the response, so
            // the fields below are never set for that request.
            MembershipUser user = UserAdatok.getUser(Page, null, true);
            if (user != null)
            {
                #region UserName
                if (defaultmasterdata == null)
                {
                    defaultmasterdata = new DefaultMasterData();
                }

                // Copies code, full name and case-worker id from the admin user record. The
                // session is not written here; initBasePage stores the object afterwards.
                UserAdatok.UserData userdata = new UserAdatok().getAdmUser(user.UserName);
                defaultmasterdata.User_code = userdata.UserCode.ToString();
                defaultmasterdata.User_full_name = userdata.UserFullName;
                defaultmasterdata.UgyintezoID = userdata.UgyintezoID;
                defaultmasterdata.SetAdmin(Page);
                defaultmasterdata.User = user;
                #endregion
            }
            else
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
        }
        public string UserName
        {
            get
            {
                // Reads User.UserName, so it needs User to be set. Only the parameterless setUser
                // sets User; setUser(string) leaves it as it was.
                return (defaultmasterdata == null ? (Session[DEFAULT_MASTER_DATA] == null ? null : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).User.UserName) : defaultmasterdata.User.UserName);
            }
        }
        /// <summary>
        /// Overwrites only the user code and sets the full name to the fixed "Helyettesítő" text,
        /// then writes the session at once. The other fields keep their values.
        /// </summary>
        public void setUser(string user_code)
        {
            if (defaultmasterdata == null)
            {
                defaultmasterdata = new DefaultMasterData();
            }
            defaultmasterdata.User_code = user_code; defaultmasterdata.User_full_name = "Helyettesítő";
            Session[DEFAULT_MASTER_DATA] = defaultmasterdata;
        }
        /// <summary>
        /// Needs loaded user data; without it the caller is sent to Default.aspx. The default code
        /// -1 matches the "no substitute" sentinel from the constructors.
        /// </summary>
        public void setHelyettes(string helyettes_name, int helyettes_code = -1)
        {
            if (defaultmasterdata == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            defaultmasterdata.Helyettes_name = helyettes_name; defaultmasterdata.Helyettes_code = helyettes_code;
            Session[DEFAULT_MASTER_DATA] = defaultmasterdata;
        }
        /// <summary>
        /// Called by setMenuXml after it builds the menu. Storing to session lets later postbacks
        /// reuse the XML and hash without another database call.
        /// </summary>
        public void setMenu(string menu_user, System.Collections.Hashtable menu_hash)
        {
            if (defaultmasterdata == null)
            {
                Response.Redirect("~/Default.aspx");
                return;
            }
            defaultmasterdata.Menu_user = menu_user; defaultmasterdata.Menu_hash = menu_hash;
            Session[DEFAULT_MASTER_DATA] = defaultmasterdata;
        }

        /// <summary>
        /// Field first, then session, then null; the other instance getters in this region use the
        /// same fallback.
        /// </summary>
        public string getUser()
        {
            return (defaultmasterdata == null ? (Session[DEFAULT_MASTER_DATA] == null ? null : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).User_code) : defaultmasterdata.User_code);
        }

        public bool IsAdmin
        {
            get
            {
                return (defaultmasterdata == null ? (Session[DEFAULT_MASTER_DATA] == null ? false : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).IsAdmin) : defaultmasterdata.IsAdmin);
            }
        }
        /// <summary>
        /// Static forms see only what has been written to session. A DefaultMasterData created this
        /// request is not visible to them until initBasePage or a setter stores it.
        /// </summary>
        public static bool IsAdminStatic(Page page)
        {
            return (page.Session[DEFAULT_MASTER_DATA] == null ? false : ((DefaultMasterData)page.Session[DEFAULT_MASTER_DATA]).IsAdmin);
        }

        public string TextAdmin
        {
            get
            {
                return (defaultmasterdata == null ? (Session[DEFAULT_MASTER_DATA] == null ? null : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).Admin) : defaultmasterdata.Admin);
            }
        }
        public static string TextAdminStatic(Page page)
        {
            return (page.Session[DEFAULT_MASTER_DATA] == null ? null : ((DefaultMasterData)page.Session[DEFAULT_MASTER_DATA]).Admin);
        }
        public static string getUserStatic(Page page)
        {
            return (page.Session[DEFAULT_MASTER_DATA] == null ? null : ((DefaultMasterData)page.Session[DEFAULT_MASTER_DATA]).User_code);
        }
        public static string UserNameStatic(Page page)
        {
            return (page.Session[DEFAULT_MASTER_DATA] == null ? null : ((DefaultMasterData)page.Session[DEFAULT_MASTER_DATA]).User.UserName);
        }
        public string getUserFullName()
        {
            return (defaultmasterdata == null) ? (Session[DEFAULT_MASTER_DATA] == null ? null : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).User_full_name)
                            : defaultmasterdata.User_full_name;
        }

        /// <summary>
        /// TIP is unconstrained, so each branch casts through object. An unset id (below 0) leaves
        /// the control unchanged. A value missing from a list's items makes the setter throw, and
        /// the empty catch leaves the selection unchanged; control types not listed are ignored.
        /// </summary>
        public void setUgyintezo<TIP>(TIP Control)
        {
            int ugyintezoID = (defaultmasterdata == null) ? (Session[DEFAULT_MASTER_DATA] == null ? -1 : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).UgyintezoID) : defaultmasterdata.UgyintezoID;
            if (ugyintezoID < 0) return;

            try
            {
                if (Control is DropDownList)
                {
                    ((DropDownList)(object)Control).SelectedValue = ugyintezoID.ToString();
                }
                else if (Control is BelneDex.DropDownListDB)
                {
                    ((BelneDex.DropDownListDB)(object)Control).SelectedValue = ugyintezoID.ToString();
                }
                else if (Control is InputDropDown)
                {
                    ((InputDropDown)(object)Control).Value = ugyintezoID.ToString();
                }
                else if (Control is InputDropDownSimple)
                {
                    ((InputDropDownSimple)(object)Control).Value = ugyintezoID.ToString();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Clamps the -1 sentinel to 0, so a user with no case-worker id reads as 0 here.
        /// </summary>
        public int UgyintezoID
        {
            get
            {
                int ugyintezoID = (defaultmasterdata == null) ? (Session[DEFAULT_MASTER_DATA] == null ? -1 : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).UgyintezoID) : defaultmasterdata.UgyintezoID;
                return ugyintezoID < 0 ? 0 : ugyintezoID;
            }
        }

        /// <summary>
        /// Session-only counterpart of getUser, using the static session helper instead of a page.
        /// </summary>
        public static string getUserStatic()
        {
            object obj = SessionFunctions.getStaticSessionObjByID(DEFAULT_MASTER_DATA);
            return (obj == null ? null : ((DefaultMasterData)obj).User_code);
        }

        public string getHelyettesName()
        {
            return (defaultmasterdata == null ? (Session[DEFAULT_MASTER_DATA] == null ? null : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).Helyettes_name) : defaultmasterdata.Helyettes_name);

        }
        public int getHelyettesCode()
        {
            return (defaultmasterdata == null ? (Session[DEFAULT_MASTER_DATA] == null ? -1 : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).Helyettes_code) : defaultmasterdata.Helyettes_code);
        }
        public static string getHelyettesNameStatic()
        {
            object obj = SessionFunctions.getStaticSessionObjByID(DEFAULT_MASTER_DATA);
            return (obj == null ? null : ((DefaultMasterData)obj).Helyettes_name);

        }
        public static int getHelyettesCodeStatic()
        {
            object obj = SessionFunctions.getStaticSessionObjByID(DEFAULT_MASTER_DATA);
            return (obj == null ? -1 : ((DefaultMasterData)obj).Helyettes_code);
        }

        public static int getDBTipusStatic()
        {
            object obj = SessionFunctions.getStaticSessionObjByID(DEFAULT_MASTER_DATA);
            return (obj == null ? -1 : ((DefaultMasterData)obj).getDBTipus());
        }
        /// <summary>
        /// Returns "" rather than null when nothing is stored; setMenuXml tests it with
        /// IsNullOrEmpty to decide whether to rebuild the menu.
        /// </summary>
        public string getUserMenu()
        {
            return (defaultmasterdata == null ? (Session[DEFAULT_MASTER_DATA] == null ? "" : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).Menu_user) : defaultmasterdata.Menu_user);

        }
        public System.Collections.Hashtable getMenuHash()
        {
            return (defaultmasterdata == null ? (Session[DEFAULT_MASTER_DATA] == null ? null : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).Menu_hash) : defaultmasterdata.Menu_hash);

        }
        /// <summary>
        /// -1 when neither field nor session holds data, or when the DBParams query failed.
        /// </summary>
        public int getDBTipus()
        {
            return (defaultmasterdata == null ? (Session[DEFAULT_MASTER_DATA] == null ? -1 : ((DefaultMasterData)Session[DEFAULT_MASTER_DATA]).getDBTipus()) : defaultmasterdata.getDBTipus());

        }
        #endregion MASTER_DATA

        /// <summary>
        /// With MODAL=1 the lookup is a substring match: the first hash key containing "/file"
        /// wins, in Hashtable enumeration order, which is not defined. Otherwise the key must match
        /// exactly. Returns the menu Tag, or null when no entry matches.
        /// </summary>
        public string getActualTag() //  lapazonosítóból megkeresi a menüből a hozzátartozó Tag-et
        {
            bool MODAL = (Page.Request.Params.Get("MODAL") == "1");
            string fileNev = Fuggvenyek.PageAndBrowserFunctions.GetUrlFileName(!MODAL).ToLower();
            object obj = getElementFromHashTable("/"+fileNev, MODAL);
            if (obj != null)
            {
                return ((MenuData)obj).getJog_code();
            }
            return null;
        }
        /// <summary>
        /// Always an exact key match, unlike getActualTag, so a page whose key is missing from the
        /// hash returns null.
        /// </summary>
        public string getActualMenuId() //  lapazonosítóból megkeresi a menüből a hozzátartozó menuID
        {
            string fileNev = Fuggvenyek.PageAndBrowserFunctions.GetUrlFileName(true).ToLower();
            object obj = getElementFromHashTable("/"+fileNev, false);
            if (obj != null)
            {
                return ((MenuData)obj).getMenuID();
            }
            return null;
        }

        /// <summary>
        /// The value lives in the fixtagID field declared further down and starts as null.
        /// </summary>
        public string getFixtagID()
        {
            return fixtagID;
        }

        public void setFixtagID(string fixtagID)
        {
            this.fixtagID = fixtagID;
        }

        /// <summary>
        /// Splits the stack trace on the two marker texts and rebuilds it with HTML breaks. For "a
        /// következő helyen: A hely: B", the empty first piece is skipped, " A " gets the first
        /// label and " B " the second. Labels alternate by position, not by which marker preceded
        /// the piece. ex must have been thrown so that StackTrace is not null.
        /// </summary>
        public void SetExceptionLabel(Exception ex, string message = null)
        {
            string nadpis = "";
            string[] st_split = ex.StackTrace.Split(new string[] { "a következő helyen:", "hely:" }, StringSplitOptions.None);
            if (st_split != null && st_split.Length > 1)
            {
                bool hely = true;
                foreach (var item in st_split)
                {
                    if (!string.IsNullOrEmpty(item.Trim()))
                    {
                        nadpis += (hely ? "a következő helyen: " : "hely:") + "<br/>" + item + "<br/>";
                        hely = !hely;
                    }
                }
            }
            else
            {
                nadpis = ex.StackTrace;
            }
            //vigyázz a kommentek szövegére a kliensen látható adatot is kap entitások miatt!
            var scriptt = IsAdmin ? string.Format(@"</br><font style='color:Green;font-size: small;font-family: Trebuchet MS;'>{1}</br><hr/></br>{2}</br><hr/></br>{3}</font>"
                                                            , System.Environment.NewLine
                                                            , ex.Message
                                                            , nadpis
                                                            , Extensions.MessageOriginal(ex))
                                                            : "";

            // Replaces the label text rather than appending, and uses the generic error text when
            // no message is given.
            setLBLMessage(string.Format("{0}{1}", (message ?? "A művelet közben hiba történt!"), scriptt));
        }

        #region SESSION_PARAMTERS
        /// <summary>
        /// A missing key parses "-1". A non-numeric session value makes int.Parse throw a
        /// FormatException.
        /// </summary>
        public int getModulID()
        {
            return int.Parse((Session[KSZH_Future.SESSION_MODULID] ?? "-1").ToString());
        }
        public static int getModulIDStat()
        {
            return int.Parse(SessionFunctions.getStaticSessionByID(KSZH_Future.SESSION_MODULID) ?? "-1");
        }
        /// <summary>
        /// Delegates to WebIKSZ so callers of this master get the same value.
        /// </summary>
        public static int GetModulBit()
        {
            return WebIKSZ.GetModulBit();
        }
      
        #endregion SESSION_PARAMTERS

        #region MASTER_CONTROLS

        public MasterControl getMasterControl()
        {
            return GridMasterControl;
        }
        public Menu getMenu()
        {
            return Menu1;
        }
        public Panel getMenuPanel()
        {
            return (MenuPanel);
        }
        /// <summary>
        /// Empties Menu1 by removing items from last to first, so each removal leaves the indexes
        /// still to visit unchanged.
        /// </summary>
        public void setMenuPanelVisible()
        {
            for (int iter = this.Menu1.Items.Count - 1; iter >= 0; iter--)
            {
                this.Menu1.Items.Remove(this.Menu1.Items[iter]);
            }
        }
        public MessageControl getMessageControl()
        {
            return MessageControlGridMasertcontrol;
        }
        #endregion

        /// <summary>
        /// True for the string "524288" or the Int64 value 524288, false for other strings or Int64
        /// values. Any other type throws, including int: IsIratkezelo(524288) with an int literal
        /// throws, so callers must pass a long or a string.
        /// </summary>
        public static bool IsIratkezelo<TIP>(TIP modul_code)
        {
            if (modul_code is string && ((string)(object)modul_code).Equals("524288")) return true;
            else if (modul_code is Int64 && ((Int64)(object)modul_code) == 524288) return true;
            else if (!(modul_code is string) && !(modul_code is Int64))
                throw new Exception("Csak string vagy Int64 típusra");
            return false;
        }
       
        /// <summary>
        /// A master oldalon
        /// Maximalizálásnál rejtem/mutatom a GidView-okat 
        /// A control max/min gomb-okat
        /// a modósító felhasználó nevét
        /// Ezeket csak azért raktam a master fájlba mert itt vannak a labelek és a linkButton
        /// Itt csak máshova irányítom a hívást. 
        /// Remélem van elég erőforrásotok
        /// </summary>
        /// <param name="PanelMain"></param>
        /// <param name="SzukitoControlMaster"></param>
        /// <param name="TabContainerMaster"></param>
        public void SetControlMax(Panel PanelMain, SzukitoControl SzukitoControlMaster, TabContainer TabContainerMaster)
        {
            ((KSZH_Future)Master).SetControlMax(getUserFullName(), PanelMain, SzukitoControlMaster, TabContainerMaster);
        }

        /// <summary>
        /// Ez azért készült mert nagyon sok adatblokkban ugyanezt a GridView-on lévő eseményt meg kellett hívni de sorba tettem ami nyilván lassította.
        /// Ez a rutin minden eddigit össze vág. Gondolom ez csökkenteni fogja a Master oldalak számát 
        /// </summary>
        /// <param name="GVLEszarmazott"></param>
        /// <param name="szukitocontrol"></param>
        /// <param name="MyTabContainer_Leszarmazott"></param>
        /// <param name="AdatPanel"></param>
        /// <param name="TBName"></param>
        /// <param name="PK_field"></param>
        /// <param name="SDSLEszarmazott"></param>
        /// <param name="IssPostBack"></param>
        /// <param name="returnButton"></param>
        public void InitLeszarmazottDataSzukito(GridView GVLEszarmazott, SzukitoControl szukitocontrol, TabContainer MyTabContainer_Leszarmazott 
            , Panel AdatPanel, string TBName, string PK_field, SqlDataSource SDSLEszarmazott, bool IssPostBack, ImageButton returnButton = null)
        {
            // Runs first so that session user data and the menu exist before the grid control is
            // wired to this master.
            initLeszarmazottData();

            // Passes this master to the grid control together with the narrowing control and the
            // optional return button.
            GridMasterControl.initLeszarmazottData(GVLEszarmazott, MyTabContainer_Leszarmazott, AdatPanel, TBName, PK_field, SDSLEszarmazott, IssPostBack, this, null, szukitocontrol, returnButton);

            //A session info megjelenítése
            MyMaster.setSessionInfoVisible(IsAdmin);
        }

        /// <summary>
        /// Reuses the session data when present and reloads the user only when the session holds
        /// none. Unlike initBasePage it does not write defaultmasterdata back to session
        /// afterwards.
        /// </summary>
        public void initLeszarmazottData(bool showButtons=true)
        {
            //A Kártyák esetén a Postback-os master választógombok ne látszódjanak.
            if (Page.Request.Params["MODAL"] != null)
            {
                // Any MODAL parameter hides the browser choice buttons. Page_Load hides the menu
                // only when MODAL equals "1".
                MyMaster.OfferedBrowsersVisible= false;
            }
            Page.MaintainScrollPositionOnPostBack = true;

            object obj = Session[DEFAULT_MASTER_DATA];
            if (obj != null)
            {
                defaultmasterdata = (DefaultMasterData)obj;
            }
            else setSessionParameter();

            // A new SqlConnection starts closed, so Open always runs; the using block closes it
            // after the menu is built.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(con.State.Equals(ConnectionState.Open)))
                {
                    con.Open();
                }
                setMenuXml(con);
            }
            
            //A Kártyák esetén a gombokat ne jelenítse meg
            if (!showButtons)
            {
                // Card pages pass false to hide the grid control's buttons.
                GridMasterControl.showButtons(false);
            }

            //A session info megjelenítése
            MyMaster.setSessionInfoVisible(IsAdmin);
        }

        /// <summary>
        /// The order matters. setSessionParameter fills user code and DBTipus, which setMenuXml
        /// needs to query the menu. The module check then reads the rental flag, and the final
        /// write puts the rebuilt user data into session. User data is reloaded from membership on
        /// every call, including postbacks.
        /// </summary>
        public void initBasePage(bool menuvel=true)
        {
            // Hides the message label and the grid button panel before any content code can show
            // them again.
            setBaseMode();
            setSessionParameter();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(con.State.Equals(ConnectionState.Open)))
                {
                    con.Open();
                }
                if (menuvel)
                {
                    setMenuXml(con);
                }
                if (getModulID() == (int)Constans.Modulok.KSZR)
                {
                    // The flag is read only for the rental flats module; elsewhere the session
                    // keeps whatever it held before.
                    int berlemenyellenorzes = Fuggvenyek.DBFuncs.Settings.GetIntDBParam(con, "IsBerlemenyEllenorzes", 0 );
                    // Stores true only when the parameter equals 1; 0, which is also the default
                    // passed when the parameter is missing, and any other value store false.
                    Session[SESSION_ISBERLEMENYELLENORZES] = berlemenyellenorzes == 1;
                }
            }

            //Ha változott volna a BASE oldalon akkor visa kell ide tölteni
            if (defaultmasterdata != null)
            {
                // Writes the object built this request to session, replacing any earlier one, so
                // the static getters see it.
                Session[DEFAULT_MASTER_DATA] = defaultmasterdata; 
            }
            
        }
        
        /// <summary>
        /// setUser must run first, because it creates defaultmasterdata that setDBTipus then fills.
        /// </summary>
        private void setSessionParameter()
        {
            setUser();

            defaultmasterdata.setDBTipus();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    // Evaluated only on first load; Visible is kept in view state, so the menu
                    // stays hidden on later postbacks of a modal page.
                    Menu1.Visible = Page.Request.Params.Get("MODAL") != "1";
                }
                catch (Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// Three branches. On first load with no cached menu it queries the database and builds the
        /// hash. On first load with a cached menu it reuses that XML. On a postback, unless alltime
        /// is true, it reuses the cached XML. In every case the current page's entry then sets the
        /// title and caption.
        /// </summary>
        public void setMenuXml(SqlConnection con, bool alltime = false)
        {
            if (alltime || !IsPostBack)
            {
                if (string.IsNullOrEmpty(getUserMenu()))
                {
                    int DBTipus = getDBTipus();//1 = a menü táblában a DBTipus mező bitmaszkként van kezelve
                    // The module id comes from the outer master and DBTipus from the user data, so
                    // the menu query depends on both.
                    XmlDataSourceMenu.Data = DBF.DEV_GetXML(con, this.Page, 1, getUser(), "MenuIKSZ", ((KSZH_Future)Master).getModulID(), DBTipus);

                    System.Collections.Hashtable hash = new System.Collections.Hashtable();
                    // The start page is seeded with empty name, tag and menu id so it always
                    // resolves, even though it has no menu row; a menu item for "/start.aspx"
                    // replaces this entry.
                    hash.Add("/start.aspx", new MenuData("", "", ""));

                    XmlNodeList nodes = XmlDataSourceMenu.GetXmlDocument().GetElementsByTagName("MenuItem");
                    foreach (XmlNode node in nodes)
                    {
                        // Path.GetFileName keeps the query string and the result is lowercased.
                        // "~/Szoc/Kereso.aspx?id=5" becomes "/kereso.aspx?id=5".
                        string pageName = "/" + Path.GetFileName(node.Attributes["NavigateUrl"].InnerText).ToLower();
                        // Only URLs with two or more '?' are changed. "/a.aspx?x=1?id=5" becomes
                        // "/a.aspx?x=1&id=5". Replace affects every "?id=", so "/a.aspx?id=1?id=2"
                        // becomes "/a.aspx&id=1&id=2".
                        pageName = pageName.Split('?').Length > 2 ? pageName.Replace("?id=", "&id=") : pageName;
                        // Nodes whose URL has no ".aspx" get no hash entry.
                        if (pageName.Contains(".aspx"))
                        {
                            // When two menu items point at the same page (after lowercasing and
                            // the id rewrite), the later item's data is kept.
                            hash[pageName.ToString()] = new MenuData(node.Attributes["Text"].InnerText, node.Attributes["Tag"].InnerText, node.Attributes["MenuID"].InnerText);
                        }
                    }
                    // Stores both the XML and the hash in session, so the next call takes the
                    // cached branch.
                    setMenu(XmlDataSourceMenu.Data, hash);
                }
                else
                {
                    XmlDataSourceMenu.Data = getUserMenu();
                }
            }
            else
            {
                XmlDataSourceMenu.Data = getUserMenu();
            }
            // Exact lookup by the current page's lowercased file name; pages without an entry keep
            // their own title and caption.
            object obj = getElementFromHashTable("/" + PageAndBrowserFunctions.GetUrlFileName(true).ToLower(), false);
            if (obj != null)
            {
                string name = ((MenuData)obj).getName();
                string elv = "";
                // The " - " separator is added only for a non-empty name. With module "M" and name
                // "N" the title is "M - N" and the caption is "M - N [settlement]". The start
                // page's empty entry gives just "M".
                if (name.ToString().Length > 0)
                {
                    elv = " - ";
                }
                Page.Header.Title = getModulName(elv) + name.ToString();
                ((KSZH_Future)Master).setCaption(string.Format("{0}{1}{2} [{3}]", getModulName(string.Empty), elv ,(name.ToString()),(Session[KSZH_Future.SESSION_CONNECTEDTELEPULES]??"").ToString()));
            }
        }
        /// <summary>
        /// Fills the cached field from session if needed and redirects to Default.aspx when no user
        /// data exists. In contain mode key is searched as a substring of each stored key.
        /// Otherwise the Hashtable indexer returns null for a missing key.
        /// </summary>
        public object getElementFromHashTable(string key, bool contain)
        {
            System.Collections.Hashtable hash;
            object obj;
            if (defaultmasterdata == null)
            {
                obj = Session[DEFAULT_MASTER_DATA];
                if (obj != null)
                {
                    defaultmasterdata = (DefaultMasterData)obj;
                }
                else
                {
                    Response.Redirect("~/Default.aspx");
                    return null;
                }
            }

            obj = defaultmasterdata.Menu_hash;
            if (obj != null)
            {
                hash = (System.Collections.Hashtable)obj;
            }
            else { return null; }

            if (contain)
            {
                foreach (var item in hash.Keys)
                {

                    if (item.ToString().IndexOf(key) > -1)
                    {
                        return hash[item.ToString()];
                    }
                }
            }
            else
            {
                return hash[key];
            }
            return null;
        }
        /// <summary>
        /// elv is appended only when a module name is in session; with no name the result is "" and
        /// no separator is added.
        /// </summary>
        public string getModulName(string elv = "")
        {
            object obj = Session[KSZH_Future.SESSION_MODUL_NAME];
            if (obj != null)
            {
                return (obj.ToString() + elv);
            }
            else return "";
        }
        public void setBaseMode()
        {
            LBLMessage.Visible = false;
            GridMasterControl.getPanelBTN().Visible = false;
        }

        private string fixtagID = null;

        /// <summary>
        /// The format puts the old text first. With "A" shown, setLBLMessage("B", true) gives
        /// "A&lt;br/&gt;B". The label renders Text as markup, which is why the breaks work.
        /// </summary>
        public void setLBLMessage(string LBLMessage, bool plus=false)
        {
            this.LBLMessage.Text = string.Format("{1}{0}", LBLMessage, (plus ? this.LBLMessage.Text + "<br/>" : ""));
            this.LBLMessage.Visible = true;
        }
        public Label getLBLMessage()
        {
            return LBLMessage;
        }
        /// <summary>
        /// The setter swaps the label reference itself, so later setLBLMessage and clearMessage
        /// calls act on the assigned label.
        /// </summary>
        public Label ErrorMessage {
            get {
                return LBLMessage;
            }
            set {
                LBLMessage = value;
            }
        }
        /// <summary>
        /// Empties and hides the label, the reverse of setLBLMessage.
        /// </summary>
        public void clearMessage()
        {
            LBLMessage.Text = "";
            LBLMessage.Visible = false;
        }
        /// <summary>
        /// Combines the user's full name with the current registration's full name, for example
        /// "Full Name - Org Name".
        /// </summary>
        public string getUpdater()
        {
            return string.Format("{0} - {1}", getUserFullName(), kozszolgalati.pages.reg.Reg.getCurrentReg(Page).getFullNev());
        }

        protected void Menu1_MenuItemClick(object sender, MenuEventArgs e)
        {
            // Redirect with false does not end the response, so the page lifecycle continues. The
            // rewrite is case-sensitive and matches only "?ID=": "a.aspx?x=1?ID=5" becomes
            // "a.aspx?x=1&ID=5".
            Response.Redirect(e.Item.Value.Split('?').Length > 2 ? e.Item.Value.Replace("?ID=", "&ID=") : e.Item.Value, false);
        }

        protected void Menu1_MenuItemDataBound(object sender, MenuEventArgs e)
        {
        }

        public bool isPtellUse() {
            // Only whether the key exists matters, not its value.
            return Session[KSZH_Future.SESSION_INTERFACEUSE] != null;
        }

        public static bool isPtellUseStatic(Page page)
        {
            return page.Session[KSZH_Future.SESSION_INTERFACEUSE] != null;
        }

        /// <summary>
        /// A named main connection is looked up by name. Without one and with must set,
        /// getConnection's value is parsed as an index into the ConnectionStrings collection. A
        /// non-numeric value makes int.Parse throw, and an unknown name leaves the lookup null.
        /// Returns only the database name.
        /// </summary>
        public string getMainDatabase(bool must=true)
        {
            string conn = Reg.getCurrentReg(Page).getMainConnection();
            
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            if (!String.IsNullOrEmpty(conn))
            {
                builder.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings[conn].ConnectionString;
            }
            else 
            {
                if (must)
                {
                    string conn2 = Reg.getCurrentReg(Page).getConnection();
                    builder.ConnectionString = ConfigurationManager.ConnectionStrings[int.Parse(conn2)].ConnectionString;
                }
                else
                {
                    return null;
                }
            }
            return builder.InitialCatalog; 
        }

        /// <summary>
        /// Same lookup as getMainDatabase, but returns the whole connection string as re-serialised
        /// by SqlConnectionStringBuilder.
        /// </summary>
        public string getMainConnection(bool must = true)
        {
            string conn = Reg.getCurrentReg(Page).getMainConnection();

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            if (!String.IsNullOrEmpty(conn))
            {
                builder.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings[conn].ConnectionString;
            }
            else
            {
                if (must)
                {
                    string conn2 = Reg.getCurrentReg(Page).getConnection();
                    builder.ConnectionString = ConfigurationManager.ConnectionStrings[int.Parse(conn2)].ConnectionString;
                }
                else
                {
                    return null;
                }
            }
            return builder.ConnectionString;
        }

        /// <summary>
        /// Same fallback rules as getMainDatabase, starting from the registration's Jaras
        /// connection name instead of the main one.
        /// </summary>
        public string getJarasDatabase(bool must = true)
        {
            string conn = Reg.getCurrentReg(Page).getJarasConnection();

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            if (!String.IsNullOrEmpty(conn))
            {
                builder.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings[conn].ConnectionString;
            }
            else
            {
                if (must)
                {
                    string conn2 = Reg.getCurrentReg(Page).getConnection();
                    builder.ConnectionString = ConfigurationManager.ConnectionStrings[int.Parse(conn2)].ConnectionString;
                }
                else
                {
                    return null;
                }
            }
            return builder.InitialCatalog;
        }
        /// <summary>
        /// Static copy of getJarasDatabase that takes the page explicitly.
        /// </summary>
        public static string getJarasDatabaseStat(Page page, bool must = true)
        {
            string conn = Reg.getCurrentReg(page).getJarasConnection();

            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            if (!String.IsNullOrEmpty(conn))
            {
                builder.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings[conn].ConnectionString;
            }
            else
            {
                if (must)
                {
                    string conn2 = Reg.getCurrentReg(page).getConnection();
                    builder.ConnectionString = ConfigurationManager.ConnectionStrings[int.Parse(conn2)].ConnectionString;
                }
                else
                {
                    return null;
                }
            }
            return builder.InitialCatalog;
        }

        /// <summary>
        /// With no menuid, the current page's menu id is parsed only to check that it is numeric. A
        /// null or non-numeric id, or any failure in Help.isHelp, hides help and clears the session
        /// URL. A given menuid is stored and shown without checks.
        /// </summary>
        public void setHelpUrl(string menuid, Page page)
        {
            if (menuid == null)
            {
                bool van = false;
                string id = null;
                try
                {
                    id = getActualMenuId();
                    int.Parse(id);
                    van = kozszolgalati.pages.Common.common_pages.Help.isHelp(Page, id);
                }
                catch (Exception ex)
                {

                }
                if (van && id != null)
                {
                    Session[KSZH_Future.SESSION_HELP_URL] = id.ToString();
                    ((KSZH_Future)Master).setHelpVisible(true);
                }
                else
                {
                    Session[KSZH_Future.SESSION_HELP_URL] = null;
                    ((KSZH_Future)Master).setHelpVisible(false);
                }
            }
            else
            {
                Session[KSZH_Future.SESSION_HELP_URL] = menuid.ToString();
                ((KSZH_Future)Master).setHelpVisible(true);
            }
        }

        /// <summary>
        /// Goes through ToString so any value type from the registration parses; a non-numeric
        /// value makes int.Parse throw.
        /// </summary>
        public int getSzervezetID()
        {
            return int.Parse(Reg.getCurrentReg(Page).getSzervezetID().ToString());
        }
    }
}
