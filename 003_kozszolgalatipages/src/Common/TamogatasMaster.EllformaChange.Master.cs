/*
 * Reconfigures a benefit-record master page when the selected form changes, when a grid row is
 * selected, when a new record is started and when a client is picked. OnChangedEllforma makes sure
 * a jogcim exists for the form, switches panels, reloads the reason lists filtered by form, stores
 * two form flags and then runs SetValidators and OnChangedEllformaOrAllapot. SelectedIndexChanged
 * and OnNew both work on the panel set from SelectedPanel: one fills it from the selected row, the
 * other resets it to defaults. Each handler opens its own connection and passes it down, and
 * subscribers of the OnSelect*, OnNew* and OnElformaChange events are called at fixed points.
 * plusWhere turns the search controls into a SQL WHERE fragment.
 */
using BelneDex;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.WinIKSZ_Admin;
using kozszolgalati.pages.WinIKSZ_Szoc.kodtarak;
using AlapParameterStore = kozszolgalati.Classes.ServerVariables.Store;
using DECOMMON = Fuggvenyek;
using WebVars = kozszolgalati.Classes.ServerVariables;
using static kozszolgalati.Fuggvenyek;
using static kozszolgalati.Classes.ServerVariables.Store;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl;

namespace kozszolgalati.pages.Common
{
    public partial class TamogatasMaster : MasterPage
    {
        /// <summary>
        /// Expects an open connection. It first ensures a jogcim row exists, and only then reads
        /// the form's settings and rebuilds the form-dependent lists and visibility.
        /// </summary>
        void OnChangedEllforma(SqlConnection con)
        {
            string ellFormaID = EllatasJogcim1.getEllFormaID();
            string jogcimID = EllatasJogcim1.getJogcimID();
            // When the form has no jogcim yet, it inserts a placeholder row with Jogcim 'Nincs'
            // and fixed values. It then refreshes the jogcim control and reads the ID again,
            // because without the refresh jogcimID would stay empty.
            if (string.IsNullOrEmpty(jogcimID))
            {
                string insSql = "INSERT INTO [dbo].[EllJogcim] ([Jogcim], [EllFormaID], [SzamolasmodID], [Folyositas], [RogzitoID], [DBTipus])" +
                    "VALUES (N'Nincs', @EllFormaID, 1, 1,1, @DBTipus)";
                DBFuncs.execSqlcon(con, insSql, new SqlParameter[]
                {
                    new SqlParameter("@EllFormaID", (object)ellFormaID ?? DBNull.Value),
                    new SqlParameter("@DBTipus", MyMasterPage.getDBTipus())
                });
                EllatasJogcim1.JogcimFrissit(con);
                jogcimID = EllatasJogcim1.getJogcimID();
            }
            // True only when the form ID equals EllformaConst.IDS_AP_P. The chained assignment
            // below applies this one flag to both the panel's visibility and
            // FelulvizsgFrameBase.Modszertan.
            bool isFogyatek = ellFormaID.Equals(WinIKSZ_Szoc.EllformaConst.IDS_AP_P);
            PanelApoltAdatok.Visible = FelulvizsgFrameBase.Modszertan = isFogyatek;
            KozgyogyControlMain.Visible = IsKozGyogy;
            // The separator shows when at least one of the two sections above it is visible.
            BreaklineTamEgyebAdatok.Visible = isFogyatek || IsKozGyogy;

            string selE = "SELECT FelvizsgalatIdoszakeve,Szuneteltetheto,Jogosultsag FROM EllForma WHERE EllFormaID=" + EllatasJogcim1.getEllFormaID();
            // This one row feeds both the review period check below and the two stored flags.
            var drEll = DBFuncs.getValueFromSqlCon<DataRow>(con, selE, null, null, false);

            if (TabPanelTempControlEllFelulvizsgalat.Enabled && IsFht)
            {
                // The period is used only when it is non-empty and not "0". For example, "3" with
                // an admission date of 2020-05-10 sets the next review to 2023-05-10, but only
                // when FelvetelID is null; a loaded record keeps its own date.
                if (drEll["FelvizsgalatIdoszakeve"].ToString().Length > 0 && !drEll["FelvizsgalatIdoszakeve"].ToString().Equals("0"))
                {
                    FelulvizsgFrameBase.FelulvizsIdoszak = drEll["FelvizsgalatIdoszakeve"].ToString();
                    if (FelvetelID == null)
                    {
                        FelulvizsgFrameBase.DateKovFelulVizsgal = InputDateFelvetelDatuma.Date.AddYears(Convert.ToInt32(drEll["FelvizsgalatIdoszakeve"].ToString()));
                    }
                }
            }

            // Both flags are stored under "EllFelvetel" and the module ID. The second key,
            // "NemKellEloiras", takes its value from the Jogosultsag column.
            AlapParameterStore.storeLocalParamsWithPars<bool>(Page, "EllFelvetel", WebIKSZ.getModulIDStat().ToString(), Convert.ToBoolean(drEll["Szuneteltetheto"]), "Szuneteltetheto");
            AlapParameterStore.storeLocalParamsWithPars<bool>(Page, "EllFelvetel", WebIKSZ.getModulIDStat().ToString(), Convert.ToBoolean(drEll["Jogosultsag"]), "NemKellEloiras");

            /* Elutasítás indoka */
            string sel = string.Format(@"SELECT (M.NEV + ISNULL(' ' + F.Rovidnev,'')) AS NEV,ID FROM EllElutasitasOka M
                LEFT OUTER JOIN Ellforma F ON M.EllFormaID=F.EllFormaID
                WHERE M.Aktiv = 1 AND ( F.DBTipus IS NULL OR F.DBTipus IN (2,{1}) ) AND ( M.EllFormaID IS NULL OR M.EllFormaID={2} OR {2}=0 )
                ORDER BY NEV", Szoc.WinIKSZ.GetModulBit().ToString(), MyMasterPage.getDBTipus(), ellFormaID);
            // Each list keeps reasons that have no form or match this form; an ellFormaID of 0
            // keeps every reason. Rows whose form belongs to a different DBTipus than 2 or the
            // current one are dropped.
            DataTable datTableElut = DBFuncs.getValueFromSqlCon<DataTable>(con, sel);
            InputDropDownSimpleElutOkaID.loadFromDataTable(datTableElut, true);

            /* Megszüntetés indoka */
            string selM = string.Format(@"SELECT MegszuntetesOka,MegszOkaID NEV FROM EllMegszuntetesOka M
                LEFT OUTER JOIN Ellforma F ON M.EllFormaID=F.EllFormaID
                WHERE M.Aktiv = 1 AND ( F.DBTipus IS NULL OR F.DBTipus IN (2,{1}) ) AND ( ISNULL(M.EllFormaID,{2})={2} OR {2}=0 )
                ORDER BY MegszuntetesOka", Szoc.WinIKSZ.GetModulBit().ToString(), MyMasterPage.getDBTipus(), ellFormaID);
            // ISNULL(M.EllFormaID,x)=x has the same effect as the NULL-or-equal test above. The
            // same table fills both the main dropdown and the review frame's dropdown, so both
            // offer identical options.
            DataTable datMegszOka = DBFuncs.getValueFromSqlCon<DataTable>(con, selM);
            InputDropDownSimpleMegszOkaID.loadFromDataTable(datMegszOka, true);
            FelulvizsgFrameBase.DropDownMegszOka.loadFromDataTable(datMegszOka, true);

            /* Szünet indok */
            string selSzunetOka = string.Format(@"SELECT SzunetOka,SzunetOkaID FROM EllSzunetOka 
                    WHERE aktiv=1 AND (ISNULL(EllFormaID,{0}) = {0} OR {0}=0)
                    ORDER BY 2", EllatasJogcim1.getEllFormaID());
            // ORDER BY 2 sorts by the second selected column, SzunetOkaID, not by the text.
            DataTable datSzunetOka = DBFuncs.getValueFromSqlCon<DataTable>(con, selSzunetOka);
            InputDropDownSzunetOka.loadFromDataTable(datSzunetOka, true, "");

            // If the first entry is still selected and IsEloiras is false, it picks the first item
            // whose text contains lowercase "nincs" (the match is case-sensitive). If no item
            // matches, Count() is 0 and the value is left as it was.
            if (InputDropDownUtalasTipusID.SelectedIndex == 0 && !IsEloiras)
            {
                var itemByText = InputDropDownUtalasTipusID.Items.Cast<ListItem>().Where(item => item.Text.Contains("nincs"));
                if (itemByText != null && itemByText.Count() > 0)
                {
                    InputDropDownUtalasTipusID.Value = itemByText.ToList()[0].Value;
                }
            }
            PtellDataBAsic.IsVisiblePtellData = IsVisibleUgymenet && PtellVisible(con);

            // The control is reset first, so the label and the calculate button always match the
            // current form and don't carry over from the previous one.
            EgyFoJovControlMegall.resetControl(true, true);
            if (IsEgyFoJov)
            {
                EgyFoJovControlMegall.Label = "Egy főre eső jövedelem:";
                EgyFoJovControlMegall.SzamolVisible = true;
            }
            else
            {
                EgyFoJovControlMegall.Label = "Fogy. egys. jutó jöv.:";
                EgyFoJovControlMegall.SzamolVisible = false;
            }
            FelulvizsgFrameBase.ChangeEllformaBeallitasok(EllatasJogcim1.getEllFormaID());

            // Only these five form IDs show ImageButtonKorabbiAthoz; any other form hides it.
            bool isFelterj = ellFormaID.Equals("2210") || ellFormaID.Equals("1101") || ellFormaID.Equals("1201") || ellFormaID.Equals("2103") || ellFormaID.Equals("2201");
            ImageButtonKorabbiAthoz.Visible = isFelterj;
            // Subscribers run after the lists and panels match the new form, but before validators
            // and the state-dependent panels are set.
            OnElformaChange?.Invoke();

            SetValidators();
            OnChangedEllformaOrAllapot();
        }
        private void SetValidators()
        {
            // The TAJ field is required only for the listed form IDs and only while
            // MyMasterControl has no selected value.
            bool req = new string[] { "2101", "2104", "2210", "2102", "1101", "2116", "2221", "2222", "1201" }.Contains(EllatasJogcim1.getEllFormaID()) && MyMasterControl.SelectedValue == null;
            InputTextTAJSzam.Required = req;
            // The two pickers swap validation groups. The client check runs second, so when both
            // have text, the client ends in "InsAlapData" and the legal person in "InsAlapData2".
            // Hidden pickers move to "ValidNone".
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

            if (!InputPairsButtonApolt_ID.Visible)
            {
                InputPairsButtonApolt_ID.ValidationGroup = "ValidNone";
            }

            if (!IsKozGyogy)
            {
                // Hides the közgyógy settings whenever the form isn't közgyógy, so they are never
                // left visible from an earlier form.
                KozgyogyControlMain.isVisibleSettings(false);
            }
        }
        private void OnChangedEllformaOrAllapot()
        {
            // Both panels need IsVisibleUgymenet and IsFht together.
            PanelFoka.Visible = IsVisibleUgymenet && IsFht;
            PanelEgyeb.Visible = IsVisibleUgymenet && IsFht;

            // Tipus is "T" when IsMegallapitva is true and "K" otherwise. initialize() has to
            // follow so that the control uses the new type.
            MyKorlevelControl.Tipus = IsMegallapitva ? "T" : "K";
            MyKorlevelControl.initialize();
        }

        /// <summary>
        /// Builds a new array on every read. SelectedIndexChanged loads these panels from the row
        /// and OnNewReset resets them, so a panel added here takes part in both.
        /// </summary>
        public Panel[] SelectedPanel
        {
            get { return new Panel[] { PanelAdatok, PanelElutKerelem, PanelMegallapito, PanelMegallapito2, PanelMegallapito3, PanelApoltAdatok,
                        PanelMegszunteto, PanelMegszuntetoReszletek,FelulvizsgFrameBase.PanelKovFelulvizsg,PanelEgyfoJov
                    }; }
        }
        /// <summary>
        /// Clears leftovers from the previous record, then loads the selected row into the panels
        /// and decides whether it may be edited.
        /// </summary>
        void SelectedIndexChanged(object sender, EventArgs e)
        {
            LiteralVedettKor.Text = "";
            PtellDataBAsic.IsVisiblePtellLezaras = true;
            WinIKSZ_Szoc.UserControls.SzamolFhtControl.resetControl(Page);
            EgyFoJovControl.resetControl(Page);

            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }

                // Cancels any open temp-grid edit before other data is loaded.
                MyMasterControl.TempCancelClick();

                // Requiredness is cleared here and set back to 1 in
                // LoadItemWhatDependFromEllForma, but only when a row was found.
                InputDropDownSimpleElutOkaID.Kotelezo = 0;
                InputDropDownSimpleMegszOkaID.Kotelezo = 0;

                OnSelectPlusBefore?.Invoke();
                PtellDataBAsic.SelectedIndexChangedBefore(con, SzukitoControlMaster.Grid.SelectedValue.ToString(), true);

                Panel[] panels = SelectedPanel;
                // Extra panels from MainPanels, when set, are loaded together with the shared
                // ones.
                if (MainPanels != null) { panels = SelectedPanel.Concat(MainPanels).ToArray(); }

                // maid_sql is filled with the selected key, and the returned row is used by the
                // loaders below.
                DataRow dr = MyMasterControl.SelectedIndex(con, panels, null, null, string.Format(maid_sql, MyMasterControl.SelectedValue));

                // Only the first matching case applies, in order: NoUpdate, then NoActive, then a
                // different case officer. In the last case, edit and delete stay available unless
                // the module's OnlyReadEllatas permission is set.
                if (EllatasJogcim1.NoUpdate)
                {
                    MyMasterControl.setVisibleEdit(false);
                    MyMasterControl.setVisibleDelete(false);
                    MyMasterPage.setLBLMessage("A járáshoz tartozó támogatások nem módosíthatóak!", false);
                }
                else if (EllatasJogcim1.NoActive)
                {
                    MyMasterControl.setVisibleEdit(false);
                    MyMasterControl.setVisibleDelete(false);
                    MyMasterPage.setLBLMessage("Nem aktív ellátások és jogcímek nem módosíthatóak!", false);
                }
                else if (!MyMasterPage.UgyintezoID.ToString().Equals(InputDropDownUgyintezoID.Value))
                {
                    bool onlyRead = (new pages.WinIKSZ_Admin.UsersAndPermissions()).
                        getPermissionSettings(MyMasterPage.getModulID().ToString()).OnlyReadEllatas;
                    MyMasterControl.setVisibleEdit(!onlyRead);
                    MyMasterControl.setVisibleDelete(!onlyRead);
                    if (onlyRead) { MyMasterPage.setLBLMessage("A felhasználó más ügyintéző ellátásának módosításához nem jogosult!", false); }
                }

                LoadUgyfel(dr);

                // The number of family members of the loaded client goes into the income control.
                EgyFoJovControlMegall.TextTagszam = WinIKSZ_Szoc.kodtarak.Csalad.getCsaladTagDarab(con, Page, InputPairsButtonUgyfelID.TextId).ToString();

                LoadItemWhatDependFromEllForma(dr);
                LoadPtell(dr);

                // TableID must be set before load so the letters are read for this record.
                MyKorlevelControl.TableID = MyMasterControl.getSelectedIDInt32();
                MyKorlevelControl.load(con);

                // When the dropdown shows the "Nem Aktív elem" placeholder, the name is looked up
                // in PugyUtalasTipus by its value. If no row comes back, the placeholder text is
                // kept.
                if (InputDropDownUtalasTipusID.Text.Equals("Nem Aktív elem"))
                {
                    var hian = DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format("SELECT PugyUtalasTipus FROM PugyUtalasTipus WHERE PugyUtalasTipusID={0}", InputDropDownUtalasTipusID.Value));
                    InputDropDownUtalasTipusID.Text = hian == null || hian.Rows.Count <= 0 ? InputDropDownUtalasTipusID.Text : hian.Rows[0][0].ToString();
                }

                OnSelectPlus?.Invoke(dr, con);

                // Temp grids are loaded only when FelvetelID is set. The key passed is the row's
                // FelvetelID column.
                if (!string.IsNullOrEmpty(FelvetelID)) { LoadTemptable(con, dr["FelvetelID"].ToString()); }

                // The repayment tab is enabled only when its control's myInit returns true for
                // this client, module and DBTipus.
                TabPanelVisszafizetes.Enabled = ViszFizControlBase.myInit(con, InputPairsButtonUgyfelID.TextId, MyMasterPage.getModulID().ToString(), MyMasterPage.getDBTipus().ToString());

                OnChangedJogcim(con);
            }

            // Runs after the connection is disposed. Passing false puts the page in
            // existing-record mode.
            setVisible(false);
            CheckBoxMegszunt_CheckedChanged(false);
            SetLabelIfIsLevonas();
        }
        /// <summary>
        /// Initializes five temp grids for the record. The közgyógy load reads the review grid's
        /// data table, so it must come after that grid's initialization.
        /// </summary>
        void LoadTemptable(SqlConnection con, string FelvetelID)
        {
            TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlEllEloiras, FelvetelID);
            TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlPugyLevonas, FelvetelID);
            TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlPugyPenzugy, FelvetelID);
            TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlEllFelulvizsgalat, FelvetelID);
            TempControlGridInitManual(con, MyMasterPage, TabPanelTempControlEllSzunet, FelvetelID);
            try
            {
                if (IsKozGyogy)
                {
                    KozgyogyControlMain.loadFromSql(con, FelvetelID, TempControlEllFelulvizsgalat.getDataTable());
                }
            }
            catch (Exception e)
            {
                string msg = "A közgyógyellátás adatainak betöltésekor hiba történt, kérem keresse a fejlesztőket!";
                if (MyMasterPage.IsAdmin)
                {
                    msg = e.Message;
                }
                MyMasterPage.setLBLMessage(msg, false);
            }
        }
        /// <summary>
        /// A stored reason may be missing from the lists, which contain only active, form-matching
        /// entries. In that case the stored ID and name are added as an item first so SetValue can
        /// select it.
        /// </summary>
        private void LoadItemWhatDependFromEllForma(DataRow dr)
        {
            if (dr != null)
            {
                if (!string.IsNullOrEmpty(dr["ElutOkaID"].ToString()) && InputDropDownSimpleElutOkaID.Items.FindByValue(dr["ElutOkaID"].ToString()) == null)
                {
                    InputDropDownSimpleElutOkaID.Items.Add(new ListItem(dr["ElutOka"].ToString(), dr["ElutOkaID"].ToString()));
                }
                InputDropDownSimpleElutOkaID.SetValue(dr, "ElutOkaID");
                InputDropDownSimpleElutOkaID.Kotelezo = 1;
                if (!string.IsNullOrEmpty(dr["MegszOkaID"].ToString()) && InputDropDownSimpleMegszOkaID.Items.FindByValue(dr["MegszOkaID"].ToString()) == null)
                {
                    InputDropDownSimpleMegszOkaID.Items.Add(new ListItem(dr["MegszOka"].ToString(), dr["MegszOkaID"].ToString()));
                }
                InputDropDownSimpleMegszOkaID.SetValue(dr, "MegszOkaID");
                InputDropDownSimpleMegszOkaID.Kotelezo = 1;
            }
        }
        /// <summary>
        /// Every condition is appended with a leading " AND ", and the final Substring(5) removes
        /// the first one. For example, state "3" alone gives "F.Felvetelid IS NOT NULL AND
        /// dbo.szunetel(...)=1". With no filter set, the result is an empty string.
        /// </summary>
        private string plusWhere()
        {
            string plusWhere = "";
            // Only one state branch can apply. Values outside "1" to "7" add no condition.
            if (InputDropDownSimpleAllapotFind.Value.Equals("1"))
            {
                plusWhere += string.Format(" AND F.Felvetelid IS NOT NULL AND (J.Folyositas='R' AND J.HaviRendszeresEgyeb=0) AND F.Megszunt=0 AND dbo.szunetel(F.Felvetelid,getdate())=0");
            }
            else if (InputDropDownSimpleAllapotFind.Value.Equals("2"))
            {
                plusWhere += string.Format(" AND F.Felvetelid IS NOT NULL AND J.Folyositas='E'");
            }
            else if (InputDropDownSimpleAllapotFind.Value.Equals("3"))
            {
                plusWhere += string.Format(" AND F.Felvetelid IS NOT NULL AND dbo.szunetel(F.Felvetelid,getdate())=1");
            }
            else if (InputDropDownSimpleAllapotFind.Value.Equals("4"))
            {
                plusWhere += string.Format(" AND F.Felvetelid IS NOT NULL AND F.Megszunt=1 AND J.Folyositas='R' ");
            }
            else if (InputDropDownSimpleAllapotFind.Value.Equals("5"))
            {
                plusWhere += string.Format(" AND F.Felvetelid IS NULL AND K.Allapot='N'");
            }
            else if (InputDropDownSimpleAllapotFind.Value.Equals("6"))
            {
                plusWhere += string.Format(" AND F.Felvetelid IS NULL AND K.Allapot='F'");
            }
            else if (InputDropDownSimpleAllapotFind.Value.Equals("7"))
            {
                plusWhere += string.Format(" AND F.Felvetelid IS NOT NULL AND (J.Folyositas='R' AND J.HaviRendszeresEgyeb = 1) AND F.Megszunt=0 AND dbo.szunetel(F.Felvetelid,getdate())=0");
            }

            // The action filter works on its own, and its conditions are combined with the state
            // filter by AND.
            if (InputDropDownSimpleIntezkedesFind.Value.Equals("1"))
            {
                plusWhere += string.Format(" AND Kiadmanyozasdatuma IS NULL");
            }
            else if (InputDropDownSimpleIntezkedesFind.Value.Equals("2"))
            {
                plusWhere += string.Format(" AND ((Kiadmanyozasdatuma IS NOT NULL AND HatJogero IS NULL) OR K.JogeroreEmelkedesDatuma IS NULL)");
            }
            else if (InputDropDownSimpleIntezkedesFind.Value.Equals("3"))
            {
                plusWhere += string.Format(" AND ( F.HatJogero IS NOT NULL OR K.JogeroreEmelkedesDatuma IS NOT NULL)");
            }
            else if (InputDropDownSimpleIntezkedesFind.Value.Equals("4"))
            {
                plusWhere += string.Format(" AND F.Megszunt=1 AND J.Folyositas='R' AND Megsz_HatJogero IS NULL");
            }

            // A record with an admission counts when today falls between the first day of its
            // admission year and its end date. The end date is MegszunesDatuma (a far-future date
            // when null), plus 30 days for 'E' payments. It also counts when it isn't ended.
            // Records without an admission count when K.Allapot is 'F' or JogeroreEmelkedesDatuma
            // is null. Either way the result is limited to the current DBTipus.
            if (GraphicalCheckBoxAktivak.Checked)
            {
                plusWhere += string.Format(@" AND (
                       (F.Felvetelid IS NOT NULL AND (
                       (J.Folyositas='R' AND GetDate() BETWEEN dbo.FirstDayOfYear(F.FelvetelDatuma) AND DATEADD(day,0,ISNULL(F.MegszunesDatuma,'8999.11.30')))
                       OR (J.Folyositas='E' AND GetDate() BETWEEN dbo.FirstDayOfYear(F.FelvetelDatuma) AND DATEADD(day,30,ISNULL(F.MegszunesDatuma,'8999.11.30')))
                       OR F.Megszunt=0) 
                       )
                   OR
                       (F.Felvetelid IS NULL AND (K.Allapot='F' OR JogeroreEmelkedesDatuma IS NULL))
                   )
                   AND J.DBTipus = {0}", MyMasterPage.getDBTipus());
            }

            // An UgyintezoID of 0 skips the own-records filter even when the box is checked.
            if (GraphicalCheckBoxOnlyread.Checked && MyMasterPage.UgyintezoID != 0)
            {
                plusWhere += string.Format(" AND (K.UgyintezoID={0} OR F.UgyintezoID={0})", MyMasterPage.UgyintezoID);
            }

            if (InputPairsButtonUgyfelKeres.Text.Length > 0 && InputPairsButtonUgyfelKeres.TextId.Length > 0)
            {
                // The ID is converted to long before it is formatted into the SQL. A non-numeric
                // TextId throws FormatException here.
                long keresUgyfelID = Convert.ToInt64(InputPairsButtonUgyfelKeres.TextId);
                plusWhere += string.Format(" AND U.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfel WHERE UgyfelID={0})", keresUgyfelID);
            }

            return plusWhere.Length > 5 ? plusWhere.Substring(5) : plusWhere;
        }

        /// <summary>
        /// The order matters: panels are reset, defaults are filled, the state changes to new, and
        /// only then do the form-dependent settings run against the cleared page.
        /// </summary>
        void OnNew(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }

                OnNewReset(con);

                LiteralVedettKor.Text = "";
                PtellDataBAsic.IsVisiblePtellLezaras = false;
                GraphicalCheckBoxMegszunt.Checked = GraphicalCheckBoxFellebbezett.Checked = false;
                TextBoxDBModulID.Text = MyMasterPage.getModulID().ToString();
                InputDateFolyositasDatum.GetTextBoxDB.Text = InputDateFelvetelDatuma.GetTextBoxDB.Text = StringFunctions.DateAndAgeFunctions.formatDateNow(true);
                // All four currency fields get the module's default currency.
                TextBoxDBMegszPenznemID.Text = TextBoxDBFelvPenznemID.Text = TextBoxDBPenznemID.Text = TextBoxDBEgyfojovPenznemID.Text = AlapParameterStore.getPenznem<string>(Page, null, MyMasterPage.getModulID().ToString());
                InputDropDownUgyintezoID.Value = AlapParameterStore.getUgyintezo<string>(Page, null, MyMasterPage.getModulID().ToString());

                MyMasterControl.changeState(STATE_NEW);

                OnChangedEllforma(con);

                OnChangedJogcim(null);
                EllatasJogcim1.JogcimFrissit(con);
                // For these two forms it selects the first item containing "Nincs". When nothing
                // matches, ToArray()[0] throws and the catch leaves the value unchanged.
                if (new[] { "2210", "2211" }.Contains(EllatasJogcim1.getEllFormaID()))
                {
                    try
                    {
                        var itemByText = InputDropDownUtalasTipusID.GetControl.Items.Cast<ListItem>().Where(item => item.Text.IndexOf("Nincs") > -1).Select(item => item.Value);
                        InputDropDownUtalasTipusID.Value = itemByText.ToArray()[0];
                    }
                    catch (Exception) { }
                }

                // For this form, the previous expiry is loaded only when a client is already
                // chosen.
                if (new[] { "2210" }.Contains(EllatasJogcim1.getEllFormaID()) && InputPairsButtonUgyfelID.TextId.Length > 0)
                {
                    KozgyogyControlMain.loadElozoLejarta(con, InputPairsButtonUgyfelID.TextId);
                }
            }
            // Called with true after the connection is closed. OnNewPlus subscribers run last, on
            // the fully prepared page.
            setVisible(true);

            OnNewPlus?.Invoke();
        }
        void OnNewReset(SqlConnection con)
        {
            // Resets the same panel set that SelectedIndexChanged loads, then the calculator
            // controls. The repayment tab stays disabled until a client is loaded.
            Classes.Controls_Muveletek.ControlDefault(con, MyMasterPage, SelectedPanel);
            WinIKSZ_Szoc.UserControls.SzamolFhtControl.resetControl(Page);
            EgyFoJovControl.resetControl(Page);
            KozgyogyControlMain.resetControl(false);
            TabPanelVisszafizetes.Enabled = false;
        }
        /// <summary>
        /// With null, only the state-dependent panels and the financial tabs are refreshed. True or
        /// false also switch the new-record controls. The jogcim dropdown is enabled in every case.
        /// </summary>
        void setVisible(bool? isNew)
        {
            OnChangedInputDropDownAllapot();
            PugyControlBase.setVisibleTempPenzugy();
            if (isNew != null)
            {
                PtellDataBAsic.resetAfter((bool)isNew);
                MyKorlevelControl.Visible = !(bool)isNew;
                EllatasJogcim1.getEllatasDropDown().Enabled = (bool)isNew;
                EllatasJogcim1.BrowseButton.Visible = (bool)isNew;
                // The requirement tab is enabled only for an existing record and only when
                // IsEloiras is true.
                TabPanelTempControlEllEloiras.Enabled = !((bool)isNew) && IsEloiras;
            }
            EllatasJogcim1.getJogcimDropDown().Enabled = true;
        }

        /// <summary>
        /// Loads the chosen client first, then the requester, on one shared connection.
        /// </summary>
        void BrowseButtonUgyfelClick(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) { con.Open(); }

                BrowseButtonUgyfelClick(con);
                KepviseloKeresClick(con);
            }
        }
        /// <summary>
        /// If the client's KepviseloID is not 0, that representative becomes the requester;
        /// otherwise the client itself is loaded as requester. Failures show a message, and admins
        /// also see the exception text.
        /// </summary>
        private void KepviseloKeresClick(SqlConnection con)
        {
            if (InputPairsButtonUgyfelID.TextId.Length > 0)
            {
                try
                {
                    long ugyfelID = Convert.ToInt64(InputPairsButtonUgyfelID.TextId);
                    string sel = string.Format("SELECT KepviseloID FROM SzeUgyfel WHERE UgyfelID={0}", ugyfelID);
                    int kepviseloID = DBFuncs.getValueFromSqlCon<int>(con, sel, null, "KepviseloID", false);
                    if (kepviseloID != 0)
                    {
                        InputPairsButtonKerelmezoID.GetPairs.loadData(con, kepviseloID.ToString());
                    }
                    else
                    {
                        InputPairsButtonKerelmezoID.GetPairs.loadData(con, InputPairsButtonUgyfelID.TextId);
                    }
                }
                catch (Exception ex)
                {
                    MyMasterPage.setLBLMessage(string.Format("A Kérelmező adatainak betöltése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""), false);
                }
            }
        }
        /// <summary>
        /// Loads the client and enables the repayment tab from myInit's result. Nothing happens
        /// when no client ID is set.
        /// </summary>
        private void BrowseButtonUgyfelClick(SqlConnection con)
        {
            if (InputPairsButtonUgyfelID.TextId.Length > 0)
            {
                try
                {
                    LoadUgyfel(con);
                    TabPanelVisszafizetes.Enabled = ViszFizControlBase.myInit(con, InputPairsButtonUgyfelID.TextId, MyMasterPage.getModulID().ToString(), MyMasterPage.getDBTipus().ToString());
                }
                catch (Exception ex)
                {
                    MyMasterPage.setLBLMessage(string.Format("Az ügyfél adatainak betöltése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""), false);
                }
            }
        }
    }
}
