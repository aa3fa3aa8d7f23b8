/*
 * Drives the application master page: it resets the form for a new record, hands the current row
 * to PtellDataBAsic before the grid selection changes, loads and locks or unlocks fields for the
 * newly selected row, and handles the print, back, cancel, update and post buttons. State is
 * shared mainly through Session: SelectedIndexChanged stores the selected row's key as
 * "KerelemID", which UpdateEgyForeEsoJov and the calculator save in myUpdate later read, while
 * onNew removes it. The two temporary household keys "TempControlHaztartasLFT" and
 * "TempControlHaztartas_Modal" are cleared on new, on selection change and after every save
 * attempt, so calculator data never carries over between rows. Saving validates the inputs first,
 * then writes the calculator and debt temp tables, then the EllKerelem row. Only a successful save
 * of a row marked Rontott triggers the cascade that also marks its admissions and leaves the page.
 */
namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    using global::Fuggvenyek;
    using kozszolgalati.Classes;
    using kozszolgalati.pages.UserControls;
    using kozszolgalati.pages.UserControls.SpecialControls;
    using kozszolgalati.pages.WinIKSZ_Admin;
    using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Kérelem ablak vezérlőkódja
    /// </summary>
    public partial class Kerelem : Page
    {
        #region Alapértékek beállítása

        /// <summary>
        /// Alapértékek beállítása
        /// </summary>
        protected void onNew(object sender, EventArgs e)
        {
            // Both temporary household entries are cleared first, so a new record cannot inherit
            // calculator data from a row that was selected earlier.
            Session["TempControlHaztartasLFT"] = null;
            Session["TempControlHaztartas_Modal"] = null;
            SzamolFhtControl.resetControl(this.Page);
            EgyFoJovControl.resetControl(this.Page);
            EgyFoJovControlKerel.resetControl(true, true);
            SzamolFhtControlUpdate.resetControl(true, true);
            // Rontott is forced to false, so the block below always runs for a new record: the
            // three panels are passed to RontottAllpot with false, and the date-copy button gets
            // its image and client-side handler.
            Rontott = false;
            if (!Rontott)
            {
                Panel[] panelek = new Panel[] { PanelReszletesAdatMegjelenito, PanelAdatok, PanelButtonPlus };
                Fuggvenyek.RontottAllpot(panelek, false);
                InputTextOsszeg.Enabled = false;
                InputDateModifyDate.Enabled = false;
                ImageButtonDateCopy.ImageUrl = "~/images_elemek/KSZH_MOVE_RIGHT_24_24.png";
                ImageButtonDateCopy.OnClientClick = "DateCopy(); return false; ";
            }
            // A jogcím ID kept in session from an earlier application is preselected before the
            // list is refreshed. Both branches open their own connection and call JogcimFrissit,
            // and they differ only in the setEllFormaID call.
            if (Session["LastKerJocimID"] != null && Session["LastKerJocimID"].ToString().Length > 0)
            {
                EllatasJogcim1.setEllFormaID(Session["LastKerJocimID"].ToString());
                using(SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    conn.Open();
                    EllatasJogcim1.JogcimFrissit(conn);
                }
            }
            else
            {
                using(SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    conn.Open();
                    EllatasJogcim1.JogcimFrissit(conn);
                }
            }
            // The module's currency is read from ServerVariables.Store. The same call is repeated
            // further down, and there it fills TextBoxDBPenznem only when the result is not empty.
            TextBoxDBEgyfojovPenznemID.Text = ServerVariables.Store.getPenznem<string>(this.Page,null, MyMasterPage.getModulID().ToString());
            GraphicalCheckBoxFellebbezett.Checked = false;
            // The submission date defaults to the current day, and the modify date below is
            // stamped with the current time. myUpdate restamps the modify date before saving.
            InputDateBeadasDatuma.GetTextBoxDB.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true);
            TextBoxDBModulID.Text = MyMasterPage.getModulID().ToString();
            DropDownListAllapot.SelectedIndex = 0;
            DropDownListElutOkaID.SelectedIndex = 0;
            InputDateModifyDate.Text = DateTime.Now.ToStr(false, true);

            BrowseControlSzamolLFTBrowse.setBrowseImage(BrowseControlSzamolLFTBrowse.getImageButtonBrowse(), true, kozszolgalati.pages.Szoc.WinIKSZ.Img_CALC, null);

            //felhasználó ügyintéző automatikus bemásolása
            string sqlDolgozoID = "select DolgozoID from dolgozo where UserID=" + MyMasterPage.getUser();
            // Looks up the DolgozoID linked to the logged-in user. A result of 0 leaves the
            // ügyintéző field as it was, and any other value loads that employee into the pair
            // control.
            int id = DBFuncs.getValueFromSql<int>(sqlDolgozoID, null, "DolgozoID");
            if (id != 0) TextBoxInPairsUgyintezoID.loadData(id.ToString());

            string actpenznem = ServerVariables.Store.getPenznem<string>(this.Page, null,MyMasterPage.getModulID().ToString());
            if (!String.IsNullOrEmpty(actpenznem))
            {
                TextBoxDBPenznem.Text = actpenznem;
            }

            // The calculators are prepared first, and then the fields and images are switched to
            // their enabled state for data entry.
            szamoloInit();

            setEnabledAndImageData(true);

            Label caption = LabelCaptionElutasitas;
            bool visible;
            // The chained assignment hides the rejection-reason label, dropdown and browse button
            // and also sets visible to false, which then hides the caption as well.
            LabelElutOkaID.Visible = DropDownListElutOkaID.Visible = BrowseButtonElutOka.Visible = visible = false;
            caption.Visible = visible;
            InputDateJogeroreEmelkedesDatuma.Visible = false;
            GraphicalCheckBoxFellebbezett.Visible = false;
            // These two helpers run only after the visibility defaults above are set, so any
            // visibility they apply themselves takes effect last.
            setElutasitasBlock();
            setEllFormaIDTolFuggo();
            // For a new record the rejection-reason data source is bound with EllFormaID 0.
            dsElutasitasOka.SelectParameters["EllFormaID"].DefaultValue = "0";
            // Visible is set true here, but it is set false again near the end of this method, so
            // a new record ends with the date hidden while Kotelezo stays at 1.
            InputDateAllapotDatum.Visible = true;
            InputDateAllapotDatum.Kotelezo = 1;
            InputDateKelte.Kotelezo = 0;
            PtellDataBAsic.resetAfter(true);
            this.AdossagRendezesMain.ResetControl(IsAdosagRendezesi);
            // Removing these keys stops later handlers, such as UpdateEgyForeEsoJov and the save
            // path, from picking up the ID of a previously selected row.
            if (Session["FelvetelID"] != null)
            {
                Session.Remove("FelvetelID");
            }
            if (Session["KerelemID"] != null)
            {
                Session.Remove("KerelemID");
            }
            // FOKA support becomes active only when the selected form is IDS_FHT_P and the user is
            // FOKA-eligible or an admin. An empty form ID, or any exception while checking, turns
            // it off, and its visibility then follows Aktiv.
            try
            {
                string ellFormaID = EllatasJogcim1.getEllFormaID();
                if (!string.IsNullOrWhiteSpace(ellFormaID))
                {
                    FokaTamogatas.Aktiv = ellFormaID.Equals(EllformaConst.IDS_FHT_P) && (FokaControl.IsFOKAJogosult(this.Page) || MyMasterPage.IsAdmin);
                }
                else
                {
                    FokaTamogatas.Aktiv = false;
                }
            }
            catch (Exception)
            {
                FokaTamogatas.Aktiv = false;
            }
            FokaTamogatas.Visible = FokaTamogatas.Aktiv;
            FokaTamogatas.init(false);
            MyKorlevelControl.Visible = false;
            this.LabelHatralek.Text = string.Empty;
            InputDateAllapotDatum.Visible = false;
            // EllatastolFuggo runs last, after every default above has been applied.
            EllatastolFuggo();
        }

        #endregion
        #region SelectedIndexChangedBefore

        /// <summary>
        /// Adatok mentése a maszterbe -> SelectedIndexChangedBefore
        /// </summary>
        protected void SelectedIndexChangedBefore(object sender, EventArgs e)
        {
            // Before the grid moves to another row, PtellDataBAsic receives the key of the row
            // still selected. The temporary household entries are then cleared, so the next row's
            // calculators start empty.
            PtellDataBAsic.SelectedIndexChangedBefore

               (SzukitoControlMaster.Grid.SelectedValue.ToString(), false);
            Session["TempControlHaztartasLFT"] = null;
            Session["TempControlHaztartas_Modal"] = null;
        }

        #endregion
        #region SelectedIndexChanged

        /// <summary>
        /// Adatok betöltése a maszterbe -> SelectedIndexChanged
        /// </summary>
        protected void SelectedIndexChanged(object sender, EventArgs e)
        {
            // The calculators are reset before any data of the new row is applied. The Állapot
            // date is then hidden only when the status is "F".
            SzamolFhtControl.resetControl(this.Page);
            EgyFoJovControl.resetControl(this.Page);
            this.InputDateAllapotDatum.Visible = !DropDownListAllapot.SelectedValue.Equals("F");
            // The label depends on the submission year. A year of 2017 gives "Jogerőre emelkedés
            // dátuma:", and 2018 or later gives "Véglegesítés dátuma:".
            if (InputDateBeadasDatuma.Date.Year < 2018)
            {
                InputDateJogeroreEmelkedesDatuma.LabelDate = "Jogerőre emelkedés dátuma:";
            }
            else
            {
                InputDateJogeroreEmelkedesDatuma.LabelDate = "Véglegesítés dátuma:";
            }
            BrowseControlSzamolLFTBrowse.setBrowseImage(BrowseControlSzamolLFTBrowse.getImageButtonBrowse(), true, kozszolgalati.pages.Szoc.WinIKSZ.Img_CALC, null);

            // The three checks are tested in order and only the first match applies: a locked
            // district record, then an inactive form, then a record of another ügyintéző. In that
            // last case, edit and delete follow the OnlyReadEllatas permission. When the ügyintéző
            // is the current user, edit and delete visibility is not changed here.
            if (EllatasJogcim1.NoUpdate)
            {
                MyMasterControl.setVisibleEdit(false);
                MyMasterControl.setVisibleDelete(false);
                MyMasterPage.setLBLMessage("A járáshoz tartozó kérelmek nem módosíthatóak!", false);
            }
            else if (EllatasJogcim1.NoActive)
            {
                MyMasterControl.setVisibleEdit(false);
                MyMasterControl.setVisibleDelete(false);
                MyMasterPage.setLBLMessage("Nem aktív ellátások és jogcímek nem módosíthatóak!", false);
            }
            else if (!TextBoxInPairsUgyintezoID.TextId.Equals(MyMasterPage.UgyintezoID.ToString()))
            {
                var actszerkJog = new UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString());
                MyMasterControl.setVisibleEdit(!actszerkJog.OnlyReadEllatas);
                MyMasterControl.setVisibleDelete(!actszerkJog.OnlyReadEllatas);
                if (actszerkJog.OnlyReadEllatas)
                    MyMasterPage.setLBLMessage("A felhasználó más ügyintéző ellátásának módosításához nem jogosult!", false);
            }
            try
            {
                // The query returns 1 when any EllFelvetel row references the selected
                // application. Such an application is fully locked through
                // setEnabledAndImageData(false). Otherwise status "N" gets the rejection layout
                // and every other status is enabled.
                string sql = string.Format("SELECT CASE WHEN EXISTS(SELECT 1 FROM EllFelvetel WHERE KerelemID={0}) THEN 1 ELSE 0 END AS bb", this.MyMasterControl.getSelectedIDInt32());
                using(SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    // A newly constructed SqlConnection starts closed, so this opens it before the
                    // loaders below share it.
                    if (!conn.State.Equals(ConnectionState.Open))
                    {
                        conn.Open();
                    }
                    // The client's birth date and the Ptl data are loaded first, on the same open
                    // connection.
                    TextBoxInPairsSzulIdo.loadData(conn, TextBoxInPairsUgyfelID.TextId);
                    loadPtl(conn);
                    DataTable result = DBFuncs.getValueFromSqlCon<DataTable>(conn, sql);
                    if (result != null && result.Rows.Count > 0 && result.Rows[0][0].ToString().Equals("1"))
                    {
                        setEnabledAndImageData(false);
                    }
                    else
                    {
                        if (DropDownListAllapot.SelectedValue.Equals("N"))
                        {
                            setElutasitEnabledAndImageData();
                        }
                        else
                        {
                            setEnabledAndImageData(true);
                        }
                    }
                    // The correspondence control is bound to the selected application's ID and
                    // loaded on the shared connection.
                    this.MyKorlevelControl.TableID = MyMasterControl.getSelectedIDInt32();
                    this.MyKorlevelControl.Visible = true;
                    this.MyKorlevelControl.load(conn);
                    // The outstanding amount for the client is computed and shown here. The four
                    // button handlers then reuse the same open connection instead of opening their
                    // own.
                    this.LabelHatralek.Text = kozszolgalati.pages.WinIKSZ_Szoc.Listazas.Visszefizetes.GetHatralekOsszeg(conn, this.TextBoxInPairsUgyfelID.TextId, MyMasterPage.IsAdmin);
                    this.ButtonApolt_Click(conn);
                    this.ButtonGondoz1_Click(conn);
                    this.ButtonGondoz2_Click(conn);
                    this.ButtonGondoz3_Click(conn);
                    datumVarial();

                    szamoloInit();
                    EllatastolFuggo();

                    // int.Parse throws when the form ID or the selected ID is not numeric. The
                    // catch then shows "Az adatok betöltése sikertelen", skips the rest of the
                    // try, and still continues with the code after it.
                    AdossagRendezesMain.load(conn, this.MyMasterPage, int.Parse(EllatasJogcim1.getEllFormaID()), int.Parse(MyMasterControl.getSelectedID()), 0);
                }
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex, "Az adatok betöltése sikertelen");
            }

            // GetJovSzamolas == 1 selects the FHT calculator and any other value selects the
            // per-capita income control. myUpdate uses the same switch to pick which control
            // writes its temp table.
            GetEllatasParams ellatasParams = new GetEllatasParams(EllatasJogcim1.getEllFormaID());
            if (ellatasParams.GetJovSzamolas == 1)
            {
                SzamolFhtControlUpdate.resetControl(true, true);
            }
            else
            {
                EgyFoJovControlKerel.resetControl(true, true);
            }

            PtellDataBAsic.resetAfter(false);
            // The selected key is stored in session here. UpdateEgyForeEsoJov and the calculator
            // save in myUpdate read it back.
            Session["KerelemID"] = SzukitoControlMaster.Grid.SelectedValue.ToString();
            FokaTamogatas.init(true);
            FokaTamogatas.loadPlusszAdatok(GraphicalCheckBoxKerHatBizt);
            // Rontott mirrors the checkbox of the loaded row, and onBack uses it to decide whether
            // to reload the page.
            Rontott = GraphicalCheckBoxRontott.Checked;
            // The session value only gates the check on being non-empty. The query inside
            // CheckRokoniAg uses the master control's selected ID.
            CheckRokoniAg(Session["KerelemID"].ToString());
            repairSzamlaszam();
        }

        /// <summary>
        /// CheckRokoniAg
        /// </summary>
        /// <param name="KerelemID"></param>
        private void CheckRokoniAg(string KerelemID)
        {
            //KERTEL-2495 A kérelmező és az ápolt rokonsági kapcsolatának ellenőrzése az adatbázisból, az ügyféladatlap bevitelének manuális ,.[AT:AT-14663]
            string sql = string.Format(@"SELECT UgyfelID,ApoltID,RokoniAgID
				  FROM EllKerelem WHERE KerelemID={0}", MyMasterControl.getSelectedID());
            // The check continues only when the application row has an ApoltID and a non-null
            // RokoniAgID. It then puts the stored relation into the dropdown, either as it is or
            // mapped to one of the standard relation names.
            if(KerelemID != "")
            {
                using(SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!conn.State.Equals(ConnectionState.Open))
                    {
                        conn.Open();
                    }
                    // The application row gives UgyfelID, ApoltID and RokoniAgID, and only ApoltID
                    // and RokoniAgID are read below.
                    DataRow queryresult = DBFuncs.getValueFromSqlCon<DataRow>(conn, sql);
                    if (queryresult.Table.Columns.Contains("ApoltID") && queryresult["ApoltID"].ToString().Length > 0)
                    {
                        if (queryresult["RokoniAgID"] != DBNull.Value)
                        {
                            // rokonsagi fokok megnevezesenek lekerdezese SzeRokoniAg tablabol
                            string sqlrokonagAll = string.Format(@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES IN ('szülő', 'örökbefogadó szülő', 'mostohaszülő', 'nevelőszülő', 'gyermek', 'örökbefogadott gyermek', 'mostoha gyermek', 'nevelt gyermek', 'unoka', 'házastárs/élettárs', 'egyéb')");

                            // rokonsagi fok megnevezesenek lekerdezese SzeRokoniAg tablabol, melyik RokoniAgID-hoz tartozik a rokonsag megnevezese
                            string sqlrokonag = string.Format(@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE ID = {0}", queryresult["RokoniAgID"].ToString());

                            // Holds the name of the stored relation. If several rows are returned
                            // the last one wins, and if none is returned it stays an empty string.
                            string rokonsagmegnevezes = string.Empty;
                            DataRowCollection reader = DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, sqlrokonag);
                            foreach (DataRow itemRead in reader)
                            {
                                rokonsagmegnevezes = itemRead[1].ToString();			// SzeRokoniAg-ból a rokonsag megnevezése
                            }

                            // rokonsagMegtalalt becomes true only when the stored name exactly
                            // equals one of the standard names listed in sqlrokonagAll.
                            string rokonsagmegnevezesALL = string.Empty;
                            int c = 0;
                            bool rokonsagMegtalalt = false;
                            DataRowCollection readers = DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, sqlrokonagAll);
                            foreach (DataRow itemReads in readers)
                            {
                                if(rokonsagmegnevezes == itemReads[1].ToString())
                                {
                                    rokonsagMegtalalt = true;
                                }
                            }

                            #region CheckRokonagInDB
                            //KERTEL-5649 Rokonsági kapcsolat ellenőrző az ügyféladatlap „Kapcsolattartó személy” részén: 
                            // örökbefogadott gyermek
                            // mostoha gyermek
                            // mostoha szülő
                            // nevelt gyermek
                            // szülő, szülő testvérének neve/ szülő apai nagyszülőjének neve/ szülő anyai nagyszülőjének neve frissítése.
                            if (!rokonsagMegtalalt)
                            {
                                // A non-standard name is mapped by substring to a standard one,
                                // and the groups are tested in order: first 'egyéb', then
                                // 'házastárs/élettárs', 'gyermek', 'unoka' and 'szülő'. The order
                                // matters. "a testvér házastársa" also contains "házastárs", but
                                // it maps to 'egyéb' because the first group is tested first. A
                                // name that matches no group leaves the dropdown unchanged.
                                if (rokonsagmegnevezes.Contains("- egyéb rokona") || rokonsagmegnevezes.Contains("- nagyszülője") || rokonsagmegnevezes.Contains("a testvér házastársa") ||
                                    rokonsagmegnevezes.Contains("az egyeneságbeli rokon házastársa") || rokonsagmegnevezes.Contains("gyermek házastársa/élettársa") ||
                                    rokonsagmegnevezes.Contains("házastárs egyeneságbeli rokona") || rokonsagmegnevezes.Contains("házastárs/élettárs szülője") ||
                                    rokonsagmegnevezes.Contains("nagyszülő") || rokonsagmegnevezes.Contains("nevelőszülő") ||
									rokonsagmegnevezes.Contains("sógor") || rokonsagmegnevezes.Contains("testvér"))
                                {
                                    // For each returned row, the dropdown takes that row's ID and
                                    // then loses its last item. The number of items removed
                                    // therefore equals the number of rows the lookup returns.
                                    string sqlrokonag1 = string.Format(@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'egyéb'");
                                    DataRowCollection readers1 = DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, sqlrokonag1);
                                    foreach (DataRow itemReads1 in readers1)
                                    {
                                        InputDropDownRokoniAgID.Value = itemReads1[0].ToString();					// DropDownRokoniAgID
                                        InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);	//Az egyéb-et nem kéri le a SQL, csak DropDownList-be fogjuk tölteni (nem adatbáziselem, csak a vizsgálathoz van szükség az elemre) - el kell tüntetni
                                    }
                                }
                                else if (rokonsagmegnevezes.Contains("- élettársa") || rokonsagmegnevezes.Contains("- házastársa") ||
                                        rokonsagmegnevezes.Contains("házastárs") || rokonsagmegnevezes.Contains("élettárs"))  
                                {
                                    // Same lookup and select as above, for names that contain a
                                    // spouse or partner marker.
                                    string sqlrokonag1 = string.Format(@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'házastárs/élettárs'");
                                    DataRowCollection readers1 = DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, sqlrokonag1);
                                    foreach (DataRow itemReads1 in readers1)
                                    {
                                        InputDropDownRokoniAgID.Value = itemReads1[0].ToString();					// DropDownRokoniAgID
                                        InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);	//Az egyéb-et nem kéri le a SQL, csak DropDownList-be fogjuk tölteni (nem adatbáziselem, csak a vizsgálathoz van szükség az elemre) - el kell tüntetni
                                    }
                                }
                                else if (rokonsagmegnevezes.Contains("- gyermeke"))
                                {
                                    // Same lookup and select, for names that contain "- gyermeke".
                                    string sqlrokonag1 = string.Format(@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'gyermek'");
                                    DataRowCollection readers1 = DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, sqlrokonag1);
                                    foreach (DataRow itemReads1 in readers1)
                                    {
                                        InputDropDownRokoniAgID.Value = itemReads1[0].ToString();					// DropDownRokoniAgID
                                        InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);	//Az egyéb-et nem kéri le a SQL, csak DropDownList-be fogjuk tölteni (nem adatbáziselem, csak a vizsgálathoz van szükség az elemre) - el kell tüntetni
                                    }
                                }
                                else if (rokonsagmegnevezes.Contains("- unokája"))
                                {
                                    // Same lookup and select, for names that contain "- unokája".
                                    string sqlrokonag1 = string.Format(@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'unoka'");
                                    DataRowCollection readers1 = DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, sqlrokonag1);
                                    foreach (DataRow itemReads1 in readers1)
                                    {
                                        InputDropDownRokoniAgID.Value = itemReads1[0].ToString();					// DropDownRokoniAgID
                                        InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);	//Az egyéb-et nem kéri le a SQL, csak DropDownList-be fogjuk tölteni (nem adatbáziselem, csak a vizsgálathoz van szükség az elemre) - el kell tüntetni
                                    }
                                }
                                else if (rokonsagmegnevezes.Contains("- szülője") || rokonsagmegnevezes.Contains("anya") || rokonsagmegnevezes.Contains("apa") ||
                                         rokonsagmegnevezes.Contains("'vér szerinti szülő'"))
                                {
                                    // Same lookup and select, for names that contain a parent
                                    // marker.
                                    string sqlrokonag1 = string.Format(@" SELECT id,MEGNEVEZES FROM SzeRokoniAg WHERE MEGNEVEZES = 'szülő'");
                                    DataRowCollection readers1 = DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, sqlrokonag1);
                                    foreach (DataRow itemReads1 in readers1)
                                    {
                                        InputDropDownRokoniAgID.Value = itemReads1[0].ToString();					// DropDownRokoniAgID
                                        InputDropDownRokoniAgID.Items.RemoveAt(InputDropDownRokoniAgID.Items.Count - 1);	//Az egyéb-et nem kéri le a SQL, csak DropDownList-be fogjuk tölteni (nem adatbáziselem, csak a vizsgálathoz van szükség az elemre) - el kell tüntetni
                                    }
                                }
                            }
                            else
                            {
                                // A standard name keeps its stored ID, and in this branch no
                                // dropdown item is removed.
                                InputDropDownRokoniAgID.Value = queryresult["RokoniAgID"].ToString();					// DropDownRokoniAgID
                            }
                            #endregion
                        }
                    }
                }
            }
        }
        #endregion

        #region SetFieldsState

        /// <summary>
        /// Szerkesztés gombra, vagy sáv aktiválására a mezők ki/be kapcsolása
        /// </summary>
        protected void SetFieldsState(bool state)
        {
            // One flag drives every listed input: true enables them for editing and false disables
            // them. The chained assignments give each control the same value.
            InputDateBeadasDatuma.Enabled = InputTextUgyiratszam.Enabled = InputDateFuggoHatKelte.Enabled = InputDateFuggoHatVege.Enabled = state;
            BrowseButtonUgyintezo.Enabled =
            BrowseButtonKerelmezo.Enabled =
            BrowseButtonJogiSzemely.Enabled = state;

            DropDownListAllapot.Enabled = InputDateAllapotDatum.Enabled = InputDropDownEljarasiCselekmenyID.Enabled = state;

            InputTextSimpleElbirAzon.Enabled =
            InputTextSimpleEllatasAzon.Enabled = state;

            BrowseButtonUgyfel.Enabled = state;

            // The form and jogcím dropdowns of the EllatasJogcim control are toggled together with
            // the legal-status dropdown and the per-capita income button.
            EllatasJogcim1.getEllatasDropDown().Enabled =
            EllatasJogcim1.getJogcimDropDown().Enabled =
                    InputDropDownJogallas.Enabled =
                    EgyFoJovControlKerel.ButtonShowEgyFoJov.Enabled = state;
            TextBoxDBEgyfojovPenznemID.Enabled = state;

            // The debt control's EnableViewState is tied to the same flag. Its own fields are
            // enabled or disabled separately by SetEnabledFields on the next line.
            InputDateAllaskerKimeritese.Enabled = AdossagRendezesMain.EnableViewState = state;

            this.AdossagRendezesMain.SetEnabledFields(state);
        }

        #endregion
        #region Gombok

        /// <summary>
        /// Nyomtatás gombra
        /// </summary>
        protected void onPrint(object sender, EventArgs e)
        {
            // The report query is built from the grid data source kept in session for this grid
            // and page mode. If no data source is stored, printing silently does nothing.
            string WhereKiegeszites = MyMasterControl.getWhere_plus();
            if (Session[SzukitoControl.getSESSION_SzukitoGridDataSource("EllKerelem",SzukitoControlMaster.ID
                ,PageAndBrowserFunctions.PageisModal(this.Page))] == null)
            {
                return;
            }
            SqlCommand cmd;
            cmd = SzukitoControlMaster.Szukites_Panel_SQL_Create(SzukitoControlMaster.Grid, (SqlDataSource)Session[SzukitoControl.getSESSION_SzukitoGridDataSource("EllKerelem",SzukitoControlMaster.ID,PageAndBrowserFunctions.PageisModal(this.Page))], false, WhereKiegeszites);
            // Everything from the first "ORDER BY" onward is dropped, so the filter can be
            // appended to the end of the command.
            cmd.CommandText = cmd.CommandText.Substring(0, cmd.CommandText.IndexOf("ORDER BY"));
            // The inner filter is copied from just after the word "where" up to ") T" and appended
            // with AND. For example, with the marker at 100 and ") T" at 140, the length is 40 and
            // the copy runs from 105 for 35 characters. When ") T" is not after the marker,
            // nothing is appended.
            int indexwhere = cmd.CommandText.IndexOf("where ModulID = ");
            int indexbefvege = cmd.CommandText.IndexOf(") T") - indexwhere;
            if (indexbefvege > 0)
            {
                string belsoFeltetel = cmd.CommandText.Substring(cmd.CommandText.IndexOf("where ModulID = ") + 5, indexbefvege - 5);
                cmd.CommandText = cmd.CommandText + string.Format(" AND {0}", belsoFeltetel);
            }
            // The command is stored as report parameters under the statistics module ID, and the
            // database type is put into session. The report then opens in a 1000 by 670 popup.
            ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), cmd);
            Session[MasterControl.SESSION_PARAMETER_VALUE + "KerelemBeadasReport"] = MyMasterPage.getDBTipus().ToString();
            PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/WinIKSZ_Szoc/report/KerelemBeadasReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
        }

        /// <summary>
        /// Vissza gombra
        /// </summary>
        protected void onBack(object sender, EventArgs e)
        {
            // Back is called only when szamolParamsUndo returns true, but the representative pair
            // data is reset in either case.
            if (szamolParamsUndo())
            {
                MyMasterControl.Back(false, true);
            }
            this.InputPairsButtonKepviseloKeres.GetPairs.resetData();
            // When a Rontott row was open and the only-Rontott filter is off, the flag is cleared
            // and the page reloads itself through a redirect to the same URL.
            if (Rontott && !this.GraphicalCheckBoxCsakRontott.Checked)
            {
                Rontott = false;
                Response.Redirect(Request.RawUrl);
            }
        }

        /// <summary>
        /// Megszakítás gombra
        /// </summary>
        protected void onCancel(object sender, EventArgs e)
        {

            // Cancel is called only when szamolParamsUndo succeeds. Only the LFT temp key is
            // removed here, and the modal household key is left in session.
            if (szamolParamsUndo())
            {
                MyMasterControl.Cancel(false, true);
            }
            if (Session["TempControlHaztartasLFT"] != null)
            {
                Session.Remove("TempControlHaztartasLFT");
            }
            this.InputPairsButtonKepviseloKeres.GetPairs.resetData();
        }

        /// <summary>
        /// Módosítás gombra
        /// </summary>
        protected void onUpdate(object sender, EventArgs e)
        {
            // The bank account is concatenated before saving, and then myUpdate runs with its
            // default dontClose of false.
            this.concatBankAccount();
            this.myUpdate();
        }

        /// <summary>
        /// Update EgyForeEsoJov
        /// 
        /// </summary>
        private void UpdateEgyForeEsoJov()
        {
            // Precondition: Session["KerelemID"] must be set, since ToString runs before the try.
            // When an exception occurs inside the try it is swallowed, and the admission rows stay
            // unchanged without any message.
            string KerelemID = Session["KerelemID"].ToString();
            if (KerelemID != "" && KerelemID != null)
            {
                try
                {
                    using(SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (conn.State != ConnectionState.Open) { conn.Open(); }
                        string result = string.Empty;
                        string selectKerelemRontottFalseSql = string.Format("SELECT CASE WHEN EXISTS(SELECT 1 FROM EllKerelem WHERE KerelemID={0} AND Rontott=0) THEN 1 ELSE 0 END AS bb", KerelemID);
                        string selectFelvetelRontottFalseSql = string.Format("SELECT CASE WHEN EXISTS(SELECT 1 FROM EllFelvetel WHERE KerelemID={0} AND Rontott=0) THEN 1 ELSE 0 END AS bb", KerelemID);
                        string selectFelvetelIDSql = string.Format(@" SELECT TOP 1 FelvetelID, FelvEgyFoJov  FROM EllFelvetel
                                                        WHERE KerelemID={0} ", KerelemID);

                        DataTable selectKerelemRontottFalseresult = DBFuncs.getValueFromSqlCon<DataTable>(conn, selectKerelemRontottFalseSql);
                        DataTable selectFelvetelRontottFalseesult = DBFuncs.getValueFromSqlCon<DataTable>(conn, selectFelvetelRontottFalseSql);
                        // The update runs only when the application and at least one of its
                        // admissions are both not Rontott. Each CASE EXISTS query returns a single
                        // 1 or 0.
                        if (selectKerelemRontottFalseresult != null && selectKerelemRontottFalseresult.Rows.Count > 0 && selectKerelemRontottFalseresult.Rows[0][0].ToString().Equals("1")
                            && selectFelvetelRontottFalseesult.Rows[0][0].ToString().Equals("1"))
                        {
                            // Every EllFelvetel row with this KerelemID receives the per-capita
                            // income text through a parameter.
                            string Sqlupdate = string.Format(@" UPDATE EllFelvetel Set FelvEgyFoJov = @FelvEgyFoJov  FROM EllFelvetel WHERE KerelemID={0} ", KerelemID);
                            DBFuncs.execSqlcon(conn, Sqlupdate, new SqlParameter[] { new SqlParameter("@FelvEgyFoJov", EgyFoJovControlKerel.GetTextBoxDB.Text) }, CommandType.Text, null, 0);
                        }
                        conn.Close();
                    }
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Rögzítés
        /// </summary>
        private void myUpdate(bool dontClose = false)
        {
            //mindig legyen mai dátum, még sávváltásnál is
            InputDateModifyDate.Text = DateTime.Now.ToStr(false, true);
            // The modifying user is set to the logged-in user, and the text field is filled so
            // that the pair is saved with a value.
            TextBoxInPairsModifyUserID.TextId = MyMasterPage.getUser();
            TextBoxInPairsModifyUserID.Text = "ez a mentés miatt van ";

            // The checks run in order: kérelmező or jogi személy ID, then the family status, then
            // the amount, then the bank account. The concatenation is empty only when both IDs are
            // empty. Each failed check shows a message and saves nothing.
            if (string.IsNullOrEmpty(TextBoxInPairsKerelmezoID.TextId + TextBoxInPairsJogiSzemelyID.TextId))
            {
                MyMasterPage.getLBLMessage().Text = "A '" + LabelKerelmezoID.Text + "' és a '" + LabelJogiSzemelyID.Text + "' mezők közül az egyik kitöltése kötelező!";
            }
            else if (!csalAllapotEll())
            {
                MyMasterPage.getLBLMessage().Text = "FHT, EGYT, IDJ, RGYK esetén az ügyfél családi állapotának kitöltése kötelező!";
            }
            else
            {
                // An empty amount blocks saving only when the status condition is "E". It then
                // shows the calculate prompt and returns before any database work.
                if (InputTextOsszeg.Text == "")
                {
                    if (DropDownListAllapotFeltetel.SelectedValue == "E")
                    {
                        MessageControlSzamol.myInitPage(false, "Kérem számolja ki az Ellását összegét!", "400");
                        return;
                    }
                }
                if (!SzamlaszamEll())
                {
                    MyMasterPage.getLBLMessage().Text = "A 'Számlaszám' mező kitöltése kötelező!";
                }
                else
                {
                    // The grid's selected key drives the temp tables and clearPtl. The calculator
                    // save further down reads Session["KerelemID"] instead.
                    string KerelemID = SzukitoControlMaster.Grid.SelectedValue.ToString();
                    bool mentve = false;
                    try
                    {
                        using(SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                        {
                            if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }
                            // A return here still passes through the finally block below, so the
                            // temp session tables are dropped.
                            if (testError(conn)) { return; }
                            // szamolParamsUpdate(true) returns the flag list that UpdateDBPluss
                            // receives when the row is saved.
                            string flaglist = szamolParamsUpdate(true);
                            // Aktiv is synced to the current visibility before the FOKA extra data
                            // is saved.
                            FokaTamogatas.Aktiv = FokaTamogatas.Visible;
                            FokaTamogatas.savePlusszAdatok(this.GraphicalCheckBoxKerHatBizt);
                            #region EgyfoJov

                            // The same GetJovSzamolas switch as in SelectedIndexChanged decides
                            // which control writes its temp table for this application.
                            GetEllatasParams ellatasParams = new GetEllatasParams(EllatasJogcim1.getEllFormaID());
                            if (ellatasParams.GetJovSzamolas == 1)
                            {
                                SzamolFhtControlUpdate.setTempTable(this.MyMasterControl, this.MyMasterPage, KerelemID);
                            }
                            else
                            {
                                EgyFoJovControlKerel.setTempTable(this.MyMasterControl, this.MyMasterPage, KerelemID);
                            }
                            #endregion
                            // The debt-settlement temp table is written only when
                            // IsAdosagRendezesi is true, and int.Parse requires a numeric key.
                            if (IsAdosagRendezesi)
                            {
                                AdossagRendezesMain.setTempTable(this.MyMasterControl, this.MyMasterPage, int.Parse(KerelemID), null);
                            }

                            #region módosítás 2020.05.15 - adóazonosító

                            // The tax number is written to the client only when the database type
                            // is 1, the form is GYOD or AP, a client is chosen and the tax box is
                            // visible.
                            if (MyMasterPage.getDBTipus().Equals(1) &&
                                 new[] { EllformaConst.IDS_GYOD_P, EllformaConst.IDS_AP_P }.Contains(EllatasJogcim1.getEllFormaID()) &&
                                 !(this.TextBoxInPairsUgyfelID.TextId.Equals("")) && TextBoxDBAdoszam.Visible.Equals(true))
                            {
                                DBFuncs.execSqlcon(conn, "UPDATE SzeUgyfel SET Adoszam = @Adoszam WHERE UgyfelID = @UgyfelID",
                                    new SqlParameter[] { new SqlParameter("@Adoszam", TextBoxDBAdoszam.Text), new SqlParameter("@UgyfelID", this.TextBoxInPairsUgyfelID.TextId) },
                                    CommandType.Text, null, 0);
                            }
                            #endregion

                            // This saves the EllKerelem row from PanelAdatok. Setting mentve right
                            // after it lets the Rontott cascade in finally run only once the row
                            // itself is stored.
                            DataBase_Func.UpdateDBPluss(conn, int.Parse(SzukitoControlMaster.Grid.SelectedValue.ToString()), "EllKerelem", "KerelemID",
                                new string[] { flaglist }, true, MyMasterPage.TextAdmin, new Panel[] { PanelAdatok });
                            mentve = true;

                            // The period comes from the Állapot date, or from Kelte when that is
                            // empty, as the year followed by a two-digit month. For example, month
                            // 3 becomes "03", which gives a six-digit number.
                            if (InputDateAllapotDatum.Text != string.Empty || InputDateKelte.Text != string.Empty)
                            {
                                DateTime kerelemdatum = InputDateAllapotDatum.Text != string.Empty ? InputDateAllapotDatum.Date : InputDateKelte.Date;
                                int datum = int.Parse(kerelemdatum.Year.ToString() + (kerelemdatum.Month.ToString().Length == 1 ? "0" + kerelemdatum.Month.ToString() : kerelemdatum.Month.ToString()));
                                SaveLFTEsFHTSzamolAblak(datum, Session["KerelemID"].ToString());
                            }

                            // The Ptl data is modified and then cleared on the same connection,
                            // after which the master control refreshes its edit data.
                            modifyPtl(null);
                            clearPtl(conn, true, KerelemID, this.Page);
                            this.MyMasterControl.setEditData(conn, true);
                        }
                        // Edit receives dontClose as its last argument. This call runs after the
                        // using block, so the save connection is already closed.
                        if (dontClose)
                        {
                            MyMasterControl.Edit(false, null, false, null, dontClose);
                        }
                        else
                        {
                            MyMasterControl.Edit(false, null, false, null, false);
                        }
                        // The FOKA post is built from the client, the application and the user. It
                        // runs inside the try, so a failure shows "Az adatok mentése sikertelen".
                        FokaTamogatas.UgyfelID = DBO.StrIntNull(this.TextBoxInPairsUgyfelID.TextId);
                        FokaTamogatas.KerelemID = DBO.StrIntNull(KerelemID);
                        // For an admin, the recorder field gives the user. Otherwise the logged-in
                        // user is used. The admin field must hold a number, or int.Parse throws
                        // into the catch below and the FOKA post is skipped.
                        FokaTamogatas.UserID = MyMasterPage.IsAdmin ? int.Parse(TextBoxDBRogzitoIDA.Text) : DBO.StrIntNull(MyMasterPage.getUser());
                        FokaTamogatas.DoPost();
                    }
                    catch (Exception ex)
                    {
                        MyMasterPage.SetExceptionLabel(ex, "Az adatok mentése sikertelen");
                    }
                    finally
                    {
                        // The finally block removes both temp household keys on every path out of
                        // the try, including an early return or an exception.
                        if (Session["TempControlHaztartasLFT"] != null)
                        {
                            Session.Remove("TempControlHaztartasLFT");
                        }
                        if (Session["TempControlHaztartas_Modal"] != null)
                        {
                            Session.Remove("TempControlHaztartas_Modal");
                        }
                        // A voided application also voids its debt settlement, every admission
                        // made from it, and each admission's financial records. The page then
                        // leaves for the start page. This happens only once the application
                        // itself has been saved.
                        if (mentve && GraphicalCheckBoxRontott.Checked)
                        {
                            // The cascade opens its own connection, because the save connection
                            // has already been disposed.
                            using(SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                            {
                                if (!conn.State.Equals(ConnectionState.Open)) { conn.Open(); }
                                // The debt settlement is deleted first. Each admission of the
                                // application is then marked Rontott through execSql, and its
                                // financial records go through RontottPunzugyDelete.
                                AdossagRendezesMain.Delete(conn, KerelemID);
                                string selFelvetelID = string.Format("SELECT FelvetelID FROM EllFelvetel WHERE KerelemID = {0}", KerelemID);
                                DataRowCollection reader = DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, selFelvetelID);
                                if (reader != null)
                                {
                                    foreach (DataRow dr in reader)
                                    {
                                        DBFuncs.execSql(this.Page, string.Format("UPDATE EllFelvetel SET Rontott = 1 WHERE FelvetelID = {0}", dr[0].ToString()));
                                        Fuggvenyek.RontottPunzugyDelete(this.Page, dr[0].ToString());
                                    }
                                }
                            }
                            // After the cascade the page leaves for the start page.
                            Response.Redirect("~/pages/WinIKSZ_Szoc/Start.aspx");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// onPost
        /// </summary>
        protected void onPost(object sender, EventArgs e)
        {
            // This mirrors onUpdate: the bank account is concatenated first, and then myPost runs
            // with false.
            this.concatBankAccount();
            this.myPost(false);
        }



        #endregion
    }
}
