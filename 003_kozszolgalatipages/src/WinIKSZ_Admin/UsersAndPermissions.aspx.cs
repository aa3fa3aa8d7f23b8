/*
 * Manages application users for one database or, when IsJaras is true, for every database selected
 * in the Databases control. It covers listing, editing, soft deletion, renaming, password resets,
 * XML import and export, and a user statistics report. Each save writes the AdmUser row through
 * modifyAdmUser; where a password is involved, modifyAspUser then recreates the ASP.NET membership
 * account, and optionally an employee row and the user's EllForma links follow. Page_Load must run
 * on every request, because it wires the master control's buttons to this page's handlers and
 * decides which optional controls show. One modal popup is shared by the XML import and the user
 * statistics screens, and the visibility of DropDownListAllapotFeltetel tells the handlers which
 * screen is open.
 */
using System;
using System.Web.UI;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Data.SqlClient;
using Fuggvenyek;
using kozszolgalati.pages.UserControls;
using System.Web.UI.WebControls;
using System.Security.Permissions;
using AjaxControlToolkit;
using System.Data;
using static kozszolgalati.Classes.ServerVariables;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Web.Security;
using System.Text;
using System.Linq;

namespace kozszolgalati.pages.WinIKSZ_Admin
{
    public class UsersAndPermissions : System.Web.UI.Page
    {
        /// <summary>
        /// The page's master, cast from Page.Master at the start of Page_Load; the event handlers
        /// run after Page_Load and rely on it being set by then.
        /// </summary>
        private MasterAndDetail MyMasterPage;
        /// <summary>
        /// Grid control of the user (master) list. Page_Load switches off its default new, select,
        /// edit, delete and tab handlers and attaches this page's methods instead.
        /// </summary>
        private MasterControl MyMasterControl;
        /// <summary>
        /// Grid control of the EllForma link (detail) list; this page only sets its validation
        /// group.
        /// </summary>
        private MasterControl MyDetailControl;
        /// <summary>
        /// ID of the control that caused the current postback. Page_Load reads it before
        /// setControlVisible, which compares it with "ButtonUserImport" to attach the database
        /// panel to the import popup on that postback.
        /// </summary>
        private string PostBackControlId;

        protected Panel PanelKodtarak;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewMaster;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected TabContainer TabContainerMaster;
        protected TabPanel TabPanel1;
        protected Panel PanelMasterAdatok;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFelhNev;
        protected kozszolgalati.pages.UserControls.InputText InputTextTeljesNev;
        protected kozszolgalati.pages.UserControls.InputDate InputDateRogzitesDatuma;
        protected kozszolgalati.pages.UserControls.InputDate InputDateErvenyesseg;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleEmail;
        protected kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownSimpleCsoportID;
        protected UpdatePanel UpdatePanel2;
        protected Panel PanelOnlyOwnEllatas;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxOnlyOwnEllatas;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxOnlyReadEllatas;
        protected kozszolgalati.pages.UserControls.InputDate InputDateJelszoKenysz;
        protected ImageButton ImageButtonJelszoKenysz;
        protected Label LabelJelszoKenysz;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxOnlyRanger;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected Label LabelPTell;
        protected System.Web.UI.HtmlControls.HtmlTable TablePTell;
        protected Panel PanelPtel;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextPTellUserName;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextPTellPass;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextPTellJKSFileName;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine4;
        protected UpdatePanel UpdatePanel1;
        protected ImageButton ImageButtonChangePasswordConfirm;
        protected Label LabelChangePasswordConfirm;
        protected Label LabelMessage;
        protected ImageButton ImageButtonChangePasswordHidden;
        protected Panel PanelPtellInfo;
        protected Label CurrentAdminLabel;
        protected RequiredFieldValidator RequiredFieldValidatorFelhNev;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderEloirasDatum;
        protected TextBox TextBoxNewUser;
        protected Label LabelNewEmail;
        protected RequiredFieldValidator RequiredFieldValidatorNewEmail;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderNewEmail;
        protected TextBox TextBoxNewEmail;
        protected Label NewPasswordLabel;
        protected RequiredFieldValidator NewPasswordRequired;
        protected ValidatorCalloutExtender ValidatorCalloutExtender1;
        protected TextBox TextBoxNewPassword;
        protected Label ConfirmNewPasswordLabel;
        protected RequiredFieldValidator ConfirmNewPasswordRequired;
        protected ValidatorCalloutExtender ValidatorCalloutExtender2;
        protected TextBox TextBoxConfirmNewPassword;
        protected CompareValidator NewPasswordCompare;
        protected ImageButton ImageButtonMaster_EditButtonFelh;
        protected Button HiddenButton;
        protected Label LblMaster_EditButtonFelh;
        protected ImageButton ImageButtonMaster_CancelButtonFelh;
        protected Label LblMaster_CancelButtonFelh;
        protected ModalPopupExtender ModalPopupExtenderPtellInfo;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected Label LabelCaptionMegjegyzes;
        protected TextBox TextBoxMegjegyzes;
        protected Label LabelWarning;
        protected TabPanel TabPanelUpdateModul;
        protected UpdatePanel UpdatePanelModul;
        protected ImageButton ImageButtonCheck_All;
        protected ImageButton ImageButtonCheck_None;
        protected CheckBoxList CheckBoxListUserModuls;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine3;
        protected UpdatePanel UpdatePanel3;
        protected ImageButton ImageButtonChangePasswordHidden2;
        protected ModalPopupExtender ModalPopupExtenderImportXml;
        protected Panel Paneldatabase;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DatabaseStyle;
        protected kozszolgalati.pages.UserControls.ChangeDatabase Databases;
        protected RequiredFieldValidator RequiredFieldValidatorImportOK;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderImportOK;
        protected FileUpload FileUpLoad1;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxOnlyInsert;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxEmployee;
        /// <summary>
        /// Visible only while the user statistics screen is open (userListSettings(false)); the
        /// popup's Yes and Cancel handlers test this to tell that screen from the XML import
        /// screen.
        /// </summary>
        protected DropDownList DropDownListAllapotFeltetel;
        protected Panel PanelImportXml;
        protected ImageButton ImageButtonPrint;
        protected ImageButton ImageButtonImportXmlYes;
        protected ImageButton ImageButtonImportXmlNO;
        protected UpdateProgress UpdateProgress1;
        protected UpdatePanel UpdatePanel4;
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_PrintButton1;
        protected ImageButton ButtonUserExport;
        protected Label LabelUserExport;
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_PrintButton2;
        protected ImageButton ButtonPrint;
        protected Label LblPrint_BackButton;
        protected GridView GridViewDetail;
        protected SqlDataSource dsDetail;
        protected Panel PanelDetail;
        protected TabContainer TabContainerDetail;
        protected TabPanel TabPanelDetailEllatas;
        protected Panel PanelAdatokDetail;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownEllForma;
        /// <summary>
        /// Carries the selected user's UserID; Page_Load passes it with the "UserID" column to the
        /// detail grid setup, so the detail list follows the selected master row.
        /// </summary>
        protected BelneDex.TextBoxDB TextBoxDBUserID;

        /// <summary>
        /// Read-only holder of one user's two EllForma permission flags and allowed EllForma IDs,
        /// built by setPermissionSettings and cached per module through Store.
        /// </summary>
        public class UsersPermission
        {
            private bool onlyReadEllatas;
            private bool onlyOwnEllatas;
            private string[] ellformaIDs;

            public UsersPermission(bool onlyReadEllatas, bool onlyOwnEllatas, string[] ellformaIDs)
            {
                this.onlyReadEllatas = onlyReadEllatas;
                this.onlyOwnEllatas = onlyOwnEllatas;
                this.ellformaIDs = ellformaIDs;
            }

            public bool OnlyReadEllatas
            {
                get { return onlyReadEllatas; }
            }

            public bool OnlyOwnEllatas
            {
                get { return onlyOwnEllatas; }
            }

            public string[] EllformaIDs
            {
                get { return ellformaIDs; }
            }

            /// <summary>
            /// Joins the IDs with commas: {"3","7"} becomes ",3,7" in the loop, and Substring(1)
            /// drops the leading comma to give "3,7". A null or empty array returns null, while the
            /// single empty ID from getPermissionSettings' fallback gives "," and therefore an
            /// empty string.
            /// </summary>
            public string EllformaIDVesszovel
            {
                get
                {
                    if (this.EllformaIDs == null || this.EllformaIDs.Length == 0)
                    {
                        return null;
                    }

                    string EllformaID = "";
                    foreach (string item in this.EllformaIDs)
                    {
                        EllformaID += "," + item;
                    }
                    return EllformaID.Substring(1);
                }
            }
        }

        #region User Session Permission handling
        /// <summary>
        /// A PermissionSettingsszel ne végezzen DB műveletet, mert úgy teljesítménycsökkentőleg mindig lefut
        /// </summary>
        public UsersPermission getPermissionSettings(string ModulID)
        {
            // Reads the permissions cached for the module without a database call and returns null
            // when none are stored. If Store throws, the result has both flags false and one empty
            // ID, whose EllformaIDVesszovel is an empty string rather than null.
            try
            {
                UsersPermission permissions = Store.getUserPermissions<UsersPermission>(Page, "", ModulID);
                return (permissions != null) ? permissions : null;
            }
            catch (Exception ex)
            {
                return new UsersPermission(false, false, new string[] { "" });
            }
        }

        /// <summary>
        /// Loads the signed-in user's flags from the first AdmUser row whose trimmed FelhNev
        /// matches, treating NULL flags as false, and for non-admins also loads their EllForma IDs.
        /// The result is stored under the page's module ID, so getPermissionSettings can return it
        /// later without a query.
        /// </summary>
        public UsersPermission setPermissionSettings(SqlConnection con, InterfaceMaster page)
        {
            string sqlCommand =
                   @"SELECT TOP 1 onlyReadEllatas,onlyOwnEllatas,UserID FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev))";

            DataTable rowTable = selectByFelhNev(con, sqlCommand, page.UserName);
            DataRow row = (rowTable.Rows.Count > 0) ? rowTable.Rows[0] : null;
            bool onlyReadEllatas;
            if (row["onlyReadEllatas"] == DBNull.Value)
            {
                onlyReadEllatas = false;
            }
            else
            {
                onlyReadEllatas = Convert.ToBoolean(row["onlyReadEllatas"]);
            }

            bool onlyOwnEllatas;
            if (row["onlyOwnEllatas"] == DBNull.Value)
            {
                onlyOwnEllatas = false;
            }
            else
            {
                onlyOwnEllatas = Convert.ToBoolean(row["onlyOwnEllatas"]);
            }
            string UserID = row["UserID"].ToString();

            string[] ellformaIDs = null;
            // The ID list is loaded only for non-admin pages; for admins ellformaIDs stays null,
            // and EllformaIDVesszovel then returns null.
            if (!page.IsAdmin)
            {
                ellformaIDs = getUsersEllformaID(con, page.UserName);
            }

            UsersPermission permissions = new UsersPermission(onlyReadEllatas, onlyOwnEllatas, ellformaIDs);
            Store.storeUserPermissions<UsersPermission>(Page, "", page.getModulID().ToString(), permissions);

            return permissions;
        }

        /// <summary>
        /// A PermissionSettingsszel ne végezzen DB műveletet, mert úgy teljesítménycsökkentőleg mindig lefut
        /// </summary>
        public void setPermissionSettings(UsersPermission par, string ModulID)
        {
            // Puts the given permissions under the given module ID through Store, for
            // getPermissionSettings to read back without a database call.
            Store.storeUserPermissions<UsersPermission>(Page, "", ModulID, par);
        }

        string SessionPermissionSettings = "SessionPermissionSettings";

        /// <summary>
        /// Returns, as strings, every EllformaID linked in EllFormaUserKapcs to the first AdmUser
        /// row whose trimmed FelhNev equals the trimmed name. With no links it returns null rather
        /// than an empty array, so callers test both.
        /// </summary>
        private string[] getUsersEllformaID(SqlConnection con, string Username)
        {
            string[] EllformaIDs = null;
            string sqlCommand =
                @"SELECT EllformaID FROM EllFormaUserKapcs WHERE UserID=(SELECT TOP 1 UserID FROM admuser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev)) ) ";

            DataTable dataTable = selectByFelhNev(con, sqlCommand, Username);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                EllformaIDs = dataTable.AsEnumerable()
                                        .Select(ellforma => ellforma[0].ToString()).ToArray();
            }

            return EllformaIDs;
        }

        /// <summary>
        /// Maps null to an empty string so every parameter built through it carries a value; a null
        /// email or new user name therefore reaches SQL as '' and not as NULL.
        /// </summary>
        private static object sqlValue(string value)
        {
            return (object)value ?? string.Empty;
        }

        private static SqlParameter[] felhNevParameter(string username)
        {
            return new SqlParameter[] { new SqlParameter("@FelhNev", sqlValue(username)) };
        }

        private static DataTable selectByFelhNev(SqlConnection con, string sqlCommand, string username)
        {
            DataTable dataTable = new DataTable();
            using (SqlCommand command = new SqlCommand(sqlCommand, con))
            {
                command.Parameters.AddRange(felhNevParameter(username));
                using (SqlDataAdapter da = new SqlDataAdapter(command))
                {
                    da.Fill(dataTable);
                }
            }
            return dataTable;
        }

        #endregion

        /// <summary>
        /// True when the root master page reports database type 1. Edit, delete, import and the
        /// password-date button then loop over the databases chosen in the Databases control
        /// instead of using the default connection.
        /// </summary>
        public bool IsJaras
        {
            get { return (((WebIKSZ)MyMasterPage.Master).getDBTipus() == 1); }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The master references are set before anything else, because the later steps and
            // every event handler use them.
            MyMasterPage = (MasterAndDetail)Page.Master;

            MyMasterControl = MyMasterPage.getGridMasterControl();
            MyDetailControl = MyMasterPage.getGridDetailControl();

            // The data source setup and the schema statements below run only on the first request,
            // not on postbacks.
            if (!IsPostBack)
            {
                string DBTipus = ((WebIKSZ)MyMasterPage.Master).getDBTipus().ToString();
                // DBTipus and ModulID become parameter defaults and are then substituted into the
                // detail query text; the EllForma dropdown's query string gets the same values by
                // plain replacement of its @DBTipus and @ModulID tokens.
                dsDetail.SelectParameters["DBTipus"].DefaultValue = DBTipus;
                string ModulID = ((WebIKSZ)MyMasterPage.Master).getModulID().ToString();
                dsDetail.SelectParameters["ModulID"].DefaultValue = ModulID;

                DBFuncs.replaceParInSqlCommand(dsDetail);

                InputDropDownEllForma.DataSource = InputDropDownEllForma.DataSource.Replace("@DBTipus", DBTipus).Replace("@ModulID", ModulID);

                using (SqlConnection con = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }
                    // Fills the group dropdown with the AdmCsoport rows marked visible, with
                    // CsoportID as value and CsoportNev as text.
                    Control_Functions.fillControl(con,
                              new ListControl[] { InputDropDownSimpleCsoportID.GetControl },
                              "SELECT CsoportID, CsoportNev FROM AdmCsoport WHERE (ISNULL(Visible,0) = 1)", "CsoportID", "CsoportNev");

                    /* uj mmezo felhasznalo dolgozo kezeleshez*/
                    DBFuncs.execSql(@"IF (dbo.fieldExists('AdmUser','onlyReadEllatas') = 0) ALTER TABLE [dbo].[AdmUser] ADD [onlyReadEllatas] bit DEFAULT 0 NOT NULL;", null, CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));
                    // Together with the statement above, adds the two EllForma flag columns to
                    // AdmUser when dbo.fieldExists reports them missing, as bit NOT NULL with
                    // default 0; setPermissionSettings and modifyAdmUser read and write them.
                    DBFuncs.execSql(@"IF (dbo.fieldExists('AdmUser','onlyOwnEllatas') = 0) ALTER TABLE [dbo].[AdmUser] ADD [onlyOwnEllatas] bit DEFAULT 0 NOT NULL;", null, CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));

                    // Makes sure the 'Ügyintézők' DolgozoTipus row exists, because modifyEmployee
                    // looks that type up by name when it adds an employee row for a user.
                    DBFuncs.execSql(
                         @"IF NOT EXISTS (SELECT 1 FROM DolgozoTipus WHERE Megnevezes = 'Ügyintézők' )
                            BEGIN
                                INSERT INTO DolgozoTipus (Megnevezes) VALUES ('Ügyintézők')
                            END", null, CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));

                    // Adds the nullable jelszoKenyszerites datetime column if absent; each
                    // statement on this page that writes it is wrapped in the same fieldExists
                    // check.
                    DBFuncs.execSql(@"IF (dbo.fieldExists('AdmUser','jelszoKenyszerites') = 0) ALTER TABLE [dbo].[AdmUser] ADD [jelszoKenyszerites] datetime NULL;", null, CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));
                }
            }

            // Runs on every request, postbacks included, so the database list is ready before
            // setItemsVisible shows or hides the Databases control.
            Databases.myInit(kozszolgalati.pages.WinIKSZ_Penzugy.JarasEgyszUtalas.SESSION_REGISTRATION_DATA);
            basicSettings();

            // Read before setControlVisible, which uses it to decide whether the database panel
            // belongs to the import popup.
            PostBackControlId = Control_Functions.GetPostBackControlId(Page);

            setItemsVisible();


            // Binds the master grid to AdmUser keyed by T.UserID and the detail grid to
            // EllFormaUserKapcs keyed by EllFormaUserKapcsID, linked through TextBoxDBUserID's
            // UserID.
            MyMasterPage.InitLeszarmazottMasterDataSzukito(GridViewMaster, SzukitoControlMaster, TabContainerMaster, PanelMasterAdatok, "AdmUser", "T.UserID", dsMaster, IsPostBack);

            MyMasterPage.InitLeszarmazottDetailDataSzukito(GridViewDetail, null, TabContainerDetail, PanelAdatokDetail, "EllFormaUserKapcs", "EllFormaUserKapcsID", dsDetail, IsPostBack, TextBoxDBUserID, "UserID");

            MyDetailControl.setValidationGroup("InsDetailData");
            //Spec. gombok

            MyMasterControl.disableNewHandler();
            // Each default master-control handler is disabled and then replaced, so the new,
            // select, edit and delete actions run this page's logic. Event handlers are not kept
            // between requests, so this wiring must run on every request.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);

            MyMasterControl.disableSelectHandler();
            GridViewMaster.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(onUpdated);

            // disable autopostback on tab change
            MyMasterControl.disableMasterTabChangeHandler();
            // Tab changes stay on the client and cause no postback.
            MyMasterControl.getTabContainer.AutoPostBack = false;

            // Password popup flow: the confirm button prefills and opens the popup, the edit
            // button and HiddenButton both save, and the cancel button closes it.
            ImageButtonChangePasswordConfirm.Click += ChangePasswordConfirmClick;
            ImageButtonMaster_EditButtonFelh.Click += ChangePasswordOKClick;
            HiddenButton.Click += ChangePasswordOKClick;
            ImageButtonMaster_CancelButtonFelh.Click += ChangePasswordCancelClick;
            ImageButtonImportXmlYes.Click += ImageButtonUserImportClick;
            ImageButtonImportXmlNO.Click += ImageButtonUserImportCancelClick;

            // The select-all and select-none buttons of the Databases control both post back; the
            // shared handler reopens the import popup when it is enabled, so a selection change
            // does not close it.
            Databases.Button_DataBaseAll.Click += Button_DataBaseAll_Click;
            Databases.Button_DataBaseNone.Click += Button_DataBaseAll_Click;


            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += new ImageClickEventHandler(onDelete);

            // The immediate postback lets the server sync and lock the read-only checkbox as soon
            // as this one changes.
            GraphicalCheckBoxOnlyOwnEllatas.AutoPostBack = true;
            GraphicalCheckBoxOnlyOwnEllatas.CheckedChanged += new EventHandler(GraphicalCheckBoxOnlyOwnEllatas_CheckedChanged);

            ImageButtonPrint.Click += new ImageClickEventHandler(ImageButtonPrint_Click);

            // Besides its own handler, each of these three buttons also runs the master control's
            // OnplussVis.
            ImageButtonJelszoKenysz.Click += ImageButtonJelszoKenysz_Click;
            ImageButtonJelszoKenysz.Click += MyMasterControl.OnplussVis;

            ButtonPrint.Click += new ImageClickEventHandler(LiszencFelhasznalok_Click);
            ButtonPrint.Click += MyMasterControl.OnplussVis;

            ButtonUserExport.Click += new ImageClickEventHandler(ImageButtonUserExportClick);
            ButtonUserExport.Click += MyMasterControl.OnplussVis;

            // Adds the extra buttons and their Click handlers again on every request; this depends
            // on PostBackControlId being read earlier.
            setControlVisible();
            if (!IsPostBack)
            {
                // SetControlMax is applied only on the first request.
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainerMaster);
            }
        }

        /// <summary>
        /// Sets the forced password change date to 13 days after now, shows it in
        /// InputDateJelszoKenysz and writes that text to jelszoKenyszerites for the edited user.
        /// The write goes to every selected database in IsJaras mode, or to the default one
        /// otherwise; the 'admin' row is excluded by the WHERE clause.
        /// </summary>
        private void ImageButtonJelszoKenysz_Click(object sender, ImageClickEventArgs e)
        {
            InputDateJelszoKenysz.Text = DateTime.Now.AddDays(13).ToStr();

            // The date is passed as text, so SQL Server converts it to datetime; the fieldExists
            // guard makes the statement do nothing on a database without the column.
            string sqlModify = @"IF (dbo.fieldExists('AdmUser','jelszoKenyszerites') = 1 )
                    UPDATE AdmUser SET jelszoKenyszerites=@jelszoKenyszerites WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev)) AND FelhNev!='admin';";

            if (IsJaras)
            {
                DataTable dbacilities = Databases.getDatabase();

                if (dbacilities != null && dbacilities.Rows.Count > 0)
                {
                    foreach (DataRow dr in dbacilities.Rows)
                    {
                        //A szukitőcontrol-on beállított érték felől feltételezzük, hogy valid adatbázist választott ki a felhaszná
                        string databaseName = dr["DatabaseName"].ToString();
                        string databasecommonName = dr["Name"].ToString();

                        string databaseConn = dr["Connection"].ToString();
                        using (SqlConnection con = new SqlConnection(databaseConn))
                        {
                            if (!con.State.Equals(ConnectionState.Open))
                            {
                                con.Open();
                            }

                            DBFuncs.execSqlcon(con, sqlModify,
                                new SqlParameter[] { new SqlParameter("@FelhNev", sqlValue(InputTextSimpleFelhNev.Text)), new SqlParameter("@jelszoKenyszerites", sqlValue(InputDateJelszoKenysz.Text)) },
                                CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));
                        }
                    }
                }
            }
            else
            {
                DBFuncs.execSql(sqlModify,
                    new SqlParameter[] { new SqlParameter("@FelhNev", sqlValue(InputTextSimpleFelhNev.Text)), new SqlParameter("@jelszoKenyszerites", sqlValue(InputDateJelszoKenysz.Text)) },
                    CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));
            }

            // Leaves edit mode and shows the success message after the statements have run.
            MyMasterControl.Edit(false);
            ((WebIKSZ)MyMasterPage.Master).setLBLMessage("A módosítás sikeres!", false);
        }

        /// <summary>
        /// Saves the edited user's name, group, module mask, validity and EllForma flags without
        /// touching the password. In IsJaras mode JarasUpdate repeats this in every selected
        /// database with asp false; otherwise the AdmUser row is updated in the default database,
        /// an employee row is added if requested, and the user's EllForma links go through
        /// modifyUsersEllforma. Errors are appended to result, and the online-user entry is cleared
        /// and edit mode is left even after an error.
        /// </summary>
        private void onUpdated(object sender, EventArgs e)
        {
            string result = "";
            try
            {
                if (IsJaras)
                {
                    // getModulCode turns the checked module boxes into the bitmask;
                    // InputDateErvenyesseg is converted with ToDateFormat before it is used as the
                    // validity date.
                    result = JarasUpdate(InputTextSimpleFelhNev.Text, InputTextTeljesNev.Text, InputDropDownSimpleCsoportID.Value,
                                        null, null, getModulCode().ToString(),
                                        null, InputDateErvenyesseg.Text.ToDateFormat(), false, false, GraphicalCheckBoxOnlyOwnEllatas.Checked, GraphicalCheckBoxOnlyReadEllatas.Checked);
                }
                else
                {
                    using (SqlConnection conXml = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
                    {
                        if (!conXml.State.Equals(ConnectionState.Open))
                        {
                            conXml.Open();
                        }
                        // onlynew is false, so an existing row is updated; ptell true lets the
                        // PTell fields be written when both the PTell user name and password are
                        // filled in.
                        modifyAdmUser(conXml, InputTextSimpleFelhNev.Text, InputTextTeljesNev.Text, InputDropDownSimpleCsoportID.Value, getModulCode().ToString(), null, null, false, GraphicalCheckBoxOnlyOwnEllatas.Checked, GraphicalCheckBoxOnlyReadEllatas.Checked, true, InputDateErvenyesseg.Text.ToDateFormat());
                        if (GraphicalCheckBoxEmployee.Checked)
                        {
                            result += "<br/>" + modifyEmployee(conXml, InputTextSimpleFelhNev.Text);
                        }

                        string[] ellformaIDs = getUsersEllformaID(conXml, InputTextSimpleFelhNev.Text);
                        // The links are read and passed back on the same connection, and
                        // modifyUsersEllforma inserts only IDs not yet linked to the user, so IDs
                        // already present are not duplicated.
                        if (ellformaIDs != null && ellformaIDs.Length > 0)
                        {
                            // Joins the IDs with a leading comma that Substring(1) removes:
                            // {"3","7"} gives "3,7", the list format modifyUsersEllforma places
                            // inside IN (...).
                            string ellformaVesszovel = "";
                            foreach (string item in ellformaIDs)
                            {
                                ellformaVesszovel += "," + item;
                            }
                            if (ellformaVesszovel.Length > 1)
                            {
                                result += "<br/>" + modifyUsersEllforma(conXml, InputTextSimpleFelhNev.Text, ellformaVesszovel.Substring(1));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result += string.Format("<br/> {0}", ex.Message);
            }

            UserOnline.clearItem(InputTextSimpleFelhNev.Text);
            MyMasterControl.Edit(false);
            ((WebIKSZ)MyMasterPage.Master).setLBLMessage(result, false);
        }

        /// <summary>
        /// Removing a user keeps the AdmUser row: deleteAdmUser only changes its validity date and
        /// module mask, while deleteAspUser removes the membership account. In IsJaras mode this
        /// happens in each selected database.
        /// </summary>
        private void onDelete(object sender, ImageClickEventArgs e)
        {
            string result = "";
            try
            {
                if (IsJaras)
                {
                    result = JarasDelete(InputTextSimpleFelhNev.Text);
                }
                else
                {
                    using (SqlConnection conXml = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
                    {
                        if (!conXml.State.Equals(ConnectionState.Open))
                        {
                            conXml.Open();
                        }
                        deleteAdmUser(conXml, InputTextSimpleFelhNev.Text);
                        result = deleteAspUser(conXml, InputTextSimpleFelhNev.Text);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown with its message only when the signed-in user is an
                // admin; otherwise the handler goes on and shows whatever result holds at that
                // point.
                if (MyMasterPage.getMyMasterPage().IsAdmin)
                {
                    throw new Exception(ex.Message + Environment.NewLine);
                }
            }

            UserOnline.clearItem(InputTextSimpleFelhNev.Text);
            MyMasterControl.Edit(false);
            ((WebIKSZ)MyMasterPage.Master).setLBLMessage(result, false);
        }

        /// <summary>
        /// Saves the password popup. A user name or email counts as changed only if it differs from
        /// the current value, and an unchanged one is passed as null so that column is left alone.
        /// The method then writes AdmUser, recreates the membership account with the new password
        /// (removing the old-named account on rename), adds an employee row if asked and reinserts
        /// EllForma links. The outcome goes to the popup's LabelMessage rather than the master page
        /// message.
        /// </summary>
        protected void ChangePasswordOKClick(object sender, EventArgs e)
        {
            string result = "";
            try
            {
                // Example: current name "abc" and popup name "abc2" give newUserName "abc2", while
                // an unchanged "abc" gives null; the email is compared the same way.
                string newUserName = (TextBoxNewUser.Text != InputTextSimpleFelhNev.Text) ? TextBoxNewUser.Text : null;
                string newEmail = (TextBoxNewEmail.Text != InputTextSimpleEmail.Text) ? TextBoxNewEmail.Text : null;
                if (IsJaras)
                {
                    result = JarasUpdate(InputTextSimpleFelhNev.Text, InputTextTeljesNev.Text, InputDropDownSimpleCsoportID.Value,
                                        TextBoxNewPassword.Text, newEmail,
                                        getModulCode().ToString(), newUserName, InputDateErvenyesseg.Text.ToDateFormat(), true, false, GraphicalCheckBoxOnlyOwnEllatas.Checked, GraphicalCheckBoxOnlyReadEllatas.Checked);
                }
                else
                {
                    using (SqlConnection conXml = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
                    {
                        if (!conXml.State.Equals(ConnectionState.Open))
                        {
                            conXml.Open();
                        }
                        modifyAdmUser(conXml, InputTextSimpleFelhNev.Text, InputTextTeljesNev.Text, InputDropDownSimpleCsoportID.Value, getModulCode().ToString(), newEmail, newUserName, false, GraphicalCheckBoxOnlyOwnEllatas.Checked, GraphicalCheckBoxOnlyReadEllatas.Checked, true, InputDateErvenyesseg.Text.ToDateFormat());
                        // TextBoxNewUser holds the target name in either case, because
                        // ChangePasswordConfirmClick prefills it. The old name is passed only when
                        // it changed, so modifyAspUser can remove the old account.
                        result = modifyAspUser(Page, conXml, TextBoxNewUser.Text, TextBoxNewPassword.Text, TextBoxNewEmail.Text, false, newUserName != null ? InputTextSimpleFelhNev.Text : null);
                        if (GraphicalCheckBoxEmployee.Checked)
                        {
                            result += "<br/>" + modifyEmployee(conXml, InputTextSimpleFelhNev.Text);
                        }

                        string[] ellformaIDs = getUsersEllformaID(conXml, InputTextSimpleFelhNev.Text);
                        if (ellformaIDs != null && ellformaIDs.Length > 0)
                        {
                            string ellformaVesszovel = "";
                            foreach (string item in ellformaIDs)
                            {
                                ellformaVesszovel += "," + item;
                            }
                            if (ellformaVesszovel.Length > 1)
                            {
                                result += "<br/>" + modifyUsersEllforma(conXml, InputTextSimpleFelhNev.Text, ellformaVesszovel.Substring(1));
                            }
                        }
                    }
                }
                UserOnline.clearItem(InputTextSimpleFelhNev.Text);

            }
            catch (Exception ex)
            {
                result += string.Format("<br/> {0}", ex.Message);
            }

            LabelMessage.Text = result;
        }

        /// <summary>
        /// The Yes button serves both popup screens. With DropDownListAllapotFeltetel hidden it
        /// runs the XML import and then closes the import screen; with it visible it only resets
        /// the statistics screen.
        /// </summary>
        private void ImageButtonUserImportClick(object sender, ImageClickEventArgs e)
        {
            if (!DropDownListAllapotFeltetel.Visible)
            {
                try
                {
                    string result = "";
                    if (FileUpLoad1.HasFile)
                    {
                        // The upload is always saved to the same temp path and read back from
                        // there.
                        FileUpLoad1.SaveAs(Server.MapPath("~/temp/users_import.xml"));
                    }
                    else
                    {
                        // Without a file, this exception goes to the catch below, which shows its
                        // message; the import screen is still closed afterwards.
                        throw new Exception("VÁLASZD KI AZ IMPORTÁLANDÓ FÁJLT!");
                    }

                    XmlDocument xdoc = new XmlDocument();
                    // With XmlResolver set to null, external resources such as DTDs are not
                    // fetched while the document loads.
                    xdoc.XmlResolver = null;
                    xdoc.LoadXml(File.ReadAllText(Server.MapPath("~/temp/users_import.xml"), Encoding.UTF8));

                    DataTable dbacilities = Databases.getDatabase();

                    // jarasi modotban berakjuk mindet
                    if (IsJaras)
                    {
                        // In IsJaras mode the whole file is imported into each selected database
                        // in turn, and each database's results are wrapped in a list headed by
                        // that row's Name.
                        if (dbacilities != null && dbacilities.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dbacilities.Rows)
                            {
                                //A szukitőcontrol-on beállított érték felől feltételezzük, hogy valid adatbázist választott ki a felhaszná
                                string databaseName = dr["DatabaseName"].ToString();
                                string databasecommonName = dr["Name"].ToString();
                                result += string.Format("{0}: <ul>", databasecommonName);
                                string databaseConn = dr["Connection"].ToString();
                                using (SqlConnection conXml = new SqlConnection(databaseConn))
                                {
                                    if (!conXml.State.Equals(ConnectionState.Open))
                                    {
                                        conXml.Open();
                                    }

                                    result += xmlimport(xdoc, conXml);
                                }
                                result += string.Format("</ul>");
                            }
                        }
                    }
                    else
                    {
                        using (SqlConnection conXml = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
                        {
                            if (!conXml.State.Equals(ConnectionState.Open))
                            {
                                conXml.Open();
                            }

                            // Outside IsJaras mode the file goes into the default database, and
                            // its per-user items are wrapped in one list.
                            result += string.Format("<ul>{0}</ul>", xmlimport(xdoc, conXml));
                        }
                    }

                    ((WebIKSZ)MyMasterPage.Master).setLBLMessage(result, false);
                }
                catch (Exception ex)
                {
                    ((WebIKSZ)MyMasterPage.Master).setLBLMessage(ex.Message, false);
                }

                // Closes the import screen whether the import succeeded or failed.
                xmlImportSettings();
            }
            else
            {
                userListSettings();
            }

        }

        protected void onNew(object sender, EventArgs e)
        {
            // New users are created on a separate page, not in this grid.
            Response.Redirect("~/pages/WinIKSZ_Szoc/NewUser.aspx");
        }

        /// <summary>
        /// Loads the selected user's row into the master, EllForma-flag and PTell panels. The
        /// employee checkbox and the popup message are reset so they do not carry over from the
        /// previous user, and the module checkboxes are rebuilt only when their tab is visible.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                MyMasterControl.SelectedIndex(con, new Panel[] { PanelMasterAdatok, PanelOnlyOwnEllatas, PanelPtel });
            }

            GraphicalCheckBoxEmployee.Checked = false;
            LabelMessage.Text = "";
            if (TabPanelUpdateModul.Visible)
            {
                initUserModuls();
            }
        }

        private void setItemsVisible()
        {
            // Shows or enables the admin-only controls: PTell fields, validity date, the warning
            // label, the popup's name and email boxes and the OnlyRanger checkbox.
            bool adminVisible = ((WebIKSZ)MyMasterPage.Master).IsAdmin;
            MyMasterControl.ButtonNewVisible = adminVisible;

            TablePTell.Visible = InputTextPTellPass.Visible =
            InputDateErvenyesseg.Visible = LabelPTell.Visible = LabelWarning.Visible = TextBoxNewUser.Enabled = TextBoxNewEmail.Enabled = GraphicalCheckBoxOnlyRanger.Enabled = adminVisible;
            // The employee checkbox needs an admin and a hidden print button, so it stays hidden
            // while the statistics screen is open. For non-admins it is also unchecked, so no
            // employee rows are written on their saves.
            GraphicalCheckBoxEmployee.Visible = adminVisible && !ImageButtonPrint.Visible;
            if (!adminVisible)
            {
                GraphicalCheckBoxEmployee.Checked = false;
            }
            // The database picker and its style exist only in IsJaras mode.
            Databases.Visible = DatabaseStyle.Visible = IsJaras;

        }

        private void setControlVisible()
        {
            Control[] newPluss = new Control[] { Paneldatabase };
            // Paneldatabase goes into the import popup when the popup is enabled or when the
            // import button caused this postback; otherwise it goes into the master tab container.
            if (ModalPopupExtenderImportXml.Enabled == true || (PostBackControlId ?? "").Equals("ButtonUserImport"))
            {
                MyMasterControl.addPlusControls(newPluss, this.ModalPopupExtenderImportXml, true, true);
            }
            else
            {
                MyMasterControl.addPlusControls(newPluss, TabContainerMaster, true, true);
            }

            if (MyMasterPage.getMyMasterPage().IsAdmin)
            {
                // The ID "ButtonUserImport" is the value this method compares PostBackControlId
                // with on the next postback; only admins get this button.
                Control[] SzukitoNewPluss1 = MyMasterControl.buttonAddfirst("ButtonUserImport", "~/images_elemek/KSZH_NEW_28_28.png", "User import from XML");
                ((ImageButton)SzukitoNewPluss1[0]).Click += new ImageClickEventHandler(ImageButtonShowUserImportPopup);
                MyMasterControl.addPlusControls(SzukitoNewPluss1, this.SzukitoControlMaster, true, true);
            }

            // Every user gets the statistics button, which opens the shared popup in list mode.
            Control[] SzukitoNewPluss2 = MyMasterControl.buttonAddfirst("ButtonUserList", "~/images_elemek/KSZH_NEW_28_28.png", "User statistic");
            ((ImageButton)SzukitoNewPluss2[0]).Click += new ImageClickEventHandler(ImageButtonShowUser);
            MyMasterControl.addPlusControls(SzukitoNewPluss2, this.SzukitoControlMaster, true, true);



            MyMasterControl.addEventVisiblePluss();

            Control[] userExportPluss = new Control[] { ButtonUserExport, LabelUserExport };
            // The export button and its label are shown only to admins (last argument), while the
            // report button below is shown to everyone.
            MyMasterPage.addPlusControls(userExportPluss, SzukitoControlMaster.PanelSzukitomezok, true, MyMasterPage.getMyMasterPage().IsAdmin);

            Control[] ekkapcsolas = new Control[] { this.ButtonPrint, this.LblPrint_BackButton };
            MyMasterPage.addPlusControls(ekkapcsolas, this.SzukitoControlMaster.PanelSzukitomezok, true, true);


            MyMasterPage.addEventVisiblePluss();
        }

        /// <summary>
        /// Builds the module checkbox list for the selected user. For each visible AdmTipus row the
        /// query returns Modul*10+1 when the user's modul has that bit and Modul*10 when not.
        /// Example: user modul 5, type Modul 4 gives 5&amp;4=4, so 41; type Modul 2 gives
        /// 5&amp;2=0, so 20. Non-admins see only rows ending in 1, the modules the user already
        /// has.
        /// </summary>
        private void initUserModuls()
        {
            string UserID = MyMasterControl.getSelectedID();

            string sqlCommand = string.Format(
                @"SELECT * FROM (SELECT Tipus.PrgName NAME, CASE WHEN Felh.modul & Tipus.Modul>0 THEN Tipus.Modul*10+1 ELSE Tipus.Modul*10 END VAN
                 FROM (SELECT modul FROM Admuser WHERE UserID=@user_id) Felh
                 LEFT OUTER JOIN (SELECT Modul,PrgName FROM AdmTipus WHERE Visible=1 ) Tipus ON 1=1) T
                 WHERE 1=1 {0}", MyMasterPage.getMyMasterPage().IsAdmin ? "" : "AND ISNULL(VAN,0)%10=1");

            DataSet ds = new DataSet();

            using (SqlConnection Connection = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                using (SqlCommand Command = new SqlCommand(sqlCommand, Connection))
                {
                    // The user ID is sent as an nvarchar(max) parameter, not built into the query
                    // text.
                    Command.Parameters.Add("@user_id", SqlDbType.NVarChar, -1).Value = UserID;
                    Connection.Open();
                    using (SqlDataAdapter da = new SqlDataAdapter(Command))
                    {
                        da.Fill(ds);
                    }
                }
            }

            CheckBoxListUserModuls.DataSource = ds.Tables[0];
            CheckBoxListUserModuls.DataBind();

            // A value ending in "1" means the user already has that module, so its box starts
            // checked.
            foreach (ListItem li in CheckBoxListUserModuls.Items)
            {
                if (li.Value.Substring(li.Value.Length - 1).Equals("1"))
                {
                    li.Selected = true;
                }
            }
            CheckBoxListUserModuls.Visible = true;
        }

        protected void CheckALLClick(object sender, ImageClickEventArgs e)
        {
            foreach (ListItem li in CheckBoxListUserModuls.Items)
            {
                li.Selected = true;
            }
        }

        protected void CheckNone_Click(object sender, ImageClickEventArgs e)
        {
            CheckBoxListUserModuls.ClearSelection();
        }

        /// <summary>
        /// Builds the module bitmask from the checked boxes, starting from 1, so bit 1 is always
        /// set. Each value minus its last digit is the module bit, and the bits are ORed together.
        /// Example: checked "41" and "20" give 1|4|2 = 7; with nothing checked the result is 1.
        /// </summary>
        private int getModulCode()
        {
            int modul = 1;

            foreach (ListItem li in CheckBoxListUserModuls.Items)
            {
                if (li.Selected)
                {
                    // Drops the trailing has-module digit added by initUserModuls, so "41" becomes
                    // 4; a value that is not numeric makes int.Parse throw.
                    int val = int.Parse(li.Value.Substring(0, li.Value.Length - 1));
                    modul |= val;
                }
            }

            return modul;
        }

        /// <summary>
        /// par true hides the import screen and its validator; par false shows it in the popup
        /// style. The database list uses 4 columns when closed and 2 inside the popup, and the
        /// insert-only option is reset either way.
        /// </summary>
        private void xmlImportSettings(bool par = true)
        {
            ModalPopupExtenderImportXml.Enabled = Paneldatabase.Visible = PanelImportXml.Visible = FileUpLoad1.Visible = !par;
            RequiredFieldValidatorImportOK.Enabled = GraphicalCheckBoxOnlyInsert.Visible = !par;
            Paneldatabase.CssClass = par ? null : "popupDesign";
            GraphicalCheckBoxOnlyInsert.Checked = false;
            Databases.Columns = par ? 4 : 2;
        }

        /// <summary>
        /// Same switch for the statistics screen. par false shows the state filter and the print
        /// button and uses 3 database columns, while the Yes button and employee checkbox are
        /// hidden; par true restores both and goes back to 4 columns.
        /// </summary>
        private void userListSettings(bool par = true)
        {
            ModalPopupExtenderImportXml.Enabled = Paneldatabase.Visible = PanelImportXml.Visible = DropDownListAllapotFeltetel.Visible = ImageButtonPrint.Visible
                 = !par;

            ImageButtonImportXmlYes.Visible = GraphicalCheckBoxEmployee.Visible = par; // ImageButtonImportXmlYes.Visible, ImageButtonImportXmlYes.Enabled helyett

            Paneldatabase.CssClass = par ? null : "popupDesign";
            GraphicalCheckBoxOnlyInsert.Checked = false;
            Databases.Columns = par ? 4 : 3;
        }

        private void basicSettings()
        {

            // Resets the database panel colour and the master message label's text colour to black
            // on every request.
            MasterControl.ControlFunctions.DesignFunctions.setPanelColor(Paneldatabase, false);
            ((WebIKSZ)MyMasterPage.Master).getLBLMessage().ForeColor = System.Drawing.Color.Black;
        }


        private void Button_DataBaseAll_Click(object sender, ImageClickEventArgs e)
        {
            // Keeps the import popup open after a database select-all or select-none postback, but
            // only while the popup is enabled.
            if (ModalPopupExtenderImportXml.Enabled)
            {
                ModalPopupExtenderImportXml.Show();
            }
        }

        private void GraphicalCheckBoxOnlyOwnEllatas_CheckedChanged(object sender, EventArgs e)
        {
            // Checking OnlyOwnEllatas also checks and locks OnlyReadEllatas, greyed out.
            // Unchecking it copies false as well, so OnlyReadEllatas is cleared and enabled again
            // in black.
            GraphicalCheckBoxOnlyReadEllatas.Checked = GraphicalCheckBoxOnlyOwnEllatas.Checked;
            GraphicalCheckBoxOnlyReadEllatas.Enabled = !GraphicalCheckBoxOnlyOwnEllatas.Checked;
            if (GraphicalCheckBoxOnlyReadEllatas.Enabled)
            {
                GraphicalCheckBoxOnlyReadEllatas.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                GraphicalCheckBoxOnlyReadEllatas.ForeColor = System.Drawing.Color.Gray;
            }
        }

        /// <summary>
        /// Felhasználó lista xml generálása letöltés céljából
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButtonUserExportClick(object sender, ImageClickEventArgs e)
        {
            // Writes every visible AdmUser (NULL visible counts as visible) as a user element with
            // the attributes xmlimport reads, so an exported file can be imported again. The
            // Jelszo attribute is the fixed literal from the query for every row.
            String sXMLAdd = "<?xml version=\"1.0\" encoding=\"utf-8\" ?> \r\n";   //header
            sXMLAdd += "<users>\r\n";

            DataRowCollection userrows = DBFuncs.getValueFromSql<DataRowCollection>(
                @"SELECT FelhNev, TeljesNev, CsoportID, '123456@' Jelszo, email, modul FROM AdmUser WHERE isnull(visible,1)=1");

            string mail = "";
            // Row indexes follow the SELECT order: 0 FelhNev, 1 TeljesNev, 2 CsoportID, 3 Jelszo,
            // 4 email, 5 modul.
            foreach (DataRow row in userrows)
            {
                // In the email '&' becomes 's', and an empty email is replaced by the user name
                // plus "@myhost", the same rule xmlimport applies.
                mail = row[4].ToString().Replace('&', 's');
                if (mail.Equals(string.Empty))
                {
                    mail = row[0].ToString() + "@myhost";
                }
                sXMLAdd += string.Format(@"  <user FelhNev=""{0}"" TeljesNev=""{1}"" CsoportID=""{2}"" Jelszo=""{3}"" email=""{4}"" modul=""{5}"" /> {6}",
                    row[0], row[1], row[2], row[3], mail, row[5], "\r\n");
            }

            sXMLAdd += "</users>\r\n";


            // The XML is written to a fixed temp file and sent as a users.xml attachment;
            // Response.End ends the request, so nothing after it renders.
            File.WriteAllText(Server.MapPath("~/temp/users.xml"), sXMLAdd, Encoding.UTF8);

            Response.ContentType = "text/xml";
            Response.AppendHeader("Content-Disposition", "attachment; filename=users.xml");
            Response.TransmitFile(Server.MapPath("~/temp/users.xml"));
            Response.End();
        }

        /// <summary>
        /// Bekapcsolja felhasználók xml-ben tölténének területét
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButtonShowUserImportPopup(object sender, ImageClickEventArgs e)
        {
            // Reloads the database list, switches the shared popup to the import screen and opens
            // it.
            Databases.myInit(kozszolgalati.pages.WinIKSZ_Penzugy.JarasEgyszUtalas.SESSION_REGISTRATION_DATA);
            xmlImportSettings(false);
            ModalPopupExtenderImportXml.Show();
        }

        /// <summary>
        ///  Kikapcsolja felhasználók xml-ben tölténének területét
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButtonUserImportCancelClick(object sender, ImageClickEventArgs e)
        {
            // Closes whichever screen is open, telling them apart by the state dropdown's
            // visibility, and then hides the popup.
            if (!DropDownListAllapotFeltetel.Visible)
            {
                xmlImportSettings();
            }
            else
            {
                userListSettings();
            }
            ModalPopupExtenderImportXml.Hide();
        }

        private void ChangePasswordConfirmClick(object sender, ImageClickEventArgs e)
        {
            // Prefills the popup with the current name and email, so ChangePasswordOKClick treats
            // them as unchanged unless edited; the password fields and the message are cleared.
            TextBoxNewUser.Text = InputTextSimpleFelhNev.Text;
            TextBoxNewEmail.Text = InputTextSimpleEmail.Text;
            TextBoxConfirmNewPassword.Text = TextBoxNewPassword.Text = LabelMessage.Text = "";
            ModalPopupExtenderPtellInfo.Show();
        }

        private void ChangePasswordCancelClick(object sender, ImageClickEventArgs e)
        {
            ModalPopupExtenderPtellInfo.Hide();
        }

        private void ImageButtonShowUser(object sender, ImageClickEventArgs e)
        {
            // Reloads the database list, switches the shared popup to the statistics screen and
            // opens it.
            Databases.myInit(kozszolgalati.pages.WinIKSZ_Penzugy.JarasEgyszUtalas.SESSION_REGISTRATION_DATA);
            userListSettings(false);
            ModalPopupExtenderImportXml.Show();
        }

        /// <summary>
        /// Aktuális felhasználók lekérése
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButtonPrint_Click(object sender, ImageClickEventArgs e)
        {
            // Builds one UNION query over the AdmUser tables of all selected databases, stores it
            // as a report parameter and opens the user list report in a popup window.
            DataTable dbacilities = Databases.getDatabase();
            string command = "";

            if (dbacilities != null && dbacilities.Rows.Count > 0)
            {
                foreach (DataRow dr in dbacilities.Rows)
                {
                    string dbname = dr["DatabaseName"].ToString();
                    string dbnamestat = string.Format("'{0}' AS dbname ", dr["Name"].ToString());
                    // With filter value "1" every row gets an empty dbname, so the report numbers
                    // all users in one group instead of per database.
                    if (DropDownListAllapotFeltetel.SelectedValue.Equals("1"))
                    {
                        dbnamestat = "'' AS dbname";
                    }

                    // The DatabaseName plus ".." prefix makes a three-part name, so every database
                    // is read through the current connection. The filter keeps visible rows with
                    // UserID above 30 whose Ervenyesseg is not yet past, so users removed through
                    // deleteAdmUser's past date drop out.
                    command += string.Format(
                    @" UNION 
                    SELECT FelhNev,TeljesNev,{1} 
                    FROM {0}AdmUser WHERE UserID>30 AND Visible=1 AND Ervenyesseg>=getDate()
                    ", dbname + "..", dbnamestat);
                }
            }
            // Each fragment starts with " UNION " (7 characters), so removing the first 7 leaves a
            // query that begins with a SELECT.
            command = command.Substring(7);

            // Numbers users within each dbname in FelhNev order; with two databases each list
            // starts again from 1.
            command = string.Format(@"
                SELECT FelhNev,TeljesNev,dbname,ROW_NUMBER() OVER (PARTITION BY dbname ORDER BY FelhNev) AS rank
                FROM ({0}) k",
                command);

            // The query text is handed to the report page through Store under the statistics
            // module ID, then the report opens in a new window and the popup is shown again.
            Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), command);

            PageAndBrowserFunctions.popupNewPage(this, "../../../../../pages/Common/report/UsersListReport.aspx?MODAL=1&LIST_TYPE=N", 1000, 670, '1', '0', '0', false);

            ModalPopupExtenderImportXml.Show();
        }

        /// <summary>
        /// Kormány liszencelt felhnévsor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LiszencFelhasznalok_Click(object sender, ImageClickEventArgs e)
        {
            // Opens the licence user report in a popup window; it passes no query or parameters
            // from this page.
            PageAndBrowserFunctions.popupNewPage(Page,
                "../../../../../../../../../pages/Common/report/KormanyhivatalLicence.aspx?MODAL=1",
                1000, 670, '1', '0', '0', true);
        }

        #region generálás adatok



        /// <summary>
        /// Writes one AdmUser row. For admins it inserts the row when no exact FelhNev match exists
        /// and updates it otherwise, with optional email, rename, PTell and password-date parts;
        /// for non-admins it only updates group, name, modul and the flags. The flag values written
        /// come from the page's checkboxes, and Ervenyesseg defaults to "9999.01.01" when omitted.
        /// </summary>
        private void modifyAdmUser(SqlConnection con, string username, string TeljesNev, string CsoportID, string modul, string email, string newFelhNev, bool onlynew
            , bool OnlyOwnEllatas, bool OnlyReadEllatas, bool ptell, string Ervenyesseg = "9999.01.01")
        {
            string modifyHelyett = "";
            String comma0 = ",";
            String comma1 = ",";
            string emailSql = "";

            String PTell = comma0 + "NULL,NULL,NULL";
            // The PTell columns get parameters only when ptell is set and both the PTell user name
            // and password are non-empty; otherwise an insert stores three NULLs and an update
            // leaves those columns alone.
            if (ptell && InputTextPTellUserName.Text.Length > 0 && InputTextPTellPass.Text.Length > 0)
            {
                PTell = comma0 + "@PTellUserName,@PTellPass,@PTellJKSFileName";
            }

            String PTellSQL = "";
            if (ptell && InputTextPTellUserName.Text.Length > 0 && InputTextPTellPass.Text.Length > 0)
            {
                PTellSQL = comma1 + "PTellUserName=@PTellUserName,PTellPass=@PTellPass,PTellJKSFileName=@PTellJKSFileName";
            }

            string CheckPasswordScale = "";
            // When a change interval of N months is configured, the batch also sets
            // jelszoKenyszerites to N months from now (DATEADD month N) for this user; 'admin' is
            // excluded and nothing is added when no interval is set.
            int? changePassScale = WinIKSZ_Szoc.kodtarak.Beallitasok.getChangePassScale(Page);
            if (changePassScale.HasValue)
            {
                CheckPasswordScale = string.Format(@"IF (dbo.fieldExists('AdmUser','jelszoKenyszerites') = 1 )
                    UPDATE AdmUser SET jelszoKenyszerites=DATEADD(month,{1},GETDATE()) WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev)) AND FelhNev!='admin';"
                , username, changePassScale);

                // For admins with OnlyRanger checked, the date is set to '9999.01.01' instead of N
                // months ahead.
                if (MyMasterPage.getMyMasterPage().IsAdmin && GraphicalCheckBoxOnlyRanger.Checked)
                {
                    CheckPasswordScale = @"IF (dbo.fieldExists('AdmUser','jelszoKenyszerites') = 1 )
                        UPDATE AdmUser SET jelszoKenyszerites='9999.01.01' WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev)) AND FelhNev!='admin';";
                }
            }

            // In the update branch, "AND 1={8}" is "1=0" when onlynew is true, so an existing user
            // is not changed and only new names get inserted; the XML import's insert-only option
            // relies on this. The existence check compares FelhNev exactly, while the update
            // matches trimmed names.
            if (MyMasterPage.getMyMasterPage().IsAdmin)
            {
                // The admin-only SET part always writes modul, Ervenyesseg and onlyRanger, and
                // adds email and FelhNev only when those arguments are non-null, which is how an
                // unchanged email or name is left alone.
                emailSql = string.Format(",modul=@modul, Ervenyesseg=@Ervenyesseg,onlyRanger={2}", modul, Ervenyesseg, Convert.ToInt32(GraphicalCheckBoxOnlyRanger.Checked));
                emailSql += (email == null) ? "" : ",email=@email";
                emailSql += (newFelhNev == null) ? "" : ",FelhNev=@newFelhNev";

                // ha nincs akkor szúrja be
                modifyHelyett = string.Format(
                @"if not exists (SELECT TOP 1 FelhNev FROM admuser WHERE FelhNev=@FelhNev )
                    BEGIN
                        INSERT INTO AdmUser(FelhNev, Jelszo, TeljesNev, CsoportID, Ervenyesseg, RogzitoID, modul, RogzitesDatuma, email,onlyOwnEllatas,onlyReadEllatas
                            ,onlyRanger,PTellUserName,PTellPass,PTellJKSFileName)
                        SELECT @FelhNev,'{1}',@TeljesNev,@CsoportID,@Ervenyesseg, 1, @modul, @RogzitesDatuma, @email,{9},{10},{14} {11};
                        {13}
                    END
                    ELSE BEGIN
                        UPDATE AdmUser SET onlyOwnEllatas={9},RogzitesDatuma=ISNULL(RogzitesDatuma,@RogzitesDatuma),onlyReadEllatas={10},CsoportID=@CsoportID,TeljesNev=@TeljesNev,Megjegyzes=@Megjegyzes {7} {12}
                        WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev)) AND 1={8};
                        {13}
                    END
                ",
                    username, "", TeljesNev, CsoportID, Ervenyesseg, modul, email, emailSql,
                    (onlynew) ? 0 : 1,
                    Convert.ToInt32(GraphicalCheckBoxOnlyOwnEllatas.Checked),
                    Convert.ToInt32(GraphicalCheckBoxOnlyReadEllatas.Checked), PTell, PTellSQL, CheckPasswordScale, Convert.ToInt32(GraphicalCheckBoxOnlyRanger.Checked),
                    InputDateRogzitesDatuma.Text, TextBoxMegjegyzes.Text);
            }
            else
            {
                // Non-admins can only update an existing row; nothing is inserted and the email,
                // name, validity and PTell columns stay unchanged.
                modifyHelyett = string.Format(
               @"UPDATE AdmUser SET onlyOwnEllatas={4},onlyReadEllatas={5},CsoportID=@CsoportID,TeljesNev=@TeljesNev,modul=@modul
                      WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev)) AND 1={3};
                      {7}",
                    username, TeljesNev, CsoportID, (onlynew) ? 0 : 1,
                    Convert.ToInt32(GraphicalCheckBoxOnlyOwnEllatas.Checked), Convert.ToInt32(GraphicalCheckBoxOnlyReadEllatas.Checked), modul, CheckPasswordScale);
            }

            // Every statement variant receives the full parameter set, and sqlValue turns nulls
            // into empty strings.
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@FelhNev", sqlValue(username)),
                new SqlParameter("@TeljesNev", sqlValue(TeljesNev)),
                new SqlParameter("@CsoportID", sqlValue(CsoportID)),
                new SqlParameter("@modul", sqlValue(modul)),
                new SqlParameter("@Ervenyesseg", sqlValue(Ervenyesseg)),
                new SqlParameter("@email", sqlValue(email)),
                new SqlParameter("@newFelhNev", sqlValue(newFelhNev)),
                new SqlParameter("@PTellUserName", sqlValue(InputTextPTellUserName.Text)),
                new SqlParameter("@PTellPass", sqlValue(InputTextPTellPass.Text)),
                new SqlParameter("@PTellJKSFileName", sqlValue(InputTextPTellJKSFileName.Text)),
                new SqlParameter("@RogzitesDatuma", sqlValue(InputDateRogzitesDatuma.Text)),
                new SqlParameter("@Megjegyzes", sqlValue(TextBoxMegjegyzes.Text))
            };
            DBFuncs.execSqlcon(con, modifyHelyett, parameters, CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));
        }

        /// <summary>
        /// For a signed-in user who is not an admin, sets that user's forced password change date
        /// to three months from now; admins are left unchanged.
        /// </summary>
        public static void modifyAdmUser(SqlConnection con, System.Web.UI.Page page, string username)
        {
            if (!pages.Szoc.WinIKSZ.IsAdminStatic(page))
            {
                string modifyHelyett =
                       @"IF (dbo.fieldExists('AdmUser','jelszoKenyszerites') = 1)
                      UPDATE AdmUser SET jelszoKenyszerites=DATEADD(month,3,GETDATE()) WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev));
                     ";
                DBFuncs.execSqlcon(con, modifyHelyett, felhNevParameter(username), CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(page));
            }
        }

        /// <summary>
        /// Soft deletion: when the user exists, sets Ervenyesseg to the given date (default
        /// "2014.01.01") and modul to "0", keeping the row.
        /// </summary>
        private void deleteAdmUser(SqlConnection con, string username, string modul = "0", string Ervenyesseg = "2014.01.01")
        {
            string deleteHelyett = string.Format(
               @"if exists (SELECT TOP 1 FelhNev FROM admuser WHERE FelhNev=@FelhNev )
                BEGIN
                    UPDATE AdmUser SET Ervenyesseg='{1}',modul='{2}' WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev));
                END",
                username, Ervenyesseg, modul);
            DBFuncs.execSqlcon(con, deleteHelyett, felhNevParameter(username), CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));
        }

        /// <summary>
        /// Recreates the membership account for username and adds it to the "User" role, returning
        /// an HTML result text; "admin" is skipped and returns null. The first role and membership
        /// providers registered for the connection's name are used.
        /// </summary>
        public static string modifyAspUser(System.Web.UI.Page page, SqlConnection con, string username, string Jelszo, string email, bool onlynew = true, string old_username = null)
        {
            string result = "";
            if (username.Equals("admin"))
            {
                return null;
            }

            string connFull = con.ConnectionString;
            string dpConnName = ConfigAndConnectionFunctions.getConnectionNameFromFullString(connFull);
            try
            {
                List<RoleProvider> providerRole = ConfigAndConnectionFunctions.getRoleProviders(dpConnName);
                RoleProvider roleProvider = providerRole[0];

                MembershipCreateStatus createStatus;
                List<MembershipProvider> providerMy1 = ConfigAndConnectionFunctions.getMembership(dpConnName);
                MembershipProvider membershipProvider = providerMy1[0];

                // An existing account counts as found through either the "User" role or the
                // membership store. In onlynew mode it is reported and left alone; otherwise the
                // new password is checked first, so an account is never removed when its
                // replacement would be rejected, and then it is deleted with its related data.
                if (roleProvider.IsUserInRole(username, "User") || membershipProvider.GetUser(username, false) != null)
                {
                    if (onlynew) {
                        return " RESULT: <font color='red'>The user with the same UserName already exists!</font>";
                    }
                    if (!isValidPassword(membershipProvider, Jelszo))
                    {
                        return " RESULT: <font color='red'>The password you provided is invalid. It must be 7 characters long and have at least 1 special character.</font>";
                    }
                    membershipProvider.DeleteUser(username, true);
                }
                
                // On rename the old-named account is removed too, but only when the new password
                // passes the checks and that account exists.
                if (old_username != null && isValidPassword(membershipProvider, Jelszo) && (roleProvider.IsUserInRole(old_username, "User") || membershipProvider.GetUser(old_username, false) != null))
                {
                    membershipProvider.DeleteUser(old_username, true);
                }

                MembershipUser mUser = membershipProvider.CreateUser(username, Jelszo, email, null, null, true, null, out createStatus);

                // Maps the creation status to a coloured HTML message; only Success is green.
                switch (createStatus)
                {
                    case MembershipCreateStatus.Success:
                        result = "<font color='green'>The user account was successfully created</font>";
                        break;
                    case MembershipCreateStatus.DuplicateUserName:
                        result = "<font color='red'>The user with the same UserName already exists! The delete false!</font>";
                        break;
                    case MembershipCreateStatus.DuplicateEmail:
                        result = "<font color='red'>The user with the same email address already exists!</font>";
                        break;
                    case MembershipCreateStatus.InvalidEmail:
                        result = "<font color='red'>The email address you provided is invalid.</font>";
                        break;
                    case MembershipCreateStatus.InvalidAnswer:
                        result = "<font color='red'>The security answer was invalid.</font>";
                        break;
                    case MembershipCreateStatus.InvalidPassword:
                        result = "<font color='red'>The password you provided is invalid. It must be 7 characters long and have at least 1 special character.</font>";
                        break;
                    default:
                        result = "<font color='red'>There was an unknown error; the user account was NOT created.</font>";
                        break;
                }

                // The update and role assignment follow creation whatever its status; any
                // exception is caught below and added to the message.
                membershipProvider.UpdateUser(mUser);
                roleProvider.AddUsersToRoles(new string[] { username }, new string[] { "User" });

                result = string.Format(" RESULT: {0}", result);
            }
            catch (Exception ex)
            {
                result = string.Format("{0} Except: <font color='red'>{1}</font>", result, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Checks the password against the provider's minimum length, minimum count of
        /// non-alphanumeric characters and optional strength regex. Example with minimum 7 and 1
        /// symbol: "abc12#x" passes, while "abcdefg" fails on the symbol count.
        /// </summary>
        private static bool isValidPassword(MembershipProvider membershipProvider, string password)
        {
            if (string.IsNullOrEmpty(password) || password.Length < membershipProvider.MinRequiredPasswordLength)
            {
                return false;
            }
            if (password.Count(c => !char.IsLetterOrDigit(c)) < membershipProvider.MinRequiredNonAlphanumericCharacters)
            {
                return false;
            }
            string regex = membershipProvider.PasswordStrengthRegularExpression;
            return string.IsNullOrEmpty(regex) || System.Text.RegularExpressions.Regex.IsMatch(password, regex);
        }

        /// <summary>
        /// Adds a Dolgozo row for the user with the 'Ügyintézők' type unless one already exists,
        /// copying TeljesNev, UserID and RogzitoID from AdmUser. Module ID 15 is handled as 14 when
        /// the type is chosen: a type whose ModulID matches or is NULL wins, then the lowest ID.
        /// The success text is returned whenever the batch runs without error, also when the row
        /// already existed.
        /// </summary>
        private string modifyEmployee(SqlConnection con, string username)
        {
            int ModulID = ((WebIKSZ)MyMasterPage.Master).getModulID();
            if (ModulID == 15)
            {
                ModulID = 14;
            }
            try
            {
                string modify = string.Format(
                      @"IF NOT EXISTS (SELECT TOP 1 DolgozoNev FROM Dolgozo WHERE UserID IN (SELECT TOP 1 UserID FROM admuser WHERE FelhNev=@FelhNev ) 
                        AND TipusID IN (SELECT TOP 1 ID FROM DolgozoTipus WHERE Megnevezes='Ügyintézők' ORDER BY ID ASC ) )
                BEGIN
                    INSERT INTO Dolgozo(DolgozoNev, UserID, TipusID, RogzitoID)
                    SELECT TOP 1 TeljesNev,UserID,(
                        SELECT TOP 1 ID FROM DolgozoTipus WHERE Megnevezes = 'Ügyintézők'
                            ORDER BY CASE WHEN ISNULL(ModulID,{1})={1} THEN 0 ELSE 1 END ASC,id ASC) AS TipusID
                        ,RogzitoID
                    FROM admuser WHERE FelhNev=@FelhNev;
                END
           ", username, ModulID);
                DBFuncs.execSqlcon(con, modify, felhNevParameter(username), CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));

                return "<font color='green'>The employee account was successfully created</font>";
            }
            catch (Exception ex)
            {
                return string.Format("<font color='red'>{0}</font>", ex.Message);
            }
        }

        /// <summary>
        /// Removes the membership account if the user is in the "User" role and then returns the
        /// deleted text; "admin" is skipped and returns null. Errors are turned into the returned
        /// text.
        /// </summary>
        private string deleteAspUser(SqlConnection con, string username)
        {
            string result = "";
            if (username.Equals("admin"))
            {
                return null;
            }

            string connFull = con.ConnectionString;
            string dpConnName = ConfigAndConnectionFunctions.getConnectionNameFromFullString(connFull);
            try
            {
                List<RoleProvider> providerRole = ConfigAndConnectionFunctions.getRoleProviders(dpConnName);
                RoleProvider roleProvider = providerRole[0];

                List<MembershipProvider> providerMy1 = ConfigAndConnectionFunctions.getMembership(dpConnName);
                MembershipProvider membershipProvider = providerMy1[0];

                if (roleProvider.IsUserInRole(username, "User"))
                {
                    membershipProvider.DeleteUser(username, true);
                }

                result = string.Format(" result: {0}", "<font color='green'>The user account was successfully deleted</font>");
            }
            catch (Exception ex)
            {

                result = string.Format("{0} Except: <font color='red'>{1}</font>", result, ex.Message);
            }
            return result;
        }

        /// <summary>
        /// IsJaras version of a save. The user's EllForma IDs are read once from the default
        /// database, then each selected database gets the AdmUser write, the membership account
        /// when asp is set, the employee row when checked, and the EllForma links under the new
        /// name if renamed.
        /// </summary>
        private string JarasUpdate(string username, string TeljesNev, string CsoportID, string Jelszo, string email, string modul,
                                        string newFelhNev, string Ervenyesseg, bool asp, bool onlynew, bool OnlyOwnEllatas, bool OnlyReadEllatas)
        {
            string result = "";
            DataTable dbacilities = Databases.getDatabase();
            string[] ellformaIDs = null;

            using (SqlConnection conXml = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                if (!conXml.State.Equals(ConnectionState.Open))
                {
                    conXml.Open();
                }
                ellformaIDs = getUsersEllformaID(conXml, username);
            }
            string ellformaVesszovel = "";
            if (ellformaIDs != null && ellformaIDs.Length > 0)
            {
                foreach (string item in ellformaIDs)
                {
                    ellformaVesszovel += "," + item;
                }

            }

            if (dbacilities != null && dbacilities.Rows.Count > 0)
            {
                foreach (DataRow dr in dbacilities.Rows)
                {
                    //A szukitőcontrol-on beállított érték felől feltételezzük, hogy valid adatbázist választott ki a felhaszná
                    string databaseName = dr["DatabaseName"].ToString();
                    string databasecommonName = dr["Name"].ToString();

                    string databaseConn = dr["Connection"].ToString();
                    using (SqlConnection conXml = new SqlConnection(databaseConn))
                    {
                        if (!conXml.State.Equals(ConnectionState.Open))
                        {
                            conXml.Open();
                        }

                        modifyAdmUser(conXml, username, TeljesNev, CsoportID, modul, email,
                                                        newFelhNev, onlynew, OnlyOwnEllatas, OnlyReadEllatas, true, Ervenyesseg);
                        string resultMsg1 = "";
                        if (asp)
                        {
                            // After a rename the account is created under the new name, and the
                            // old name is passed so its account is removed.
                            resultMsg1 = modifyAspUser(Page, conXml, newFelhNev ?? username, Jelszo, TextBoxNewEmail.Text, onlynew, newFelhNev != null ? username : null);
                        }

                        string resultMsg2 = "";
                        if (GraphicalCheckBoxEmployee.Checked)
                        {
                            resultMsg2 += " EMPLOYEE:" + modifyEmployee(conXml, newFelhNev ?? username);
                        }

                        // Without asp only the employee text is added per database, without the
                        // database name.
                        if (asp)
                        {
                            result += string.Format("{0}: {1} {2}<br/>", databasecommonName, resultMsg1, resultMsg2);
                        }
                        else
                        {
                            result += string.Format("{0}<br/>", resultMsg2);
                        }
                        
                        // The joined string still starts with a comma, so a length above 1 means
                        // at least one ID, and Substring(1) removes the comma.
                        if (ellformaVesszovel.Length > 1)
                        {
                            result += string.Format("<br/> Ellforma: {0}", modifyUsersEllforma(conXml, newFelhNev ?? username, ellformaVesszovel.Substring(1)));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Soft-deletes the AdmUser row and removes the membership account in each selected
        /// database, reporting one line per database Name.
        /// </summary>
        private string JarasDelete(string username)
        {
            string result = "";
            DataTable dbacilities = Databases.getDatabase();
            if (dbacilities != null && dbacilities.Rows.Count > 0)
            {
                foreach (DataRow dr in dbacilities.Rows)
                {
                    //A szukitőcontrol-on beállított érték felől feltételezzük, hogy valid adatbázist választott ki a felhaszná
                    string databaseName = dr["DatabaseName"].ToString();
                    string databasecommonName = dr["Name"].ToString();

                    string databaseConn = dr["Connection"].ToString();
                    using (SqlConnection conXml = new SqlConnection(databaseConn))
                    {
                        if (!conXml.State.Equals(ConnectionState.Open))
                        {
                            conXml.Open();
                        }
                        deleteAdmUser(conXml, username);

                        result += string.Format("{0}: {1}<br/>", databasecommonName, deleteAspUser(conXml, username));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// XML import függvény
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="con"></param>
        /// <returns></returns>
        private string xmlimport(XmlDocument xdoc, SqlConnection con)
        {
            // Imports each user element under the first users element: the AdmUser row is written,
            // the membership account is recreated with the file's password, and an employee row is
            // added if checked. The insert-only option is passed as onlynew to both writes, so
            // existing users stay as they are.
            string result = "";

            // Only child elements named "user" are read; comments, text and other nodes are
            // skipped.
            for (XmlNode n = xdoc.SelectSingleNode("//users").FirstChild; n != null; n = n.NextSibling)
            {
                if (n.Name.Equals("user"))
                {
                    string username = n.Attributes["FelhNev"].Value;
                    string ZF_Name = n.Attributes["TeljesNev"].Value;
                    string CsoportID = n.Attributes["CsoportID"].Value;
                    string Jelszo = n.Attributes["Jelszo"].Value;
                    string email = n.Attributes["email"].Value;
                    string modul = n.Attributes["modul"].Value;

                    // ha nem adnak meg email címet akkor csináljunk egyet
                    if (email.Equals(string.Empty))
                    {
                        email = username + "@myhost";
                    }

                    // User names are cut to their first 10 characters: "abcdefghijkl" becomes
                    // "abcdefghij".
                    if (username.Length > 10)
                    {
                        username = username.Substring(0, 10);
                    }

                    if (modul.Equals(string.Empty))
                    {
                        // An empty modul gives (1<<18)-1 = 262143, all of the low 18 bits set.
                        modul = ((1 << 18) - 1).ToString();
                    }

                    // ptell is false, so an inserted row gets NULL PTell columns; the flag columns
                    // come from the page's checkboxes.
                    modifyAdmUser(con, username, ZF_Name, CsoportID, modul, email, null, GraphicalCheckBoxOnlyInsert.Checked, false, false, false);
                    string resultAsp = modifyAspUser(Page, con, username, Jelszo, email, onlynew: GraphicalCheckBoxOnlyInsert.Checked);
                    string resultEmp = "";
                    if (GraphicalCheckBoxEmployee.Checked)
                    {
                        resultEmp += " EMPLOYEE:" + modifyEmployee(con, username);
                    }

                    result += string.Format("<li>USER: {1} NAME: {2} {0}<br/>{3}</li>", resultAsp, username, ZF_Name, resultEmp);
                }
            }

            return result;
        }

        /// <summary>
        /// Links the user to each EllformaID in the comma list that exists in EllForma and is not
        /// yet linked. Example: "3,7" with 3 already linked inserts only 7. The list text is placed
        /// in IN (...), while the user is looked up by trimmed FelhNev.
        /// </summary>
        private string modifyUsersEllforma(SqlConnection con, string username, string ellforma)
        {
            try
            {
                string modify = string.Format(
              @"
                INSERT INTO EllFormaUserKapcs (EllformaID,UserID) 
                SELECT EllformaID,(SELECT TOP 1 UserID FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev)) ) AS UserID FROM EllForma 
                WHERE EllformaID IN ({1}) AND 
                      EllformaID NOT IN (
                        SELECT EllformaID FROM EllFormaUserKapcs 
                        WHERE UserID IN (SELECT TOP 1 UserID FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev)) )
                      )", username, ellforma);
                DBFuncs.execSqlcon(con, modify, felhNevParameter(username), CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page));

                return "<font color='green'>The EllformaID permission was successfully inserted</font>";
            }
            catch (Exception ex)
            {
                return string.Format("<font color='red'>{0}</font>", ex.Message);
            }
        }

        #endregion
    }
}
