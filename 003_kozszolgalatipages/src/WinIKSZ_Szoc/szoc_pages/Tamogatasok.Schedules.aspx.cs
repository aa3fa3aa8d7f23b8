/*
 * Code-behind for the Tamogatasok page that validates and stores three kinds of schedule rows:
 * deductions (levonás), pauses (szünetelés) and előírás entries with an amount and currency. Each
 * save handler runs a chain of checks. A failed check shows a message through a message control or
 * the master page label and stops. Only a fully valid entry reaches the temp control's tempSave.
 * Month-only dates ("yyyy.MM") are padded to a full date for the checks and cut back to seven
 * characters by levagDatum when a check fails, so the user sees the month form again. Lookups use
 * a short-lived SqlConnection per handler through Fuggvenyek.DBFuncs, with IDs passed through
 * ToSqlId, and several branches run only when getDBTipus() returns 1.
 */
using BelneDex;
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Tamogatasok : System.Web.UI.Page
    {
        /// <summary>
        /// Saves a deduction. It pads the dates, rejects a period that overlaps another deduction
        /// of the same type, runs checkLevonas, and checks the target's transfer type and bank
        /// account. It may fill in a default target legal person and transfer type, then writes the
        /// row with tempSave. Every failing path restores the month-only date text before
        /// returning.
        /// </summary>
        protected void onSaveLevonas(object sender, EventArgs e)
        {
            // A month-only start such as "2024.03" (7 characters) becomes "2024.03.01", so a
            // deduction starts on the first day of its month.
            if (LevonasControlBase.TextLevonasKezdete.Text.Length<8)
            {
                LevonasControlBase.TextLevonasKezdete.Text += ".01";
            }
            // A month-only end such as "2024.05" becomes "2024.05.28". An empty end is left empty
            // because it means the deduction has no end.
            if (LevonasControlBase.TextLevonasVege.Text != "" && LevonasControlBase.TextLevonasVege.Text.Length < 8)
            {
                LevonasControlBase.TextLevonasVege.Text += ".28";
            }
            string LevonasID;
            string TempKezdete = LevonasControlBase.TextLevonasKezdete.Text;
            string TempVege = LevonasControlBase.TextLevonasVege.Text;
            // An empty end is replaced only in this local copy by a far-future date, so an
            // open-ended deduction is compared as running indefinitely. The text box itself stays
            // empty.
            if (TempVege == "") TempVege = "2999.01.21";
            string LevonasJogcimID = LevonasControlBase.DropDownLevonasJogcimID.Value.ToString();
            // A blank ID means a new deduction. "-1" keeps the "LevonasID<>" part of the filter
            // well formed.
            if (LevonasControlBase.TextLevonasID.Text.ToString() == "")
            { LevonasID = "-1"; }
            else
            { LevonasID = LevonasControlBase.TextLevonasID.Text.ToString(); }

            // Standard interval-overlap test against the rows already in the temp table. A row
            // conflicts when it starts on or before the new end and ends on or after the new
            // start; a row with no end is treated as far-future. Example: an existing
            // 2024.01.01–2024.06.28 and a new 2024.05.01 with no end give 2024.01.01 <= 2999.01.21
            // and 2024.06.28 >= 2024.05.01, so the save is refused. The jogcim value is placed
            // unquoted, as a number.
            System.Data.DataRow[] res = TempControlPugyLevonas.getDataTable().Select("LevonasKezdete<='" + TempVege + "' and isnull(LevonasVege,'2099.01.21')>='" + TempKezdete + "' AND LevonasJogcimID=" + LevonasJogcimID + " AND LevonasID<>" + LevonasID);
            if (res.Length != 0)
            {
                LevonasControlBase.MessageLevonasJogcim.myInitPage(false, "Erre az időszakra már van ilyen típusú levonása", "640");
                // The padded dates are trimmed back to "yyyy.MM" so the form shows what the user
                // typed.
                Tamogatasok.levagDatum(LevonasControlBase.TextLevonasKezdete, LevonasControlBase.TextLevonasVege);
            }
            else
            {
                System.Data.DataTable tempTable = TempControlPugyLevonas.getDataTable();
                

                // When checkLevonas fails, nothing is saved and only the date text is restored.
                if (!LevonasControlBase.checkLevonas())
                {
                    Tamogatasok.levagDatum(LevonasControlBase.TextLevonasKezdete, LevonasControlBase.TextLevonasVege);
                }
                else
                {
                    // The using block disposes the connection on every exit, including the early
                    // returns below.
                    using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (con.State != System.Data.ConnectionState.Open) { con.Open(); }
                        // The target checks below apply only when a target client is set, and only
                        // for database type 1.
                        if (LevonasControlBase.TextCelUgyfelID.Text != "")
                        {
                            if (MyMasterPage.getDBTipus() == 1)
                            {
                                // Returns a row only when the selected transfer type has
                                // UtalasFajta 5. If the dropdown value is not numeric, ToSqlId
                                // yields "NULL", the comparison matches nothing, and the type
                                // counts as not being UtalasFajta 5.
                                string sql = string.Format(
                                    "SELECT TOP 1 1 FROM PugyUtalasTipus WHERE PugyUtalasTipusID={0} AND UtalasFajta=5"
                                    , ToSqlId(LevonasControlBase.DropDownPugyUtalasTipusID.Value));
                                System.Data.DataTable ds = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql, null, null, null, MyMasterPage.TextAdmin);
                                // When TextFogyasztoiSzam is filled, the selected transfer type
                                // must be an UtalasFajta 5 type; otherwise the save stops with a
                                // message.
                                if (LevonasControlBase.TextFogyasztoiSzam.Text != "")
                                {
                                    if (ds == null || ds.Rows.Count == 0)
                                    {
                                        LevonasControlBase.MessageCelSzemely.myInitPage(false, "Ha kitöltötte a bankszámlát, akkor állítsa be hozzá az utalás típust", "640");
                                        Tamogatasok.levagDatum(LevonasControlBase.TextLevonasKezdete, LevonasControlBase.TextLevonasVege);
                                        return;
                                    }
                                }
                                // The reverse case: an UtalasFajta 5 type with an empty
                                // TextFogyasztoiSzam needs the client's own Szamlaszam in
                                // SzeUgyfel to be non-empty.
                                if (LevonasControlBase.TextFogyasztoiSzam.Text == "" && ds != null && ds.Rows.Count > 0)
                                {
                                    sql = string.Format("SELECT Szamlaszam FROM SzeUgyfel WHERE UgyfelID={0} ", ToSqlId(LevonasControlBase.TextCelUgyfelID.TextId));
                                    System.Data.DataTable dt1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql, null, null, null, MyMasterPage.TextAdmin);
                                    // The empty block is the success path. A missing row, a null
                                    // table or an empty Szamlaszam all fall to the error branch.
                                    if (dt1 != null && dt1.Rows.Count > 0 && dt1.Rows[0]["Szamlaszam"].ToString().Length > 0)
                                    { }
                                    else
                                    {
                                        LevonasControlBase.MessageCelSzemely.myInitPage(false, "Az ügyfélnek nincs számlaszáma!", "640");
                                        Tamogatasok.levagDatum(LevonasControlBase.TextLevonasKezdete, LevonasControlBase.TextLevonasVege);
                                        return;
                                    }
                                }
                            }
                        }
                        //Ha a levonásnál nem volt megadva a címzett adatszerkesztesnél megadom
                        if (LevonasControlBase.TextCelUgyfelID.Text == "" && LevonasControlBase.TextCelJogiSzemelyID.Text == "")
                        {
                            // With no target given, the deduction type's default CelJogiSzemelyID
                            // is looked up. ISNULL maps a missing default to 0, which the next
                            // check treats as "none".
                            string sql = "SELECT ISNULL(CelJogiSzemelyID,0) CelJogiSzemelyID FROM LevonasJogcim WHERE LevonasJogcimID=" + ToSqlId(LevonasControlBase.DropDownLevonasJogcimID.Value);
                            System.Data.DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql, null, null, null, MyMasterPage.TextAdmin);
                            if (dt!=null && dt.Rows.Count > 0)
                            {
                                if (!dt.Rows[0]["CelJogiSzemelyID"].ToString().Equals("0"))
                                {
                                    // loadData fills the legal-person picker, so the block below
                                    // then sees a non-empty CelJogiSzemelyID.
                                    LevonasControlBase.TextCelJogiSzemelyID.loadData(dt.Rows[0]["CelJogiSzemelyID"].ToString());
                                }
                            }
                        }

                        // For a legal-person target, the transfer type is first reset to the first
                        // dropdown entry. It is then set to the legal person's own
                        // PugyUtalasTipusID when that is non-zero, so an earlier selection does
                        // not carry over.
                        if (LevonasControlBase.TextCelJogiSzemelyID.Text != "")
                        {
                            LevonasControlBase.DropDownPugyUtalasTipusID.SelectedIndex = 0;
                                string sql = "SELECT ISNULL(PugyUtalasTipusID,0) PugyUtalasTipusID FROM JogiSzemely WHERE JogiSzemelyID=" + ToSqlId(LevonasControlBase.TextCelJogiSzemelyID.TextId);
                                int temp = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, sql, null, "PugyUtalasTipusID", false);
                                if (temp != 0)
                                {
                                    LevonasControlBase.DropDownPugyUtalasTipusID.Value = temp.ToString();
                                }
                        }

                    }
                    // TextLkezd and TextLveg take the "yyyy.MM" part of the padded dates, e.g.
                    // "2024.03.01" gives "2024.03". TextLveg is set only when an end date exists.
                    LevonasControlBase.TextLkezd.Text = LevonasControlBase.TextLevonasKezdete.Text.Substring(0, 7);
                    if (LevonasControlBase.TextLevonasVege.Text != "") { LevonasControlBase.TextLveg.Text = LevonasControlBase.TextLevonasVege.Text.Substring(0, 7); } 
                    //Levonás temp feltöltése 
                    TempControlPugyLevonas.tempSave();

                    //Ha levonásként lett felvéve által ir fel a címmezőben, hogy levonas
                    SetLabelIfIsLevonas();
                }
            }

        }

        /// <summary>
        /// Turns a control value into an SQL integer literal. "42" gives "42", printed with the
        /// invariant culture so no group separators appear. Anything that does not parse as a long,
        /// including null (which Convert.ToString turns into an empty string), gives the literal
        /// NULL, so non-numeric text never reaches the SQL.
        /// </summary>
        private static string ToSqlId(object value)
        {
            long id;
            return long.TryParse(Convert.ToString(value), out id) ? id.ToString(System.Globalization.CultureInfo.InvariantCulture) : "NULL";
        }

        /// <summary>
        /// Cuts each given date box to its first seven characters, e.g. "2024.03.01" to "2024.03".
        /// Boxes of six characters or fewer are left unchanged, and any number of boxes may be
        /// passed.
        /// </summary>
        public static void levagDatum(params TextBoxDB[] dates)
        {
            foreach (TextBoxDB textBox in dates)
                if (textBox.Text.Length > 6)
                {
                    textBox.Text = textBox.Text.Substring(0, 7);
                }
        }

        /// <summary>
        /// Ticking Lezaras makes the final-end date both editable and required; unticking makes it
        /// neither, since both properties follow the same Checked value.
        /// </summary>
        private void GraphicalCheckBoxLezaras_CheckedChanged(object sender, EventArgs e)
        {
            InputDateHatarozatJogerosVege.Enabled = InputDateHatarozatJogerosVege.Must = GraphicalCheckBoxLezaras.Checked;
        }

        /// <summary>
        /// Validates a pause before saving it. The checks run in order, and the first one that
        /// fails shows its message and ends the handler without saving.
        /// </summary>
        protected void onSavePause(object sender, EventArgs e)
        {
            // The joined text is empty only when both the end and the expected end are empty, so
            // at least one of them is required.
            if ((InputDateVege.Text + InputDateVarhatoVege.Text).Length == 0)
            {
                MessageControlSzuneteles.myInitPage(false, "A szünetelés vége, vagy a szünetelés várható végét kötelező kitölteni", "340");
            }
            else if (long.Parse(InputDateKezdete.GetTextBoxDB.Text.Replace(".", "")) < long.Parse(InputDateFolyositasDatum.GetTextBoxDB.Text.Replace(".","")))
            {
                // Dates are compared as numbers after removing the dots. "2024.03.15" gives
                // 20240315, which keeps date order for fixed "yyyy.MM.dd" text and requires both
                // fields to hold digits and dots only.
                MessageControlSzuneteles.myInitPage(false, "A szünetelés kezdete nem lehet kissebb mint a folyósítás dátuma", "340");
            }
            else if (InputDateMegszOkBejelent.Text.Length > 0 && long.Parse(InputDateKezdete.GetTextBoxDB.Text.Replace(".", "")) > long.Parse(InputDateMegszOkBejelent.GetTextBoxDB.Text.Replace(".", "")))
            {
                // Checked only when the reporting date is filled: the pause may not start after
                // it.
                MessageControlSzuneteles.myInitPage(false, "A szünetelés kezdete nem lehet nagyobb mint a bejelentés dátuma", "340");
            }
            else if (long.Parse(InputDateKezdete.GetTextBoxDB.Text.Replace(".", "")) < long.Parse(InputDateFolyositasDatum.GetTextBoxDB.Text.Replace(".", "")))
            {
                MessageControlSzuneteles.myInitPage(false, "A szünetelés kezdete nem lehet kissebb mint a folyósítás dátuma", "340");
            }
            else if (InputDateHatarozatJogerosVege.Text.Length > 0 && InputDateJogero.Text.Length == 0)
            {
                // A final end date needs a final (jogerős) start date. This message goes to the
                // master page label rather than the pause message control.
                MyMasterPage.setLBLMessage("A szünetelés végéhez a szünetelés kezdetének véglegesnek kell lennie!", false);
            }
            else
            {
                // When every check passes, the SubReady column is updated with "True" and the row
                // is then written with tempSave.
                TempControlSzunet.updateColumn("SubReady", DBNull.Value, "True");
                TempControlSzunet.tempSave();
            }
        }

        /// <summary>
        /// Runs when a new pause is started. The edit is cancelled when the care decision has no
        /// final date and the unlock box on PtellDataBAsic is not ticked.
        /// </summary>
        protected void onNewPause(object sender, EventArgs e)
        {
            if (InputDateGondozasHatarozatJogeros.Text.Length == 0 && !PtellDataBAsic.CheckBoxZarasFelold.Checked)
            {
                TempControlSzunet.tempCancel();
                MyMasterPage.setLBLMessage("Csak végleges ellátást lehet szüneteltetni!", false);
            }

            // The three checkboxes are cleared in every case, so a new pause never inherits the
            // flags of the previously shown one.
            GraphicalCheckBoxSubReady.Checked = false;
            GraphicalCheckBoxFellebbezett.Checked = false;
            GraphicalCheckBoxLezaras.Checked = false;
        }
        /// <summary>
        /// Sets the Lezaras and SubReady checkboxes for the selected pause, and acts only for
        /// database type 1.
        /// </summary>
        private void szunet_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The connected settlement name comes from session; a missing value becomes an empty
            // string, which matches none of the names below.
            string connectedTelepules = (Session[KSZH_Future.SESSION_CONNECTEDTELEPULES] ?? "").ToString();

            if (MyMasterPage.getDBTipus() == 1)
            {
                // Exact, case-sensitive string comparisons. "Zsáka" sits outside the inner
                // parentheses but joins the same OR, so it acts like every other listed name, and
                // names that appear twice have no extra effect.
                if (
                    ("Csenger" == connectedTelepules || "Csengersima" == connectedTelepules
                    || "Csengerújfalu" == connectedTelepules || "Komlódtótfalu" == connectedTelepules
                    || "Pátyod" == connectedTelepules || "Porcsalma" == connectedTelepules
                    || "Szamosangyalos" == connectedTelepules || "Szamosbecs" == connectedTelepules
                    || "Szamostatárfalva" == connectedTelepules || "Tyukod" == connectedTelepules
                    || "Ura" == connectedTelepules || "Szorgalmatos" == connectedTelepules
                    || "Tiszadada" == connectedTelepules || "Tiszadob" == connectedTelepules
                    || "Tiszaeszlár" == connectedTelepules || "Tiszalök" == connectedTelepules
                    || "Tiszavasvári" == connectedTelepules || "Balsa" == connectedTelepules
                    || "Buj" == connectedTelepules || "Gávavencsellő" == connectedTelepules
                    || "Ibrány" == connectedTelepules || "Nagyhalász" == connectedTelepules
                    || "Paszab" == connectedTelepules || "Tiszabercel" == connectedTelepules
                    || "Tiszatelek" == connectedTelepules || "Baktalórántháza" == connectedTelepules
                    || "Besenyőd" == connectedTelepules || "Laskod" == connectedTelepules
                    || "Levelek" == connectedTelepules || "Magy" == connectedTelepules
                    || "Nyíribrony" == connectedTelepules || "Nyírjákó" == connectedTelepules
                    || "Nyírkércs" == connectedTelepules || "Ófehértó" == connectedTelepules
                    || "Petneháza" == connectedTelepules || "Ramocsaháza" == connectedTelepules
                    || "Rohod" == connectedTelepules || "Botpalád" == connectedTelepules
                    || "Cégénydányád" == connectedTelepules || "Csaholc" == connectedTelepules
                    || "Császló" == connectedTelepules || "Csegöld" == connectedTelepules
                    || "Darnó" == connectedTelepules || "Fehérgyarmat" == connectedTelepules
                    || "Fülesd" == connectedTelepules || "Gacsály" == connectedTelepules
                    || "Garbolc" == connectedTelepules || "Gyügye" == connectedTelepules
                    || "Hermánszeg" == connectedTelepules || "Jánkmajtis" == connectedTelepules
                    || "Kérsemjén" == connectedTelepules || "Kisar" == connectedTelepules
                    || "Kishódos" == connectedTelepules || "Kisnamény" == connectedTelepules
                    || "Kispalád" == connectedTelepules || "Kisszekeres" == connectedTelepules
                    || "Kölcse" == connectedTelepules || "Kömörő" == connectedTelepules
                    || "Magosliget" == connectedTelepules || "Mánd" == connectedTelepules
                    || "Méhtelek" == connectedTelepules || "Milota" == connectedTelepules
                    || "Nábrád" == connectedTelepules || "Nagyar" == connectedTelepules
                    || "Nagyhódos" == connectedTelepules || "Nagyszekeres" == connectedTelepules
                    || "Nemesborzova" == connectedTelepules || "Olcsvaapáti" == connectedTelepules
                    || "Panyola" == connectedTelepules || "Penyige" == connectedTelepules
                    || "Rozsály" == connectedTelepules || "Sonkád" == connectedTelepules
                    || "Szamossályi" == connectedTelepules || "Szamosújlak" == connectedTelepules
                    || "Szatmárcseke" == connectedTelepules || "Tiszabecs" == connectedTelepules
                    || "Tiszakóród" == connectedTelepules || "Tisztaberek" == connectedTelepules
                    || "Tivadar" == connectedTelepules || "Tunyogmatolcs" == connectedTelepules
                    || "Túristvándi" == connectedTelepules || "Túrricse" == connectedTelepules
                    || "Uszka" == connectedTelepules || "Vámosoroszi" == connectedTelepules
                    || "Zajta" == connectedTelepules || "Zsarolyán" == connectedTelepules
                    || "Apagy" == connectedTelepules || "Kálmánháza" == connectedTelepules
                    || "Kótaj" == connectedTelepules || "Nagycserkesz" == connectedTelepules
                    || "Napkor" == connectedTelepules || "Nyíregyháza" == connectedTelepules
                    || "Nyírpazony" == connectedTelepules || "Nyírtelek" == connectedTelepules
                    || "Nyírtura" == connectedTelepules || "Rakamaz" == connectedTelepules
                    || "Sényő" == connectedTelepules || "Szabolcs" == connectedTelepules
                    || "Timár" == connectedTelepules || "Tiszanagyfalu" == connectedTelepules
                    || "Újfehértó" == connectedTelepules || "Berkesz" == connectedTelepules
                    || "Beszterec" == connectedTelepules || "Demecser" == connectedTelepules
                    || "Kék" == connectedTelepules || "Nyírbogdány" == connectedTelepules
                    || "Nyírtét" == connectedTelepules || "Székely" == connectedTelepules
                    || "Tiszarád" == connectedTelepules || "Vasmegyer" == connectedTelepules
                    || "Gégény" == connectedTelepules || "Kemecse" == connectedTelepules
                    || "Benk" == connectedTelepules || "Eperjeske" == connectedTelepules
                    || "Győröcske" == connectedTelepules || "Komoró" == connectedTelepules
                    || "Mándok" == connectedTelepules || "Tiszabezdéd" == connectedTelepules
                    || "Tiszamogyorós" == connectedTelepules || "Tiszaszentmárton" == connectedTelepules
                    || "Tuzsér" == connectedTelepules || "Záhony" == connectedTelepules
                    || "Zsurk" == connectedTelepules || "Aranyosapáti" == connectedTelepules
                    || "Barabás" == connectedTelepules || "Beregdaróc" == connectedTelepules
                    || "Beregsurány" == connectedTelepules || "Csaroda" == connectedTelepules
                    || "Gelénes" == connectedTelepules || "Gemzse" == connectedTelepules
                    || "Gulács" == connectedTelepules || "Gyüre" == connectedTelepules
                    || "Hetefejércse" == connectedTelepules || "Ilk" == connectedTelepules
                    || "Jánd" == connectedTelepules || "Kisvarsány" == connectedTelepules
                    || "Lónya" == connectedTelepules || "Márokpapi" == connectedTelepules
                    || "Mátyus" == connectedTelepules || "Nagyvarsány" == connectedTelepules
                    || "Nyírmada" == connectedTelepules || "Olcsva" == connectedTelepules
                    || "Pusztadobos" == connectedTelepules || "Tarpa" == connectedTelepules
                    || "Tákos" == connectedTelepules || "Tiszaadony" == connectedTelepules
                    || "Tiszakerecseny" == connectedTelepules || "Tiszaszalka" == connectedTelepules
                    || "Tiszavid" == connectedTelepules || "Vámosatya" == connectedTelepules
                    || "Vásárosnamény" == connectedTelepules || "Ajak" == connectedTelepules
                    || "Anarcs" == connectedTelepules || "Dombrád" == connectedTelepules
                    || "Döge" == connectedTelepules || "Fényeslitke" == connectedTelepules
                    || "Gyulaháza" == connectedTelepules || "Jéke" == connectedTelepules
                    || "Kékcse" == connectedTelepules || "Lövőpetri" == connectedTelepules
                    || "Mezőladány" == connectedTelepules || "Nyírkarász" == connectedTelepules
                    || "Nyírlövő" == connectedTelepules || "Nyírtass" == connectedTelepules
                    || "Pap" == connectedTelepules || "Pátroha" == connectedTelepules
                    || "Rétközberencs" == connectedTelepules || "Szabolcsbáka" == connectedTelepules
                    || "Szabolcsveresmart" == connectedTelepules || "Tiszakanyár" == connectedTelepules
                    || "Tornyospálca" == connectedTelepules || "Újdombrád" == connectedTelepules
                    || "Újkenéz" == connectedTelepules || "Mátészalka" == connectedTelepules
                    || "Fábiánháza" == connectedTelepules || "Fülpösdaróc" == connectedTelepules
                    || "Győrtelek" == connectedTelepules || "Hodász" == connectedTelepules
                    || "Jármi" == connectedTelepules || "Kántorjánosi" == connectedTelepules
                    || "Kocsord" == connectedTelepules || "Mérk" == connectedTelepules
                    || "Nagydobos" == connectedTelepules || "Nagyecsed" == connectedTelepules
                    || "Nyírcsaholy" == connectedTelepules || "Nyírkáta" == connectedTelepules
                    || "Nyírmeggyes" == connectedTelepules || "Nyírparasznya" == connectedTelepules
                    || "Ópályi" == connectedTelepules || "Ököritófülpös" == connectedTelepules
                    || "Őr" == connectedTelepules || "Papos" == connectedTelepules
                    || "Rápolt" == connectedTelepules || "Szamoskér" == connectedTelepules
                    || "Szamosszeg" == connectedTelepules || "Tiborszállás" == connectedTelepules
                    || "Vaja" == connectedTelepules || "Vállaj" == connectedTelepules
                    || "Balkány" == connectedTelepules || "Biri" == connectedTelepules
                    || "Bököny" == connectedTelepules || "Érpatak" == connectedTelepules
                    || "Geszteréd" == connectedTelepules || "Kállósemjén" == connectedTelepules
                    || "Nagykálló" == connectedTelepules || "Szakoly" == connectedTelepules
                    || "Bátorliget" == connectedTelepules || "Encsencs" == connectedTelepules
                    || "Kisléta" == connectedTelepules || "Máriapócs" == connectedTelepules
                    || "Nyírbátor" == connectedTelepules || "Nyírbéltek" == connectedTelepules
                    || "Nyírbogát" == connectedTelepules || "Nyírcsászári" == connectedTelepules
                    || "Nyírderzs" == connectedTelepules || "Nyírgelse" == connectedTelepules
                    || "Nyírgyulaj" == connectedTelepules || "Nyírlugos" == connectedTelepules
                    || "Nyírmihálydi" == connectedTelepules || "Nyírpilis" == connectedTelepules
                    || "Nyírvasvári" == connectedTelepules || "Ömböly" == connectedTelepules
                    || "Penészlek" == connectedTelepules || "Piricse" == connectedTelepules
                    || "Pócspetri" == connectedTelepules || "Terem" == connectedTelepules
                    || "Hajdúböszörmény" == connectedTelepules || "Hajdúdorog" == connectedTelepules
                    || "Balmazújváros" == connectedTelepules || "Egyek" == connectedTelepules
                    || "Hortobágy" == connectedTelepules || "Tiszacsege" == connectedTelepules
                    || "Újszentmargita" == connectedTelepules || "Álmosd" == connectedTelepules
                    || "Bagamér" == connectedTelepules || "Fülöp" == connectedTelepules
                    || "Nyíracsád" == connectedTelepules || "Nyíradony" == connectedTelepules
                    || "Nyírábrány" == connectedTelepules || "Nyírmártonfalva" == connectedTelepules
                    || "Újléta" == connectedTelepules || "Vámospércs" == connectedTelepules
                    || "Tamásipuszta" == connectedTelepules || "Aradványpuszta" == connectedTelepules
                    || "Derecske" == connectedTelepules || "Esztár" == connectedTelepules
                    || "Hajdúbagos" == connectedTelepules || "Hosszúpályi" == connectedTelepules
                    || "Kokad" == connectedTelepules || "Konyár" == connectedTelepules
                    || "Létavértes" == connectedTelepules || "Mikepércs" == connectedTelepules
                    || "Monostorpályi" == connectedTelepules || "Pocsaj" == connectedTelepules
                    || "Sáránd" == connectedTelepules || "Tépe" == connectedTelepules
                    || "Kismarja" == connectedTelepules || "Hajdúböszörmény" == connectedTelepules
                    || "Hajdúdorog" == connectedTelepules || "Folyás" == connectedTelepules
                    || "Görbeháza" == connectedTelepules || "Hajdúnánás" == connectedTelepules
                    || "Polgár" == connectedTelepules || "Tiszagyulaháza" == connectedTelepules
                    || "Újtikos" == connectedTelepules || "Bocskaikert" == connectedTelepules
                    || "Hajdúhadház" == connectedTelepules || "Téglás" == connectedTelepules
                    || "Báránd" == connectedTelepules || "Bihardancsháza" == connectedTelepules
                    || "Biharnagybajom1" == connectedTelepules || "Bihartorda" == connectedTelepules
                    || "Földes" == connectedTelepules || "Kaba" == connectedTelepules
                    || "Nagyrábé" == connectedTelepules || "Püspökladány" == connectedTelepules
                    || "Sáp" == connectedTelepules || "Sárrétudvari" == connectedTelepules
                    || "Szerep" == connectedTelepules || "Tetétlen" == connectedTelepules
                    || "Biharnagybajom2" == connectedTelepules || "Biharnagybajom3" == connectedTelepules
                    || "Biharnagybajom4" == connectedTelepules || "Biharnagybajom5" == connectedTelepules
                    || "Ebes" == connectedTelepules || "Hajdúszoboszló" == connectedTelepules
                    || "Hajdúszovát" == connectedTelepules || "Nagyhegyes" == connectedTelepules
                    || "Nádudvar1" == connectedTelepules || "Nádudvar2" == connectedTelepules
                    || "Nádudvar3" == connectedTelepules || "Nádudvar" == connectedTelepules
                    || "Hajdubihar46" == connectedTelepules || "Hajdubihar10" == connectedTelepules
                    || "Ártánd" == connectedTelepules || "Bakonszeg" == connectedTelepules
                    || "Bedő" == connectedTelepules || "Berekböszörmény" == connectedTelepules
                    || "Berettyóújfalu" == connectedTelepules || "Biharkeresztes" == connectedTelepules
                    || "Bojt" == connectedTelepules || "Csökmő" == connectedTelepules
                    || "Darvas" == connectedTelepules || "Furta" == connectedTelepules
                    || "Gáborján" == connectedTelepules || "Hencida" == connectedTelepules
                    || "Komádi" == connectedTelepules || "Körösszakál" == connectedTelepules
                    || "Körösszegapáti" == connectedTelepules || "Magyarhomorog" == connectedTelepules
                    || "Mezőpeterd" == connectedTelepules || "Mezősas" == connectedTelepules
                    || "Nagykereki1" == connectedTelepules || "Szentpéterszeg" == connectedTelepules
                    || "Told" == connectedTelepules || "Újiráz" == connectedTelepules
                    || "Váncsod" == connectedTelepules || "Vekerd" == connectedTelepules
                    )
                    ||
                    "Zsáka" == connectedTelepules)
                {
                    // For listed settlements, Lezaras is hidden and cleared, so no closing can be
                    // recorded from this checkbox.
                    GraphicalCheckBoxLezaras.Visible = false; GraphicalCheckBoxLezaras.Checked = false;
                }
                else
                {
                    // Otherwise SubReady is made to match its own CheckState, and Lezaras is
                    // ticked exactly when a final end date is present.
                    GraphicalCheckBoxSubReady.Checked = GraphicalCheckBoxSubReady.CheckState.Equals(CheckState.Checked);
                    GraphicalCheckBoxLezaras.Checked = InputDateHatarozatJogerosVege.Text.Length > 0;
                }
            }
        }

        /// <summary>
        /// Prepares the form for a new előírás: currency, a default month, an optional reset of the
        /// calculation control, and a starting amount.
        /// </summary>
        protected void onNewEloiras(object sender, EventArgs e)
        {
            // The currency text is looked up per module through Store.getPenznem.
            TextBoxDBPenznem.Text = Store.getPenznem<string>(this.Page, null, MyMasterPage.getModulID().ToString());

            // For the first előírás the default month is the month of the disbursement date, e.g.
            // "2024.03.15" gives "2024.03"; a shorter value is copied as is. Later entries default
            // to the current month in "yyyy.MM" form.
            if (TempControlEloiras.GridViewtemp.Rows.Count == 0) { TextBoxDBEloirasDatum.Text = InputDateFolyositasDatum.GetTextBoxDB.Text.Length > 6 ? InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(0, 7) : InputDateFolyositasDatum.GetTextBoxDB.Text; }
            else { TextBoxDBEloirasDatum.Text = DateTime.Now.ToString("yyyy.MM"); }
            
            // The care form's parameters decide whether the income calculation control is reset;
            // GetJovSzamolas 1 resets it.
            GetEllatasParams parameter = new GetEllatasParams(EllatasJogcim1.getEllFormaID());
            if (parameter.GetJovSzamolas == 1)
            {
                SzamolFhtControlUpdate.resetControl(true, true);
            }

            // The connection is opened here only for osszegPenznemInit, which is called when no
            // requested amount exists.
            using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if(!conn.State.Equals(System.Data.ConnectionState.Open)) { conn.Open(); }

                // A filled requested amount is copied straight into the calculation box; otherwise
                // the amount and currency come from osszegPenznemInit.
                if(TextBoxDBKerelemosszeg.Text != "")
                {
                    //Ha kérelemnél kitöltöttük a folyósított összeget, akkor kérdés nélkül megkapja
                    SzamolFhtControlUpdate.GetTextBoxDB.Text = TextBoxDBKerelemosszeg.Text;
                }
                else
                {
                    //Pénznem beállítása
                    osszegPenznemInit(conn);                    
                }                
            }
        }

        /// <summary>
        /// Prepares an existing előírás for editing by showing its date as a month and, when the
        /// care form calls for it, resetting the calculation control.
        /// </summary>
        protected void onEditEloiras(object sender, EventArgs e)
        {
            // A full date is reduced to "yyyy.MM" after ToDateFormat normalises it.
            if(TextBoxDBEloirasDatum.Text.Length > 6)
            {
                // Any failure in ToDateFormat or Substring is swallowed, and the date text is then
                // left as it was.
                try
                {
                    TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.ToDateFormat().Substring(0, 7);
                }
                catch(Exception)
                {
                }
            }
            // Same rule as onNewEloiras: GetJovSzamolas 1 resets the calculation control.
            GetEllatasParams parameter = new GetEllatasParams(EllatasJogcim1.getEllFormaID());
            if (parameter.GetJovSzamolas == 1)
            {
                SzamolFhtControlUpdate.resetControl(true, true);
            } 
        }

        /// <summary>
        /// Saves an előírás. It pads the month to a date and requires it to be later than every
        /// other entry, not before the disbursement month and not after the termination date. It
        /// then writes the row with tempSave and adds the related pugy row over a new connection.
        /// </summary>
        protected void onSaveEloiras(object sender, EventArgs e)
        {            
            // The date is stored in session exactly as typed, before any check, so it is kept even
            // when the save is refused.
            Session["EloirasDatum"] = TextBoxDBEloirasDatum.Text;
            //Dátum szűrése
            if (!checkShortDate(TextBoxDBEloirasDatum.Text, MessageControlEloirasDatum)) { return; }

            // As with deductions, a blank ID means a new entry, and "-1" keeps the "EloirasID<>"
            // filter well formed.
            string EloirasID;
            DateTime LegutobbiDatum;
            bool firstEloiras = false;
            if (TextBoxDBEloirasID.Text.ToString() == "")
            { EloirasID = "-1"; }
            else
            { EloirasID = TextBoxDBEloirasID.Text.ToString(); }

            // A month-only date such as "2024.04" (7 characters) is padded to a full date before
            // the comparisons.
            if (TextBoxDBEloirasDatum.Text.Length <9)
            {
                // In the disbursement month the disbursement day is reused. With a disbursement
                // date of "2024.03.15", "2024.03" becomes "2024.03.15", while "2024.04" becomes
                // "2024.04.01".
                if (TextBoxDBEloirasDatum.Text.Substring(0, 7) == InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(0, 7))
                {
                    TextBoxDBEloirasDatum.Text += InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(7, 3);
                }
                else{
                    TextBoxDBEloirasDatum.Text += ".01";
                }

            }

            //Megnézem, hogy a dataTable ben mennyi 
            System.Data.DataRow[] result = TempControlEloiras.getDataTable().Select("EloirasID<>" + EloirasID, "EloirasDatum Desc");
            // The other rows are sorted newest first, so result[0] holds the latest date. The
            // entry being edited is excluded by its ID.
            if (result.Length != 0)
            {
                LegutobbiDatum = DateTime.Parse(result[0]["EloirasDatum"].ToString());
            }
            else
            {
                // With no other rows, a very early date is used so the ordering check always
                // passes, and the entry is marked as the first.
                LegutobbiDatum = DateTime.Parse("1900.01.01");
                firstEloiras = true;
            }


            //Megnézem, hogy a legutobbi előirásdátum nagyobb-e, vagy kissebb, ha nagyobb akkor visssza kell fojtani
            if (LegutobbiDatum >= DateTime.Parse(TextBoxDBEloirasDatum.Text))
            {
                // The new date must be strictly later than the latest one; an equal date is
                // refused too. On refusal the text goes back to "yyyy.MM".
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                this.MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet kisebb mint a korábi előírás dátuma", "640");
            }
            else if (DateTime.Parse(InputDateFolyositasDatum.GetTextBoxDB.Text.Substring(0, 8) + "01") > DateTime.Parse(TextBoxDBEloirasDatum.Text)) {
                // The lower bound is the first day of the disbursement month. "2024.03.15" gives
                // "2024.03." plus "01", so any day in March 2024 is accepted.
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                this.MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet kisebb mint a Folyósítás dátuma", "640");
            }
            else if (InputDateMegszunesDatuma.GetTextBoxDB.Text != "" && DateTime.Parse(InputDateMegszunesDatuma.GetTextBoxDB.Text) < DateTime.Parse(TextBoxDBEloirasDatum.Text))
            {
                // Checked only when a termination date exists: the entry may not be after it.
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                this.MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet nagyobb mint a megszünés dátuma","640");
            }
            else
            {
                // The padded full date is kept for the pugy row below.
                string EloirasDatuma = TextBoxDBEloirasDatum.Text;
                if (firstEloiras)
                {
                    // Only the first előírás copies FogyEgysJov into the stopped-income box. When
                    // FogyEgysJov is null, the box keeps its current text.
                    EgyFoJovControlMegall.GetTextBoxDB.Text = SzamolFhtControlUpdate.FogyEgysJov ?? EgyFoJovControlMegall.GetTextBoxDB.Text;
                }
                //Temp-be mentés
                TempControlEloiras.tempSave();
                // The pugy row is added after tempSave, so it is built from the temp tables that
                // already include the new entry.
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    if (!conn.State.Equals(System.Data.ConnectionState.Open)) { conn.Open(); }
                    //Az előírás mentésével egyidőben pugy tétl manuálisan foglalkozunk
                    PugyControlBase.AddRowPugy(conn, new PugyControl.Pugyadatok(
                          InputPairsButtonPFelvUgyfelID.TextId,
                          InputPairsButtonPFelvJogiSzemelyID.TextId,
                          InputDropDownUtalasTipusID.Value,
                          TextBoxDBE_FelvetelID.Text,
                          EllatasJogcim1.getJogcimID(),
                          TempControlPenzugy,
                          TempControlEloiras,
                          InputDateFolyositasDatum.GetTextBoxDB.Text,
                          InputDateMegszunesDatuma.GetTextBoxDB.Text),
                          MyMasterPage.getUser(),
                          DateTime.Parse(EloirasDatuma));
                }
            }
        }

        /// <summary>
        /// Creates the first előírás automatically, dated on the disbursement date with the given
        /// amount, when the table has no rows yet. It then adds a pugy row for a positive amount.
        /// </summary>
        private void SaveEloirasAndPugy(System.Data.SqlClient.SqlConnection con, int PenzOsszeg)
        {
            // Any existing row means an előírás is already present, and nothing is added.
            if (TempControlEloiras.getDataTable() != null && TempControlEloiras.getDataTable().Rows.Count > 0)
            {
                return;
            }

            // The automatic entry is dated on the full disbursement date, not on the first day of
            // its month.
            string EloirasDatuma = InputDateFolyositasDatum.GetTextBoxDB.Text;
            
                // A null table means the grid was never set up. TempControlGridInitManual
                // initialises it, and the table is fetched again.
                System.Data.DataTable temp = TempControlEloiras.getDataTable();
                if (temp == null)
                {
                UserControls.TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlEllEloiras, null);
                temp = TempControlEloiras.getDataTable();

                }
                // The currency ID comes from Store.getPenznem, but the short name is fixed to
                // "HUF".
                System.Data.DataRow row = temp.NewRow();
                row["EloirasDatum"] = EloirasDatuma;
                row["PenznemID"] = Store.getPenznem<string>(this.Page, null, MyMasterPage.getModulID().ToString());
                row["PenzOsszeg"] = PenzOsszeg;
                row["RovidNev"] = "HUF";
                temp.Rows.Add(row);
                // AcceptChanges marks the new row as unchanged in the DataTable before it is
                // handed back to the temp control.
                temp.AcceptChanges();

                // setDataTable followed by refresh makes the grid show the added row.
                TempControlEloiras.setDataTable(temp);
                TempControlEloiras.refresh();

              
            
            
            // A zero or negative amount leaves only the előírás row, with no pugy row.
            if (PenzOsszeg > 0)
            {


                // Same call as in onSaveEloiras, except that "-999" is passed where that handler
                // passes TextBoxDBE_FelvetelID.Text.
                PugyControlBase.AddRowPugy(con, new PugyControl.Pugyadatok(
                       InputPairsButtonPFelvUgyfelID.TextId,
                       InputPairsButtonPFelvJogiSzemelyID.TextId,
                       InputDropDownUtalasTipusID.Value,
                       "-999",
                       EllatasJogcim1.getJogcimID(),
                       TempControlPenzugy,
                       TempControlEloiras,
                       InputDateFolyositasDatum.GetTextBoxDB.Text,
                       InputDateMegszunesDatuma.GetTextBoxDB.Text),
                       MyMasterPage.getUser(),
                       DateTime.Parse(EloirasDatuma));
            }




        }

        /// <summary>
        /// Deletes the selected előírás row from the temp control.
        /// </summary>
        protected void onDeleteEloiras(object sender, EventArgs e)
        {
            // repairDataTable runs on the table before tempDelete, using the first day of the
            // selected month ("yyyy.MM" plus ".01") and the Megall control type.
            SzamolFhtControlUpdate.repairDataTable(TempControlEloiras.getDataTable(), TextBoxDBEloirasDatum.Text + ".01", EgyFoJovControl.ControlType.Megall);
            TempControlEloiras.tempDelete();

        }
    }
}
