/*
 * Reacts to changes of the provision form and the entitlement title, and handles related UI events
 * on the benefit page. The main path starts in ellatasValt. It reads the form and title ids from
 * EllatasJogcim1 and creates a placeholder title if none exists. It then reloads the
 * termination-reason dropdowns while keeping an edited record's choices, sets which fields are
 * required or shown, and calls jogcimValt. jogcimValt reads the title's Folyositas code and shows
 * or hides the termination, review and payment fields to match. Event handlers open their own
 * SqlConnection and pass it down, so helpers that take a connection expect it to be open already.
 * The other members set grid tooltips and links, reload the card and pocket dropdowns, and check
 * the termination checkbox.
 */
using BelneDex;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.Common.StoredProcedures.Base;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System;
namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class Tamogatasok_onk : Page
    {
        /// <summary>
        /// Takes an open connection. Order matters here: the placeholder title must exist before
        /// jogcimValt looks it up by id in EllJogcim, and the edited record's termination reasons
        /// must be saved before the dropdowns are reloaded, because reloading replaces their items.
        /// </summary>
        private void ellatasValt(SqlConnection con)
        {
            // ellátásformaID
            string ellformaid = EllatasJogcim1.getEllFormaID();

            // ellátás jogcím ID
            string jogcimid = EllatasJogcim1.getJogcimID();

            // módosítás esetén a ModositasId
            string modositasId = MyMasterControl.getSelectedID();

            // amennyiben az aktuális ellátásformánál meg vannak adva azonosítók, akkor ezeknek a beviteli mezőknek láthatóvá tétele
            LevonasControlBase.SetAzonositokVisible = new string[] { EllformaConst.IDS_TTLFT_P, EllformaConst.IDS_TTLFT_T, EllformaConst.IDS_TTADOSR_P, EllformaConst.IDS_TTADOSR_T }.Contains(ellformaid);


            // ha nem létezik jogcím a típushoz, akkor létrehozunk egyet
            if (string.IsNullOrEmpty(jogcimid))
            {
                // The IF NOT EXISTS guard makes the insert run only when the form has no title row
                // at all, so calling this again for the same form adds nothing. The placeholder
                // uses fixed values for SzamolasmodID, RogzitoID and Folyositas 'E', plus the
                // current DB type.
                string kerStr = string.Format(@"
                    IF NOT EXISTS (SELECT TOP 1 1 FROM EllJogcim WHERE EllFormaID = {0})
                    INSERT INTO [dbo].[EllJogcim] ([Jogcim], [EllFormaID], [SzamolasmodID], [Folyositas], [RogzitoID], [DBTipus])
                    VALUES (N'Nincs jogcím', {0}, 1, 'E',1, {1})", ellformaid, MyMasterPage.getDBTipus());
                Fuggvenyek.DBFuncs.execSqlcon(con, kerStr);
                // The title list must be refreshed so that getJogcimID can return the newly
                // inserted row. Without the refresh, jogcimid stays empty and jogcimValt queries
                // EllJogcim with an empty id.
                EllatasJogcim1.JogcimFrissit(con);
                jogcimid = EllatasJogcim1.getJogcimID();
            }

            // Only a null selected id counts as a new record; an empty string is treated as a
            // modification.
            bool isNewRecord = (null == modositasId);

            if (isNewRecord)
            {
                // The add-on frame is initialised for the new form only when a new record is being
                // entered, not when an existing one is being modified.
                runAddonsEvent(delegate { AddonsFrame2.New(con, ellformaid); });
            }

            FelulvizsgFrameBase.refreshMegszuntetesItems(con, ellformaid);

            // módosításnál a beállított megszüntetési okok megőrzése
            string VISSZA_MegszuntetesOkaID = string.Empty;
            // The text is saved along with the id so the option can be added back with its label
            // if the reloaded list no longer contains it.
            string VISSZA_MegszuntetesOkaTEXT = string.Empty;
            string VISSZA_AdosagMegszuntetesOkaID = string.Empty;
            string VISSZA_AdosagMegszuntetesOkaTEXT = string.Empty;

            if (modositasId != null)
            {
                VISSZA_MegszuntetesOkaID = InputDropDownSimpleMegszOkaID.Value;
                VISSZA_MegszuntetesOkaTEXT = InputDropDownSimpleMegszOkaID.GetControl.SelectedItem.Text;

                VISSZA_AdosagMegszuntetesOkaID = InputDropDownAdosagMegszOkaID.Value;
                VISSZA_AdosagMegszuntetesOkaTEXT = InputDropDownAdosagMegszOkaID.GetControl.SelectedItem.Text;
            }


            // MegszuntetesOkaID-k feltöltése
            string retVal_Str = string.Format(@"SELECT MegszuntetesOka,MegszOkaID NEV FROM EllMegszuntetesOka M
                LEFT OUTER JOIN Ellforma F ON M.EllFormaID=F.EllFormaID
                WHERE M.Aktiv = 1 AND ( F.DBTipus IS NULL OR F.DBTipus IN (2,{1}) ) AND ( ISNULL(M.EllFormaID,{2})={2} OR {2}=0 )
                ORDER BY MegszuntetesOka", kozszolgalati.pages.Szoc.WinIKSZ.GetModulBit().ToString(), MyMasterPage.getDBTipus(), ellformaid);
            // The query keeps active reasons whose form has no DB type, DB type 2 or the current
            // DB type. A reason also has to be form-independent or belong to this form; when
            // ellformaid is 0, reasons of every form pass. Example with ellformaid 1101: a reason
            // with null EllFormaID gives ISNULL(...) = 1101 and passes, while one tied to 1201
            // fails. The reason text comes first and the id, aliased NEV, second.
            DataTable AdosagMegszuntetesOkaDT =
                Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, retVal_Str);

            // Both dropdowns are filled from the same table at this point. The simple one gets an
            // extra empty-string argument.
            InputDropDownAdosagMegszOkaID.loadFromDataTable(AdosagMegszuntetesOkaDT, true);
            InputDropDownSimpleMegszOkaID.loadFromDataTable(AdosagMegszuntetesOkaDT, true, "");


            // For module "13" and forms "1201" or "1101", the simple dropdown is loaded again with
            // a narrower list. The new list has only active reasons tied directly to this form
            // whose form has DB type 0, and it replaces the list loaded above.
            if (MyMasterPage.getModulID().ToString() == "13")
            {
                if ((ellformaid == "1201") || (ellformaid == "1101"))
                {
                    retVal_Str = string.Format(@"SELECT MegszuntetesOka,MegszOkaID NEV FROM EllMegszuntetesOka M
                            LEFT OUTER JOIN Ellforma F ON M.EllFormaID=F.EllFormaID
                            WHERE M.Aktiv = 1 AND F.DBTipus = 0 AND M.EllFormaID = {0}
                            ORDER BY MegszuntetesOka", ellformaid);
                    DataTable SimpleMegszuntetesOkaDT =
                        Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, retVal_Str);
                    InputDropDownSimpleMegszOkaID.loadFromDataTable(SimpleMegszuntetesOkaDT, true, "");
                }
            }

            // módosításnál a megőrzött megszüntetési okok visszaállítása
            if (modositasId != null)
            {
                try
                {
                    // If the saved id is missing from the reloaded list, it is added back with its
                    // saved text, so the record's current reason stays selectable and selected.
                    // Any exception while restoring is ignored.
                    if (InputDropDownSimpleMegszOkaID.Items.FindByValue(VISSZA_MegszuntetesOkaID) == null)
                        InputDropDownSimpleMegszOkaID.Items.Add(new ListItem(VISSZA_MegszuntetesOkaTEXT, VISSZA_MegszuntetesOkaID));

                    InputDropDownSimpleMegszOkaID.Value = VISSZA_MegszuntetesOkaID;
                }
                catch (Exception) { /* Ilyen nem létezik, csak visszamentjuk a változást, nem okoz hibát .. */ }

                try
                {
                    // Same restore for the debt termination reason, also ignoring any exception.
                    if (InputDropDownAdosagMegszOkaID.Items.FindByValue(VISSZA_AdosagMegszuntetesOkaID) == null)
                        InputDropDownAdosagMegszOkaID.Items.Add(new ListItem(VISSZA_AdosagMegszuntetesOkaTEXT, VISSZA_AdosagMegszuntetesOkaID));

                    InputDropDownAdosagMegszOkaID.Value = VISSZA_AdosagMegszuntetesOkaID;
                }
                catch (Exception) { /* Ilyen nem létezik, csak visszamentjuk a változást, nem okoz hibát .. */ }
            }

            // Adósság - beállítjuk a adósság kötelezőséget/megjelenítést
            if (IsAdosagRendezesi)
            {
                // Exactly one of the two reason dropdowns is mandatory. In debt-settlement mode
                // the debt dropdown is required and shown; otherwise the simple one is required
                // and the debt dropdown is hidden.
                InputDropDownAdosagMegszOkaID.Kotelezo = 1;
                InputDropDownSimpleMegszOkaID.Kotelezo = 0;
                InputDropDownAdosagMegszOkaID.Visible = true;
            }
            else
            {
                InputDropDownAdosagMegszOkaID.Kotelezo = 0;
                InputDropDownSimpleMegszOkaID.Kotelezo = 1;
                InputDropDownAdosagMegszOkaID.Visible = false;
            }

            // Felülvizsgálati időszak beállítása
            if (TabPanelTempControlEllFelulvizsgalat.Enabled && InputDateGondozasHatarozatJogeros.Text.Length > 0)
            {
                // The review tab's Enabled state tested above is the one left from before this
                // call, because jogcimValt sets it for the new title further down. The lookup runs
                // only when a final-decision date has been entered.
                string kerSql1 = @"SELECT FelvizsgalatIdoszakeve FROM EllForma WHERE EllFormaID=" + EllatasJogcim1.getEllFormaID();
                System.Data.DataRow resultDR = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataRow>(con, kerSql1, null, null, false); // ellatasForma FelvizsgalatIdoszakeve mező

                // Ha az időszak meg van adva és nem 0, akkor beállítjuk
                if (resultDR["FelvizsgalatIdoszakeve"].ToString().Length > 0
                    && !resultDR["FelvizsgalatIdoszakeve"].ToString().Equals("0"))
                {
                    // The review period is set only when the form's value is non-empty and not
                    // "0". Otherwise the frame keeps whatever period it already had.
                    FelulvizsgFrameBase.FelulvizsIdoszak = resultDR["FelvizsgalatIdoszakeve"].ToString();
                }
            }

            if (ModulID == "13")
            {
                // Disables the environment-study tab in module "13"; jogcimValt repeats this step.
                TabPanelTempControlellKornyezetVizsgalat.Enabled = false;
            }

            // Felvételi mezők megjelenítése
            LabelPFelvUgyfelID.Visible = TextBoxInPairsPFelvUgyfelID.Visible = LabelPFelvszulido.Visible = TextBoxInPairsPFelvUszulido.Visible = BrowseControlPFelvUgyfelIDBrowse.Visible = LabelPFelvJogiSzemelyID.Visible = TextBoxInPairsPFelvJogiSzemelyID.Visible = BrowseControlPfelvJogiSzemelyIDBrowse.Visible = !IsAdosagRendezesi;

            // The remaining setters run in order on the same connection. jogcimValt fixes field
            // visibility for the title, then the auto-termination, validator, one-person income
            // control and form settings are updated, and finally the payment-related visibility
            // from PtellVisible(con) is applied.
            ifEllformaChange();

            jogcimValt(con);
            ifAutomatikusMegszuntetes(EllatasJogcim1.getEllFormaID(), ImageButtonKorabbiAthoz);

            setValidators();

            EgyFoJovControlMegall.resetControl(true, true);

            ChangeEllformaBeallitasok(EllatasJogcim1.getEllFormaID());
            setPtlVisible(PtellVisible(con));
        }


        private void EllformaSelectedIndexChanged(object sender, EventArgs e)
        {
            // A freshly constructed connection is closed, so the state check always opens it. The
            // using block closes it again after ellatasValt returns.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open) con.Open();

                ellatasValt(con);
            }
        }

        private void InputDateFolyositasDatum_GetTextBoxDB_TextChanged(object sender, EventArgs e)
        {
            // The end date is filled only when it is empty, in module "13", for forms "1201" or
            // "1101", and for a title containing "Rendszeres" or "Egyéb gyakoriságú".
            if (ModulID == "13" && 
                (EllatasJogcim1.getEllFormaID() == "1201" || EllatasJogcim1.getEllFormaID() == "1101") && 
                (EllatasJogcim1.getJogcim().Contains("Rendszeres") || EllatasJogcim1.getJogcim().Contains("Egyéb gyakoriságú")) && 
                InputDateMegszunesDatuma.GetTextBoxDB.Text.Length == 0) 
            {
                // The end date becomes one year after the payment start, minus one day. For
                // example, a start on the 1st of a month gives the last day of the previous month
                // one year later. Any exception while reading or setting the dates is ignored,
                // leaving the end date empty.
                try { InputDateMegszunesDatuma.Date = InputDateFolyositasDatum.Date.AddYears(1).AddDays(-1); } catch (Exception) { } 
            }
        }

        private void InputDateFellebbezesDatuma_GetTextBoxDB_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The label and button depend on the JovSzamolas setting. When it equals "0", the
        /// LBL_EGYFO label is used and the income button is shown; any other value gives LBL_FOGYE
        /// and hides the button. If reading the settings throws, for example on a missing key, the
        /// control keeps its previous label.
        /// </summary>
        private void ChangeEllformaBeallitasok(string ellformaid)
        {
            try
            {
                EllatasJogcim1.readEllformaBeallitasok();

                bool statSzamol = EllatasJogcim1.GetEllformaBeallitasok["JovSzamolas"].ToString().Equals(0.ToString());

                EgyFoJovControlMegall.Label = statSzamol ? LBL_EGYFO : LBL_FOGYE;
                EgyFoJovControlMegall.ButtonShowEgyFoJov.Visible = statSzamol;
            }
            catch (Exception) { }
        }

        private void EllatasJogcim1_Jogcim_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A title change reruns only jogcimValt. The termination-reason lists and the other
            // form-level settings set in ellatasValt are not rebuilt.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open) { con.Open(); }

                jogcimValt(con);
            }
        }

        /// <summary>
        /// Takes an open connection and reads the title's Folyositas code. 'E' hides the
        /// termination block, disables the review tab and hides the first and last payment fields.
        /// 'R' shows them. Any other code leaves these fields as they were, and only the module,
        /// card and checkbox rules below apply.
        /// </summary>
        private void jogcimValt(SqlConnection con)
        {
            // ellátás forma-ID
            string ellformaid = EllatasJogcim1.getEllFormaID();

            // ellátás jogcím-ID
            string jogcimid = EllatasJogcim1.getJogcimID();

            // folyósítás típusa
            string kerStr = "SELECT Folyositas FROM EllJogcim WHERE JogcimID = {0}";
            string folyositas = Fuggvenyek.DBFuncs.getValueFromSqlCon<string>(con, string.Format(kerStr, jogcimid), null, "Folyositas", false);

            // A megszüntetési mezők csak rendszeres folyósítás (R) esetén látszanak
            if (folyositas.Equals("E"))
            {
                // This hide list also covers the reason text and the entitlement-end date. The 'R'
                // branch below does not show those two through this call; it handles the
                // entitlement-end date separately.
                Fuggvenyek.Control_Functions.setControlsVisible(false, LabelMegszuntetes, InputDateMegszunesDatuma, 
                    GraphicalCheckBoxMegszunt, LabelMegszUgyiratszam, TextBoxDBMegszUgyiratszam, MessageControlMegszUgyiratszam, 
                    InputDropDownSimpleMegszOkaID, MessageControlMegszOkaID, LabelMegszEgyFoJov, TextBoxDBMegszEgyFoJov, 
                    MessageControlMegszEgyFoJov, BrowseControlMegszEgyFoJovBrowse, InputDateMegsz_HatKelte, InputDateMegsz_HatJogero, 
                    GraphicalCheckBoxMegsz_Fellebbezett, InputTextMegsz_indok, InputDateJogosultsagVege);


                TabPanelTempControlEllFelulvizsgalat.Enabled = false;

                GraphicalCheckBox_NincsKerelem.Visible = true;
                GraphicalCheckBoxEgyedulNevelo.Visible = false;
                GraphicalCheckBoxEgyebGyak.Visible = false;

                LabelElsoKifizetes.Visible = LabelUtolsoKifizetes.Visible = TextBoxDBElsoKifizetes.Visible = TextBoxDBUtolsoKifizetes.Visible = false;
                RequiredFieldValidatorElsoKifizetes.Enabled = false;

            }
            else if (folyositas.Equals("R"))
            {
                Fuggvenyek.Control_Functions.setControlsVisible(true, LabelMegszuntetes, InputDateMegszunesDatuma, 
                    GraphicalCheckBoxMegszunt, LabelMegszUgyiratszam, TextBoxDBMegszUgyiratszam, MessageControlMegszUgyiratszam, 
                    InputDropDownSimpleMegszOkaID, MessageControlMegszOkaID, LabelMegszEgyFoJov, TextBoxDBMegszEgyFoJov, 
                    MessageControlMegszEgyFoJov, BrowseControlMegszEgyFoJovBrowse, InputDateMegsz_HatKelte, InputDateMegsz_HatJogero, 
                    GraphicalCheckBoxMegsz_Fellebbezett);

                TabPanelTempControlEllFelulvizsgalat.Enabled = true;

                GraphicalCheckBoxEgyebGyak.Visible = true;

                if (folyositas.Equals("R") && EllatasJogcim1.getJogcim().Contains("Egyéb gyakoriságú")) 
                { 
                    // A title containing "Egyéb gyakoriságú" ticks both the other-frequency
                    // checkbox and the monthly-regular-other box.
                    GraphicalCheckBoxEgyebGyak.Checked = true;
                    TextBoxDBHaviRendszeresEgyeb.Checked = true;
                }

                // The entitlement-end date is shown only in module "14", and only when the form is
                // neither IDS_KGY_T nor IDS_ESZOLG_T.
                InputDateJogosultsagVege.Visible = !new[] {EllformaConst.IDS_KGY_T, EllformaConst.IDS_ESZOLG_T}.Contains(EllatasJogcim1.getEllFormaID()) && ModulID == "14";
                if (EllatasJogcim1.DropDownEllforma.SelectedItem.Text.IndexOf("Pénzben") != -1)
                {
                    // For forms whose dropdown text contains "Pénzben", the payment fields and
                    // their validator follow PtellVisible. Here it is called with null instead of
                    // the open connection.
                    LabelElsoKifizetes.Visible = LabelUtolsoKifizetes.Visible = TextBoxDBElsoKifizetes.Visible = TextBoxDBUtolsoKifizetes.Visible = 
                        RequiredFieldValidatorElsoKifizetes.Enabled = PtellVisible(null);
                    
                    
                }
                else
                {
                    LabelElsoKifizetes.Visible = LabelUtolsoKifizetes.Visible = TextBoxDBElsoKifizetes.Visible = TextBoxDBUtolsoKifizetes.Visible = 
                        RequiredFieldValidatorElsoKifizetes.Enabled = false;
                }
            }

            if (ModulID == "13")
            {
                TabPanelTempControlellKornyezetVizsgalat.Enabled = false;
            }

            // The card-payment checkbox is shown only for 'E' payments in modules "13" and "14".
            // The card and pocket fields below follow its Checked state, which hiding the checkbox
            // does not change.
            GraphicalCheckBoxTelepKartyaFiz.Visible = folyositas.Equals("E") && (ModulID == "13" || ModulID == "14");

            LabelUgyfelKartyaID.Visible = DropDownListUgyfelKartyaID.Visible = GraphicalCheckBoxTelepKartyaFiz.Checked;
            LabelZsebID.Visible = DropDownListZsebID.Visible = GraphicalCheckBoxTelepKartyaFiz.Checked;

            LabelIskola.Visible = DropDownListDBIskola.Visible = ModulID == "13";

            if (GraphicalCheckBoxTelepKartyaFiz.Checked)
            {
                RequiredFieldValidatorUgyfelKartyaID.Enabled = true;
                RequiredFieldValidatorZsebID.Enabled = true;
            }
            else
            {
                RequiredFieldValidatorUgyfelKartyaID.Enabled = false;
                RequiredFieldValidatorZsebID.Enabled = false;
            }


            // This runs after the 'E' branch hid GraphicalCheckBoxEgyedulNevelo. For forms "1101"
            // and "1201" that checkbox therefore ends up visible whatever the payment type.
            GraphicalCheckBoxEgyedulNevelo.Visible = GraphicalCheckBoxGyamulKirendelt.Visible = GraphicalCheckBoxTartosBeteg.Visible = ellformaid.Equals("1101") || ellformaid.Equals("1201");
        }

        public int setMegszuntetesDivHeight()
        {
            // Returns 120 only when the termination label is visible and the checkbox is checked;
            // otherwise it returns 1.
            if ((LabelMegszuntetes.Visible && GraphicalCheckBoxMegszunt.Checked))
            {
                return 120;
            }
            return 1;
        }

        public int setMegszuntetesDivHeightPlus()
        {
            // Returns 1 only when the termination label is hidden and the title contains
            // "Egyszeri"; otherwise it returns 20.
            if ((LabelMegszuntetes.Visible || !EllatasJogcim1.getJogcim().Contains("Egyszeri")))
            {
                return 20;
            }
            return 1;
        }

        protected void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows are changed; header and footer rows pass through untouched.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Állapotképek tooltipjei
                Image ImageLockClosed = e.Row.Cells[Fuggvenyek.Control_Functions.getColumnIndexByName(SzukitoControlMaster.Grid, "URL")].Controls[0] as Image;
                if ((ImageLockClosed) != null)
                {
                    string Feltetel;
                    Feltetel = ImageLockClosed.ImageUrl;
                    // The checks are separate ifs, not else-ifs. A URL containing several colour
                    // words gets the tooltip of the last one matched, with RED checked last.
                    if (Feltetel.Contains("GRAY")) ImageLockClosed.ToolTip = "Egyszeri";
                    if (Feltetel.Contains("GREEN")) ImageLockClosed.ToolTip = "Szünetel";
                    if (Feltetel.Contains("PURPLE")) ImageLockClosed.ToolTip = "Folyamatban";
                    if (Feltetel.Contains("RED")) ImageLockClosed.ToolTip = "Megszünt";
                }

                // The link points to the same page with the current query kept.
                // penzugyadatokFelvID is set to the row's FelvetelID, replacing any value already
                // in the query. The whole URL is attribute-encoded before it is placed in the
                // href.
                var penzugyQuery = HttpUtility.ParseQueryString(this.Page.Request.Url.Query);
                penzugyQuery["penzugyadatokFelvID"] = DataBinder.Eval(e.Row.DataItem, "FelvetelID").ToString();
                e.Row.Cells[2].Text = "<a href='" + HttpUtility.HtmlAttributeEncode(this.Page.Request.Url.GetLeftPart(UriPartial.Path) + "?" + penzugyQuery.ToString()) + "'><img src='../../../images_elemek/money_papir_png_32x20.png' title='Pénzügyi adatok megtekintése' /> </a> ";
            }
        }

        protected void TempControlPenzugy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                try
                {
                    // The status image is expected in column 7. Any exception, for example a row
                    // with fewer cells or no controls, is ignored and leaves the row without a
                    // tooltip.
                    if ((e.Row.Cells[7].Controls[0]) is Image)
                    {
                        Image ImageLockClosed = (((Image)e.Row.Cells[7].Controls[0]));

                        if ((ImageLockClosed) != null)
                        {
                            string Feltetel;
                            Feltetel = ImageLockClosed.ImageUrl;
                            if (Feltetel.Contains("GRAY")) ImageLockClosed.ToolTip = "Részben Fizetve";
                            if (Feltetel.Contains("GREEN")) ImageLockClosed.ToolTip = "Visszafizetve";
                            if (Feltetel.Contains("PURPLE")) ImageLockClosed.ToolTip = "Nincs Fizetve";
                            if (Feltetel.Contains("RED")) ImageLockClosed.ToolTip = "Fizetve";
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        private void GraphicalCheckBoxMegszunt_CheckedChanged(object sender, EventArgs e)
        {
            // Checking is refused when the title has no "Egyszeri", no final-decision date has
            // been entered, and the form is not "2211". In that case a message is shown, a script
            // scrolls the page to the bottom on load, and the checkbox is unchecked again.
            if (GraphicalCheckBoxMegszunt.Checked && !EllatasJogcim1.getJogcim().Contains("Egyszeri") && InputDateGondozasHatarozatJogeros.Text.Length == 0 && !EllatasJogcim1.getEllFormaID().Equals("2211") )
            {
                MyMasterPage.setLBLMessage("Csak végleges ellátást lehet megszüntetni!", false);
                ClientScript.RegisterClientScriptBlock(GetType(), "", "window.onload=function(){window.scrollTo(0,document.body.scrollHeight)};", true);
                GraphicalCheckBoxMegszunt.Checked = false;
            }
            else
            {
                // Megszüntetési kitöltése kötelező
                if (GraphicalCheckBoxMegszunt.Checked)
                {
                    // While termination is checked, the reason and decision date become required
                    // and the review frame's buttons are disabled; unchecking reverses all three.
                    InputDropDownSimpleMegszOkaID.Required = true;
                    InputDateMegsz_HatKelte.Required = true;
                    
                    TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                }
                else
                {
                    InputDropDownSimpleMegszOkaID.Required = false;
                    InputDateMegsz_HatKelte.Required = false;

                    TempControlEllFelulvizsgalat.setButtonsEnabledProperty(true);
                }

                GraphicalCheckBoxMegszuntCheckVisible();
            }
        }

        private void GraphicalCheckBoxMegszuntSetVisible()
        {
            // Acts only in module "13". Unlawful-benefit questions are shown only for a checked
            // termination on an 'R' title. The bad-faith dropdown appears only when the first
            // answer is "1", and the refund fields only when the bad-faith answer is also "1".
            if (MyMasterPage.getModulID().ToString() == "13")
            {
                if (GraphicalCheckBoxMegszunt.Checked)
                {
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                    {
                        // The title's Folyositas code is read again from EllJogcim here with a new
                        // connection, rather than taken from jogcimValt.
                        if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }

                        try
                        {
                            string ellformaid = EllatasJogcim1.getEllFormaID();
                            // ellátás jogcím-ID
                            string jogcimid = EllatasJogcim1.getJogcimID();

                            // folyósítás típusa
                            string kerStr = "SELECT Folyositas FROM EllJogcim WHERE JogcimID = {0}";
                            string folyositas = Fuggvenyek.DBFuncs.getValueFromSqlCon<string>(con, string.Format(kerStr, jogcimid), null, "Folyositas", false);

                            if (folyositas.Equals("R"))
                            {
                                InputDropDownJogosulatlanEllatas.Visible = true;
                                InputDropDownJogosulatlanEllatas.Required = true;
                                if (InputDropDownJogosulatlanEllatas.Value == "1") // Igen
                                {
                                    InputDropDownRosszhiszemu.Visible = true;
                                    InputDropDownRosszhiszemu.Required = true;
                                    if(InputDropDownRosszhiszemu.Value == "1") // Igen
                                    {
                                        InputDateVisszateritesKezdete.Visible = true;
                                        InputDateVisszateritesVege.Visible = true;
                                        InputTextVisszateritendoOsszeg.Visible = true;
                                    }
                                    else // Nem
                                    {
                                        InputDateVisszateritesKezdete.Visible = false;
                                        InputDateVisszateritesVege.Visible = false;
                                        InputTextVisszateritendoOsszeg.Visible = false;
                                    }
                                }
                                else // Nem
                                {
                                    InputDropDownRosszhiszemu.Visible = false;
                                    InputDropDownRosszhiszemu.Required = false;
                                    InputTextVisszateritendoOsszeg.Visible = false;
                                    InputDateVisszateritesVege.Visible = false;
                                    InputDateVisszateritesKezdete.Visible = false;
                                }
                            }
                            else
                            {
                                InputDropDownJogosulatlanEllatas.Visible = false;
                                InputDropDownJogosulatlanEllatas.Required = false;
                                InputDropDownRosszhiszemu.Visible = false;
                                InputDropDownRosszhiszemu.Required = false;
                            }
                        }
                        catch { }
                    }
                }
                else
                {
                    InputDropDownJogosulatlanEllatas.Visible = false;
                    InputDropDownJogosulatlanEllatas.Required = false;
                    InputDropDownRosszhiszemu.Visible = false;
                    InputDropDownRosszhiszemu.Required = false;
                    InputTextVisszateritendoOsszeg.Visible = false;
                    InputDateVisszateritesVege.Visible = false;
                    InputDateVisszateritesKezdete.Visible = false;
                }
            }
        }
        private void GraphicalCheckBoxMegszuntCheckVisible()
        {
            // The termination label is visible only when termination is checked and the title has
            // no "Egyszeri".
            LabelMegszuntetes.Visible = GraphicalCheckBoxMegszunt.Checked && !EllatasJogcim1.getJogcim().Contains("Egyszeri");


            // Kiírja a Lejárat dátumát a Felülvizsgálatnál beállított dátumra, ha létezik.
            if (GraphicalCheckBoxMegszunt.Checked && InputDropDownSimpleMegszOkaID.SelectedIndex == 0)
            {
                System.Data.DataTable resultDT = TempControlEllFelulvizsgalat.getDataTable();
                if (resultDT != null)
                {
                    System.Data.DataRow[] resultDR = resultDT.Select("DONTES_TIPUSA='M'");

                    if (resultDR != null && resultDR.Length > 0) // Ha nem üres..
                    {
                        try
                        {
                            InputDateMegszunesDatuma.Text = resultDR[0]["MegszDatum"].ToString().ToDateFormat(true, false);
                            InputDropDownSimpleMegszOkaID.Value = resultDR[0]["MegszOkaID"].ToString();

                            MessageControlMegszunes.myInitPage(false, "A 'Lejárat dátuma' a felülvizsgálatnál beállított megszüntető dátumra állt", "640", null);
                        }
                        catch (System.Exception) { }
                    }
                }
            }

        }

        private void GraphicalCheckBoxTelepKartyaFiz_CheckedChanged(object sender, EventArgs e)
        {
            LabelUgyfelKartyaID.Visible = DropDownListUgyfelKartyaID.Visible = GraphicalCheckBoxTelepKartyaFiz.Checked;
            LabelZsebID.Visible = DropDownListZsebID.Visible = GraphicalCheckBoxTelepKartyaFiz.Checked;
            // Unchecking clears the selection of both dropdowns and blanks the text of the item
            // that is then selected.
            if (!GraphicalCheckBoxTelepKartyaFiz.Checked)
            {
                DropDownListUgyfelKartyaID.SelectedValue = "";
                DropDownListUgyfelKartyaID.SelectedItem.Text = "";
                DropDownListZsebID.SelectedValue = "";
                DropDownListZsebID.SelectedItem.Text = "";
            }

            // The card and pocket validators are on exactly while card payment is checked.
            if (GraphicalCheckBoxTelepKartyaFiz.Checked)
            {
                RequiredFieldValidatorUgyfelKartyaID.Enabled = true;
                RequiredFieldValidatorZsebID.Enabled = true;
            }
            else
            {
                RequiredFieldValidatorUgyfelKartyaID.Enabled = false;
                RequiredFieldValidatorZsebID.Enabled = false;
            }
        }

        private void TelepKartyaSelectedIndexChanged(object sender, EventArgs e)
        {
            // The pocket dropdown is shown only when a card is selected.
            LabelZsebID.Visible = DropDownListZsebID.Visible = DropDownListUgyfelKartyaID.SelectedValue.Length > 0;

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
                
                // The placeholders in SelectCommand are replaced as text. With no card chosen,
                // "-1" is used. The date is cut down by SqlErtek to digits and date separators,
                // falling back to "1980.01.01" when nothing remains.
                Fuggvenyek.Control_Functions.fillControl(con, new ListControl[] { DropDownListZsebID }, DSZseb.SelectCommand.Replace("@kartyaId", DropDownListUgyfelKartyaID.SelectedValue.Length > 0 ? DropDownListUgyfelKartyaID.SelectedValue : "-1").Replace("@datum", SqlErtek(InputDateFelvetelDatuma.Text, ".-/ :", "1980.01.01")), string.Empty, string.Empty, true);
            }
        }

        /// <summary>
        /// The pockets are filled before the card list is reloaded, so they use the card selection
        /// still current at that moment. Both selections are saved first and restored afterwards,
        /// and an item the new lists lack is added back so the old choice stays selected.
        /// </summary>
        private void rechargeDropDownListZseb(SqlConnection con)
        {
            string zsebid = DropDownListZsebID.SelectedValue;
            string zsebtext = DropDownListZsebID.SelectedItem.Text;
            string cardid = DropDownListUgyfelKartyaID.SelectedValue;
            string cardtext = DropDownListUgyfelKartyaID.SelectedItem.Text;

            Fuggvenyek.Control_Functions.fillControl(con, new ListControl[] { DropDownListZsebID }, DSZseb.SelectCommand.Replace("@kartyaId", DropDownListUgyfelKartyaID.SelectedValue.Length > 0 ? DropDownListUgyfelKartyaID.SelectedValue : "-1").Replace("@datum", SqlErtek(InputDateFelvetelDatuma.Text, ".-/ :", "1980.01.01")), string.Empty, string.Empty, true);
            Fuggvenyek.Control_Functions.fillControl(con, new ListControl[] { DropDownListUgyfelKartyaID }, DSUgyfelKartya.SelectCommand.Replace("@ugyfelId", SqlErtek(TextBoxInPairsUgyfelID.TextId, "", "-1")).Replace("@datum", SqlErtek(InputDateFelvetelDatuma.Text, ".-/ :", "1980.01.01")), string.Empty, string.Empty, true);

            try
            {
                if (DropDownListZsebID.Items.FindByValue(zsebid) == null)
                    DropDownListZsebID.Items.Add(new ListItem(zsebtext, zsebid));

                DropDownListZsebID.SelectedValue = zsebid;
            }
            catch (Exception) { }

            try
            {
                if (DropDownListUgyfelKartyaID.Items.FindByValue(cardid) == null)
                    DropDownListUgyfelKartyaID.Items.Add(new ListItem(cardtext, cardid));

                DropDownListUgyfelKartyaID.SelectedValue = cardid;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Az SQL szövegbe illesztett értékből csak a számjegyeket és a megengedett jeleket hagyja meg
        /// </summary>
        private static string SqlErtek(string ertek, string engedettJelek, string alapertek)
        {
            // Keeps only digits and characters found in engedettJelek, and returns alapertek when
            // nothing is left. Example: "12a-3" with ".-/ :" becomes "12-3", while "abc" returns
            // the default.
            string szurt = new string(ertek.Where(c => char.IsDigit(c) || engedettJelek.IndexOf(c) >= 0).ToArray());
            return szurt.Length > 0 ? szurt : alapertek;
        }

        protected void ImageButtonPostButtonYES_Click(object sender, ImageClickEventArgs e)
        {
            // LabelPostType "1" selects update; any other text selects myPost. The confirmation
            // popup is hidden afterwards in both cases.
            if (LabelPostType.Text.Equals("1"))
                update(true, false);
            else
                myPost(true, false);

            PopupPost.Hide();
        }

        private void osszegPenznemInit(SqlConnection con)
        {

            // Returns early when an amount is already typed or no title is selected. Otherwise the
            // amount and currency are computed from the title, the prescription date and the form.
            if (TextBoxDBPenzOsszeg.Text != "" || EllatasJogcim1.getJogcim().Length==0) // ha már van beírt összeg vagy nincs jogcím, nem számolunk
                return;

            string penznemid = null;
            double osszeg = Common.TamogatasAlap.osszegPenznemInit(con, EllatasJogcim1.getJogcimID(), TextBoxDBEloirasDatum.Text, out penznemid,EllatasJogcim1.getEllFormaID());
        }
        static double GetOsszegValue(int? nKepletID, DateTime? Datum)
        {
            // Runs the EllGetFunctionValue procedure with the formula id and date, passing "null"
            // for a missing value of either. The result comes back through the integer @retval
            // output. A null or DBNull result from the first returned row gives 0.
            StoredProcedure sp = new StoredProcedure("EllGetFunctionValue");

            sp.addVariablesQ(Fuggvenyek.StringFunctions.EllenorzoFuggvenyek.isNull(nKepletID, "null"), Datum.HasValue ? Datum.Value.ToStr(true, false) : "null");
            sp.addOUTVariable("@retval", SQLType.INT());

            DataRow result = sp.Exec()[0];

            double? retVal = (result["retval"]) != null && result["retval"] != DBNull.Value ? double.Parse(result["retval"].ToString()) : 0;
            return retVal ?? 0;
        }

        /// <summary>
        /// Ha le van zárva a csoport, akkor tiltja a paneleket
        /// </summary>
        ///
        public void DisablePanels()
        { 
            // Panels are enabled when the group is not locked. When it is locked, they are
            // disabled, the result is stored in ViewState under VIEWS_CTRLSET, and the record is
            // marked locked in the master control.
            if (!IsLezart) EnablePanels();
            else
            {
                ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] = Fuggvenyek.Control_Functions.DisabledDataPanels(panels, true,null);
                MyMasterControl.setLezartRec();
            }
        }
    }
}
