/*
 * Validates and prepares the support-case form before it is saved, and builds the report pop-ups
 * launched from the form. BeforePost is the central check: it runs a chain of field, date and
 * database checks and stops at the first failure, setting a message and returning false. Along the
 * way it also changes state: it fills dates, deletes unpaid future rows from the temporary finance
 * table, and stores flags and filter conditions for later steps. Every query embeds its ids
 * through SqlIdLiteral, so a non-numeric id becomes the SQL literal NULL. The report handlers
 * store a SqlCommand through Store.storeReportParams before opening the report window, which then
 * has the command ready to use.
 */
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.GyamHivatal;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl;
using System;
using System.Globalization;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace kozszolgalati.pages.Common
{
    public partial class TamogatasMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Fills the 'MegszunesDatuma' field from the start date plus the duration set for the
        /// chosen Jogcim and EllForma pair. A value the user has already typed is never
        /// overwritten.
        /// </summary>
        private void SetLejarat(SqlConnection con)
        {
            if (!string.IsNullOrEmpty(InputDateMegszunesDatuma.GetTextBoxDB.Text))
                return;

            int year = 0;
            int month = 0;

            // If either id is not numeric, the query compares against NULL and returns no rows, so
            // year and month both stay 0 and no date is set.
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                con,
                string.Format(
                    @"SELECT Futamido_ev,Futamido_nap FROM elljogcim WHERE jogcimid = {0} AND ellformaid = {1} ",
                    SqlIdLiteral(EllatasJogcim1.getJogcimID()),
                    SqlIdLiteral(EllatasJogcim1.getEllFormaID())));

            // A conversion failure, such as DBNull in a column, is swallowed. Whatever was
            // converted before the failure is kept, so year can be set while month stays 0.
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    year = Convert.ToInt32(dt.Rows[0][0]);
                    month = Convert.ToInt32(dt.Rows[0][1]);
                }
            }
            catch (Exception)
            {
            }
            // Either part may be zero. A duration of years only, or days only, still sets a date.
            if (year != 0 || month != 0)
            {
                // DateTime.Parse is outside the try, so an empty or unparsable start date throws
                // to the caller. The second column is added as days. For example, a start of
                // 2023.01.15 with values 1 and 10 gives 2024.01.25.
                DateTime dateSecondary = DateTime.Parse(InputDateFolyositasDatum.GetTextBoxDB.Text);
                dateSecondary = dateSecondary.AddYears(year);
                dateSecondary = dateSecondary.AddDays(month);
                InputDateMegszunesDatuma.GetTextBoxDB.Text = dateSecondary.ToString("yyyy.MM.dd");
            }
        }
        /// <summary>
        /// Turns an id into an integer literal for embedding in SQL text. NumberStyles.Integer
        /// accepts surrounding whitespace and a sign, so " 42 " gives "42". Null, "4.2" or "" give
        /// the literal NULL, and a comparison with NULL in SQL matches no row.
        /// </summary>
        private static string SqlIdLiteral(object value)
        {
            long id;
            if (value != null && long.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
            {
                return id.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }
        /// <summary>
        /// Picks the date from which payments should be recalculated, or returns null when there is
        /// nothing to recalculate. Null is returned for a one-off case, when no date can be found,
        /// when that month already has a fixed or settled payment row, or when any exception
        /// occurs.
        /// </summary>
        private static string FindDateToReCalculate(DataTable dtSzuneteles, DataTable dtPenzugy, string TextMegszunesDatuma, bool megszunt, bool egyszeri)
        {
            string date_recharge = null;

            try
            {
                if (egyszeri)
                {
                    return null;
                }
                var dtSzunetelesE = dtSzuneteles;
                if (dtSzunetelesE == null || dtSzunetelesE.Rows.Count == 0)
                {
                    date_recharge = null;
                }
                else
                {
                    // Takes the non-deleted row with the latest 'Kezdete' value and uses its
                    // 'Vege' date if one is filled, otherwise its 'Kezdete'. Ordering is by the
                    // string that ToDateFormat returns.
                    var maxOndate = dtSzunetelesE.AsEnumerable().Where(item => (!item.RowState.Equals(DataRowState.Deleted))).OrderByDescending(p => p["Kezdete"].ToString().ToDateFormat(true, false)).FirstOrDefault();
                    if (maxOndate != null)
                        date_recharge = maxOndate["Vege"].ToString().Length > 0 ? maxOndate["Vege"].ToString().ToDateFormat(true, false) : maxOndate["Kezdete"].ToString().ToDateFormat(true, false);
                }
                // A filled termination date on a terminated case overrides the date taken from the
                // suspension rows. A null TextMegszunesDatuma throws here, and the catch turns
                // that into a null result.
                if (TextMegszunesDatuma.Length > 0
                        && megszunt
                        )
                {
                    date_recharge = TextMegszunesDatuma;
                }
                if (date_recharge == null)
                {
                    return null;
                }
                var dtPenzugyE = dtPenzugy;
                if (dtPenzugyE == null || dtPenzugyE.Rows.Count == 0)
                {
                    return date_recharge;
                }
                // Looks for rows due in the same year and month as the chosen date that have an
                // individual amount or a 'Fizetve' value other than "N". For example, a chosen
                // date of 2023.03.15 and one row due 2023.03.01 with Fizetve "N" and EgyediOsszeg
                // false gives no match, so the date is returned.
                EnumerableRowCollection<DataRow> query = dtPenzugyE.AsEnumerable().Where(item =>
                (!item.RowState.Equals(DataRowState.Deleted))
                        && Convert.ToDateTime(item["EsedekesDatum"]).Year == Convert.ToDateTime(date_recharge).Year
                        && Convert.ToDateTime(item["EsedekesDatum"]).Month == Convert.ToDateTime(date_recharge).Month
                        && ((Convert.ToBoolean(item["EgyediOsszeg"]) || (!item["Fizetve"].Equals("N")))));
                if (query != null && query.Count() > 0)
                {
                    return null;
                }
                else
                {
                    return date_recharge;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Runs the stored procedure EllTamUgyfGeneralas for one admission from the first day of
        /// the month of checkDate. Null input does nothing. Errors are shown only to admins, and
        /// the result table is not read.
        /// </summary>
        private static void ReCalculate(SqlConnection con, WinIKSZ masterpage, Page page, string felvetelID, string checkDate)
        {
            if (felvetelID == null || checkDate == null)
            {
                return;
            }
            try
            {
                // Only the first seven characters of checkDate are kept, so "2021.05.17" becomes
                // "2021.05.01". This assumes the year-first format with a separator at position 4.
                string sqlExec =
                            string.Format(@"DECLARE @RETURN_VALUE int; 
                exec EllTamUgyfGeneralas {0},{1},{2},1,null, @RETURN_VALUE out; SELECT 1;"
                                , masterpage.getUser()
                                , SqlIdLiteral(felvetelID)
                                , (checkDate.Substring(0, 7) + ".01").QuotedStr());

                DataTable dtCheckSql = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                    con,
                    sqlExec
                    , user: WinIKSZ.TextAdminStatic(page)
                    , timeout: 36000
                    );
            }
            catch (Exception ex)
            {
                if (masterpage.IsAdmin)
                {
                    masterpage.setLBLMessage(ex.Message);
                }
            }
        }

        /// <summary>
        /// Creates the first requirement row from the start date and the given amount. It returns
        /// at once if the requirement table already has rows, so it never adds a second row.
        /// </summary>
        public void SaveEloirasAndPugy(SqlConnection con, int PenzOsszeg)
        {
            if (TempControlEloiras.getDataTable() != null && TempControlEloiras.getDataTable().Rows.Count > 0)
                return;
            string startDate = InputDateFolyositasDatum.GetTextBoxDB.Text;
            DataTable dtEloiras = TempControlEloiras.getDataTable();
            if (dtEloiras == null)
            {
                // A null table means the grid was never loaded. It is initialised here so that
                // NewRow has a schema to work with.
                TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlEllEloiras, null);
                dtEloiras = TempControlEloiras.getDataTable();
            }
            DataRow newRow = dtEloiras.NewRow();
            newRow["EloirasDatum"] = startDate;
            newRow["PenznemID"] = Store.getPenznem<string>(this.Page, null, MyMasterPage.getModulID().ToString());
            newRow["PenzOsszeg"] = PenzOsszeg;
            newRow["RovidNev"] = "HUF";

            dtEloiras.Rows.Add(newRow);
            // AcceptChanges marks the new row as Unchanged rather than Added. The RowState filters
            // elsewhere still count it as live.
            dtEloiras.AcceptChanges();
            TempControlEloiras.setDataTable(dtEloiras);
            TempControlEloiras.refresh();

            //save "utalás adatai"
            if (PenzOsszeg > 0)
            {
                PugyControlBase.AddRowPugy(con, new kozszolgalati.pages.UserControls.SpecialControls.PugyControl.Pugyadatok(
                InputPairsButtonPFelvUgyfelID.TextId
                , InputPairsButtonPFelvJogiSzemelyID.TextId
                , InputDropDownUtalasTipusID.Value
                , "-999"
                , EllatasJogcim1.getJogcimID()
                , TempControlPenzugy
                , TempControlEloiras
                , InputDateFolyositasDatum.GetTextBoxDB.Text
                , InputDateMegszunesDatuma.GetTextBoxDB.Text
                ), MyMasterPage.getUser(), DateTime.Parse(startDate));
            }
        }

        /// <summary>
        /// Opens the client registration report for the admission in FelvetelID. The SQL is handed
        /// to the report page through Store, and module 17 uses the guardianship report path
        /// instead.
        /// </summary>
        protected void PrintRegistrationPage(object sender, EventArgs e)
        {
            SqlCommand sqlCommand = new SqlCommand();

            sqlCommand.CommandText = string.Format("SELECT * FROM SzeUgyfel u WHERE u.UgyfelID=(SELECT UgyfelID FROM EllFelvetel WHERE FElvetelID={0})", SqlIdLiteral(this.FelvetelID));
            Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), sqlCommand);

            if (MyMasterPage.getModulID() != 17)
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_Szoc/report/UgyfelTorzslap.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            else
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(Page, "../../../../pages/GyamHivatal/report/GyHivUgyfelTorzslap.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
        }

        /// <summary>
        /// Opens a report of the next reviews due from the first day of the current month to the
        /// last day of the next month. For example, in any day of May 2024 the range is 2024.05.01
        /// to 2024.06.30.
        /// </summary>
        private void PrintKovFelulvizsg(object sender, EventArgs e)
        {
            SqlCommand sqlCommand = new SqlCommand();

            // The self-join on E2 with "E2.FelvetelID IS NULL" keeps only each admission's latest
            // review by date. An admission with no review at all keeps one row with '?'
            // placeholders.
            sqlCommand.CommandText = string.Format(@"
                SELECT row_number() over (order by EF.Rovidnev,KovFelulVizsg,U.UgyfelNev) as rank,U.UgyfelNev,EF.Rovidnev
                    ,ISNULL(convert(VARCHAR(10),KovFelulVizsg,102),'?') AS KovFelulVizsg
                    ,ISNULL(convert(VARCHAR(10),E.Datum,102),'?') AS FelulVizsgDate
                    ,ISNULL(DV.DolgozoNev,'?') AS Vegezte 
                    ,CASE WHEN E.DONTES_TIPUSA IS NULL THEN '?'
                        WHEN E.DONTES_TIPUSA='M' THEN 'Megszüntető'
                        WHEN E.DONTES_TIPUSA='T' THEN 'Továbbfolyósító'
                        ELSE '?'
                    END AS Dontes
                    ,CASE WHEN E.DONTES_TIPUSA IS NULL THEN '?'
                        WHEN E.DONTES_TIPUSA='M' THEN convert(VARCHAR(10),E.MegszDatum,102)
                        WHEN E.DONTES_TIPUSA='T' THEN convert(VARCHAR(10),E.TovabbDatum,102)
                        ELSE '?'
                    END AS DOntesDatum
                    ,ISNULL(MO.MegszuntetesOka,'') AS MegszuntetesOka
                FROM EllFelvetel F
                LEFT OUTER JOIN SzeUgyfel U ON F.Ugyfelid=U.UgyfelID
                LEFT OUTER JOIN EllFelulvizsgalat E ON F.FelvetelID=E.FelvetelID 
                LEFT OUTER JOIN EllFelulvizsgalat E2 ON F.FelvetelID=E2.FelvetelID AND E2.datum>E.datum
                LEFT OUTER JOIN EllMegszuntetesOka MO ON MO.MegszOkaID=E.MegszOkaID
                LEFT OUTER JOIN Dolgozo DV ON E.VegezteDolgozoID=DV.DolgozoID
                LEFT OUTER JOIN Dolgozo DE ON E.EllenorDolgozoID=DE.DolgozoID
                LEFT OUTER JOIN Ellforma EF ON EF.EllformaID=F.EllFormaID
                WHERE F.ModulID={0} AND KovFelulVizsg IS NOT NULL AND KovFelulVizsg BETWEEN '{1}' AND '{2}' AND E2.FelvetelID IS NULL",
            MyMasterPage.getModulID(),
            new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).ToString("yyyy.MM.dd"),
            new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(2).AddDays(-1).ToString("yyyy.MM.dd")
            );

            Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), sqlCommand);
            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/Common/report/KovFelulvizsgReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);

        }
        /// <summary>
        /// Shared by the button and the link handlers below. It shows a message instead of the
        /// report when no cared-for person is chosen.
        /// </summary>
        private void GetApoltTorzslap()
        {
            if (InputPairsButtonApolt_ID.TextId != String.Empty)
            {
                SqlCommand sqlCommand = new SqlCommand();
                sqlCommand.CommandText = string.Format("SELECT * FROM SzeUgyfel u WHERE u.UgyfelID={0}", SqlIdLiteral(InputPairsButtonApolt_ID.TextId));
                Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), sqlCommand);
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_Szoc/report/UgyfelTorzslap.aspx?MODAL=1&KerVagyTam=1", 1000, 670, '1', '0', '0', false);
            }
            else
            {
                MyMasterPage.setLBLMessage("Nincs kiválasztva ápolt személy!");
            }
        }
        protected void ApoltTorzslapBTN_Click(object sender, ImageClickEventArgs e)
        {
            GetApoltTorzslap();
        }
        protected void ApoltTorzslapLBL_Click(object Sender, EventArgs e)
        {
            GetApoltTorzslap();
        }

        /// <summary>
        /// Returns false at the first failed rule, with a message set on the master page. The
        /// ordering matters: side effects made before a failure, such as the checkbox, dates and
        /// deleted finance rows, are not undone.
        /// </summary>
        private bool BeforePost(SqlConnection con,
            StateName ds_state
            )
        {
            // Dropdown indexes 1 to 3 are the completed states and require a file number. Index 0
            // skips this check.
            if (new[] { 1, 2, 3 }.Contains(this.InputDropDownAllapot.SelectedIndex) &&
                this.InputTextUgyiratszam.Text.Length == 0)
            {
                MyMasterPage.setLBLMessage("Befejezett tranzakciónál az 'Iktató szám' mező kitöltése kötelező");
                return false;
            }
            if (IsElutasitva)
            {
                // A length over 9 means both fields hold a full date such as "2024.05.01". Partial
                // text skips the comparison instead of throwing in DateTime.Parse.
                if (InputDateDatum.GetTextBoxDB.Text.Length > 9 && InputDateKelte.GetTextBoxDB.Text.Length > 9
                    && DateTime.Parse(InputDateKelte.GetTextBoxDB.Text) < DateTime.Parse(InputDateDatum.GetTextBoxDB.Text))
                {
                    MyMasterPage.setLBLMessage("Az 'elutasítás Kelte' mező nem lehet kisebb mint a 'beadás dátuma'!");
                    return false;
                }
            }
            if (IsMegallapitva)
            {
                if (InputDateDatum.GetTextBoxDB.Text.Length > 9 && InputDateFelvetelDatuma.GetTextBoxDB.Text.Length > 9
                    && DateTime.Parse(InputDateFelvetelDatuma.GetTextBoxDB.Text) < DateTime.Parse(InputDateDatum.GetTextBoxDB.Text))
                {
                    MyMasterPage.setLBLMessage("Az 'Megállapítás dátuma' mező nem lehet kisebb mint a 'beadás dátuma'!");
                    return false;
                }

                if (InputDateKiadmanyozasdatuma.Text != String.Empty && InputDateHatJogero.Text != String.Empty
                    && DateTime.Parse(InputDateHatJogero.Text) < DateTime.Parse(InputDateKiadmanyozasdatuma.Text))
                {
                    MyMasterPage.setLBLMessage("A 'Véglegessé válás dátuma' nem lehet nagyobb mint a 'Kiadmányozás dátuma'");
                    return false;
                }

                // A one-off benefit is always marked terminated, with the end date equal to the
                // start date, so the terminated-field checks below are skipped.
                if (IsEgyszeri)
                {
                    GraphicalCheckBoxMegszunt.Checked = true;
                    InputDateMegszunesDatuma.GetTextBoxDB.Text = InputDateFolyositasDatum.GetTextBoxDB.Text;
                }
                else
                {
                    if (GraphicalCheckBoxMegszunt.Checked)
                    {
                        /*
                         * Megszüntetés sztornó és túlfizetés mezője nem kötelező!
                         */
                        if (InputDateMegszunesDatuma.GetTextBoxDB.Text == "")
                        {
                            MyMasterPage.setLBLMessage("A 'Lejárat dátuma' mező kitöltése kötelező");
                            return false;
                        }
                        else if (InputTextMegszUgyiratszam.Text == "")
                        {
                            MyMasterPage.setLBLMessage("A 'Megszüntető határozatszám' mező kitöltése kötelező");
                            return false;
                        }
                        else if (this.InputDropDownSimpleMegszOkaID.SelectedIndex == 0)
                        {
                            MyMasterPage.setLBLMessage("A 'Megszüntetés oka' mező kitöltése kötelező");
                            return false;
                        }
                        else if (InputDateJogosultsagVege.Visible && InputDateMegszunesDatuma.Text.Length > 0 && InputDateJogosultsagVege.Text.Length == 0
                            && this.InputDateMegszunesDatuma.Date > new DateTime(2016, 4, 30))
                        {
                            MyMasterPage.setLBLMessage("Megszűnt ellátásnál a 'Jogosultság vége' dátum megadása kötelező!");
                            return false;
                        }
                        // Runs only after all terminated-case checks pass. It removes the unpaid
                        // finance rows that fall due after the end date.
                        DeleteTempPugy(con);
                    }
                }
                //check values
                if (InputPairsButtonPFelvJogiSzemelyID.TextId.ToString() != "" && InputPairsButtonPFelvUgyfelID.TextId.ToString() != "")
                {
                    MyMasterPage.setLBLMessage("A Felvételre jogosult személy és jogiszemély közül csak az egyik adható meg");
                    return false;
                }
                // Reads the transfer kind for the chosen transfer type. Kinds 1 and 5 need the
                // client's account number in column 0, and kind 2 needs the default address type
                // in column 1. If either lookup returns no row, these checks are skipped.
                string sql = string.Format("SELECT UtalasFajta FROM PugyUtalasTipus WHERE PugyUtalasTipusID={0}", SqlIdLiteral(InputDropDownUtalasTipusID.Value));
                DataTable dtCheckSql = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                    con,
                    sql
                    , user: MyMasterPage.TextAdmin
                    );
                /* 0-készpénz, 1-banki, 2-postai, 3-jöv.adóval csökk., 4-ált.j. elhagy.*/
                if (dtCheckSql != null && dtCheckSql.Rows.Count > 0)
                {
                    sql = string.Format("SELECT Szamlaszam,UtalasiCimTipus FROM SzeUgyfel WHERE UgyfelID={0}", SqlIdLiteral(InputPairsButtonPFelvUgyfelID.TextId));
                    DataTable dtCheckClient = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                     con,
                     sql
                     , user: MyMasterPage.TextAdmin
                     );
                    if (dtCheckClient != null && dtCheckClient.Rows.Count > 0)
                    {
                        if (new[] { "1", "5" }.Contains(dtCheckSql.Rows[0]["UtalasFajta"].ToString()) && dtCheckClient.Rows.Count > 0 && dtCheckClient.Rows[0][0].ToString().Trim().Length == 0)
                        {
                            MyMasterPage.setLBLMessage("Banki utalás esetén a felvételre jogosult személynél kötelező kitölteni a számlaszámot!");
                            return false;
                        }
                        else if (dtCheckSql.Rows[0]["UtalasFajta"].ToString().Equals("2") && dtCheckClient.Rows.Count > 0 && dtCheckClient.Rows[0][1].ToString().Trim().Length == 0)
                        {
                            MyMasterPage.setLBLMessage("Postai utalás esetén a felvételre jogosult személynél kötelező kitölteni az alapértelmezett utalási címet!");
                            return false;
                        }
                    }
                }
                // At least one requirement row that is not marked Deleted must exist. Rows removed
                // in the grid still sit in the table with Deleted state until changes are
                // accepted.
                bool needToCheck = true;
                DataTable dt = TempControlEloiras.getDataTable();
                if (dt == null || dt.Rows.Count == 0)
                {
                    needToCheck = false;
                }
                else
                {
                    // Retrieve the current data as an enumerable collection...
                    EnumerableRowCollection<DataRow> query =
                        from items in dt.AsEnumerable()
                        where !items.RowState.Equals(DataRowState.Deleted)
                        select items;
                    needToCheck = (query != null && query.ToArray().Length != 0);
                }
                if (needToCheck == false)
                {
                    MyMasterPage.setLBLMessage("Előírás megadása kötelező!");
                    return false;
                }
                // search historical data
                if (TempControlEllFelulvizsgalat.getDataTable() != null)
                {
                    DataTable dtTempField = TempControlEllFelulvizsgalat.getDataTable().Copy();
                    if (dtTempField != null && dtTempField.Rows.Count > 0)
                    {
                        try
                        {
                            // Each review row gives its decision date, or its 'Datum' when that is
                            // DBNull, and the latest of these must not be after the next review
                            // date. A failure in this block, such as Max comparing mixed types, is
                            // shown only to admins, and validation goes on.
                            var helyiResult = dtTempField.AsEnumerable().Select(item => item["HatKelte"] != DBNull.Value ? item["HatKelte"] : item["Datum"]); var latestDate = helyiResult.Max(); if (latestDate.ToString().ToDate() > FelulvizsgFrameBase.DateKovFelulVizsgal) { MyMasterPage.setLBLMessage(string.Format("A felülvizsgálatnál rögzített dátum ({0}) nem lehet nagyobb mint a 'Következő felülvizsgálat dátuma'", Extensions.ToDateFormat(latestDate.ToString(), true, false))); return false; }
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

                //check visszafizetés
                if (TempControlPugyLevonas.getDataTable() == null || TempControlPugyLevonas.getDataTable().Rows.Count == 0)
                {
                    // Runs only when no deduction rows exist. The Jogcim decides whether a
                    // deduction is required. Otherwise its 'Visszafizetendo' flag is stored for
                    // the 'EllFelvetel' page.
                    sql = "SELECT Folyositas,Ellkeres,Visszafizetendo FROM EllJogcim where JogcimID=" + SqlIdLiteral(EllatasJogcim1.getJogcimID());
                    DataRow dtStorno = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(
                    con,
                    sql,
                    null,
                    null,
                    false
                    );
                    bool isRequiredLevonas = Convert.ToBoolean(dtStorno["Ellkeres"]);
                    if (isRequiredLevonas)
                    {
                        MyMasterPage.setLBLMessage("A jogcímnél beállított feltétel miatt, levonás megadása kötelező!");
                        return false;
                    }
                    Store.storeLocalParamsWithPars(Page, "EllFelvetel", WebIKSZ.getModulIDStat().ToString(), Convert.ToBoolean(dtStorno["Visszafizetendo"]), new string[] { "Visszafizetendo" });
                }
            }
            // The interface-code check runs for every state, not only for established cases.
            if (CheckAllPtellIDs(con) == false)
            {
                return false;
            }
            this.TextBoxDBApoltID.Text = this.InputPairsButtonApolt_ID.TextId;
            this.TextBoxDBEgyfoJov.Text = "";
            if (IsMegallapitva || IsElutasitva)
            {
                this.TextBoxDBEgyfoJov.Text = EgyFoJovControlMegall.GetTextBoxDB.Text;
            }
            // Unless the case is rejected, the 'Kelte' date follows the 'FelvetelDatuma' date
            // whenever that one is filled.
            if (!IsElutasitva)
            {
                if (InputDateFelvetelDatuma.Text.Length > 0)
                {
                    InputDateKelte.Text = InputDateFelvetelDatuma.Text;
                }
            }
            if (IsMegallapitva == true)
            {
                /* Különbség feldolgozása */
                SetNarrowCondition();
                /* Szűkítési feltétel beállítása vége */

                /* Üres temp penzugy törlése */
                if (TempControlPenzugy.getDataTable() != null && TempControlEloiras.getDataTable().Select("PenzOsszeg>0").Length == 0 && TempControlPenzugy.getDataTable().Rows.Count == 0)
                {
                    TempControlPenzugy.setDataTable((DataTable)null);
                }
                /* Temp penzugy törlése vége */

                if (ds_state == StateName.EDITMODE && TabPanelTempControlEllFelulvizsgalat.Enabled == true && FelulvizsgFrameBase.InputDateKovFelulVizsgal.Length == 0 && InputDateHatJogero.Text.Length > 0)
                {
                    string sql = "SELECT FelvizsgalatIdoszakeve FROM EllForma WHERE EllFormaID=" + SqlIdLiteral(EllatasJogcim1.getEllFormaID());
                    DataRow dtCheckSql2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(
                    con,
                    sql,
                    null,
                    null,
                    false);
                    if (dtCheckSql2["FelvizsgalatIdoszakeve"].ToString().Length > 0 && !dtCheckSql2["FelvizsgalatIdoszakeve"].ToString().Equals("0"))
                    {
                        try
                        {
                            FelulvizsgFrameBase.DateKovFelulVizsgal = InputDateHatJogero.Date.AddYears(Convert.ToInt32(dtCheckSql2["FelvizsgalatIdoszakeve"]));
                        }
                        catch (Exception)
                        {
                        }
                    }

                }
            }

            return true;
        }
        /// <summary>
        /// Checks that the chosen Jogcim, Rokoni ag and termination reason have interface codes. It
        /// does this only when CheckPTelmentes is true. Missing codes are gathered into one message
        /// and make the result false, but a missing tax number returns false at once with its own
        /// message.
        /// </summary>
        private bool CheckAllPtellIDs(SqlConnection con)
        {
            if (PtellDataBAsic.CheckPTelmentes == false) { return true; }
            bool result = true;
            string sql;
            DataTable dtTemp;
            string errorMsg = "Az interfész feladásához a következő párosítások hiányoznak:" + Environment.NewLine;
            try
            {
                if (MyMasterPage.getDBTipus() == 1)
                {
                    // For database type 1, the Jogcim code is checked only for the two EllForma
                    // ids, and only when the Jogcim name contains neither spelling of "NORMATIV"
                    // in upper case.
                    if (new[] { "2210", "2104" }.Contains(EllatasJogcim1.getEllFormaID()) &&
                        EllatasJogcim1.getJogcim().ToUpper().IndexOf("NORMATÍV") < 0 &&
                        EllatasJogcim1.getJogcim().ToUpper().IndexOf("NORMATIV") < 0)
                    {
                        sql = string.Format("SELECT PTellKodID,Jogcim FROM EllJogcim WHERE JogcimID={0}", SqlIdLiteral(EllatasJogcim1.getJogcimID()));
                        dtTemp = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                    con,
                    sql);
                        if (dtTemp != null && dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0] == DBNull.Value)
                        {
                            errorMsg += string.Format("<br/>Jogcím ({0})", dtTemp.Rows[0][1]);
                            result = false;
                        }
                    }
                }
                if (new string[] { "2104" }.Contains(EllatasJogcim1.getEllFormaID())) //ha foglalkoztato számla ellenörizzük sze_rokoniag 
                {
                    sql = string.Format("SELECT PTellKodIDAPD,MEGNEVEZES FROM SzeRokoniAg WHERE ID={0}", SqlIdLiteral(InputDropDownRokoniAgID.Value));
                    dtTemp = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                con,
                sql);
                    if (dtTemp != null && dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0] == DBNull.Value)
                    {
                        errorMsg += string.Format("<br/>Ápoló személy rokoni ága ({0})", dtTemp.Rows[0][1]);
                        result = false;
                    }
                    else
                    {
                        //check szemadoazon for foglalkoztato számla ellenörzünk
                        sql = string.Format("SELECT Adoszam FROM SzeUgyfel WHERE UgyfelID={0}", SqlIdLiteral(InputPairsButtonUgyfelID.TextId));
                        dtTemp = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                        con,
                        sql);
                        if (dtTemp != null && dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0].ToString() == "")
                        {
                            MyMasterPage.setLBLMessage("Ápoló személy esetén az adószám kötelező!");
                            return false;
                        }
                    }
                }
                if (GraphicalCheckBoxMegszunt.Checked == true && InputDropDownSimpleMegszOkaID.SelectedIndex > 0)
                {
                    sql = string.Format("SELECT PTellKodID,MegszuntetesOka FROM EllMegszuntetesOka WHERE MegszOkaID={0}", SqlIdLiteral(InputDropDownSimpleMegszOkaID.Value));
                    dtTemp = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                con,
                sql);
                    if (dtTemp != null && dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0] == DBNull.Value)
                    {
                        errorMsg += string.Format("<br/>Megszüntetés oka ({0})", dtTemp.Rows[0][1]);
                        result = false;
                    }
                }

            }
            catch (Exception)
            {
            }
            // The closing line is always added, but the message is shown only when result is
            // false.
            errorMsg = string.Format("{0}<br/>Az interfész feladása nélkül menthető!", errorMsg);
            if (result == false)
            {
                MyMasterPage.setLBLMessage(errorMsg);
            }
            return result;
        }
        /// <summary>
        /// Removes the unpaid finance rows due after the termination date. If the table is empty,
        /// the grid is loaded from the database first, and the method returns when there are still
        /// no rows.
        /// </summary>
        private void DeleteTempPugy(SqlConnection con)
        {
            DataTable dtPugyTemp = TempControlPenzugy.getDataTable();
            if (dtPugyTemp == null || dtPugyTemp.Rows.Count == 0)
            {
                TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlPugyPenzugy, null);
                dtPugyTemp = TempControlPenzugy.getDataTable();
            }
            if (dtPugyTemp == null || dtPugyTemp.Rows.Count == 0)
            {
                return;
            }

            string deleteCondition = string.Format("Fizetve='N' AND EsedekesDatum>'{0}'", InputDateMegszunesDatuma.GetTextBoxDB.Text);
            // Select returns a separate array, so deleting rows while looping over it does not
            // change the collection being enumerated. Rows added since the last AcceptChanges are
            // removed outright, and the others are kept as Deleted.
            DataRow[] ifA = dtPugyTemp.Select(deleteCondition);
            if (ifA.Length != 0)
            {
                foreach (DataRow row in ifA)
                {
                    row.Delete();
                }
            }
            TempControlPenzugy.setDataTable(dtPugyTemp);
        }
        /// <summary>
        /// Stores a filter prefix for unpaid rows in the finance table's extended properties. The
        /// text ends in AND, so it is only the start of a filter expression. setDataTable is called
        /// even when the table is null.
        /// </summary>
        private void SetNarrowCondition()
        {
            DataTable dt = TempControlPenzugy.getDataTable();
            if (dt != null)
            {
                dt.ExtendedProperties["CONDITION"] = "Fizetve='N' AND";
            }
            TempControlPenzugy.setDataTable(dt);
        }

    }

}
