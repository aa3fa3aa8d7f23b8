/*
 * Shows and edits two deadlines, plus a separate date kept in master..FokaState. The deadlines are
 * not stored as dates. BTN_Click splits year, month and day into multiplied integer columns of a
 * single SzeHaztartasStat row, with a checksum column, and SQL_JOGOSULTSAGOK reverses that
 * arithmetic on load. The FokaState date is edited as text through its own button. getConnection
 * picks the connection string from session state for both loading and saving.
 */
namespace kozszolgalati.pages.admin
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Configuration;
    using kozszolgalati.pages.Szoc;
    using kozszolgalati.pages.reg;

    public class Jogosultsag : System.Web.UI.Page
    {
        /// <summary>
        /// Reverses the encoding written by BTN_Click. A row is accepted only if ertek2 equals
        /// ertek plus the month recovered from ugyfel; otherwise the literal '1900.01.01' is
        /// returned. Example: ev 2000, ho 5, nap 10 are stored as Ertek 14000, Ugyfel 15, Haztartas
        /// 30, Ertek2 14005. Since 14000 + 15/3 = 14005 the check passes, and dbo.EncodeDate
        /// receives 2000, 5, 10. The T columns work the same way with multipliers 13 and 7.
        /// </summary>
        public static readonly string SQL_JOGOSULTSAGOK = 
 @"select top 1
    case when 
        ertek2 = ertek + (ugyfel / 3)
    then
        dbo.EncodeDate(ertek / 7, ugyfel / 3, haztartas / 3)
    else
    '1900.01.01'
    end hatarido
    ,case when 
        Tertek2 = Tertek + (Tugyfel / 7)
    then
    dbo.EncodeDate(Tertek / 13, Tugyfel / 7, Thaztartas / 7)
    else
        '1900.01.01'
    end ifacehatarido 
from SzeHaztartasStat";

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox EV;
        protected System.Web.UI.WebControls.TextBox HO;
        protected System.Web.UI.WebControls.TextBox NAP;
        protected System.Web.UI.WebControls.TextBox IEV;
        protected System.Web.UI.WebControls.TextBox IHO;
        protected System.Web.UI.WebControls.TextBox INAP;
        protected System.Web.UI.WebControls.Button BTN;
        protected System.Web.UI.WebControls.Literal MSG;
        protected System.Web.UI.WebControls.TextBox FOKADAT;
        protected System.Web.UI.WebControls.Button BTNFOKA;
        protected System.Web.UI.WebControls.Literal MSGFOKA;

        public SqlConnection getConnection()
        {
            // A session value of "1" selects the first connection string in the configuration. Any
            // other value uses the name returned by the current Reg's getMainConnection. A missing
            // session entry throws here, which Page_Load's catch turns into the default values.
            if (this.Session[KSZH_Future.SESSION_DBTIPUS].Equals("1"))
            {
                return new SqlConnection(ConfigurationManager.ConnectionStrings[0].ConnectionString);
            }
            else
            {
                return new SqlConnection(ConfigurationManager.ConnectionStrings[Reg.getCurrentReg(this.Page).getMainConnection()].ConnectionString);
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            BTN.Click += this.BTN_Click;
            BTNFOKA.Click += this.BTNFOKA_Click;
            if (!IsPostBack)
            {
                try
                {
                    SqlConnection _Conn = getConnection();
                    _Conn.Open();

                    SqlCommand cmd = new SqlCommand(SQL_JOGOSULTSAGOK, _Conn);
                    cmd.ExecuteNonQuery();
                    DataRowCollection DRC;
                    string hatarido, ifacehatarido;
                    DataSet DS = new DataSet();
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    adapter.Fill(DS);
                    DRC = DS.Tables[0].Rows;
                    // Both columns are cast to DateTime, so the query must return dates. The
                    // substrings below assume the ToStr(true) text holds the year in characters
                    // 0–3, the month in 5–6 and the day in 8–9.
                    hatarido = ((DateTime)DRC[0][0]).ToStr(true).ToString();
                    ifacehatarido = ((DateTime)DRC[0][1]).ToStr(true).ToString();

                    EV.Text = hatarido.Substring(0, 4);
                    HO.Text = hatarido.Substring(5, 2);
                    NAP.Text = hatarido.Substring(8, 2);

                    IEV.Text = ifacehatarido.Substring(0, 4);
                    IHO.Text = ifacehatarido.Substring(5, 2);
                    INAP.Text = ifacehatarido.Substring(8, 2);
                    try
                    {
                        // This has its own try block. If FokaState is missing, empty or holds no
                        // date, only FOKADAT is cleared, and the deadline boxes already filled are
                        // kept.
                        FOKADAT.Text = ((DateTime)Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(_Conn, "SELECT TOP 1 Jog FROM master..FokaState")[0][0]).ToString("yyyy.MM.dd");
                    }
                    catch (Exception)
                    {
                        FOKADAT.Text = String.Empty;
                    }
                }
                catch (Exception)
                {
                    // Any failure in the main load (connection, query, cast or substring) puts
                    // year 2000, month 01 and day 01 in both sets of boxes.
                    this.EV.Text = "2000";
                    this.HO.Text = "01";
                    this.NAP.Text = "01";

                    this.IEV.Text = "2000";
                    this.IHO.Text = "01";
                    this.INAP.Text = "01";
                }
            }
        }

        private void BTNFOKA_Click(object sender, EventArgs e)
        {
            // The message is hidden first and shown only after execSql returns, so an exception
            // from the update leaves it hidden. FOKADAT's text goes in as the parameter unchanged.
            MSGFOKA.Visible = false;
            Fuggvenyek.DBFuncs.execSql("UPDATE master..FokaState SET Jog = @Jog", new SqlParameter[] { new SqlParameter("@Jog", FOKADAT.Text) });
            MSGFOKA.Visible = true;

        }
        private void BTN_Click(object sender, EventArgs e)
        {
            string USER_CODE = ((WinIKSZ.DefaultMasterData)Fuggvenyek.SessionFunctions.getStaticSessionObjByID(WinIKSZ.DEFAULT_MASTER_DATA)).User_code;
            // Only user code "1" may save. Everyone else gets NotSupportedException before any
            // input is parsed.
            if (!USER_CODE.Equals(1.ToString()))
            {
                throw new System.NotSupportedException();
            }

            // int.Parse throws on empty or non-numeric boxes, so bad input stops the save before
            // the table is touched.
            int ev = int.Parse(this.EV.Text),
                ho = int.Parse(this.HO.Text),
                nap = int.Parse(this.NAP.Text);

            int iev = int.Parse(this.IEV.Text),
                iho = int.Parse(this.IHO.Text),
                inap = int.Parse(this.INAP.Text);

            SqlConnection connection = getConnection();
            connection.Open();

            // Deletes every row and inserts one, matching the top 1 read on load. The multipliers
            // must stay in step with SQL_JOGOSULTSAGOK. For the first deadline, day and month are
            // multiplied by 3, the year by 7, and the checksum is year*7 + month. For the T
            // columns, day and month are multiplied by 7, the year by 13, and the checksum is
            // year*13 + month.
            SqlCommand cmd = new SqlCommand(
                String.Format(@"delete SzeHaztartasStat;
INSERT INTO [dbo].[SzeHaztartasStat] ([Haztartas], [Ugyfel], [Ertek], [Aktiv], [Ertek2], [THaztartas], [TUgyfel], [TErtek], [TErtek2])
VALUES ({0}, {1}, {2}, 1, {3},  {4}, {5}, {6}, {7})", nap * 3, ho * 3, ev * 7, (ev * 7) + ho, inap * 7, iho * 7, iev * 13, (iev * 13) + iho), 
connection);
            cmd.ExecuteNonQuery();
            connection.Close();

            MSG.Visible = true;
        }
    }
}
