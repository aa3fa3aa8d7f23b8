/*
 * Adds the same charge ("előírás") for one month to every lease that matches a chosen title,
 * comfort level, year and month. plusWhere turns these inputs into an SQL condition, which is used
 * three times: it replaces the grid's "1=1" placeholder, it is set as the master control's extra
 * WHERE, and it is reused in the INSERT. When the "do not modify" box is checked, leases that
 * already have a charge in that month are left out. ButtonIndit_Click inserts one BerLakEloiras
 * row per matching lease with the entered amount. OnPrint passes the grid's current WHERE and the
 * month date to a report popup, and onlyRanger hides the start button from flagged users.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using System.Globalization;
using kozszolgalati.pages;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public class BerlakCsoportosEloiras : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        protected UpdatePanel UpdatePanel1;
        protected InputDropDown InputDropDownJogcimID;
        protected InputDropDown InputDropDownKomfortfokozat;
        protected RangeValidator RangeValidatorEv;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEv;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEv;
        protected RequiredFieldValidator RequiredFieldValidatorEv;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEv2;
        protected InputText InputTextEv;
        protected InputDropDownSimple InputDropDownSimpleHonap;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxNemModosit;
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_PrintButton2;
        protected ImageButton ButtonPrint;
        protected Label LblPrint_BackButton;
        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMasterCsopEloiras;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected Panel PanelUjAdatok;
        protected InputText InputTextOsszeg;
        protected ImageButton ButtonIndit;
        protected Label LabelCsoportosEloirasIndit;

        /// <summary>
        /// Month numbers 1–12, each used as both text and value for InputDropDownSimpleHonap.
        /// </summary>
        public static readonly string[,] Honapok = {
            { "1", "1" }
        ,{ "2", "2" }
        ,{ "3", "3" }
        ,{ "4", "4" }
        ,{ "5", "5" }
        ,{ "6", "6" }
        ,{ "7", "7" }
        ,{ "8", "8" }
        ,{ "9", "9" }
        ,{ "10", "10" }
        ,{ "11", "11" }
        ,{ "12", "12" }};
        /// <summary>
        /// New, modify and edit are hidden because this page only filters leases and bulk-inserts
        /// charges.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterControl.ButtonNewVisible = MyMasterControl.ButtonModifyVisible = MyMasterControl.ButtonEditVisible = false;

            SzukitoControlMasterCsopEloiras.ButtonFind.ValidationGroup = "Szurofelt";

            if (!IsPostBack)
            {
                dataSourceCharge( );
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (con.State != ConnectionState.Open) con.Open();
                    dataSourceCharge(con);
                }
                // First-load defaults: the current year and month, and skipping leases that
                // already have a charge for that month.
                InputTextEv.Text = DateTime.Now.Year.ToString();
                InputDropDownSimpleHonap.Value = DateTime.Now.Month.ToString();
                GraphicalCheckBoxNemModosit.Checked = true;
            }

            // The template in plusWhere is never empty, so the extra WHERE is set on every
            // request, using the filter values posted back.
            string add_WhereText = plusWhere( );
            if (add_WhereText.Length > 0)
            {
                MyMasterControl.setWhere_plus(add_WhereText, "");
            }
            if (IsPostBack == false)
            {
                MyMasterPage.SetControlMax(PanelAdatok, null, TabContainer2);
                // The "1=1" placeholder in the grid's select is replaced only on the first
                // request.
                SzukitoControlMasterCsopEloiras.DsMaster.SelectCommand = SzukitoControlMasterCsopEloiras.DsMaster.SelectCommand.Replace("1=1", add_WhereText);
            }

            MyMasterPage.InitLeszarmazottDataSzukito(
                SzukitoControlMasterCsopEloiras.Grid, SzukitoControlMasterCsopEloiras,
                    TabContainer2, PanelAdatok, "BerLakBerbeAdas", "BA.ID",
                        SzukitoControlMasterCsopEloiras.DsMaster, IsPostBack, null);
            //register events
            ButtonPrint.Click += OnPrint;
            onlyRanger( );
        }
        /// <summary>
        /// Runs on every request. It finds the current login name (compared after trimming) among
        /// users with UserID above 30, and hides the start button and its label when that user's
        /// onlyRanger flag is true. On a query error the exception is caught and the button stays
        /// visible.
        /// </summary>
        private void onlyRanger( )
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                string sqlCommand = "SELECT onlyRanger FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM(@FelhNev)) AND UserID>30";

                try
                {
                    DataTable dt = new DataTable();
                    using (SqlCommand cmd = new SqlCommand(sqlCommand, con))
                    {
                        cmd.Parameters.AddWithValue("@FelhNev", User.Identity.Name ?? "");
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            da.Fill(dt);
                        }
                    }

                    if (dt != null && dt.Rows.Count > 0 && Convert.ToBoolean(dt.Rows[0]["onlyRanger"]))
                    {
                        ButtonIndit.Visible = false;
                        LabelCsoportosEloirasIndit.Visible = false;
                    }
                }
                catch (Exception ex)
                {
                    String aaa = ex.ToString();
                }
            }
        }
        private void dataSourceCharge( )
        {
            //honap
            InputDropDownSimpleHonap.loadFromArray(Honapok, false, "");
        }
        private void dataSourceCharge(SqlConnection con)
        {
            DataTable dt;
            //jogcím
            dt = DBFuncs.getValueFromSqlCon<DataTable>(con,
                string.Format(@"
                    SELECT BJ.MEGNEVEZES,BJ.ID
                    FROM BerLakJogcim BJ
                    WHERE BJ.Aktiv=1 ORDER BY Sorrend"));
            // The title list is ordered by Sorrend and gets no empty item, so some title is always
            // selected.
            InputDropDownJogcimID.loadFromDataTable(dt, false, "");

            //komfortfokozat
            dt = DBFuncs.getValueFromSqlCon<DataTable>(con,
                "SELECT MEGNEVEZES,ID FROM SzeHaztartasKomfort ORDER BY MEGNEVEZES");
            InputDropDownKomfortfokozat.loadFromDataTable(dt, false, "");
        }
        /// <summary>
        /// Placeholders: {0} title ID, {1} first day of the chosen month, {2} comfort level. A
        /// lease qualifies when its first month starts on or before {1} and it either has no end or
        /// {1} is before the last day of its end month. For year text Ev and month 3, {1} is
        /// 'Ev.03.01'.
        /// </summary>
        private string plusWhere(string speckar = "")
        {
            string result = @"BA.JogcimID={0} AND (BA.BerlesVege IS NULL OR '{1}'<dbo.LastDayOfMonth(BA.BerlesVege)) 
                AND dbo.FirstDayOfMonth(BA.BerlesDatum)<='{1}' AND BL.Komfortfokozat={2}";
            result += "" + Environment.NewLine;
            if (GraphicalCheckBoxNemModosit.Checked)
            {
                result += " AND NOT EXISTS(SELECT BerbeAdasID FROM BerLakEloiras WHERE BerbeAdasID=BA.ID AND dbo.FirstDayOfMonth(EloirasDatum)='{1}')";
            }
            string result2 = string.Format(result,
                sqlSzam(InputDropDownJogcimID.Value),
                eloirasDatum(),
                sqlSzam(InputDropDownKomfortfokozat.Value));
            return result2;
        }
        /// <summary>
        /// Non-numeric input becomes the literal NULL. Under SQL's null comparison, a condition
        /// such as BA.JogcimID=NULL matches no rows, so a missing selection selects nothing.
        /// </summary>
        private static string sqlSzam(string value)
        {
            long szam;
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out szam)
                ? szam.ToString(CultureInfo.InvariantCulture) : "NULL";
        }
        /// <summary>
        /// Pads the month to two digits ("3" → "03") and doubles any quote so the text can sit
        /// inside an SQL string literal.
        /// </summary>
        private string eloirasDatum()
        {
            return (InputTextEv.Text + "." + Extensions.LPAD(InputDropDownSimpleHonap.Value, 2, '0') + ".01").Replace("'", "''");
        }
        /// <summary>
        /// Find_Click first refreshes the grid with the current filter, and the INSERT…SELECT then
        /// reuses the same plusWhere condition, so the rows inserted are the leases the grid shows.
        /// The amount is parsed with the invariant culture, so "1500.50" is accepted but "1500,50"
        /// throws and lands in the catch. The note carries the current time, so each run's rows can
        /// be told apart.
        /// </summary>
        protected void ButtonIndit_Click(object sender, EventArgs e)
        {
            SzukitoControlMasterCsopEloiras.Find_Click();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open) con.Open();
                try
                {
                string sqlCommand_Insert = string.Format(
                    @"INSERT INTO BerLakEloiras (BerbeAdasID,EloirasDatum,Osszeg,Megjegyzes)
                            SELECT BA.ID AS BerbeAdasID
                                ,'{1}' AS EloirasDatum
                                ,{2} AS Osszeg
                                ,'Csoportos előírás felvitel({3})' AS Megjegyzes
                            FROM BerLakBerbeAdas BA
                            LEFT OUTER JOIN BerLakasView BL ON BA.LakasID=BL.ID
                            WHERE {0}",
                        plusWhere(""),
                        eloirasDatum(),
                        decimal.Parse(InputTextOsszeg.Text,
                            NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint,
                            CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture),
                        Extensions.ToStr( DateTime.Now,false,false)
                    );
                    DBFuncs.execSqlcon(con, sqlCommand_Insert, this.Page);
                    MyMasterPage.setLBLMessage("Az előírások felvitele megtörtént.", false);
                }
                catch (Exception err)
                {
                    MyMasterPage.SetExceptionLabel(err, "Az előírások felvitele nem sikerült!");
                }
            }
        }

        /// <summary>
        /// Refreshes the grid and continues only when its data source is in the session. It
        /// rebuilds the grid SQL with the extra WHERE, cuts it at ORDER BY and extracts the WHERE
        /// part. It then stores that with the month date as report parameters and opens the report
        /// in a 1000×670 popup.
        /// </summary>
        private void OnPrint(object sender, ImageClickEventArgs e)
        {
            SzukitoControlMasterCsopEloiras.Find_Click();
            if (Session[SzukitoControl.getSESSION_SzukitoGridDataSource("BerLakBerbeAdas", SzukitoControlMasterCsopEloiras.ID, PageAndBrowserFunctions.PageisModal(this.Page))] == null)
            {
            }
            else
            {
                SqlCommand c = SzukitoControlMasterCsopEloiras.Szukites_Panel_SQL_Create(SzukitoControlMasterCsopEloiras.Grid, (SqlDataSource)Session[SzukitoControl.getSESSION_SzukitoGridDataSource("BerLakBerbeAdas", SzukitoControlMasterCsopEloiras.ID, PageAndBrowserFunctions.PageisModal(this.Page))], false, this.MyMasterControl.getWhere_plus());
                string szamFelt = InputTextEv.Text + "." + Extensions.LPAD(InputDropDownSimpleHonap.Value, 2, '0') + ".01";
                c.CommandText = c.CommandText.Substring(0, c.CommandText.IndexOf("ORDER BY"));
                String SelectText = DBFuncs.getWhereFromSql(c.CommandText);
                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), new String[] { SelectText, szamFelt });

                PageAndBrowserFunctions.popupNewPage(this, "../../../../../pages/WinIKSZ_BerLak/report/CsEloirasreport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
        }
    }
}
