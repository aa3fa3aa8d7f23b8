/*
 * Fills the request page's dropdowns from the database and from fixed lists, and after each load
 * decides which controls are shown and what family and household details appear for the selected
 * client. datasourceCharge runs SQL lookups through DBFuncs, loads the results into list controls,
 * and stores a default currency id in Store when the module has none yet. Page_LoadComplete runs
 * after Load and the postback event handlers. It locks the form when Rontott is set, builds the
 * young-children table for form "2200", enables the delete button from DBParams, shows the tax
 * number field for certain forms, and renders the family and household tables. It then calls the
 * layout helpers, ending with SetSzamlaszamVisible and SetJovSzamolas. SqlNumber and SqlText
 * prepare values that are spliced into the SQL strings, and the remaining helpers split or join
 * the bank account number, look up income-band amounts and set tooltips on grid status images.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using static kozszolgalati.Fuggvenyek;
using static Fuggvenyek.StringFunctions;
using BelneDex;
using System.Globalization;
using System.Web.UI.WebControls;
using System.Web;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.Classes;
using System.Drawing.Imaging;
using System.Net.Mail;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Mail;
using System.Data.OleDb;
using System.Data;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Kerelem : System.Web.UI.Page
    {
        //Lekérdezzük az adatbáziánkat
        private void datasourceCharge(SqlConnection con, string ellforma)
        {
            //Sets which DataTable would fill the combobox

            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT DISTINCT T.MEGNEVEZES AS RokoniAg,T.ID as RokoniAgID
                          FROM [SzeRokoniAg] T 
                          WHERE T.MEGNEVEZES NOT LIKE 'Egyedülálló'"));
            // Both income controls get the same relationship list from one query, and the entry
            // named 'Egyedülálló' is excluded, so it can never be picked in either control.
            Control_Functions.fillControl(new ListControl[] { SzamolFhtControlUpdate.DropDownRokoniAgID.GetControl, EgyFoJovControlKerel.DropDownRokoniAgID.GetControl }, dt);

            // Only the eleven relationship names listed in the IN clause are loaded, and a row
            // matches only if its Megnevezes equals one of them under the database collation.
            DataTable dt2 = DBFuncs.getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT Megnevezes,ID FROM SzeRokoniAg   WHERE MEGNEVEZES IN ('szülő', 'örökbefogadó szülő', 'mostohaszülő', 'nevelőszülő', 'gyermek', 'örökbefogadott gyermek', 'mostoha gyermek', 'nevelt gyermek', 'unoka', 'házastárs/élettárs', 'egyéb')"));
            InputDropDownRokoniAgID.loadFromDataTable(dt2);

            // One result table feeds all three relationship dropdowns, so they offer identical,
            // alphabetically ordered choices, limited to rows whose PTellKodIDGYOD is set.
            DataTable dataTable2 = DBFuncs.getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT Megnevezes,ID FROM SzeRokoniAg WHERE PTellKodIDGYOD IS NOT NULL ORDER BY Megnevezes"));

            InputDropDownRokoniAg1ID.loadFromDataTable(dataTable2);
            InputDropDownRokoniAg2ID.loadFromDataTable(dataTable2);
            InputDropDownRokoniAg3ID.loadFromDataTable(dataTable2);

            // Active legal persons are kept when the name contains any of the listed fragments,
            // because the LIKE conditions are OR-ed together.
            DataTable dataTable3 = DBFuncs.getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT Nev, JogiSzemelyID  FROM JogiSzemely WHERE Aktiv = 1 AND  (Nev LIKE '%gim%' OR Nev LIKE '%ölcs%' OR Nev LIKE '%isk%' OR Nev LIKE '%vod%' OR Nev LIKE '%alapít%' OR Nev LIKE '%gond%'OR Nev LIKE '%gyer%' OR Nev LIKE '%csal%' OR Nev LIKE '%házi%' OR Nev LIKE '%okta%' OR Nev LIKE '%egyet%' OR Nev LIKE '%egyet%' OR Nev LIKE '%főisk%' OR Nev LIKE '%szakköz%' OR Nev LIKE '%szakmun%'  OR Nev LIKE '%szak%' OR Nev LIKE '%tech%' OR Nev LIKE '%tek%')"));
            DropDownListDBIskola.loadFromDataTable(dataTable3);



            // ellforma is expected as a comma-prefixed list of ids, for example ",12,15". Length >
            // 1 skips both an empty string and a lone comma. TrimStart then turns the example into
            // the filter " AND EllFormaID IN (12,15)". A null ellforma would throw here.
            String ellFormaFilter = String.Empty;
            if (ellforma.Length > 1)
            {
                ellFormaFilter = String.Format(" AND EllFormaID IN ({0})", ellforma.TrimStart(','));
            }

            // When ModulID is 15, the {0}=15 test is true for every row, so forms of all modules
            // are listed. Rows with DBTipus 2 appear for every database type, while other rows
            // appear only when they match adatbazis_tipusa.
            string sqlQuery = String.Format(@"
                    SELECT F.EllFormaTeljesNev,F.EllFormaID 
                    FROM EllForma F 
                    WHERE (F.ModulID={0} OR {0}=15) AND F.Aktiv=1 AND (DBTipus = 2 OR DBTipus={1}){2} ORDER BY F.EllFormaTeljesNev", ModulID, adatbazis_tipusa, ellFormaFilter);

            DataTable dt3 = DBFuncs.getValueFromSqlCon<DataTable>(con, sqlQuery);
            Control_Functions.fillControl(new ListControl[] { EllatasJogcim1.DropDownEllforma }, dt3, null, false);

            //Penznem feltoltese
            String query = "SELECT TOP 1 penznemid FROM penznem WHERE [default]=1";
            // The default currency is looked up only when Store has nothing for this module id. In
            // that case the first penznem row flagged [default]=1 is saved under the module id, so
            // later loads skip the query.
            string penznem = Store.getPenznem<String>(this.Page, null, MyMasterPage.getModulID().ToString());
            if (String.IsNullOrEmpty(penznem))
            {
                int penznemid = DBFuncs.getValueFromSqlCon<int>(con, query, null, "penznemid", false);
                Store.storePenznem(this.Page, null, MyMasterPage.getModulID().ToString(), penznemid.ToString());
            }

            // The procedure-start dropdown is made visible on every call, and its two options are
            // fixed in code rather than read from the database.
            InputDropDownEljMegindMod.Visible = true;

            if (MyMasterPage.getModulID().ToString() == "13")
            {
                InputDropDownEljMegindMod.Visible = true;
            }
            InputDropDownEljMegindMod.loadFromArray(new String[,]
            {
                {"Hivatalból","1"},
                {"Kérelemre","0" },
            });

            InputDropDownKiegPenzEllat.loadFromArray(new String[,]
            {
                {"Igen","1"},
                {"Nem","0"},
            });

            // Only module 13 switches the payment-type dropdown on here, and other modules keep
            // whatever visibility the markup or other code gave it.
            if (MyMasterPage.getModulID().ToString() == "13")
            {
                InputDropDownKifizetesTipusa.Visible = true;
            }

            // SetSzamlaszamVisible treats SelectedIndex 1 as bank transfer, so the order of these
            // options and any leading entry added by the extra arguments must stay in step with
            // that check.
            InputDropDownKifizetesTipusa.loadFromArray(new String[,]
            {
                {"Banki átutalás","0"},
                {"Készpénz - helyben pénztárból","1"},
                {"Készpénz - postai utalás","2"}

            }, true, "");

            InputDropDownIgenyloMagaJogosult.loadFromArray(new String[,]
            {
                 {"Igen","1"},
                 {"Nem","0"}
            });
            InputDropDownIgenyloGyam.loadFromArray(new String[,]
            {
                {"Igen","1"},
                {"Nem","0"}
            });
        }

        /// <summary>
        /// Runs late in the page lifecycle, so it sees values already changed by postback handlers.
        /// Each block rebuilds visibility and label text from the current control values instead of
        /// relying on the previous request.
        /// </summary>
        protected void Page_LoadComplete(Object sender, EventArgs e)
        {
            // Delete is hidden first, so it reappears only when the DBParams check further down
            // enables it outside browse state.
            MyMasterControl.setVisibleDelete(false);



            if (Rontott)//IT: akkor rotott es be kell allitani valamit
            {
                // The panels are handed to RontottAllpot with true, and the edit and post buttons
                // plus both calculation triggers are hidden as well.
                Panel[] panels = new Panel[] { PanelReszletesAdatMegjelenito, PanelAdatok, PanelButtonPlus };
                Fuggvenyek.RontottAllpot(panels, true);

                MyMasterControl.setVisibleEdit(false);
                MyMasterControl.setVisiblePost(false);

                BrowseControlSzamolLFTBrowse.Visible = false;
                EgyFoJovControlKerel.SzamolVisible = false;
            }

            // The calculation browse divs follow their controls' Kotelezo flag and are shown only
            // when it equals 1.
            DivControlSzamolFHTBrowse.Visible = SzamolFhtControlUpdate.Kotelezo == 1;
            DivControlSzamolLFTBrowse.Visible = InputTextOsszeg.Kotelezo == 1;

            String ellFormaID = EllatasJogcim1.getEllFormaID();
            String FiatalGyermekek = LabelFiatalGyermekek.Text;
            String UgyfelID = TextBoxInPairsUgyfelID.TextId;

            // The young-children table is built only for form "2200", with a client selected, and
            // while the label text is still empty. Every other case, including a label that
            // already holds text, goes to the else branch, which hides the checkbox and label and
            // clears the text.
            if (ellFormaID.Equals("2200") && (FiatalGyermekek.Equals("")) && !(UgyfelID.Equals("")))
            {
                CheckBoxFiatalGyermek.Visible = true;
                LabelFiatalGyermekek.Visible = true;

                using (SqlConnection con = new SqlConnection(ConnS_Func_Ret()))
                {
                    // The checkbox is reset before the lookup, so it ends up checked only if a
                    // child under 14 is found on this pass.
                    CheckBoxFiatalGyermek.Checked = false;
                    if (con.State != ConnectionState.Open)
                    {
                        con.Open();
                    }

                    // Selects the members who live together with the client in the family the
                    // client belonged to on the submission date, excluding the client. A NULL
                    // TagsagVege counts as 2099.12.31, so open-ended memberships match. TOP 1
                    // ORDER BY ID picks the lowest-ID membership row when several qualify.
                    string sqlQuery = String.Format(@"SELECT DISTINCT su.UgyfelNev, su.SzulIdo
                                                    FROM dbo.SzeCsaladTag sct 
                                                    INNER JOIN dbo.SzeUgyfel su ON sct.UgyfelID = su.UgyfelID
                                                    WHERE sct.CsaladID = (SELECT TOP 1 CsaladID From SzeCsaladTag sct2 WHERE sct2.UgyfelID = {0} AND 
                                                    sct2.CsaladdalEgyuttEl = 1 AND ISNULL(sct2.TagsagVege,'2099.12.31') > GETDATE() AND sct2.TagsagKezdete <= '{1}' AND ISNULL(sct2.TagsagVege,'2099.12.31') >= '{1}' ORDER BY ID ASC)
                                                    AND sct.CsaladdalEgyuttEl = 1 AND ISNULL(sct.TagsagVege,'2099.12.31') > GETDATE() AND sct.TagsagKezdete <= '{1}' AND ISNULL(sct.TagsagVege,'2099.12.31') >= '{1}' AND su.UgyfelID <> {0}",
                        SqlNumber(UgyfelID), SqlText(InputDateBeadasDatuma.Text));

                    // If no result collection comes back, drcUgyfel.Count throws
                    // NullReferenceException, and the matching catch below leaves the label empty.
                    DataRowCollection drcUgyfel = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlQuery, null, null, true);

                    try
                    {
                        if (drcUgyfel.Count > 0)
                        {
                            // The header row is written first, and if no member passes the age
                            // test, the check below removes this header-only table again.
                            LabelFiatalGyermekek.Text = "<table class=\"fiatal\" style=\"border: 1px solid black\"><tr><th>Név</th><th>Születési idő</th></tr>";
                            foreach (DataRow dr in drcUgyfel)
                            {
                                // Age is measured as the days from birth to the submission date
                                // divided by 365. For example, 5100 days gives 13.97, so the
                                // member is listed, while 5110 days gives exactly 14.0, so the
                                // member is not.
                                if ((DateTime.Parse(InputDateBeadasDatuma.Text).Subtract((DateTime)dr["SzulIdo"]).TotalDays) / 365 < 14)
                                {
                                    CheckBoxFiatalGyermek.Checked = true;
                                    string szulid = dr["SzulIdo"].ToString();
                                    // The name is HTML-encoded because the label renders its text
                                    // as raw markup. The birth date is converted to text and
                                    // parsed back with the current culture before being formatted
                                    // as yyyy.MM.dd.
                                    LabelFiatalGyermekek.Text += "<tr><td>" + HttpUtility.HtmlEncode(dr["UgyfelNev"].ToString()) + "</td><td>" + DateTime.Parse(szulid).ToString("yyyy.MM.dd.") + "</td></tr>";
                                }
                            }
                            LabelFiatalGyermekek.Text += "</table>";
                        }
                        if (!(CheckBoxFiatalGyermek.Checked))
                        {
                            LabelFiatalGyermekek.Text = String.Empty;
                        }
                    }
                    catch (NullReferenceException nre)
                    {
                        // Any failure, such as an unparsable submission date, clears the table.
                        // The checkbox keeps whatever state it had reached before the exception.
                        LabelFiatalGyermekek.Text = String.Empty;
                    }
                    catch (IndexOutOfRangeException ex)
                    {
                        LabelFiatalGyermekek.Text = String.Empty;
                    }
                    catch (Exception ex)
                    {
                        LabelFiatalGyermekek.Text = String.Empty;
                    }
                }
            }
            else
            {
                CheckBoxFiatalGyermek.Visible = false;
                LabelFiatalGyermekek.Visible = false;
                LabelFiatalGyermekek.Text = String.Empty;
            }

            // Delete is offered only outside browse state, and only when the DeleteButton
            // parameter's ParamFloat converts to the exact string "1". Enabling it also switches
            // off the post confirmation extender.
            if (MyMasterControl.getState() != UserControls.MasterControl.STATE_BROWSE)
            {
                using (SqlConnection con = new SqlConnection(ConnS_Func_Ret()))
                {
                    if (con.State != ConnectionState.Open)
                    {
                        con.Open();
                    }
                    String query = String.Format("SELECT ParamFloat FROM DBParams DBP WHERE DBP.ParamName LIKE 'DeleteButton'");
                    DataRowCollection drc = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, query, null, null, true);
                    if (drc != null) if (drc[0]["ParamFloat"].ToString().Equals("1")) { MyMasterControl.setVisibleDelete(true); MyMasterControl.PostConfirmButtonExtenderState = false; }
                }
            }

            // The tax number is required when DBTipus is 1, a client is selected, and the form id
            // is one of the two constants or still empty.
            if ((MyMasterPage.getDBTipus().Equals(1) &&
               (new String[] { EllformaConst.IDS_GYOD_P, EllformaConst.IDS_AP_P, String.Empty}.Contains(EllatasJogcim1.getEllFormaID())
               && !(TextBoxInPairsUgyfelID.TextId.Equals("")))))
            {
                // The label is shown in red, and the field's validator and callout are enabled, so
                // the page cannot pass validation with an empty tax number.
                LabelAdoszam.Style.Add("color", "red");
                LabelAdoszam.Visible
                    = TextBoxDBAdoszam.Visible
                    = RequiredFieldValidatorAdoszam.Enabled
                    = ValidatorCalloutExtenderAdoszam.Enabled = true;

                using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret()))
                {
                    if (!conn.State.Equals(ConnectionState.Open))
                        conn.Open();

                    // ISNULL turns a missing tax number into an empty string. Because the text box
                    // is reassigned on every load that meets the condition, the stored value
                    // replaces any text typed since the last load.
                    String sqlQuery = String.Format(@"SELECT TOP 1 ISNULL(Adoszam,'') AS Adoszam FROM SzeUgyfel WHERE UgyfelID = {0};", SqlNumber(TextBoxInPairsUgyfelID.TextId));
                    TextBoxDBAdoszam.Text = DBFuncs.getValueFromSql<String>(sqlQuery, null, "Adoszam", false, null, 300000).ToString();

                }
            }
            else
            {
                LabelAdoszam.Style.Remove("color");
                LabelAdoszam.Visible
                    = TextBoxDBAdoszam.Visible
                    = RequiredFieldValidatorAdoszam.Enabled
                    = ValidatorCalloutExtenderAdoszam.Enabled = false;
            }

            // The family and household tables are rebuilt for any selected client, independent of
            // the form type checked earlier.
            if (UgyfelID != null && !(UgyfelID.Equals("")))
            {
                using (SqlConnection con = new SqlConnection(ConnS_Func_Ret()))
                {
                    if (con.State != ConnectionState.Open)
                    {
                        con.Open();
                    }

                    // Same family query as above, but it includes the client and keeps only active
                    // clients, so a count of 1 means the client is alone in the family.
                    string szal1sqlQuery = String.Format(@"SELECT DISTINCT su.UgyfelNev, su.SzulIdo
                                                    FROM dbo.SzeCsaladTag sct 
                                                    INNER JOIN dbo.SzeUgyfel su ON sct.UgyfelID = su.UgyfelID
                                                    WHERE su.Aktiv = 1 AND  sct.CsaladID = (SELECT TOP 1 CsaladID From SzeCsaladTag sct2 WHERE sct2.UgyfelID = {0} AND 
                                                    sct2.CsaladdalEgyuttEl = 1 AND ISNULL(sct2.TagsagVege,'2099.12.31') > GETDATE() AND sct2.TagsagKezdete <= '{1}' AND ISNULL(sct2.TagsagVege,'2099.12.31') >= '{1}' ORDER BY ID ASC)
                                                    AND sct.CsaladdalEgyuttEl = 1 AND ISNULL(sct.TagsagVege,'2099.12.31') > GETDATE() AND sct.TagsagKezdete <= '{1}' AND ISNULL(sct.TagsagVege,'2099.12.31') >= '{1}'",
                        SqlNumber(UgyfelID), SqlText(InputDateBeadasDatuma.Text));
                    DataRowCollection drcUgyfel1 = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, szal1sqlQuery, null, null, true);

                    // Household members are the active SzeTag rows sharing the HaztartasID of one
                    // active SzeTag row of the client.
                    string hsz1sqlQuery = String.Format(@"SELECT DISTINCT su.UgyfelNev, su.SzulIdo
                                                    FROM dbo.SzeTag sct 
                                                    INNER JOIN dbo.SzeUgyfel su ON sct.TagID = su.UgyfelID
                                                    WHERE su.Aktiv = 1 AND  sct.HaztartasID = (SELECT TOP 1 HaztartasID From SzeTag sct2 WHERE sct2.TagID = {0} AND 
                                                    sct2.Aktiv = 1 ORDER BY sct2.TagID ASC)
                                                    AND sct.Aktiv = 1",
                        SqlNumber(UgyfelID));
                    DataRowCollection drcUgyfel2 = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, hsz1sqlQuery, null, null, true);
                    try
                    {
                        if (drcUgyfel1 != null)
                        {
                            // A family count of 1 hides the label. A count above 1 selects
                            // Jogallas index 1 and lists the members. A count of 0 selects index 2
                            // and shows a green message that the client has no family.
                            if (drcUgyfel1.Count == 1)
                            {
                                LabelCsaladAdatai.Visible = false;
                            }
                            else if (drcUgyfel1.Count > 1)
                            {
                                InputDropDownJogallas.SelectedIndex = 1;
                                LabelCsaladAdatai.Visible = true;
                                LabelCsaladAdatai.Text = "<table class=\"fiatal\" style=\"border: 1px solid black\"><tr><th>Név</th><th>Születési idő</th></tr>";
                                foreach (DataRow dr in drcUgyfel1)
                                {
                                    string szulid = dr["SzulIdo"].ToString();
                                    LabelCsaladAdatai.Text += "<tr><td>" + HttpUtility.HtmlEncode(dr["UgyfelNev"].ToString()) + "</td><td>" + DateTime.Parse(szulid).ToString("yyyy.MM.dd.") + "</td></tr>";
                                }
                                LabelCsaladAdatai.Text += "</table><br><span style=\"color: green;font-weight: bold;\">Család tagjai</span>";
                            }
                            // Ha a család nincs
                            else
                            {
                                InputDropDownJogallas.SelectedIndex = 2;
                                LabelCsaladAdatai.Visible = true;
                                LabelCsaladAdatai.Text = "<span style=\"color: green;font-weight: bold;\">Az Ügyfél nincs családba sorolva!</span><br>";
                                LabelCsaladAdatai.ToolTip = string.Empty;
                            }
                        }
                        // Ha a család nincs
                        else
                        {
                            // With no result collection, the red message and index 2 are applied
                            // only if Jogallas is not already at index 1, so an earlier family
                            // selection is kept.
                            if (!(InputDropDownJogallas.SelectedIndex.Equals(1)))
                            {
                                InputDropDownJogallas.SelectedIndex = 2;
                                LabelCsaladAdatai.Visible = true;
                                LabelCsaladAdatai.Text = "<span style=\"color: red;font-weight: bold;\">Az Ügyfél nincs családba sorolva!</span><br>";
                            }
                        }

                        if (drcUgyfel2 != null)
                        {
                            if (drcUgyfel2.Count == 1)
                            {
                                LabelHaztartasAdatai.Visible = false;
                            }
                            else if (drcUgyfel2.Count > 1)
                            {
                                // In module 13 the household table is still built but stays
                                // hidden.
                                if (MyMasterPage.getModulID() == 13)
                                {
                                    LabelHaztartasAdatai.Visible = false;
                                }
                                else
                                {
                                    LabelHaztartasAdatai.Visible = true;
                                }
                                LabelHaztartasAdatai.Text = "<table class=\"fiatal\" style=\"border: 1px solid black\"><tr><th>Név</th><th>Születési idő</th></tr>";
                                foreach (DataRow dr in drcUgyfel2)
                                {
                                    string szulid = dr["SzulIdo"].ToString();
                                    LabelHaztartasAdatai.Text += "<tr><td>" + HttpUtility.HtmlEncode(dr["UgyfelNev"].ToString()) + "</td><td>" + DateTime.Parse(szulid).ToString("yyyy.MM.dd.") + "</td></tr>";
                                }
                                LabelHaztartasAdatai.Text += "</table><br><span style=\"color: green;font-weight: bold;\">Háztartás tagjai</span>";
                            }
                            // Ha a háztartás nincs
                            else
                            {
                                // An empty household result gets the same red message as a missing
                                // result, and in module 13 both stay hidden.
                                if (MyMasterPage.getModulID() == 13)
                                {
                                    LabelHaztartasAdatai.Visible = false;
                                }
                                else
                                {
                                    LabelHaztartasAdatai.Visible = true;
                                }
                                LabelHaztartasAdatai.Text = "<span style=\"color: red;font-weight: bold;\">Az Ügyfél nincs háztartásba sorolva!</span><br>";
                                LabelHaztartasAdatai.ToolTip = string.Empty;
                            }
                        }
                        // Ha a háztartás nincs
                        else
                        {
                            if (MyMasterPage.getModulID() == 13)
                            {
                                LabelHaztartasAdatai.Visible = false;
                            }
                            else
                            {
                                LabelHaztartasAdatai.Visible = true;
                            }
                            LabelHaztartasAdatai.Text = "<span style=\"color: red;font-weight: bold;\">Az Ügyfél nincs háztartásba sorolva!</span><br>";
                            LabelHaztartasAdatai.ToolTip = string.Empty;
                        }

                    }
                    catch (NullReferenceException nre)
                    {

                    }
                    catch (IndexOutOfRangeException ex)
                    {

                    }
                    catch (Exception ex)
                    {

                    }
                }
            }

            // Clears the family text when no client is selected, because the block above runs only
            // when a client is selected.
            LabelCsalAdataiDel(UgyfelID);

            // These helpers run on every LoadComplete after the data-driven changes above.
            // SetSzamlaszamVisible and SetJovSzamolas come last, so they see the final payment
            // type and state.
            changeLayout();
            changeEllatas();

            CheckIgenyloJogosult();
            CheckIgyenyloGyam();

            SetSzamlaszamVisible();

            SetJovSzamolas();
        }

        /// <summary>
        /// Returns the trimmed input only if it parses as a plain decimal with an optional sign and
        /// a dot, using the invariant culture. Otherwise it returns the literal NULL. For example,
        /// " 42 " gives "42" and "-3.5" gives "-3.5", while "1,5", "1e3", "" and null all give
        /// "NULL". Under default ANSI null handling, a comparison or BETWEEN against NULL then
        /// matches no rows.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (value != null && decimal.TryParse(value.Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
            {
                return value.Trim();
            }
            return "NULL";
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so a'b
        /// becomes a''b. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? String.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Disables the per-person income button when the session holds a non-empty KerelemID and
        /// the status dropdown value is anything but "F".
        /// </summary>
        private void SetJovSzamolas()
        {
            if (Session["KerelemID"] != null)
            {
                var kerelemID = Session["KerelemID"].ToString();

                if (kerelemID != "" && DropDownListAllapot.SelectedValue != "F")
                {
                    EgyFoJovControlKerel.setEgyFoJovButtonEnable(false);
                }
            }
        }

        /// <summary>
        /// The three account parts, their label (in red) and the required markers are shown only in
        /// module 13 with bank transfer at SelectedIndex 1. Every other case hides them and resets
        /// the label colour to black.
        /// </summary>
        private void SetSzamlaszamVisible()
        {
            if (MyMasterPage.getModulID().ToString() == "13")
            {
                if (InputDropDownKifizetesTipusa.SelectedIndex == 1)//Banki ÁT
                {
                    TextBoxDBSzla1.Visible = true;
                    TextBoxDBSzla2.Visible = true;
                    TextBoxDBSzla3.Visible = true;

                    LabelSzamlaszam.Visible = true;
                    LabelSzamlaszam.ForeColor = System.Drawing.Color.Red;
                    SzamlaszamKot1.Visible = true;
                    SzamlaszamKot2.Visible = true;
                }
                else
                {
                    TextBoxDBSzla1.Visible = false;
                    TextBoxDBSzla2.Visible = false;
                    TextBoxDBSzla3.Visible = false;

                    LabelSzamlaszam.Visible = false;
                    LabelSzamlaszam.ForeColor = System.Drawing.Color.Black;
                    SzamlaszamKot1.Visible = false;
                    SzamlaszamKot2.Visible = false;
                }
            }
            else
            {
                TextBoxDBSzla1.Visible = false;
                TextBoxDBSzla2.Visible = false;
                TextBoxDBSzla3.Visible = false;

                LabelSzamlaszam.Visible = false;
                LabelSzamlaszam.ForeColor = System.Drawing.Color.Black;
                SzamlaszamKot1.Visible = false;
                SzamlaszamKot2.Visible = false;
            }
        }

        /// <summary>
        /// Only clears the text and leaves the label's visibility as it was.
        /// </summary>
        private void LabelCsalAdataiDel(string ugyfelid)
        {
            if (ugyfelid == null || ugyfelid == "")
            {
                LabelCsaladAdatai.Text = "";
            }
        }

        /// <summary>
        /// Looks up the amount for the income band that contains the per-person income, but only
        /// when the form's SzamolasTip setting equals the Fogy value.
        /// </summary>
        private void ButtonSaveEgyFoJov_Click(SqlConnection conn)
        {
            if (MyMasterPage.getDBTipus().Equals(0))//Csak okmanyirod db tipusnal
            {
                try
                {
                    int ellforma;

                    // An empty or non-numeric form id throws here, and the catch-all below leaves
                    // every field unchanged.
                    ellforma = int.Parse(EllatasJogcim1.getEllFormaID());

                    //5001-5999 ig csak fogyatékosit
                    if (ellforma < 5001 || ellforma > 5999)
                    {
                        return;
                    }
                    //kell-e szamolas
                    EllatasJogcim1.readEllformaBeallitasok(conn);
                    bool szamolas = EllatasJogcim1.GetEllformaBeallitasok["SzamolasTip"].ToString().Equals(((int)GetEllatasParams.EEllBeall.Fogy).ToString());
                    if (szamolas)
                    {
                        String lftQuery;
                        if (String.IsNullOrEmpty(InputDropDownJogallas.Value))
                        {//csak ellformára paraméter kereses
                            // With no Jogallas value, the first band of this form whose
                            // JovSavMin..JovSavMax range contains the income is used. A
                            // non-numeric income becomes NULL and matches no band.
                            lftQuery = "select top 1 " + NumberFunctions.toSQLRoundVarchar("Osszeg") + " Osszeg, JovSavMin, JovSavMax "
                                + "from TTEgyfoJovSavok WHERE EllFormaID = " + ellforma + " and " + SqlNumber(EgyFoJovControlKerel.GetTextBoxDB.Text) + " between JovSavMin and JovSavMax ";
                        }
                        else
                        {
                            // With a Jogallas value, the rows for a matching PlusFeltetel and a
                            // differing PlusFeltetel are combined with UNION, which drops
                            // duplicate rows. Only the first returned row is read below.
                            lftQuery = "select top 1 " + NumberFunctions.toSQLRoundVarchar("Osszeg") + " Osszeg, JovSavMin, JovSavMax, PlusFeltetel " +
                                "from TTEgyfoJovSavok WHERE EllFormaID = " + ellforma + " and " + SqlNumber(EgyFoJovControlKerel.GetTextBoxDB.Text) + " between JovSavMin and JovSavMax"
                                + " and PlusFeltetel = " + SqlNumber(InputDropDownJogallas.Value) + "" +
                                "union " +
                                "select top 1 " + NumberFunctions.toSQLRoundVarchar("Osszeg") + " Osszeg, JovSavMin, JovSavMax, PlusFeltetel " +
                                "from TTEgyfoJovSavok WHERE EllFormaID = " + ellforma + " and " + SqlNumber(EgyFoJovControlKerel.GetTextBoxDB.Text) + " between JovSavMin and JovSavMax" +
                                " and PlusFeltetel != " + SqlNumber(InputDropDownJogallas.Value);
                        }
                        DataRowCollection drc = DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, lftQuery, null, null, true);
                        if (drc != null && drc.Count > 0)
                        {
                            // A found amount goes into the calculation text box,
                            // AktualOsszegTextBox and the session key for SzamolFHT_VALUE, and the
                            // amount field becomes editable. Without a match the amount is set to
                            // "0" and made read-only.
                            SzamolFhtControlUpdate.GetTextBoxDB.Text = (drc[0]["Osszeg"].ToString());
                            SzamolFhtControlUpdate.GetInputTextSimpleOsszeg.ReadOnly = false;
                            AktualOsszegTextBox.Text = SzamolFhtControlUpdate.GetTextBoxDB.Text;
                            Session[UserControls.MasterControl.getRowSelectedIdNameStat("SzamolFHT_VALUE", true)] = SzamolFhtControlUpdate.GetTextBoxDB.Text;
                        }
                        else
                        {
                            SzamolFhtControlUpdate.GetTextBoxDB.Text = "0";
                            SzamolFhtControlUpdate.GetInputTextSimpleOsszeg.ReadOnly = true;
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }
        }


        //Kérelmek gombjaihoz tartozó metódusok
        private void ButtonSaveFHTJov_Click(object sender, ImageClickEventArgs e)
        {
            // Copies FogyEgysJov into the per-person income box only when it is not null,
            // otherwise the current text is kept.
            EgyFoJovControlKerel.GetTextBoxDB.Text = SzamolFhtControlUpdate.FogyEgysJov != null ? SzamolFhtControlUpdate.FogyEgysJov : EgyFoJovControlKerel.GetTextBoxDB.Text;


        }

        /// <summary>
        /// Splits the stored account number into 8-character parts after removing dashes. For
        /// example, "11111111-22222222-33333333" has 24 characters after stripping, so it fills all
        /// three parts. With 16 to 23 characters only the first two parts are filled, and with
        /// fewer than 16 all parts stay empty.
        /// </summary>
        private void repairSzamlaszam()
        {
            TextBoxDBSzla1.Text = TextBoxDBSzla2.Text = TextBoxDBSzla3.Text = "";
            if (TextBoxDBSzamlaszam.Text.Length > 0)
            {
                TextBoxDBSzamlaszam.Text = TextBoxDBSzamlaszam.Text.Replace("-", "");
            }
            if (TextBoxDBSzamlaszam.Text.Length > 15)
            {
                TextBoxDBSzla1.Text = TextBoxDBSzamlaszam.Text.Substring(0, 8);
                TextBoxDBSzla2.Text = TextBoxDBSzamlaszam.Text.Substring(8, 8);
            }
            if (TextBoxDBSzamlaszam.Text.Length > 23)
            {
                TextBoxDBSzla3.Text = TextBoxDBSzamlaszam.Text.Substring(16, 8);
            }
        }

        /// <summary>
        /// Rebuilds the account number from the parts with no separators, which reverses
        /// repairSzamlaszam for a 24-digit value.
        /// </summary>
        private void concatBankAccount()
        {
            TextBoxDBSzamlaszam.Text = TextBoxDBSzla1.Text + TextBoxDBSzla2.Text + TextBoxDBSzla3.Text;
        }

        /// <summary>
        /// When the form's income mode is Szamolt, the calculation browse control is shown, the
        /// label switches to LBL_FOGYEGYSEGJOV and the per-person calculation button is hidden.
        /// Otherwise the reverse applies.
        /// </summary>
        private void ChangeEllformaBeallitasok()
        {
            Int32 ellforma;

            try
            {
                ellforma = int.Parse(EllatasJogcim1.getEllFormaID());
            }
            catch (Exception ex)
            {
                ellforma = 0;
            }
            EllatasJogcim1.readEllformaBeallitasok(null);

            if (new GetEllatasParams(EllatasJogcim1.getEllFormaID()).GetJovSzamolas == (int)GetEllatasParams.EJovesSzamolas.Szamolt)
            {
                AktualSzamoloBrowseControl.Visible = true;
                EgyFoJovControlKerel.Label = LBL_FOGYEGYSEGJOV;
                EgyFoJovControlKerel.SzamolVisible = false;
                BrowseControlSzamolBrowse.getImageButtonBrowse().Visible = false;
            }
            else
            {
                AktualSzamoloBrowseControl.Visible = false;
                EgyFoJovControlKerel.Label = LBL_EGYFOJOV;
                EgyFoJovControlKerel.SzamolVisible = true;
            }
        }

        /// <summary>
        /// Initializes the per-person income control only when the form's income mode is FogyEgys,
        /// passing the selected record, client, form and applicant ids.
        /// </summary>
        private void ButtonShowEgyFoJov_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                    conn.Open();

                if (new GetEllatasParams(EllatasJogcim1.getEllFormaID()).GetJovSzamolas == (int)GetEllatasParams.EJovesSzamolas.FogyEgys)
                {
                    EgyFoJovControlKerel.initPage(conn, MyMasterControl.getSelectedID(), null, TextBoxInPairsUgyfelID.TextId, EllatasJogcim1.getEllFormaID(), TextBoxInPairsKerelmezoID.TextId,"");
                }

            }
        }
        /// <summary>
        /// Initializes the calculation control only in Szamolt mode, passing the client's id and
        /// text and the submission date.
        /// </summary>
        private void ButtonShowOsszeg_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(ConnS_Func_Ret()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                    conn.Open();

                if (new GetEllatasParams(EllatasJogcim1.getEllFormaID()).GetJovSzamolas == (int)GetEllatasParams.EJovesSzamolas.Szamolt)
                {
                    SzamolFhtControlUpdate.initPage(conn, MyMasterControl.getSelectedID(), null, TextBoxInPairsUgyfelID.TextId, EllatasJogcim1.getEllFormaID(), TextBoxInPairsUgyfelID.Text, InputDateBeadasDatuma.GetTextBoxDB.Text, true);
                }

            }
        }

        /// <summary>
        /// Both selection handlers run the same two steps, date handling first and then the
        /// form-dependent settings.
        /// </summary>
        private void DropDownListAllapot_SelectedIndexChanged(object sender, EventArgs e)
        {
            datumVarial();
            EllatastolFuggo();

        }
        private void DropDownListKifizetesTipusa_SelectedIndexChanged(object sender, EventArgs e)
        {
            datumVarial();
            EllatastolFuggo();
        }
        /// <summary>
        /// Finds the "URL" column by name and sets a tooltip from the colour word in the image
        /// path. The four checks are independent, so a path containing several words gets the
        /// tooltip of the last one matched. A cell whose first control is not an Image is skipped.
        /// </summary>
        protected void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Image img = e.Row.Cells[Control_Functions.getColumnIndexByName(SzukitoControlMaster.Grid, "URL")].Controls[0] as System.Web.UI.WebControls.Image;
                if (img != null)
                {
                    string imgURL = img.ImageUrl;
                    if (imgURL.Contains("GRAY")) img.ToolTip = "Egyszeri";
                    if (imgURL.Contains("GREEN")) img.ToolTip = "Folyamatban";
                    if (imgURL.Contains("PURPLE")) img.ToolTip = "Elfogadva";
                    if (imgURL.Contains("RED")) img.ToolTip = "Megszünt";
                }
            }
        }

    }
}
