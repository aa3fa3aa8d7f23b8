/*
 * Saves a benefit request (kérelem) form and keeps its related Ptell record and dependent controls
 * in step. The save in myPost runs in a fixed order: it validates the fields, updates the client's
 * tax number where required, inserts the EllKerelem row, and reads the new ID back from the
 * session. It then passes that ID to the income and debt-settlement controls, posts through
 * MyMasterControl, writes Ptell identifiers in modifyPtl, and saves the monthly calculation.
 * onPrintIratminta reuses that save, or myUpdate, so that a request ID exists before it opens the
 * template browser. The change handlers and LoadUgyfel reset and fill visibility, defaults,
 * school, account and requester fields from the client tables when the benefit form, title or
 * client changes. Session entries are shared between steps: the posted new ID, the temporary
 * household entries cleared after every save attempt, and the last saved benefit form ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.Fuggvenyek;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.iratminta;
using kozszolgalati.pages.Szoc;
namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Kerelem : System.Web.UI.Page
    {
        /// <summary>
        /// With dontClose true the final post passes isDontClose so the form stays open, which
        /// onPrintIratminta relies on; every validation failure returns before any database work,
        /// with the message on the master label or in MessageControlSzamol.
        /// </summary>
        private void myPost(bool dontClose = false)
        {
            // The two IDs are concatenated, so the check fails only when both are empty; either
            // the requester or the legal entity alone is enough.
            if (string.IsNullOrEmpty(TextBoxInPairsKerelmezoID.TextId + TextBoxInPairsJogiSzemelyID.TextId))
            {
                MyMasterPage.getLBLMessage().Text = "A '" + LabelKerelmezoID.Text + "' és a '" + LabelJogiSzemelyID.Text + "' mezők közül az egyik kitöltése kötelező!";
                return;
            }
            // An empty amount blocks the save only when the state condition is "E" and the form is
            // none of 1201, 1101 or 2210; for example form 1201 with no amount passes on.
            if (InputTextOsszeg.Text == "")
            {
                if (DropDownListAllapotFeltetel.SelectedValue == "E")
                {
                    if (EllatasJogcim1.getEllFormaID() != "1201" && EllatasJogcim1.getEllFormaID() != "1101" && EllatasJogcim1.getEllFormaID() != "2210")
                    {
                        MessageControlSzamol.myInitPage(false, "Kérem számolja ki az Ellátás összegét", "400", null);
                        return;
                    }
                }
            }
            // SzamlaszamEll returns false only in module 13 with payment type index 1 and a short
            // account part; the save itself sits in the else branch, so it is skipped without an
            // explicit return.
            if (!SzamlaszamEll())
            {
                MyMasterPage.getLBLMessage().Text = "A 'Számlaszám' mező kitöltése kötelező!";
            }
            else
            {
                // For state "F" with no state date, the submission date is copied in; this must
                // come before the copy taken below, or the monthly save at the end would be
                // skipped.
                if (DropDownListAllapot.SelectedValue.Equals("F") && InputDateAllapotDatum.IsEmpty)
                {
                    InputDateAllapotDatum.Text = InputDateBeadasDatuma.Text;
                }
                try 
                { 
                    // Copy of the state date used after the request is posted to decide whether
                    // the monthly calculation is saved and for which month.
                    string allapotDatumText = InputDateAllapotDatum.Text;
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (con.State != ConnectionState.Open)
                            con.Open();
                        // When testError reports a problem the save stops here; the finally block
                        // still clears the temporary household session entries, but LastKerJocimID
                        // is not written.
                        if (testError(con))
                            return;

                        string checkSQL = string.Format(@"SELECT DISTINCT COUNT(el.UgyfelID) FROM EllFelvetel AS el 
                                                    WHERE
                                                    el.UgyfelID = {0} AND
                                                    el.EllFormaID = {1} AND
                                                    el.JogcimID = {2} AND
                                                    el.Megsz_HatJogero IS NULL", 
                                                    SqlId(TextBoxInPairsKerelmezoID.TextId), EllatasJogcim1.getEllFormaID(), EllatasJogcim1.getJogcimID());

                        // The string returned by szamolParamsUpdate is passed as the single extra
                        // table entry to InsertDBPlus below.
                        string insertTable = szamolParamsUpdate(false);

                        // The support control is active only while it is shown, and its extra data
                        // are saved with the request-security checkbox before the request row
                        // exists.
                        FokaTamogatas.Aktiv = FokaTamogatas.Visible;
                        FokaTamogatas.savePlusszAdatok(GraphicalCheckBoxKerHatBizt);

                        // The tax number is written back to the client only for database type 1,
                        // forms GYOD_P or AP_P or an empty form ID, and only when a client ID is
                        // selected; the values are bound as parameters, with a null text sent as
                        // an empty string.
                        if (MyMasterPage.getDBTipus().Equals(1) && new string[] { EllformaConst.IDS_GYOD_P, EllformaConst.IDS_AP_P, string.Empty }.Contains(EllatasJogcim1.getEllFormaID()) && !TextBoxInPairsUgyfelID.TextId.Equals(""))
                        {
                            SqlParameter[] adoszamParams = new SqlParameter[]
                            {
                                new SqlParameter("@UgyfelID", TextBoxInPairsUgyfelID.TextId),
                                new SqlParameter("@Adoszam", TextBoxDBAdoszam.Text ?? string.Empty)
                            };
                            Fuggvenyek.DBFuncs.execSqlcon(con, @"UPDATE SzeUgyfel SET Adoszam = @Adoszam WHERE UgyfelID = @UgyfelID", adoszamParams, CommandType.Text, MyMasterPage.TextAdmin);
                        }

                        // betenni az adatokat az EllKerelembe
                        DataBase_Func.InsertDBPlus(con, this.Page, "EllKerelem", new string[] { insertTable }, true,
                            new Panel[] { PanelAdatok  });

                        // The new request ID is read from the session right after the insert, with
                        // an empty string when absent; with an empty value the int.Parse in the
                        // debt-settlement branch throws, and the exception is reported by the
                        // catch below.
                        string newId = (Session[Szoc.WinIKSZ.SESSION_POSTEDNEWID] ?? "").ToString();
                        // GetJovSzamolas equal to 1 routes the temporary data to the FHT
                        // calculator control; any other value uses the per-capita income control.
                        if (new GetEllatasParams(EllatasJogcim1.getEllFormaID()).GetJovSzamolas == 1)
                            SzamolFhtControlUpdate.setTempTable(MyMasterControl, MyMasterPage, newId);
                        else
                            EgyFoJovControlKerel.setTempTable(MyMasterControl, MyMasterPage, newId);

                        if (IsAdosagRendezesi)
                            AdossagRendezesMain.setTempTable(MyMasterControl, MyMasterPage, int.Parse(newId), null);

                        // From here on newId holds the value returned by setPostData, and the
                        // debt-settlement save, modifyPtl and the monthly calculation all use it.
                        newId = MyMasterControl.setPostData(con, true);

                        // If Adosaghoz: set adosag rendezés entitas
                        if (IsAdosagRendezesi && AdossagRendezesMain.DropDownElozo.SelectedIndex > 0)
                        {
                            AdossagRendezesMain.SaveElozoKerelem(con, newId);

                            // The warning is appended after any message already on the label,
                            // separated by a newline, rather than replacing it.
                            MyMasterPage.getLBLMessage().Text = $"{ MyMasterPage.getLBLMessage().Text }{ Environment.NewLine }Figyelem! Amennyiben megváltozik a kérelem, változhat a támogatáshoz tartozó levonás, valamint a visszafizetés is!";
                        }
                        // Passing a non-null ID makes modifyPtl take its insert path for a newly
                        // posted request.
                        modifyPtl(newId);
                        if (allapotDatumText != string.Empty)
                        {
                            // Only the first seven characters, the yyyy.MM part of a yyyy.MM.dd
                            // value, are used; the year and month pieces are joined into one
                            // six-digit yyyyMM integer.
                            string[] allapotDatumReszek = allapotDatumText.Substring(0, 7).Split('.');
                            SaveLFTEsFHTSzamolAblak(
                                Int32.Parse(allapotDatumReszek[0] + allapotDatumReszek[1])
                                , newId);

                        }
                        // Both calls post with Switch and loadNewID false; only the dontClose case
                        // also keeps the form open.
                        if (dontClose == true)
                            MyMasterControl.Post(false, false, isDontClose:true);
                        else
                            MyMasterControl.Post(Switch: false, loadNewID: false);
                    }

                    // The support control is posted after the connection is disposed, using the
                    // client ID, the ID held by the master control and a user ID: admins take it
                    // from the recorder field, others get the logged-in user.
                    FokaTamogatas.UgyfelID = DBO.StrIntNull(TextBoxInPairsUgyfelID.TextId);
                    FokaTamogatas.KerelemID = DBO.StrIntNull(MyMasterControl.getPostedNewID());
                    FokaTamogatas.UserID = MyMasterPage.IsAdmin ? int.Parse(TextBoxDBRogzitoIDA.Text) : DBO.StrIntNull(MyMasterPage.getUser());
                    FokaTamogatas.DoPost(null);
                }
                catch (Exception ex) { MyMasterPage.SetExceptionLabel(ex); }
                finally 
                { 
                    // Runs whether the save succeeded, threw or returned early, so the temporary
                    // household data never carry over to the next request.
                    if(Session["TempControlHaztartasLFT"] != null)
                        Session.Remove("TempControlHaztartasLFT");
                    if(Session["TempControlHaztartas_Modal"] != null)
                        Session.Remove("TempControlHaztartas_Modal"); 
                }
                // Reached after a caught exception as well as after a successful save, but not
                // after a validation failure or a testError return.
                Session["LastKerJocimID"] = EllatasJogcim1.getEllFormaID();
            }
        }
        #region Check
        // EGYES ELLÁTÁSOKNÁL kell kitölteni a számlaszámot
        private bool SzamlaszamEll()
        {
            // Account numbers are required only in module 13 when payment type index 1 is
            // selected; both parts need at least 8 characters, so a 7-character part fails and
            // every other case passes.
            if (MyMasterPage.getModulID().ToString() == "13")
            {
                if (InputDropDownKifizetesTipusa.SelectedIndex == 1)
                {
                    if (TextBoxDBSzla1.Text.Length < 8 || TextBoxDBSzla2.Text.Length < 8)
                    {
                        return false;
                    }
                    return true;
                }
                else
                {
                    return true;
                }
            }
            else
            { return true; }

        }

        /// <summary>
        /// Returns true in module 13, for an empty form ID and for forms other than FHT, EGYT, IDJ
        /// and RGYK.
        /// </summary>
        private bool csalAllapotEll()
        {
            if (MyMasterPage.getModulID().Equals(13)) return true;

            string EllFormaID;
            EllFormaID = EllatasJogcim1.getEllFormaID();

            if (!string.IsNullOrWhiteSpace(EllFormaID))
            {
                if (EllFormaID.Equals(EllformaConst.IDS_FHT_P) || EllFormaID.Equals(EllformaConst.IDS_EGYT_P) ||
                    EllFormaID.Equals(EllformaConst.IDS_IDJ_P) || EllFormaID.Equals(EllformaConst.IDS_RGYK_P))
                {
                    // For those four forms the legal status text must contain "egyedül" or
                    // "család"; any other text returns false.
                    if (InputDropDownJogallas.Text.Contains("egyedül") || InputDropDownJogallas.Text.Contains("család"))
                    {
                        return true;
                    }
                    return false;
                }
            }

            return true;
        }
        #endregion


        protected void onPrintIratminta(object sender, EventArgs e)
        {
            // 1. get params
            string UgyfelID = TextBoxInPairsUgyfelID.TextId;
            string EllFormaID = EllatasJogcim1.getEllFormaID();

            // a kérelem nyomtatásakor nem probléma, ha nem mentetted még sehova a kérelmezőt
            if (String.IsNullOrWhiteSpace(UgyfelID))
            {
                // A blank client becomes 0 so that the int.Parse at the browser call does not
                // fail.
                UgyfelID = 0.ToString();
            }

            string KerelemID = "";

            // A visible post button means the request is new: it is saved first with dontClose,
            // and printing stops if no ID comes back, for example after a failed validation.
            if (MyMasterControl.getPostButton().Visible)
            {
                MyMasterControl.setIsDontCloseRunning(true);
                myPost(true);
                KerelemID = MyMasterControl.getPostedNewID();
                if (string.IsNullOrEmpty(KerelemID))
                    return;
            }
            else if (MyMasterControl.getEditButton().Visible)
            {
                // For an existing request the selected ID is taken before myUpdate runs, so it
                // does not depend on the update succeeding.
                KerelemID = MyMasterControl.getSelectedID();
                myUpdate(dontClose: true);
            }
            // When neither the post nor the edit button is visible, KerelemID stays empty and
            // nothing is printed.
            if (string.IsNullOrEmpty(KerelemID))
                return;

            // For database type "0" in module 13 the template is filled for the requester instead
            // of the client, again with 0 for a blank value.
            if (Session[KSZH_Future.SESSION_DBTIPUS].ToString().Equals("0") && MyMasterPage.getModulID() == 13)
            {
                UgyfelID = TextBoxInPairsKerelmezoID.TextId;
                if (String.IsNullOrWhiteSpace(UgyfelID))
                    UgyfelID = 0.ToString();
            }




            // 2. call browser
            IratmintaBrowser.callIratmintaBrowser(
                Page,
                int.Parse(UgyfelID),
                int.Parse(EllFormaID),
                0,
                int.Parse(KerelemID));
        }

        private void Kerelem_Click(object sender, ImageClickEventArgs e)
        {
            // Clears the filter selections, the representative pair and the Rontott flag before
            // reloading the page at its own URL.
            DropDownListAllapotFeltetel.SelectedIndex = 0;
            DropDownListTamogatas.SelectedIndex = 0;
            GraphicalCheckBoxKerelem.Checked = GraphicalCheckBoxCsakRontott.Checked = false;
            InputPairsButtonKepviseloKeres.GetPairs.resetData();
            Rontott = false;

            // Response.Redirect ends the current request, so the page is rebuilt from a fresh GET.
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// A null postid updates the Ptell row of the request selected in the grid, and a non-empty
        /// postid creates one for a newly posted request; the work runs only when that request's
        /// form passes PtellData.TrueElformaID.
        /// </summary>
        private void modifyPtl(string postid = null)
        {
            string sql = string.Empty;

            string dbTable = string.Empty;
            string dbTablePtl_Ready = string.Empty;
            // The selected state picks the identifier column: "E" approval, "N" rejection, "M"
            // termination; any other state leaves dbTable empty, and the SQL below then omits the
            // identifier column.
            switch (DropDownListAllapot.SelectedValue)
            {
                case "E": dbTable = "MegallapitAzon"; break; // jóváhagyási azonosító
                case "N": dbTable = "ElutasitasAzon"; break; // elutasítási azonosító
                case "M": dbTable = "MegszAzon"; break;      // megszüntetési azonosító
            }

            // The Ready value is written into the SQL text: "null", "0" for an exempt rejection,
            // "1" when a decision ID is typed, and "10" when the declaration is checked; the later
            // assignment wins, so an exempt rejection with a decision ID gives "1".
            string Ptell_Ready = (PtellDataBAsic.CheckPTelmentes && dbTable.Equals("ElutasitasAzon")) ? "0" : "null";
            if (InputTextSimpleElbirAzon.Text.TrimEnd().Length > 0) { Ptell_Ready = "1"; }
            if (PtellDataBAsic.CheckNyilatkozat) { Ptell_Ready = "10"; }
            bool forceUpdateCreate = false;
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {

                if (con.State.Equals(ConnectionState.Open) == false) { con.Open(); }

                if (postid == null)
                {
                    // With a declaration, only a row still waiting for approval is moved to the
                    // NYILATKOZAT transition, and no identifiers are written.
                    if (Ptell_Ready == "10")
                    { sql = string.Format("UPDATE Ptell SET OTRANZICIONEV='NYILATKOZAT' WHERE KerelemID={0} AND OTRANZICIONEV LIKE 'JOVAHAGYASRA_VAR'", SzukitoControlMaster.Grid.SelectedValue.ToString()); }
                    else
                    {
                        string selectSql = string.Format("SELECT ID FROM PTELL WHERE KerelemID={0}", SzukitoControlMaster.Grid.SelectedValue.ToString());
                        DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, selectSql, null, null, null, MyMasterPage.TextAdmin);

                        // An existing row keeps its Ready value through ISNULL, so Ptell_Ready
                        // fills it only when it is still null; a missing row sets
                        // forceUpdateCreate and goes down the insert path with the grid ID.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            sql = string.Format("UPDATE PTELL SET FeladasDatum=getdate(),{0}=@ElbirAzon,EllatasAzon=@EllatasAzon,Ready=ISNULL(Ready,{2}) WHERE KerelemID={1}",
                                                                      dbTable, SzukitoControlMaster.Grid.SelectedValue.ToString(), Ptell_Ready);

                            if (dbTable.Length == 0)
                                sql = string.Format("UPDATE PTELL SET FeladasDatum=getdate(),EllatasAzon=@EllatasAzon,Ready=ISNULL(Ready,{1}) WHERE KerelemID={0}",
                                                                          SzukitoControlMaster.Grid.SelectedValue.ToString(), Ptell_Ready);
                        }
                        else { forceUpdateCreate = true; }
                    }

                    // In the update path the grid selection is the request ID used by the insert
                    // and by the form check below.
                    dbTablePtl_Ready = SzukitoControlMaster.Grid.SelectedValue.ToString();
                }
                else
                {
                    // An empty postid leaves the request ID empty and forceUpdateCreate false, so
                    // no SQL is built and the method returns at the length check.
                    if (postid.Length > 0) { dbTablePtl_Ready = postid; }
                }
                if ((postid != null && postid.Length > 0) | forceUpdateCreate)
                {
                    // A row is created only when a decision ID or service ID is typed or the
                    // exemption is checked; IF NOT EXISTS prevents a second row for the same
                    // request.
                    if (InputTextSimpleElbirAzon.Text.TrimEnd().Length > 0 | InputTextSimpleEllatasAzon.Text.TrimEnd().Length > 0 | PtellDataBAsic.CheckPTelmentes)
                    {
                        if (dbTable.Length == 0)
                        {
                            sql = string.Format(@"
                                IF NOT EXISTS (SELECT 1 FROM PTELL WHERE KerelemID={0})
                                INSERT INTO PTELL (FeladasDatum,KerelemID,EllatasAzon,Ready) VALUES (getdate(),{0},@EllatasAzon,{1})", dbTablePtl_Ready, Ptell_Ready);
                        }
                        else
                        {
                            sql = string.Format(@"
                                IF NOT EXISTS (SELECT 1 FROM PTELL WHERE KerelemID={1})
                                INSERT INTO PTELL (FeladasDatum,KerelemID,{0},EllatasAzon,Ready) VALUES (getdate(),{1},@ElbirAzon,@EllatasAzon,{2})", dbTable, dbTablePtl_Ready, Ptell_Ready);
                        }
                    }
                }

                // Nothing to run, for example an update path with no changes or an insert with all
                // identifier fields empty.
                if (sql.Length == 0) { return; }

                try
                {
                    // The request's own benefit form decides whether any Ptell SQL runs at all; a
                    // missing request row skips the write.
                    string sqlKerelem = $"SELECT EllFormaID FROM EllKerelem WHERE KerelemID={dbTablePtl_Ready}";
                    var formaIDs = DBFuncs.getValueFromSqlCon<DataTable>(con, sqlKerelem);
                    if (formaIDs != null && formaIDs.Rows.Count > 0 && PtellData.TrueElformaID(formaIDs.Rows[0][0].ToString()))
                    {
                        // The identifiers are bound as parameters, with a null text sent as an
                        // empty string.
                        SqlParameter[] azonParams = new SqlParameter[]
                        {
                            new SqlParameter("@ElbirAzon", InputTextSimpleElbirAzon.Text ?? string.Empty),
                            new SqlParameter("@EllatasAzon", InputTextSimpleEllatasAzon.Text ?? string.Empty)
                        };
                        DBFuncs.execSqlcon(con, sql, azonParams, CommandType.Text, MyMasterPage.TextAdmin);
                    }
                }
                catch (Exception ex) { if (MyMasterPage.IsAdmin) { throw ex; } }
            }
        }

        private void loadPtl(SqlConnection con)
        {
            // The fields are cleared and enabled first, so a request without a Ptell row shows
            // empty, editable identifiers.
            InputTextSimpleElbirAzon.Text = string.Empty;
            InputTextSimpleEllatasAzon.Text = string.Empty;

            InputTextSimpleEllatasAzon.Enabled = InputTextSimpleElbirAzon.Enabled = true;

            try
            {
                string sql = string.Format("SELECT * FROM PTELL WHERE KerelemID={0}", SzukitoControlMaster.Grid.SelectedValue.ToString());
                DataTable dtPtl = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, MyMasterPage.TextAdmin);

                if (dtPtl != null && dtPtl.Rows.Count > 0)
                {
                    // The identifiers stay editable only when exactly one Ptell row exists for the
                    // request.
                    InputTextSimpleEllatasAzon.Enabled = InputTextSimpleElbirAzon.Enabled = (dtPtl.Rows.Count == 1);

                    switch (DropDownListAllapot.SelectedValue)
                    {
                        case "E":
                            // For state "E" the approval ID is shown only for a single row, while
                            // "N" and "M" always load from the first row, even when several exist.
                            if (InputTextSimpleElbirAzon.Enabled)
                            {
                                InputTextSimpleElbirAzon.Text = dtPtl.Rows[0]["MegallapitAzon"].ToString();
                            }
                            break; // jóváhagyási azonosító
                        case "N": InputTextSimpleElbirAzon.Text = dtPtl.Rows[0]["ElutasitasAzon"].ToString(); break; // elutasítási azonosító
                        case "M": InputTextSimpleElbirAzon.Text = dtPtl.Rows[0]["MegszAzon"].ToString(); break;      // megszüntetési azonosító
                    }
                    // The service identifier is loaded only when there is a single row; with
                    // several rows it stays empty and disabled.
                    if (InputTextSimpleElbirAzon.Enabled)
                    {
                        InputTextSimpleEllatasAzon.Text = dtPtl.Rows[0]["EllatasAzon"].ToString();
                    }
                }
            }
            catch (Exception ex) { if (MyMasterPage.IsAdmin) { throw ex; } }

        }

        /// <summary>
        /// Rolls back Ready codes: with from true, the request's rows without a FelvetelID that
        /// fall in 200–399 lose 200 (310 becomes 110); otherwise every row of the client's requests
        /// in 100–199 or 300–399 loses 100 (310 becomes 210, 150 becomes 50).
        /// </summary>
        public static void clearPtl(SqlConnection con, bool from, string ID, System.Web.UI.Page page)
        {
            string sql = string.Empty;
            if (from)
            {
                sql = @"UPDATE PTELL SET Ready=Ready-200 FROM PTELL WHERE KerelemID=@ID AND FelvetelID IS NULL AND Ready IS NOT NULL AND Ready BETWEEN 200 AND 399 ";
            }
            else
            {
                sql = @"UPDATE PTELL SET Ready=Ready-100 FROM PTELL P
                    LEFT OUTER JOIN EllKerelem F ON P.KerelemID=F.KerelemID 
                    WHERE F.UgyfelID=@ID AND Ready IS NOT NULL AND (Ready BETWEEN 100 AND 199 OR Ready BETWEEN 300 AND 399) ";
            }
            // A null ID is sent as DBNull; errors are rethrown only when the page reports an admin
            // user.
            try { DBFuncs.execSqlcon(con, sql, new SqlParameter[] { new SqlParameter("@ID", (object)ID ?? DBNull.Value) }, CommandType.Text, Szoc.WinIKSZ.TextAdminStatic(page)); }
            catch (Exception ex) { if (Szoc.WinIKSZ.IsAdminStatic(page)) { throw ex; } }
        }

        /// <summary>
        /// Runs the form-dependent setup in order: calculator initialisation, dependent fields,
        /// benefit and client reload, browse icons, amount browse visibility, default title,
        /// calculator reset, debt-settlement list and layout.
        /// </summary>
        protected void DropDownListEllFormaChanged(object sender, EventArgs e)
        {
            // 1. get default output params
            EgyFoJovControlKerel.Label = "Egy főre eső jövedelem";
            EgyFoJovControlKerel.SzamolVisible = true;

            szamoloInit();          // Összegszámoló beállítása                  38/2012. XII. 

            EllatastolFuggo();

            changeEllatas();
            LoadUgyfel();

            // Forms listed in EllFormaIDWithLft get calculator-mode browse buttons on the amount
            // and LFT calculators.
            if (EllFormaIDWithLft.Contains(EllatasJogcim1.getEllFormaID()))
            {
                BrowseControlSzamolBrowse.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), Szoc.WinIKSZ.Img_CALC, true);
                AktualSzamoloBrowseControl.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), Szoc.WinIKSZ.Img_CALC, true);
                BrowseControlSzamolLFTBrowse.setBrowseImage(BrowseControlSzamolLFTBrowse.getImageButtonBrowse(), true, Szoc.WinIKSZ.Img_CALC);
            }

            int EllFormaID = int.Parse(EllatasJogcim1.getEllFormaID());
            DataRow rowEll = DBFuncs.Settings.getEllFormaBeallitasok(EllFormaID);
            string kritJovId = "";
            // The stored calculation type is parsed as a number and printed back, so a stored
            // value such as 2.0 compares equal to "2".
            kritJovId = double.Parse(rowEll["SzamolasTip"].ToString()).ToString();
            // The amount browse is shown for calculation types 2 and 3 and for forms 1201 and
            // 1101, and hidden for all others.
            if (kritJovId == "2" || EllFormaID == 1201 || EllFormaID == 1101 || kritJovId == "3")
            {
                BrowseControlPenzOsszeg.Visible = true;
            }
            else
            {
                BrowseControlPenzOsszeg.Visible = false;
            }

            // Default jogcim:
            try
            {
                // For a new FHT request with more than one title, the entry with the smallest
                // numeric value from index 1 onward is chosen; values 30, 10, 20 start at 30,
                // switch to 10, and keep 10.
                if (MyMasterControl.getSelectedID() == null && EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_FHT_P) && EllatasJogcim1.getJogcimDropDown().Items.Count > 1)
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

            // Only the income control that matches the form's calculation mode is reset.
            if (new GetEllatasParams(EllatasJogcim1.getEllFormaID()).GetJovSzamolas == 1)
                SzamolFhtControlUpdate.resetControl(true, true);
            else
                EgyFoJovControlKerel.resetControl(true, true);

            EgyFoJovControlKerel.GetTextBoxDB.Text = string.Empty;
            using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }

                // The previous-request list for debt settlement is reloaded for the new form and
                // the current client.
                AdossagRendezesMain.SelectElozoKerelem(con, EllatasJogcim1.getEllFormaID(), TextBoxInPairsUgyfelID.TextId,
                    MyMasterControl.getPostButton().Visible);
            }
            changeLayout();
            AdossagRendezesMain.ResetControl(IsAdosagRendezesi);
        }

        protected void DropDownListJogcimChanged(object sender, EventArgs e)
        {
            osszegPenznemInit();

            // Gondozott két gyerekre is: felvitel
            if (EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_GYOD_P))
            {
                // For GYOD_P, unless the title mentions several children, the second and third
                // cared-child fields are wrapped in a hidden div and cleared so that stale values
                // are not saved.
                if (EllatasJogcim1.getJogcim().IndexOf("több gyerek esetén") < 0)
                {
                    LiteralDivGondozTobbBegin.Text = "<div style=\"display:none; \">";
                    LiteralDivGondozTobbEnd.Text = "</div>";

                    TextBoxInPairsGondoz2_ID.resetData();
                    TextBoxInPairsGondozSzulido2.resetData();
                    InputDropDownRokoniAg2ID.SelectedIndex = 0;

                    TextBoxInPairsGondoz3_ID.resetData();
                    TextBoxInPairsGondozSzulido3.resetData();
                    InputDropDownRokoniAg3ID.SelectedIndex = 0;
                }
                else
                {
                    LiteralDivGondozTobbBegin.Text = "<div>";
                    LiteralDivGondozTobbEnd.Text = "</div>";
                }
            }
            HaztVanEgysz();
            changeLayout();
        }

        public void changeLayout()
        {
            // A null form ID counts as 0, which is not in the list, so the short-reason field is
            // hidden.
            int EllapotID = int.Parse(EllatasJogcim1.getEllFormaID() ?? "0");
            int[] EllapotWithRovidOk = new int[] { 5011, 5012, 5022, 5023, 5051, 5052, 20000, 30001, 30002 };

            // Only the part of the title before the first '/' is checked.
            string Szoveg = EllatasJogcim1.getJogcim().Split('/')[0];

            // True when that text contains any of "nincs", "jogcím", "gyszeri", "ndszer" or
            // "egyéb".
            bool sajatTorvenyek =
                !(
                    !Szoveg.Contains("nincs") &&
                    !Szoveg.Contains("jogcím") &&
                    !Szoveg.Contains("gyszeri") &&
                    !Szoveg.Contains("gyszeri") &&
                    !Szoveg.Contains("ndszer")
                ) ||
                Szoveg.Contains("egyéb");


            // The short reason is shown and required only for the listed forms with such a title,
            // for example form 5011 with title "egyéb/…"; otherwise it is hidden, made optional
            // and cleared.
            if (EllapotWithRovidOk.Contains(EllapotID) && sajatTorvenyek)
            {
                InputRovidOkID.Visible = true;
                InputRovidOkID.Required = true;
            }
            else
            {
                InputRovidOkID.Visible = false;
                InputRovidOkID.Required = false;
                InputRovidOkID.Text = string.Empty;
            }
        }

        private void ButtonOK_Click(object sender, ImageClickEventArgs e)
        {
            // Without a selected client nothing is loaded or checked.
            if (TextBoxInPairsUgyfelID.TextId.Length == 0) { return; }

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }
                LoadUgyfel(con);
            }
            CheckIgenyloJogosult();
            CheckIgyenyloGyam();        // Gyámsági mezők töltése                   38/2012. XII.
        }

        private void CheckIgenyloJogosult()
        {
            // Only module 13 is affected: index 1 is chosen when the client and requester IDs are
            // both set and equal (for example both 15), and index 2 in every other case.
            if (MyMasterPage.getModulID().ToString() == "13")
            {
                if (TextBoxInPairsUgyfelID.TextId.Length == 0 && TextBoxInPairsKerelmezoID.TextId.Length == 0)
                {
                    InputDropDownIgenyloMagaJogosult.SelectedIndex = 2;
                }
                else
                {
                    if (TextBoxInPairsUgyfelID.TextId.Length == 0 || TextBoxInPairsKerelmezoID.TextId.Length == 0)
                    {
                        InputDropDownIgenyloMagaJogosult.SelectedIndex = 2;
                    }
                    else
                    {
                        if (TextBoxInPairsUgyfelID.TextId == TextBoxInPairsKerelmezoID.TextId)
                        {
                            InputDropDownIgenyloMagaJogosult.SelectedIndex = 1;
                        }
                        else
                        {
                            InputDropDownIgenyloMagaJogosult.SelectedIndex = 2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gyámsági mezők töltése
        /// 38/2012. XII.
        /// </summary>
        private void CheckIgyenyloGyam()
        {
            // For a selected client the guardian choice comes from the client's first
            // representative title: "M" selects index 1, any other value, no row or any error
            // selects index 2; with no client the selection is left as it was.
            if (MyMasterPage.getModulID().ToString() == "13")
            {
                if (TextBoxInPairsUgyfelID.TextId.Length == 0)
                {
                }
                else
                {
                    try
                    {
                        using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
                        {
                            if (!con.State.Equals(ConnectionState.Open))
                                con.Open();

                            //IS-224 Ügyfélvonal alapján értékeljük ki
                            string nemGyam = "";

                            string checkSQL = string.Format(@"
                                                    SELECT Kepviselo1Titulus
                                                    FROM SzeUgyfel
                                                    WHERE UgyfelID={0} ", SqlId(TextBoxInPairsUgyfelID.TextId));
                            DataRowCollection dtCheck = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, checkSQL, null, null, true);
                            foreach (DataRow row in dtCheck)
                                nemGyam = row[0].ToString();

                            if (nemGyam == "M")
                                InputDropDownIgenyloGyam.SelectedIndex = 1;
                            else
                                InputDropDownIgenyloGyam.SelectedIndex = 2;

                        }
                    }
                    catch
                    {
                        InputDropDownIgenyloGyam.SelectedIndex = 2;
                    }
                }

                // The supplementary benefit dropdown is shown and required only when guardian
                // index 1 is selected.
                if (InputDropDownIgenyloGyam.SelectedIndex == 1)
                {
                    InputDropDownKiegPenzEllat.Visible = true;
                    InputDropDownKiegPenzEllat.Required = true;
                }
                else
                {
                    InputDropDownKiegPenzEllat.Visible = false;
                    InputDropDownKiegPenzEllat.Required = false;
                }
            }
        }

        private void LoadUgyfel(System.Data.SqlClient.SqlConnection con)
        {
                bool csaladFo = false;

                if (Szoc.WinIKSZ.getModulIDStat() == 13)
                {
                    // In module 13 a client of type "L" with no representative gets a warning, and
                    // csaladFo then stops the automatic requester fill below.
                    BrowseButtonKerelmezo.CurrentEnabled = true;
                    DataRowCollection csalFo = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, "SELECT TOP 1 TipusID, KepviseloID FROM SzeUgyfel WHERE UgyfelID = " + SqlId(TextBoxInPairsUgyfelID.TextId), null, null, true);

                    if (csalFo != null && csalFo.Count > 0)
                    {
                        if (csalFo[0]["TipusID"].Equals("L") && csalFo[0]["KepviseloID"] == DBNull.Value)
                        {
                            csaladFo = true;
                            PageAndBrowserFunctions.ShowMessage(this.Page,  "Figyelmeztetés: Nincs kitöltve a gyermekhez tartozó képviselő az ügyféltörzsben!");
                        }
                    }
                }

                TextBoxInPairsSzulIdo.loadData(con, TextBoxInPairsUgyfelID.TextId);



                // An empty requester is filled from ugyfelKeres, or from the client itself when
                // that returns 0; a requester already chosen is never overwritten.
                if (TextBoxInPairsKerelmezoID.TextId.Length == 0 && !csaladFo)
                {
                   
                    int dataID = ugyfelKeres(con, TextBoxInPairsUgyfelID.TextId);
                    if (dataID != 0)
                    {
                        TextBoxInPairsKerelmezoID.loadData(con, dataID.ToString());
                    }
                    else
                        TextBoxInPairsKerelmezoID.loadData(con, TextBoxInPairsUgyfelID.TextId);
                }

          
                LabelHatralek.Text = kozszolgalati.pages.WinIKSZ_Szoc.Listazas.Visszefizetes.GetHatralekOsszeg(con, TextBoxInPairsUgyfelID.TextId, MyMasterPage.IsAdmin);
                AdossagRendezesMain.SelectElozoKerelem(con, EllatasJogcim1.getEllFormaID(), TextBoxInPairsUgyfelID.TextId,
                        MyMasterControl.getPostButton().Visible);

                string modulid = Szoc.WinIKSZ.getModulIDStat().ToString();
                if (Szoc.WinIKSZ.getModulIDStat() == 13)
                {
                    try
                    {


                        DateTime todayDate = DateTime.Today;
                        // Today's date is formatted as yyyy.MM.dd and compared against the
                        // validity range of the requester's legal-relationship rows.
                        string Today = todayDate.ToString("yyyy.MM.dd");

                        string returnData = "";
                        string returnDate = "";

                        string query = string.Format(@"
                                                    SELECT   UgyfelID
                                                    ,Jogviszony
                                                    ,JogiszemelyID
                                                    ,JogviszonyKezdete
                                                    FROM SzeUgyfelHHH
                                                    WHERE UgyfelID={0} AND Jogviszony = 0 AND JogiszemelyID IS NOT NULL AND ('{1}' BETWEEN ErvenyessegKezdete AND ErvenyessegVege)", SqlId(TextBoxInPairsKerelmezoID.TextId), Today);

                        DataRowCollection dtCheck = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, query, null, null, true);
                        // The SzeUgyfel fallback is taken only when the call returns null; an
                        // empty collection goes through this branch and leaves the fields
                        // unchanged.
                        if (dtCheck != null)
                        {
                            // With several matching rows the values of the last row are the ones
                            // kept.
                            foreach (DataRow row in dtCheck)
                            {
                                returnData = row[2].ToString();
                                returnDate = row[3].ToString();
                            }
                            if (returnData != "")
                            {
                                DropDownListDBIskola.Value = returnData;
                            }
                            if (returnDate != "")
                            {
                                // Spaces are removed and the first ten characters kept as the
                                // start date.
                                returnDate = returnDate.Replace(" ", "");
                                JogviszonyKezdete.Text = returnDate.Substring(0, 10);
                            }
                        }
                        else
                        {
                            query = string.Format(@"
                                                    SELECT   JogiSzemelyID
                                                    FROM SzeUgyfel
                                                    WHERE UgyfelID={0} ", SqlId(TextBoxInPairsKerelmezoID.TextId));

                            DataRowCollection dtCheck2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, query, null, null, true);
                            if (dtCheck2 != null)
                            {
                                foreach (DataRow row in dtCheck2)
                                {
                                    returnData = row[0].ToString();
                                }
                                if (returnData != "")
                                {
                                    DropDownListDBIskola.Value = returnData;
                                    // The school dropdown is locked only when a legal entity ID
                                    // came from the client record.
                                    if (DropDownListDBIskola.Value != "")
                                    {
                                        DropDownListDBIskola.Enabled = false;
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }

                /*
                 Ha feltölt kérelmezőt, akkor töltse fel a rendszer a kérelmező ügyfélvonalon szereplő számlaszámot a szociálnál
                */
                if (Szoc.WinIKSZ.getModulIDStat() == 13)
                {
                    // In module 13 the requester's account number is copied in, taking the last
                    // returned row, and repairSzamlaszam then runs on it; any error leaves the
                    // field as it was.
                    if (TextBoxInPairsKerelmezoID.Text.Length > 0)
                    {
                        try
                        {
                            string checkSQL = string.Format(@"SELECT Szamlaszam  FROM SzeUgyfel WHERE UgyfelID = {0}", SqlId(TextBoxInPairsKerelmezoID.TextId));
                            DataRowCollection dtCheck = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, checkSQL, null, null, true);

                            foreach (DataRow row in dtCheck)
                            {
                                TextBoxDBSzamlaszam.Text = row[0].ToString();
                            }

                            repairSzamlaszam();
                        }
                        catch
                        {

                        }
                    }
                }

                // The household count is refreshed before the parameterless LoadUgyfel overload
                // runs.
                HaztVanEgysz();     // Tényleges ügyfélnél is belépéskor frissítünk háztartásszám mezőt a táblában és a Resultban is.              38/2012. XII.
                LoadUgyfel();
        }

        /// <summary>
        /// Returns a valid integer ID as plain digits and anything else, including null, empty or
        /// non-numeric text, as the SQL literal NULL; for example " 42" becomes "42" and "abc"
        /// becomes "NULL".
        /// </summary>
        private static string SqlId(string id)
        {
            int value;
            return int.TryParse(id, out value) ? value.ToString() : "NULL";
        }
    }
}
