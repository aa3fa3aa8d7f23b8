/*
 * Reacts to changes on the support record form: when the provision form or the entitlement
 * (jogcim) changes, it reloads the termination reasons, shows or hides the termination, review and
 * suspension fields, and resets the dependent amount controls. Each event handler opens its own
 * SqlConnection and passes it down, so ellatasValt, jogcimValt and rechargeDropDownListMegszOkaID
 * all run on one connection per postback. The TempControl data tables for reviews and payments are
 * shared state: termination dates and reasons are read from the first review row with decision
 * type 'M', and unpaid instalments after the termination date are removed from the payment table.
 * The remaining members render grid rows, handle the post confirmation popup, initialise amounts,
 * call a formula stored procedure and copy review dates to and from FelulvizsgFrameBase.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.Fuggvenyek;
using kozszolgalati.pages.UserControls.SpecialControls;

using AjaxControlToolkit;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.Common.StoredProcedures;
using kozszolgalati.pages.Common.StoredProcedures.Base;
using BelneDex;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Tamogatasok : System.Web.UI.Page
    {
        /// <summary>
        /// Lets only numeric text reach the concatenated SQL: long.TryParse accepts surrounding
        /// whitespace, so " 42" gives "42", while null, "abc" or a value beyond the long range
        /// gives the literal NULL.
        /// </summary>
        private static string ToSqlId(string value)
        {
            long id;
            return long.TryParse(value, out id) ? id.ToString() : "NULL";
        }

        /// <summary>
        /// Returns a suggested termination date, or null when any condition fails. The conditions
        /// are: the form is 2104, the selected reason is linked to the code KERTE_A_MEGSZUNTETEST,
        /// a review row with decision 'M' has the same MegszOkaID, and the derived date differs
        /// from the entered one.
        /// </summary>
        private string chkMegszunesOkaMagaKerte()
        {
            string ret = null;
            if (new string[]{"2104"}.Contains(EllatasJogcim1.getEllFormaID()))
            {
                using (SqlConnection Con = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    // LEFT OUTER JOIN combined with the WHERE on PT.Kod keeps only linked reasons;
                    // when ToSqlId yields NULL, "MegszOkaID = NULL" matches nothing under default
                    // null handling, so no row is returned.
                    string q = string.Format(@"SELECT DISTINCT MO.PTellKodID FROM EllMegszuntetesOka MO 
 LEFT OUTER JOIN PTell_Kodtabla PT ON MO.PTellKodID = PT.ID 
 WHERE PT.Kod IN('KERTE_A_MEGSZUNTETEST') 
 AND MO.MegszOkaID = {0} ", ToSqlId(this.DropDownListMegszOkaID.SelectedValue));
                    DataRow row = DBFuncs.getValueFromSqlCon<DataRow>(Con, q);
                    if (row != null)
                    {
                        DataTable dt = TempControlEllFelulvizsgalat.getDataTable();

                        if (dt != null)
                        {
                            // Only the first matching review row is used, even if several rows
                            // carry decision 'M'.
                            DataRow[] rows = dt.Select("DONTES_TIPUSA='M'");
                            if (rows != null && rows.Length > 0)
                            {
                                try
                                {
                                    // Any conversion failure in this block is swallowed and leaves
                                    // ret null, so a bad date in the review table means no
                                    // suggestion.
                                    string s_MegszDatum = rows[0]["MegszDatum"].ToString().ToDateFormat(true);
                                    if (s_MegszDatum == null || s_MegszDatum.Equals(""))
                                    {
                                        // With no termination date on the review row, the date is
                                        // derived from its Datum: one month is added and ToLastDay
                                        // is applied. AddMonths clamps to the month's end, so a
                                        // 31st in January becomes the 28th or 29th of February.
                                        s_MegszDatum = rows[0]["Datum"].ToString().ToDateFormat(true);
                                        DateTime dt2 = Convert.ToDateTime(s_MegszDatum);
                                        dt2 = dt2.AddMonths(1).ToLastDay();
                                        s_MegszDatum = dt2.ToString("yyyy.MM.dd");
                                    }
                                    if (this.DropDownListMegszOkaID.SelectedValue.Equals(rows[0]["MegszOkaID"].ToString()))
                                    {
                                        // Plain string comparison, so the suggestion disappears
                                        // only when the textbox holds exactly the same yyyy.MM.dd
                                        // text.
                                        if (!s_MegszDatum.Equals(this.InputDateMegszunesDatuma.GetTextBoxDB.Text))
                                        {
                                            ret = s_MegszDatum;
                                        }
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Removes unpaid instalments that fall due after the termination date from the payment
        /// temp table and writes the table back. If the table is empty, it is first filled from the
        /// database via TempControlGridInitManual and read again.
        /// </summary>
        private void deletePugyTemp()
        {
            DataTable dtpugyiadatok = TempControlPenzugy.getDataTable();
            if (dtpugyiadatok == null || dtpugyiadatok.Rows.Count == 0)
            {
                using (SqlConnection Con = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    if (!Con.State.Equals(ConnectionState.Open))
                    {
                        Con.Open();
                    }
                    // TempControlGridInitManual needs the opened connection; the table is then
                    // re-read because the grid control holds the freshly loaded data.
                    WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(Con, MyMasterPage, TabPanelTempControlPugyPenzugy, null);
                    dtpugyiadatok = TempControlPenzugy.getDataTable();
                }
            }
            if (dtpugyiadatok == null || dtpugyiadatok.Rows.Count == 0)
            {
                return;
            }
            string select = string.Format("Fizetve='N' AND EsedekesDatum>'{0}'",
                this.InputDateMegszunesDatuma.GetTextBoxDB.Text);
            // Selects unpaid rows (Fizetve='N') whose due date is later than the termination date
            // text.
            DataRow[] r = dtpugyiadatok.Select(select);
            if (r.Length > 0)
            {
                foreach (DataRow row in r)
                {
                    // DataRow.Delete removes rows that were only added and marks the others as
                    // Deleted, so they stay in the table until changes are accepted.
                    row.Delete();
                }
                // The narrowing condition is re-applied only when something was actually deleted.
                setNarrowCondition();
            }
            TempControlPenzugy.setDataTable(dtpugyiadatok);
        }

        /// <summary>
        /// Runs the form-change chain in order: KgyPlus sets the disbursement date, fillSzunetOka
        /// reloads suspension reasons, and ellatasValt redoes the form-dependent setup before the
        /// jogcim preselection below.
        /// </summary>
        private void EllformaSelectedIndexChanged(object sender, EventArgs e)
        {
            using (SqlConnection Con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (Con.State != System.Data.ConnectionState.Open)
                {
                    Con.Open();
                }
                this.KgyPlus();
                this.fillSzunetOka(Con);
                ellatasValt(Con);
                try
                {
                    // For a new record of form IDS_FHT_P with at least two jogcim items, this
                    // preselects the item with the smallest numeric value, skipping item 0. For
                    // values 7, 3 and 5 in items 1 to 3, the loop moves from 7 to 3 and keeps 3; a
                    // non-numeric value stops it through the swallowed exception.
                    if (this.MyMasterControl.getSelectedID() == null && EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_FHT_P) && EllatasJogcim1.getJogcimDropDown().Items.Count > 1)
                    {
                        EllatasJogcim1.getJogcimDropDown().SelectedIndex = 1;
                        for (int i = 1; i < EllatasJogcim1.getJogcimDropDown().Items.Count; i++)
                        {
                            if (int.Parse(EllatasJogcim1.getJogcimDropDown().SelectedValue) > int.Parse(EllatasJogcim1.getJogcimDropDown().Items[i].Value))
                            {
                                EllatasJogcim1.getJogcimDropDown().SelectedValue = EllatasJogcim1.getJogcimDropDown().Items[i].Value;
                            }
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Rebuilds everything that depends on the provision form: it ensures a jogcim exists,
        /// presets defaults for new records, reloads the termination reasons and review items, sets
        /// the review period, and applies visibility. It then calls jogcimValt and resets the
        /// amount and income controls for the current form.
        /// </summary>
        private void ellatasValt(SqlConnection con)
        {
            string ellforma = EllatasJogcim1.getEllFormaID();
            string jogcim = EllatasJogcim1.getJogcimID();
            string ellselid = this.MyMasterControl.getSelectedID(); 

            if (string.IsNullOrEmpty(jogcim))
            {
                //Egy ellatási forma nem vihető fel jogcim nélkül
                string q = string.Format("INSERT INTO [dbo].[EllJogcim] " +
                    "([Jogcim], [EllFormaID], [SzamolasmodID], [Folyositas], [RogzitoID], [DBTipus])" +
                    "VALUES (N'Nincs', {0}, 1, 1,1, {1})",
                    ToSqlId(ellforma), this.MyMasterPage.getDBTipus());
                // ToSqlId turns an empty or non-numeric form ID into NULL in the insert;
                // afterwards the jogcim list is refreshed so the new 'Nincs' row can be selected.
                DBFuncs.execSqlcon(con, q);

                EllatasJogcim1.JogcimFrissit(con);
                jogcim = EllatasJogcim1.getJogcimID();
            }
            // Defaults below apply only to a new record, which has no selected ID in the master
            // control.
            if (ellselid == null)
            {
                if (new string[] { "2210","2211" }.Contains(ellforma))
                {
                    try
                    {
                        // Picks the first transfer type whose text contains "Nincs"; if none
                        // exists, indexing the empty array throws, and the catch leaves the value
                        // unchanged.
                        var items = from item in ((ListControl)this.InputDropDownUtalasTipusID.GetControl).Items.Cast<ListItem>()
                                    where item.Text.IndexOf("Nincs") > -1
                                    select item.Value;
                        this.InputDropDownUtalasTipusID.Value = items.ToArray()[0];
                    }
                    catch (Exception){}
                }
                if (new string[] { "2210" }.Contains(ellforma) && this.TextBoxInPairsUgyfelID.TextId.Length > 0)
                {
                    this.KozgyogyControlMain.loadElozoLejarta(con, this.TextBoxInPairsUgyfelID.TextId);
                }
            }
            
            this.rechargeDropDownListMegszOkaID(con, ellforma);
            this.FelulvizsgFrameBase.refreshMegszuntetesItems(con, ellforma);
            // For form 2116 with the review tab enabled, the review period in years is read from
            // EllForma; an empty value or "0" leaves the period untouched.
            if (TabPanelTempControlEllFelulvizsgalat.Enabled && "2116".Equals(EllatasJogcim1.getEllFormaID()))
            {
                string q = "SELECT FelvizsgalatIdoszakeve FROM EllForma WHERE EllFormaID=" + EllatasJogcim1.getEllFormaID();
                DataRow row = DBFuncs.getValueFromSqlCon<DataRow>(con, q);
                if (!row["FelvizsgalatIdoszakeve"].ToString().Length.Equals(0) && !row["FelvizsgalatIdoszakeve"].ToString().Equals("0"))
                {
                    this.FelulvizsgFrameBase.FelulvizsIdoszak = row["FelvizsgalatIdoszakeve"].ToString();
                    if (ellselid == null)
                    {
                        // For a new record, the next review date is the admission date plus that
                        // many years, e.g. a period of 2 gives the same day two years later.
                        this.FelulvizsgFrameBase.DateKovFelulVizsgal = this.InputDateFelvetelDatuma.Date.AddYears(Convert.ToInt32(row["FelvizsgalatIdoszakeve"].ToString()));
                    }
                }
            }

            ifEllformaChange();

            setFHTVisible();
            ifAutomatikusMegszuntetes(EllatasJogcim1.getEllFormaID(), ImageButtonKorabbiAthoz);
            // jogcimValt runs after the form setup, using the same connection, so the termination
            // fields and suspension tab follow the jogcim that may have just been created.
            jogcimValt(con);

            setValidators();

            this.InputDropDownSimpleFoglalkOsztalyID.Visible = ellforma.Equals(EllformaConst.IDS_FHT_P);
            // The "all occupation classes" checkbox is shown only when the occupation dropdown is
            // shown and the post button is visible.
            this.DivGraphicalCheckBoxOsszesFoglalkOsztaly.Visible = this.MyMasterControl.getPostButton().Visible &&
                this.InputDropDownSimpleFoglalkOsztalyID.Visible;
            // FOKA support is active only for form IDS_FHT_P, and only for FOKA-entitled users or
            // admins; its visibility follows that flag.
            this.FokaTamogatas.Aktiv = ellforma.Equals(EllformaConst.IDS_FHT_P) && (FokaControl.IsFOKAJogosult(this.Page) || this.MyMasterPage.IsAdmin);
            this.FokaTamogatas.Visible = this.FokaTamogatas.Aktiv;
            // The show-amount button appears for forms in EllFormaIDWithRSz; the amount browse
            // button appears for forms in EllFormaIDWithLft.
            this.SzamolFhtControlUpdate.ButtonShowOsszeg.Visible = Kerelem.EllFormaIDWithRSz.Contains(EllatasJogcim1.getEllFormaID());
            this.BrowseControlPenzOsszeg.getImageButtonBrowse().Visible = Kerelem.EllFormaIDWithLft.Contains(EllatasJogcim1.getEllFormaID());
            this.EgyFoJovControlMegall.resetControl(true, true);
            this.ChangeEllformaBeallitasok(EllatasJogcim1.getEllFormaID());
            this.EgyFoJovExtendedControlMegsz.resetControl(EllatasJogcim1.getEllFormaID(), true, true);
            this.SzamolFhtControlUpdate.resetControl(true, true);
            this.FelulvizsgFrameBase.ChangeEllformaBeallitasok(EllatasJogcim1.getEllFormaID());

            this.setPtlVisible(this.PtellVisible(con));
        }

        /// <summary>
        /// For form 2210 with an admission date filled in, the disbursement date is set 15 days
        /// later, e.g. the 1st gives the 16th; an unparsable date leaves it unchanged.
        /// </summary>
        private void KgyPlus()
        {
            if (this.InputDateFelvetelDatuma.GetTextBoxDB.Text.Length > 0 && new string[] { "2210" }.Contains(EllatasJogcim1.getEllFormaID()))
            {
                try
                {
                    DateTime felvdatum = this.InputDateFelvetelDatuma.GetTextBoxDB.Text.ToDate();
                    this.InputDateFolyositasDatum.GetTextBoxDB.Text =
                        felvdatum.AddDays(15).ToStr(true);
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// Opens its own connection and applies the jogcim-dependent layout through jogcimValt.
        /// </summary>
        private void EllatasJogcim1_Jogcim_SelectedIndexChanged(object sender, EventArgs e)
        {
            using (SqlConnection Con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (Con.State != System.Data.ConnectionState.Open)
                {
                    Con.Open();
                }
                this.jogcimValt(Con);
            }
        }
        /// <summary>
        /// Sets the termination and suspension UI from the jogcim's Folyositas value: "E" hides all
        /// termination fields and disables the review and suspension tabs. "R" shows them and
        /// enables the review tab; any other value leaves visibility as it was, apart from the
        /// suspension tab.
        /// </summary>
        private void jogcimValt(SqlConnection con)
        {
            string ellforma = EllatasJogcim1.getEllFormaID();
            string jogcim = EllatasJogcim1.getJogcimID();
            
            
            string q = "SELECT Folyositas FROM EllJogcim WHERE JogcimID = {0}";

            // Both lookups use ToSqlId, so an empty jogcim or form ID queries with NULL.
            string type = DBFuncs.getValueFromSqlCon<string>(con, string.Format(q, ToSqlId(jogcim)), null, "Folyositas");

            q = "SELECT Szuneteltetheto FROM EllForma WHERE EllFormaID = {0}";
            bool bSzunet = DBFuncs.getValueFromSqlCon<bool>(con, string.Format(q, ToSqlId(ellforma)), null, "Szuneteltetheto");
            // Compares with == so that a null type does not throw here. The checks below compare
            // from the literal side, so a null Folyositas value matches neither type.
            bSzunet = bSzunet && type == "R";

            this.TabPanelTempControlEllSzunet.Enabled = bSzunet;

            if ("E".Equals(type))
            {
                this.LabelMegszuntetes.Visible = false;
                this.InputDateMegszunesDatuma.Visible = false;
                this.GraphicalCheckBoxMegszunt.Visible = false;
                this.LabelMegszUgyiratszam.Visible = false;
                this.TextBoxDBMegszUgyiratszam.Visible = false;
                this.MessageControlMegszUgyiratszam.Visible = false;
                this.LabelMegszOkaID.Visible = false;
                this.DropDownListMegszOkaID.Visible = false;
                this.MessageControlMegszOkaID.Visible = false;
                this.EgyFoJovExtendedControlMegsz.Visible = false;
                this.InputDateMegsz_HatKelte.Visible = false;
                this.InputDateMegszOkKor.Visible = false;
                this.InputDateMegsz_HatJogero.Visible = false;
                this.InputDateJogosultsagVege.Visible = false;
                this.InputTextMegsz_indok.Visible = false;
                this.TabPanelTempControlEllFelulvizsgalat.Enabled =
                this.TabPanelTempControlEllSzunet.Enabled = false;
            }
            else if ("R".Equals(type))
            {
                this.LabelMegszuntetes.Visible = true;
                this.InputDateMegszunesDatuma.Visible = true;
                this.GraphicalCheckBoxMegszunt.Visible = true;
                this.LabelMegszUgyiratszam.Visible = true;
                this.TextBoxDBMegszUgyiratszam.Visible = true;
                this.MessageControlMegszUgyiratszam.Visible = true;
                this.LabelMegszOkaID.Visible = true;
                this.DropDownListMegszOkaID.Visible = true;
                this.MessageControlMegszOkaID.Visible = true;
                this.EgyFoJovExtendedControlMegsz.Visible = true;
                this.InputDateMegsz_HatKelte.Visible = true;
                this.InputDateMegszOkKor.Visible = true;
                this.InputDateMegsz_HatJogero.Visible = true;
                // Under "R", the end-of-entitlement date stays hidden for forms IDS_KGY_T and
                // IDS_ESZOLG_T.
                this.InputDateJogosultsagVege.Visible = 
                    !(EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_KGY_T) || EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_ESZOLG_T));
                this.InputTextMegsz_indok.Visible = true;
                this.TabPanelTempControlEllFelulvizsgalat.Enabled = true;

                // For a new record, the expiry is set through setLejarat; for form 2210 that date
                // is also copied into the KozgyogyControlMain validity field.
                if (this.MyMasterControl.getSelectedID() == null)
                {
                    this.setLejarat(con, true);
                    if (new string[] { "2210" }.Contains(EllatasJogcim1.getEllFormaID()))
                    {
                        this.KozgyogyControlMain.DateErv.Text = this.InputDateMegszunesDatuma.GetTextBoxDB.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Gives 400 only when the termination block is visible and the termination box is checked,
        /// otherwise 1.
        /// </summary>
        public int setMegszuntetesDivHeight()
        {
            return this.LabelMegszuntetes.Visible && this.GraphicalCheckBoxMegszunt.Checked ? 400 : 1;
        }

        public int setMegszuntetesDivHeightPlus()
        {
            // Gives 20 when the termination label is visible or the jogcim text lacks "Egyszeri",
            // and 1 only for a hidden label with an "Egyszeri" jogcim.
            return (this.LabelMegszuntetes.Visible || !this.EllatasJogcim1.getJogcim().Contains("Egyszeri")) ? 20 : 1;
        }

        #region GridView --> TempControl

        protected void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                int n_num = 0;
                foreach (DataControlField field in this.SzukitoControlMaster.Grid.Columns)
                {
                    if (field is CommandField)
                    {
                        n_num++;
                    }
                }
                // Cell 2 becomes a link back to this page with the admission ID set in the query
                // string.
                var penzugyQuery = System.Web.HttpUtility.ParseQueryString(this.Page.Request.Url.Query);
                // Setting the key on the parsed query replaces any existing penzugyadatokFelvID,
                // so the link carries just this row's FelvetelID, with the other parameters kept.
                penzugyQuery["penzugyadatokFelvID"] = DataBinder.Eval(e.Row.DataItem, "FelvetelID").ToString();
                // The whole URL is HTML-encoded because it is placed inside an attribute in the
                // cell's raw text.
                e.Row.Cells[2].Text = "<a href='" + System.Web.HttpUtility.HtmlEncode(this.Page.Request.Url.GetLeftPart(UriPartial.Path) + "?" + penzugyQuery.ToString()) + "'><img src='../../../images_elemek/money_papir_png_32x20.png' title='Pénzügyi adatok megtekintése' /> </a> ";
            }
        }

        /// <summary>
        /// Sets the status image's tooltip from the colour word in its URL. The checks run in
        /// order, so a URL containing both GRAY and RED ends with "Fizetve"; a row without an image
        /// in cell 7 is skipped through the catch.
        /// </summary>
        protected void TempControlPenzugy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                try
                {
                    if (e.Row.Cells[7].Controls[0] is System.Web.UI.WebControls.Image)
                    {
                        System.Web.UI.WebControls.Image img = e.Row.Cells[7].Controls[0] as System.Web.UI.WebControls.Image;
                        if (img != null)
                        {
                            string azon = img.ImageUrl;

                            if (azon.Contains("GRAY"))
                                img.ToolTip = "Részben Fizetve";
                            if (azon.Contains("GREEN"))
                                img.ToolTip = "Visszafizetve";
                            if (azon.Contains("PURPLE"))
                                img.ToolTip = "Nincs Fizetve";
                            if (azon.Contains("RED"))
                                img.ToolTip = "Fizetve";
                        }
                    }
                }
                catch (Exception) { }
            }
        }
        #endregion

        private void GraphicalCheckBoxMegszunt_CheckedChanged(object sender, EventArgs e)
        {
            this.CheckedMegszunt();

        }

        /// <summary>
        /// Applies the termination checkbox. When the termination block would show, the
        /// final-decision date is empty, the form is not IDS_ESZOLG_T and the closing lock is not
        /// lifted, the box is unchecked and the date is made required. Otherwise the reason
        /// dropdown is enabled only while the box is checked.
        /// </summary>
        private void CheckedMegszunt()
        {
            this.LabelMegszuntetes.Visible = this.GraphicalCheckBoxMegszunt.Checked &&
                !this.EllatasJogcim1.getJogcim().Contains("Egyszeri");
            if (this.LabelMegszuntetes.Visible &&
                this.InputDateGondozasHatarozatJogeros.Text.Length == 0 && 
                !this.EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_ESZOLG_T) && !this.PtellDataBAsic.CheckBoxZarasFelold.Checked)
            {
                this.MyMasterPage.setLBLMessage("Csak végleges ellátást lehet megszüntetni!", false);
                this.GraphicalCheckBoxMegszunt.Checked = false;
                this.InputDateGondozasHatarozatJogeros.Must = true;

            }
            else
            {
                this.InputTextSimpleMegszunteto.Enabled = true;
                // With the box checked and no reason chosen (index 0), the date and reason are
                // prefilled from the first review row with decision 'M'. If that reason is not in
                // the list, the setter throws: the date stays filled, but the message is skipped
                // and the terminator field stays enabled.
                if (this.GraphicalCheckBoxMegszunt.Checked && this.DropDownListMegszOkaID.SelectedIndex == 0)
                {
                    DataTable dt = this.TempControlEllFelulvizsgalat.getDataTable();
                    if (dt != null)
                    {
                        DataRow[] rows = dt.Select("DONTES_TIPUSA='M'");
                        if (rows != null && rows.Length > 0)
                        {
                            try
                            {
                                this.InputDateMegszunesDatuma.Text = rows[0]["MegszDatum"].ToString().ToDateFormat(true);
                                this.DropDownListMegszOkaID.SelectedValue = rows[0]["MegszOkaID"].ToString();
                                this.MessageControlMegszunes.myInitPage(false,
                                    "A 'Lejárat dátuma' a felülvizsgálatnál beállított megszüntető dátumra állt",
                                    "640");
                                this.InputTextSimpleMegszunteto.Enabled = false;
                            }
                            catch (Exception) { }

                        }
                    }
                }
                if (this.GraphicalCheckBoxMegszunt.Checked)
                {
                    this.DropDownListMegszOkaID.Enabled = true;
                }
                else
                {
                    this.DropDownListMegszOkaID.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Reloads the termination reasons for the given form while keeping the current choice. The
        /// saved value and text are restored, and appended as an extra item when the new list lacks
        /// them. With an empty or "0" form ID, the list is refilled but the old choice is not
        /// restored.
        /// </summary>
        private void rechargeDropDownListMegszOkaID(SqlConnection con, string ellformaid)
        {
            string id = this.DropDownListMegszOkaID.SelectedValue;
            string text = this.DropDownListMegszOkaID.SelectedItem.Text;
            // Placeholders in the data source's SelectCommand are replaced as text; the form ID
            // goes through ToSqlId, or becomes "0" when empty.
            Control_Functions.fillControl(con, new ListControl[] { this.DropDownListMegszOkaID }, this.DSMegszOka.SelectCommand.Replace("@DBTipus", this.MyMasterPage.getDBTipus().ToString())
                .Replace("@modulid", WinIKSZ.GetModulBit().ToString())
                .Replace("@EllFormaID", string.IsNullOrEmpty(ellformaid) ? "0" : ToSqlId(ellformaid)));
            if (string.IsNullOrEmpty(ellformaid) || ellformaid.Equals("0"))
            {
                return;
            }
            try
            {
                if (this.DropDownListMegszOkaID.Items.FindByValue(id) == null)
                {
                    this.DropDownListMegszOkaID.Items.Add(new ListItem(text, id));
                }
                this.DropDownListMegszOkaID.SelectedValue = id;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// LabelPostType "1" confirms an update, any other value confirms a new post; both run with
        /// yesPostNoSave set, then the popup closes.
        /// </summary>
        protected void ImageButtonPostButtonYES_Click(object sender, ImageClickEventArgs e)
        {
            if (this.LabelPostType.Text.Equals("1"))
            {
                this.update(yesPostNoSave:true);
            }
            else
            {
                this.myPost(yesPostNoSave: true);
            }
            this.PopupPost.Hide();
        }

        /// <summary>
        /// Fills the amount and currency from the jogcim only when the amount box is empty and a
        /// jogcim is chosen. Forms in EllFormaIDWithRSz or EllFormaIDWithLft are skipped, and a
        /// zero amount or empty currency name leaves the field as it was.
        /// </summary>
        private void osszegPenznemInit(SqlConnection con)
        {
            if (this.SzamolFhtControlUpdate.GetTextBoxDB.Text != "" || this.EllatasJogcim1.getJogcim().Length == 0)
            {
                return;
            }
            if (!(Kerelem.EllFormaIDWithRSz.Contains(this.EllatasJogcim1.getEllFormaID()) || 
                Kerelem.EllFormaIDWithLft.Contains(this.EllatasJogcim1.getEllFormaID())))
            {
                string penzname; 
                double dOsszeg = kozszolgalati.pages.Common.TamogatasAlap.osszegPenznemInit(con, this.EllatasJogcim1.getJogcimID(), this.TextBoxDBEloirasDatum.Text, out penzname, EllatasJogcim1.getEllFormaID());
                if (dOsszeg != 0)
                {
                    this.SzamolFhtControlUpdate.GetTextBoxDB.Text = Convert.ToDouble(dOsszeg).ToString();
                }
                if (!string.IsNullOrEmpty(penzname))
                {
                    this.TextBoxDBPenznem.Text = penzname;
                }
            }
            string nowdate = DateTime.Now.ToString("yyyy.MM");

            // Form IDS_GYOD_P always ends with the fixed amount 200000, overriding any value
            // computed above.
            if (this.EllatasJogcim1.getEllFormaID() == EllformaConst.IDS_GYOD_P)
            {
                this.SzamolFhtControlUpdate.GetTextBoxDB.Text = "200000";
            }
        }

        internal static double GetOsszegValue(int? nKepletID, DateTime? Datum)
        {
            StoredProcedure sp = new StoredProcedure("EllGetFunctionValue");
            sp.addVariablesQ(
                StringFunctions.EllenorzoFuggvenyek.isNull(nKepletID, "null"),
                (Datum != null ? ((DateTime)Datum).ToStr(true) : "null")
                );
            sp.addOUTVariable("@retval", SQLType.INT());
            DataRow row = sp.Exec()[0];
            double? n = row["retval"] != null && row["retval"] != DBNull.Value ? double.Parse(row["retval"].ToString()) : (double?)0;
            return n != null ? (double)n : 0;
        }

        #region FelulvizsgFrameBase

        /// <summary>
        /// Copies the next review and next check dates from FelulvizsgFrameBase into the page
        /// fields; pasteControls is the exact reverse, so calling both in sequence keeps the values
        /// unchanged.
        /// </summary>
        public void copyControls()
        {
            this.InputDateKovFelulVizsg.Text = this.FelulvizsgFrameBase.InputDateKovFelulVizsgal;
            this.InputDateKovetkezoEllenorzes.Text = this.FelulvizsgFrameBase.InputDateKovetkezoEllenor;
        }

        public void pasteControls()
        {
            this.FelulvizsgFrameBase.InputDateKovFelulVizsgal = this.InputDateKovFelulVizsg.Text;
            this.FelulvizsgFrameBase.InputDateKovetkezoEllenor = this.InputDateKovetkezoEllenorzes.Text;
        }
        #endregion
    }
}
