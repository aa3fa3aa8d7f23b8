/*
 * Drives the Tamogatasok entry page for a benefit record: it sets required fields, visibility and
 * validation groups according to the selected service form, and loads client, representative and
 * payee data from SQL Server into the form controls. BeforePost runs the save-time checks in a
 * fixed order and stops at the first failure with a message on the master page. Along the way it
 * may fill in the next review date, mark the record as terminated or clear temporary payment data.
 * ugyfelbetolt fills the client fields and then calls CheckRokoniAg, which maps a stored kinship
 * value onto a smaller set of dropdown entries. chkMegszunesOkaMegszunesDatuma supplies the
 * end-date rule used when a record is terminated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.Fuggvenyek;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using DbFunc = Fuggvenyek.DBFuncs;
using kozszolgalati.pages.WinIKSZ_Szoc.kodtarak;
using System.Web.UI.HtmlControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Tamogatasok : System.Web.UI.Page
    {
        /// <summary>
        /// Sets which inputs are required and visible, and which validation group each validator
        /// belongs to. Putting a validator in "ValidNone" keeps it out of "InsAlapData", so it does
        /// not fire when that group is validated.
        /// </summary>
        private void setValidators()
        {
            // The TAJ number is required only for the listed service form IDs, and only while
            // nothing is selected in MyMasterControl.
            InputTextTAJSzam.Required = (new[] { "2101", "2104", "2117", "2210", "2102", "1101", "2116", "2221", "2222", "1201" }).Contains(EllatasJogcim1.getEllFormaID())
                                      && MyMasterControl.SelectedValue == null;

            // The tax number field appears only for the IDS_AP_P and IDS_GYOD_P forms.
            InputTextAdoszam.Visible = EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_AP_P) || EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_GYOD_P);
            // Like the TAJ field, it is required only when visible and no master row is selected.
            InputTextAdoszam.Required = InputTextAdoszam.Visible && MyMasterControl.SelectedValue == null;
            // The EÜ end date is shown only for forms in EllformaIDWithOEP; BeforePost enforces
            // the same set when a record is terminated.
            InputDateEUVege.Visible = EllformaIDWithOEP.Contains(EllatasJogcim1.getEllFormaID());

            // The representative and legal-representative pairs exclude each other. Whichever one
            // has text keeps its validator in "InsAlapData" and the other is parked in
            // "ValidNone". If both have text, the legal-representative block runs later and wins.
            if (TextBoxInPairsKepviseloID.Visible && TextBoxInPairsKepviseloID.Text != "")
            {
                RequiredFieldValidatorKepviseloID.ValidationGroup = "InsAlapData";
                RequiredFieldValidatorJogiKepviseloID.ValidationGroup = "ValidNone";
            }
            // A hidden field's validator is always parked, even if its text was filled earlier.
            if (!TextBoxInPairsKepviseloID.Visible)
            {
                RequiredFieldValidatorKepviseloID.ValidationGroup = "ValidNone";
            }
            if (TextBoxInPairsJogiKepviseloID.Visible && TextBoxInPairsJogiKepviseloID.Text != "")
            {
                RequiredFieldValidatorKepviseloID.ValidationGroup = "ValidNone";
                RequiredFieldValidatorJogiKepviseloID.ValidationGroup = "InsAlapData";
            }
            if (!TextBoxInPairsJogiKepviseloID.Visible)
            {
                RequiredFieldValidatorJogiKepviseloID.ValidationGroup = "ValidNone";
            }

            // Payee person and payee legal entity work the same way, using "InsAlapData2" for the
            // unfilled side. A visible but empty field keeps whatever group it already had. If
            // both are filled, the person block runs second, so the person ends up in
            // "InsAlapData".
            if (InputPairsButtonPFelvJogiSzemelyID.Visible && InputPairsButtonPFelvJogiSzemelyID.Text != "")
            {
                InputPairsButtonPFelvUgyfelID.ValidationGroup = "InsAlapData2";
                InputPairsButtonPFelvJogiSzemelyID.ValidationGroup = "InsAlapData";
            }
            else if (!InputPairsButtonPFelvJogiSzemelyID.Visible)
            {
                InputPairsButtonPFelvJogiSzemelyID.ValidationGroup = "ValidNone";
            }
            if (InputPairsButtonPFelvUgyfelID.Visible && InputPairsButtonPFelvUgyfelID.Text != "")
            {
                InputPairsButtonPFelvUgyfelID.ValidationGroup = "InsAlapData";
                InputPairsButtonPFelvJogiSzemelyID.ValidationGroup = "InsAlapData2";
            }
            else if (!InputPairsButtonPFelvUgyfelID.Visible)
            {
                InputPairsButtonPFelvUgyfelID.ValidationGroup = "ValidNone";
            }

            if (!TextBoxInPairsKepviseltID.Visible)
            {
                RequiredFieldValidatorKepviseltID.ValidationGroup = "ValidNone";
            }
            if (!InputPairsButtonApolt_ID.Visible)
            {
                InputPairsButtonApolt_ID.ValidationGroup = "ValidNone";
            }
            // When isKozGyogy is false, the KozgyogyControlMain settings are hidden.
            if (!isKozGyogy())
            {
                KozgyogyControlMain.isVisibleSettings(false);
            }
        }

        /// <summary>
        /// Returns the KepviseloID stored on the client row whose ID is in tag. kepviseloBetolt
        /// treats 0 as "client has no representative".
        /// </summary>
        public static int ugyfelKeres(SqlConnection con, string tag)
        {
            SqlParameter[] param = new SqlParameter[]{
                    new SqlParameter("@Ugyfel",SqlDbType.Int,-1)
                };
            param[0].Value = tag;
            string query = "SELECT KepviseloID FROM SzeUgyfel WHERE UgyfelID=@Ugyfel";
            return DbFunc.getValueFromSqlCon<int>(con, query, param, "KepviseloID", false);
        }

        /// <summary>
        /// Fills the payee fields for the selected client. If the client has a representative, the
        /// representative is loaded instead and also written into the representative field.
        /// Otherwise the client itself becomes the payee.
        /// </summary>
        private void kepviseloBetolt(string selectedid, SqlConnection con)
        {
            int kepviselo = ugyfelKeres(con, selectedid);
            if (kepviselo != 0)
            {
                // IsLoadKepvis true makes LoadfelvUgyfel fill both the payee and the
                // representative pairs from the same row.
                LoadfelvUgyfel(con, kepviselo.ToString(), true);
            }
            else
            {
                LoadfelvUgyfel(con, selectedid, false);
            }
        }

        /// <summary>
        /// Loads the display name, bank account and transfer address of one client into the payee
        /// controls, then refreshes the visibility of the transfer fields.
        /// </summary>
        private void LoadfelvUgyfel(SqlConnection con, string UgyfelID, bool IsLoadKepvis)
        {
            // UgyfelNev becomes "name (birth date)", using SQL style 102 (yyyy.mm.dd). cim is NULL
            // unless the client has a transfer address type. When the address has neither street
            // nor house number, the lot number (Helyrajziszam) is used in their place.
            string query = @"SELECT u.Szamlaszam--,u.UgyfelNev,u.SzulIdo
					,u.UgyfelNev+' ('+ISNULL(convert(VARCHAR(10),u.Szulido,102),'')+')' AS UgyfelNev
					,CASE WHEN u.UtalasiCimTipus IS NOT NULL THEN
						ISNULL(ct.IrSzam,'')+' '+ISNULL(ct.TelepulesNev,'')+', '
						+ CASE WHEN cu.UtcaNev IS NULL AND c.Hazszam IS NULL THEN ISNULL(Helyrajziszam,'') ELSE '' END 
						+ISNULL(cu.UtcaNev,'')+' '+ISNULL(c.Hazszam,'') 
					ELSE NULL END AS cim
				  FROM SzeUgyfel u
				  LEFT OUTER JOIN szeugyfelcim c on c.CimTipusID=u.UtalasiCimTipus and c.ugyfelid=u.ugyfelid
				  LEFT OUTER JOIN CimTelepules ct ON (c.TelepulesID = ct.TelepulesID)
				  LEFT OUTER JOIN CimOrszag co ON (co.OrszagID = ct.OrszagID)
				  LEFT OUTER JOIN CimUtca cu ON (cu.UtcaID = c.UtcaID)
				  LEFT OUTER JOIN CimKozterJellege ckj ON ckj.KozJellegID = cu.JellegID
				  WHERE u.UgyfelID=@UgyfelID";

            // A null UgyfelID is sent as DBNull, so the WHERE clause matches no row and the fields
            // keep their old values.
            DataTable dt = DbFunc.getValueFromSqlCon<DataTable>(con, query, new[] { new SqlParameter("@UgyfelID", (object)UgyfelID ?? DBNull.Value) });
            if (dt != null && dt.Rows.Count > 0)
            {
                InputPairsButtonPFelvUgyfelID.Text = dt.Rows[0]["UgyfelNev"].ToString();
                InputTextSimpleUtSzamla.Text = dt.Rows[0]["Szamlaszam"].ToString();
                InputTextSimpleUtCim.Text = dt.Rows[0]["cim"].ToString();
                if (IsLoadKepvis)
                {
                    TextBoxInPairsKepviseloID.Text = InputPairsButtonPFelvUgyfelID.Text;
                    // The chained assignment gives both the representative and the payee pair the
                    // same ID, the one passed in, which is the representative's when called from
                    // kepviseloBetolt.
                    TextBoxInPairsKepviseloID.TextId = InputPairsButtonPFelvUgyfelID.TextId = UgyfelID;
                }
                else
                {
                    InputPairsButtonPFelvUgyfelID.TextId = UgyfelID;
                }
            }
            // Runs whether or not a row was found, because the visibility depends on the payee
            // TextId and the transfer type, not on the query result.
            SetUtalasiAdatokVisible();
        }

        /// <summary>
        /// Empties the payee pair and its account and address text, then recomputes the visibility
        /// of the transfer fields from this reset state.
        /// </summary>
        private void clearFelvUgyfel()
        {
            InputPairsButtonPFelvUgyfelID.GetPairs.resetData();
            InputTextSimpleUtSzamla.Text = InputTextSimpleUtCim.Text = "";
            SetUtalasiAdatokVisible();
        }

        private void SetUtalasiAdatokVisible()
        {
            // Transfer account and address are never shown for forms 2210 and 2211.
            bool IsVisible = !(new[] { "2210", "2211" }).Contains(EllatasJogcim1.getEllFormaID());
            // Shown only when a payee ID is set, a transfer type other than the first list item is
            // chosen, and that type's text does not contain "NINCS" in any letter case. For
            // example, an entry whose text contains "nincs" hides them.
            LabelUt.Visible = BreaklineUt.Visible = InputTextSimpleUtCim.Visible = InputTextSimpleUtSzamla.Visible =
                IsVisible && InputPairsButtonPFelvUgyfelID.TextId.Length > 0 && InputDropDownUtalasTipusID.SelectedIndex > 0 && InputDropDownUtalasTipusID.Text.ToUpper().IndexOf("NINCS") < 0;
        }

        /// <summary>
        /// Fills the client's personal data, address, household member count and kinship for the
        /// given ID. A null ID clears the same fields instead.
        /// </summary>
        private void ugyfelbetolt(SqlConnection con, string ugyfelID)
        {
            if (ugyfelID != null)
            {
                // The TAJ column returns the TAJ number when it is non-empty. When it is empty and
                // NincsTAJ is 1, it returns a fixed text saying the client has no TAJ number.
                // Otherwise it returns an empty string.
                string query = @"SELECT Anyjaneve,SzulIdo,Adoszam
						,CASE WHEN LEN(ISNULL(TAJSzam,''))>0 THEN TAJSzam WHEN NincsTAJ IS NOT NULL AND NincsTAJ=1 THEN 'TAJ számmal nem rendelkezik' ELSE '' END AS TAJ 
					  FROM SzeUgyfel WHERE isnull(UgyfelID,-9999)=@UgyfelID";
                DataTable dt = DbFunc.getValueFromSqlCon<DataTable>(con, query, new[] { new SqlParameter("@UgyfelID", ugyfelID) });
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Both pair controls keep the client ID as their TextId alongside the
                    // displayed value.
                    TextBoxInPairsSzulIdo.TextId = TextBoxInPairsAnyjaNeve.TextId = ugyfelID;
                    TextBoxInPairsSzulIdo.Text = dt.Rows[0]["SzulIdo"].ToString().ToDateFormat();
                    TextBoxInPairsAnyjaNeve.Text = dt.Rows[0]["Anyjaneve"].ToString();
                    InputTextTAJSzam.Text = dt.Rows[0]["TAJ"].ToString();
                    InputTextAdoszam.Text = dt.Rows[0]["Adoszam"].ToString();
                }

                TextBoxInPairsCime.loadData(con, ugyfelID);
                // The household member count comes from Csalad.getCsaladTagDarab for this client.
                EgyFoJovControlMegall.TextTagszam = Csalad.getCsaladTagDarab(con, Page, ugyfelID).ToString();
                // Must run after the birth date text is filled above, because oregsegiNyugdMin
                // reads TextBoxInPairsSzulIdo.Text.
                Szoc_esem.oregsegiNyugdMin(VedettKor, TextBoxInPairsSzulIdo.Text, ModulID);
                CheckRokoniAg(ugyfelID);
            }
            else
            {
                TextBoxInPairsSzulIdo.resetData();
                TextBoxInPairsAnyjaNeve.resetData();
                TextBoxInPairsCime.resetData();
                InputTextTAJSzam.Text = "";
                InputTextAdoszam.Text = "";
                EgyFoJovControlMegall.TextTagszam = "";
            }
        }

        /// <summary>
        /// Reads the record selected in MyMasterControl, not the FelvetelID argument. If that
        /// record has a cared-for person (Apolt_ID) and a kinship ID, the kinship dropdown is set.
        /// A stored name that is one of the eleven names in query2 is selected as is. Any other
        /// name is mapped by substring to one of those names. Any exception is swallowed and leaves
        /// the dropdown as it was.
        /// </summary>
        private void CheckRokoniAg(string FelvetelID)
        {
            try
            {
                if (MyMasterControl.getSelectedID().ToString() != "")
                {
                    string query = @"SELECT UgyfelID,Apolt_ID,RokoniAgID
                  FROM EllFelvetel WHERE FelvetelID=@FelvetelID";
                    using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(ConnectionState.Open))
                        {
                            con.Open();
                        }
                        DataRow row = DbFunc.getValueFromSqlCon<DataRow>(con, query, new[] { new SqlParameter("@FelvetelID", MyMasterControl.getSelectedID().ToString()) }, null, false);
                        if (row.Table.Columns.Contains("Apolt_ID") && row["Apolt_ID"].ToString().Length > 0)
                        {
                            if (row["RokoniAgID"] != DBNull.Value)
                            {
                                string query2 = $@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES IN ('szülő', 'örökbefogadó szülő', 'mostohaszülő', 'nevelőszülő', 'gyermek', 'örökbefogadott gyermek', 'mostoha gyermek', 'nevelt gyermek', 'unoka', 'házastárs/élettárs', 'egyéb')";
                                string query3 = $@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE ID = {row["RokoniAgID"].ToString()}";
                                string tag1 = String.Empty;
                                // If several rows come back, the last row's name is kept; if none
                                // come back, tag1 stays empty.
                                foreach (DataRow item in DbFunc.getValueFromSqlCon<DataRowCollection>(con, query3, null, null, true))
                                {
                                    tag1 = item[1].ToString();
                                }
                                var breakOut = false;
                                // breakOut becomes true only on an exact match with one of the
                                // names in the reduced list.
                                foreach (DataRow item in DbFunc.getValueFromSqlCon<DataRowCollection>(con, query2, null, null, true))
                                {
                                    if (tag1 == item[1].ToString())
                                    {
                                        breakOut = true;
                                    }
                                }

                                if (!breakOut)
                                {
                                    // The branch order matters. A name such as "házastárs
                                    // egyeneságbeli rokona" contains "házastárs", but it is caught
                                    // here first and mapped to "egyéb" rather than to
                                    // "házastárs/élettárs".
                                    if (tag1.Contains("- egyéb rokona") || tag1.Contains("- nagyszülője") || tag1.Contains("a testvér házastársa") || tag1.Contains("az egyeneságbeli rokon házastársa") || tag1.Contains("gyermek házastársa/élettársa") || tag1.Contains("házastárs egyeneságbeli rokona") || tag1.Contains("házastárs/élettárs szülője") || tag1.Contains("nagyszülő") || tag1.Contains("nevelőszülő") || tag1.Contains("sógor") || tag1.Contains("testvér"))
                                    {
                                        string query4 = $@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'egyéb'";
                                        foreach (DataRow item in DbFunc.getValueFromSqlCon<DataRowCollection>(con, query4, null, null, true))
                                        {
                                            // For each returned row, the mapped ID is selected and
                                            // then the dropdown's last item is removed.
                                            InputDropDownRokoniAgID.Value = item[0].ToString();
                                            InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);
                                        }
                                    }
                                    else if (tag1.Contains("- élettársa") || tag1.Contains("- házastársa") || tag1.Contains("házastárs") || tag1.Contains("élettárs"))
                                    {
                                        string query4 = $@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'házastárs/élettárs'";
                                        foreach (DataRow item in DbFunc.getValueFromSqlCon<DataRowCollection>(con, query4, null, null, true))
                                        {
                                            InputDropDownRokoniAgID.Value = item[0].ToString();
                                            InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);
                                        }
                                    }
                                    else if (tag1.Contains("- gyermeke"))
                                    {
                                        string query4 = $@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'gyermek'";
                                        foreach (DataRow item in DbFunc.getValueFromSqlCon<DataRowCollection>(con, query4, null, null, true))
                                        {
                                            InputDropDownRokoniAgID.Value = item[0].ToString();
                                            InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);
                                        }
                                    }
                                    else if (tag1.Contains("- unokája"))
                                    {
                                        string query4 = $@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'unoka'";
                                        foreach (DataRow item in DbFunc.getValueFromSqlCon<DataRowCollection>(con, query4, null, null, true))
                                        {
                                            InputDropDownRokoniAgID.Value = item[0].ToString();
                                            InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);
                                        }
                                    }
                                    else if (tag1.Contains("- szülője") || tag1.Contains("apa") || tag1.Contains("anya"))
                                    {
                                        string query4 = $@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'szülő'";
                                        foreach (DataRow item in DbFunc.getValueFromSqlCon<DataRowCollection>(con, query4, null, null, true))
                                        {
                                            InputDropDownRokoniAgID.Value = item[0].ToString();
                                            InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);
                                        }
                                    }
                                }
                                else
                                {
                                    // A name already in the reduced list keeps its stored ID
                                    // unchanged.
                                    InputDropDownRokoniAgID.Value = row["RokoniAgID"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Runs the save-time checks and returns false at the first failure, with a message shown
        /// through MyMasterPage. ds_state "dsedit" marks an edit of an existing record. It can also
        /// change the form: it may set the next review date, set the terminated flag and
        /// termination date, or call deletePugyTemp, depending on which checks run.
        /// </summary>
        private bool BeforePost(string ds_state)
        {
            // Both dates must be non-empty before they are parsed. The final date may not be
            // earlier than the issue date.
            if (InputDateKiadmanyozasdatuma.Text != "" && InputDateGondozasHatarozatJogeros.Text != ""
                && DateTime.Parse(InputDateGondozasHatarozatJogeros.Text) < DateTime.Parse(InputDateKiadmanyozasdatuma.Text))
            {
                MyMasterPage.setLBLMessage("A 'Véglegesség dátuma' nem lehet kisebb mint a 'Kiadmányozás dátuma'", false);
                return false;
            }

            if (TempControlEllFelulvizsgalat.getDataTable() != null)
            {
                DataTable dt = TempControlEllFelulvizsgalat.getDataTable().Copy();
                if (dt != null && dt.Rows.Count > 0)
                {
                    try
                    {
                        // For each review row, HatKelte is used when present and Datum otherwise.
                        // The largest of these values must not be later than the next review date.
                        // If the values cannot be compared or converted, the check is skipped, and
                        // the exception is shown only to admins.
                        var TempVal = dt.AsEnumerable().Select(item => item["HatKelte"] != DBNull.Value ? item["HatKelte"] : item["Datum"]);
                        var MaxValue = TempVal.Max();
                        if (MaxValue.ToString().ToDate() > (FelulvizsgFrameBase).DateKovFelulVizsgal)
                        {
                            MyMasterPage.setLBLMessage(string.Format("A felülvizsgálatnál rögzített dátum ({0}) nem lehet nagyobb mint a 'Következő felülvizsgálat dátuma'", MaxValue.ToString().ToDateFormat()), false);
                            return false;
                        }
                    }
                    catch (Exception e)
                    {
                        if (MyMasterPage.IsAdmin)
                        {
                            MyMasterPage.SetExceptionLabel(e);
                        }
                    }
                }
            }

            DataRow row;
            // One connection serves all the database checks below. row is read here but used after
            // the connection closes.
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                // checkAllPtellIDs runs first and shows its own message when it fails.
                if (!checkAllPtellIDs(con))
                {
                    return false;
                }
                // Rejects a request ID that is already used by another non-spoiled record
                // (Rontott=0). When editing, or when a grid row is selected, the selected record
                // itself is excluded, so saving again does not count as a duplicate.
                if (TextBoxInPairsKerelem.TextId.Length != 0)
                {
                    string query = "SELECT 1 FROM ellfelvetel WHERE Rontott=0 AND kerelemid=@KerelemID";
                    List<SqlParameter> param = new List<SqlParameter> { new SqlParameter("@KerelemID", TextBoxInPairsKerelem.TextId.ToString()) };
                    if (ds_state == "dsedit" || SzukitoControlMaster.Grid.SelectedValue != null)
                    {
                        query += " AND felvetelid<>@FelvetelID";
                        param.Add(new SqlParameter("@FelvetelID", (object)SzukitoControlMaster.Grid.SelectedValue?.ToString() ?? DBNull.Value));
                    }
                    // Wrapping the query in CASE WHEN EXISTS always yields a single 0 or 1,
                    // whether or not matching rows exist.
                    string query2 = "SELECT CASE WHEN EXISTS(" + query + ") THEN 1 ELSE 0 END";
                    int tag = DbFunc.getValueFromSqlCon<int>(con, query2, param.ToArray(), "COLUMN1", false);
                    if (tag > 0)
                    {
                        MyMasterPage.setLBLMessage("Ez az adat már rögzítve lett", false);
                        return false;
                    }
                }

                // Folyositas and Ellkeres on the entitlement decide the termination handling and
                // the breakdown rule further down.
                string query3 = "SELECT Folyositas,Ellkeres FROM EllJogcim where JogcimID=@JogcimID";
                row = DbFunc.getValueFromSqlCon<DataRow>(con, query3, new[] { new SqlParameter("@JogcimID", (object)EllatasJogcim1.getJogcimID() ?? DBNull.Value) }, null, false);

                // When editing with the review tab enabled, no next review date set and a final
                // date present, the next review date is derived. It is the final date plus the
                // form's FelvizsgalatIdoszakeve years, so a value of 2 moves it two years after
                // the final date. An empty value or "0" leaves it empty, and a conversion failure
                // is ignored.
                if (ds_state == "dsedit" && TabPanelTempControlEllFelulvizsgalat.Enabled && FelulvizsgFrameBase.InputDateKovFelulVizsgal.Length == 0 && InputDateGondozasHatarozatJogeros.Text.Length > 0)
                {
                    string query5 = "SELECT FelvizsgalatIdoszakeve FROM EllForma WHERE EllFormaID=@EllFormaID";
                    DataRow row5 = DbFunc.getValueFromSqlCon<DataRow>(con, query5, new[] { new SqlParameter("@EllFormaID", (object)EllatasJogcim1.getEllFormaID() ?? DBNull.Value) }, null, false);

                    if (row5["FelvizsgalatIdoszakeve"].ToString().Length > 0 && !row5["FelvizsgalatIdoszakeve"].ToString().Equals("0"))
                    {
                        try
                        {
                            FelulvizsgFrameBase.DateKovFelulVizsgal = InputDateGondozasHatarozatJogeros.Date.AddYears(Convert.ToInt32(row5["FelvizsgalatIdoszakeve"]));
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                string query4 = "SELECT UtalasFajta FROM PugyUtalasTipus WHERE PugyUtalasTipusID=@UtalasTipusID";
                DataTable dt = DbFunc.getValueFromSqlCon<DataTable>(con, query4, new[] { new SqlParameter("@UtalasTipusID", (object)InputDropDownUtalasTipusID.Value ?? DBNull.Value) }, null, null, MyMasterPage.TextAdmin);
                // The transfer checks apply only when a transfer type row exists and a payee
                // person is filled.
                if (dt != null && dt.Rows.Count > 0 && InputPairsButtonPFelvUgyfelID.Text.Length > 0)
                {
                    query4 = "SELECT Szamlaszam,UtalasiCimTipus FROM SzeUgyfel WHERE UgyfelID=@UgyfelID";
                    DataTable dt2 = DbFunc.getValueFromSqlCon<DataTable>(con, query4, new[] { new SqlParameter("@UgyfelID", (object)InputPairsButtonPFelvUgyfelID.TextId ?? DBNull.Value) }, null, null, MyMasterPage.TextAdmin);
                    if (dt2 != null && dt2.Rows.Count > 0)
                    {
                        // Transfer kinds "1" and "5" need a bank account number on the payee's
                        // client row (column 0, Szamlaszam). Kind "2" needs a default transfer
                        // address type (column 1, UtalasiCimTipus).
                        if (new[] { "1", "5" }.Contains(dt.Rows[0]["UtalasFajta"].ToString())
                            && dt2.Rows[0][0].ToString().Trim().Length == 0)
                        {
                            MyMasterPage.setLBLMessage("Banki utalás esetén a felvételre jogosult személynél kötelező kitölteni a számlaszámot!", false);
                            return false;
                        }
                        else if ("2".Equals(dt.Rows[0]["UtalasFajta"].ToString())
                            && dt2.Rows[0][1].ToString().Trim().Length == 0)
                        {
                            MyMasterPage.setLBLMessage("Postai utalás esetén a felvételre jogosult személynél kötelező kitölteni az alapértelmezett utalási címet!", false);
                            return false;
                        }
                    }
                }
            }

            string Folyositas = row["Folyositas"].ToString();
            // A Folyositas value of "E" forces the record to terminated and copies the payment
            // start date into the termination date, so the termination checks below are not run.
            if (Folyositas == "E")
            {
                GraphicalCheckBoxMegszunt.Checked = true;
                InputDateMegszunesDatuma.GetTextBoxDB.Text = InputDateFolyositasDatum.GetTextBoxDB.Text;
            }
            else
            {
                if (GraphicalCheckBoxMegszunt.Checked)
                {
                    #region megszüntetésnél
                    // The termination fields are checked in this order: end date, EÜ end date for
                    // MEP-reported forms, terminating decision number, then termination cause. The
                    // first one missing stops the save.
                    if (InputDateMegszunesDatuma.GetTextBoxDB.Text == "")
                    {
                        MyMasterPage.setLBLMessage("A 'Folyósítás vége' mező kitöltése kötelező", false);
                        return false;
                    }
                    else if (InputDateEUVege.GetTextBoxDB.Text == "" && EllformaIDWithOEP.Contains(EllatasJogcim1.getEllFormaID()))
                    {
                        MyMasterPage.setLBLMessage("Az 'EÜ vége' mező kitöltése kötelező a MEP-nek jelentendő ellátások esetén!", false);
                        return false;
                    }
                    else if (TextBoxDBMegszUgyiratszam.Text == "")
                    {
                        MyMasterPage.setLBLMessage("A 'Megszüntető határozatszám' mező kitöltése kötelező", false);
                        return false;
                    }
                    else if (DropDownListMegszOkaID.SelectedIndex == 0)
                    {
                        MyMasterPage.setLBLMessage("A 'Megszüntetés oka' mező kitöltése kötelező", false);
                        return false;
                    }

                    string tag;
                    // chkMegszunesOkaMegszunesDatuma returns null when the end date passes. It
                    // returns a 10-character string when the end date differs from the expected
                    // yyyy.MM.dd date, which is then quoted in the message. Any other string is
                    // shown as the message itself.
                    if ((tag = chkMegszunesOkaMegszunesDatuma()) != null)
                    {
                        if (tag.Length == 10)
                        {
                            MyMasterPage.setLBLMessage(string.Format("A 'Folyósítás vége' a megszüntetésre okot adó körülmény bekövetkeztének hónapját követő harmadik hónap utolsó napja ({0})!", tag), false);
                        }
                        else
                        {
                            MyMasterPage.setLBLMessage(tag, false);
                        }
                        return false;
                    }
                    // A non-null result from chkMegszunesOkaMagaKerte is an expected date, which
                    // is quoted in the message.
                    if ((tag = chkMegszunesOkaMagaKerte()) != null)
                    {
                        MyMasterPage.setLBLMessage(string.Format("A 'Folyósítás vége' a jogosultságot a kérelemben megjelölt időponttól, vagy a kérelem benyújtását követő hónap utolsó napjával kell megszüntetni ({0})!", tag), false);
                        return false;
                    }
                    #endregion
                    // Temporary payment data is deleted only after every termination check has
                    // passed.
                    deletePugyTemp();
                }
            }
            // When the entitlement requires a breakdown (Ellkeres), TempControlPugyLevonas must
            // hold at least one row.
            if (Convert.ToBoolean(row["Ellkeres"]) && !(TempControlPugyLevonas.getDataTable() is DataTable dtLevonas && dtLevonas.Rows.Count > 0))
            {
                MyMasterPage.setLBLMessage("A jogcímnél beállított feltétel miatt, összeg bontás megadása kötelező!", false);
                return false;
            }
            else if (InputPairsButtonPFelvJogiSzemelyID.TextId.ToString() != "" && InputPairsButtonPFelvUgyfelID.TextId.ToString() != "")
            {
                MyMasterPage.setLBLMessage("A Felvételre jogosult személy és jogiszemély közül csak az egyik adható meg", false);
                return false;
            }
            else if (InputDateJogosultsagVege.Visible && InputDateMegszunesDatuma.Text.Length > 0 && InputDateJogosultsagVege.Text.Length == 0 && InputDateMegszunesDatuma.Date > new DateTime(2016, 4, 30) && GraphicalCheckBoxMegszunt.Checked)
            {
                MyMasterPage.setLBLMessage("Megszűnt ellátásnál a 'Jogosultság vége' dátum megadása kötelező!", false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the end date for service form 2104 only. It returns null when there is nothing to
        /// report. If the cause date is missing, it returns an error text. If the end date differs
        /// from the one derived from the cause date, it returns that derived date.
        /// </summary>
        private string chkMegszunesOkaMegszunesDatuma()
        {
            string tag = null;
            if ((new[] { "2104" }).Contains(EllatasJogcim1.getEllFormaID()))
            {
                // A cause date before a fixed cutoff skips the rule entirely.
                if (InputDateMegszOkKor.Text.Length > 0 && Convert.ToDateTime(InputDateMegszOkKor.Text) < Convert.ToDateTime("2019.01.01"))
                {
                    return tag;
                }
                string tempval, query;
                using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    query = "SELECT DISTINCT MO.PTellKodID FROM EllMegszuntetesOka MO  LEFT OUTER JOIN PTell_Kodtabla PT ON MO.PTellKodID = PT.ID  WHERE PT.Kod IN('APOLT_MEGHAL', 'APOLT_ALLAPOT', 'APOLT_INTEZMENYI_ELLATAS')  AND MO.MegszOkaID = @MegszOkaID ";
                    // A returned row means the chosen termination cause is linked to at least one
                    // of the three listed PTell codes. Causes without such a link are not checked.
                    if(DbFunc.getValueFromSqlCon<DataRow>(con, query, new[] { new SqlParameter("@MegszOkaID", (object)DropDownListMegszOkaID.SelectedValue ?? DBNull.Value) }, null, false) is DataRow)
                    {
                        if (InputDateMegszOkKor.Text.Length > 0)
                        {
                            DateTime date = Convert.ToDateTime(InputDateMegszOkKor.Text);
                            // The cause date is moved three months on and then to the end of that
                            // month. A cause on the 10th of month M gives the last day of month
                            // M+3, matching the rule quoted in the BeforePost message.
                            date = date.AddMonths(3).ToLastDay();
                            tempval = date.ToString("yyyy.MM.dd");
                            // The expected date is compared as yyyy.MM.dd text with the end date
                            // field, so the field must use the same format.
                            if (!tempval.Equals(InputDateMegszunesDatuma.GetTextBoxDB.Text))
                            {
                                return tempval;
                            }
                        }
                        else
                        {
                            // A linked cause with an empty cause date returns this text, which
                            // BeforePost shows as it is, because it is not 10 characters long.
                            tag = string.Format("A megszüntetésre okot adó körülmény bekövetkeztének időpontját kötelező megadni!");
                        }
                    }
                }
            }
            return tag;
        }
    }
}
