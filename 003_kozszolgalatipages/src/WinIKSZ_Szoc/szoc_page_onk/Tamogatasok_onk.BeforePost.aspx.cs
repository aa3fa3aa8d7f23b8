/*
 * Validates and finishes saving a benefit record on this page, and builds the list filter and
 * fills form fields from the database. BeforePost runs a fixed chain of checks over control values
 * and database lookups. The first check that fails shows a message and returns false, and true
 * lets the save go ahead. Along the way it may also change fields, such as setting the ended flag,
 * computing the next review date or padding payout months to full dates. AfterPost then does
 * follow-up database work: a null FelvetelID sends it down the new-record path, which uses the ID
 * from MyMasterControl.getPostedNewID. The other members read and write the page's controls,
 * Session and MyMasterPage, and several of them share one open SqlConnection passed in by the
 * caller.
 */
using System;
using System.Data;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Data.SqlClient;
using kozszolgalati.pages.UserControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl;
using AjaxControlToolkit;
using System.Web.Services;
using System.Linq;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
using kozszolgalati.pages.UserControls.SpecialControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;
using System.Drawing;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class Tamogatasok_onk : System.Web.UI.Page
    {

        /// <summary>
        /// Finds the parameter table for the given form ID through Kerelem.getParamsTable and
        /// deletes the rows whose Handle is the current client ID. Returns true when there is
        /// nothing to delete or the delete succeeds, and false only after showing the database
        /// error.
        /// </summary>
        private bool szamolParamsUndo(string elformaID)
        {
            string paramsTable = kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages.Kerelem.getParamsTable(elformaID);
            // With no client ID or no table name there are no rows to remove, so this counts as
            // success and the caller carries on.
            if (TextBoxInPairsUgyfelID.TextId.Length == 0 || paramsTable == null)
            {
                return true;
            }
            // The table name cannot be an SQL parameter, so it is formatted into the text, while
            // the Handle value travels as @Handle.
            string sql = string.Format("DELETE FROM {0} WHERE Handle=@Handle", paramsTable);
            try
            {
                Fuggvenyek.DBFuncs.execSql(sql, new SqlParameter[] { new SqlParameter("@Handle", TextBoxInPairsUgyfelID.TextId) });
            }
            catch (Exception ex)
            {
                MyMasterPage.getMessageControl().myInitPage(false, "A számolási paraméterek módosítása nem sikerült:<br/>" + ex.Message);
                // False tells the caller to stop, because the error message is already on screen.
                return false;
            }
            return true;
        }


        /// <summary>
        /// Joins conditions from the filter dropdowns, client textboxes and checkbox into one AND
        /// chain over the aliases J, F and U, which the query that uses it must define. The third
        /// switch appends a DBTipus term in every branch, so the result is never empty.
        /// </summary>
        private string plusWhere()
        {
            string rStr = "";

            switch (DropDownListAllapotFeltetel.SelectedValue)
            {
                case "1":
                    //Folyamatban
                    rStr += " AND (J.Folyositas='R' AND J.HaviRendszeresEgyeb = 0) ";
                    break;
                case "2":
                    //Elutasított
                    rStr += " AND J.Folyositas='E'";
                    break;
                case "3":
                    //Szünetelő
                    rStr += " AND dbo.szunetel(F.Felvetelid,getdate())=1";
                    break;
                case "4":
                    //Megszűnt
                    rStr += " AND F.Megszunt=1 AND J.Folyositas='R' ";
                    break;
                case "5":
                    // Same as case "1" except that it keeps rows where HaviRendszeresEgyeb is 1
                    // rather than 0.
                    rStr += " AND (J.Folyositas='R' AND J.HaviRendszeresEgyeb = 1)";
                    break;
                default:
                    // Adding the neutral "1=1" keeps the chain well formed once the leading " AND
                    // " is cut off at the end.
                    rStr += " AND 1=1";
                    break;
            }

            // The action filter splits records by stage: no Kiadmanyozasdatuma, then issued but no
            // HatJogero, then HatJogero set. Value "4" selects ended records with no
            // Megsz_HatJogero, and any other value adds nothing.
            if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("1"))
            {
                rStr += " AND Kiadmanyozasdatuma IS NULL";
            }
            else if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("2"))
            {
                rStr += " AND Kiadmanyozasdatuma IS NOT NULL AND HatJogero IS NULL";
            }
            else if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("3"))
            {
                rStr += " AND HatJogero IS NOT NULL";
            }
            else if (DropDownListIntezkedesFeltetel.SelectedValue.Equals("4"))
            {
                rStr += " AND F.Megszunt=1 AND J.Folyositas='R' AND Megsz_HatJogero IS NULL";
            }

            // Value "1" keeps records not flagged ended whose end date has not passed, value "2"
            // keeps the others, and a missing MegszunesDatuma counts as 9999.12.31. Every branch
            // limits the rows to the DBTipus from MyMasterPage.
            switch (DropDownListElo.SelectedValue)
            {
                case "1":
                    rStr += String.Format(" AND (ISNULL(F.MegszunesDatuma,'9999.12.31') >= GETDATE() AND ISNULL(F.Megszunt, 0) = 0) AND J.DBTipus = {0} ", MyMasterPage.getDBTipus());
                    break;
                case "2":
                    rStr += String.Format(" AND (F.Megszunt = 1 OR CONVERT(date,GETDATE()) >= ISNULL(F.MegszunesDatuma,'9999.12.31')) AND J.DBTipus = {0} ", MyMasterPage.getDBTipus());
                    break;
                default:
                    rStr += String.Format(" AND J.DBTipus = {0} ", MyMasterPage.getDBTipus());
                    break;
            }
            // Applies only in module "13" and only when both the text and the ID are filled.
            // long.Parse throws on a non-numeric ID.
            if (ModulID=="13" && TextBoxInPairsKepviseloKeres.Text.Length > 0 && TextBoxInPairsKepviseloKeres.TextId.Length > 0)
            {
                rStr += String.Format(" AND U.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfel WHERE KepviseloID={0})", long.Parse(TextBoxInPairsKepviseloKeres.TextId));
            }
            if (TextBoxInPairsUgyfelKeres.Text.Length > 0 && TextBoxInPairsUgyfelKeres.TextId.Length > 0)
            {
                rStr += String.Format(" AND U.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfel WHERE UgyfelID={0})", long.Parse(TextBoxInPairsUgyfelKeres.TextId));
            }
            // The own-cases filter needs both the checkbox and a non-zero UgyintezoID.
            if (GraphicalCheckBoxOnlyread.Checked && MyMasterPage.UgyintezoID != 0)
            {
                rStr += String.Format(" AND UgyintezoID={0}", MyMasterPage.UgyintezoID);
            }

            // Each option picks records whose first or second send date, or a review's send date,
            // is more than 15 days ago and that have no AtvetelDatuma.
            switch (DropDownListTertiv.SelectedValue)
            {
                case "1":
                    rStr += string.Format(" AND KikuldDatuma < DATEADD(day,-15,SYSDATETIME()) AND AtvetelDatuma IS NULL");
                    break;
                case "2":
                    rStr += string.Format(" AND Kikuld2Datuma < DATEADD(day,-15,SYSDATETIME()) AND AtvetelDatuma IS NULL");
                    break;
                case "3":
                    rStr += string.Format(" AND F.Felvetelid IN (SELECT EllFelulvizsgalat.Felvetelid FROM EllFelulvizsgalat WHERE EllFelulvizsgalat.KikuldDatuma < DATEADD(day,-15,SYSDATETIME()) AND EllFelulvizsgalat.AtvetelDatuma IS NULL)");
                    break;
                default:
                    break;
            }
            // Cuts the leading " AND ". For example, status "2" with the default choice everywhere
            // else yields "J.Folyositas='E' AND J.DBTipus = n".
            return rStr.Length > 5 ? rStr.Substring(5) : rStr;
        }

        /// <summary>
        /// Reads the RokoniAgID of member Apolt_ID, but only if that member is in the same
        /// household as UgyfelID, and copies it into the dropdown. Empty IDs, no row or an empty
        /// value leave the dropdown unchanged.
        /// </summary>
        private void setApoltRokoniAg(SqlConnection con, string Apolt_ID, string UgyfelID)
        {
            if (String.IsNullOrEmpty(Apolt_ID) || String.IsNullOrEmpty(UgyfelID))
            {
                return;
            }
            string sql = String.Format("SELECT RokoniAgID FROM SzeTag WHERE TagID={0} AND HaztartasID IN (SELECT ISNULL(HaztartasID,-300) FROM SzeTag WHERE TagID={1})", Apolt_ID, UgyfelID);
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, MyMasterPage.TextAdmin);
            if (dt != null && dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["RokoniAgID"].ToString().Length > 0)
                {
                    InputDropDownRokoniAgID.Value = dt.Rows[0]["RokoniAgID"].ToString();
                }
            }

        }

        /// <summary>
        /// Shows or hides fields by the selected form ID: "2104" shows the Apolt block and sets
        /// Modszertan, and "1103" swaps the representative fields for the Visszafizeto fields.
        /// Outside module "13" both field groups stay hidden. For "1103" the client is also copied
        /// in as representative and the JogiKepviselo validator is moved out of its group.
        /// </summary>
        private void ifEllformaChange()
        {
            string selectedid = EllatasJogcim1.getEllFormaID();
            bool visible = selectedid.Equals("2104");
            setDivApoltVisible(visible);
            FelulvizsgFrameBase.Modszertan = visible;
            bool visibleKgy = selectedid.Equals("1103");
            LabelKepviseloID.Visible = TextBoxInPairsKepviseloID.Visible = !visibleKgy && ModulID == "13";
            LabelJogiKepviseloID.Visible = TextBoxInPairsJogiKepviseloID.Visible = !visibleKgy && ModulID == "13";
            BrowseControlKepviseloIDBrowse.Visible=BrowseControlJogiKepviseloIDBrowse.Visible = !visibleKgy && ModulID == "13";
            LabelVisszafizetoID.Visible = TextBoxInPairsVisszafizetoID.Visible = BrowseControlVisszafizetoIDBrowse.Visible = visibleKgy && ModulID == "13";
            // Keeps the chosen form ID in Session so later requests can read it.
            Session[SESSION_TAMOGATASOK_ELLFORMA] = EllatasJogcim1.getEllFormaID();
            if (visibleKgy)
            {
                TextBoxInPairsJogiKepviseloID.resetData();
                // Setting the group to "ValidNone" takes this validator out of the group it
                // checked with before.
                RequiredFieldValidatorJogiKepviseloID.ValidationGroup = "ValidNone";
                TextBoxInPairsKepviseloID.TextId = TextBoxInPairsUgyfelID.TextId;
                TextBoxInPairsKepviseloID.Text = TextBoxInPairsUgyfelID.Text;
                LabelUgyfelID.Text = "Ellátásban részesülő / Képviselő";
            }

            else
                LabelUgyfelID.Text = "Ellátásban részesülő";
        }


        /// <summary>
        /// Writes only the opening div tag, so the closing tag must come from the markup. When
        /// hidden with display:none, the content stays in the page.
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
        /// Asks Tamogatasok.ugyfelKeres for a client tied to the selected ID. On a non-zero result
        /// it loads the payee fields and the representative from that client. Otherwise it loads
        /// only the payee fields, from the selected ID, and leaves the representative as it is.
        /// </summary>
        private void kepviseloBetolt(string selectedid, SqlConnection con)
        {
            int kerUgyfelID = szoc_pages.Tamogatasok.ugyfelKeres(con, selectedid);
            if (kerUgyfelID != 0)
            {
                TextBoxInPairsPFelvUgyfelID.loadData(con, kerUgyfelID.ToString());
                TextBoxInPairsPFelvUszulido.loadData(con, kerUgyfelID.ToString());
                TextBoxInPairsKepviseloID.loadData(con, kerUgyfelID.ToString());
            }
            else
            {
                TextBoxInPairsPFelvUgyfelID.loadData(con, selectedid);
                TextBoxInPairsPFelvUszulido.loadData(con, selectedid);
            }
        }

        /// <summary>
        /// Fills the personal fields from the client ID, or clears them when the ID is null. In
        /// module "13", when the account number is empty and a request is selected, it takes the
        /// account number from the EllKerelem row instead.
        /// </summary>
        private void ugyfelbetolt(string ugyfelID, SqlConnection con)
        {

            if (ugyfelID != null)
            {
                TextBoxInPairsSzulIdo.loadData(con, ugyfelID);
                TextBoxInPairsSzulHely.loadData(con, ugyfelID);
                TextBoxInPairsAnyjaNeve.loadData(con, ugyfelID);
                TextBoxInPairsCime.loadData(con, ugyfelID);
                TextBoxInPairsCime.loadData(con, ugyfelID);
                TextBoxInPairsTAJ.loadData(con, ugyfelID);
                TextBoxInPairsSzamlaszam.loadData(con, ugyfelID);
                if (MyMasterPage.getModulID().ToString()=="13")
                {
                    if (TextBoxInPairsSzamlaszam.Text == "")
                    {
                        if (TextBoxInPairsKerelem.TextId != "")
                        {
                            /// A formátum átalakítása
                            string sql = String.Format("SELECT CASE WHEN LEN(REPLACE(Bankszamlaszam,'-',''))<9 "
                                                      + "THEN REPLACE(Bankszamlaszam,'-','') "
                                                         + "WHEN LEN(REPLACE(Bankszamlaszam,'-',''))<17 "
                                                         + "THEN SUBSTRING(REPLACE(Bankszamlaszam,'-',''),1,8)+'-'+SUBSTRING(REPLACE(Bankszamlaszam,'-',''),9,8) "
                                                         + "WHEN LEN(REPLACE(Bankszamlaszam,'-',''))<25 "
                                                         + "THEN SUBSTRING(REPLACE(Bankszamlaszam,'-',''),1,8)+'-'+SUBSTRING(REPLACE(Bankszamlaszam,'-',''),9,8)+'-'+SUBSTRING(REPLACE(Bankszamlaszam,'-',''),17,8) "
                                                         + "ELSE Bankszamlaszam END "
                                                        + "FROM EllKerelem WHERE KerelemID = {0}", long.Parse(TextBoxInPairsKerelem.TextId));

                            DataRowCollection rows = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sql, allrows: true);

                            // If several rows come back the last one wins, and with no rows the
                            // field stays empty.
                            foreach (DataRow dr in rows)
                            {
                                TextBoxInPairsSzamlaszam.Text = dr[0].ToString();
                            }
                        }
                    }
                }
                // Runs after TextBoxInPairsSzulIdo is loaded, because it reads the freshly loaded
                // birth date text.
                Szoc_esem.oregsegiNyugdMin(VedettKor, TextBoxInPairsSzulIdo.Text, ModulID);
                // The family member count of the client becomes the tag count in
                // EgyFoJovControlMegall.
                EgyFoJovControlMegall.TextTagszam = kozszolgalati.pages.WinIKSZ_Szoc.kodtarak.Csalad.getCsaladTagDarab(con, this.Page, ugyfelID).ToString();
                rechargeDropDownListZseb(con);
            }
            else
            {
                TextBoxInPairsSzulIdo.resetData();
                TextBoxInPairsSzulHely.resetData();
                TextBoxInPairsAnyjaNeve.resetData();
                TextBoxInPairsCime.resetData();
                TextBoxInPairsTAJ.resetData();
                TextBoxInPairsSzamlaszam.resetData();
                EgyFoJovControlMegall.TextTagszam = "";
            }
        }
        /// <summary>
        /// Accepts a "yyyy.MM" text by appending the day and building a DateTime from fixed
        /// positions: year at 0 to 3, month at 5 to 6 and day at 8 to 9. Any exception, whether
        /// from a short or null text, non-digits or an impossible date, shows the format message
        /// and returns false. For example, "2024.13" fails on month 13, and "2023.02" with day "30"
        /// fails as well.
        /// </summary>
        public static bool checkShortDate(string date_text, MessageControl mc, string day = "01")
        {
            string date;
            try
            {
                date = date_text + "." + day;
                if (!date_text.Substring(4, 1).Equals("."))
                {
                    throw new Exception();
                }
                DateTime egytFoJovDate = new DateTime(Int32.Parse
                    (date.Substring(0, 4)),
                Int32.Parse(date.Substring(5, 2)),
                Int32.Parse(date.Substring(8, 2)));
                return true;
            }
            catch (Exception ex)
            {
                mc.myInitPage(false, "A dátum megadása yyyy.MM alakban");
            }
            return false;
        }

        /// <summary>
        /// Runs its checks in order for ds_state "dsinsert" or "dsedit", and the first failure
        /// shows a message and returns false. Field changes (the ended flag, the next review date
        /// and the payout dates) happen only in the steps reached, so moving a check changes which
        /// edits get applied before a rejection.
        /// </summary>
        private bool BeforePost(string ds_state)
        {
            // Applies only when both dates are filled. DateTime.Parse throws on text it cannot
            // read, and nothing here catches that.
            if (InputDateKiadmanyozasdatuma.Text != "" && InputDateGondozasHatarozatJogeros.Text != "" && DateTime.Parse(InputDateGondozasHatarozatJogeros.Text) < DateTime.Parse(InputDateKiadmanyozasdatuma.Text))
            {
                MyMasterPage.setLBLMessage("A 'Veglegesítés dátuma' nem lehet kisebb mint a 'Kiadmányozás dátuma'", false);
                return false;
            }

            // Takes HatKelte from each review row, or Datum when HatKelte is null, and compares
            // the largest value with the next review date. Errors are shown only to admins, and
            // the save then continues.
            if (TempControlEllFelulvizsgalat.getDataTable() != null)
            {
                DataTable dt = TempControlEllFelulvizsgalat.getDataTable().Copy();
                if (dt != null && dt.Rows.Count > 0)
                {
                    try
                    {
                        var Hatkelte = dt.AsEnumerable().Select(item => item["HatKelte"] != DBNull.Value ? item["HatKelte"] : item["Datum"]);
                        object maxValue = Hatkelte.Max();
                        if (maxValue.ToString().ToDate() > FelulvizsgFrameBase.DateKovFelulVizsgal)
                        {
                            MyMasterPage.setLBLMessage(String.Format("A felülvizsgálatnál rögzített dátum ({0}) nem lehet nagyobb mint a 'Következő felülvizsgálat dátuma'", maxValue.ToString().ToDateFormat(true)), false);
                            return false;
                        }
                    }
                    catch (Exception ex)
                    {
                        if (MyMasterPage.IsAdmin)
                        {
                            MyMasterPage.SetExceptionLabel(ex);
                        }
                    }

                }
            }

            // Declared outside the using block so the row can still be read after the connection
            // closes.
            DataRow dr_folyosFolyosDatum;
            using (SqlConnection connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (connection.State != ConnectionState.Open) { connection.Open(); }
                // Outside module 13, any non-spoiled record with the same request counts as a
                // duplicate. When editing, or when a grid row is selected, the selected FelvetelID
                // is excluded so a record does not clash with itself.
                if (MyMasterPage.getModulID() != 13)
                {
                    if (TextBoxInPairsKerelem.TextId.Length != 0)
                    {
                        string sql = "SELECT COUNT(*) FROM ellfelvetel WHERE Rontott=0 AND kerelemid=" + long.Parse(TextBoxInPairsKerelem.TextId).ToString();
                        if (ds_state == "dsedit" || this.SzukitoControlMaster.Grid.SelectedValue != null)
                            sql += " AND felvetelid<>" + this.SzukitoControlMaster.Grid.SelectedValue?.ToString();
                        int value = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(connection, sql, null, "COLUMN1", false);
                        if (value > 0)
                        {
                            this.MessageControlKerelemID.myInitPage(false, "Ez az adat már rögzítve lett", "640");
                            return false;
                        }

                    }
                }
                else
                {
                    // In module 13 the duplicate check runs only when the record is not marked
                    // Rontott, and it also matches on the client. It is skipped only when the
                    // SzunideiTobbKerelem parameter query returns non-null and the selected form
                    // text equals that exact string.
                    if (TextBoxInPairsKerelem.TextId.Length != 0 && GraphicalCheckBoxRontott.Checked == false)
                    {
                        string sql = String.Format("SELECT ParamName FROM DBParams DBP WHERE DBP.ParamName LIKE 'SzunideiTobbKerelem'");
                        DataRowCollection paramnames = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(connection, sql, allrows: true);
                        if (paramnames == null || this.EllatasJogcim1.DropDownEllforma.SelectedItem.Text != "Szociális gyermdekétkeztetés / Pénzben")
                        {
                            sql = "SELECT COUNT(*) FROM ellfelvetel WHERE Rontott=0 AND kerelemid=" + long.Parse(TextBoxInPairsKerelem.TextId).ToString()
                                + " AND UgyfelID=" + long.Parse(TextBoxInPairsUgyfelID.TextId).ToString();
                            if (ds_state == "dsedit" || this.SzukitoControlMaster.Grid.SelectedValue != null)
                                sql += " AND felvetelid<>" + this.SzukitoControlMaster.Grid.SelectedValue?.ToString();
                            int value = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(connection, sql, null, "COLUMN1", false);
                            if (value > 0)
                            {
                                this.MessageControlKerelemID.myInitPage(false, "Ez az adat már rögzítve lett", "640");
                                return false;
                            }

                        }
                    }
                }


                // Reads Folyositas and Ellkeres for the chosen title here; both are used after the
                // connection is closed.
                string sql_ = "SELECT Folyositas,Ellkeres FROM EllJogcim WHERE JogcimID=" + EllatasJogcim1.getJogcimID();
                dr_folyosFolyosDatum = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(connection, sql_, allrows: false);
                // On insert, with the review tab enabled and no next review date, the date is
                // derived as FolyositasDatum plus the form's period in years minus one day. For
                // example, 2024.03.01 with 2 years gives 2026.02.28. A period of "0" or empty
                // skips this, and conversion errors leave the date unset.
                if (ds_state == "dsinsert" && TabPanelTempControlEllFelulvizsgalat.Enabled && FelulvizsgFrameBase.InputDateKovFelulVizsgal.Length == 0)
                {
                    sql_ = "SELECT FelvizsgalatIdoszakeve FROM EllForma WHERE EllFormaID=" + EllatasJogcim1.getEllFormaID();
                    DataRow drSzocForma = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(connection, sql_, allrows: false);
                    if (drSzocForma["FelvizsgalatIdoszakeve"].ToString().Length > 0 && !drSzocForma["FelvizsgalatIdoszakeve"].ToString().Equals("0"))
                    {
                        try
                        {
                            FelulvizsgFrameBase.DateKovFelulVizsgal = InputDateFolyositasDatum.Date.AddYears(Convert.ToInt32(drSzocForma["FelvizsgalatIdoszakeve"])).AddDays(-1);
                        }
                        catch (Exception ex)
                        {

                        }
                    }
                }

                // The check runs only when a payee client is given. UtalasFajta "1" or "5"
                // requires an account number, and "2" requires UtalasiCimTipus, read as columns 0
                // and 1 in SELECT order.
                sql_ = String.Format("SELECT UtalasFajta FROM PugyUtalasTipus WHERE PugyUtalasTipusID={0}", DropDownListUtalasTipusID.SelectedValue);
                DataTable dtPugyUtalasTipus = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(connection, sql_, null, null, null, MyMasterPage.TextAdmin);
                if (dtPugyUtalasTipus != null && dtPugyUtalasTipus.Rows.Count > 0 && TextBoxInPairsPFelvUgyfelID.Text.Length > 0)
                {
                    sql_ = String.Format("SELECT Szamlaszam,UtalasiCimTipus FROM SzeUgyfel WHERE UgyfelID={0}", long.Parse(TextBoxInPairsPFelvUgyfelID.TextId));
                    DataTable dtUgyfel = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(connection, sql_, null, null, null, MyMasterPage.TextAdmin);
                    if (dtUgyfel != null && dtUgyfel.Rows.Count > 0)
                    {
                        if ((new[] { "1", "5" }).Contains(dtPugyUtalasTipus.Rows[0]["UtalasFajta"].ToString()) && dtUgyfel.Rows[0][0].ToString().Trim().Length == 0)
                        {
                            MyMasterPage.setLBLMessage("Banki utalás esetén a felvételre jogosult személynél kötelező kitölteni a számlaszámot!", false);
                            return false;
                        }
                        if ("2".Equals(dtPugyUtalasTipus.Rows[0]["UtalasFajta"].ToString()) && dtUgyfel.Rows[0][1].ToString().Trim().Length == 0)
                        {
                            MyMasterPage.setLBLMessage("Postai utalás esetén a felvételre jogosult személynél kötelező kitölteni az alapértelmezett utalási címet!", false);
                            return false;
                        }
                    }
                }
            }


            // A title with Folyositas "E" marks the record ended, with the end date set equal to
            // the payment start date, so the end-field checks are skipped. A manually ended record
            // must have an end date, a decree number and a reason, where index 0 counts as no
            // reason.
            string folyosDatumText_ = dr_folyosFolyosDatum["Folyositas"].ToString();

            if (folyosDatumText_ == "E")
            {
                this.GraphicalCheckBoxMegszunt.Checked = true;

                InputDateMegszunesDatuma.GetTextBoxDB.Text = InputDateFolyositasDatum.GetTextBoxDB.Text;
            }
            else if (GraphicalCheckBoxMegszunt.Checked)
            {
                if (this.InputDateMegszunesDatuma.GetTextBoxDB.Text == "")
                {
                    this.MessageControlMegszunes.myInitPage(false, "A 'Lejárat dátuma' mező kitöltése kötelező", "640");
                    return false;
                }
                else if (this.TextBoxDBMegszUgyiratszam.Text == "")
                {
                    this.MessageControlMegszUgyiratszam.myInitPage(false, "A 'Megszüntető határozatszám' mező kitöltése kötelező", "640");
                    return false;
                }
                else if (this.InputDropDownSimpleMegszOkaID.SelectedIndex == 0)
                {
                    this.MessageControlMegszOkaID.myInitPage(false, "A 'Megszüntetés oka' mező kitöltése kötelező", "640");
                    return false;
                }
                // Only reached when all three end fields are filled, so the end date used in
                // deletePugyTemp's filter is set.
                deletePugyTemp();
            }

            DataTable pugyLevDt = TempControlPugyLevonas.getDataTable();
            // Only the first failing condition in this else-if chain is reported. A title with
            // Ellkeres set needs at least one row in the deduction table.
            if (System.Convert.ToBoolean(dr_folyosFolyosDatum["Ellkeres"]) && !(pugyLevDt != null && pugyLevDt.Rows.Count > 0))
            {
                MyMasterPage.setLBLMessage("A jogcímnél beállított feltétel miatt, összeg bontás megadása kötelező!", false);
                return false;
            }
            else if (PtellDataBAsic.DropDownListDBTovabblepesIDSelectedValue == "2" && InputDateGondozasHatarozatJogeros.Text == "")
            {
                MyMasterPage.setLBLMessage("A 'Végleges' dátum megadása kötelező, ha ezt az ügyet fel akarja adni interfésszel és 'Véglegesítés'-t választott ki!", false);
                return false;
            }

            else if (PtellDataBAsic.DropDownListDBTovabblepesIDSelectedValue == "3" && InputDateFellebbezesDatuma.Text == "")
            {
                MyMasterPage.setLBLMessage("A 'Fellebbezés dátuma' megadása kötelező, ha ezt az ügyet fel akarja adni interfésszel és 'Fellebbezés'-t választott ki!", false);
                return false;
            }
            else if (TextBoxInPairsPFelvJogiSzemelyID.TextId.ToString() != "" && TextBoxInPairsPFelvUgyfelID.TextId.ToString() != "")
            {
                this.MessageControlPFelvID.myInitPage(false, "A Felvételre jogosult személy és jogiszemély közül csak az egyik adható meg", "640");
                return false;
            }


            GridViewUgyanazonHaztartasbanLevoTagok.DataSource = null;
            string FelvDatumTartomanyFromJogcimID = ""; string FelvDatumTartomanyToJogcimID = "";
            string FelvDatumTartomanyHatralevo = "";

            // For forms "2103" and "2201" the query searches these two IDs plus "0".
            if (EllatasJogcim1.getEllFormaID().Equals("2103") || EllatasJogcim1.getEllFormaID().Equals("2201"))
            {
                FelvDatumTartomanyFromJogcimID = "2103";
                FelvDatumTartomanyToJogcimID = "2201";
                FelvDatumTartomanyHatralevo = "0";
            }
            if (FelvDatumTartomanyFromJogcimID.Length > 0)
            {

                // An empty end date is replaced with "2999.12.31", which makes the overlap check
                // open-ended.
                string sql_megszunes = InputDateMegszunesDatuma.GetTextBoxDB.Text.Length > 0 ? InputDateMegszunesDatuma.GetTextBoxDB.Text : "2999.12.31";
                // Finds other members of the client's household (same HaztartasID, different
                // TagID) who hold these forms under an 'R' title. A match counts if it is still
                // running and started by the new end date, or if it has ended on or after the new
                // start date and began by the new end date. Dates are compared as yyyy.mm.dd text,
                // which sorts in date order only when the textbox values use that same form.
                string sql = String.Format(@"SELECT ef.FelvetelDatuma,ef.UgyfelID,ef.FelvUgyiratszam,ef.FolyositasDatum,ef.MegszunesDatuma,ej.Jogcim,u.UgyfelNev,ef.Megszunt
                      FROM (SELECT convert(VARCHAR(10),FelvetelDatuma,102) AS FelvetelDatuma,UgyfelID,FelvUgyiratszam,JogcimID
                        ,convert(VARCHAR(10),FolyositasDatum,102) AS FolyositasDatum,convert(VARCHAR(10),MegszunesDatuma,102) AS MegszunesDatuma
                        ,Megszunt FROM ellfelvetel WHERE EllFormaID IN ({1},{2},{3})) ef
                     JOIN EllJogcim ej ON ej.JogcimID=ef.JogcimID
                     JOIN SzeUgyfel u ON u.UgyfelID=ef.UgyfelID
                     AND ef.UgyfelID IN (SELECT DISTINCT TagID FROM SzeTag WHERE HaztartasID=(SELECT HaztartasID FROM SzeTag WHERE TagID={0})
                     AND TagID<>{0}) AND ej.Folyositas='R'
                     AND ((ef.Megszunt=0 and ef.FolyositasDatum<=@Megszunes) OR (ef.Megszunt=1 and ef.MegszunesDatuma>=@FelvetelDatuma and ef.FelvetelDatuma<=@Megszunes))", long.Parse(TextBoxInPairsUgyfelID.TextId), FelvDatumTartomanyFromJogcimID, FelvDatumTartomanyToJogcimID, FelvDatumTartomanyHatralevo);
                DataTable rowCollectionUgyifel = new DataTable();
                // Uses its own connection, which adapter.Fill opens and closes.
                using (SqlConnection connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                using (SqlCommand command = new SqlCommand(sql, connection))
                using (SqlDataAdapter adapter = new SqlDataAdapter(command))
                {
                    command.Parameters.AddWithValue("@FelvetelDatuma", InputDateFelvetelDatuma.GetTextBoxDB.Text);
                    command.Parameters.AddWithValue("@Megszunes", sql_megszunes);
                    adapter.Fill(rowCollectionUgyifel);
                }
                // Any overlap shows the household grid in a popup and stops the save with false,
                // so the user can decide.
                if (rowCollectionUgyifel != null && rowCollectionUgyifel.Rows.Count > 0)
                {
                    this.PanelPostQuestion.BackColor = System.Drawing.Color.FromName(System.Drawing.Color.Azure.Name);
                    DesignFunctions.setPanelColor(PanelPostQuestion, false);
                    DesignFunctions.setGridColor(GridViewUgyanazonHaztartasbanLevoTagok);
                    GridViewUgyanazonHaztartasbanLevoTagok.DataSourceID = null;
                    GridViewUgyanazonHaztartasbanLevoTagok.DataSource = rowCollectionUgyifel;
                    GridViewUgyanazonHaztartasbanLevoTagok.DataBind();
                    this.PopupPost.Show();
                    // Stores the post type for the popup's follow-up: "1" for edit and "0" for
                    // insert.
                    this.LabelPostType.Text = ds_state == "dsedit" ? "1" : "0";
                    return false;
                }
            }
            // For forms "1101" and "1201", datumTestError decides whether the payment start date
            // collides with another benefit.
            if (EllatasJogcim1.getEllFormaID().Equals("1101") || EllatasJogcim1.getEllFormaID().Equals("1201"))
            {
                if (datumTestError())
                {
                    MyMasterPage.getMessageControl().myInitPage(false, "A 'folyósítás dátuma' egy másik támogatással ütközik!");
                    return false;
                }
            }

            // Runs only after every check has passed. A 7-character "yyyy.MM" becomes the first of
            // that month, for example "2024.05" becomes "2024.05.01".
            if (TextBoxDBElsoKifizetes.Text.Length == 7)
            {
                TextBoxDBElsoKifizetes.Text = TextBoxDBElsoKifizetes.Text.Substring(0, 7) + ".01";
            }
            if (TextBoxDBUtolsoKifizetes.Text.Length == 7)
            {
                TextBoxDBUtolsoKifizetes.Text = TextBoxDBUtolsoKifizetes.Text.Substring(0, 7) + ".01";
            }

            return true;
        }

        /// <summary>
        /// A null FelvetelID selects the new-record path. If the temporary finance table has rows,
        /// Ellfelvetel_InsTrig_Potlek runs for the posted ID, and then the addons are updated with
        /// true. For an existing record whose title is Visszafizetendo, its unpaid payments are
        /// first copied into ELL_Visszafizetendo, and then the addons are updated with false.
        /// </summary>
        private void AfterPost(SqlConnection con,string FelvetelID, bool insert)
        {
            string FelvetelPostedId = MyMasterControl.getPostedNewID();
            if (FelvetelID == null)
            {
                if (TempControlPenzugy.getDataTable() != null && TempControlPenzugy.getDataTable().Rows.Count > 0)
                {
                    var sql = String.Format("EXEC Ellfelvetel_InsTrig_Potlek {0}", FelvetelPostedId);
                    Fuggvenyek.DBFuncs.execSqlcon(con, sql, this.Page);
                }
                if (FelvetelPostedId != null)
                {
                    // The delegate captures con and FelvetelPostedId, so it uses this connection
                    // whenever runAddonsEvent calls it.
                    runAddonsEvent(new AddonsEvents(
                    delegate
                    {

                        AddonsFrame2.Update(con, true, FelvetelPostedId);
                    }));
                }
            }
            else
            {
                var sql = String.Format("SELECT Visszafizetendo FROM EllJogcim WHERE JogcimID IN (SELECT JogcimID FROM EllFelvetel WHERE FelvetelID={0})", FelvetelID);
                DataRow dr = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, sql, allrows: false);
                if (dr != null && Convert.ToBoolean(dr["Visszafizetendo"]))
                {
                    // Copies each unpaid PugyPenzugy row with type 'D' and the year and month of
                    // its due date. For example, 5000 due on 2024.07.10 becomes (FelvetelID, 2024,
                    // 7, 5000, 'D', PugyID).
                    var updvf = String.Format("INSERT INTO ELL_Visszafizetendo (FelvetelID,EV,Honap,Osszeg,Tipus,PugyID) SELECT {0} AS FelvetelID,YEAR(EsedekesDatum) AS EV,MONTH(EsedekesDatum) AS Honap,UtalasOsszeg AS Osszeg,'D',PugyID FROM PugyPenzugy WHERE Fizetve='N' AND FelvetelID={0}", FelvetelID);
                    Fuggvenyek.DBFuncs.execSqlcon(con, updvf, null, CommandType.Text);
                }
                runAddonsEvent(new AddonsEvents(
                    delegate
                    {

                        AddonsFrame2.Update(con, false, FelvetelID);
                    }));
            }
        }

        /// <summary>
        /// Removes unpaid installments due after the end date from the temporary finance table. If
        /// that table is empty, it first loads it through TempControlGridInitManual on its own
        /// connection, and it returns early if there is still nothing to filter.
        /// </summary>
        private void deletePugyTemp()
        {
            DataTable dt = TempControlPenzugy.getDataTable();
            if (dt == null || dt.Rows.Count == 0)
            {
                using (SqlConnection connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!((connection.State.Equals(ConnectionState.Open))))
                    {
                        connection.Open();
                    }

                    TempControl.TempControlGridInitManual(connection, MyMasterPage, TabPanelTempControlPugyPenzugy, null);
                    dt = TempControlPenzugy.getDataTable();
                }

            }
            if (dt == null || dt.Rows.Count == 0) { return; }
            // Doubling apostrophes keeps the filter expression valid when the date text contains
            // one.
            string textFilter = String.Format("Fizetve='N' AND EsedekesDatum>'{0}'", InputDateMegszunesDatuma.GetTextBoxDB.Text.Replace("'", "''"));
            var linqdt = dt.Select(textFilter);
            if (linqdt.Length > 0)
            {

                foreach (DataRow dr in linqdt)
                {
                    // Delete only marks each row as Deleted, so the table written back below still
                    // carries the rows with that state.
                    dr.Delete();
                }
                // setNarrowCondition is called only when at least one row was deleted, but the
                // table is written back in every case.
                setNarrowCondition();
            }
            TempControlPenzugy.setDataTable(dt);

        }

    }
}
