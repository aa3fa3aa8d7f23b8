/*
 * Partial code-behind for the Kerelem page that holds its calculation and helper logic. Click
 * handlers fill related fields from the chosen applicant or related persons. BTNSzamolBrowse_Click
 * runs a two-click round trip with a calculator popup: the first click stores the inputs in a
 * session Hashtable and opens the popup, and the second click reads back the values the popup left
 * in session. calcAlapOsszegByJovSavok then picks an amount from income bands. Other helpers
 * choose the calculation-parameter table from the care form, build SQL for it, build a list
 * filter, validate before saving and lock controls.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Fuggvenyek;
using static Fuggvenyek.StringFunctions;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Kerelem : Page
    {
        #region click events

        /// <summary>
        /// In module 14, when the client field is empty, the chosen applicant is copied into it.
        /// Whenever an applicant is set, the legal-person field is cleared. In module 13 the
        /// account number is read from SzeUgyfel. HaztVanEgysz runs last on every call.
        /// </summary>
        private void OnKerelmezoBrowse(object sender, ImageClickEventArgs e)
        {
            //Ha Szóivásnál van és ha az Ügyfél nem meghatározott és a kérelmező ki van töltve
            if (WinIKSZ.getModulIDStat() == 14
                && TextBoxInPairsUgyfelID.Text.Length == 0
                && TextBoxInPairsKerelmezoID.Text.Length > 0)
            {
                // The client text is the trimmed part before the first '|', so "ABC | 123" gives
                // "ABC". Text without a '|' gives an empty client text.
                int pipeIndex = TextBoxInPairsKerelmezoID.Text.IndexOf('|');
                string tag = pipeIndex != -1 ? TextBoxInPairsKerelmezoID.Text.Substring(0, pipeIndex).Trim() : "";
                //beilleszti a kérelmezőt ügyfélnek
                TextBoxInPairsUgyfelID.Text = tag;
                // The record id is copied along with the text, so loadData looks up the birth date
                // of the same record the applicant field points to.
                TextBoxInPairsUgyfelID.TextId = TextBoxInPairsKerelmezoID.TextId;
                //Lekérdezi az ügyfél Szül.Idejét
                TextBoxInPairsSzulIdo.loadData(TextBoxInPairsUgyfelID.TextId);
            }
            //Jogi személy

            if (TextBoxInPairsKerelmezoID.Text.Length > 0)
            {
                // This runs in every module, not only in module 14, so picking an applicant always
                // empties the legal-person field.
                TextBoxInPairsJogiSzemelyID.resetData();
            }

            //ráiratja a számlaszámot az ügyféltől
            if (WinIKSZ.getModulIDStat() == 13 && TextBoxInPairsKerelmezoID.Text.Length > 0)
            {
                // A fresh connection is opened for this lookup and disposed by the using block at
                // its end.
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!(con.State == ConnectionState.Open))
                    {
                        con.Open();
                    }
                    try
                    {
                        string sqlSz = "SELECT Szamlaszam "
                            + " FROM SzeUgyfel WHERE UgyfelID = @UgyfelID";
                        SqlParameter[] prmsSz = new SqlParameter[] {
                            new SqlParameter("@UgyfelID", SqlDbType.Int){ Value=TextBoxInPairsKerelmezoID.TextId}
                        };
                        // If several rows come back, the loop leaves the last row's Szamlaszam in
                        // the field. With no rows, the field keeps its earlier text.
                        DataRowCollection rows = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlSz, prmsSz, null, true);
                        foreach (DataRow row in rows)
                        {
                            TextBoxDBSzamlaszam.Text = row[0].ToString();
                        }
                        // repairSzamlaszam runs even when no row matched. The empty catch below
                        // swallows any query error, so the handler still reaches HaztVanEgysz.
                        repairSzamlaszam();
                    }
                    catch { }

                }
            }

            HaztVanEgysz();
        }

        /// <summary>
        /// Forms 5001 to 5999 whose settings have SzamolasTip 2 use the income-band path. With
        /// JovSzamolas 1, the FogyEgyseg popup supplies a per-capita income that is then banded;
        /// otherwise the current income is banded directly. All other forms use the SzamolLFT
        /// popup, and only forms listed in EllFormaIDWithLft do so. Each popup branch is a toggle
        /// decided by isBrowseMode.
        /// </summary>
        protected void BTNSzamolBrowse_Click(object sender, EventArgs e)
        {
            // The settings must be read first, because GetEllformaBeallitasok is consulted on the
            // next lines.
            EllatasJogcim1.readEllformaBeallitasok(null);
            // int.Parse throws on an empty or non-numeric form ID, so a care form has to be
            // selected before this button works.
            int ellForma = int.Parse(EllatasJogcim1.getEllFormaID());
            // The settings values are unboxed as int, so they must be stored as int. For example,
            // form 5010 with SzamolasTip 2 enters this branch.
            if (ellForma >= 5001 && ellForma <= 5999 && EllatasJogcim1.GetEllformaBeallitasok != null && ((int) EllatasJogcim1.GetEllformaBeallitasok["SzamolasTip"]) == 2)
            {
                if (((int) EllatasJogcim1.GetEllformaBeallitasok["JovSzamolas"]) == 1)
                { 
                    
                    string aktualId = string.Empty;
                    // In browse mode this is the first click: prepare the inputs and open the
                    // popup. Otherwise it is the return click that collects the popup's result.
                    if (AktualSzamoloBrowseControl.isBrowseMode(sender, WinIKSZ.Img_CALC))
                    {
                        // ELLATOTT is "-1" with an empty name when no client is chosen. The table
                        // is stored under the SzamolLFT session id, which the LFT path below also
                        // uses.
                        Hashtable ht = new Hashtable();
                        ht.Add("BEADASDATUM", ((TextBox)InputDateBeadasDatuma.GetTextBoxDB).Text);
                        if (TextBoxInPairsUgyfelID.Text.Length == 0)
                        {
                            ht.Add("ELLATOTT", "-1");
                            ht.Add("ELLATOTT_NAME", "");
                        }
                        else
                        {
                            ht.Add("ELLATOTT", TextBoxInPairsUgyfelID.TextId);
                            ht.Add("ELLATOTT_NAME", TextBoxInPairsUgyfelID.Text);
                        }
                        ht.Add("ELLATAS", EllatasJogcim1.getEllFormaID());
                        ht.Add("KERELEMID", MyMasterControl.getSelectedID() ?? "");
                        SessionFunctions.setStaticSessionByID(this.Page, "SzamolLFT", ht);
                        PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/WinIKSZ_Szoc/szoc_page_onk/FogyEgyseg.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
                        // Passing false switches the control out of browse mode, so the next click
                        // takes the read-back branch.
                        AktualSzamoloBrowseControl.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), WinIKSZ.Img_CALC, false, null);
                    }
                    else
                    {
                        // Browse mode is restored before reading, so a further click opens the
                        // popup again.
                        AktualSzamoloBrowseControl.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), WinIKSZ.Img_CALC, true, null);

                        string modalRetOut = "SzamolLFT_VALUE";
                        Session["SzamolLFT"] = null;
                        // The popup's value is rounded to a whole number, so "2499.6" becomes
                        // "2500". Math.Round rounds halves to even, so 2500.5 gives 2500.
                        if (!SessionFunctions.isSelectedIDNull(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat(modalRetOut, true)))
                        {
                            aktualId = SessionFunctions.popSelectedID(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat(modalRetOut, true));
                            ((TextBox)EgyFoJovControlKerel.GetTextBoxDB).Text = string.Empty + Math.Round(double.Parse(aktualId)).ToString();
                            

                        }
                        else
                        {
                            ((TextBox)EgyFoJovControlKerel.GetTextBoxDB).Text = (0).ToString();
                        }

                        // Bands are applied only when the popup returned a value. Without one, the
                        // income field reads 0 and the amount is left as it was.
                        if (!string.IsNullOrEmpty(aktualId))
                        {
                            calcAlapOsszegByJovSavok(ellForma);
                        }
                    } 
                }
                else
                {
                    // JovSzamolas is not 1 here, so no popup opens and the bands are applied to
                    // the income already in EgyFoJovControlKerel.
                    calcAlapOsszegByJovSavok(ellForma);
                }
            }
            else
            {
                if (TextBoxInPairsKerelmezoID.TextId != string.Empty)
                {
                    // SzamolUgyfelID is set only when an applicant is chosen. Otherwise any
                    // earlier value stays in session.
                    Session["SzamolUgyfelID"] = TextBoxInPairsKerelmezoID.TextId;
                }
                if (AktualSzamoloBrowseControl.isBrowseMode(sender, WinIKSZ.Img_CALC))
                {
                    // The submission date is filled with today when empty, because the popup
                    // receives it as BEADASDATUM.
                    if (((TextBox)InputDateBeadasDatuma.GetTextBoxDB).Text.Length == 0)
                    {
                        ((TextBox)InputDateBeadasDatuma.GetTextBoxDB).Text = DateAndAgeFunctions.formatDateNow(true);
                    }
                    if (EllFormaIDWithLft.Contains<string>(EllatasJogcim1.getEllFormaID()))
                    {
                        Hashtable ht = new Hashtable();
                        ht.Add("BEADASDATUM", ((TextBox)InputDateBeadasDatuma.GetTextBoxDB).Text);
                        if (TextBoxInPairsUgyfelID.Text.Length == 0)
                        {
                            ht.Add("ELLATOTT", "-1");
                            ht.Add("ELLATOTT_NAME", "");
                        }
                        else
                        {
                            ht.Add("ELLATOTT", TextBoxInPairsUgyfelID.TextId);
                            ht.Add("ELLATOTT_NAME", TextBoxInPairsUgyfelID.Text);
                        }
                        ht.Add("ELLATAS", EllatasJogcim1.getEllFormaID());
                        ht.Add("KERELEMID", MyMasterControl.getSelectedID() ?? "");
                        // Unlike the FogyEgyseg path, the SzamolLFT popup also receives the
                        // selected legal title ID.
                        ht.Add("JOGCIMID", EllatasJogcim1.getJogcimID());
                        SessionFunctions.setStaticSessionByID(this.Page, "SzamolLFT", ht);
                        PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/WinIKSZ_Szoc/kodtarak/SzamolLFT.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
                        BrowseControlSzamolBrowse.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), WinIKSZ.Img_CALC, false, null);
                    }
                    else
                    {
                        // Forms outside EllFormaIDWithLft have no calculator, so only a message is
                        // shown and the browse mode stays unchanged.
                        MessageControlSzamol.myInitPage(false, "Ehhez a felülethez nem tartozik számoló ablak!", "400", null);
                    }
                }

                //valamelyik LFT számolószámot kell használni ehhez az ellátáshoz
                else
                {
                    //LFT modalban módosított érteket és OK gombot visszaveszi a LFT placeholderbe
                    AktualSzamoloBrowseControl.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), WinIKSZ.Img_CALC, true, null);

                    // modalRetOut stays empty for forms outside the LFT list, and the session
                    // lookups below then use a name built from an empty string.
                    string modalRetOut = string.Empty;

                    if (EllFormaIDWithLft.Contains<string>(EllatasJogcim1.getEllFormaID()))
                    {
                        modalRetOut = "SzamolLFT_VALUE";
                        Session["SzamolLFT"] = null;
                    }

                    // mentes is true only when the popup left "1" under SzamolLFT_OK. Without that
                    // flag, neither branch below changes any field.
                    bool mentes = SessionFunctions.popSelectedID(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzamolLFT_OK", true)) == "1" ? true : false;

                    if (!SessionFunctions.isSelectedIDNull(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat(modalRetOut, true)))
                    {
                        if (mentes)
                        {
                            //a szám leképezése, majd a session kiürítése
                            ((TextBox)AktualOsszegTextBox).Text = SessionFunctions.popSelectedID(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat(modalRetOut, true));
                            // SzamolLFT_FE holds the per-capita income. It is rounded like the
                            // FogyEgyseg value, and double.Parse throws if it is missing or not
                            // numeric.
                            string szoveg = SessionFunctions.popSelectedID(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzamolLFT_FE", true));
                            ((TextBox)EgyFoJovControlKerel.GetTextBoxDB).Text = (Math.Round(double.Parse(szoveg)).ToString());
                        }
                    }
                    else
                    {
                        // OK without a returned value sets the amount to "0".
                        if (mentes)
                        {
                            ((TextBox)AktualOsszegTextBox).Text = "0";
                        }
                    }
                }
            }
        }


        #endregion   

        #region miscellaneous control click events, etc.


        /// <summary>
        /// Picks the amount whose band contains the per-capita income. Bounds are inclusive, and a
        /// row's PlusFeltetel must be empty or equal the selected Jogallas value. The loop does not
        /// break, so with overlapping bands the last matching row wins. Example: income 85000 with
        /// rows 0-80000→30000 and 80001-99999999→20000 matches only the second row, giving amount
        /// 20000 and the message "80001 - ", because "99999999" is removed from the upper bound's
        /// text.
        /// </summary>
        private void calcAlapOsszegByJovSavok(int ellformaid)
        {
            DataRowCollection jovsavok = DBFuncs.Settings.getJovSavok(ellformaid);
            double osszeg = 0;
            string jogcimid = string.Empty;
            double alap;
            double plus;
            string feltetel;
            string uzenet = string.Empty;


            // With an empty income field nothing is changed, not even the message.
            if(string.IsNullOrWhiteSpace(((TextBox)EgyFoJovControlKerel.GetTextBoxDB).Text))
            {
                return;
            }

                // double.Parse throws on non-numeric income text, and also on a non-numeric
                // JovSavMin or JovSavMax value in a row.
                double range = double.Parse(((TextBox)EgyFoJovControlKerel.GetTextBoxDB).Text);
                foreach (DataRow row in jovsavok)
                {
                    alap = double.Parse(row["JovSavMin"].ToString());
                    plus = double.Parse(row["JovSavMax"].ToString());
                    feltetel = row["PlusFeltetel"].ToString();
                    if (range >= alap && range <= plus && (feltetel.Equals(string.Empty) || feltetel.Equals(InputDropDownJogallas.Value)))
                    {
                        osszeg = double.Parse(row["Osszeg"].ToString());
                        jogcimid = row["JogcimID"].ToString();
                        uzenet = "Azonosított jövedelem sáv: " + alap.ToString() + " - " + plus.ToString().Replace("99999999", string.Empty) + "<br/>\r\n"
                            + "Alapösszeg: " + osszeg.ToString();
                    }
                }
                ((TextBox)SzamolFhtControlUpdate.GetTextBoxDB).Text = string.Empty + osszeg.ToString(); //csak szám  lehet
                MessageControlSzamol.myInitPage(false, (uzenet.Equals(string.Empty) ? "A beállítások alapján nem jogosult az ellátásra." : uzenet), "400", null);

                // The matched row's JogcimID is selected in the dropdown. Setting SelectedValue
                // throws when that value is not among the items, and the empty catch leaves the
                // selection unchanged.
                if (!string.IsNullOrEmpty(jogcimid))
                {
                    try
                    {
                        ((ListControl)EllatasJogcim1.getJogcimDropDown()).SelectedValue = jogcimid;
                    }
                    catch (Exception)
                    {
                       
                    }
                }
         }

        /// <summary>
        /// Opens a connection only for the duration of the load. The overload skips the load when
        /// no person ID is set.
        /// </summary>
        private void ButtonApolt_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                ButtonApolt_Click(con);
            }
        }

        private void ButtonApolt_Click(SqlConnection con)
        {
            if (TextBoxInPairsApolt_ID.TextId.Length > 0)
            {
                TextBoxInPairsApoltSzulido.loadData(con, TextBoxInPairsApolt_ID.TextId);
            }
        }

        /// <summary>
        /// Same pattern as ButtonApolt_Click, for TextBoxInPairsGondoz1_ID and
        /// TextBoxInPairsGondozSzulido1.
        /// </summary>
        private void ButtonGondoz1_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                ButtonGondoz1_Click(con);
            }
        }

        private void ButtonGondoz1_Click(SqlConnection con)
        {
            if (TextBoxInPairsGondoz1_ID.TextId.Length > 0)
            {
                TextBoxInPairsGondozSzulido1.loadData(con, TextBoxInPairsGondoz1_ID.TextId);
            }
        }

        /// <summary>
        /// Same pattern as ButtonApolt_Click, for the second ID and birth-date pair.
        /// </summary>
        private void ButtonGondoz2_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                ButtonGondoz2_Click(con);
            }
        }

        private void ButtonGondoz2_Click(SqlConnection con)
        {
            if (TextBoxInPairsGondoz2_ID.TextId.Length > 0)
            {
                TextBoxInPairsGondozSzulido2.loadData(con, TextBoxInPairsGondoz2_ID.TextId);
            }
        }

        /// <summary>
        /// Same pattern as ButtonApolt_Click, for the third ID and birth-date pair.
        /// </summary>
        private void ButtonGondoz3_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                ButtonGondoz3_Click(con);
            }
        }

        private void ButtonGondoz3_Click(SqlConnection con)
        {
            if (TextBoxInPairsGondoz3_ID.TextId.Length > 0)
            {
                TextBoxInPairsGondozSzulido3.loadData(con, TextBoxInPairsGondoz3_ID.TextId);
            }
        }
        #endregion

        #region methods for handling the buttons for this page

        /// <summary>
        /// Deletes the parameter rows whose Handle equals the client ID. It returns true when there
        /// is nothing to delete (no client or no table) or the delete succeeded. On failure it
        /// shows a message, with the exception text appended for admins, and returns false.
        /// </summary>
        private bool szamolParamsUndo()
        {
            string table = this.getParamsTable(); 
            if(TextBoxInPairsUgyfelID.TextId.Length == 0 || table == null)
            {
                return true;
            }
            // The table name is formatted into the SQL text, and it comes from getParamsTable,
            // which returns one of two table names or null.
            string sql = string.Format("DELETE FROM {0} WHERE Handle=@Handle", table);
            SqlParameter[] prms = new SqlParameter[] {
                new SqlParameter("@Handle", SqlDbType.Int){ Value=TextBoxInPairsUgyfelID.TextId}
            };
            try
            {
                DBFuncs.execSql(sql, prms, CommandType.Text);
            }
            catch (Exception e)
            {
                string message = "A számolási paraméterek módosítása nem sikerült!";
                if (MyMasterPage.IsAdmin)
                {
                    message += string.Format("{0}{1}", Environment.NewLine, e.Message);
                }
                MyMasterPage.setLBLMessage(message, false);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Returns SQL text for the caller to run, without executing it. The text is empty when
        /// there is no client, no table or a non-integer client ID. Edit deletes rows with NULL
        /// Handle that belong to the same KerelemID as this handle's rows. New links the handle's
        /// rows to the client's highest KerelemID. Both then set Handle to NULL. Example for
        /// EllLftParameter, ID 42, edit: ";DELETE FROM EllLftParameter WHERE Handle IS NULL AND
        /// KerelemID IN (SELECT KerelemID FROM EllLftParameter WHERE Handle=42);UPDATE
        /// EllLftParameter SET HANDLE=NULL WHERE Handle=42;".
        /// </summary>
        private string szamolParamsUpdate(bool edit)
        {
            string table = this.getParamsTable();
            int ugyfelId;
            if (TextBoxInPairsUgyfelID.TextId.Length == 0 || table == null || !int.TryParse(TextBoxInPairsUgyfelID.TextId, out ugyfelId))
            {
                return "";
            }
            string ret = TextBoxInPairsUgyfelID.TextId;

            string sqlConf = string.Empty;
            
            if (edit)
            {
                // The leading semicolon lets this text be appended directly after another
                // statement.
                sqlConf += ";DELETE FROM {0} WHERE Handle IS NULL AND KerelemID IN (SELECT KerelemID FROM {0} WHERE Handle={1});";
            }
            else
            {
                sqlConf += ";UPDATE {0} SET KerelemID=kel FROM {0} LEFT OUTER JOIN (SELECT MAX(KerelemID) AS kel FROM EllKerelem WHERE UgyfelID={1} ) ofr ON {0}.Handle={1}  WHERE Handle={1};";
            }

            // This runs last in both cases, so the rows are released from the handle only after
            // they have been cleaned up or linked.
            sqlConf += "UPDATE {0} SET HANDLE=NULL WHERE Handle={1};";
            
            
            return string.Format(sqlConf, table, ugyfelId);
        }

        #endregion methods for handling the buttons for this page

        #region helper methods

        /// <summary>
        /// Uses the care form currently selected in EllatasJogcim1.
        /// </summary>
        private string getParamsTable()
        {
            return getParamsTable(EllatasJogcim1.getEllFormaID());

        }

        /// <summary>
        /// Ellátástól függően visszaadja a számolási paraméteres táblát:
        /// EllRSzSParameter vagy EllLftParameter
        /// </summary>
        /// <param name="EllFormaID">Ellátási forma ID</param>
        /// <returns>Táblanév: EllRSzSParameter, EllLftParameter vagy null</returns>
        public static string getParamsTable(string EllFormaID = null)
        {
            // The JovSzamolas 0 test comes first, so a form that is also in EllFormaIDWithLft
            // still gets EllRSzSParameter. Null means the form has no parameter table, and the
            // callers above then do nothing.
            if ((new GetEllatasParams(EllFormaID)).GetJovSzamolas == 0) //F-es ellátások
            {
                return "EllRSzSParameter";
            }
            else if (EllFormaIDWithLft.Contains<string>(EllFormaID))
                return "EllLftParameter";

            return null;
        }

        /// <summary>
        /// Makes the same decision as getParamsTable, but throws an Exception with an empty message
        /// where getParamsTable would return null.
        /// </summary>
        public static bool isRSzSParameter(string EllFormaID = null) {
            if ((new GetEllatasParams(EllFormaID)).GetJovSzamolas == 0) //F-es ellátások
            {
                return true;
            }
            else if (EllFormaIDWithLft.Contains<string>(EllFormaID))
                return false;

            throw new Exception("");
        }



        /// <summary>
        /// Reads KepviseloID for the given client. The string is passed as an Int parameter value,
        /// so it must hold an integer.
        /// </summary>
        private int ugyfelKeres(SqlConnection con, string tag)
        {
            SqlParameter[] prms = new SqlParameter[] {
                new SqlParameter("@Ugyfel", SqlDbType.Int){ Value=tag}
            };
            string sql = "SELECT KepviseloID FROM SzeUgyfel WHERE UgyfelID=@Ugyfel";
            return DBFuncs.getValueFromSqlCon<int>(con, sql, prms, "KepviseloID", false);
        }

        #endregion helper methods

        /// <summary>
        /// Builds the WHERE fragment for the request list. It always starts with "EF.EllFormaID IS
        /// NOT NULL", so every later length check is true and each condition is joined with AND.
        /// EF, T and F are aliases of the query that uses this text. Example: period and state "E"
        /// chosen gives "EF.EllFormaID IS NOT NULL AND BeadasDatuma&gt;=DATEADD(Year,-1,GETDATE())
        /// AND Allapot='E'".
        /// </summary>
        private string plusWhere()
        {
            //EllFormaID tuti legyen!!!
            string ret = string.Format("EF.EllFormaID IS NOT NULL");
            

            // Index 0 of each dropdown means no filter, so only a later item adds a condition.
            if (DropDownListEljarasIdotartama.SelectedIndex > 0)
            {
                ret += " AND BeadasDatuma>=DATEADD(Year,-1,GETDATE())";
            }
            if (DropDownListAllapotFeltetel.SelectedIndex > 0)
            {
                if (ret.Length > 0)
                {
                    ret += " AND ";
                }
                // Single quotes in the value are doubled so the value stays inside the SQL string
                // literal.
                ret += "Allapot='" + DropDownListAllapotFeltetel.SelectedValue.Replace("'", "''") + "'";
            }

            if (DropDownListTamogatas.SelectedIndex > 0)
            {
                if (ret.Length > 0)
                {
                    // This condition carries its own leading AND, unlike the others.
                    ret += " AND F.KerelemID IS NULL ";
                }
            }

            int kepviseloId;
            // Applies only in module 13 with a representative chosen whose ID parses as an
            // integer. The parsed int is what gets formatted into the SQL.
            if (MyMasterPage.getModulID().ToString().Equals("13") && InputPairsButtonKepviseloKeres.Text.Length > 0 && InputPairsButtonKepviseloKeres.TextId.Length > 0
                && int.TryParse(InputPairsButtonKepviseloKeres.TextId, out kepviseloId))
            {
                if (ret.Length > 0)
                {
                    ret += " AND ";
                }
                ret += string.Format(" T.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfel where KepviseloID={0})", kepviseloId);
            }

            // Limits the list to the current administrator's requests, and is skipped when
            // UgyintezoID is 0.
            if (GraphicalCheckBoxOnlyread.Checked && MyMasterPage.UgyintezoID != 0)
            {
                if (ret.Length > 0)
                {
                    ret += " AND ";
                }
                ret += string.Format("T.UgyintezoID={0}", MyMasterPage.UgyintezoID);
            }
            if (GraphicalCheckBoxKerelem.Checked)
            {
                if (ret.Length > 0)
                {
                    ret += " AND ";
                }
                // Keeps requests sent more than 15 days ago that have no receipt date.
                ret += string.Format("KikuldDatuma < DATEADD(day, -15, SYSDATETIME()) AND AtvetelDatuma IS NULL");
            }
            return ret;
        }

        /// <summary>
        /// Returns true when saving must stop. Checks run in order and the first failure shows its
        /// message and returns: filing number, then dates, then for form IDS_AP_P the
        /// ChkAktivKoruBenyujthatoE test. Last comes checkAllPtellIDs, whose false result counts as
        /// an error.
        /// </summary>
        private bool testError(SqlConnection con)
        {
            if (iktatoSzamHiba())
            {
                MyMasterPage.getMessageControl().myInitPage(false, "Befejezett tranzakciónál az 'Iktató szám' mező kitöltése kötelező", "350", null);
                return true;
            }
            if (datumHiba())
            {
                MyMasterPage.getMessageControl().myInitPage(false, "Az 'állapot dátuma' mező nem lehet kisebb mint a 'beadás dátuma' !", "350", null); // 2020-11-20
                return true;
            }
            if (EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_AP_P))
            {
                if (!ChkAktivKoruBenyujthatoE(TextBoxInPairsKerelmezoID.TextId))
                {
                    MyMasterPage.getMessageControl().myInitPage(false, "A megszüntetésről rendelkező döntés véglegessé válását követő 30 nap elteltével nyújtható be!", "350", null); // 2020-11-20
                    return true;
                }
            }
            return !(checkAllPtellIDs(con));
        }

        private bool iktatoSzamHiba()
        {
            // True for a state value that is any substring of "ENFM" (such as "N" or "FM") when
            // the filing number is empty. An empty state never counts.
            return !string.IsNullOrEmpty(DropDownListAllapot.SelectedValue) && "ENFM".Contains(DropDownListAllapot.SelectedValue) && !InputTextUgyiratszam.IsFilled;
        }

        private bool datumHiba()
        {
            try
            {
                // Compares only when both fields hold at least 10 characters. Shorter text is not
                // an error, while text that fails to parse is.
                if (((TextBox)InputDateBeadasDatuma.GetTextBoxDB).Text.Length > 9 //Length= 10 mindkét mezőn
                    && ((TextBox)InputDateAllapotDatum.GetTextBoxDB).Text.Length > 9
                )
                {
                    // Example: state date 2020-01-05 before submission date 2020-01-10 gives true.
                    return DateTime.Parse(((TextBox)InputDateAllapotDatum.GetTextBoxDB).Text) < DateTime.Parse(((TextBox)InputDateBeadasDatuma.GetTextBoxDB).Text);
                }
            }
            catch (Exception)
            {
                return true;
            }
            return false;
        }

        private void szamoloInit()
        {
            // The amount button shows only for forms with JovSzamolas 1, and the LFT browse button
            // only for forms in EllFormaIDWithLft.
            SzamolFhtControlUpdate.ButtonShowOsszeg.Visible = (new GetEllatasParams(EllatasJogcim1.getEllFormaID())).GetJovSzamolas == 1;
            BrowseControlSzamolBrowse.getImageButtonBrowse().Visible = EllFormaIDWithLft.Contains<string>(EllatasJogcim1.getEllFormaID());
            SzamoloEllform = EllatasJogcim1.getEllFormaID(); //2021-07-02
        }

        /// <summary>
        /// Ha a jogcim olyan, hogy az osszeget a penznem és jogosultsag
        /// alapján vissza lehet keresni a parameter karban lévő 
        /// érték alapján
        /// </summary>
        [Obsolete("Lehetne használi azt ami a támogatásnál van")]
        private void osszegPenznemInit()
        {
            // Runs only for forms with JovSzamolas 1 outside the LFT list and with a legal title
            // chosen. The amount is cleared first, so the empty-text test below holds whenever a
            // row is found.
            if ((new GetEllatasParams(EllatasJogcim1.getEllFormaID())).GetJovSzamolas == 1 && !(EllFormaIDWithLft.Contains<string>(EllatasJogcim1.getEllFormaID())))
            {
                if (EllatasJogcim1.getJogcim().Length > 0)
                {
                    ((TextBox)SzamolFhtControlUpdate.GetTextBoxDB).Text = string.Empty;
                    ((TextBox)InputTextRendszPenzEll.GetTextBoxDB).Text = "0";
                    // Only the first 10 characters of the submission date are sent, and Substring
                    // throws if the text is shorter.
                    SqlParameter[] prms = new SqlParameter[] {
                    new SqlParameter("@Kezdete",SqlDbType.DateTime){Value=((TextBox)InputDateBeadasDatuma.GetTextBoxDB).Text.Substring(0,10)},
                    new SqlParameter("@JogcimID",SqlDbType.Int){Value= EllatasJogcim1.getJogcimID()}
                    };
                    // Takes the latest amount row whose Kezdete is on or before the submission
                    // date.
                    string sql = @"SELECT TOP 1 Osszeg, PenznemID, KepletID
                                         FROM EllJogcimOsszeg WHERE Kezdete<=@Kezdete AND JogcimID=@JogcimID ORDER BY Kezdete DESC";
                    DataRow row = DBFuncs.getValueFromSql<DataRow>(sql, prms, null, false);
                    int? kepletID = 0;
                    if (row != null && ((TextBox)SzamolFhtControlUpdate.GetTextBoxDB).Text == "")
                    {
                        if (!(row["Osszeg"] == DBNull.Value))
                        {
                            string osszegFromColumn = row["Osszeg"].ToString();
                            double osszegFromColumnNum = double.Parse(osszegFromColumn);
                            // A non-zero stored amount is used together with its currency. A zero
                            // or NULL amount falls back to the KepletID formula, evaluated at the
                            // submission date.
                            if (osszegFromColumnNum != 0)
                            {
                                ((TextBox)SzamolFhtControlUpdate.GetTextBoxDB).Text = Convert.ToDouble(osszegFromColumnNum).ToString();
                                ((TextBox)TextBoxDBPenznem).Text = row["PenznemID"].ToString();
                            }
                            else
                            {
                                if (row["KepletID"].ToString() != "")
                                {
                                    kepletID = int.Parse(row["KepletID"].ToString());
                                    osszegFromColumnNum = Tamogatasok.GetOsszegValue(kepletID, DateTime.Parse(((TextBox)InputDateBeadasDatuma.GetTextBoxDB).Text));
                                    // A zero formula result leaves the amount field empty.
                                    if (osszegFromColumnNum != 0)
                                    {
                                        ((TextBox)SzamolFhtControlUpdate.GetTextBoxDB).Text = Convert.ToDouble(osszegFromColumnNum).ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (row["KepletID"].ToString() != "")
                            {
                                kepletID = int.Parse(row["KepletID"].ToString());
                                double osszeg = Tamogatasok.GetOsszegValue(kepletID, DateTime.Parse(((TextBox)InputDateBeadasDatuma.GetTextBoxDB).Text));
                                if (osszeg != 0)
                                {
                                    ((TextBox)SzamolFhtControlUpdate.GetTextBoxDB).Text = Convert.ToDouble(osszeg).ToString();
                                }
                            }
                        }
                    }
                }
            }
        }

        private void setEnabledAndImageDataPage_Load()
        {
            // getSelectedIDInt32 gives a number, so its text is never empty, and "-1" marks that
            // no request is selected.
            string selectedID = MyMasterControl.getSelectedIDInt32().ToString();
            if (selectedID != "" && selectedID != "-1")
            {
                string sqlKerelem = string.Format("SELECT CASE WHEN EXISTS(SELECT 1 FROM EllKerelem WHERE KerelemID={0} AND Rontott=0) THEN 1 ELSE 0 END AS bb", MyMasterControl.getSelectedIDInt32());
                string sqlFelvetel = string.Format("SELECT CASE WHEN EXISTS(SELECT 1 FROM EllFelvetel WHERE KerelemID={0} AND Rontott=0) THEN 1 ELSE 0 END AS bb", MyMasterControl.getSelectedIDInt32());
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }
                    DataTable dtKerelem = DBFuncs.getValueFromSqlCon<DataTable>(con, sqlKerelem);
                    DataTable dtFelvetel = DBFuncs.getValueFromSqlCon<DataTable>(con, sqlFelvetel);
                    // The administrator browse button is hidden only when both an EllKerelem and
                    // an EllFelvetel row exist for the request with Rontott=0.
                    if (dtKerelem != null && dtKerelem.Rows.Count > 0 && dtKerelem.Rows[0][0].ToString().Equals("1") && dtFelvetel.Rows[0][0].ToString().Equals("1"))
                    {
                        BrowseButtonUgyintezo.Visible = false;
                    }
                    else
                    {
                        BrowseButtonUgyintezo.Visible = true;
                    }
                }
            }
            else
            {
                // With no request selected, all four browse buttons are shown.
                BrowseButtonKerelmezo.Visible = true;
                BrowseButtonJogiSzemely.Visible = true;
                BrowseButtonUgyintezo.Visible = true;
                BrowseButtonUgyfel.Visible = true;
            }

        }

        /// <summary>
        /// Locks every input of the request form and hides its browse buttons.
        /// </summary>
        private void setElutasitEnabledAndImageData()
        {
            InputDropDownEljMegindMod.Enabled = false;
            InputDateBeadasDatuma.Enabled = false;
            InputTextUgyiratszam.Enabled = false;

            TextBoxInPairsKerelmezoID.Enabled = false;
            BrowseButtonKerelmezo.Visible = false;

            InputDropDownKiegPenzEllat.Enabled = false;

            TextBoxInPairsJogiSzemelyID.Enabled = false;
            BrowseButtonJogiSzemely.Visible = false;

            TextBoxInPairsUgyintezoID.Enabled = false;
            BrowseButtonUgyintezo.Visible = false;

            DropDownListAllapot.Enabled = false;
            InputDateAllapotDatum.Enabled = false;

            InputDropDownEljarasiCselekmenyID.Enabled = false;

            InputTextSimpleElutIktatoSzam.Enabled = false;

            InputDateKelte.Enabled = false;
            // The date fields here and below are locked only when they already hold a date, so
            // empty ones stay editable.
            if (InputDateJogeroreEmelkedesDatuma.Text != "")
            {
                InputDateJogeroreEmelkedesDatuma.Enabled = false;
            }
            DropDownListElutOkaID.Enabled = false;
            BrowseButtonElutOka.Visible = false;
            if (InputDateKikuldDatuma.Text != "")
            {
                InputDateKikuldDatuma.Enabled = false;
            }
            if (InputDateAtvetelDatuma.Text != "")
            {
                InputDateAtvetelDatuma.Enabled = false;
            }

            TextBoxInPairsUgyfelID.Enabled = false;
            BrowseButtonUgyfel.Visible = false;

            InputDropDownIgenyloMagaJogosult.Enabled = false;
            InputDropDownIgenyloGyam.Enabled = false;

            EllatasJogcim1.DropDownListEllFormaIDEnabled = false;
            EllatasJogcim1.DropDownListJogcimIDEnabled = false;
            EllatasJogcim1.BrowseButton.Visible = false;
            InputDropDownJogallas.Enabled = false;

            CheckBoxFiatalGyermek.Enabled = false;
            CheckBoxTanulo.Enabled = false;
            DropDownListDBIskola.Enabled = false;
           
            JogviszonyKezdete.Enabled = false;
            JogviszonyVege.Enabled = false;

            InputTextRendszPenzEll.Enabled = false;
            InputTextOsszeg.Enabled = false;
            BrowseControlPenzOsszeg.CurrentEnabled = false;
            TextBoxDBPenznem.Enabled = false;

            TextBoxDBEgyfojovPenznemID.Enabled = false;
            EgyFoJovControlKerel.ButtonEnabled = false;
            EgyFoJovControlKerel.TextEnabled = false;

            ImageButtonBeilleszt.Enabled = false;

            BrowseControlSzamolBrowse.CurrentEnabled = false;
            BrowseControlSzamolLFTBrowse.CurrentEnabled = false;

            InputDropDownKifizetesTipusa.Enabled = false;

            TextBoxDBSzla1.Enabled = false;
            TextBoxDBSzla2.Enabled = false;
            TextBoxDBSzla3.Enabled = false;
        }
    }
}
