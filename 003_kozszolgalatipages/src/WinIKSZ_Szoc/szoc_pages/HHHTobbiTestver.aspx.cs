/*
 * Copies one HHH record kept in session to each client ticked in CheckBoxListTobbiTestver,
 * inserting a SzeUgyfelHHH row only where no matching row exists yet. Page_Load binds dsMaster's
 * first two select parameters to the kepvisleID and ugyfelId query string values. It also turns
 * off the master control's buttons and select handler, and makes Vissza a one-step browser back.
 * IMGbtnMentes_Click takes its template row from Session["HHHKivalasztottId"] and the list source
 * from Session["HHHTestverek"], so both must be filled before the click. After saving, it rebinds
 * the list and sends the browser back two history entries.
 */
using Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class HHHTobbiTestver : System.Web.UI.Page
    {
        /// <summary>
        /// Both fields are assigned at the start of every Page_Load.
        /// </summary>
        Szoc.WinIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.getMasterControl().showButtons(false);

            // These are set on every request; a missing query string key leaves the default value
            // null.
            dsMaster.SelectParameters[0].DefaultValue = Request.QueryString["kepvisleID"];
            dsMaster.SelectParameters[1].DefaultValue = Request.QueryString["ugyfelId"];

            MyMasterControl.showButtons(false);
            MyMasterControl.disableSelectHandler();

            // Returning false stops the postback, so Vissza only steps the browser back one entry.
            IMGBTNVissza.Attributes.Add("onclick", "javascript:history.go(-1);return false");
        }

        [Obsolete("Oldalhoz kötött session kell!")]
        protected void IMGbtnMentes_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                conn.Open();

                // A missing HHHKivalasztottId entry throws NullReferenceException, and an empty
                // table throws IndexOutOfRangeException, in both cases before any insert.
                DataRow drHHH = ((DataTable)Session["HHHKivalasztottId"]).Rows[0];
                DataTable tblTestverek = (DataTable)Session["HHHTestverek"];

                foreach (ListItem liTestver in CheckBoxListTobbiTestver.Items)
                {
                    if (liTestver.Selected)
                    {
                        // The template row is parsed again for each ticked item, but every insert
                        // receives the same start and end values.
                        DateTime dtKezdete = Convert.ToDateTime(drHHH["ErvenyessegKezdete"].ToString());
                        DateTime? dtVege = null;
                        // Builds yyyy.MM.dd by hand, padding one-digit parts with a leading zero:
                        // month 3 and day 9 give yyyy.03.09.
                        string strKezdete = dtKezdete.Year.ToString() + "." +
                            (dtKezdete.Month.ToString().Length == 1 ? "0" + dtKezdete.Month.ToString() : dtKezdete.Month.ToString()) + "." +
                            (dtKezdete.Day.ToString().Length == 1 ? "0" + dtKezdete.Day.ToString() : dtKezdete.Day.ToString());
                        string strVege = string.Empty;
                        string strJogi = string.Empty;
                        string strUgyfelId = liTestver.Value.ToString().Replace("'", "''");

                        // An empty or 0 HHHOKID2 counts as absent. strJogi stays empty, the
                        // duplicate check compares against '', and the insert writes null.
                        if (drHHH["HHHOKID2"].ToString() != string.Empty && drHHH["HHHOKID2"].ToString() != "0")
                        {
                            strJogi = drHHH["HHHOKID2"].ToString();
                        }

                        // Without an end date, strVege stays empty and dtVege stays null, so the
                        // check below does not compare ErvenyessegVege at all.
                        if (drHHH["ErvenyessegVege"].ToString() != string.Empty)
                        {
                            dtVege = Convert.ToDateTime(drHHH["ErvenyessegVege"].ToString());
                            strVege = dtVege.Value.Year.ToString() + "." +
                                        (dtVege.Value.Month.ToString().Length == 1 ? "0" + dtVege.Value.Month.ToString() : dtVege.Value.Month.ToString()) + "." +
                                        (dtVege.Value.Day.ToString().Length == 1 ? "0" + dtVege.Value.Day.ToString() : dtVege.Value.Day.ToString());
                        }

                        // Matches on client, start date, the optional end date, FelvetelID (null
                        // compared as -1), HHHOKID1, HHHOKID2, HH_v_HHH and KezdeteHatszam.
                        // HHHOKID3, Kelte, Jogeros, JogiszemelyID, HHHAllapot and HHHGyamOkId are
                        // not compared. These dates come from ToShortDateString, which follows the
                        // current culture, with any trailing dots trimmed.
                        string strQuery = "SELECT COUNT(*) AS OSSZ FROM SzeUgyfelHHH AS hhh  WHERE hhh.UgyfelID = '" + strUgyfelId + "' " +
                            "AND hhh.ErvenyessegKezdete = '" + dtKezdete.ToShortDateString().TrimEnd('.') + "' " +
                            (dtVege == null ? "" : "AND hhh.ErvenyessegVege = '" + dtVege.Value.ToShortDateString().TrimEnd('.') + "' ") +
                            "AND ISNULL(hhh.FelvetelID, -1) = " + (drHHH["FelvetelID"] == DBNull.Value ? "-1 " : "'" + drHHH["FelvetelID"].ToString() + "' ") + "" +
                            "AND hhh.HHHOKID1 = " + drHHH["HHHOKID1"].ToString() + " " +
                            "AND isnull(hhh.HHHOKID2, '') = '" + strJogi + "' " +
                            "AND hhh.HH_v_HHH = " + (drHHH["HH_v_HHH"].ToString() == "False" ? "0" : "1") + " " +
                            "AND hhh.KezdeteHatszam = '" + drHHH["KezdeteHatszam"].ToString().Replace("'", "''") + "' ";

                        // Ha a listában ki van választva az adat, és még nem létezik a felhasznált sor
                        if (liTestver.Selected && int.Parse(DBFuncs.getErtekFromSqlCon(conn, strQuery)) == 0)
                        {
                            // HH_v_HHH is written as '0' only when its text is False; any other
                            // text, including the empty text from DBNull, gives '1'. Kelte and
                            // Jogeros are cast to DateTime, so a value of any other type there
                            // throws.
                            Fuggvenyek.DBFuncs.execSqlcon(conn, " insert into SzeUgyfelHHH (" +
                             "ErvenyessegKezdete, ErvenyessegVege, FelvetelID, HHHOKID1, HHHOKID2, HH_v_HHH, KezdeteHatszam" +
                             ", UgyfelID, HHHOKID3, Kelte, Jogeros, JogiszemelyID, HHHAllapot, HHHGyamOkId )" +
                             " SELECT '" + strKezdete + "', " +
                             (strVege == "" ? "null," : "'" + strVege + "',") +
                             (drHHH["FelvetelID"] != DBNull.Value ? drHHH["FelvetelID"].ToString() : "null") + ", '" + drHHH["HHHOKID1"].ToString() + "'," +
                             (strJogi == "" ? " null " : "'" + strJogi + "'") + ",'" + (drHHH["HH_v_HHH"].ToString() == "False" ? "0" : "1") + "','" + drHHH["KezdeteHatszam"].ToString().Replace("'", "''") + "'," +
                             " '" + strUgyfelId + "'," +
                             (drHHH["HHHOKID3"] != DBNull.Value ? drHHH["HHHOKID3"].ToString().bound('\'') : "null") + "," +
                             (drHHH["Kelte"] != DBNull.Value ? ((DateTime)drHHH["Kelte"]).ToString("yyyy.MM.dd").bound('\'') : "null") + "," +
                             (drHHH["Jogeros"] != DBNull.Value ? ((DateTime)drHHH["Jogeros"]).ToString("yyyy.MM.dd").bound('\'') : "null") + "," +
                             (drHHH["JogiszemelyID"] != DBNull.Value ? drHHH["JogiszemelyID"].ToString() : "null") + "," +
                             (drHHH["HHHAllapot"] != DBNull.Value ? "'" + drHHH["HHHAllapot"].ToString().Replace("'", "''") + "'" : "null") + "," +
                             (drHHH["HHHGyamOkId"] != DBNull.Value ? drHHH["HHHGyamOkId"].ToString() : "null"));
                        }
                    }
                }

                // The loop never changes tblTestverek; the table is stored back under the same
                // session key and bound to the list again.
                Session["HHHTestverek"] = tblTestverek;
                CheckBoxListTobbiTestver.DataSource = tblTestverek;
                CheckBoxListTobbiTestver.DataBind();
            }

            // goBack is defined as a script block and called by a startup script, so the browser
            // goes back two entries once the response loads.
            string script = "function goBack() { history.go(-2); return false; }";
            ClientScript.RegisterClientScriptBlock(this.GetType(), "GoBackScript", script, true);
            ClientScript.RegisterStartupScript(this.GetType(), "GoBack", "goBack();", true);
        }
    }
}
