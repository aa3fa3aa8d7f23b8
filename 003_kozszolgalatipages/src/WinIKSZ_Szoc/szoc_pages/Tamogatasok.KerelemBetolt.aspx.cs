/*
 * Loads one stored application row into the page's controls and supplies helpers for list filters,
 * parameter-table statements and section visibility. kerelemBetolt uses one open connection
 * throughout. It fills the client, amount, date and relative controls, maps the cared-for person's
 * relationship onto a generic entry, and recalculates per-capita income from the form-specific
 * parameter table. It then calls the page's other loaders in a fixed order, because later steps
 * read values the earlier ones set. szamolParamsUpdate and szamolParamsUndo work on the parameter
 * table chosen by the form ID, using the client ID as a temporary Handle marker. IDs taken from
 * the ID argument and from pair controls go through azonosito before being spliced into SQL.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

using kozszolgalati.pages.WinIKSZ_Szoc.kodtarak;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;


namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Tamogatasok : System.Web.UI.Page
    {
        /// <summary>
        /// Fills the whole application form from the EllKerelem row whose KerelemID is ID, then
        /// refreshes the parameter tables and dependent controls for the row's benefit form.
        /// </summary>
        [Obsolete("Nem kell minden mező a kérelemből!!+ loadData nem mindíg kell!")]
        private void kerelemBetolt(string ID)
        {
            // azonosito runs while this string is built, so a non-numeric ID throws before any
            // connection is opened.
            string sqlSelect = string.Format("SELECT KerelemID,UgyfelID,BeadasDatuma,EllFormaID,AllapotDatum,KerelmezoID,JogiSzemelyID,Ugyiratszam,Osszeg,JogcimID,FiatalGyermek\r\n" +
                    ",Megjegyzes,UgyintezoID,EgyfoJov,Meginditva,ApoltID,RokoniAgID,AllaskerKimeritese,Gondoz1ID,RokoniAg1ID,Gondoz2ID,RokoniAg2ID,Gondoz3ID,RokoniAg3ID\r\n" +
                  "  FROM EllKerelem WHERE KerelemID={0}", azonosito(ID));
            // Cleared first so a date from a previously loaded application does not remain when
            // this row has none or is not form 2116.
            InputDateAllaskerKimeritese.Text = "";

            // Every query and control load below shares this single connection; it is disposed
            // when the using block ends.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }
                // Every later step reads from this single row.
                DataRow row = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, sqlSelect);
                // Both pair controls are keyed by the row's own KerelemID rather than by the ID
                // argument.
                TextBoxInPairsKerelemBeadasDatuma.loadData(con, row["KerelemID"].ToString());
                TextBoxInPairsKerelem.loadData(con, row["KerelemID"].ToString());

                // decimal.Round rounds half to even, so a stored 1234.5 shows as 1234 and 1235.5
                // as 1236. When the amount is null the box keeps its previous text.
                if (row["Osszeg"] != DBNull.Value)
                {
                    ((TextBox)TextBoxDBKerelemosszeg).Text = ((double.Parse(decimal.Round(Convert.ToDecimal(row["Osszeg"].ToString())).ToString()))).ToString();
                }

                // The client pair control must be filled before the repayment tab init below,
                // which reads TextBoxInPairsUgyfelID.TextId.
                TextBoxInPairsUgyfelID.loadData(con, row["UgyfelID"].ToString());
                ugyfelbetolt(con, row["UgyfelID"].ToString());
                ((WebControl)TabPanelVisszafizetes).Enabled = ViszFizControlBase.myInit(con, TextBoxInPairsUgyfelID.TextId, MyMasterPage.getModulID().ToString(), MyMasterPage.getDBTipus().ToString());

                // Initialises the form/title selector; every later branch on getEllFormaID depends
                // on this call. A null JogcimID is passed as null rather than as an empty string.
                EllatasJogcim1.myInit(MyMasterPage.getDBTipus().ToString(), MyMasterPage.getModulID().ToString(), row["EllFormaID"].ToString(), (row["JogcimID"] != DBNull.Value ? row["JogcimID"].ToString() : null), false);

                // The check below compares the payee pair with the client pair, so it runs only
                // after the representatives are loaded.
                kepviseloBetolt(row["UgyfelID"].ToString(), con);
                if (MyMasterPage.getModulID() == 14 && !InputPairsButtonPFelvUgyfelID.TextId.Equals(TextBoxInPairsUgyfelID.TextId))
                {
                    MessageControlKerelemID.myInitPage("Az igénylő és a felvételre jogosult különbözik!", "450");
                }

                ((TextBox)TextBoxDBFelvUgyiratszam).Text = (row["Ugyiratszam"] != DBNull.Value ? row["Ugyiratszam"].ToString() : "");
                ((TextBox)InputDateFelvetelDatuma.GetTextBoxDB).Text = (row["AllapotDatum"].ToString()).ToDateFormat(true);
                ((TextBox)InputDateFolyositasDatum.GetTextBoxDB).Text = (row["BeadasDatuma"].ToString()).ToDateFormat(true);
                TextBoxmegjegyzes.Text = (row["Megjegyzes"] != DBNull.Value ? row["Megjegyzes"].ToString() : "");


                #region FHT tartalom
                if (row.Table.Columns.Contains("ApoltID"))
                {
                    // DBNull.ToString() gives an empty string, so this length test treats a null
                    // ApoltID as "no cared-for person".
                    if (row["ApoltID"].ToString().Length > 0)
                    {
                        InputPairsButtonApolt_ID.GetPairs.loadData(con, row["ApoltID"].ToString());

                        if (row["RokoniAgID"] != DBNull.Value)
                        {
                            #region RokoniAg kiválasztása, ha határozatlan volt
                            // The generic relationship names that can be selected directly in the
                            // dropdown.
                            string sql_rokonag_all = string.Format(
                            " SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES IN ('szülő', 'örökbefogadó szülő', 'mostohaszülő', 'nevelőszülő', 'gyermek', 'örökbefogadott gyermek', 'mostoha gyermek', 'nevelt gyermek', 'unoka', 'házastárs/élettárs', 'egyéb')"
                            );

                            // RokoniAgID comes from the database row and is spliced in without
                            // going through azonosito.
                            string sql_rokonag1 = string.Format(
                            " SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE ID = {0}", row["RokoniAgID"].ToString()
                            );

                            // If the lookup returns several rows the last name wins; if it returns
                            // none the name stays empty.
                            string modosulo_rokoniag = String.Empty;
                            DataRowCollection rok1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sql_rokonag1, null, null, true, null, 0);
                            foreach (DataRow row_rag1 in rok1)
                            {
                                modosulo_rokoniag = row_rag1[1].ToString();
                            }
                            string hatarozatlan = String.Empty;
                            bool nem_olyan_rokon = false;
                            // The flag becomes true when the stored name exactly equals one of the
                            // generic names, and then the stored ID is selected unchanged.
                            DataRowCollection rok2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sql_rokonag_all, null, null, true, null, 0);
                            foreach (DataRow row_rag2 in rok2)
                            {
                                if (modosulo_rokoniag == row_rag2[1].ToString())
                                {
                                    nem_olyan_rokon = true;
                                }
                            }
                            if (!nem_olyan_rokon)
                            {
                                // A specific name is mapped to a generic one by substring, and the
                                // first matching branch wins. For example, "házastárs/élettárs
                                // szülője" contains "házastárs" but is caught here first and maps
                                // to 'egyéb'. A name matching no branch leaves the dropdown
                                // untouched.
                                if (modosulo_rokoniag.Contains("- egyéb rokona") ||
                                    modosulo_rokoniag.Contains("- nagyszülője") ||
                                    modosulo_rokoniag.Contains("a testvér házastársa") ||
                                    modosulo_rokoniag.Contains("az egyeneságbeli rokon házastársa") ||
                                    modosulo_rokoniag.Contains("gyermek házastársa/élettársa") ||
                                    modosulo_rokoniag.Contains("házastárs egyeneságbeli rokona") ||
                                    modosulo_rokoniag.Contains("házastárs/élettárs szülője") ||
                                    modosulo_rokoniag.Contains("nagyszülő") ||
                                    modosulo_rokoniag.Contains("nevelőszülő") ||
                                    modosulo_rokoniag.Contains("sógor") ||
                                    modosulo_rokoniag.Contains("testvér"))
                                {
                                    string sql_egyeb = string.Format(
                                   " SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'egyéb'"
                                   );

                                    DataRowCollection rok3 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sql_egyeb, null, null, true, null, 0);
                                    foreach (DataRow row_rag3 in rok3)
                                    {
                                        hatarozatlan = row_rag3[0].ToString();

                                        // For each returned row, selects that ID and then removes
                                        // the dropdown's last item.
                                        InputDropDownRokoniAgID.Value = hatarozatlan;
                                        InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);
                                    }
                                }
                                else if (modosulo_rokoniag.Contains("- élettársa") ||
                                   modosulo_rokoniag.Contains("- házastársa") ||
                                   modosulo_rokoniag.Contains("házastárs") ||
                                   modosulo_rokoniag.Contains("élettárs"))
                                {
                                    string sql_hazastars = string.Format(
                                   " SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'házastárs/élettárs'"
                                   );

                                    DataRowCollection rok4 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sql_hazastars, null, null, true, null, 0);
                                    foreach (DataRow row_rag4 in rok4)
                                    {
                                        hatarozatlan = row_rag4[0].ToString();

                                        InputDropDownRokoniAgID.Value = hatarozatlan;
                                        InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);
                                    }
                                }
                                else if (modosulo_rokoniag.Contains("- gyermeke"))
                                {
                                    string sql_gyermek = string.Format(
                                   " SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'gyermek'"
                                   );

                                    DataRowCollection rok5 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sql_gyermek, null, null, true, null, 0);
                                    foreach (DataRow row_rag5 in rok5)
                                    {
                                        hatarozatlan = row_rag5[0].ToString();

                                        InputDropDownRokoniAgID.Value = hatarozatlan;
                                        InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);
                                    }
                                }
                                else if (modosulo_rokoniag.Contains("- unokája"))
                                {
                                    string sql_unoka = string.Format(
                                   " SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'unoka'"
                                   );

                                    DataRowCollection rok6 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sql_unoka, null, null, true, null, 0);
                                    foreach (DataRow row_rag6 in rok6)
                                    {
                                        hatarozatlan = row_rag6[0].ToString();

                                        InputDropDownRokoniAgID.Value = hatarozatlan;
                                        InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);
                                    }

                                }
                                else if (modosulo_rokoniag.Contains("- szülője") ||
                                    modosulo_rokoniag.Contains("anya") ||
                                    modosulo_rokoniag.Contains("apa"))
                                {
                                    string sql_szulo = string.Format(
                                   " SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'szülő'"
                                   );

                                    DataRowCollection rok7 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sql_szulo, null, null, true, null, 0);
                                    foreach (DataRow row_rag7 in rok7)
                                    {
                                        hatarozatlan = row_rag7[0].ToString();

                                        InputDropDownRokoniAgID.Value = hatarozatlan;
                                        InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);
                                    }
                                }
                            }
                            else
                            {
                                InputDropDownRokoniAgID.Value = row["RokoniAgID"].ToString();
                            }
                            #endregion
                        }
                        else
                        {
                            // No stored relationship: falls back to the first dropdown item.
                            InputDropDownRokoniAgID.SelectedIndex = 0;
                        }
                    }
                }
                // The three caregiver slots use the stored relationship ID directly, with no
                // generic-name mapping.
                if (row.Table.Columns.Contains("Gondoz1ID"))
                {
                    if (row["Gondoz1ID"].ToString().Length > 0)
                    {
                        InputPairsButtonGondoz1_ID.GetPairs.loadData(con, row["Gondoz1ID"].ToString());

                        if (row["RokoniAg1ID"] != DBNull.Value)
                        {
                            InputDropDownRokoniAg1ID.Value = row["RokoniAg1ID"].ToString();
                        }
                        else
                        {
                            InputDropDownRokoniAg1ID.SelectedIndex = 0;
                        }
                    }
                }
                if (row.Table.Columns.Contains("Gondoz2ID"))
                {
                    if (row["Gondoz2ID"].ToString().Length > 0)
                    {
                        InputPairsButtonGondoz2_ID.GetPairs.loadData(con, row["Gondoz2ID"].ToString());

                        if (row["RokoniAg2ID"] != DBNull.Value)
                        {
                            InputDropDownRokoniAg2ID.Value = row["RokoniAg2ID"].ToString();
                        }
                        else
                        {
                            InputDropDownRokoniAg2ID.SelectedIndex = 0;
                        }
                    }
                }
                if (row.Table.Columns.Contains("Gondoz3ID"))
                {
                    if (row["Gondoz3ID"].ToString().Length > 0)
                    {
                        InputPairsButtonGondoz3_ID.GetPairs.loadData(con, row["Gondoz3ID"].ToString());

                        if (row["RokoniAg3ID"] != DBNull.Value)
                        {
                            InputDropDownRokoniAg3ID.Value = row["RokoniAg3ID"].ToString();
                        }
                        else
                        {
                            InputDropDownRokoniAg3ID.SelectedIndex = 0;
                        }
                    }
                }
                #endregion
                // Stays empty unless the form is one of the two FHT forms (2116, 2200) or the two
                // LFT forms (2103, 2201), so no parameter lookup runs otherwise.
                string parameterKeres = "";
                if (new string[] { "2116", "2200" }.Contains(EllatasJogcim1.getEllFormaID()))
                {
                    // Takes the newest parameter row (highest ID) and divides total income by the
                    // consumption units. insertParTable runs before the query executes, so the
                    // query can see the rows it inserts.
                    parameterKeres = string.Format("SELECT TOP 1 Osszjov/FogyasztasiEgys AS EgyFOJov FROM EllRSzSParameter WHERE KerelemID={0} ORDER BY EllRSzSParameterID DESC", azonosito(ID));
                    kozszolgalati.pages.WinIKSZ_Szoc.UserControls.SzamolFhtControl.insertParTable(con, ID);

                    // The job-search exhaustion date applies to form 2116 only.
                    if (new string[] { "2116" }.Contains(EllatasJogcim1.getEllFormaID()))
                        if (row["AllaskerKimeritese"].ToString().Length > 0)
                        {
                            DateTime BeadasDatuma = row["BeadasDatuma"].ToString().ToDate();
                            DateTime AllaskerKimeritese = row["AllaskerKimeritese"].ToString().ToDate();
                            InputDateAllaskerKimeritese.Text = AllaskerKimeritese.ToStr(true);

                            // The payment start is moved to the day after exhaustion only if
                            // exhaustion falls 1–29 days before filing. At exactly 30 days,
                            // AddDays(30) equals the filing date and is not greater, so nothing
                            // changes.
                            if (AllaskerKimeritese < BeadasDatuma && AllaskerKimeritese.AddDays(30) > BeadasDatuma)
                            {
                                ((TextBox)InputDateFolyositasDatum.GetTextBoxDB).Text = AllaskerKimeritese.AddDays(1).ToStr(true);
                            }
                        }

                }
                else if (new string[] { "2103", "2201" }.Contains(EllatasJogcim1.getEllFormaID()))
                {
                    parameterKeres = string.Format("SELECT TOP 1 OsszJov/Eggyuttlakok AS EgyFOJov FROM EllLftParameter WHERE KerelemID={0} ORDER BY EllLftParameterID DESC", azonosito(ID));
                    kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.SzamolLFT.insertParTable(con, ID);

                }
                if (parameterKeres.Length > 0)
                {
                    // Any failure of the lookup, including a division error in the SQL, is
                    // swallowed and leaves the income box as it was.
                    try
                    {
                        DataRow uj = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, parameterKeres);
                        // Math.Round on double also rounds half to even, so 2.5 shows as 2.
                        if (uj != null)
                        {
                            ((TextBox)EgyFoJovControlMegall.GetTextBoxDB).Text = (uj["EgyFOJov"] != DBNull.Value ? Math.Round(double.Parse(uj["EgyFOJov"].ToString())).ToString() : "");
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // Falls back to the income stored on the application when the parameter lookup
                // gave nothing or exactly "0".
                if (((TextBox)EgyFoJovControlMegall.GetTextBoxDB).Text.Length == 0 || ((TextBox)EgyFoJovControlMegall.GetTextBoxDB).Text.Equals("0"))
                {
                    if (row["EgyfoJov"] != DBNull.Value) ((TextBox)EgyFoJovControlMegall.GetTextBoxDB).Text = (double.Parse(row["EgyfoJov"].ToString()).ToString());
                }

                // Uses the ID selected in the master control, not the ID argument.
                loadPtl(con, MyMasterControl.getSelectedID());

                KgyPlus();
                ellatasValt(con);
                // IndexOf(...) >= 0 matches the text anywhere in the title, including at its
                // start.
                if (((TextBox)InputDateMegszunesDatuma.GetTextBoxDB).Text.Length == 0 && (EllatasJogcim1.getJogcimDropDown().SelectedItem != null &&
                    (EllatasJogcim1.getJogcimDropDown().SelectedItem.Text.IndexOf("Rendszeres") >= 0 || EllatasJogcim1.getJogcimDropDown().SelectedItem.Text.IndexOf("Egyéb gyakoriságú") >= 0)))
                {
                    // Runs only when no end date is shown and the selected title text contains
                    // "Rendszeres" or "Egyéb gyakoriságú". For form 2210 the end date that
                    // setLejarat produces is then copied into the control below, so the two calls
                    // must stay in this order.
                    setLejarat(con, true);
                    if (new string[] { "2210" }.Contains(EllatasJogcim1.getEllFormaID()))
                    {
                        KozgyogyControlMain.DateErv.Text = ((TextBox)InputDateMegszunesDatuma.GetTextBoxDB).Text;
                    }
                }
                if (new string[] { "2210", "2211" }.Contains(EllatasJogcim1.getEllFormaID()))
                {
                    // The amount text comes from the rounding step above; an empty box is passed
                    // as 0.
                    SaveEloirasAndPugy(con, (((TextBox)TextBoxDBKerelemosszeg).Text.Length > 0 ? (int.Parse(((TextBox)TextBoxDBKerelemosszeg).Text)) : 0));
                }
                else if (new string[] { "2116","2200" }.Contains(EllatasJogcim1.getEllFormaID()))
                {
                    // Requires more than 7 characters and keeps the first 7 plus ".01", so a
                    // "yyyy.MM.dd" start date becomes the first day of that month.
                    if (((TextBox)InputDateFolyositasDatum.GetTextBoxDB).Text.Length > 7)
                        SzamolFhtControlUpdate.insertParameterTable(con, TextBoxInPairsKerelem.TextId,  ((TextBox)InputDateFolyositasDatum.GetTextBoxDB).Text.Substring(0,7) + ".01",TextBoxInPairsUgyfelID.TextId);
                }





                // When a case handler is stored, it is shown and the representative search is
                // hidden and disabled.
                if (row["UgyintezoID"] != DBNull.Value)
                {
                    TextBoxInPairsUgyintezoID.loadDataNullable(row["UgyintezoID"].ToString());
                    BrowseControlKepviseloKeres.setVisibleControl(false);
                    BrowseControlKepviseloKeres.CurrentEnabled = false;
                }

            }
        }

        /// <summary>
        /// Returns a SQL fragment that starts with ";" for appending to another batch, or "" when
        /// there is no client or the form has no parameter table. Rows in the parameter table
        /// marked with Handle = client ID are the freshly written ones; every branch ends by
        /// clearing that marker.
        /// </summary>
        private string szamolParamsUpdate(bool edit, string elformaID)
        {
            string table = Kerelem.getParamsTable(elformaID);
            if (TextBoxInPairsUgyfelID.TextId.Length == 0 || table == null)
            {
                return "";
            }

            string id = "";
            // The linking column name differs by table: EllFelvetelID for RSzS-parameter forms,
            // FelvetelID otherwise.
            if (Kerelem.isRSzSParameter(elformaID))
            {
                id = "EllFelvetelID";
            }
            else
            {
                id = "FelvetelID";
            }
            string upd_temp = "UPDATE {0} SET HANDLE=NULL WHERE Handle={1};";

            if (edit)
            {
                // Edit: removes the older unmarked rows that share a key with the newly marked
                // rows, then releases the marker. For client 42 the tail is "UPDATE T SET
                // HANDLE=NULL WHERE Handle=42;".
                return string.Format(";DELETE FROM {0} WHERE Handle IS NULL AND KerelemID IN (SELECT {2} FROM {0} WHERE Handle={1});" + upd_temp, table, azonosito(TextBoxInPairsUgyfelID.TextId), id);
            }
            else
            {
                // Insert: links the marked rows to the client's highest FelvetelID in EllFelvetel
                // (null if none exists), then releases the marker.
                return string.Format(";UPDATE {0} SET {2}=kel FROM {0} LEFT OUTER JOIN (SELECT MAX(FelvetelID) AS kel FROM EllFelvetel WHERE UgyfelID={1} ) ofr ON {0}.Handle={1}  WHERE Handle={1};" + upd_temp, table, azonosito(TextBoxInPairsUgyfelID.TextId), id);
            }
        }

        /// <summary>
        /// Deletes all parameter rows still marked with the client's Handle. Returns true when
        /// there is nothing to do or the delete succeeds; returns false after showing the error
        /// message.
        /// </summary>
        private bool szamolParamsUndo(string elformaID)
        {
            string table = Kerelem.getParamsTable(elformaID);
            if (TextBoxInPairsUgyfelID.TextId.Length == 0 || table == null)
            {
                return true;
            }
            string undo = string.Format("DELETE FROM {0} WHERE Handle={1}", table, azonosito(TextBoxInPairsUgyfelID.TextId));
            try
            {
                Fuggvenyek.DBFuncs.execSql(undo, null);

            }
            catch (Exception ex)
            {
                MyMasterPage.getMessageControl().myInitPage(false, "A számolási paraméterek módosítása nem sikerült:<br/>" + ex.Message, "350", null);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a WHERE condition from the list filters. Each clause is appended with a leading "
        /// AND ", and the first five characters are cut at the end. For example, state "2" with
        /// intake "1" gives "J.Folyositas='E' AND Kiadmanyozasdatuma IS NULL". With no filter set
        /// the result is "".
        /// </summary>
        private string plusWhere()
        {
            string ret = "";

            if (DropDownListAllapotFeltetel.SelectedValue.Equals("1"))
            {
                ret += " AND (J.Folyositas='R' AND J.HaviRendszeresEgyeb=0) AND F.Megszunt=0 AND dbo.szunetel(F.Felvetelid,getdate())=0";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("2"))
            {
                ret += " AND J.Folyositas='E'";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("3"))
            {
                ret += " AND dbo.szunetel(F.Felvetelid,getdate())=1";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("4"))
            {
                ret += " AND F.Megszunt=1 AND J.Folyositas='R'";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("5"))
            {
                ret += " AND (J.Folyositas='R' AND J.HaviRendszeresEgyeb=1) AND F.Megszunt=0 AND dbo.szunetel(F.Felvetelid,getdate())=0";
            }
            if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("1"))
            {
                ret += " AND Kiadmanyozasdatuma IS NULL";
            }
            else if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("2"))
            {
                ret += " AND Kiadmanyozasdatuma IS NOT NULL AND HatJogero IS NULL";
            }
            else if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("3"))
            {
                ret += " AND HatJogero IS NOT NULL";
            }
            else if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("4"))
            {
                ret += " AND F.Megszunt=1 AND (J.Folyositas='R' OR J.Folyositas='G') AND Megsz_HatJogero IS NULL";
            }
            if (GraphicalCheckBoxAktivak.Checked)
            {
                // Active means: for regular or 'G' payments, today lies between 1 January of the
                // intake year and the end date; for one-off 'E' payments, up to 30 days after the
                // end date; or the case has not ended. A missing end date is replaced by a
                // far-future literal. The clause also restricts results to the current DB type.
                ret += string.Format(" AND ( ((J.Folyositas='R' OR J.Folyositas = 'G') AND GetDate() BETWEEN dbo.FirstDayOfYear(F.FelvetelDatuma) AND DATEADD(day,0,ISNULL(F.MegszunesDatuma,'8999.11.30'))) OR (J.Folyositas='E' AND GetDate() BETWEEN dbo.FirstDayOfYear(F.FelvetelDatuma) AND DATEADD(day,30,ISNULL(F.MegszunesDatuma,'8999.11.30'))) OR F.Megszunt=0) AND (J.DBTipus = {0} )", MyMasterPage.getDBTipus());
            }
            if (ModulID == "13" && ((TextBox)TextBoxInPairsKepviseloKeres).Text.Length > 0 && TextBoxInPairsKepviseloKeres.TextId.Length > 0)
            {
                ret += string.Format(" AND U.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfel WHERE KepviseloID={0})", azonosito(TextBoxInPairsKepviseloKeres.TextId));
            }
            if (((TextBox)TextBoxInPairsUgyfelKeres).Text.Length > 0 && TextBoxInPairsUgyfelKeres.TextId.Length > 0)
            {
                ret += string.Format(" AND U.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfel WHERE UgyfelID={0})", azonosito(TextBoxInPairsUgyfelKeres.TextId));
            }
            // The case-handler restriction is applied only when the checkbox is set and a handler
            // ID other than 0 is known.
            if (GraphicalCheckBoxOnlyread.Checked && MyMasterPage.UgyintezoID != 0)
            {
                ret += string.Format(" AND UgyintezoID={0}", MyMasterPage.UgyintezoID);
            }
            // Return-receipt filters pick mailings sent more than 15 days ago with no receipt
            // date; any other value adds nothing.
            switch (DropDownListTertiv.SelectedValue)
            {
                case "1":
                    ret += string.Format(" AND KikuldDatuma < DATEADD(day,-15,SYSDATETIME()) AND AtvetelDatuma IS NULL");
                    break;
                case "2":
                    ret += string.Format(" AND Kikuld2Datuma < DATEADD(day,-15,SYSDATETIME()) AND AtvetelDatuma IS NULL");
                    break;
                case "3":
                    ret += string.Format(" AND F.Felvetelid IN (SELECT EllFelulvizsgalat.Felvetelid FROM EllFelulvizsgalat WHERE EllFelulvizsgalat.KikuldDatuma < DATEADD(day,-15,SYSDATETIME()) AND EllFelulvizsgalat.AtvetelDatuma IS NULL)");
                    break;
            }

            return (ret.Length > 5 ? ret.Substring(5) : ret);
        }
        /// <summary>
        /// Proposes the cared-for person's relationship by reading their RokoniAgID as a member of
        /// the client's household.
        /// </summary>
        private void setApoltRokoniAg(SqlConnection con, string Apolt_ID, string UgyfelID)
        {
            if (String.IsNullOrEmpty(Apolt_ID) || String.IsNullOrEmpty(UgyfelID))
            {
                //Ha választottak apoltat akkor javasoljuk róla az adatot
                return;
            }

            // A client with no household yields -300 through ISNULL, so only member rows with that
            // household value can match.
            string sql = string.Format(
                    "SELECT RokoniAgID FROM SzeTag WHERE TagID={0} AND HaztartasID IN (SELECT ISNULL(HaztartasID,-300) FROM SzeTag WHERE TagID={1})",
                    azonosito(Apolt_ID),
                    azonosito(UgyfelID)
                );

            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, MyMasterPage.TextAdmin);

            // The dropdown changes only when a row is found and its RokoniAgID is not empty.
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["RokoniAgID"].ToString().Length > 0)
                {
                    InputDropDownRokoniAgID.Value = dt.Rows[0]["RokoniAgID"].ToString();
                }
            }
        }

        /// <summary>
        /// Shows or hides sections and representative fields for the currently selected benefit
        /// form and stores that form ID in the session.
        /// </summary>
        private void ifEllformaChange()
        {

            string elformaID = EllatasJogcim1.getEllFormaID();


            bool apolt = elformaID.Equals(EllformaConst.IDS_AP_P);
            setDivApoltVisible(apolt);

            FelulvizsgFrameBase.Modszertan = apolt;

            bool GondozFlag = (
                elformaID.Equals(EllformaConst.IDS_GYOD_P)
                );

            setDivGondozVisible(GondozFlag);
            // The multi-child caregiver section needs the caregiver form and a title containing
            // "több gyerek esetén".
            setDivGondozTobbVisible((GondozFlag && !(EllatasJogcim1.getJogcim().IndexOf("több gyerek esetén") < 0)));

            // This assignment replaces the one made from apolt above, so after the method the flag
            // follows GondozFlag alone.
            FelulvizsgFrameBase.Modszertan = (GondozFlag);

            bool kgy = isKozGyogy();
            setDivKgyVisible(kgy);

            // Form 1103 switches the representative fields from representative/legal
            // representative to represented person/repayer; all of them are shown only in module
            // "13".
            bool vkoz = elformaID.Equals("1103");
            LabelKepviseloID.Visible = TextBoxInPairsKepviseloID.Visible = (ModulID == "13" && !vkoz);
            LabelJogiKepviseloID.Visible = TextBoxInPairsJogiKepviseloID.Visible = (ModulID == "13" && !vkoz);
            BrowseControlKepviseloIDBrowse.Visible = BrowseControlJogiKepviseloIDBrowse.Visible = (ModulID == "13" && !vkoz);
            LabelKepviseltID.Visible = TextBoxInPairsKepviseltID.Visible = BrowseControlKepviseltIDBrowse.Visible = (ModulID == "13" && vkoz);
            LabelVisszafizetoID.Visible = TextBoxInPairsVisszafizetoID.Visible = BrowseControlVisszafizetoIDBrowse.Visible = (ModulID == "13" && vkoz);
            Session[SESSION_TAMOGATASOK_ELLFORMA] = EllatasJogcim1.getEllFormaID();
            // For 1103 the client is copied in as representative, the legal-representative
            // validator is moved to "ValidNone" and the represented-person validator to
            // "InsAlapDataGyer". The else branch reverses the validator groups.
            if (vkoz)
            {
                TextBoxInPairsJogiKepviseloID.resetData();
                RequiredFieldValidatorJogiKepviseloID.ValidationGroup = "ValidNone";
                TextBoxInPairsKepviseloID.TextId = TextBoxInPairsUgyfelID.TextId;
                ((TextBox)TextBoxInPairsKepviseloID).Text = ((TextBox)TextBoxInPairsUgyfelID).Text;
                RequiredFieldValidatorKepviseltID.ValidationGroup = "InsAlapDataGyer";
                LabelUgyfelID.Text = "Ellátásban részesülő / Képviselő";
            }
            else
            {
                TextBoxInPairsKepviseltID.resetData();
                RequiredFieldValidatorKepviseltID.ValidationGroup = "ValidNone";
                LabelUgyfelID.Text = "Ellátásban részesülő";
            }
        }

        /// <summary>
        /// Writes the opening div tag for the cared-for section; the markup after the literal is
        /// hidden with display:none when par is false, which is also the default.
        /// </summary>
        private void setDivApoltVisible(bool par = false)
        {
            if (par)
            {
                LiteralApoltBegin.Text = "<div>";
            }
            else
            {
                LiteralApoltBegin.Text = "<div style='display:none;'>";
            }
        }
        private void setDivGondozVisible(bool par = false)
        {
            if (par)
            {
                LiteralGondozBegin.Text = "<div>";
            }
            else
            {
                LiteralGondozBegin.Text = "<div style='display:none;'>";
            }
        }
        private void setDivGondozTobbVisible(bool par = false)
        {
            if (par)
            {
                LiteralGondozTobbBegin.Text = "<div>";
            }
            else
            {
                LiteralGondozTobbBegin.Text = "<div style='display:none;'>";
            }
        }
        private void setDivKgyVisible(bool par = false)
        {
            if (par)
            {
                LiteralKgyBegin.Text = "<div>";
            }
            else
            {
                LiteralKgyBegin.Text = "<div style='display:none;'>";
            }
        }

        /// <summary>
        /// The exhaustion date is shown only for form 2116; when hidden its text is cleared so no
        /// stale value remains.
        /// </summary>
        private void setFHTVisible()
        {
            InputDateAllaskerKimeritese.Visible = (new string[] { "2116" }.Contains(EllatasJogcim1.getEllFormaID()));
            if (!InputDateAllaskerKimeritese.Visible)
            {
                InputDateAllaskerKimeritese.Text = "";
            }
        }

        /// <summary>
        /// Parses with invariant culture, allowing surrounding whitespace and a leading sign, so "
        /// +42 " becomes "42". The result has only digits and an optional minus. Non-numeric text
        /// throws FormatException, values beyond the long range throw OverflowException, and null
        /// throws ArgumentNullException.
        /// </summary>
        private static string azonosito(string id)
        {
            return long.Parse(id, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        private bool isKozGyogy()
        {
            return EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_KGY_T);
        }

        /// <summary>
        /// Shows the button for forms 2210, 1101, 1201, 2103 and 2201 and hides it for any other
        /// form ID.
        /// </summary>
        public static void ifAutomatikusMegszuntetes(string ellformaid, ImageButton Button)
        {
            bool visible = ellformaid.Equals("2210") || ellformaid.Equals("1101") || ellformaid.Equals("1201") || ellformaid.Equals("2103") || ellformaid.Equals("2201");
            Button.Visible = visible;
        }
    }
}
