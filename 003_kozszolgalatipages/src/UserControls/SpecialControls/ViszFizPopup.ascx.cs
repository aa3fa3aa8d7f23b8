/*
 * Records the repayment of an already paid transfer of one record in a modal popup. myInit loads
 * the record's transfer and its amount, showPayBack pre-fills that amount and opens the popup, and
 * the yes button validates the entry and either updates the transfer's existing repayment item or
 * inserts a new one. The popup closes only when onPayBack succeeds, so the user can correct the
 * input after an error.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
using System.Data.SqlClient;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class ViszFizPopup : System.Web.UI.UserControl
    {
        /// <summary>
        /// These fields are set by myInit and not kept between requests, so myInit has to run on
        /// each request before a popup button is handled.
        /// </summary>
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        private MessageControl Message;
        private string esedekes_datum;
        private string FelvetelID;
        private string PugyID;
        private string PugyOsszeg;

        public ImageButton ImageButtonPayBack
        {
            get { return ImageButtonPayBack_YES; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Fuggvenyek.Control_Functions.setKotelezo(LabelOsszeg);
        }

        /// <summary>
        /// Looks up the record's paid transfer ('F'); PugyID stays null when there is none, which
        /// blocks the repayment later.
        /// </summary>
        public void myInit(kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage, string esedekes, string FelvetelID, MessageControl Message)
        {
            this.MyMasterPage = MyMasterPage;
            MyMasterControl = MyMasterPage.getMasterControl();
            esedekes_datum = esedekes;
            this.FelvetelID = FelvetelID;
            this.Message = Message;

            DataTable dt = new DataTable();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            using (SqlCommand cmd = new SqlCommand("SELECT * FROM PugyPenzugy WHERE FelvetelID=@FelvetelID AND Fizetve='F'", con))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                cmd.Parameters.Add("@FelvetelID", SqlDbType.BigInt).Value = FelvetelID;
                da.Fill(dt);
            }
            // With several matching rows only the first is used.
            if (dt != null && dt.Rows.Count > 0)
            {
                PugyID = dt.Rows[0]["PugyID"].ToString();
                // Kept as text; onPayBack parses it again for the upper bound.
                PugyOsszeg = Convert.ToDouble(dt.Rows[0]["UtalasOsszeg"]).ToString();
            }
        }

        public void showPayBack()
        {
            // Starts the entry at the full paid amount, which is also the highest amount accepted.
            TextBoxPayBack.Text = PugyOsszeg;
            TextBoxPayBack.DataBind();
            ModalPopupExtenderPayBack.Show();
        }

        protected bool onPayBack()
        {
            if (string.IsNullOrEmpty(PugyID))
            {
                Message.myInitPage(false, "Csak kifizetett tételt lehet visszafizetni!", "350");
                return false;
            }

            // Parameters are set by position below; @Ev and @Honap stay null unless a new item is
            // inserted.
            SqlParameter[] mySqlParameter =
			{
				new SqlParameter("@Ugyiratszam", SqlDbType.NVarChar, -1)
				, new SqlParameter("@NyilvDatum", SqlDbType.NVarChar, -1)
				, new SqlParameter("@HatJogeros", SqlDbType.NVarChar, -1)
				, new SqlParameter("@Megjegyzes", SqlDbType.NVarChar, -1)
				, new SqlParameter("@Osszeg", SqlDbType.Float)
				, new SqlParameter("@PugyID", SqlDbType.BigInt)
				, new SqlParameter("@FelvetelID", SqlDbType.BigInt)
				, new SqlParameter("@Ev", SqlDbType.Int)
				, new SqlParameter("@Honap", SqlDbType.Int)
			};
            mySqlParameter[0].Value = TextBoxDBHatarozatSzam.Text;

            // An empty date on a nullable date control is sent as database null.
            if (InputDateHatarozatKelte.GetTextBoxDB.Text == "" && InputDateHatarozatKelte.GetTextBoxDB.NullProperty)
            { // InputDate modositas ota is null=true
                mySqlParameter[1].Value = DBNull.Value;
            }
            else
            {
                mySqlParameter[1].Value = InputDateHatarozatKelte.GetTextBoxDB.Text;
            }
            if (InputDateHatarozatJogeros.GetTextBoxDB.Text == "" && InputDateHatarozatJogeros.GetTextBoxDB.NullProperty)
            { // InputDate modositas ota is null=true
                mySqlParameter[2].Value = DBNull.Value;
            }
            else
            {
                mySqlParameter[2].Value = InputDateHatarozatJogeros.GetTextBoxDB.Text;
            }
            mySqlParameter[3].Value = TextBoxmegjegyzes.Text;

            string Osszeg = TextBoxPayBack.Text;

            // The due date must pass checkShortDate, which gets the message control, before the
            // amount is parsed.
            if (!kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Tamogatasok.checkShortDate(
                esedekes_datum, Message, "01")) return false;
            double osszeg = 0;

            if (!double.TryParse(Osszeg, out osszeg))
            {
                Message.myInitPage(false, "Az összegnek egész számnak kell lennie!", "350");
                return false;
            }
            // The amount may not exceed the paid sum: with 50000 paid, 50000 passes and 60000 is
            // rejected.
            if (double.Parse(PugyOsszeg) < double.Parse(TextBoxPayBack.Text))
            {
                Message.myInitPage(false, "A visszafizetendő összeg nem lehet nagyobb mint a kifizetett összeg!", "350");
                return false;
            }

            mySqlParameter[4].Value = osszeg;
            mySqlParameter[5].Value = PugyID;
            mySqlParameter[6].Value = (object)FelvetelID ?? DBNull.Value;
            mySqlParameter[7].Value = DBNull.Value;
            mySqlParameter[8].Value = DBNull.Value;

            // Convert.ToInt32 rounds to the nearest integer with halves to even, so 0.4 and 0.5
            // both give 0; then nothing is written, yet true is returned and the popup closes.
            int iOsszeg = Convert.ToInt32(osszeg);
            if (iOsszeg > 0)
            {
                // Checks whether the transfer already has a client-side repayment item of type 'S'
                // with no OldFelvetelID.
                string SQL = string.Format("SELECT COUNT(*) AS db FROM ELL_Visszafizetendo WHERE Tipus='S' AND PugyID={0} AND KotelezettID=0 AND OldFelvetelID IS NULL", PugyID);
                int db = Fuggvenyek.DBFuncs.getValueFromSql<int>(SQL, null, "db", false);

                string SqlCommand = "";
                if (db > 0)
                {
                    // An existing item is overwritten with the new amount and decision data, so
                    // repeated repayments of one transfer keep a single item.
                    SqlCommand = @"UPDATE ELL_Visszafizetendo SET OSSZEG=@Osszeg, Ugyiratszam=@Ugyiratszam, NyilvDatum=@NyilvDatum, HatJogeros=@HatJogeros, Megjegyzes=@Megjegyzes WHERE Tipus='S' AND PugyID=@PugyID AND KotelezettID=0 AND OldFelvetelID IS NULL";
                }
                else
                {//Insert
                    // Year and month come from characters 0-3 and 5-6 of the due date, which needs
                    // a four-digit year, one separator and a two-digit month.
                    string Ev = esedekes_datum.Substring(0, 4);
                    string Honap = esedekes_datum.Substring(5, 2);
                    mySqlParameter[7].Value = Ev;
                    mySqlParameter[8].Value = Honap;
                    SqlCommand = "INSERT INTO ELL_Visszafizetendo (FelvetelID,EV,Honap,Osszeg,Tipus,PugyID,Ugyiratszam,NyilvDatum,HatJogeros,Megjegyzes) VALUES (@FelvetelID,@Ev,@Honap,@Osszeg,'S',@PugyID,@Ugyiratszam,@NyilvDatum,@HatJogeros,@Megjegyzes)";
                }

                try
                {
                    // Success is shown on the master page's message control, failures on the
                    // control passed to myInit, and a failed write keeps the popup open.
                    Fuggvenyek.DBFuncs.execSql(SqlCommand, mySqlParameter, System.Data.CommandType.Text);
                    MyMasterPage.getMessageControl().myInitPage(false
                        , "A visszafizetés sikeresen megtörtént!", "350");
                }
                catch (Exception ex)
                {
                    Message.myInitPage(false, ex.Message, "350");
                    return false;
                }
            }
            return true;
        }

        protected void PayBackYes_Click(object sender, ImageClickEventArgs e)
        {
            if (onPayBack())
            {
                ModalPopupExtenderPayBack.Hide();
            }
        }

        protected void PayBackNo_Click(object sender, ImageClickEventArgs e)
        {
            ModalPopupExtenderPayBack.Hide();
        }
    }
}
