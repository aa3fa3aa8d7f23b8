/*
 * Lets an administrator start, stop, restart and query an external web-service process by writing
 * flags into, and reading columns from, the PTell_WSPARAMS table in the master catalog. Each
 * button handler builds its own connection from the application's connection string with the
 * catalog swapped to JavaWSDB, so no connection is kept between requests. Start, stop and restart
 * write JOB codes 1, 6 and 5. The state button reads JOB back and maps the same codes to text. The
 * ping button raises ask and reads ping after a fixed wait.
 */
namespace kozszolgalati.pages.admin
{
    using kozszolgalati.pages.Szoc;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class JavaWsService : System.Web.UI.Page
    {

        private WinIKSZ MyMasterPage;
        /// <summary>
        /// This catalog name replaces the application's own catalog in every connection string
        /// built on this page. As a result, PTell_WSPARAMS is looked up in this catalog and not in
        /// the application database.
        /// </summary>
        public static readonly string JavaWSDB = "master";
        protected System.Web.UI.WebControls.Button ButtonStart,
            ButtonStop,
            ButtonRestart,
            BTNGetState,
            BTNPingAsk;

        protected System.Web.UI.WebControls.Label LBMSG;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = ((WinIKSZ)(this.Page.Master));
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.getMasterControl().showButtons(false);
            // Handlers are attached on every request, postbacks included, because a button's Click
            // is raised after Load only if it is wired by then.
            this.ButtonStart.Click += this.ButtonStart_Click;
            this.ButtonStop.Click += this.ButtonStop_Click;
            this.ButtonRestart.Click += this.ButtonRestart_Click;
            this.BTNGetState.Click += this.BTNGetState_Click;
            this.BTNPingAsk.Click += this.BTNPingAsk_Click;
        }

        private void BTNPingAsk_Click(object sender, EventArgs e)
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(Fuggvenyek.ConnS_Func_Ret());
            csb.InitialCatalog = JavaWSDB;

            using (SqlConnection con = new SqlConnection(csb.ToString()))
            {
                con.Open();
                // Sets ask to 1 on every row, then blocks the request thread for 5 seconds before
                // reading ping. This gives time for the ping column to be updated outside this
                // page. An answer that arrives later than that shows the previous ping value.
                Fuggvenyek.DBFuncs.execSqlcon(con, "update PTell_WSPARAMS set ask=1");
                System.Threading.Thread.Sleep(5000);
                DataRowCollection DRC = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, "select ping from PTell_WSPARAMS");
                // Only the first row is read; an empty table makes DRC[0] throw.
                LBMSG.Text = "A szerver válasza: " + (DRC[0][0]).ToString();
            }
        }
        private void BTNGetState_Click(object sender, EventArgs e)
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(Fuggvenyek.ConnS_Func_Ret());
            csb.InitialCatalog = JavaWSDB;

            using (SqlConnection con = new SqlConnection(csb.ToString()))
            {
                DataRowCollection DRC = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, "select JOB from PTell_WSPARAMS");
                string state = String.Empty;
                // Uses the same codes the buttons write: 1 means started, 6 means stopped and 5
                // means restarting, and 0 also counts as stopped. Any other value leaves state
                // empty, so the label ends after the colon.
                if (DRC[0][0].ToString().Equals("1"))
                    state = "elindítva.";
                else if (DRC[0][0].ToString().Equals("6") || DRC[0][0].ToString().Equals("0"))
                    state = "leállítva.";
                else if (DRC[0][0].ToString().Equals("5"))
                    state = "újraindítás alatt.";
                LBMSG.Text = "A szerver állapota: " + state;
            }
        }
        private void ButtonRestart_Click(object sender, EventArgs e)
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(Fuggvenyek.ConnS_Func_Ret());
            csb.InitialCatalog = JavaWSDB;

            using (SqlConnection con = new SqlConnection(csb.ToString()))
            {
                con.Open();
                // Updates every row of the table rather than a keyed one. The label below only
                // announces the request; it does not confirm that the change took effect.
                SqlCommand cmd = new SqlCommand("update PTell_WSPARAMS set JOB = 5", con);
                cmd.ExecuteNonQuery();
            }
            LBMSG.Text = "A szerver hamarosan újraindul.";
        }
        private void ButtonStop_Click(object sender, EventArgs e)
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(Fuggvenyek.ConnS_Func_Ret());
            csb.InitialCatalog = JavaWSDB;

            using (SqlConnection con = new SqlConnection(csb.ToString()))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("update PTell_WSPARAMS set JOB = 6", con);
                cmd.ExecuteNonQuery();
            }
            LBMSG.Text = "A szerver hamarosan leáll.";
        }
        private void ButtonStart_Click(object sender, EventArgs e)
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(Fuggvenyek.ConnS_Func_Ret());
            csb.InitialCatalog = JavaWSDB;

            using (SqlConnection con = new SqlConnection(csb.ToString()))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("update PTell_WSPARAMS set JOB = 1", con);
                cmd.ExecuteNonQuery();
            }
            LBMSG.Text = "A szerver hamarosan elindul.";
        }
    }
}
