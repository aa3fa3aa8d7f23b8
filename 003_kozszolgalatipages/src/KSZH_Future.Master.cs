/*
 * Master page that hosts the login form and the shared frame around content pages: the header
 * labels, the caption, the help and session-info buttons, and the error message. For anonymous
 * requests, Page_Load stores the database type and office name, then rechargeDropdowns fills the
 * module, organisation and database lists, restoring earlier choices from the IKSZ cookie. When
 * the user submits, Login1_LoggingIn saves those choices to cookie and session and checks the
 * user's validity date. It then picks the membership provider, sets the read-only and interface
 * flags and builds the permission table. Finally it sets SESSION_STARTPAGE, which Page_Init
 * consumes once on the next request to redirect to the start page. Requests that are not
 * authenticated and not for default.aspx have their session abandoned and go back to the login
 * page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Threading;
using System.Globalization;
using System.Data;
using System.Web.UI;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Xml;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.Classes;
using kozszolgalati.OurServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace kozszolgalati.pages
{
    public partial class KSZH_Future : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Version thresholds for the browser check; Page_Load compares only the Firefox minimum
        /// and sends older Firefox clients to the deprecation page with FIREFOX_OFFER in the query
        /// string.
        /// </summary>
        public static readonly string
          FIREFOX_MINVERSION = "7.0",
          FIREFOX_OFFER = "8.0",
          IE_MINVERSION = "8.0",
          IE_OFFER = "8.0";
        /// <summary>
        /// One-shot flag: set to "1" at login only when permModul allows the selected module, then
        /// cleared and acted on by Page_Init on the following request.
        /// </summary>
        private static readonly string
          SESSION_STARTPAGE = "startpage";
        /// <summary>
        /// Session keys shared with other pages. SESSION_MODULID holds the selected module value as
        /// a string, which getModulID parses. SESSION_USER_ONLINE holds the int returned by
        /// UserOnline.NewItem, which checkItem compares. SESSION_CONNS holds a connection-string
        /// name.
        /// </summary>
        public static readonly string
          SESSION_USER_ONLINE = "SESSION_USER_ONLINE",
          SESSION_MODUL_NAME = "SESSION_MODUL_NAME",
          SESSION_MODUL_CODE = "modulcode",
          SESSION_MODULID = "ModulID",
          SESSION_HELP_URL = "SESSION_HELP_URL",
          FIX_DATASET_NAME = "quMaster",
          SESSION_CONNS = "SESSION_CONNS",
          SESSION_CONNECTEDTELEPULES = "SESSION_CONNECTEDTELEPULES";

        /// <summary>
        /// Name of the persistent cookie whose sub-values, keyed by the private names below,
        /// remember the last organisation, module and database choice between visits.
        /// </summary>
        public static readonly string
          COOCKIE_IKSZ = "IKSZ";
        private static readonly string
          COOCKIE_AKTMODUL = "COOCKIE_AKTMODUL",
          COOCKIE_AKTDB = "COOCKIE_AKTDB",
          COOCKIE_AKTJARAS = "COOCKIE_AKTJARAS";
        /// <summary>
        /// Holds the connection-string name returned by Reg for the document-template database;
        /// SESSION_IRATDB holds the InitialCatalog parsed from that same connection string.
        /// </summary>
        public static readonly string
          SESSION_IRATCONNECTION = "SESSION_IRATCONNECTION";
        public static readonly string
          SESSION_IRATDB = "SESSION_IRATDB";
        /// <summary>
        /// SESSION_LOGERR works as a presence flag: any non-null value, even an empty string, makes
        /// Page_Load show SESSION_LOGMSG once and clear both keys. Whoever sets it must also set
        /// SESSION_LOGMSG, because Page_Load calls ToString on that value.
        /// </summary>
        private static readonly string
          SESSION_LOGERR = "SESSION_LOGERR",
          SESSION_LOGMSG = "SESSION_LOGMSG";

        /// <summary>
        /// Filled at login from the posted form fields; SetControlMax parses the width with
        /// int.Parse, so it must hold an integer string.
        /// </summary>
        public static readonly string SESSION_PAGEHEIGHT = "SESSION_PAGEHEIGHT";
        public static readonly string SESSION_PAGEWIDTH = "SESSION_PAGEWIDTH";
        /// <summary>
        /// The read-only flag is tested only for non-null, so any stored value turns it on and only
        /// null turns it off.
        /// </summary>
        public static readonly string SESSION_READONLYUSE = "SESSION_READONLYUSE";
        public static readonly string SESSION_INTERFACEUSE = "SESSION_INTERFACEUSE";
        /// <summary>
        /// Holds "0" or "1" from Szervezetek.getDBTipus, compared as strings: "1" takes the office
        /// name from the HivatalNeve app setting, "0" takes the organisation name from Reg at
        /// login.
        /// </summary>
        public static readonly string SESSION_DBTIPUS = "SESSION_DBTIPUS";
        public static readonly string SESSION_HIVNEVE = "SESSION_HIVNEVE";

        /// <summary>
        /// Static so that content pages can test the flag with only their Page at hand.
        /// </summary>
        public static bool IsReadOnlyUse(Page page)
        {
            return (page.Session[ SESSION_READONLYUSE] != null);
        }
        public void setReadOnly()
        {
            Session[SESSION_READONLYUSE] = "1";
        }

        /// <summary>
        /// IDs of controls inside the Login1 template; rechargeDropdowns also compares them with
        /// the ID of the control that caused the postback to decide whether to rebuild the database
        /// list.
        /// </summary>
        private static readonly string
          CONTROLID_DropDownListModulIDs = "FutDropDownListModulIDs",
          CONTROLID_DropDownListDatabase = "FutDropDownListDatabase",
          CONTROLID_DropDownLisJarasID = "FutDropDownLisJarasID";

        #region Tulajdonsagok
        public bool OfferedBrowsersVisible
        {
            get { return DivOfferedBrowsers.Visible; }
            set { DivOfferedBrowsers.Visible = value; }
        }

        public bool FooterVisible
        {
            get { return footer2.Visible; }
            set { footer2.Visible = value; }
        }

        /// <summary>
        /// int.Parse throws when the session holds no module ID, so this may be called only after a
        /// login has stored one.
        /// </summary>
        public int getModulID()
        {
            return int.Parse((string)Session[SESSION_MODULID]);
        }
        private DropDownList getSelectedModulDDL()
        {
            return (DropDownList)getLoginElement(CONTROLID_DropDownListModulIDs);
        }
        private DropDownList getSelectedDataBaseDDL()
        {

            return (DropDownList)getLoginElement(CONTROLID_DropDownListDatabase);
        }
        /// <summary>
        /// Finds a control inside the Login1 control of LoginView1. When Login1 is not found, the
        /// NullReferenceException is caught and null is returned; a missing inner control also
        /// yields null, so callers must expect null.
        /// </summary>
        private object getLoginElement(String name)
        {
            object setting = null;
            try { setting = ((Login)LoginView1.FindControl("Login1")).FindControl(name); } catch (NullReferenceException) { return null; }
            return setting;
        }

        public string GetCaption()
        {
            return FutlbCaption.Text;
        }

        /// <summary>
        /// The database list values are indexes into ConfigurationManager.ConnectionStrings, as
        /// written by rechargeDropdowns from ConnectionPeer.index; parsing fails when nothing is
        /// selected.
        /// </summary>
        private int ConnectionIndex
        {
            get
            {
                return int.Parse(FutDropDownListDatabase.SelectedValue);
            }
        }

        /// <summary>
        /// The setter writes the whole title into Literal2 and blanks Literal1, so the getter then
        /// returns exactly the value that was set.
        /// </summary>
        public string HeadTitle
        {
            get
            {
                return Literal2.Text + Literal1.Text;
            }
            set
            {
                Literal2.Text = value;
                Literal1.Text = string.Empty;
            }
        }

        public HtmlGenericControl GetBody
        {
            get
            {
                return PageBody;
            }
        }

        public AttributeCollection GetBodyAttributes
        {
            get
            {
                return PageBody.Attributes;
            }
        }

        private DropDownList FutDropDownListDatabase
        {
            get
            {
                return (DropDownList)getLoginElement(CONTROLID_DropDownListDatabase);
            }
        }

        private DropDownList FutDropDownLisJarasID
        {
            get
            {
                return (DropDownList)getLoginElement(CONTROLID_DropDownLisJarasID);
            }
        }

        private Label FutLabelJaras
        {
            get
            {
                return (Label)getLoginElement("FutLabelJaras");
            }
        }

        private Button LoginButton
        {
            get
            {
                return (Button)getLoginElement("LoginButton");
            }
        }

        /// <summary>
        /// Acts only when TextBoxMaximalize holds "1". Example: a stored page width of 1280 gives
        /// round(1280 × 0.98) = 1254, minus 40 = 1214. The main panel becomes 1214 px, the
        /// narrowing control 1194 and the tab container 1174. Each target may be null and is then
        /// skipped.
        /// </summary>
        public void SetControlMax(string UserFullName, Panel PanelMain, UserControls.SzukitoControl SzukitoControlMaster, AjaxControlToolkit.TabContainer TabContainerMaster)
        {
            if (TextBoxMaximalize.Text == "1")
            {
                Maximalize = true;
                double PageWidth = int.Parse(Session[SESSION_PAGEWIDTH].ToString());
                const int FixMinusWidth = 40;
                int ModifyWidth = Convert.ToInt32(Math.Round(PageWidth * 0.98)) - FixMinusWidth;
                if (PanelMain != null)
                {
                    PanelMain.Width = Unit.Pixel(ModifyWidth);
                }
                if (SzukitoControlMaster != null)
                {
                    SzukitoControlMaster.WithSzukitoControl = ModifyWidth - 20;
                }
                if (TabContainerMaster != null)
                {
                    TabContainerMaster.Width = Unit.Pixel(ModifyWidth - FixMinusWidth);
                }
            }
        }

        /// <summary>
        /// Only a true value changes anything: the three layout blocks get a 98% width. Setting
        /// false does not remove styles that were added earlier.
        /// </summary>
        public bool Maximalize
        {
            set
            {
                if (value)
                {
                    container.Style.Add("width", "98%");
                    main.Style.Add("width", "98%");
                    footer.Style.Add("width", "98%");
                }
            }
        }
        public AjaxControlToolkit.ToolkitScriptManager MyToolkitScriptManager
        {
            get
            {
                return ToolkitScriptManager1;
            }
        }
        #endregion

        protected void Page_Unload(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Logoff and redirect to login page
        /// </summary>
        public void page_exit()
        {
            Session.Abandon();
            Response.Redirect("~/Default.aspx");
        }


        /// <summary>
        /// Runs before Page_Load. After a successful login it clears the start-page flag first, so
        /// the redirect happens only once per login. It then blanks the missing-module cookie value
        /// and, for module ID "19", passes the stored post ID to WorklfowHelper before redirecting
        /// to Start.aspx.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            if (Session[SESSION_STARTPAGE] != null)
            {
                Session[SESSION_STARTPAGE] = null;

                Response.Cookies[Default.COOCKIE_WEBIKSZERRORMESSAGE][Default.COOCKIE_NINCSMODUL] = "";

                string nn = (Session[SESSION_MODULID] ?? "").ToString();

                if (nn.Equals("19"))
                {
                    string kuldemenyId = (Session[WorklfowHelper.SESSION_POSTAZO_ID] ?? "").ToString();

                    WorklfowHelper.setKuldemenyWorkflow(kuldemenyId, this.Page);

                }
                Response.Redirect("~/pages/WinIKSZ_Szoc/Start.aspx");
            }
            // Only file names starting with default.aspx may be requested without authentication;
            // any other page ends the session and returns to the login page.
            if (!Request.IsAuthenticated && !Fuggvenyek.PageAndBrowserFunctions.GetUrlFileName(false).ToLower().StartsWith("default.aspx"))
            {
                page_exit();
            }
        }

        protected void Page_OnUnload(object sender, EventArgs e)
        {

        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The Firefox version check runs only for anonymous requests to the login page, and
            // only while the LABELNOVERSIO text is "false".
            if (!Request.IsAuthenticated && Fuggvenyek.PageAndBrowserFunctions.GetUrlFileName(false).ToLower() == "default.aspx")
            {
                if (Fuggvenyek.PageAndBrowserFunctions.isFirefox(Request) && Fuggvenyek.PageAndBrowserFunctions.isLessVersion(Request, FIREFOX_MINVERSION) && LABELNOVERSIO.Text.Equals("false")) Response.Redirect("~/Deprecated.aspx?browser=" + FIREFOX_OFFER);
            }

            // Sets the thread culture to hu-HU, so date and number formatting and parsing later in
            // this request follow Hungarian rules.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("hu-HU");

            Default loginDefault = new Default();
            Session["UserName"] = Page.User.Identity.Name;

            if (Page.User.Identity.Name == null && !(Fuggvenyek.PageAndBrowserFunctions.GetUrlFileName(false).ToLower().StartsWith("default.aspx")))
            {
                page_exit();
                return;
            }

            if (Page.User.Identity.Name != null)
            {
                FutLBLUserName.Text = Page.User.Identity.Name; FutLBLUserName.Visible = true;
                // A false result from checkItem means the online entry for this user and module no
                // longer matches this session, so the session is ended.
                if (Page.User.Identity.Name.Length > 0 && !checkItem()) page_exit();
            }

            // The substitute's name label is shown only when a name is returned; an empty string
            // hides it.
            string HelyettesitoFullName = WinIKSZ.getHelyettesNameStatic();
            
            if (!String.IsNullOrEmpty(HelyettesitoFullName))
            {
                setLabelHelyettesito(HelyettesitoFullName);
            }
            else
            {
                setLabelHelyettesito("");
            }

            // a session hosszának állítása
            if (!(Session.Timeout == 240)) Session.Timeout = 240;

            // For anonymous requests the login form data is rebuilt on every request: the database
            // type and office name are stored in the session before the drop-downs are filled.
            if (!Request.IsAuthenticated)
            {
                Szervezetek SzervObj = new Szervezetek(Page);

                Session[SESSION_DBTIPUS] = SzervObj.getDBTipus();
                if (Session[SESSION_DBTIPUS].Equals("1"))
                {
                    try
                    {
                        Session[SESSION_HIVNEVE] = ConfigurationManager.AppSettings["HivatalNeve"];
                    }
                    catch (Exception)
                    {
                        Session[SESSION_HIVNEVE] =string.Empty;
                    }
                }
                else
                {
                    Session[SESSION_HIVNEVE] =string.Empty;
                }
                rechargeDropdowns(SzervObj);
            }

            // A MODAL parameter hides the main layout block; openHelp opens the help page with
            // MODAL=1 so it appears without the surrounding frame.
            if (Request.Params["MODAL"] != null)
            {
                main.Visible = false;
            }

            // rechargeDropdowns, called above, may set the error flag in this same request, so its
            // cookie message is shown here and both keys are cleared at once.
            if (Session[SESSION_LOGERR] != null)
            {
                LogErrMsg.Text = Session[SESSION_LOGMSG].ToString();
                LogErrMsg.Visible = true;
                // session törlések
                Session[SESSION_LOGERR] = null;
                Session[SESSION_LOGMSG] = null;
            }
            else
            {
                LogErrMsg.Visible = false;
            }

            // The catch covers a session without an office name, where ToString on null throws.
            try
            {
                FutLitHivatal.Text = Session[SESSION_HIVNEVE].ToString();
            }
            catch (Exception)
            {
                FutLitHivatal.Text = string.Empty;
            }
            // Handlers attached in code are not kept between requests, so this one is attached on
            // every load; control click events are raised after Load, so the handler is in place
            // before the click is processed.
            ImageButtonAdmin.Click += ImageButtonAdmin_Click;
        }

        /// <summary>
        /// Toggles a label that lists each session value with its size when serialized by
        /// BinaryFormatter. Values that cannot be serialized show "??" and are left out of the
        /// total. Example: entries of 120 and 80 bytes give a total of 200.
        /// </summary>
        private void ImageButtonAdmin_Click(object sender, ImageClickEventArgs e)
        {
            LabelSessionInfo.Text = "";

            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms;
            long totalSessionSize = 0;

            LabelSessionInfo.Visible = !LabelSessionInfo.Visible;
            if (LabelSessionInfo.Visible)
            {
                foreach (var obj in Page.Session)
                {
                    try
                    {
                        ms = new MemoryStream();
                        bf.Serialize(ms, Page.Session[obj.ToString()]);
                        LabelSessionInfo.Text += String.Format("{0} {1} byte <br/>{2}", obj, ms.Length, Environment.NewLine);
                        totalSessionSize += ms.Length;
                    }
                    catch (Exception)
                    {
                        LabelSessionInfo.Text += String.Format("{0} ?? byte <br/>", obj);
                    }
                }
                LabelSessionInfo.Text += String.Format("Összesen {0} byte <br/>", totalSessionSize);
            }

        }

        #region Page Events

        protected void Login1_LoggingIn(object sender, LoginCancelEventArgs e)
        {
            // Stores the three selections in the persistent cookie; if a control is missing, the
            // exception is caught and the login goes on without updating the cookie.
            try
            {
                Response.Cookies[COOCKIE_IKSZ][COOCKIE_AKTJARAS] = FutDropDownLisJarasID.SelectedValue.ToString();
                Response.Cookies[COOCKIE_IKSZ][COOCKIE_AKTMODUL] = getSelectedModulDDL().SelectedValue.ToString();
                Response.Cookies[COOCKIE_IKSZ][COOCKIE_AKTDB] = getSelectedDataBaseDDL().SelectedValue.ToString();
                Response.Cookies[COOCKIE_IKSZ].Expires = DateTime.MaxValue;
            }
            catch (Exception)
            {

            }

            // With no database in the list there is no connection index to read, so the rest of
            // the session setup is skipped.
            if (FutDropDownListDatabase.Items.Count == 0)
            {
                return;
            }


            // Label1 is a TextBox whose posted text is kept as the page height; TextBoxWidth gives
            // the width that SetControlMax later uses.
            Session[SESSION_PAGEHEIGHT] = Label1.Text;
            Session[SESSION_PAGEWIDTH] = TextBoxWidth.Text;

            // Cleared so that no module code from a previous login carries over into this session.
            Session[SESSION_MODUL_CODE] = null;

            Session[SESSION_CONNS] = ConfigurationManager.ConnectionStrings[ConnectionIndex].Name;
            Session[SESSION_CONNECTEDTELEPULES] = this.FutDropDownListDatabase.SelectedItem.Text;

          
            #region jogosultság ellenőrzése
            // Counts AdmUser rows with the typed user name and a validity date not earlier than
            // now. Zero means the user is missing or expired: the message is stored for Page_Load
            // and the browser goes back to the login page. Apostrophes are doubled to keep the
            // name inside the SQL literal.
            if (Fuggvenyek.DBFuncs.getValueFromSql<int>("select count(Userid) res from AdmUser where FelhNev='" + ((TextBox)getLoginElement("UserName")).Text.Replace("'", "''") + "' and Ervenyesseg>='" + Extensions.ToStr(DateTime.Now, true, false) + "'", null, "res", false) == 0)
            {
                Session[SESSION_LOGERR] = string.Empty;
                Session[SESSION_LOGMSG] = "A felhasználó érvényessége lejárt!";
                Response.Redirect("~/Default.aspx");
            }
            else
            #endregion
            {
                try
                {
                    // Each connection may map to its own membership provider; if the lookup fails,
                    // Login1 keeps its configured provider.
                    string connectionName = ConfigurationManager.ConnectionStrings[ConnectionIndex].Name;
                    string membershipProvider = Fuggvenyek.ConfigAndConnectionFunctions.getMembershipProviderName(connectionName);
                    ((Login)LoginView1.FindControl("Login1")).MembershipProvider = membershipProvider;
                }
                catch (Exception)
                {
                }

                // Looks the user up through the current provider; the false argument asks the
                // provider not to update the user's last-activity time.
                MembershipUser user2 = Fuggvenyek.ConfigAndConnectionFunctions.getCurrentMembershipProvider(Page).GetUser(((TextBox)((Login)LoginView1.FindControl("Login1")).FindControl("UserName")).Text, false);
                if (user2 == null)
                {
                    Response.Redirect("~/Default.aspx");
                    return;
                }
                else
                {

                    // An approved, locked-out user is unlocked once the lockout time plus
                    // PasswordAttemptWindow minutes has passed. Example: locked at 10:00 with a
                    // window of 10, any attempt after 10:10 unlocks the account first.
                    if (user2 != null && user2.IsApproved && user2.IsLockedOut
                        && user2.LastLockoutDate.AddMinutes(Fuggvenyek.ConfigAndConnectionFunctions.getCurrentMembershipProvider(Page).PasswordAttemptWindow) < DateTime.Now)
                    {
                        user2.UnlockUser();
                    }
                    string selectedModulID = getSelectedModulDDL().SelectedValue.ToString();

                    Session[SESSION_MODULID] = selectedModulID;
                    Session[SESSION_MODUL_NAME] = getSelectedModulDDL().SelectedItem.Text;

                    // Reg.toSession must run before getCurrentReg, which reads the registration
                    // that this call stores for the chosen connection index.
                    Reg.toSession(Page, ConnectionIndex);
                    Reg currenetReg = Reg.getCurrentReg(Page);

                    Session[SESSION_IRATCONNECTION] = currenetReg.getIratmintaConnection();

                    SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                    builder.ConnectionString = ConfigurationManager.ConnectionStrings[currenetReg.getIratmintaConnection()].ConnectionString;

                    Session[SESSION_IRATDB] = builder.InitialCatalog;

                    // For database type "0" the office name comes from the registration,
                    // overriding the empty value stored for anonymous requests.
                    if (Session[SESSION_DBTIPUS].Equals("0"))
                    {
                        Session[SESSION_HIVNEVE] = currenetReg.getSzervezetNev();
                        FutLitHivatal.Text = currenetReg.getSzervezetNev();
                    }

                    // One connection is opened here and shared by the usage checks, the permission
                    // query and the FOKA queries below.
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                    {
                        if (!con.State.Equals(ConnectionState.Open)) con.Open();

                        // Element 0 tells whether the first deadline has passed and element 1 the
                        // second. If the second has not passed, interface use is enabled. If the
                        // first has passed, every user except admin becomes read-only.
                        bool[] lejartHataridok = IsLejartAHatarido();
                        if (!lejartHataridok[1])
                        {
                            Session[SESSION_INTERFACEUSE] = "1";
                        }
                        if (!user2.UserName.Equals("admin") && lejartHataridok[0])
                        {
                            Session[SESSION_READONLYUSE] = "1";
                        }

                        // WinIKSZ bejelentkezéskor Webiksz használat feltöltése.
                        if (!Fuggvenyek.IsHQ())
                        {
                            // Applies only to database type "0" with module 13, 14 or 21.
                            if (Session[SESSION_DBTIPUS] != null && Session[SESSION_DBTIPUS].Equals("0")
                                && new[] { 13, 14, 21 }.Contains(getModulID())
                            )
                            {
                                // When interface use is not yet enabled, the settlement's PTELL
                                // date is fetched. Derived values are written, and interface use
                                // is enabled if that date is still in the future.
                                if (Session[SESSION_INTERFACEUSE] == null || !Session[SESSION_INTERFACEUSE].Equals("1"))
                                {
                                    CheckingAdatbazisTelepulesUDF(con);
                                    string Telepules = GetTelepulesBeallitOnce(con);
                                    if (!String.IsNullOrEmpty(Telepules)) 
                                    {
                                        DateTime webIkszHasznalat = getPTellHasznalat(Telepules);
                                        // DateTime.MinValue is what getPTellHasznalat returns when
                                        // the call fails, so nothing is written in that case.
                                        if (webIkszHasznalat != DateTime.MinValue)
                                        {
                                            // Example: day 15 and month 3 give THaztartas 105 and
                                            // TUgyfel 21. TErtek is the year times 13 and TErtek2
                                            // is that plus the month. The update has no WHERE
                                            // clause, so it writes every row of SzeHaztartasStat.
                                            int wyear = int.Parse(webIkszHasznalat.ToString("yyyy"));
                                            int wmonth = int.Parse(webIkszHasznalat.ToString("MM"));
                                            int wday = int.Parse(webIkszHasznalat.ToString("dd"));
                                            string _szoveg = string.Empty;
                                            _szoveg = "update SzeHaztartasStat set " +
                                                       " THaztartas = " + (wday * 7).ToString() +
                                                       " ,TUgyfel = " + (wmonth * 7).ToString() +
                                                       " ,TErtek = " + (wyear * 13).ToString() +
                                                       " ,TErtek2 = " + ((wyear * 13 + wmonth)).ToString() +
                                                       "";
                                            Fuggvenyek.DBFuncs.execSqlcon(con, _szoveg, null, CommandType.Text, null);
                                            if (webIkszHasznalat > DateTime.Now)
                                            {
                                                Session[SESSION_INTERFACEUSE] = "1";
                                            }
                                        }
                                    }
                                }
                                // For read-only sessions and for admin, the WebIKSZ usage date
                                // decides the flag. A past date sets read-only, even for admin,
                                // and a future date clears it, even when the deadline check above
                                // set it.
                                if (IsReadOnlyUse(Page) || user2.UserName.Equals("admin"))
                                {
                                    CheckingAdatbazisTelepulesUDF(con);
                                    string Telepules = GetTelepulesBeallitOnce(con);
                                    if (!String.IsNullOrEmpty(Telepules.Trim())) 
                                    {
                                        DateTime webIkszHasznalat = getWebIKSZHasznalat((Telepules.Trim()));
                                        if (webIkszHasznalat != DateTime.MinValue)
                                        {
                                            int wyear = int.Parse(webIkszHasznalat.ToString("yyyy"));
                                            int wmonth = int.Parse(webIkszHasznalat.ToString("MM"));
                                            int wday = int.Parse(webIkszHasznalat.ToString("dd"));
                                            string _szoveg = string.Empty;
                                            // Example: day 15 and month 3 give Haztartas 45 and
                                            // Ugyfel 9. Ertek is the year times 7 and Ertek2 is
                                            // that plus the month. Like the update above, this one
                                            // applies to every row.
                                            _szoveg = "update SzeHaztartasStat set " +
                                                       " Haztartas = " + (wday*3).ToString() +
                                                       " ,Ugyfel = " + (wmonth*3).ToString() +
                                                       " ,Ertek = " + (wyear*7).ToString() +
                                                       " ,Ertek2 = " + ((wyear*7 + wmonth)).ToString() +
                                                       "";
                                            Fuggvenyek.DBFuncs.execSqlcon(con, _szoveg, null, CommandType.Text, null);
                                            if (webIkszHasznalat < DateTime.Now)
                                            {
                                                Session[SESSION_READONLYUSE] = "1";
                                            }
                                            else
                                            {
                                                Session[SESSION_READONLYUSE] = null;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Looks up the selected module by its Id attribute in the module XML; the
                        // Modul attribute feeds permModul and the permission query. A module ID
                        // missing from the XML gives a null node, and reading its attributes
                        // throws.
                        XmlNode myNode = XmlModuls.GetXmlDocument().SelectSingleNode("/Elements/Element[@Id=" + int.Parse(selectedModulID).ToString(CultureInfo.InvariantCulture) + "]");
                        String modul = myNode.Attributes["Modul"].InnerText;

                        if (user2 != null)
                        {
                            // Registers this login in UserOnline and keeps the returned ID, which
                            // checkItem later compares to detect a newer login of the same user in
                            // the same module.
                            Session[SESSION_USER_ONLINE] = UserOnline.NewItem(user2.UserName, int.Parse(selectedModulID));

                            // Without module permission the start-page flag stays unset, so
                            // Page_Init does not redirect on the next request.
                            if (permModul(user2, modul))
                            {
                                Session[SESSION_STARTPAGE] = "1";
                            }

                            // Admin logins are written to the log in the main database; other
                            // users get their permission table built and stored in UserOnline.
                            if (user2.UserName.Equals("admin"))
                            {
                                string webtelepulesConnectionString = ConfigurationManager.ConnectionStrings[Reg.getCurrentReg(Page).getMainConnection()].ConnectionString;
                                SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(webtelepulesConnectionString);
                                String webtelepulesDB = b.InitialCatalog;
                                LogAdmin.WriteLog(webtelepulesDB, LogAdmin.LogEvent.LOGIN, Context.Request.UserHostAddress);
                            }
                            else
                            {
                                selectPermissionTable(con, new UserAdatok().Ret_AdmUserID(user2.UserName).ToString(), user2.UserName, modul);
                            }
                            
                        }
                        else
                        {
                            page_exit();
                            return;
                        }

                        //FOKA
                        FokaControl.SetFOKAJogosult(Page, false);
                        // FOKA is first switched off, then switched on for admin or database type
                        // "1". It is switched on only when master..FokaState has a Jog date not
                        // yet passed and FokaParams has an active row whose DBName matches this
                        // database. Any error leaves it off.
                        if (user2.UserName.Equals("admin") || (Session[SESSION_DBTIPUS] != null && Session[SESSION_DBTIPUS].Equals("1")))
                        {
                            try
                            {
                                SqlConnectionStringBuilder builderClient = new SqlConnectionStringBuilder();
                                SqlConnectionStringBuilder builderServer = new SqlConnectionStringBuilder();
                                builderClient.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                                builderServer.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                                builderServer.InitialCatalog = "master";
                                                                
                                int? FokaAktivValue = (int?)Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, "select (case when exists (select 1 from master..FokaState where Jog >= getDate()) then 1 else 0 end) res")[0][0];
                        
                                int? DBFokaAktivValue= (int?)Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                                    "select (case when exists (select 1 from master..FokaParams where (DBName like '" + builderClient.InitialCatalog + "') and (Aktiv=1) ) then 1 else 0 end) res"
                                )[0][0];

                                FokaControl.SetFOKAJogosult(Page, (DBFokaAktivValue > 0 && FokaAktivValue > 0) ? true : false);

                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    if (Request.IsAuthenticated)
                    {
                        if (FutDropDownListDatabase != null)
                        {
                            FutDropDownListDatabase.Items.Clear();
                            FutDropDownListDatabase.EnableViewState = false;
                        }
                    }

                    Szervezetek SzervObj = new Szervezetek(Page);
                }
            }
        }

        /// <summary>
        /// Clears the start-page flag so a failed login never triggers the start-page redirect.
        /// </summary>
        protected void KSZH_Future_LoginError(object sender, EventArgs e)
        {
            Session[SESSION_STARTPAGE] = null; // nem jott letre a session:ures
        }
        /// <summary>
        /// Removes the user's online entry and, for users in the Admin role, writes a logout log
        /// entry. Errors are ignored, and page_exit in finally always abandons the session and
        /// redirects.
        /// </summary>
        protected void LoginStatus_LoggingOut(object sender, LoginCancelEventArgs e)
        {
            try
            {
                UserOnline.clearItem(Page.User.Identity.Name, int.Parse(Session[SESSION_MODULID].ToString()));

                // Log adminisztrációs adatbázisban
                if (HttpContext.Current.User.IsInRole("Admin"))
                {
                    string webtelepulesConnectionString = ConfigurationManager.ConnectionStrings[Reg.getCurrentReg(Page).getMainConnection()].ConnectionString;
                    SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(webtelepulesConnectionString);
                    String webtelepulesDB = b.InitialCatalog;

                    LogAdmin.WriteLog(webtelepulesDB, LogAdmin.LogEvent.LOGOUT, Context.Request.UserHostAddress);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                page_exit();
            }

            Session.RemoveAll();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs for anonymous requests. It checks cookie support and, on the first load, fills the
        /// module and organisation lists. It restores earlier choices from the IKSZ cookie and
        /// rebuilds the database list for the chosen module and organisation.
        /// </summary>
        private void rechargeDropdowns(Szervezetek SzervObj)
        {
            //cookie teszt
            bool cookieteszt = false;
            // Passes when this is a first, non-postback request without the IKSZ cookie, where a
            // random test value is written to the response. It also passes when the request
            // already carries that cookie. A postback without the cookie throws on the null cookie
            // and leaves the test failed.
            try
            {
                String ctest = new Random().Next(111111111, 999999999).ToString();
                if (Request.Cookies[COOCKIE_IKSZ] == null && !IsPostBack)
                {
                    Response.Cookies[COOCKIE_IKSZ]["ctest"] = ctest;
                    cookieteszt = true;
                }
                else
                {
                    Request.Cookies[COOCKIE_IKSZ]["ctest"] = ctest;
                    cookieteszt = Request.Cookies[COOCKIE_IKSZ]["ctest"] == ctest;
                }
            }
            catch (Exception)
            {
            }
            // The message is shown at once, and the flag lets Page_Load show it and clear both
            // keys later in this same request.
            if (!cookieteszt)
            {
                Session[SESSION_LOGMSG] = "Az oldal helyes működéséhez a böngészőben engedélyezni kell a coockie-k(sütik) használatát.";
                Session[SESSION_LOGERR] = "1";
                LogErrMsg.Text = Session[SESSION_LOGMSG].ToString();
                LogErrMsg.Visible = true;
            }
            // Example: database type "1" outside the own network gives modules 14, 13, 15 and 17.
            // On the own network all of 21, 17, 2, 10, 11 and 27 are added as well.
            if (!IsPostBack)
            {
                DropDownList ModulDDL = getSelectedModulDDL();
                ModulDDL.Items.Clear();
                ModulDDL.Items.Add(new ListItem("Szociálpolitika", "14"));                
                ModulDDL.Items.Add(new ListItem("Gyermekvédelem", "13"));
                ModulDDL.Items.Add(new ListItem("Pénzügy", "15"));

                bool drNet = Fuggvenyek.ConfigAndConnectionFunctions.IsOursNetwork();

                if (SzervObj.getDBTipus() == "0" | drNet)
                {
                    ModulDDL.Items.Add(new ListItem("Bérlakás és nem lakás céljára vonatkozó nyilvántartó", "21"));
                }
                if (SzervObj.getDBTipus() == "1" | drNet)
                {
                    ModulDDL.Items.Add(new ListItem("Gyámhivatali modul", "17"));
                }
                if (drNet)
                {
                    ModulDDL.Items.Add(new ListItem("Étkeztetés", "2"));
                    ModulDDL.Items.Add(new ListItem("Család és Gyermekjólét Szolgálat", "10"));
                    ModulDDL.Items.Add(new ListItem("Család és Gyermekjólét Központ", "11"));
                    ModulDDL.Items.Add(new ListItem("Alapszolgáltatások", "27"));                    
                }

                // Organisations are listed by name, with their id as the item value; the label
                // reads "Szervezet" for database type "0".
                List<SzervezetElem> SzervElemLista = SzervObj.getElemek();
                SzervElemLista = SzervElemLista.OrderBy(o => o.nev).ToList();

                FutDropDownLisJarasID.Items.Clear();
                foreach (SzervezetElem elem in SzervElemLista)
                {
                    FutDropDownLisJarasID.Items.Add(new ListItem(elem.nev, elem.id));
                }
                if (SzervObj.getDBTipus().Equals("0"))
                {
                    FutLabelJaras.Text = "Szervezet";
                }

                O_Infok.Visible = (SzervObj.getDBTipus() == "0" ? true : false);
                J_Infok.Visible = (SzervObj.getDBTipus() == "1" ? true : false);
            }
            // Restores the saved organisation on the first load only. If the stored value is not
            // in the list, the SelectedValue setter throws and the first item is selected instead.
            String setting = null;
            if (cookieteszt)
            {
                try
                {
                    setting = Request.Cookies[COOCKIE_IKSZ][COOCKIE_AKTJARAS];
                    if (FutDropDownLisJarasID != null && !IsPostBack)
                        if (setting != null)
                        {
                            FutDropDownLisJarasID.SelectedValue = setting;
                        }
                }
                catch (Exception)
                {
                    FutDropDownLisJarasID.SelectedIndex = 0;
                }
            }
            DropDownList FutDropDownListModulIDs = getSelectedModulDDL();

            // The same restore for the module list. setting keeps the cookie's module value, which
            // the database lookup below uses when no module is selected.
            setting = null;
            if (cookieteszt)
            {
                try
                {
                    setting = Request.Cookies[COOCKIE_IKSZ][COOCKIE_AKTMODUL];
                    if (FutDropDownListModulIDs != null && !IsPostBack)
                        if (setting != null)
                        {
                            FutDropDownListModulIDs.SelectedValue = setting;
                        }
                }
                catch (Exception)
                {
                    if (FutDropDownListModulIDs.Items.Count > 0) FutDropDownListModulIDs.SelectedIndex = 0;
                }
            }

            // The ID of the control that caused the postback decides below whether the database
            // list is rebuilt and whether the cookie's database choice may override the user's.
            string controlId = Fuggvenyek.Control_Functions.GetPostBackControlId(Page);

            DropDownList FutDropDownListDatabase = getSelectedDataBaseDDL();
            // && binds tighter than ||, so the list is rebuilt on the first load, after a module
            // change, or after an organisation change. The module falls back to the cookie value
            // and then to "14". A single-item organisation list passes -1 instead of an ID.
            if (FutDropDownListDatabase != null && FutDropDownListModulIDs != null && (!IsPostBack || IsPostBack && controlId.Equals(CONTROLID_DropDownListModulIDs) || controlId.Equals(CONTROLID_DropDownLisJarasID)))
            {
                List<ConnectionPeer> searchIDs = Reg.readRegByModulSzervID(Page, int.Parse(FutDropDownListModulIDs.SelectedValue != "" ? FutDropDownListModulIDs.SelectedValue : setting == null ? "14" : setting),
                       FutDropDownLisJarasID.Items.Count == 1 ? -1 : int.Parse(FutDropDownLisJarasID.SelectedValue));

                FutDropDownListDatabase.Items.Clear();
                foreach (ConnectionPeer peer in searchIDs)
                {
                    FutDropDownListDatabase.Items.Add(new ListItem(peer.name, peer.index + ""));
                }
                // Ábécérendbe rendezve a listát
                Fuggvenyek.Control_Functions.ReorderAlphabetized(FutDropDownListDatabase);

                if (cookieteszt)
                {
                    try
                    {
                        // The saved database is restored unless the user just picked one; an
                        // unknown value falls back to the first item.
                        if (!controlId.Equals(CONTROLID_DropDownListDatabase) && Request.Cookies[COOCKIE_IKSZ] != null && Request.Cookies[COOCKIE_IKSZ][COOCKIE_AKTDB] != null)
                        {
                            FutDropDownListDatabase.SelectedValue = Request.Cookies[COOCKIE_IKSZ][COOCKIE_AKTDB].ToString();
                        }
                    }
                    catch (Exception)
                    {
                        if (FutDropDownListDatabase.Items.Count > 0) FutDropDownListDatabase.SelectedIndex = 0;
                    }
                }
            }
            // ha egy elem van akkor nem muszaj az inactiv
            FutDropDownLisJarasID.Enabled = !(FutDropDownLisJarasID.Items.Count == 1);
            FutDropDownListDatabase.Enabled = !(FutDropDownListDatabase.Items.Count == 1);
        }

        /// <summary>
        /// Users in the Admin role always pass; for others the result comes from
        /// UserAdatok.setModulAndUser, which also receives the Response.
        /// </summary>
        public bool permModul(MembershipUser user, String modul)
        {
            if (Fuggvenyek.ConfigAndConnectionFunctions.getCurrentRoleProvider(Page).IsUserInRole(user.UserName, "Admin"))
                return true;
            else
                return new UserAdatok().setModulAndUser(user.UserName, modul, Page.Response);

        }

        /// <summary>
        /// Admin always passes. Otherwise the ID from UserOnline for this user and module is
        /// compared with the one stored at login. Example: stored 5 but registry 7 gives false. A
        /// missing value, a registry result of -1 or any exception gives true.
        /// </summary>
        public bool checkItem()
        {
            if (Page.User.Identity.Name.ToLower().Equals("admin"))
                return true;
            try
            {
                if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(Page, SESSION_MODULID))
                {
                    int itemId = UserOnline.getItem(Page.User.Identity.Name, int.Parse(Session[SESSION_MODULID].ToString()));
                    if ((itemId > -1)
                        && !Fuggvenyek.SessionFunctions.isSelectedIDNull(Page, SESSION_USER_ONLINE))
                    {
                        if (itemId != (int)Session[SESSION_USER_ONLINE]) return false;
                    }
                }
            }
            catch (Exception)
            {
            }
            return true;

        }

        /// <summary>
        /// A null caption hides the label, while an empty string keeps it visible but blank.
        /// </summary>
        public void setCaption(string caption = null)
        {
            if (caption == null)
            {
                FutlbCaption.Text = "";
                FutlbCaption.Visible = false;
            }
            else
            {
                FutlbCaption.Text = caption;
                FutlbCaption.Visible = true;
            }
        }

        /// <summary>
        /// helyettesito must not be null, since its Length decides visibility.
        /// </summary>
        public void setLabelHelyettesito(string helyettesito)
        {
            FutLabelHelyettesito.Text = helyettesito;
            FutLabelHelyettesito.Visible = helyettesito.Length > 0;
        }
        public void setHelpVisible(bool vis) {
            ImageButtonHelp.Visible = vis;
        }

        public void setSessionInfoVisible(bool vis) {
            ImageButtonAdmin.Visible = vis;
        }

        /// <summary>
        /// Opens the help page only when a help URL is stored in the session. The 1000 × 670 popup
        /// loads Help.aspx with MODAL=1, which hides its main frame.
        /// </summary>
        protected void openHelp(object sender, ImageClickEventArgs e)
        {
            if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(Page, SESSION_HELP_URL))
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(Page, "../../../../../../../../../pages/Common/common_pages/Help.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }
        }

        private void selectPermissionTable(SqlConnection con, string userId, string user_name, string modulId)
        {
            String userRollNumberQuery = "SELECT COUNT( csop.CsoportID) FROM AdmUser U\r\n" +
                "                LEFT OUTER JOIN AdmSzerepkor AS szerep ON szerep.UserID=U.UserId\r\n" +
                "                LEFT OUTER JOIN AdmCsoport AS csop ON csop.CsoportID IN (szerep.CsoportID,U.CsoportID)\r\n" +
                "                WHERE U.UserID=@UserID AND csop.modul & @ModulID = @ModulID";

            String userRollsQuery = "SELECT csop.CsoportID,csop.JogID FROM AdmUser U\r\n" +
                "                LEFT OUTER JOIN AdmSzerepkor AS szerep ON szerep.UserID=U.UserId\r\n" +
                "                LEFT OUTER JOIN ADmJogcsop AS csop ON csop.CsoportID IN (szerep.CsoportID,U.CsoportID)\r\n" +
                "                WHERE U.UserID=@UserID";

            String permissionExtendedQuery = "SELECT UserRolls.CsoportID, act.JogID, act.JogActionID, act_csop.Enabled, act_csop.Visible, act.Name AS Name \r\n" +
                "                FROM (\r\n" +
                "                    SELECT csop.CsoportID\r\n" +
                "                    FROM AdmUser AS F\r\n" +
                "                    LEFT OUTER JOIN AdmSzerepkor AS szerep ON szerep.UserID=F.UserId\r\n" +
                "                    LEFT OUTER JOIN AdmCsoport AS csop ON csop.CsoportID IN (szerep.CsoportID,F.CsoportID)\r\n" +
                "                    WHERE F.UserID=@UserID AND csop.modul & @ModulID = @ModulID\r\n" +
                "                ) UserRolls\r\n" +
                "                LEFT OUTER JOIN AdmcsoportAction AS act_csop ON act_csop.CsoportID=UserRolls.CsoportID\r\n" +
                "                LEFT OUTER JOIN AdmjogAction AS act ON act.JogActionID=act_csop.JogActionID\r\n" +
                "                WHERE act_csop.JogActionID IS NOT NULL\r\n" +
                "                ORDER BY act.JogID, act.JogActionID, UserRolls.CsoportID;";

            string query = userRollNumberQuery + ";" + userRollsQuery + ";" + permissionExtendedQuery;
            DataSet ds = new DataSet();
            using (SqlCommand cmd = new SqlCommand(query, con))
            {
                cmd.Parameters.Add("@UserID", SqlDbType.NVarChar, -1).Value = userId;
                cmd.Parameters.Add("@ModulID", SqlDbType.NVarChar, -1).Value = modulId;
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    try
                    { da.Fill(ds); }
                    catch { }
                }
            }
            if (ds != null)
            {
                DataTable myTable = ds.Tables[0];
                int roll_count = int.Parse(myTable.Rows[0][0].ToString());
                Hashtable hash = permissionsToHash(roll_count, ds.Tables[2], ds.Tables[1]);
                UserOnline.addItemPermAct(user_name, hash);
            }
        }

        /// <summary>
        /// Walks consecutive rows with the same JogID and action name, counting and collecting the
        /// granting groups. An action maps to "true" when all module groups grant it or when
        /// FindPermission finds no other group of the user on that JogID. The result maps JogID to
        /// a table of granted action names.
        /// </summary>
        private static Hashtable permissionsToHash(int roll_count, DataTable myTable, DataTable myPermission)
        {
            // Example: roll_count 2 with rows (JogID 1, "Edit", group 4), (1, "Edit", 5) and (1,
            // "Del", 4). Edit has a count of 2, so it is granted. Del is granted only if table 1
            // has no row for JogID 1 outside group 4.
            int CsoportCount = -1;
            string oldActionName = "-1";
            int oldJogID = -1;
            string CsoportIDk = "";
            int rows = myTable.Rows.Count;
            Hashtable csop0 = new Hashtable(), globalHash = new Hashtable();
            foreach (DataRow myRow in myTable.Rows)
            {
                // Rows from the outer joins with no JogID are skipped.
                if (myRow["JogID"].ToString().Equals("")) continue;

                int JogID = int.Parse(myRow["JogID"].ToString());
                string myActionName = myRow["Name"].ToString();
                if (!(myActionName.Equals(oldActionName) && JogID == oldJogID))
                {
                    if (CsoportCount > 0)
                    {
                        if (CsoportCount == roll_count || !FindPermission(myPermission, oldJogID, CsoportIDk))
                        {
                            csop0.Add(oldActionName, "true");
                        }
                        if (JogID != oldJogID)
                        {
                            // The ORDER BY on JogID keeps each JogID in one run of rows, which
                            // this Add relies on, because Hashtable.Add throws on a repeated key.
                            globalHash.Add(oldJogID, csop0.Clone());
                            csop0.Clear();
                        }
                    }
                    CsoportCount = 1;
                    oldActionName = myActionName;
                    oldJogID = JogID;
                    CsoportIDk = myRow["CsoportID"].ToString();
                }
                else
                {
                    CsoportIDk = String.Format("{0},{1}", CsoportIDk, myRow["CsoportID"].ToString());
                    CsoportCount++;
                }
                // The last row is detected by reference inside the loop, and the group still
                // pending is written out there because no later row will trigger it.
                if (myRow == myTable.Rows[rows - 1])
                {
                    if (CsoportCount == roll_count || !FindPermission(myPermission, oldJogID, CsoportIDk))
                    {
                        csop0.Add(myActionName, "true");
                    }
                    globalHash.Add(JogID, csop0.Clone());
                    csop0.Clear();
                    break;
                }
            }
            return globalHash;
        }

        /// <summary>
        /// Builds a DataTable.Select filter such as "CsoportID NOT IN (4,5) AND JogID=3" and
        /// reports whether any row matches.
        /// </summary>
        private static Boolean FindPermission(DataTable dt, int JogID, string CsoportIDs)
        {
            DataRow[] foundRows;
            foundRows = dt.Select("CsoportID NOT IN (" + CsoportIDs + ") AND JogID=" + JogID);
            return (foundRows.Length != 0);
        }

        /// <summary>
        /// Database type "1" reads from the first configured connection string and any other type
        /// from the registration's main connection. The first row of SQL_JOGOSULTSAGOK must hold
        /// two DateTime columns, each compared with now. Any error counts both deadlines as passed.
        /// </summary>
        private bool[] IsLejartAHatarido()
        {
            DateTime adat1, adat2;
            SqlConnection con;
            if (this.Session[SESSION_DBTIPUS].Equals("1"))
            {
                con = new SqlConnection(ConfigurationManager.ConnectionStrings[0].ConnectionString);
            }
            else
            {
                con = new SqlConnection(ConfigurationManager.ConnectionStrings[Reg.getCurrentReg(Page).getMainConnection()].ConnectionString);
            }
            try
            {
                con.Open();
                SqlCommand cmd = new SqlCommand(kozszolgalati.pages.admin.Jogosultsag.SQL_JOGOSULTSAGOK, con);
                DataSet ds = new DataSet();
                new SqlDataAdapter(cmd).Fill(ds);
                DataRowCollection rows = ds.Tables[0].Rows;
                adat1 = (DateTime)rows[0][0];
                adat2 = (DateTime)rows[0][1];
                con.Close();
                return new bool[] { adat1 < DateTime.Now, adat2 < DateTime.Now };
            }
            catch (Exception)
            {
                con.Close();
                return new bool[] { true, true };
            }
        }

        /// <summary>
        /// Calls the user-permission SOAP service at the UserPermissionServiceUrl app setting. Any
        /// failure returns DateTime.MinValue, which the login code treats as no date.
        /// </summary>
        private DateTime getPTellHasznalat(string telepules)
        {
            DateTime ptellhasznalat = DateTime.MinValue;
            System.ServiceModel.Channels.Binding myBinding = new System.ServiceModel.BasicHttpBinding()
            {
                Name = "user_permissionSoap",
            };
            System.ServiceModel.EndpointAddress myEndpointAddress = new System.ServiceModel.EndpointAddress(ConfigurationManager.AppSettings["UserPermissionServiceUrl"]);
            try
            {
                user_permissionSoapClient myUserProperty = new user_permissionSoapClient(myBinding, myEndpointAddress);
                ptellhasznalat = myUserProperty.WebIkszPTELLHasznalatLehoz(telepules);
            }
            catch (Exception)
            {
            }
            return ptellhasznalat;
        }

        /// <summary>
        /// Same call pattern as getPTellHasznalat but asks for the WebIKSZ usage date; failure
        /// likewise gives DateTime.MinValue.
        /// </summary>
        private DateTime getWebIKSZHasznalat(string telepules)
        {
            DateTime webIkszHasznalat = DateTime.MinValue;
            System.ServiceModel.Channels.Binding myBinding = new System.ServiceModel.BasicHttpBinding()
            {
                Name = "user_permissionSoap",
            };
            System.ServiceModel.EndpointAddress myEndpointAddress = new System.ServiceModel.EndpointAddress(ConfigurationManager.AppSettings["UserPermissionServiceUrl"]);
            try
            {
                user_permissionSoapClient myUserProperty = new user_permissionSoapClient(myBinding, myEndpointAddress);
                webIkszHasznalat = myUserProperty.WebIkszHasznalatLehoz(telepules);
            }
            catch (Exception)
            {
            }
            return webIkszHasznalat;
        }

        /// <summary>
        /// With fewer than 10 SzeUgyfel rows, only the stored Town parameter is returned, even when
        /// empty. Otherwise an empty parameter is derived from getAdatbazisTelepules, stripped of
        /// spaces and saved, so later calls read it directly. CheckingAdatbazisTelepulesUDF must
        /// run first, so that function exists.
        /// </summary>
        private string GetTelepulesBeallitOnce(SqlConnection MyConn)
        {
            string Telepules = string.Empty;
            if (Convert.ToInt32(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(MyConn, "select count(1) from SzeUgyfel")[0][0]) < 10)
            {
                Telepules = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(MyConn, "select dbo.GetStrDBParam('Town','')")[0][0].ToString();
                return Telepules;
            }

            Telepules = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(MyConn, "select dbo.GetStrDBParam('Town','')")[0][0].ToString();
            if (string.IsNullOrEmpty(Telepules))
            {
                Telepules = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(MyConn, "select dbo.getAdatbazisTelepules()")[0][0].ToString().ToString();
                Telepules = Telepules.Replace(" ", string.Empty);
                Fuggvenyek.DBFuncs.execSqlcon(MyConn, string.Format("exec dbo.SetStrDBParam 'Town','{0}'", Telepules.Replace("'", "''")));
            }
            return Telepules;
        }

        /// <summary>
        /// Creates getAdatbazisTelepules when objExists reports "False". The function returns the
        /// name of the settlement that occurs most often among SzeUgyfelCim rows with Elsodleges=1.
        /// </summary>
        private void CheckingAdatbazisTelepulesUDF(SqlConnection MyConn)
        {
            if (Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(MyConn, "select dbo.objExists('getAdatbazisTelepules')")[0][0].ToString().Equals("False"))
            {
                // created function
                string AdatbazisTelepulesUDF = "\r\nCREATE FUNCTION dbo.getAdatbazisTelepules ( )\r\n" +
                    "RETURNS varchar(50)\r\n" +
                    "AS\r\n" +
                    "BEGIN\r\n" +
                    "    declare @nev varchar(50);\r\n" +
                    "    select @nev = (select Q.TelepulesNev from CimTelepules Q where Q.TelepulesID = W.telepulesid) from \r\n" +
                    "    (\r\n" +
                    "    select top 1 telepulesid, count(telepulesid) cnt\r\n" +
                    "    from SzeUgyfelCim \r\n" +
                    "    where Elsodleges=1\r\n" +
                    "    group by telepulesid \r\n" +
                    "    order by count(telepulesid) DESC\r\n" +
                    "    ) W\r\n" +
                    "    return @nev;\r\n" +
                    "END\r\n" +
                    "                ";
                Fuggvenyek.DBFuncs.execSqlcon(MyConn, AdatbazisTelepulesUDF, null, System.Data.CommandType.Text, null);
            }
        }

        #endregion

    }
}
