/*
 * Handles the client, recipient and caretaker pickers on this master page, and the two temporary
 * grids for prescriptions and for scheduled payments. Loading a client runs one query for the
 * client's details and primary address. It also fills the recipient picker with the
 * representative, or with the client when there is none. Prescription handlers turn the month
 * typed by the user into a full date and check it against the other prescriptions and the payment
 * start and end dates. They then save to the temporary grid and pass everything to
 * PugyControlBase.AddRowPugy. Payment handlers take the due month and default amount from the
 * latest prescription on or before that month, and a month that already holds a paid entry cannot
 * be posted again.
 */
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using AjaxControlToolkit;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using static kozszolgalati.Classes.ServerVariables;

namespace kozszolgalati.pages.Common
{
    public partial class TamogatasMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Looks up the client whose id is in InputPairsButtonUgyfelID.TextId on the caller's open
        /// connection and fills the detail fields, the family size and the recipient picker. When
        /// no row comes back, the detail fields are cleared instead.
        /// </summary>
        private void LoadUgyfel(SqlConnection con)
        {
            // TAJ holds TAJSzam when it is non-empty, otherwise the fixed text when NincsTAJ is 1,
            // otherwise an empty string. Cim is postal code and town, then parcel number, street
            // and house number, each added only when not null. Only the address flagged Elsodleges
            // = 1 is joined. KepViselo is the representative's name followed by their birth date
            // in style 102 (yyyy.mm.dd) in parentheses.
            string strsql = @"SELECT 
                    U.UgyfelNev, U.SzulIdo,U.AnyjaNeve,U.KepviseloID
                    ,CASE WHEN LEN(ISNULL(TAJSzam,''))>0 THEN TAJSzam WHEN ISNULL(NincsTAJ,0)=1 THEN 'TAJ számmal nem rendelkezik' ELSE '' END AS TAJ 
                    ,ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')+ CASE WHEN Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                    + CASE WHEN UtcaNev IS NULL THEN '' ELSE ', '+UtcaNev END + CASE WHEN Hazszam IS NULL THEN '' ELSE ' '+Hazszam END AS Cim

                    ,CASE WHEN U.KepviseloID IS NULL THEN NULL ELSE 
                        (SELECT KEP.UgyfelNev+' ('+ISNULL(CONVERT(VARCHAR(10),KEP.Szulido,102),'')+')' FROM SzeUgyfel KEP 
                        WHERE ISNULL(KEP.UgyfelID,-9999)=U.KepviseloID)
                     END AS KepViselo

                FROM SzeUgyfel U
                LEFT OUTER JOIN SzeUgyfelCim as UC ON U.UgyfelID = UC.UgyfelID AND UC.Elsodleges = 1
                LEFT OUTER JOIN CimTelepules as CT ON UC.TelepulesID = CT.TelepulesID 
                LEFT OUTER JOIN CimUtca as CU ON UC.UtcaID = CU.UtcaID
                WHERE U.UgyfelID=@UgyfelID";
            // A null client id is sent as DBNull rather than being left out of the parameter list.
            SqlParameter[] pr = { new SqlParameter("@UgyfelID", (object)InputPairsButtonUgyfelID.TextId ?? DBNull.Value) };
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strsql, pr);

            if (dt != null && dt.Rows.Count > 0)
            {
                LoadUgyfel(dt.Rows[0]);
                // The family member count is fetched for the same client id and shown as text.
                EgyFoJovControlMegall.TextTagszam = kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.Csalad.getCsaladTagDarab(con, this.Page, InputPairsButtonUgyfelID.TextId).ToString();
                // With a representative, the representative picker and the recipient picker both
                // get the representative's id and label. Without one, the client is the recipient.
                if (dt.Rows[0]["KepviseloID"] != System.DBNull.Value)
                {
                    InputPairsButtonKepviseloID.TextId = InputPairsButtonPFelvUgyfelID.TextId = dt.Rows[0]["KepviseloID"].ToString();
                    InputPairsButtonKepviseloID.Text = InputPairsButtonPFelvUgyfelID.Text = dt.Rows[0]["KepViselo"].ToString();
                    // In module 14, a warning is shown when the recipient id differs from the
                    // applicant id.
                    if (MyMasterPage.getModulID() == 14 && !InputPairsButtonPFelvUgyfelID.TextId.Equals(InputPairsButtonUgyfelID.TextId))
                    {
                        MyMasterPage.setLBLMessage("Az igénylő és a felvételre jogosult különbözik!", false);
                    }
                }
                else
                {
                    InputPairsButtonPFelvUgyfelID.TextId = InputPairsButtonUgyfelID.TextId;
                    // The label is the name directly followed by "(date)", with no space between
                    // them.
                    InputPairsButtonPFelvUgyfelID.Text = dt.Rows[0]["UgyfelNev"].ToString() + string.Format("({0})", dt.Rows[0]["SzulIdo"].ToString().ToDateFormat());
                }
            }
            else
            {
                // ClearUgyfel does not touch the family size, so it is emptied here as well.
                this.ClearUgyfel();
                EgyFoJovControlMegall.TextTagszam = "";
            }
            return;
        }

        /// <summary>
        /// Copies birth date, mother's name, address and TAJ from the query row. A null row leaves
        /// every field unchanged.
        /// </summary>
        private void LoadUgyfel(DataRow dr)
        {
            if (dr != null)
            {
                InputTextSimpleSzulIdo.Text = dr["SzulIdo"].ToString().ToDateFormat();
                InputTextSimpleAnyjaNeve.Text = dr["AnyjaNeve"].ToString();
                InputTextSimpleCim.Text = dr["Cim"].ToString();
                InputTextTAJSzam.Text = dr["TAJ"].ToString();
                // The protected-age text is built only when the data panel is visible, a birth
                // date is present and the client id is not "0". oregsegiNyugdMin fills the
                // literal, and a line break is then put in front of its text.
                if (PanelAdatok.Visible && !string.IsNullOrEmpty(InputTextSimpleSzulIdo.Text) && !InputPairsButtonUgyfelID.TextId.Equals("0"))
                {
                    Szoc_esem.oregsegiNyugdMin(LiteralVedettKor, InputTextSimpleSzulIdo.Text, this.ModulID);
                    LiteralVedettKor.Text = "<br/>" + LiteralVedettKor.Text;
                }
            }
        }

        /// <summary>
        /// Empties only the detail fields and the age literal through ClearUgyfel; the client
        /// picker's own id and text are not reset here.
        /// </summary>
        private void ButtonUgyfelDelete_Click(object sender, ImageClickEventArgs e)
        {
            this.ClearUgyfel();
        }

        private void ClearUgyfel()
        {
            InputTextSimpleSzulIdo.Text = InputTextSimpleAnyjaNeve.Text = InputTextSimpleCim.Text = InputTextTAJSzam.Text = "";
            LiteralVedettKor.Text = "";
        }


        /// <summary>
        /// Once a natural-person recipient is chosen, the legal-entity recipient is cleared and the
        /// person picker joins validation group "InsAlapData". The other picker moves to
        /// "InsAlapData2", so only the chosen kind is validated with the main group.
        /// </summary>
        private void BrowseButtonFelvUgyfelClick(object sender, ImageClickEventArgs e)
        {
            if (InputPairsButtonPFelvUgyfelID.Text.Length > 0)
            {
                InputPairsButtonPFelvJogiSzemelyID.GetPairs.resetData();
                InputPairsButtonPFelvUgyfelID.ValidationGroup = "InsAlapData";
                InputPairsButtonPFelvJogiSzemelyID.ValidationGroup = "InsAlapData2";
                return;
            }
        }

        /// <summary>
        /// Mirror of the handler above: choosing a legal-entity recipient clears the person picker
        /// and swaps the two validation groups the other way.
        /// </summary>
        private void BrowseButtonFelvjogiSzClick(object sender, ImageClickEventArgs e)
        {
            if (InputPairsButtonPFelvJogiSzemelyID.Text.Length > 0)
            {
                InputPairsButtonPFelvUgyfelID.GetPairs.resetData();
                InputPairsButtonPFelvUgyfelID.ValidationGroup = "InsAlapData2";
                InputPairsButtonPFelvJogiSzemelyID.ValidationGroup = "InsAlapData";
                return;
            }
        }


        /// <summary>
        /// Choosing a natural-person requester clears the legal-entity requester. If no client is
        /// set yet, the requester is also copied in as the client.
        /// </summary>
        private void BrowseButtonKerelmezoClick(object sender, ImageClickEventArgs e)
        {
            if (InputPairsButtonKerelmezoID.Text.Length > 0)
            {
                InputPairsButtonJogiSzemelyID.GetPairs.resetData();
                if (string.IsNullOrEmpty(InputPairsButtonUgyfelID.TextId))
                {
                    InputPairsButtonUgyfelID.TextId = InputPairsButtonKerelmezoID.TextId;
                    // The name is the label up to the character before the last "(", so the space
                    // is dropped. For example, "Name (yyyy.mm.dd)" has "(" at index 5 and
                    // Substring(0, 4) gives "Name".
                    int ii = InputPairsButtonKerelmezoID.Text.LastIndexOf('(');
                    // When "(" is missing or sits at index 0 or 1, the id is still copied but the
                    // name is not set and BrowseButtonUgyfelClick is not run.
                    if (ii > 1)
                    {
                        InputPairsButtonUgyfelID.Text = InputPairsButtonKerelmezoID.Text.Substring(0, ii - 1);
                        using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                        {
                            if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
                            BrowseButtonUgyfelClick(con);
                        }
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Choosing a legal-entity requester clears the natural-person requester picker.
        /// </summary>
        private void BrowseButtonJogiKerelmezoClick(object sender, ImageClickEventArgs e)
        {
            if (InputPairsButtonJogiSzemelyID.Text.Length > 0)
            {
                InputPairsButtonKerelmezoID.GetPairs.resetData();
                return;
            }
        }

        /// <summary>
        /// Both the cared-for person and the client must be set before anything is looked up.
        /// </summary>
        private void BrowseButtonApoltClick(object sender, ImageClickEventArgs e)
        {
            if (string.IsNullOrEmpty(InputPairsButtonApolt_ID.TextId) || string.IsNullOrEmpty(InputPairsButtonUgyfelID.TextId)) { return; }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
                // Returns the cared-for person's RokoniAgID from the family member rows whose ID
                // also belongs to one of the client's rows, that is, where the two are in the same
                // family.
                string strsql = "SELECT RokoniAgID FROM SzeCsaladTag WHERE UgyfelID=@ApoltID AND ID IN (SELECT ISNULL(ID,-300) FROM SzeCsaladTag WHERE UgyfelID=@UgyfelID)";
                SqlParameter[] pr = { new SqlParameter("@ApoltID", (object)InputPairsButtonApolt_ID.TextId), new SqlParameter("@UgyfelID", (object)InputPairsButtonUgyfelID.TextId) };
                DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strsql, pr, user: MyMasterPage.TextAdmin);

                // Only the first returned row is used. An empty RokoniAgID leaves the dropdown as
                // it was.
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["RokoniAgID"].ToString().Length > 0)
                    {
                        InputDropDownRokoniAgID.Value = dt.Rows[0]["RokoniAgID"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Prepares a new prescription. The currency comes from the store for the current module.
        /// </summary>
        protected void OnNewEloiras(object sender, EventArgs e)
        {
            TextBoxDBPenznem.Text = Classes.ServerVariables.Store.getPenznem<string>(Page, table_name: null, modulID: MyMasterPage.getModulID().ToString());
            // The first prescription starts in the payment start month (its first seven
            // characters, yyyy.MM). Later ones default to the current month.
            if (TempControlEloiras.GridViewtemp.Rows.Count == 0)
            {
                TextBoxDBEloirasDatum.Text = InputDateFolyositasDatum.GetTextBoxDB.Text.Length > 6 ? InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(0, 7) : InputDateFolyositasDatum.GetTextBoxDB.Text;
            }
            else
            {
                TextBoxDBEloirasDatum.Text = DateTime.Now.ToString("yyyy.MM");
            }
            // Subscribers get the service form id so they can prepare their own fields.
            if (OnNewEloirasPlus != null) { this.OnNewEloirasPlus(EllatasJogcim1.getEllFormaID()); }
        }

        protected void OnSelectEloiras(object sender, EventArgs e)
        {
            // Cuts a full date back to yyyy.MM for editing. If formatting or cutting throws, the
            // text is left unchanged.
            if (TextBoxDBEloirasDatum.Text.Length > 6)
            {
                try
                {
                    TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.ToDateFormat().Substring(0, 7);
                }
                catch (Exception) { }
            }
            if (OnSelectEloirasPlus != null) { this.OnSelectEloirasPlus(EllatasJogcim1.getEllFormaID()); }
        }

        protected void OnDeleteEloiras(object sender, EventArgs e)
        {
            // The event runs before tempDelete, so handlers still see the row in the table. The
            // month gets ".01" appended, so "yyyy.MM" becomes "yyyy.MM.01".
            if (OnDeleteEloirasPlus != null) { this.OnDeleteEloirasPlus(EllatasJogcim1.getEllFormaID(), TempControlEloiras.getDataTable(), TextBoxDBEloirasDatum.Text + ".01"); }
            TempControlEloiras.tempDelete();
        }

        protected void OnCancelEloiras(object sender, EventArgs e)
        {
            // Only raises the cancel event with the current table, the first-of-month date and
            // whether the grid was in new mode. The temporary grid itself is not changed here.
            if (OnCancelEloirasPlus != null) { this.OnCancelEloirasPlus(EllatasJogcim1.getEllFormaID(), TempControlEloiras.getDataTable(), TextBoxDBEloirasDatum.Text + ".01", TempControlEloiras.isNewMode); }

        }

        protected void OnSaveEloiras(object sender, EventArgs e)
        {
            string EloirasID;
            DateTime EloirasDatum;
            bool biUjEloiras = false;

            // CheckShortDate reports format errors through the message control, and saving stops
            // here when it fails.
            if (!CheckShortDate(TextBoxDBEloirasDatum.Text, MessageControlEloirasDatum, "01")) { return; } //Ellenőrzi, hogy a beirt szöveg formátuma megfelelő e

            if (TextBoxDBEloirasID.Text.ToString() == "")
            {
                // An unsaved prescription uses id -1 in the filter below, so it is compared
                // against every stored row.
                EloirasID = "-1";
            }
            else
            {
                EloirasID = TextBoxDBEloirasID.Text.ToString();
            }

            // A text shorter than nine characters is the yyyy.MM form and needs a day. In the
            // payment start month the day comes from the start date, for example ".15" from
            // "yyyy.MM.15". In any other month the day is ".01".
            if (TextBoxDBEloirasDatum.Text.Length < 9)
            {
                if (TextBoxDBEloirasDatum.Text.Substring(0, 7) == InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(0, 7))
                {
                    TextBoxDBEloirasDatum.Text += InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(7, 3);
                }
                else
                {
                    TextBoxDBEloirasDatum.Text += ".01";
                }
            }
            string strSelect = "EloirasID<>" + EloirasID;
            // Rows are sorted newest first, so dr[0] is the latest prescription other than the one
            // being saved.
            DataRow[] dr = TempControlEloiras.getDataTable().Select(strSelect, "EloirasDatum Desc"); //Megkeresi, hogy van e korábi előírás
            if (dr.Length != 0)
            {
                EloirasDatum = DateTime.Parse(dr[0]["EloirasDatum"].ToString());

            }
            else
            {
                // With no other prescription, 1900.01.01 serves as the lower bound and the save is
                // marked as the first prescription.
                EloirasDatum = DateTime.Parse("1900.01.01");
                biUjEloiras = true;
            }

            // The new date must be strictly later than the latest other one. On failure, and in
            // both checks below, the text is cut back to yyyy.MM so the user edits it in month
            // form again.
            if (EloirasDatum >= DateTime.Parse(TextBoxDBEloirasDatum.Text))
            {
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet kisebb mint a korábi előírás dátuma", "640");
                return;
            }
            // Compares with the first day of the payment start month, built from its "yyyy.MM."
            // prefix plus "01".
            if (DateTime.Parse(InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(0, 8) + "01") > DateTime.Parse(TextBoxDBEloirasDatum.Text))
            {
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet kisebb mint a Folyósítás dátuma", "640");
                return;
            }
            // The end date is optional. When it is given, the prescription may not fall after it.
            if (InputDateMegszunesDatuma.GetTextBoxDB.Text != "" && DateTime.Parse(InputDateMegszunesDatuma.GetTextBoxDB.Text) < DateTime.Parse(TextBoxDBEloirasDatum.Text))
            {
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet nagyobb mint a megszünés dátuma", "640");
                return;
            }
            // The full date is kept before saving and passed to AddRowPugy as the date the rows
            // were entered.
            string db = TextBoxDBEloirasDatum.Text; //ez a dátum az az amekkor a adatok bekerültek a tempUB táblába

            // The before-save hook learns whether this is the first prescription. It runs before
            // tempSave, and the payment rows are written only after the temporary save.
            if (OnSaveEloirasBefore != null) { this.OnSaveEloirasBefore(biUjEloiras); }
            TempControlEloiras.tempSave();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
                PugyControlBase.AddRowPugy(con, new UserControls.SpecialControls.PugyControl.Pugyadatok(InputPairsButtonPFelvUgyfelID.TextId, InputPairsButtonPFelvJogiSzemelyID.TextId,
                    InputDropDownUtalasTipusID.Value,
                    TextBoxDBE_FelvetelID.Text, EllatasJogcim1.getJogcimID(), TempControlPenzugy, TempControlEloiras, InputDateFolyositasDatum.GetTextBoxDB.Text, InputDateMegszunesDatuma.GetTextBoxDB.Text), MyMasterPage.getUser(), DateTime.Parse(db));
            }
        }
       
        /// <summary>
        /// Returns the amount in force for a legal basis in the month of eloirasdatum, and 0 when
        /// the date has fewer than seven characters. A positive fixed amount takes priority.
        /// Otherwise a formula id is evaluated, and with neither the result is 0.
        /// </summary>
        public static double OsszegPenznemInit(SqlConnection con, string JogcimID, string eloirasdatum)
        {
            double pottalekfinansz = 0;
            int? ose_ID = 0;
            if (eloirasdatum.Trim().Length < 7) { return 0; }

            SqlParameter[] pr = { new SqlParameter("@Kezdete", SqlDbType.DateTime, -1), new SqlParameter("@JogcimID", SqlDbType.Int, -1) };
            // Only the yyyy.MM part is parsed, so the month is the reference date.
            DateTime DHav = DateTime.Parse(eloirasdatum.Substring(0, 7));
            pr[0].Value = Extensions.ToStr(DHav);
            pr[1].Value = JogcimID;

            // Sorting by Kezdete descending puts the most recent entry in force on or before the
            // month first.
            string strsql = "SELECT * FROM EllJogcimOsszeg WHERE Kezdete<=@Kezdete AND JogcimID=@JogcimID ORDER BY Kezdete DESC";
            DataRow dr = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, strsql, pr, null, false);
            if (dr != null)
            {
                // An amount of 0 or null is treated as missing, so the formula is tried next.
                if (dr["Osszeg"] != System.DBNull.Value && (double.Parse(dr["Osszeg"].ToString()) > 0))
                {
                    string dcost_val = dr["Osszeg"].ToString();
                    pottalekfinansz = double.Parse(dcost_val);
                }
                else if (dr["KepletID"].ToString() != "")
                {
                    ose_ID = int.Parse(dr["KepletID"].ToString());
                    pottalekfinansz = GetOsszegValue(con, ose_ID, DHav);
                }
            }
            return pottalekfinansz;
        }

        private static double GetOsszegValue(SqlConnection con, int? nKepletID, DateTime? Datum)
        {
            StoredProcedures.Base.StoredProcedure sp = new StoredProcedures.Base.StoredProcedure("EllGetFunctionValue");
            sp.addVariablesQ(Fuggvenyek.StringFunctions.EllenorzoFuggvenyek.isNull(nKepletID, "null"), Datum.HasValue ? Datum.Value.ToStr() : "null");
            sp.addOUTVariable("@retval", StoredProcedures.Base.SQLType.INT());
            // Only the first row of the procedure's result is read.
            DataRow dr = sp.Exec(con)[0];

            double? nRetval = dr["retval"] != null && dr["retval"] != System.DBNull.Value ? (double?)double.Parse(dr["retval"].ToString()) : 0;
            if (nRetval.HasValue) { return nRetval.Value; }
            return 0;
        }

        /// <summary>
        /// Posts a payment row for a due month. It refuses when that month already holds a paid
        /// entry and replaces an unpaid one.
        /// </summary>
        protected void OnPostPenzugy(object sender, EventArgs e)
        {
            if (!CheckShortDate(PugyControlBase.TextEsedekesDatum.Text, PugyControlBase.MessageEsedekesDatum, "01")) { return; } //Ellenőrzi, hogy a beirt szöveg formátuma megfelelő e
            // Same day rule as prescriptions: in the payment start month the start date's day is
            // kept, otherwise the day is ".01".
            string new_EsedekesDatum = PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7);

            if (PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7) == InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(0, 7))
            {
                new_EsedekesDatum += InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(7, 3);
            }
            else
                new_EsedekesDatum += ".01";

            PugyControlBase.TextEsedekesDatum.Text = new_EsedekesDatum;

            int nEv = int.Parse(new_EsedekesDatum.Substring(0, 4));
            int nHo = int.Parse(new_EsedekesDatum.Substring(5, 2));
            // DaysInMonth gives the last day of the month, for example 29 for month 02 of a leap
            // year, so the filter below covers the whole month.
            DateTime DHavVege = new DateTime(nEv, nHo, DateTime.DaysInMonth(nEv, nHo));

            string PugyID;
            if (PugyControlBase.TextPugyID.Text.ToString() == "")
            {
                // An unsaved payment uses id -1 so it does not exclude any stored row.
                PugyID = "-1";
            }
            else
            {
                PugyID = PugyControlBase.TextPugyID.Text.ToString();
            }

            // Finds other payment rows whose due date falls anywhere in the same month.
            string strSelect = "EsedekesDatum >= '" + new_EsedekesDatum.Substring(0, 7) + ".01' AND EsedekesDatum <='" + DHavVege.ToStr() + "'  and PugyID<>" + PugyID;
            DataRow[] dr = TempControlPenzugy.getDataTable().Select(strSelect);
            PugyControlBase.TextKep.Text = "~/images_elemek/KSZH_TAMOGATAS_PA_PURPLE.png";
            if (dr.Length != 0)
            {
                string Fizetve = dr[0]["Fizetve"].ToString();
                // Anything other than "N" counts as paid. The month is then locked, and the date
                // text goes back to yyyy.MM with an error message.
                if (!Fizetve.Equals("N"))
                {
                    PugyControlBase.TextEsedekesDatum.Text = PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7);
                    PugyControlBase.MessageUtalasOsszeg.myInitPage(false, "Erre a hónapra van kifizetett összeg!<br/>Az összeget nem lehet törölni, mert csak olyan hónapot lehet törölni, amely nincs kifizetve!", "640");
                    return;
                }
                // The existing unpaid row of that month is deleted so the posted row takes its
                // place.
                TempControlPenzugy.getDataTable().Select("pugyid=" + dr[0]["pugyid"].ToString())[0].Delete(); // pugyadat törlése
            }

            // If the amount is not yet marked as custom, it is compared with the latest
            // prescription on or before the month end. Both are rounded to whole units with
            // decimal.Round (round half to even), and any difference sets the custom flag.
            if (!PugyControlBase.CheckEgyediOsszeg.Checked)
            {
                int nEv2 = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(0, 4));
                int nHo2 = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(5, 2));

                DateTime DHavVege2 = new DateTime(nEv2, nHo2, DateTime.DaysInMonth(nEv2, nHo2));

                string strSelect2 = "EloirasDatum<='" + DHavVege2.ToStr() + "'";
                DataRow[] dr2 = TempControlEloiras.getDataTable().Select(strSelect2,"EloirasDatum DESC");
                if (dr2.Length != 0)
                {
                    decimal PenzOsszeg = decimal.Round(decimal.Parse(dr2[0]["PenzOsszeg"].ToString()));
                    decimal PenzOsszeg2 = decimal.Round(decimal.Parse(PugyControlBase.TextUtalasOsszeg.Text));

                    if (PenzOsszeg != PenzOsszeg2)
                    {
                        PugyControlBase.CheckEgyediOsszeg.Checked = true;
                    }
                }
            }
            // The due date is locked after posting, then the row is saved and the temporary view
            // is refreshed.
            PugyControlBase.TextEsedekesDatum.ReadOnly = true;
            TempControlPenzugy.tempSave();
            PugyControlBase.setVisibleTempPenzugy();
            return;
        }

        /// <summary>
        /// Fills defaults for a new payment: unpaid, recipients and transfer type taken from the
        /// main form.
        /// </summary>
        protected void OnNewPenzugy(object sender, EventArgs e)
        {
            PugyControlBase.TextEsedekesDatum.ReadOnly = false;

            PugyControlBase.CheckEgyediOsszeg.Checked = false;
            PugyControlBase.TextFizetve.Text = "N";
            PugyControlBase.TextCimzettUgyfelID.Text = InputPairsButtonPFelvUgyfelID.TextId;
            PugyControlBase.TextCimzettJogiSzemelyID.Text = InputPairsButtonPFelvJogiSzemelyID.TextId;
            PugyControlBase.TextPugyUtalasTipusID.Text = InputDropDownUtalasTipusID.Value;
            PugyControlBase.Textteljesites.Text = "Nincs fizetve";
            DataTable dt = TempControlEloiras.getDataTable();
            // A payment needs a prescription, so with none the prescription tab is opened and
            // nothing more is filled.
            if (dt == null || dt.Rows.Count == 0)
            {
                this.TabContainer2.ActiveTab = this.TabPanelTempControlEllEloiras;
            }
            else
            {
                try
                {
                    // The due date is the payment start date when that lies in the future,
                    // otherwise today. A start date that cannot be converted also falls back to
                    // today.
                    if (Extensions.ToDate(InputDateFolyositasDatum.GetTextBoxDB.Text) > DateTime.Now)
                    {
                        PugyControlBase.TextEsedekesDatum.Text = InputDateFolyositasDatum.GetTextBoxDB.Text;
                    }
                    else
                    {
                        PugyControlBase.TextEsedekesDatum.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true);
                    }
                }
                catch (Exception)
                {
                    PugyControlBase.TextEsedekesDatum.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true);
                }
                if (PugyControlBase.TextEsedekesDatum.Text.Length > 6) { PugyControlBase.TextEsedekesDatum.Text = PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7); }

                // The year and month are read from the "yyyy.MM" layout left by the trim above.
                int nEv = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(0, 4));
                int nHo = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(5, 2));

                DateTime DHavVege = new DateTime(nEv, nHo, DateTime.DaysInMonth(nEv, nHo));

                string strSelect = "EloirasDatum<='" + DHavVege.ToStr() + "'";
                DataRow[] dr = TempControlEloiras.getDataTable().Select(strSelect, "EloirasDatum Desc");
                // The currency and rounded amount come from the latest prescription on or before
                // the end of the due month. Without one, the module's default currency is used.
                if (dr.Length != 0)
                {
                    PugyControlBase.PenznemID.Text = dr[0]["PenznemID"].ToString();
                    PugyControlBase.TextUtalasOsszeg.Text = dr[0]["PenzOsszeg"].ToString();
                    if (PugyControlBase.TextUtalasOsszeg.Text.Length > 0) { PugyControlBase.TextUtalasOsszeg.Text = decimal.Round(decimal.Parse(PugyControlBase.TextUtalasOsszeg.Text)) + ""; }
                }
                else
                {
                    PugyControlBase.PenznemID.Text = Classes.ServerVariables.Store.getPenznem<string>(Page, table_name: null, modulID: MyMasterPage.getModulID().ToString());
                }
                PugyControlBase.setVisibleTempPenzugy();
            }
            return;
        }

        /// <summary>
        /// Only refreshes the temporary payment view; the row handling itself is left to the grid
        /// control.
        /// </summary>
        protected void OnDeletePenzugy(object sender, EventArgs e)
        {
            PugyControlBase.setVisibleTempPenzugy();
            return;
        }

        protected void OnCancelPenzugy(object sender, EventArgs e)
        {
            PugyControlBase.setVisibleTempPenzugy();
            return;
        }

        /// <summary>
        /// Save and delete stay visible only for unpaid entries, marked "N", so paid entries cannot
        /// be changed. A selected entry is treated as a custom amount.
        /// </summary>
        protected void OnSelectPenzugy(object sender, EventArgs e)
        {
            PugyControlBase.setVisibleTempPenzugy();
            if (PugyControlBase.TextEsedekesDatum.Text.Length > 6) { PugyControlBase.TextEsedekesDatum.Text = PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7); }
            TempControlPenzugy.ButtonSave.Visible = TempControlPenzugy.ButtonDelete.Visible = PugyControlBase.TextFizetve.Text.Equals("N");
            TempControlPenzugy.setLabel();
            PugyControlBase.CheckEgyediOsszeg.Checked = true;
            PugyControlBase.LabelPauseInformation = "";
            // When the pause tab is enabled, pause information is requested for the admission id
            // and the due month with the dots removed, so "yyyy.MM" becomes "yyyyMM".
            if (TabPanelTempControlEllSzunet.Enabled) {

                int kezdesEv;
                int kezdesHo;
                string szunetelesIdotartama = getSzunetelesIdotartama(PugyControlBase.TextFelvetelID.Text, PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7).Replace(".", ""), out kezdesEv, out kezdesHo);
                PugyControlBase.LabelPauseInformation = szunetelesIdotartama;
            }

            PugyControlBase.repairSzamlaszam();
        }
    }
}
