/*
 * Shows and saves a few settings kept as named rows of a DBParams table in two databases. On the
 * first request dataSourceCharge fills both dropdowns. loadData then reads the identifier text and
 * the check-type flag from the main database and decides whether the password-change dropdown is
 * shown. loadDataFromIratmintaDB reads the month interval from a second database picked through
 * the current registry entry. Post_Click writes the values back in the same order, main database
 * first, and reports the outcome through the master page's message control.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Configuration;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public partial class Beallitasok : System.Web.UI.Page
    {

        /// <summary>
        /// Text/value pairs for the check-type dropdown; the value column, 0 or 1, is what
        /// Post_Click parses and stores as IsBerlemenyEllenorzes.
        /// </summary>
        public readonly static string[,] EllenorzesTipusa = { { "Felülvizsgálat", "0" }, { "Bérlemény ellenőrzés", "1" } };
        /// <summary>
        /// Month choices for the password-change interval, with text equal to value so the selected
        /// value parses straight into the stored integer.
        /// </summary>
        public readonly static string[,] JelszoValtHonapIntervallum = { { "3", "3" }, { "6", "6" }, { "12", "12" } };

        private WebIKSZ MyMasterPage;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterPage.initLeszarmazottData(true);

            MyMasterPage.getMasterControl().showButtons(false);

            if (!IsPostBack)
            {
                //Formok maximalizálása
                MyMasterPage.SetControlMax(null, null, null);

                // Runs before both loads so the values they assign have matching dropdown entries
                // to select.
                dataSourceCharge();

                // iktatószám töltése
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }

                    loadData(con);

                }

                // The second database is found by a connection-string name that the current
                // registry entry supplies, looked up in the application configuration.
                string connNSZH = kozszolgalati.pages.reg.Reg.getCurrentReg(this.Page).getIratmintaConnection();
                SqlConnectionStringBuilder cs_BERLAK_NSZH = new SqlConnectionStringBuilder();
                cs_BERLAK_NSZH.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings[connNSZH].ConnectionString;

                using (SqlConnection con = new SqlConnection(cs_BERLAK_NSZH.ConnectionString))
                {
                    if (!(con.State == ConnectionState.Open))
                    {
                        con.Open();
                    }
                    loadDataFromIratmintaDB(con);
                }

                Post.Visible = !KSZH_Future.IsReadOnlyUse(this.Page);
            }
            // Attached outside the IsPostBack block so it is in place again on the postback that
            // the click causes.
            Post.setEvent(new EventHandler(Post_Click));
        }

        protected void Post_Click(object sender, EventArgs e)
        {
            try
            {
                // iktatószám mentése
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }
                    // An empty identifier stores NULL, otherwise the text goes into the literal
                    // with single quotes doubled, e.g. AB'C becomes AB''C.
                    string s = "";
                    if (InputTextSimpleBerAzon.Text.Length > 0)
                        s = string.Format("UPDATE DBParams SET ParamStr='{0}' WHERE ParamName='BerAzonosito';", InputTextSimpleBerAzon.Text.Replace("'", "''"));
                    else
                        s = "UPDATE DBParams SET ParamStr=NULL WHERE ParamName='BerAzonosito';";

                    // Appended after a newline so both updates run in one execSqlcon call; the
                    // dropdown value is "0" or "1" from EllenorzesTipusa.
                    s += string.Format("{1}UPDATE DBParams SET ParamInt={0} WHERE ParamName='IsBerlemenyEllenorzes';", int.Parse(InputDropDownIsBerlemenyEllenorzes.Value), System.Environment.NewLine);
                    Fuggvenyek.DBFuncs.execSqlcon(con, s, this.Page, 0);
                }

                // jelszó módosítási intervallum mentése
                string connNSZH = kozszolgalati.pages.reg.Reg.getCurrentReg(this.Page).getIratmintaConnection();

                SqlConnectionStringBuilder cs_BERLAK_NSZH = new SqlConnectionStringBuilder();
                cs_BERLAK_NSZH.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings[connNSZH].ConnectionString;

                using (SqlConnection con = new SqlConnection(cs_BERLAK_NSZH.ConnectionString))
                {
                    if (!(con.State == ConnectionState.Open))
                    {
                        con.Open();
                    }

                    // Index 0 counts as no interval: picking 6 stores ParamInt 6, while the first
                    // entry removes the CHANGEPASS row, which loadDataFromIratmintaDB inserts
                    // again with NULL on the next first load.
                    if (InputDropDownSimpleChangePassScale.SelectedIndex > 0)
                    {
                        Fuggvenyek.DBFuncs.Settings.SetIntDBParam(con, "CHANGEPASS",
                            int.Parse(InputDropDownSimpleChangePassScale.Value));
                    }

                    else
                    {
                        Fuggvenyek.DBFuncs.Settings.RemoveDBParam(con, "CHANGEPASS");
                    }

                }

                MyMasterPage.getMessageControl().myInitPage(false, "Sikeres mentés!", "250", null);

            }
            catch (Exception)
            {
                // An exception from either database step shows this message instead of the success
                // one.
                MyMasterPage.getMessageControl().myInitPage(false, "Sikertelen mentés!", "250", null);
            }
        }

        private void loadData(SqlConnection con)
        {
            InputTextSimpleBerAzon.Text = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(con, "BerAzonosito", "");

            string s = Fuggvenyek.DBFuncs.Settings.GetIntDBParam(con, "IsBerlemenyEllenorzes", 0).ToString();

            InputDropDownIsBerlemenyEllenorzes.Value = s;

            // Finds the group name of the signed-in user by trimmed login name, limited to UserID
            // above 30; a null identity name is compared as an empty string.
            string strSql = string.Format(@"SELECT (SELECT CsoportNev FROM AdmCsoport WHERE CsoportID=AdmUser.CsoportID) AS CsopNev 
                      FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}')) AND UserID>30", (User.Identity.Name ?? "").Replace("'", "''"));

            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSql, null, null, null, null, 0);

            // Shown for master-page admins or when the group name contains ADMINISZTR in any
            // letter case; a null or empty result hides it.
            if (MyMasterPage.IsAdmin || (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["CsopNev"].ToString().ToUpper().IndexOf("ADMINISZTR") > -1))
            {
                InputDropDownSimpleChangePassScale.Visible = true;
            }
            else
            {
                InputDropDownSimpleChangePassScale.Visible = false;
            }
        }

        private void loadDataFromIratmintaDB(SqlConnection con)
        {
            // Inserts a CHANGEPASS row with a NULL integer when none exists, before the value is
            // read.
            Fuggvenyek.DBFuncs.execSqlcon(con, "IF (not exists (SELECT 1 FROM DBParams WHERE ParamName='CHANGEPASS')) "
                        + "INSERT INTO DBParams (ParamName,ParamInt) VALUES ('CHANGEPASS',null);"
                        , null, CommandType.Text, Szoc.WinIKSZ.TextAdminStatic(this.Page), 0);

            int i = Fuggvenyek.DBFuncs.Settings.GetIntDBParam(con, "CHANGEPASS", 0);

            // 0, the default passed in, maps to the empty value so no month is preselected; 12
            // would select the 12 entry.
            InputDropDownSimpleChangePassScale.Value = i == 0 ? "" : i.ToString();
            
        }

        private void dataSourceCharge()
        {
            InputDropDownIsBerlemenyEllenorzes.loadFromArray(EllenorzesTipusa, false, "");
            // Only this dropdown gets true as second argument; Post_Click treats its index 0 as
            // the no-interval choice.
            InputDropDownSimpleChangePassScale.loadFromArray(JelszoValtHonapIntervallum, true, "");

        }
    }
}
