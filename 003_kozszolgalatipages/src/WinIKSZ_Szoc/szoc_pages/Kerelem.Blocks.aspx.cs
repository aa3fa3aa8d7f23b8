using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    /// <summary>
    /// The application page's block visibility, its FOKA and day-count handlers, the save of the
    /// household calculator's rows and the checks before a save, matching the same blocks of the
    /// TamogatasAlap master (its K members) and of the benefit pages.
    /// </summary>
    public partial class Kerelem : System.Web.UI.Page
    {
        #region Blokkok láthatósága

        /// <summary>The PTELL data block shows (on its own row) only where the PTELL interface is used.</summary>
        private void setPtlVisible(bool par = false)
        {
            if (par)
            {
                LiteralPtlNewRow.Text = "</td></tr><tr><td style='height:2px;'></td></tr><tr><td class=\"keret\">";
            }
            else
            {
                LiteralPtlNewRow.Text = "";
            }
            PtellDataBAsic.Visible = par;
        }

        /// <summary>The rejection block is framed while its caption shows, and hidden otherwise.</summary>
        private void setElutasitasBlock()
        {
            if (LabelCaptionElutasitas.Visible)
            {
                LiteralDivElutBegin.Text = "<table style=\"width:100%\"><tr><td class=\"keret\"><br />";
                LiteralDivElutEnd.Text = "</td></tr></table>";
                InputTextSimpleElbirAzon.Visible = true;
            }
            else
            {
                LiteralDivElutBegin.Text = "<div style=\"display:none; \">";
                LiteralDivElutEnd.Text = "</div>";
                InputTextSimpleElbirAzon.Visible = false;
            }
        }

        /// <summary>The cared person's block belongs to the care allowance (2104) only; for other forms it is emptied.</summary>
        private void setApolasBlock()
        {
            if (EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_AP_P))
            {
                LiteralDivApoltBegin.Text = "<div>"; LiteralDivApoltEnd.Text = "</div>";
            }
            else
            {
                LiteralDivApoltBegin.Text = "<div style=\"display:none; \">"; LiteralDivApoltEnd.Text = "</div>";
                TextBoxInPairsApolt_ID.resetData();
                TextBoxInPairsApoltSzulido.resetData();
                InputDropDownRokoniAgID.SelectedIndex = 0;
            }
        }

        /// <summary>The date the job search ran out is asked for FHT (2116) only.</summary>
        private void setFHTData()
        {
            InputDateAllaskerKimeritese.Visible = EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_FHT_P);
            if (!InputDateAllaskerKimeritese.Visible) InputDateAllaskerKimeritese.Text = "";
        }

        private void setEllFormaIDTolFuggo()
        {
            setFHTData();
            setApolasBlock();
        }

        /// <summary>
        /// The cared children's blocks belong to the child home-care allowance (2117) only, as
        /// DropDownListJogcimChanged shows the further children's block for it; for other forms
        /// both blocks are hidden and emptied.
        /// </summary>
        private void changeEllatas()
        {
            if (EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_GYOD_P))
            {
                LiteralDivGondozBegin.Text = "<div>"; LiteralDivGondozEnd.Text = "</div>";
            }
            else
            {
                LiteralDivGondozBegin.Text = "<div style=\"display:none; \">"; LiteralDivGondozEnd.Text = "</div>";
                LiteralDivGondozTobbBegin.Text = "<div style=\"display:none; \">"; LiteralDivGondozTobbEnd.Text = "</div>";
                TextBoxInPairsGondoz1_ID.resetData();
                TextBoxInPairsGondozSzulido1.resetData();
                InputDropDownRokoniAg1ID.SelectedIndex = 0;
                TextBoxInPairsGondoz2_ID.resetData();
                TextBoxInPairsGondozSzulido2.resetData();
                InputDropDownRokoniAg2ID.SelectedIndex = 0;
                TextBoxInPairsGondoz3_ID.resetData();
                TextBoxInPairsGondozSzulido3.resetData();
                InputDropDownRokoniAg3ID.SelectedIndex = 0;
            }
        }

        /// <summary>State "S" (suspended) asks for the start of the suspension; the state date is then its end.</summary>
        private void setSzunetelBlock()
        {
            bool visible = DropDownListAllapot.SelectedValue.Equals("S");
            InputDateSzunetelKezd.Visible = visible;
            if (visible)
            {
                InputDateAllapotDatum.LabelDate = "Felfüggesztés vége:";
            }
            else
            {
                InputDateAllapotDatum.LabelDate = "Állapot dátuma:";
            }
        }

        /// <summary>
        /// The fields that follow the state and the form: the rejection fields for state "N",
        /// the procedural step for "E" and "F", the rejection reasons of the chosen form and the
        /// FOKA block of FHT.
        /// </summary>
        private void EllatastolFuggo()
        {
            bool Valid = DropDownListAllapot.SelectedValue.Equals("N");

            if (!Valid && DropDownListElutOkaID.Items.Count > 0)
                DropDownListElutOkaID.SelectedIndex = 0;

            LabelCaptionElutasitas.Visible = LabelElutOkaID.Visible = DropDownListElutOkaID.Visible = InputTextSimpleElutIktatoSzam.Visible = InputDateKelte.Visible = InputDateJogeroreEmelkedesDatuma.Visible = BrowseButtonElutOka.Visible = GraphicalCheckBoxFellebbezett.Visible = Valid;

            setElutasitasBlock();
            setSzunetelBlock();

            setEllFormaIDTolFuggo();
            ChangeEllformaBeallitasok();

            if (!(new string[] { "E", "F" }).Contains(DropDownListAllapot.SelectedValue))
            {
                ((ListControl)InputDropDownEljarasiCselekmenyID.GetControl).SelectedIndex = 0;
            }

            InputDropDownEljarasiCselekmenyID.Visible = (new string[] { "E", "F" }).Contains(DropDownListAllapot.SelectedValue);

            // The reasons of the chosen form are loaded; the chosen reason is kept even if the
            // new list lacks it.
            if (dsElutasitasOka.SelectParameters["EllFormaID"].DefaultValue != EllatasJogcim1.getEllFormaID())
            {
                string DropDownListElutOkaID_SelectedValue = DropDownListElutOkaID.SelectedValue;
                string DropDownListElutOkaID_Text = DropDownListElutOkaID.SelectedItem == null ? "" : DropDownListElutOkaID.SelectedItem.Text;
                Fuggvenyek.Control_Functions.fillControl(DropDownListElutOkaID, dsElutasitasOka.SelectCommand
                    .Replace("@DBTipus", MyMasterPage.getDBTipus().ToString())
                    .Replace("@modulid", WinIKSZ.GetModulBit().ToString())
                    .Replace("@EllFormaID", EllatasJogcim1.getEllFormaID().Equals("") ? "0" : EllatasJogcim1.getEllFormaID())
                    , string.Empty, string.Empty);

                try
                {
                    if (DropDownListElutOkaID.Items.FindByValue(DropDownListElutOkaID_SelectedValue) == null)
                        DropDownListElutOkaID.Items.Add(new ListItem(DropDownListElutOkaID_Text, DropDownListElutOkaID_SelectedValue));

                    DropDownListElutOkaID.SelectedValue = DropDownListElutOkaID_SelectedValue;
                }
                catch (Exception)
                { }
            }

            FokaTamogatas.Aktiv = EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_FHT_P) && (FokaControl.IsFOKAJogosult(Page) || MyMasterPage.IsAdmin);
            FokaTamogatas.Visible = FokaTamogatas.Aktiv;
        }

        /// <summary>A rejection (state "N") is dated by its Kelte date; every other state by the state date.</summary>
        private void datumVarial()
        {
            bool Valid = DropDownListAllapot.SelectedValue.Equals("N");

            InputDateKelte.Visible = InputDateKelte.Must = Valid;
            InputDateKelte.Kotelezo = Valid ? 1 : 0;
            if (Valid)
            {
                InputDateKelte.Text = InputDateAllapotDatum.Text;
            }
            else
            {
                InputDateKelte.Text = "";
            }

            InputDateAllapotDatum.Visible = InputDateAllapotDatum.Must = !Valid;
            InputDateAllapotDatum.Kotelezo = Valid ? 0 : 1;
        }

        /// <summary>
        /// An application that already has an admission is read-only in its form and state; an
        /// open one can be changed. The title stays selectable in both.
        /// </summary>
        private void setEnabledAndImageData(bool vis = false)
        {
            modosithatoak = vis;
            EllatasJogcim1.getEllatasDropDown().Enabled = vis;
            EllatasJogcim1.getJogcimDropDown().Enabled = true;
            EllatasJogcim1.BrowseButton.Visible = vis;
            DropDownListAllapot.Enabled = vis;
            InputDateAllapotDatum.GetTextBoxDB.Enabled = true;
            SzamolFhtControlUpdate.GetTextBoxDB.Enabled = true;
        }

        #endregion

        #region Események

        private void OnFokaInfo(object sender, ImageClickEventArgs e)
        {
            MyFokaInfo.Popup();
        }

        /// <summary>The FOKA state of the client's open application (an application has no admission yet).</summary>
        private void OnFokaAllapot(object sender, EventArgs e)
        {
            FokaTamogatas.UgyfelID = DBO.StrIntNull(TextBoxInPairsUgyfelID.TextId);
            FokaTamogatas.FelvetelID = null;
            FokaTamogatas.KerelemID = MyMasterControl.getBackButton().Visible ? DBO.StrIntNull(MyMasterControl.getSelectedID()) : null;
            // Aktiv follows visibility, so a hidden control never queries the interface.
            FokaTamogatas.Aktiv = FokaTamogatas.Visible;
            FokaTamogatas.OnFokaAllapot();
        }

        private void OnNapKalk(object sender, ImageClickEventArgs e)
        {
            Fuggvenyek.PageAndBrowserFunctions.popupNewPageNewWin(this.Page, "../kodtarak/NapKalk.aspx", 300, 350, '0', '0', '0', false);
        }

        #endregion

        #region Mentés

        /// <summary>
        /// The household calculator's rows (kept in the session by the LFT window) are saved with
        /// the application: each row gets the month of the state date (yyyyMM) and the
        /// application's ID, and the table goes to EllLftUgyfelParam with the master's save.
        /// </summary>
        private void SaveLFTEsFHTSzamolAblak(int allapotDatum, string kerelemID)
        {
            if (this.Session["TempControlHaztartasLFT"] != null)
            {
                DataTable dtdLFT = (DataTable)this.Session["TempControlHaztartasLFT"];
                if (dtdLFT != null && dtdLFT.Rows.Count > 0)
                {
                    for (int i = 0; i < dtdLFT.Rows.Count; i++)
                    {
                        dtdLFT.Rows[i]["EloirasDatum"] = allapotDatum;
                        dtdLFT.Rows[i]["KerelemID"] = kerelemID;
                        dtdLFT.Rows[i]["FelvetelID"] = DBNull.Value;
                    }
                    dtdLFT.AcceptChanges();

                    this.Session["TempControlHaztartasLFT"] = dtdLFT;
                }

                MyMasterControl.putListTempTable(new kozszolgalati.Classes.TempOperation("TempControlHaztartasLFT",
                        new TempControl() { ID = "TempControlHaztartasLFT", SessionDataTableName = "TempControlHaztartasLFT" },
                        (SqlDataSource)Session["TempControlHaztartasLFTDataSource"], "EllLftUgyfelParam", "KerelemID", "ID",
                        MyMasterPage, false, kerelemID));

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open)) con.Open();
                    MyMasterControl.setEditData(con, true);
                }
            }
        }

        /// <summary>The household headcount of the client's current household (active members of SzeTag) in the income box.</summary>
        private void HaztVanEgysz()
        {
            if (TextBoxInPairsUgyfelID.TextId.Length == 0)
            {
                return;
            }
            string comm = @"SELECT COUNT(TagID) FROM SzeTag WHERE TagsagVege IS NULL AND Aktiv = 1 AND HaztartasID =
                (SELECT TOP 1 HaztartasID FROM SzeTag WHERE TagID = @TagID AND TagsagVege IS NULL AND Aktiv = 1)";
            int db = DBFuncs.getValueFromSql<int>(comm, new SqlParameter[] { new SqlParameter("@TagID", TextBoxInPairsUgyfelID.TextId) });
            EgyFoJovControlKerel.TextTagszam = db.ToString();
        }

        #endregion

        #region Ellenőrzések

        /// <summary>
        /// The care allowance can be asked for only 30 days after the decision ending the
        /// applicant's active-age benefit (the EllFormaIDWithRSz forms) became final: false while
        /// such an admission ended less than 30 days before the submission date.
        /// </summary>
        private bool ChkAktivKoruBenyujthatoE(string kerelmezoID)
        {
            if (string.IsNullOrEmpty(kerelmezoID) || InputDateBeadasDatuma.Text.Length < 10)
            {
                return true;
            }
            string sql = string.Format(@"SELECT COUNT(1) FROM EllFelvetel WHERE UgyfelID = @UgyfelID AND Rontott = 0
                AND EllFormaID IN ({0}) AND Megsz_HatJogero IS NOT NULL AND DATEADD(DAY, 30, Megsz_HatJogero) > @BeadasDatuma",
                string.Join(",", EllFormaIDWithRSz.Select((id, i) => "@EllFormaID" + i)));
            SqlParameter[] pars = new SqlParameter[] {
                Tamogatasok.idParameter(kerelmezoID, "@UgyfelID")[0],
                new SqlParameter("@BeadasDatuma", InputDateBeadasDatuma.Date)
            }.Concat(EllFormaIDWithRSz.Select((id, i) => Tamogatasok.idParameter(id, "@EllFormaID" + i)[0])).ToArray();
            return DBFuncs.getValueFromSql<int>(sql, pars) == 0;
        }

        /// <summary>
        /// Before the PTELL interface is fed (its exempt flag off), the codes it needs must be
        /// paired: the title's PTELL code (database type 1, forms 2210 and 2104, not normative
        /// titles) and the cared person's kinship code with the client's tax number (2104), as
        /// TamogatasMaster checks them for a benefit. The missing pairings are listed.
        /// </summary>
        private bool checkAllPtellIDs(SqlConnection con)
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
                    if (new[] { "2210", "2104" }.Contains(EllatasJogcim1.getEllFormaID()) &&
                        EllatasJogcim1.getJogcim().ToUpper().IndexOf("NORMATÍV") < 0 &&
                        EllatasJogcim1.getJogcim().ToUpper().IndexOf("NORMATIV") < 0)
                    {
                        sql = "SELECT PTellKodID,Jogcim FROM EllJogcim WHERE JogcimID=@ID";
                        dtTemp = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, Tamogatasok.idParameter(EllatasJogcim1.getJogcimID()));
                        if (dtTemp != null && dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0] == DBNull.Value)
                        {
                            errorMsg += string.Format("<br/>Jogcím ({0})", dtTemp.Rows[0][1]);
                            result = false;
                        }
                    }
                }
                if (EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_AP_P))
                {
                    sql = "SELECT PTellKodIDAPD,MEGNEVEZES FROM SzeRokoniAg WHERE ID=@ID";
                    dtTemp = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, Tamogatasok.idParameter(InputDropDownRokoniAgID.Value));
                    if (dtTemp != null && dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0] == DBNull.Value)
                    {
                        errorMsg += string.Format("<br/>Ápoló személy rokoni ága ({0})", dtTemp.Rows[0][1]);
                        result = false;
                    }
                    else
                    {
                        sql = "SELECT Adoszam FROM SzeUgyfel WHERE UgyfelID=@ID";
                        dtTemp = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, Tamogatasok.idParameter(TextBoxInPairsUgyfelID.TextId));
                        if (dtTemp != null && dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0].ToString() == "")
                        {
                            MyMasterPage.setLBLMessage("Ápoló személy esetén az adószám kötelező!");
                            return false;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            errorMsg = string.Format("{0}<br/>Az interfész feladása nélkül menthető!", errorMsg);
            if (result == false)
            {
                MyMasterPage.setLBLMessage(errorMsg);
            }
            return result;
        }

        #endregion
    }
}
