/*
 * Drives the support record page: selecting a record, starting a new one, switching tabs, and
 * editing the payment and deduction grids. Selection and new-record handlers each open one
 * SqlConnection and pass it to every loader. They reset shared Session keys and the Rontott flag,
 * and set which edit and delete buttons are visible. The payment handlers work on in-memory
 * tables: TempControlEloiras holds the schedule (EloirasDatum, PenzOsszeg) and TempControlPenzugy
 * holds the payments (EsedekesDatum, Fizetve). They compare dotted "yyyy.MM" and "yyyy.MM.dd"
 * strings so each month has at most one payment.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using BelneDex;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.UserControls.SpecialControls;
using System.Data.OleDb;
using static Fuggvenyek.StringFunctions;
using kozszolgalati.Classes;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Tamogatasok : System.Web.UI.Page
    {
        /// <summary>
        /// Loads the selected record into the page. The three Session keys are cleared first so
        /// household and schedule data from the previously shown record are not reused.
        /// MyMasterControl.SelectedIndex runs before everything else because the later steps read
        /// the values it filled in, such as TextBoxInPairsUgyintezoID, TextBoxInPairsKerelem and
        /// the client IDs.
        /// </summary>
        protected void SelectedIndexChanged2(object sender, EventArgs e)
        {
            Session["EloirasDatum"] = Session["TempControlHaztartasLFT"] = Session["TempControlHaztartas_Modal"] = null;
            this.DivGraphicalCheckBoxOsszesFoglalkOsztaly.Visible = true;
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // A newly constructed SqlConnection is closed, so this branch always opens it
                // here.
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }

                MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok }, null, null, null);

                UserControls.SzamolFhtControl.resetControl(Page);
                EgyFoJovControl.resetControl(Page);
                PtellDataBAsic.IsVisiblePtellLezaras = true;

                pasteControls();
                // Only the first matching branch applies. NoUpdate wins over NoActive, and the
                // permission check runs only when neither holds and the record's clerk differs
                // from the logged-in clerk. When the user owns the record, edit and delete keep
                // the visibility set by SelectedIndex.
                if (EllatasJogcim1.NoUpdate)
                {
                    MyMasterControl.setVisibleEdit(false);
                    MyMasterControl.setVisibleDelete(false);
                    MyMasterPage.setLBLMessage("A járáshoz tartozó támogatások nem módosíthatóak!", false);
                }
                else if (EllatasJogcim1.NoActive)
                {
                    MyMasterControl.setVisibleEdit(false);
                    MyMasterControl.setVisibleDelete(false);
                    MyMasterPage.setLBLMessage("Nem aktív ellátások és jogcímek nem módosíthatóak!", false);
                }
                else if (!this.TextBoxInPairsUgyintezoID.TextId.Equals(MyMasterPage.UgyintezoID.ToString()))
                {
                    // OnlyReadEllatas true means the user may only read other clerks' records, so
                    // edit and delete are hidden and a message is shown. False shows both buttons.
                    bool edit = new WinIKSZ_Admin.UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString()).OnlyReadEllatas;

                    MyMasterControl.setVisibleEdit(!edit);
                    MyMasterControl.setVisibleDelete(!edit);
                    if (edit)
                    {
                        MyMasterPage.setLBLMessage("A felhasználó más ügyintéző ellátásának módosításához nem jogosult!", false);
                    }
                }

                #region


                // All five child grids (schedule, deductions, payments, reviews, pauses) are
                // initialised on the same open connection before the other loaders run.
                TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlEllEloiras, null);
                TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlPugyLevonas, null);
                TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlPugyPenzugy, null);
                TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlEllFelulvizsgalat, null);
                TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlEllSzunet, null);

                SetLabelIfIsLevonas();


                string felvID = this.TextBoxInPairsKerelem.TextId;

                // With no application ID the date field is reset, so the previous record's
                // submission date does not remain on screen.
                if (felvID.Length > 0)
                {
                    TextBoxInPairsKerelemBeadasDatuma.loadData(con, felvID);
                }
                else
                {
                    TextBoxInPairsKerelemBeadasDatuma.resetData();
                }

                string UgyfelID = this.InputPairsButtonPFelvUgyfelID.TextId;
                if (UgyfelID != "") { LoadfelvUgyfel(con, this.InputPairsButtonPFelvUgyfelID.TextId, false); }


                // A failure while loading the public-care data is caught so the rest of the
                // selection still runs. Admins see the exception text; other users see a generic
                // message that does not stop the page.
                try
                {
                    if (this.isKozGyogy())
                    {
                        KozgyogyControlMain.loadFromSql(con, MyMasterControl.getSelectedID(), TempControlEllFelulvizsgalat.getDataTable());

                    }
                }
                catch (Exception ex)
                {
                    string message = "A közgyógyellátás adatainak betöltésekor hiba történt, kérem keresse a fejlesztőket!";
                    if (MyMasterPage.IsAdmin)
                    {
                        message = ex.Message;
                    }
                    MyMasterPage.setLBLMessage(message, false);
                }

                ellatasValt(con);

                ugyfelbetolt(con, this.TextBoxInPairsUgyfelID.TextId);

                // The dropdown shows this placeholder text when its stored item is inactive, so
                // the type name is looked up by ID and shown instead. A non-numeric value makes
                // TryParse give 0, and when no row is found the text is left unchanged.
                if (InputDropDownUtalasTipusID.Text.Equals("Nem Aktív elem"))
                {
                    int utalasTipusID;
                    int.TryParse(InputDropDownUtalasTipusID.Value, out utalasTipusID);
                    DataTable table = DBFuncs.getValueFromSqlCon<DataTable>(con, String.Format("SELECT PugyUtalasTipus FROM PugyUtalasTipus WHERE PugyUtalasTipusID={0}", utalasTipusID));
                    InputDropDownUtalasTipusID.Text = (table != null && table.Rows.Count > 0) ? table.Rows[0][0].ToString() : InputDropDownUtalasTipusID.Text;
                }

                this.loadPtl(con, MyMasterControl.getSelectedID());

                // FOKA identifiers are loaded only when the record's form is IDS_FHT_P.
                if (this.EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_FHT_P))
                {
                    this.FokaTamogatas.LoadFokaAzonositok(con, this.MyMasterControl.getSelectedIDInt32());
                }

                fillSzunetOka(con);

                MyKorlevelControl.TableID = this.MyMasterControl.getSelectedIDInt32();
                MyKorlevelControl.Visible = true;
                MyKorlevelControl.load(con);
                #endregion
                // The repayment tab is enabled or disabled by the result of myInit for this
                // client.
                this.TabPanelVisszafizetes.Enabled = ViszFizControlBase.myInit(con,
                                this.TextBoxInPairsUgyfelID.TextId, MyMasterPage.getModulID().ToString(), MyMasterPage.getDBTipus().ToString());
            }

            // These steps run after the connection is disposed and do not use it.
            this.PugyControlBase.setVisibleTempPenzugy();

            CheckedMegszunt();

            PtellDataBAsic.resetAfter(false);

            FokaTamogatas.init(true);
            SetUtalasiAdatokVisible();

            // Rontott is taken from the loaded record's checkbox before
            // setEnabledAndImageData(false) uses the page state.
            Rontott = GraphicalCheckBoxRontott.Checked;
            setEnabledAndImageData(false);
        }

        /// <summary>
        /// Prepares the page for a new record. State is cleared, defaults are filled by newRec on
        /// one connection, and the per-record controls are hidden or reset.
        /// </summary>
        protected void onNew(object sender, EventArgs e)
        {
            BrowseControlKerelemBrowse.setVisibleControl(true);
            InputDateModifyDate.Text = DateTime.Now.ToStr(false, true);
            this.DivGraphicalCheckBoxOsszesFoglalkOsztaly.Visible = true;
            GraphicalCheckBoxOsszesFoglalkOsztaly.CheckState = CheckState.Unchecked;

            // Because Rontott is set to false just above, the test below depends only on whether
            // the schedule grid's Add button is disabled. When it is disabled, the panels are
            // unlocked and all five grids' buttons are re-enabled.
            Rontott = false;
            if (!Rontott && !this.TempControlEloiras.ButtonAdd.Enabled)
            {
                Panel[] panels = new Panel[] { this.PanelAdatok, this.PanelReszletesAdatMegjelenito, this.FelulvizsgFrameBase.KovFelulvizsgalatPanel, KozgyogyControlMain.GetPanelAlapAdatok(), KozgyogyControlMain.GetPanelFelulvizsgalat() };
                Fuggvenyek.RontottAllpot(panels, false);

                TempControlEllFelulvizsgalat.setButtonsEnabledProperty(true);
                TempControlEloiras.setButtonsEnabledProperty(true);
                TempControlPenzugy.setButtonsEnabledProperty(true);
                TempControlPugyLevonas.setButtonsEnabledProperty(true);
                TempControlSzunet.setButtonsEnabledProperty(true);
            }

            Session["TempControlHaztartasLFT"] = Session["TempControlHaztartas_Modal"] = Session["EloirasDatum"] = null;
            SzamolFhtControl.resetControl(Page);
            EgyFoJovControl.resetControl(Page);
            string SelectedID = MyMasterControl.getSelectedID();
            // Both currency fields default to the module's currency from ServerVariables.Store.
            this.TextBoxDBMegszPenznemID.Text = this.TextBoxDBFelvPenznemID.Text = ServerVariables.Store.getPenznem<string>(this.Page, null, MyMasterPage.getModulID().ToString());

            using (SqlConnection sqlconnection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!sqlconnection.State.Equals(System.Data.ConnectionState.Open))
                {
                    sqlconnection.Open();
                }
                // newRec fills the clerk, module and dates before ellatasValt and the dropdown
                // fills run.
                newRec(sqlconnection);

                ellatasValt(sqlconnection);

                fillSzunetOka(sqlconnection);

                // The termination-reason dropdown is filled from DSMegszOka's SelectCommand by
                // plain string replacement of @DBTipus, @modulid and @EllFormaID. The form
                // placeholder is set to "0", and the review frame's termination items are
                // refreshed with the same "0".
                Control_Functions.fillControl(sqlconnection, DropDownListMegszOkaID, DSMegszOka.SelectCommand.Replace("@DBTipus", MyMasterPage.getDBTipus().ToString()).Replace("@modulid", kozszolgalati.pages.Szoc.WinIKSZ.GetModulBit().ToString()).Replace("@EllFormaID", "0"), string.Empty, string.Empty, true);
                FelulvizsgFrameBase.refreshMegszuntetesItems(sqlconnection, "0");
                EllatasJogcim1.JogcimFrissit(sqlconnection);
            }
            setEnabledAndImageData(true);

            PugyControlBase.setVisibleTempPenzugy();
            this.TextBoxDBKerelemosszeg.Text = "";
            string newID = MyMasterControl.getSelectedID();
            CheckedMegszunt();
            PtellDataBAsic.resetAfter(true);
            FokaTamogatas.init(false);
            KozgyogyControlMain.resetControl(false);
            MyKorlevelControl.Visible = false;
            this.TabPanelVisszafizetes.Enabled = false;
        }

        /// <summary>
        /// Resets both status checkboxes and sets new-record defaults. The clerk is looked up from
        /// the current user's DOLGOZO row. A result of 0 leaves the clerk field unchanged, while
        /// the start and payout dates are both set to today.
        /// </summary>
        private void newRec(SqlConnection con)
        {
            GraphicalCheckBoxMegszunt.Checked = GraphicalCheckBoxFellebbezett.Checked = false;

            string sqlDolgozoID = "SELECT DolgozoID FROM DOLGOZO WHERE UserID=" + MyMasterPage.getUser();
            int DolgozoId = DBFuncs.getValueFromSqlCon<int>(con, sqlDolgozoID, null, "DolgozoID", false);
            if (DolgozoId != 0) this.TextBoxInPairsUgyintezoID.loadData(con, DolgozoId.ToString());
            this.TextBoxDBModulID.Text = MyMasterPage.getModulID().ToString();
            this.InputDateFelvetelDatuma.GetTextBoxDB.Text = this.InputDateFolyositasDatum.GetTextBoxDB.Text = StringFunctions.DateAndAgeFunctions.formatDateNow(true);

            pasteControls();
        }

        /// <summary>
        /// Both overloads resolve a user ID to a DOLGOZO ID. A non-numeric userid parses to 0, so
        /// the query runs with UserID=0, and a result of 0 leaves the control untouched. This
        /// overload loads a TextBoxInPairs; the next one sets a DropDownListDB's SelectedValue.
        /// </summary>
        public static void setUgyintezo(string userid, TextBoxInPairs control, SqlConnection con)
        {
            long userID;
            long.TryParse(userid, out userID);
            string sqldolgozo = "SELECT DolgozoID from DOLGOZO WHERE UserID=" + userID;
            int iddolgozo = DBFuncs.getValueFromSqlCon<int>(con, sqldolgozo, null, "DolgozoID", false);
            if (iddolgozo != 0) control.loadData(iddolgozo.ToString());
        }

        public static void setUgyintezo(string userid, DropDownListDB control, SqlConnection con)
        {
            long userID;
            long.TryParse(userid, out userID);
            string sqldolgozo = "SELECT DolgozoID from DOLGOZO WHERE UserID=" + userID;
            int iddolgozo = DBFuncs.getValueFromSqlCon<int>(con, sqldolgozo, null, "DolgozoID", false);
            if (iddolgozo != 0) control.SelectedValue = iddolgozo.ToString();
        }
        #region Függvény híváások


        /// <summary>
        /// Clears every search filter and the Rontott flag, then redirects to the same URL so the
        /// list reloads without the old filters. Response.Redirect ends the current response, so
        /// nothing after it runs.
        /// </summary>
        private void ButtonFindDelete_Click(object sender, ImageClickEventArgs e)
        {
            DropDownListAllapotFeltetel.SelectedIndex
                = DropDownListIntezkedesFeltetel.SelectedIndex = 0;

            this.GraphicalCheckBoxOnlyread.Checked
                = this.GraphicalCheckBoxAktivak.Checked = this.GraphicalCheckBoxCsakRontott.Checked = false;
            this.DropDownListTertiv.SelectedIndex = 0;

            this.TextBoxInPairsUgyfelKeres.resetData();
            this.TextBoxInPairsKepviseloKeres.resetData();

            Rontott = false;
            Response.Redirect(Request.RawUrl);
        }

        #endregion
        private void TabContainer2_ActiveTabChanged(object sender, EventArgs e)
        {
            // A new record's schedule and first payment are saved only when the schedule tab opens
            // and the record has an application or is form 2210 or 2211. A requested amount with
            // decimals is rounded to whole forints; text that is no number adds no schedule row.
            if (TabContainer2.ActiveTab.ID.Equals("TabPanelTempControlEllEloiras") && MyMasterControl.getSelectedID() == null && (TextBoxInPairsKerelem.TextId.Length > 0 || new String[] { "2210", "2211" }.Contains(EllatasJogcim1.getEllFormaID())))
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                    {
                        con.Open();
                    }
                    // An empty amount leaves kerelemosszeg at 0 and still saves the schedule.
                    // Decimal.Round rounds halves to even, so 12500.5 becomes 12500 and 12501.5
                    // becomes 12502.
                    decimal kerelemosszeg = 0;
                    if (this.TextBoxDBKerelemosszeg.Text.Length == 0 || decimal.TryParse(this.TextBoxDBKerelemosszeg.Text, out kerelemosszeg))
                    {
                        this.SaveEloirasAndPugy(con, (int)Decimal.Round(kerelemosszeg));
                    }
                    // For forms 2116 and 2200, the parameter row is stored for the first day of
                    // the payout month. The first seven characters "yyyy.MM" get ".01" appended,
                    // and the length check requires a date longer than "yyyy.MM".
                    if (new String[] { "2116", "2200" }.Contains(EllatasJogcim1.getEllFormaID()) && InputDateFolyositasDatum.GetTextBoxDB.Text.Length > 7)
                    {
                        SzamolFhtControlUpdate.insertParameterTable(con, this.TextBoxInPairsKerelem.TextId, this.InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(0, 7) + ".01", TextBoxInPairsUgyfelID.TextId);

                    }
                }
            }
        }

        /// <summary>
        /// Unlocks the termination checkbox and the pause and review grids' buttons so a closed
        /// record can be changed.
        /// </summary>
        private void CheckBoxZarasFelold_CheckedChanged(object sender, EventArgs e)
        {
            this.GraphicalCheckBoxMegszunt.Enabled = true;
            TempControlSzunet.setButtonsEnabledProperty(true); ;
            TempControlEllFelulvizsgalat.setButtonsEnabledProperty(true); ;
        }
        #region TAMOGATÁS PÉNZÜGY

        /// <summary>
        /// Prefills a new payment row as unpaid ("N"), addressed to the record's client or legal
        /// entity and using the record's transfer type. With no schedule rows it switches to the
        /// schedule tab and stops, because the amount is taken from the schedule.
        /// </summary>
        protected void onNewPenzugy(object sender, EventArgs e)
        {
            this.PugyControlBase.TextEsedekesDatum.ReadOnly = false;
            PugyControlBase.CheckEgyediOsszeg.Checked = false;
            this.PugyControlBase.TextFizetve.Text = "N";
            this.PugyControlBase.TextCimzettUgyfelID.Text = this.InputPairsButtonPFelvUgyfelID.TextId;
            this.PugyControlBase.TextCimzettJogiSzemelyID.Text = this.InputPairsButtonPFelvJogiSzemelyID.TextId;
            this.PugyControlBase.TextPugyUtalasTipusID.Text = InputDropDownUtalasTipusID.Value;
            this.PugyControlBase.Textteljesites.Text = "Nincs fizetve";
            DataTable tableEloiras = TempControlEloiras.getDataTable();
            if (tableEloiras == null || tableEloiras.Rows.Count == 0)
            {
                TabContainer2.ActiveTab = TabPanelTempControlEllEloiras;
                return;
            }

            // The due date is the payout start date when that date is in the future, otherwise
            // today. If the start date cannot be parsed, today is used.
            try
            {
                if (InputDateFolyositasDatum.GetTextBoxDB.Text.ToDate() > DateTime.Now)
                {
                    this.PugyControlBase.TextEsedekesDatum.Text = InputDateFolyositasDatum.GetTextBoxDB.Text;
                }
                else
                {

                    this.PugyControlBase.TextEsedekesDatum.Text = DateAndAgeFunctions.formatDateNow(true);
                }
            }
            catch (Exception)
            {

                this.PugyControlBase.TextEsedekesDatum.Text = DateAndAgeFunctions.formatDateNow(true);


            }
            if (this.PugyControlBase.TextEsedekesDatum.Text.Length > 6)
            {
                this.PugyControlBase.TextEsedekesDatum.Text = this.PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7);
            }
            // The due date, now "yyyy.MM", is split into year and month to get the month's last
            // day. For example, month 02 in a leap year gives day 29.
            int year = int.Parse(this.PugyControlBase.TextEsedekesDatum.Text.Substring(0, 4));
            int mont = int.Parse(this.PugyControlBase.TextEsedekesDatum.Text.Substring(5, 2));
            DateTime utnap = new DateTime(year, mont, DateTime.DaysInMonth(year, mont));
            // Schedule rows dated up to the month's last day are taken newest first, so row 0 is
            // the schedule entry in force that month. Its amount is rounded to a whole number.
            // With no such row, only the currency is defaulted and the amount stays empty.
            DataRow[] eloirasRow = TempControlEloiras.getDataTable().Select("EloirasDatum<='" + utnap.ToStr(true, false) + "'", "EloirasDatum Desc");
            if (eloirasRow.Length != 0)
            {
                PugyControlBase.PenznemID.Text = eloirasRow[0]["PenznemID"].ToString();
                PugyControlBase.TextUtalasOsszeg.Text = eloirasRow[0]["PenzOsszeg"].ToString();
                if (PugyControlBase.TextUtalasOsszeg.Text.Length > 0)
                {
                    this.PugyControlBase.TextUtalasOsszeg.Text = Decimal.Round(Decimal.Parse(this.PugyControlBase.TextUtalasOsszeg.Text)).ToString();
                }
            }
            else
            {
                PugyControlBase.PenznemID.Text = ServerVariables.Store.getPenznem<string>(this.Page, null, MyMasterPage.getModulID().ToString());
            }
            this.PugyControlBase.setVisibleTempPenzugy();
        }

        /// <summary>
        /// Saves a payment row after checking its "yyyy.MM" date. The same month as the payout
        /// start keeps the start's day, taken by Substring(7,3) as ".dd"; any other month gets
        /// ".01". For example, a due month equal to a start of "yyyy.MM.17" gives "yyyy.MM.17".
        /// </summary>
        protected void onPostPenzugy(object sender, EventArgs e)
        {
            if (!checkShortDate(PugyControlBase.TextEsedekesDatum.Text, PugyControlBase.MessageEsedekesDatum, "01"))
            {
                return;
            }
            string newHatarido = this.PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7);
            if (this.PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7) == InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(0, 7))
            {
                newHatarido += InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(7, 3);

            }
            else newHatarido += ".01";
            this.PugyControlBase.TextEsedekesDatum.Text = newHatarido;
            int year = int.Parse(newHatarido.Substring(0, 4));
            int mont = int.Parse(newHatarido.Substring(5, 2));
            DateTime utnap = new DateTime(year, mont, DateTime.DaysInMonth(year, mont));
            string IDsor;
            // A new payment has no ID yet, so "-1" is used to give the PugyID<> filter below a
            // number to compare.
            if (this.PugyControlBase.TextPugyID.Text.ToString() == "")
            {
                IDsor = "-1";
            }
            else
            {
                IDsor = this.PugyControlBase.TextPugyID.Text.ToString();
            }
            // Finds other payment rows due within the same calendar month, from day 01 to the last
            // day.
            string sqlszunetel = "EsedekesDatum >= '" + newHatarido.Substring(0, 7) + ".01' AND EsedekesDatum <='" + utnap.ToStr(true, false) + "'  and PugyID<>" + IDsor.ToString();
            DataRow[] szunetTorol = TempControlPenzugy.getDataTable().Select(sqlszunetel);
            this.PugyControlBase.TextKep.Text = "~/images_elemek/KSZH_TAMOGATAS_PA_PURPLE.png";
            // Only the first match is checked. If it is paid (Fizetve not "N"), saving stops, the
            // due date is cut back to "yyyy.MM" and a message is shown. Otherwise that unpaid row
            // is deleted, so the new row replaces it and each month keeps a single payment.
            if (szunetTorol.Length != 0)
            {
                string fizetve = szunetTorol[0]["Fizetve"].ToString();
                if (!fizetve.Equals("N"))
                {
                    this.PugyControlBase.TextEsedekesDatum.Text = this.PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7);
                    PugyControlBase.MessageUtalasOsszeg.myInitPage(false, "Erre a hónapra van kifizetett összeg!<br/>Az összeget nem lehet törölni, mert csak olyan hónapot lehet törölni, amely nincs kifizetve!", "640");
                    return;
                }
                TempControlPenzugy.getDataTable().Select("pugyid=" + szunetTorol[0]["pugyid"].ToString())[0].Delete();
            }

            // When the custom-amount box is unticked and the rounded entered amount differs from
            // the rounded schedule amount in force that month, the box is ticked automatically.
            // For example, a schedule of 10000 with 9500 entered ticks it.
            if (!PugyControlBase.CheckEgyediOsszeg.Checked)
            {
                int year1 = int.Parse(this.PugyControlBase.TextEsedekesDatum.Text.Substring(0, 4));
                int mont1 = int.Parse(this.PugyControlBase.TextEsedekesDatum.Text.Substring(5, 2));
                DateTime utnap1 = new DateTime(year1, mont1, DateTime.DaysInMonth(year1, mont1));
                DataRow[] eloirasRows = TempControlEloiras.getDataTable().Select("EloirasDatum<='" + utnap1.ToStr(true, false) + "'", "EloirasDatum DESC");
                if (eloirasRows.Length != 0)
                {

                    decimal eloirasOsszeg = Decimal.Round(Decimal.Parse(eloirasRows[0]["PenzOsszeg"].ToString())), utalasOsszeg = Decimal.Round(Decimal.Parse(this.PugyControlBase.TextUtalasOsszeg.Text));
                    if (eloirasOsszeg != utalasOsszeg)
                    {
                        PugyControlBase.CheckEgyediOsszeg.Checked = true;
                    }


                }
            }
            // The due date is locked before tempSave writes the row into the payments table.
            this.PugyControlBase.TextEsedekesDatum.ReadOnly = true;
            TempControlPenzugy.tempSave();
            this.PugyControlBase.setVisibleTempPenzugy();
        }

        /// <summary>
        /// Prepares an existing payment for editing. Save and Delete are shown only for unpaid rows
        /// ("N"), and the custom-amount box is always ticked. When the pause tab is enabled, the
        /// label shows the pause covering the row's month, passed as "yyyyMM".
        /// </summary>
        protected void onEditPenzugy(object sender, EventArgs e)
        {
            this.PugyControlBase.setVisibleTempPenzugy();
            if (this.PugyControlBase.TextEsedekesDatum.Text.Length > 6)
            {
                this.PugyControlBase.TextEsedekesDatum.Text = this.PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7);
            }
            bool fizetetlen = (this.PugyControlBase.TextFizetve.Text.Equals("N"));
            this.TempControlPenzugy.ButtonSave.Visible = fizetetlen;
            this.TempControlPenzugy.ButtonDelete.Visible = fizetetlen;
            this.TempControlPenzugy.setLabel();
            PugyControlBase.CheckEgyediOsszeg.Checked = true;
            PugyControlBase.LabelPauseInformation = "";
            if (this.TabPanelTempControlEllSzunet.Enabled)
            {
                int dif, maxnap;
                string szunetelesIdotartama = getSzunetelesIdotartama(PugyControlBase.TextFelvetelID.Text, this.PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7).Replace(".", ""), out dif, out maxnap);
                PugyControlBase.LabelPauseInformation = szunetelesIdotartama;
            }

            PugyControlBase.repairSzamlaszam();

        }

        /// <summary>
        /// Returns a label describing the first pause that overlaps the given "yyyyMM" month, or ""
        /// when none does. It also reports, through dif, how many days of that month the pause
        /// covers and, through maxday, the month's length. A pause with no end is read with the
        /// substitute end written in the query. A non-numeric FelvetelID parses to 0, and an evho
        /// that is not six digits makes int.Parse throw.
        /// </summary>
        private static string getSzunetelesIdotartama(string FelvetelID, string evho, out int dif, out int maxday)
        {
            dif = 0;
            maxday = 0;
            long felvetelID;
            long.TryParse(FelvetelID, out felvetelID);
            var sqlSzunet = $"SELECT SzunetID,convert(varchar(10),Kezdete,102) AS Kezdete,CASE WHEN Vege IS NULL THEN '2900.01.01' ELSE convert(varchar(10),Vege,102) END Vege,FelvetelID,convert(varchar(7),Kezdete,102) Kezd,CASE WHEN Vege IS NULL THEN '2900.01' ELSE convert(varchar(7),Vege,102) END Veg FROM EllSzunet WHERE FelvetelID = {felvetelID} ORDER BY kezdete";

            DataTable szunetTable = DBFuncs.getValueFromSql<DataTable>(sqlSzunet, null, null, null, null, 300000);
            int _evho = int.Parse(evho);
            if (szunetTable != null && szunetTable.Rows.Count > 0)
            {
                // Month keys are compared as integers, so "yyyy.MM" becomes yyyyMM. A pause is
                // kept when it starts in or before the month and does not end before it.
                var kuldRow = szunetTable.AsEnumerable().Where(myRow => int.Parse(myRow.Field<string>("Kezd").Replace(".", "")) <= _evho && !(int.Parse(myRow.Field<string>("Veg").Replace(".", "")) < _evho));
                if (kuldRow.Count() > 0)
                {
                    int year = int.Parse(evho.Substring(0, 4));
                    int mont = int.Parse(evho.Substring(4, 2));
                    maxday = DateTime.DaysInMonth(year, mont);
                    var szunetalatDate = new DateTime(year, mont, 1);
                    // Only the first overlapping pause is used; the query orders pauses by start
                    // date, so this is the earliest one.
                    var dt = kuldRow.CopyToDataTable();
                    var kuldKezdeteStr = dt.Rows[0]["Kezdete"].ToString();
                    var kuldVegeStr = dt.Rows[0]["Vege"].ToString();
                    var kulsszunetkezd = new DateTime(int.Parse(kuldKezdeteStr.Substring(0, 4)), int.Parse(kuldKezdeteStr.Substring(5, 2)), int.Parse(kuldKezdeteStr.Substring(8, 2)));
                    // The start is clamped to day 1 of the month. Because the filter requires the
                    // pause to start in or before the month, the clamped start always falls inside
                    // the month.
                    if (kulsszunetkezd < szunetalatDate)
                    {
                        kulsszunetkezd = szunetalatDate;
                    }
                    var kulsszunetveg = new DateTime(int.Parse(kuldVegeStr.Substring(0, 4)), int.Parse(kuldVegeStr.Substring(5, 2)), int.Parse(kuldVegeStr.Substring(8, 2)));
                    // A pause ending in the same month counts its days inclusively; otherwise it
                    // runs to month end. For example, days 10 to 14 give 5, and a start on day 10
                    // of a 30-day month that ends later gives 30-10+1 = 21.
                    if (kulsszunetkezd.Year == kulsszunetveg.Year && kulsszunetkezd.Month == kulsszunetveg.Month)
                    {
                        var tIdő = kulsszunetveg - kulsszunetkezd;
                        dif = tIdő.Days + 1;
                    }
                    else
                    {
                        dif = maxday - kulsszunetkezd.Day + 1;
                    }
                    if (dt.Rows.Count > 0)
                    {
                        // An open-ended pause is shown with an empty end date.
                        return $"Szünetelés időtartama: {dt.Rows[0]["Kezdete"]} - {(dt.Rows[0]["Vege"].Equals("2900.01.01") ? "" : dt.Rows[0]["Vege"])}";
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Deleting or cancelling a payment only refreshes which payment fields and buttons are
        /// visible.
        /// </summary>
        protected void onDeletePenzugy(object sender, EventArgs e)
        {
            this.PugyControlBase.setVisibleTempPenzugy();
        }

        protected void onCancelPenzugy(object sender, EventArgs e)
        {
            this.PugyControlBase.setVisibleTempPenzugy();
        }
        #endregion

        /// <summary>
        /// The deduction row is removed only when checkDeleteLevonas allows it, and the deduction
        /// label is then refreshed to match the remaining rows.
        /// </summary>
        protected void onDeleteLevonas(object sender, EventArgs e)
        {
            if (LevonasControlBase.checkDeleteLevonas())
            {

                TempControlPugyLevonas.tempDelete();
                SetLabelIfIsLevonas();
            }

        }

        /// <summary>
        /// The start and end dates are trimmed by levagDatum. When a target legal entity is set,
        /// the transfer type is reset to the first item.
        /// </summary>
        protected void onEditLevonas(object sender, EventArgs e)
        {
            levagDatum(new TextBoxDB[] { LevonasControlBase.TextLevonasKezdete, LevonasControlBase.TextLevonasVege });

            if (LevonasControlBase.TextCelJogiSzemelyID.Text.Length > 0)
            {
                LevonasControlBase.DropDownPugyUtalasTipusID.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The new deduction is seeded with the payout start date and the record's transfer type.
        /// </summary>
        protected void onNewLevonas(object sender, EventArgs e)
        {
            LevonasControlBase.OnNewLevonas(InputDateFolyositasDatum.GetTextBoxDB.Text, InputDropDownUtalasTipusID.Value);
        }
    }
}
