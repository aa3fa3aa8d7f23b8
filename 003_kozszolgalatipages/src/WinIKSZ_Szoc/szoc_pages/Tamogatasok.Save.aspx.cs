using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    /// <summary>
    /// The benefit page's save chain (myPost, update and their buttons) on EllFelvetel, as the
    /// application page saves EllKerelem, with its checks, loaders and event handlers, matching the
    /// same members of TamogatasMaster, the Tamogatas page and the municipal benefit page.
    /// </summary>
    public partial class Tamogatasok : System.Web.UI.Page
    {
        /// <summary>
        /// The forms whose health-care entitlement is reported to the health insurance (MEP): their
        /// end ('EÜ vége') is asked for, and required on termination.
        /// </summary>
        public static string[] EllformaIDWithOEP = { "2101", "2115", "2116", "2200" };

        /// <summary>Session key of the form last chosen on the page.</summary>
        private static readonly string SESSION_TAMOGATASOK_ELLFORMA = "SESSION_TAMOGATASOK_ELLFORMA";

        #region Mentés

        /// <summary>The review dates of the frame go into the admission's fields before any save.</summary>
        protected void onPostBefore(object sender, EventArgs e)
        {
            copyControls();
        }

        /// <summary>A change is stamped with its time before it is saved, as the application's change is.</summary>
        protected void OnUpdateBefore(object sender, EventArgs e)
        {
            InputDateModifyDate.Text = DateTime.Now.ToStr(false, true);
            copyControls();
        }

        protected void onPost(object sender, EventArgs e)
        {
            myPost();
        }

        protected void onUpdate(object sender, EventArgs e)
        {
            update();
        }

        /// <summary>
        /// Saves a new admission: the checks of BeforePost (skipped once the user confirmed the
        /// question of PopupPost), the EllFelvetel row from the data panels with the calculation
        /// parameters bound to it, the sub-tables, the financial follow-ups and the PTELL row.
        /// </summary>
        private void myPost(bool yesPostNoSave = false, bool dontClose = false)
        {
            if (!yesPostNoSave && !BeforePost("dsinsert"))
            {
                return;
            }
            try
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (con.State != ConnectionState.Open) con.Open();

                    string flaglist = szamolParamsUpdate(false, EllatasJogcim1.getEllFormaID());
                    DataBase_Func.InsertDBPlus(con, this.Page, "EllFelvetel", new string[] { flaglist }, true,
                        new Panel[] { PanelAdatok, PanelReszletesAdatMegjelenito });

                    string newId = MyMasterControl.setPostData(con, true);
                    AfterPost(con, newId, true);
                    modifyPtl(newId);
                    Session[SESSION_TAMOGATASOK_ELLFORMA] = EllatasJogcim1.getEllFormaID();

                    FokaTamogatas.UgyfelID = DBO.StrIntNull(TextBoxInPairsUgyfelID.TextId);
                    FokaTamogatas.KerelemID = DBO.StrIntNull(TextBoxInPairsKerelem.TextId);
                    FokaTamogatas.FelvetelID = DBO.StrIntNull(newId);
                    FokaTamogatas.UserID = DBO.StrIntNull(MyMasterPage.getUser());
                    FokaTamogatas.DoPost(con);
                }
                MyMasterControl.Post(false, false, null, dontClose);
                MyMasterPage.setLBLMessage(Constants.SIKERES_MENTES, false);
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex);
            }
            finally
            {
                Session["TempControlHaztartasLFT"] = Session["TempControlHaztartas_Modal"] = null;
            }
        }

        /// <summary>
        /// Saves the selected admission: the checks, the EllFelvetel row with the calculation
        /// parameters, the sub-tables, the financial follow-ups and the PTELL row. A spoiled
        /// admission loses its unpaid financial items.
        /// </summary>
        private void update(bool yesPostNoSave = false, bool dontClose = false)
        {
            if (!yesPostNoSave && !BeforePost("dsedit"))
            {
                return;
            }
            string FelvetelID = MyMasterControl.getSelectedID();
            try
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (con.State != ConnectionState.Open) con.Open();

                    string flaglist = szamolParamsUpdate(true, EllatasJogcim1.getEllFormaID());
                    DataBase_Func.UpdateDBPluss(con, int.Parse(FelvetelID), "EllFelvetel", "FelvetelID",
                        new string[] { flaglist }, true, MyMasterPage.TextAdmin, new Panel[] { PanelAdatok, PanelReszletesAdatMegjelenito });

                    MyMasterControl.setEditData(con, true);
                    AfterPost(con, FelvetelID, false);
                    modifyPtl(null);
                    clearPtl(con, true, FelvetelID, this.Page);
                    Session[SESSION_TAMOGATASOK_ELLFORMA] = EllatasJogcim1.getEllFormaID();

                    FokaTamogatas.UgyfelID = DBO.StrIntNull(TextBoxInPairsUgyfelID.TextId);
                    FokaTamogatas.KerelemID = DBO.StrIntNull(TextBoxInPairsKerelem.TextId);
                    FokaTamogatas.FelvetelID = DBO.StrIntNull(FelvetelID);
                    FokaTamogatas.UserID = DBO.StrIntNull(MyMasterPage.getUser());
                    FokaTamogatas.DoPost(con);
                }
                if (GraphicalCheckBoxRontott.Checked)
                {
                    Fuggvenyek.RontottPunzugyDelete(this.Page, FelvetelID);
                }
                MyMasterControl.Edit(false, null, false, null, dontClose);
                MyMasterPage.setLBLMessage(Constants.SIKERES_MENTES, false);
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex);
            }
            finally
            {
                Session["TempControlHaztartasLFT"] = Session["TempControlHaztartas_Modal"] = null;
            }
        }

        /// <summary>
        /// After a save, as TamogatasMaster does: a new admission with financial items gets its
        /// surcharges (Ellfelvetel_InsTrig_Potlek); a changed one whose title is to be repaid
        /// records its unpaid items in ELL_Visszafizetendo.
        /// </summary>
        private void AfterPost(SqlConnection con, string FelvetelID, bool insert)
        {
            int id;
            if (string.IsNullOrEmpty(FelvetelID) || !int.TryParse(FelvetelID, out id))
            {
                return;
            }
            if (insert)
            {
                if (TempControlPenzugy.getDataTable()?.Rows.Count > 0)
                {
                    DBFuncs.execSqlcon(con, "EXEC Ellfelvetel_InsTrig_Potlek @FelvetelID", new SqlParameter[] { new SqlParameter("@FelvetelID", id) });
                }
            }
            else
            {
                DataRow dr = DBFuncs.getValueFromSqlCon<DataRow>(con,
                    "SELECT Visszafizetendo FROM EllJogcim WHERE JogcimID IN (SELECT JogcimID FROM EllFelvetel WHERE FelvetelID=@FelvetelID)",
                    new SqlParameter[] { new SqlParameter("@FelvetelID", id) }, null);
                if (dr != null && dr["Visszafizetendo"] != DBNull.Value && Convert.ToBoolean(dr["Visszafizetendo"]))
                {
                    DBFuncs.execSqlcon(con, @"INSERT INTO ELL_Visszafizetendo (FelvetelID,EV,Honap,Osszeg,Tipus,PugyID)
                        SELECT @FelvetelID AS FelvetelID,YEAR(EsedekesDatum) AS EV,MONTH(EsedekesDatum) AS Honap,UtalasOsszeg AS Osszeg,'D',PugyID
                        FROM PugyPenzugy WHERE Fizetve='N' AND FelvetelID=@FelvetelID",
                        new SqlParameter[] { new SqlParameter("@FelvetelID", id) });
                }
            }
        }

        /// <summary>Cancel drops the unbound calculation parameters first; it stays when they cannot be dropped.</summary>
        protected void onCancel(object sender, EventArgs e)
        {
            if (szamolParamsUndo(EllatasJogcim1.getEllFormaID()))
            {
                MyMasterControl.Cancel(false, true);
            }
            Session["TempControlHaztartasLFT"] = Session["TempControlHaztartas_Modal"] = null;
        }

        /// <summary>As cancel; leaving a spoiled admission reloads the list, so that it drops out.</summary>
        protected void onBack(object sender, EventArgs e)
        {
            if (szamolParamsUndo(EllatasJogcim1.getEllFormaID()))
            {
                MyMasterControl.Back(false, true);
            }
            if (Rontott && !GraphicalCheckBoxCsakRontott.Checked)
            {
                Rontott = false;
                Response.Redirect(Request.RawUrl);
            }
        }

        /// <summary>
        /// Deletes the selected admission and then its income entries; an admission with paid
        /// items cannot be deleted (the database refuses it).
        /// </summary>
        protected void onDelete(object sender, EventArgs e)
        {
            string FelvetelID = MyMasterControl.getSelectedID();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open) con.Open();
                try
                {
                    DBFuncs.execSqlcon(con, "DELETE EllFelvetel WHERE FelvetelID=@ID", idParameter(FelvetelID));
                    MyMasterControl.Delete(con, false);
                }
                catch (Exception)
                {
                    MyMasterPage.setLBLMessage("Olyan támogatást, melyre kifizetett tétel van nem lehet törölni!", false);
                    return;
                }
                try
                {
                    SzamolFhtControl.DeleteIncome(con, this.Page, FelvetelID);
                }
                catch (Exception ex)
                {
                    if (MyMasterPage.IsAdmin)
                        MyMasterPage.setLBLMessage(ex.Message, false);
                }
            }
        }

        #endregion

        #region Ellenőrzések

        /// <summary>
        /// Before the PTELL interface is fed (its exempt flag off), the codes it needs must be
        /// paired: the title's (database type 1, forms 2210 and 2104, not normative titles), the
        /// cared person's kinship with the client's tax number (2104) and the termination reason's.
        /// The missing pairings are listed, as TamogatasMaster lists them.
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
                        dtTemp = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, idParameter(EllatasJogcim1.getJogcimID()));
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
                    dtTemp = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, idParameter(InputDropDownRokoniAgID.Value));
                    if (dtTemp != null && dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0] == DBNull.Value)
                    {
                        errorMsg += string.Format("<br/>Ápoló személy rokoni ága ({0})", dtTemp.Rows[0][1]);
                        result = false;
                    }
                    else
                    {
                        sql = "SELECT Adoszam FROM SzeUgyfel WHERE UgyfelID=@ID";
                        dtTemp = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, idParameter(TextBoxInPairsUgyfelID.TextId));
                        if (dtTemp != null && dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0].ToString() == "")
                        {
                            MyMasterPage.setLBLMessage("Ápoló személy esetén az adószám kötelező!");
                            return false;
                        }
                    }
                }
                if (GraphicalCheckBoxMegszunt.Checked && DropDownListMegszOkaID.SelectedIndex > 0)
                {
                    sql = "SELECT PTellKodID,MegszuntetesOka FROM EllMegszuntetesOka WHERE MegszOkaID=@ID";
                    dtTemp = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, idParameter(DropDownListMegszOkaID.SelectedValue));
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
            errorMsg = string.Format("{0}<br/>Az interfész feladása nélkül menthető!", errorMsg);
            if (result == false)
            {
                MyMasterPage.setLBLMessage(errorMsg);
            }
            return result;
        }

        /// <summary>An ID of the form as a parameter: its number, or NULL when it is none.</summary>
        internal static SqlParameter[] idParameter(string value, string name = "@ID")
        {
            long id;
            return new SqlParameter[] { new SqlParameter(name, long.TryParse(value, out id) ? (object)id : DBNull.Value) };
        }

        /// <summary>
        /// Fills the payment's end from the title's duration (years and days) counted from the
        /// payment's start, as TamogatasMaster does; with csakUres an entered end is kept.
        /// </summary>
        private void setLejarat(SqlConnection con, bool csakUres)
        {
            if (csakUres && !string.IsNullOrEmpty(InputDateMegszunesDatuma.GetTextBoxDB.Text))
                return;

            int year = 0;
            int day = 0;
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con,
                "SELECT Futamido_ev,Futamido_nap FROM elljogcim WHERE jogcimid = @JogcimID AND ellformaid = @EllFormaID",
                new SqlParameter[] {
                    idParameter(EllatasJogcim1.getJogcimID(), "@JogcimID")[0],
                    idParameter(EllatasJogcim1.getEllFormaID(), "@EllFormaID")[0]
                });
            try
            {
                if (dt != null && dt.Rows.Count > 0)
                {
                    year = Convert.ToInt32(dt.Rows[0][0]);
                    day = Convert.ToInt32(dt.Rows[0][1]);
                }
            }
            catch (Exception)
            {
            }
            if ((year != 0 || day != 0) && InputDateFolyositasDatum.GetTextBoxDB.Text.Length > 0)
            {
                InputDateMegszunesDatuma.GetTextBoxDB.Text = InputDateFolyositasDatum.Date.AddYears(year).AddDays(day).ToString("yyyy.MM.dd");
            }
        }

        /// <summary>Reads whether the title is paid once (EllJogcim.Folyositas), as the municipal benefit page does.</summary>
        private void SetKotelezoEgyszerinel()
        {
            string Jogcim = string.Empty;
            if (EllatasJogcim1.getJogcimID().ToString() != "")
            {
                try
                {
                    DataRowCollection csop_row = DBFuncs.getValueFromSql<DataRowCollection>(
                        "SELECT JogcimID,Jogcim,EllFormaID,Folyositas FROM EllJogcim WHERE JogcimID=@JogcimID",
                        new SqlParameter[] { new SqlParameter("@JogcimID", EllatasJogcim1.getJogcimID()) }, null, true);
                    if (csop_row != null)
                    {
                        foreach (DataRow csop_rw in csop_row)
                        {
                            Jogcim = csop_rw[3].ToString();
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>A transfer type of "Nincs" with a current deduction is pointed out before saving.</summary>
        private void SetLabelIfIsLevonas()
        {
            if (InputDropDownUtalasTipusID.Text.IndexOf("Nincs") > -1)
            {
                bool b;
                if (TempControlPugyLevonas.getDataTable() == null || TempControlPugyLevonas.getDataTable().Rows.Count == 0)
                {
                    b = false;
                }
                else
                {
                    b = TempControlPugyLevonas.getDataTable().AsEnumerable().Any(item => item.RowState != DataRowState.Deleted
                        && (item["LevonasVege"].ToString() == "" || item["LevonasVege"].ToString().ToDate() >= DateTime.Now.ToFirstDay()));
                }
                if (b)
                {
                    MyMasterControl.LabelUpdateMessage = "Az ügyfél részére nincs utalás, de van érvényes levonása!";
                }
                else
                {
                    MyMasterControl.ClearUpdateMessage();
                }
            }
            else
            {
                MyMasterControl.ClearUpdateMessage();
            }
        }

        #endregion

        #region Betöltés

        /// <summary>The PTELL data of the row chosen in the list are read before SelectedIndexChanged2 loads the row.</summary>
        protected void SelectedIndexChanged(object sender, EventArgs e)
        {
            PtellDataBAsic.SelectedIndexChangedBefore(SzukitoControlMaster.Grid.SelectedValue.ToString(), true);
        }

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

        /// <summary>The per-capita income box is labelled by the form's income calculation (JovSzamolas 0: per capita).</summary>
        private void ChangeEllformaBeallitasok(string ellformaid)
        {
            try
            {
                EllatasJogcim1.readEllformaBeallitasok();
                bool statSzamol = EllatasJogcim1.GetEllformaBeallitasok["JovSzamolas"].ToString().Equals(((int)GetEllatasParams.EJovesSzamolas.FogyEgys).ToString());
                EgyFoJovControlMegall.Label = statSzamol ? "Egy főre eső jövedelem:" : "Egy fogyasztási egységre jutó jöv.:";
                EgyFoJovControlMegall.ButtonShowEgyFoJov.Visible = statSzamol;
            }
            catch (Exception) { }
        }

        /// <summary>The lists of the page, loaded on the first request (as the municipal benefit page loads them).</summary>
        private void datasourceCharge(SqlConnection con, string ellforma)
        {
            string strPenznemID = ServerVariables.Store.getPenznem<string>(Page, null, MyMasterPage.getModulID().ToString());
            if (string.IsNullOrEmpty(strPenznemID))
            {
                int val = DBFuncs.getValueFromSqlCon<int>(con, "SELECT TOP 1 penznemid FROM penznem WHERE [default]=1", null, "penznemid", false);
                ServerVariables.Store.storePenznem(Page, null, MyMasterPage.getModulID().ToString(), val.ToString());
                strPenznemID = val.ToString();
            }
            TextBoxDBFelvPenznemID.Text = TextBoxDBMegszPenznemID.Text = strPenznemID;

            // The permitted forms come comma-led ("," + id ...), each as a parameter of the IN list.
            string[] ellformaIds = (ellforma ?? "").Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
            string ellFormaSql = ellformaIds.Length > 0
                ? string.Format(" AND EllFormaID IN ({0})", string.Join(",", ellformaIds.Select((id, i) => "@EllFormaID" + i)))
                : "";
            string sql = string.Format(@"SELECT F.EllFormaTeljesNev,F.EllFormaID FROM EllForma F
                    WHERE F.EllFormaID IN (SELECT EllFormaID FROM EllJogcim) AND (F.ModulID=@ModulID OR @ModulID=15) AND (DBTipus = 2 OR DBTipus=@DBTipus){0} ORDER BY F.EllFormaTeljesNev", ellFormaSql);
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, sql, new SqlParameter[] {
                new SqlParameter("@ModulID", MyMasterPage.getModulID()),
                new SqlParameter("@DBTipus", MyMasterPage.getDBTipus()) }
                .Concat(ellformaIds.Select((id, i) => idParameter(id, "@EllFormaID" + i)[0])).ToArray());
            Fuggvenyek.Control_Functions.fillControl(new ListControl[] { EllatasJogcim1.DropDownEllforma }, dt, null, false);

            dt = DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT PugyUtalasTipus,PugyUtalasTipusID FROM PugyUtalasTipus WHERE Aktiv=1 ORDER BY PugyUtalasTipus");
            LevonasControlBase.DropDownPugyUtalasTipusID.loadFromDataTable(dt, true);
            InputDropDownUtalasTipusID.loadFromDataTable(dt, true);

            dt = DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT Megnevezes,ID FROM SzeRokoniAg ORDER BY Megnevezes");
            InputDropDownRokoniAgID.loadFromDataTable(dt, true);

            dt = DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT DISTINCT T.MEGNEVEZES AS RokoniAg,T.ID as RokoniAgID FROM [SzeRokoniAg] T WHERE T.MEGNEVEZES NOT LIKE 'Egyedülálló'");
            Fuggvenyek.Control_Functions.fillControl(new ListControl[] { FelulvizsgFrameBase.EgyFoJovExtendedControlFelulvizsg.DropDownEgyFoRokoniAgID.GetControl,
                    FelulvizsgFrameBase.EgyFoJovExtendedControlFelulvizsg.DropDownSzamolRokoniAgID.GetControl, EgyFoJovControlMegall.DropDownRokoniAgID.GetControl }, dt);

            dt = DBFuncs.getValueFromSqlCon<DataTable>(con, @"SELECT LevonasJogcim,LevonasJogcimID FROM LevonasJogcim
                  WHERE Aktiv=1 AND (DBTipus = 2 OR DBTipus=dbo.getIntDBParam('DBTipus') ) ORDER BY LevonasJogcim");
            LevonasControlBase.DropDownLevonasJogcimID.loadFromDataTable(dt, true);
        }

        /// <summary>The caseworkers of the review frame, kept per module in the store.</summary>
        private void datasourceCharge(SqlConnection con)
        {
            string[,] ugyintAll = ServerVariables.Store.getUgyintezoAll(Page, "Dolgozo", WebIKSZ.getModulIDStat().ToString());
            if (ugyintAll == null)
            {
                ugyintAll = WinIKSZ_kodtar.Ugyintezo.GetAllAktivDolgozo(con);
                ServerVariables.Store.storeUgyintezoAll(Page, "Dolgozo", WebIKSZ.getModulIDStat().ToString(), ugyintAll);
            }
            FelulvizsgFrameBase.DatasourceCharge(con, ugyintAll);
        }

        /// <summary>
        /// The employment offices of the FHT form, read through the document template database
        /// (as the Tamogatas page reads them): those of the user's organisation, or all with
        /// locid "0".
        /// </summary>
        private void datasourceMainCharge(Page page, string locid = null)
        {
            string iratmintaConnection = kozszolgalati.pages.reg.Reg.getCurrentReg(page).getIratmintaConnection();
            using (SqlConnection con = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings[iratmintaConnection].ConnectionString))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();
                int noid = locid == null ? MyMasterPage.getSzervezetID() : int.Parse(locid);
                DataTable table = DBFuncs.getValueFromSqlCon<DataTable>(con,
                    "SELECT NEV+ ', címe: ' + ISNULL(CIM,''),ID FROM szoftverhaz0..EllFoglalkOsztaly WHERE 0=@ID OR JarasID=@ID ORDER BY 1",
                    new SqlParameter[] { new SqlParameter("@ID", noid) });
                InputDropDownSimpleFoglalkOsztalyID.loadFromDataTable(table, true);
            }
        }

        /// <summary>All the offices, or again those of the user's organisation.</summary>
        private void OnOsszesFoglalkOsztaly(object sender, EventArgs e)
        {
            datasourceMainCharge(this.Page, GraphicalCheckBoxOsszesFoglalkOsztaly.Checked ? "0" : null);
        }

        #endregion

        #region Események

        private void OnNapKalk(object sender, ImageClickEventArgs e)
        {
            Fuggvenyek.PageAndBrowserFunctions.popupNewPageNewWin(this.Page, "../kodtarak/NapKalk.aspx", 300, 350, '0', '0', '0', false);
        }

        private void OnFokaInfo(object sender, ImageClickEventArgs e)
        {
            MyFokaInfo.Popup();
        }

        /// <summary>The FOKA state of the client's open admission, as the Tamogatas page asks it.</summary>
        private void OnFokaAllapot(object sender, EventArgs e)
        {
            FokaTamogatas.UgyfelID = DBO.StrIntNull(TextBoxInPairsUgyfelID.TextId);
            FokaTamogatas.FelvetelID = MyMasterControl.getBackButton().Visible ? DBO.StrIntNull(MyMasterControl.getSelectedID()) : null;
            FokaTamogatas.KerelemID = DBO.StrIntNull(TextBoxInPairsKerelem.TextId);
            FokaTamogatas.Aktiv = FokaTamogatas.Visible;
            FokaTamogatas.OnFokaAllapot();
        }

        /// <summary>The edit command of a row opens its financial summary; the row does not enter edit mode.</summary>
        protected void GridViewData_RowEditing(object sender, GridViewEditEventArgs e)
        {
            e.Cancel = true;
            SzukitoControlMaster.Grid.SelectedIndex = e.NewEditIndex;
            string FelvetelID = Extensions.SelectedRowCellsByName(SzukitoControlMaster.Grid, "FelvetelID");
            int id;
            if (FelvetelID.Length > 0 && int.TryParse(FelvetelID, out id))
            {
                PenzugyShortDatasControl.SetInit(FelvetelID);
                PenzugyShortDatasControl.OpenPopup();
            }
        }

        /// <summary>A search after a spoiled-only listing reloads the page without that filter.</summary>
        private void ButtonFind_Click(object sender, ImageClickEventArgs e)
        {
            if (Rontott && !GraphicalCheckBoxCsakRontott.Checked)
            {
                Rontott = false;
                Response.Redirect(Request.RawUrl);
            }
        }

        /// <summary>The page's extra condition goes with the cleared search.</summary>
        private void onSzukitoClearPlus(object sender, ImageClickEventArgs e)
        {
            MyMasterControl.setWhere_plus(null);
        }

        /// <summary>Marking an admission spoiled is warned about before saving: it cannot be undone and its unpaid items go.</summary>
        private void GraphicalCheckBoxRontott_CheckedChanged(object sender, EventArgs e)
        {
            MyMasterControl.LabelUpdateMessage = GraphicalCheckBoxRontott.Checked ? "<br><font size='3' color='red'><b>Figyelem!</b></font><br>A <b>\"Rontott\"</b> állapot visszavonására nincs lehetőség!<br><b>A támogatás ki nem fizetett pénzügyi adatai törlődnek</b>!" : "";
        }

        private void GraphicalCheckCsakBoxRontott_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxCsakRontott.Checked)
            {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Rontott", "1");
            }
            else
            {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Rontott", "0");
            }
            SzukitoControlMaster.Find_Click();
        }

        private void KikuldDatuma_GetTextBoxDB_TextChanged(object sender, EventArgs e)
        {
            checkKikuldAtvetel(InputDateKikuldDatuma, InputDateAtvetelDatuma, MyMasterPage.getMessageControl());
        }

        private void AtvetelDatuma_GetTextBoxDB_TextChanged(object sender, EventArgs e)
        {
            checkKikuldAtvetel(InputDateKikuldDatuma, InputDateAtvetelDatuma, MyMasterPage.getMessageControl());
        }

        private void Kikuld2Datuma_GetTextBoxDB_TextChanged(object sender, EventArgs e)
        {
            checkKikuldAtvetel(InputDateKikuld2Datuma, InputDateAtvetel2Datuma, MyMasterPage.getMessageControl());
        }

        private void Atvetel2Datuma_GetTextBoxDB_TextChanged(object sender, EventArgs e)
        {
            checkKikuldAtvetel(InputDateKikuld2Datuma, InputDateAtvetel2Datuma, MyMasterPage.getMessageControl());
        }

        /// <summary>The granting decision is mailed on its date: the first dispatch follows the admission date, as the application's follows its decision.</summary>
        private void FelvetelDatuma_GetTextBoxDB_TextChanged(object sender, EventArgs e)
        {
            InputDateKikuldDatuma.Text = InputDateFelvetelDatuma.Text;
        }

        /// <summary>The terminating decision is mailed on its date: the second dispatch follows it.</summary>
        private void InputDateMegsz_GetTextBoxDB_TextChanged(object sender, EventArgs e)
        {
            InputDateKikuld2Datuma.Text = InputDateMegsz_HatKelte.Text;
        }

        /// <summary>The calculated amount of the form (JovSzamolas "Szamolt") is worked out in the calculator, on the admission's date.</summary>
        private void ButtonShowOsszeg_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                    conn.Open();
                if (new GetEllatasParams(EllatasJogcim1.getEllFormaID()).GetJovSzamolas == (int)GetEllatasParams.EJovesSzamolas.Szamolt)
                {
                    SzamolFhtControlUpdate.initPage(conn, TextBoxInPairsKerelem.TextId.Length > 0 ? TextBoxInPairsKerelem.TextId : null, MyMasterControl.getSelectedID(),
                        TextBoxInPairsUgyfelID.TextId, EllatasJogcim1.getEllFormaID(), TextBoxInPairsUgyfelID.Text, InputDateFelvetelDatuma.Text, true);
                }
            }
        }

        /// <summary>The income at termination is worked out for the month of the payment's end, which must be given.</summary>
        private void ButtonMegszEgyFoJovClick(object sender, ImageClickEventArgs e)
        {
            if (InputDateMegszunesDatuma.Text.Length < 7)
            {
                MyMasterPage.setLBLMessage("A lejárat dátuma kötelező!");
                return;
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();
                EgyFoJovExtendedControlMegsz.initPage(con,
                    TextBoxInPairsKerelem.TextId.Length > 0 ? TextBoxInPairsKerelem.TextId : null,
                    MyMasterControl.getSelectedID(),
                    TextBoxInPairsUgyfelID.TextId,
                    EllatasJogcim1.getEllFormaID(),
                    TextBoxInPairsUgyfelID.Text,
                    InputDateMegszunesDatuma.Text.Substring(0, 7) + ".01",
                    true);
            }
        }

        /// <summary>
        /// The representative's other represented persons are offered (their ID first in the text,
        /// as IsCheckedKepviselt reads it), to give them the same support.
        /// </summary>
        private void Tamogatasok_Click(object sender, ImageClickEventArgs e)
        {
            int kepviseloID;
            if (!int.TryParse(TextBoxInPairsKepviseloID.TextId, out kepviseloID))
            {
                MyMasterPage.setLBLMessage("Nincs megadva a képviselő!", false);
                return;
            }
            DataTable dt = DBFuncs.getValueFromSql<DataTable>(
                @"SELECT CAST(UgyfelID AS VARCHAR(20)) + ' ' + UgyfelNev AS Nev, UgyfelID FROM SzeUgyfel
                  WHERE KepviseloID=@KepviseloID AND UgyfelID<>@UgyfelID AND Aktiv=1 ORDER BY UgyfelNev",
                new SqlParameter[] { new SqlParameter("@KepviseloID", kepviseloID), idParameter(TextBoxInPairsUgyfelID.TextId, "@UgyfelID")[0] },
                null, null);
            if (dt == null || dt.Rows.Count == 0)
            {
                MyMasterPage.setLBLMessage("A képviselőnek nincs más képviseltje!", false);
                return;
            }
            KepviseltekChk.DataSourceID = null;
            KepviseltekChk.DataSource = dt;
            KepviseltekChk.DataTextField = "Nev";
            KepviseltekChk.DataValueField = "UgyfelID";
            KepviseltekChk.DataBind();
            ModalPopupExtenderKepviseltek.Show();
        }

        #endregion
    }
}
