/*
 * Edits a page of named settings. On the first request they are read from DBParams-style parameter
 * stores into controls, and Post_Click writes them back with matching Set calls. Three stores are
 * used: the main database from ConnS_Func_Ret, a second database named through the registry's
 * iratminta connection that holds CHANGEPASS, and a database returned by getJarasDatabaseStat that
 * holds the PARAM_JARASOSZTALY value. The FokaNev login read at load time is kept in ViewState, so
 * a save can tell whether it changed. The static getChangePassScale lets other pages read
 * CHANGEPASS without this page's controls.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using kozszolgalati.pages.UserControls;
using AjaxControlToolkit;
using kozszolgalati.pages.reg;
using System.Configuration;
using System.Web;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public class Beallitasok : Page
    {
        Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// Parameter name in the database from getJarasDatabaseStat. It is read into
        /// TextBoxJarasOsztaly in Page_Load and written back in Post_Click.
        /// </summary>
        private static readonly string PARAM_JARASOSZTALY = "JARO";

        protected Label Label1;
        protected Label lblSzovegSzerkesztoTipus;
        protected BelneDex.DropDownListDB DropDownListDBSzovegSzerkesztoTipus;
        protected Label LabelCityName;
        protected BelneDex.DropDownListDB DropDownListDBCityName;
        protected SqlDataSource dsCityName;
        protected Label LabelChangePassScale;
        protected BelneDex.DropDownListDB DropDownListDBChangePassScale;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivFoka;
        protected Label Label2;
        protected TextBox FokaNev;
        protected Label Label4;
        protected Label Label3;
        protected TextBox TextBoxPEKAzon;
        protected Label Label5;
        protected TextBox TextBoxAllomanyKitPEK;
        protected Label Label7;
        protected Label Label6;
        protected TextBox TextBoxOIS;
        protected Label LabelCaptionOep;
        protected Panel OEPAdatok;
        protected Label LabelCompanyName;
        protected BelneDex.TextBoxDB TextBoxDBCompanyName;
        protected Label LabelTelepHelyAzon;
        protected BelneDex.TextBoxDB TextBoxDBTelepHelyAzon;
        protected Label LabelTaxCode;
        protected BelneDex.TextBoxDB TextBoxDBTaxCode;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxTBkif;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxTakisz;
        protected InputPairsButton InputPairsButtonTelepulesNev;
        protected InputPairsButton InputPairsButtonUtcaNev;
        protected Label LabelHazSz;
        protected BelneDex.TextBoxDB TextBoxDBHazSz;
        protected Label LabelEpulet;
        protected BelneDex.TextBoxDB TextBoxDBEpulet;
        protected Label LabelLepcsoHaz;
        protected BelneDex.TextBoxDB TextBoxDBLepcsoHaz;
        protected Label LabelEmelet;
        protected BelneDex.TextBoxDB TextBoxDBEmelet;
        protected Label LabelAjto;
        protected BelneDex.TextBoxDB TextBoxDBAjto;
        protected Label LabelTelefon;
        protected BelneDex.TextBoxDB TextBoxDBTelefon;
        protected Label LabelFax;
        protected BelneDex.TextBoxDB TextBoxDBFax;
        protected Label LabelEmail;
        protected BelneDex.TextBoxDB TextBoxDBEmail;
        protected Label LabelMegye;
        protected BelneDex.TextBoxDB TextBoxDBMegye;
        protected Label LabelCegIndul;
        protected CompareValidator CompareValidatorCegIndul;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderCegIndul;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderCegIndul;
        protected BelneDex.TextBoxDB TextBoxDBCegIndul;
        protected Label LabelCegVeg;
        protected CompareValidator CompareValidatorCegVeg;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderCegVeg;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderCegVeg;
        protected BelneDex.TextBoxDB TextBoxDBCegVeg;
        protected Label LabelUgyvezeto;
        protected BelneDex.TextBoxDB TextBoxDBUgyvezeto;
        protected Label LabelOEP_MEGSZUNTDATUM;
        protected CompareValidator CompareValidatorOEP_MEGSZUNTDATUM;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderOEP_MEGSZUNTDATUM;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderOEP_MEGSZUNTDATUM;
        protected BelneDex.TextBoxDB TextBoxDBOEP_MEGSZUNTDATUM;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderOEP_MEGSZUNTDATUM;
        protected Label LabelOEPJarasKshKOD;
        protected BelneDex.TextBoxDB TextBoxDBOEPJarasKshKOD;
        protected Panel PanelJarasiOszt;
        protected TextBox TextBoxJarasOsztaly;
        protected Panel PanelPartnerAzon;
        protected TextBox TextBoxPartnerAzon;
        protected Popup PopupCimHely;
        protected Popup PopupUtca;
        protected WinIKSZ_Szoc.UserControls.ImageLinkButton Post;

        /// <summary>
        /// Holds the FokaNev value as loaded, across postbacks. It is set in loadData only when
        /// DivFoka is visible, and Post_Click compares against it to decide whether to flag a login
        /// reset.
        /// </summary>
        private string GetOldFokaLogin
        {
            get { return (string)ViewState["OldFokaLogin"]; }
            set { ViewState["OldFokaLogin"] = value; }
        }

        /// <summary>
        /// The order matters: DivFoka.Visible is set before loadData, because loadData reads
        /// FokaNev only when DivFoka is visible. Post and the two popups are wired on every
        /// request, so the save click and the address pickers work on postbacks too.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)Page.Master;
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.setHelpUrl(null, Page);
            MyMasterPage.getMasterControl().showButtons(false);
            if (!IsPostBack)
            {
                OEPAdatok.Visible = true;
                LabelCaptionOep.Visible = true;
                MyMasterPage.SetControlMax(null, null, null);
                DivFoka.Visible = MyMasterPage.getDBTipus() == 1;
                loadData();
                // In read-only use the save button is hidden, so Post_Click cannot run from the
                // page.
                if (KSZH_Future.IsReadOnlyUse(Page))
                {
                    Post.Visible = false;
                }
                PanelJarasiOszt.Visible = MyMasterPage.getDBTipus() == 1;
                // Reads the value by calling the getStrDBParam SQL function in the database
                // returned by getJarasDatabaseStat, with an empty string as its second argument.
                // Taking [0][0] throws if the query returns no row. The value is loaded whatever
                // the panel's visibility.
                TextBoxJarasOsztaly.Text = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(String.Format("select {0}.dbo.getStrDBParam('{1}','')", WebIKSZ.getJarasDatabaseStat(Page, true), PARAM_JARASOSZTALY), null, null, true, null, 300000)[0][0].ToString();
            }
            // setEvent is called on every request so the click handler exists when the postback
            // event fires.
            Post.setEvent(new EventHandler(Post_Click));

            // Each popup fills its InputPairsButton pair control from the named table
            // ("CimTelepules" or "CimUtca"), using the given ID column.
            PopupCimHely.myInit(InputPairsButtonTelepulesNev.GetButton, "CimTelepules", InputPairsButtonTelepulesNev.GetPairs, "TelepulesID", new Panel[] { OEPAdatok, OEPAdatok });
            PopupUtca.myInit(InputPairsButtonUtcaNev.GetButton, "CimUtca", InputPairsButtonUtcaNev.GetPairs, "UtcaID", new Panel[] { OEPAdatok, OEPAdatok });
        }

        /// <summary>
        /// Fills every control from stored parameters, on the main connection first and then on the
        /// iratminta connection for CHANGEPASS. Missing string parameters come back as the
        /// string.Empty default passed to each Get call.
        /// </summary>
        private void loadData()
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }
                // Makes sure an ONKSZERVEZET row exists, with a null value, before it is read into
                // DropDownListDBCityName. It runs through execSql, not through conn.
                Fuggvenyek.DBFuncs.execSql(@"IF (not exists (SELECT 1 FROM DBParams WHERE ParamName='ONKSZERVEZET')) 
                        INSERT INTO DBParams (ParamName,ParamStr) VALUES ('ONKSZERVEZET',null);", null, CommandType.Text, Szoc.WinIKSZ.TextAdminStatic(Page));

                TextBoxPEKAzon.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "PugyUgyfelAzonosito", string.Empty);
                TextBoxOIS.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "PugyTechnikaiAzonosito", string.Empty);
                TextBoxAllomanyKitPEK.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "PugyPEKKit", string.Empty);

                string val = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Address_City_id", string.Empty);
                // The city and street pickers are loaded only when an ID is stored. An empty value
                // leaves them blank rather than calling loadData with "".
                if (!string.IsNullOrEmpty(val))
                {
                    InputPairsButtonTelepulesNev.GetPairs.loadData(conn, val);
                }

                val = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Address_Street_id", string.Empty);
                if (!string.IsNullOrEmpty(val))
                {
                    InputPairsButtonUtcaNev.GetPairs.loadData(conn, val);
                }


                TextBoxDBHazSz.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Address_HazSz", string.Empty);
                TextBoxDBEpulet.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Address_Epulet", string.Empty);
                TextBoxDBLepcsoHaz.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Address_Lepcsohaz", string.Empty);
                TextBoxDBEmelet.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Address_Emelet", string.Empty);
                TextBoxDBAjto.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Address_Ajto", string.Empty);
                TextBoxDBCompanyName.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_CompanyName", string.Empty);
                TextBoxDBTelepHelyAzon.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_TelepHelyAzon", string.Empty);
                TextBoxDBTaxCode.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_TaxCode", string.Empty);
                // Stored as the strings "1" or "0", matching Post_Click. The ?? guard turns a null
                // result into "", which leaves the box unchecked.
                GraphicalCheckBoxTBkif.Checked = (Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_TBkif", string.Empty) ?? string.Empty).Equals("1");
                GraphicalCheckBoxTakisz.Checked = (Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Takisz", string.Empty) ?? string.Empty).Equals("1");
                TextBoxDBTelefon.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Telefon", string.Empty);
                TextBoxDBFax.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Fax", string.Empty);
                TextBoxDBEmail.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Email", string.Empty);
                TextBoxDBMegye.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Megye", string.Empty);
                TextBoxDBCegIndul.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_CegIndul", string.Empty);
                TextBoxDBCegVeg.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_CegVeg", string.Empty);
                TextBoxDBUgyvezeto.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEP_Ugyvezeto", string.Empty);
                // The date is shown in yyyy.MM.dd form, for example 2020.03.15. "getdate()" is
                // passed as the default for a missing parameter.
                TextBoxDBOEP_MEGSZUNTDATUM.Text = String.Format("{0:yyyy.MM.dd}", Fuggvenyek.DBFuncs.Settings.GetDateDBParam(conn, "OEP_MEGSZUNTDATUM", "getdate()"));
                TextBoxDBOEPJarasKshKOD.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "OEPJarasKshKOD", string.Empty);
                DropDownListDBSzovegSzerkesztoTipus.SelectedValue = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "IratmAssoc", string.Empty);
                DropDownListDBCityName.SelectedValue = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "ONKSZERVEZET", string.Empty);
                // FokaNev is read from AdmUser for the current user, with a null FSZH_UserName
                // read as "". The loaded value is copied to GetOldFokaLogin so a later save can
                // detect a change.
                if (DivFoka.Visible)
                {
                    FokaNev.Text = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, "select isnull(FSZH_UserName,'') from AdmUser where UserID=" + MyMasterPage.getUser(), null, null, true, null, 0)[0][0].ToString();
                    GetOldFokaLogin = FokaNev.Text;
                }

                // Looks up the group name of the logged-in user. Names are compared with both
                // sides trimmed, and only UserID above 30 is considered. Single quotes in the
                // identity name are doubled so they stay inside the SQL literal; for example
                // O'Neil becomes O''Neil.
                string MySelect = string.Format(@"SELECT (SELECT CsoportNev FROM AdmCsoport WHERE CsoportID=AdmUser.CsoportID) AS CsopNev 
                      FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}')) AND UserID>30", (User.Identity.Name ?? string.Empty).Replace("'", "''"));
                DataTable UserDt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, MySelect);

                // The password-change interval is shown to master admins and to users whose group
                // name contains ADMINISZTR in any letter case; the name is upper-cased before
                // IndexOf. A missing user row or empty result hides it.
                if (MyMasterPage.IsAdmin || (UserDt != null && UserDt.Rows.Count > 0 && UserDt.Rows[0]["CsopNev"].ToString().ToUpper().IndexOf("ADMINISZTR") > -1))
                {
                    LabelChangePassScale.Visible = DropDownListDBChangePassScale.Visible = true;
                }
                else
                {
                    LabelChangePassScale.Visible = DropDownListDBChangePassScale.Visible = false;
                }

                // Town is loaded only when PanelPartnerAzon is visible. Post_Click saves it under
                // the same condition.
                if (PanelPartnerAzon.Visible)
                {
                    TextBoxPartnerAzon.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(conn, "Town", string.Empty);
                }
            }

            // CHANGEPASS lives in a different database. Its connection-string name comes from the
            // current registry entry, and the string itself comes from the application
            // configuration.
            string cName = reg.Reg.getCurrentReg(Page).getIratmintaConnection();
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[cName].ConnectionString);
            using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
            {
                if (!(conn.State == ConnectionState.Open))
                    conn.Open();
                // Ensures a CHANGEPASS row exists with a null ParamInt before it is read, so the
                // Get below always has a row.
                Fuggvenyek.DBFuncs.execSqlcon(conn, @"IF (not exists (SELECT 1 FROM DBParams WHERE ParamName='CHANGEPASS')) 
                        INSERT INTO DBParams (ParamName,ParamInt) VALUES ('CHANGEPASS',null);", null, CommandType.Text, Szoc.WinIKSZ.TextAdminStatic(Page));


                int num = Fuggvenyek.DBFuncs.Settings.GetIntDBParam(conn, "CHANGEPASS", 0);
                // A stored 0 or null reads as 0 and selects the empty item, meaning no interval.
                // Any other number, for example 90, selects the item whose value is "90".
                DropDownListDBChangePassScale.SelectedValue = num == 0 ? string.Empty : num.ToString();
            }
        }

        /// <summary>
        /// Writes back every value shown by loadData. It uses the main connection, then the
        /// getJarasDatabaseStat database through execSql, then the iratminta connection for
        /// CHANGEPASS, and finally shows a success message. An exception on the way stops the
        /// remaining writes and skips the message.
        /// </summary>
        protected void Post_Click(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {

                conn.Open();
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "PugyUgyfelAzonosito", TextBoxPEKAzon.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "PugyTechnikaiAzonosito", TextBoxOIS.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "PugyPEKKit", TextBoxAllomanyKitPEK.Text);

                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Address_City_id", InputPairsButtonTelepulesNev.TextId);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Address_Street_id", InputPairsButtonUtcaNev.TextId);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Address_HazSz", TextBoxDBHazSz.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Address_Epulet", TextBoxDBEpulet.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Address_Lepcsohaz", TextBoxDBLepcsoHaz.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Address_Emelet", TextBoxDBEmelet.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Address_Ajto", TextBoxDBAjto.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_CompanyName", TextBoxDBCompanyName.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_TelepHelyAzon", TextBoxDBTelepHelyAzon.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_TaxCode", TextBoxDBTaxCode.Text);
                // Checkboxes are stored as "1" or "0", the form loadData tests for.
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_TBkif", GraphicalCheckBoxTBkif.Checked ? "1" : "0");
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Takisz", GraphicalCheckBoxTakisz.Checked ? "1" : "0");
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Telefon", TextBoxDBTelefon.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Fax", TextBoxDBFax.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Email", TextBoxDBEmail.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Megye", TextBoxDBMegye.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_CegIndul", TextBoxDBCegIndul.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_CegVeg", TextBoxDBCegVeg.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEP_Ugyvezeto", TextBoxDBUgyvezeto.Text);
                // The text is converted with ToDateFormat before it is stored through the datetime
                // setter, not the string one.
                Fuggvenyek.DBFuncs.Settings.SetDatetimeDBParam(conn, "OEP_MEGSZUNTDATUM", TextBoxDBOEP_MEGSZUNTDATUM.Text.ToDateFormat(true, false));
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "OEPJarasKshKOD", TextBoxDBOEPJarasKshKOD.Text);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "IratmAssoc", DropDownListDBSzovegSzerkesztoTipus.SelectedValue);
                Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "ONKSZERVEZET", DropDownListDBCityName.SelectedValue);

                // FokaNev is written only when DivFoka is shown. DivFoka is shown only when
                // getDBTipus() returns 1.
                if (DivFoka.Visible)
                {
                    int ServerIndex = MyMasterPage.getSzervezetID();
                    // Goes over the registry's connection list. For each entry whose SzervezetID
                    // equals the current organisation, it sets FSZH_UserName in that entry's
                    // catalog. The statement runs on the main connection and reaches the catalog
                    // through a {catalog}..admuser name. Both values have single quotes doubled.
                    List<ConnectionPeer> li = reg.Reg.readReg(Page, 1);
                    if (li != null && li.Count > 0)
                    {
                        foreach (ConnectionPeer Connection in li)
                        {
                            if (Connection.SzervezetID == ServerIndex)
                            {
                                SqlConnectionStringBuilder peerBuilder = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[Connection.index].ConnectionString);
                                String insertComand = String.Format(@"update {0}..admuser set FSZH_UserName = '{1}' where FelhNev like '{2}'", peerBuilder.InitialCatalog, FokaNev.Text.Replace("'", "''"), (MyMasterPage.UserName ?? string.Empty).Replace("'", "''"));
                                Fuggvenyek.DBFuncs.execSqlcon(conn, insertComand);
                            }
                        }
                    }
                    // When the login text differs from the loaded one, LoginReset is set to 1 on
                    // every row of master..FokaState. The ViewState copy is then updated, so
                    // saving again without a change does not reset a second time.
                    if (!GetOldFokaLogin.Equals(FokaNev.Text))
                    {
                        Fuggvenyek.DBFuncs.execSqlcon(conn, "update master..FokaState set LoginReset = 1");
                        GetOldFokaLogin = FokaNev.Text;
                    }

                }
                // Saves the PARAM_JARASOSZTALY value through the SetStrDBParam procedure in the
                // getJarasDatabaseStat database, with quotes doubled. It runs whether or not
                // PanelJarasiOszt is shown.
                Fuggvenyek.DBFuncs.execSql(String.Format("exec {0}.dbo.SetStrDBParam '{1}','{2}'", WebIKSZ.getJarasDatabaseStat(Page, true), PARAM_JARASOSZTALY, TextBoxJarasOsztaly.Text.Replace("'", "''")));

                if (PanelPartnerAzon.Visible)
                {
                    Fuggvenyek.DBFuncs.Settings.SetStrDBParam(conn, "Town", TextBoxPartnerAzon.Text);
                }

            }

            string cName = reg.Reg.getCurrentReg(Page).getIratmintaConnection();
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[cName].ConnectionString);
            using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
            {
                if (!(conn.State == ConnectionState.Open))
                    conn.Open();
                // SelectedIndex 0 is treated as "no interval" and removes the CHANGEPASS
                // parameter. Any later item's value is parsed as an int and stored. For example,
                // choosing "30" stores 30.
                if (DropDownListDBChangePassScale.SelectedIndex > 0)
                {
                    Fuggvenyek.DBFuncs.Settings.SetIntDBParam(conn, "CHANGEPASS", int.Parse(DropDownListDBChangePassScale.SelectedValue));
                }
                else
                {
                    Fuggvenyek.DBFuncs.Settings.RemoveDBParam(conn, "CHANGEPASS");
                }
            }

            MyMasterPage.getMessageControl().myInitPage(false, "Sikeres mentés!", "250", null);
        }

        /// <summary>
        /// Reads the password-change interval from the iratminta database for callers that have
        /// only a Page. It first ensures a CHANGEPASS row exists. A null or 0 value returns null;
        /// otherwise it returns the number, for example 60 returns 60. This matches how loadData
        /// maps 0 to the empty selection.
        /// </summary>
        public static int? getChangePassScale(Page page)
        {
            string cName = reg.Reg.getCurrentReg(page).getIratmintaConnection();
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[cName].ConnectionString);
            using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
            {
                if (!(conn.State == ConnectionState.Open))
                    conn.Open();
                Fuggvenyek.DBFuncs.execSqlcon(conn, @"IF (not exists (SELECT 1 FROM DBParams WHERE ParamName='CHANGEPASS')) 
                        INSERT INTO DBParams (ParamName,ParamInt) VALUES ('CHANGEPASS',null);", null, CommandType.Text, Szoc.WinIKSZ.TextAdminStatic(page));


                int num = Fuggvenyek.DBFuncs.Settings.GetIntDBParam(conn, "CHANGEPASS", 0);
                if (num == 0)
                    return null;
                return num;
            }
        }

    }
}
