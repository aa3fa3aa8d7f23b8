using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    /// <summary>
    /// The save chain of the municipal benefit page (myPost, update) on EllFelvetel, saving as
    /// the benefit page saves, and the helpers that match the same members of the benefit page.
    /// </summary>
    public partial class Tamogatasok_onk : System.Web.UI.Page
    {
        /// <summary>
        /// Saves a new admission: the checks of BeforePost (skipped once the user confirmed the
        /// question of PopupPost), the EllFelvetel row from the data panels, the household
        /// calculation rows bound to it, the sub-tables, the follow-ups and the PTELL row.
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

                    DataBase_Func.InsertDBPlus(con, this.Page, "EllFelvetel", null, true, new Panel[] { PanelAdatok, PanelReszletesAdatMegjelenito });
                    string newId = MyMasterControl.getPostedNewID();

                    string szamol = SaveLFTEsFHTSzamolAblak(eloirasHonap(), TextBoxInPairsKerelem.TextId, newId);
                    if (szamol.Length > 0)
                    {
                        DBFuncs.execSqlcon(con, szamol, null, CommandType.Text, MyMasterPage.TextAdmin);
                    }
                    newId = MyMasterControl.setPostData(con, true);
                    AfterPost(con, null, true);
                    modifyPtl(newId);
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
        /// Saves the selected admission with its household calculation rows, sub-tables,
        /// follow-ups and PTELL row. A spoiled admission loses its unpaid financial items.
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

                    string szamol = SaveLFTEsFHTSzamolAblak(eloirasHonap(), TextBoxInPairsKerelem.TextId, FelvetelID);
                    DataBase_Func.UpdateDBPluss(con, int.Parse(FelvetelID), "EllFelvetel", "FelvetelID",
                        new string[] { szamol }, true, MyMasterPage.TextAdmin, new Panel[] { PanelAdatok, PanelReszletesAdatMegjelenito });
                    MyMasterControl.setEditData(con, true);
                    AfterPost(con, FelvetelID, false);
                    modifyPtl(null);
                    Tamogatasok.clearPtl(con, true, FelvetelID, this.Page);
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

        /// <summary>The month the household calculation belongs to (yyyyMM): that of the payment's start, or the current one.</summary>
        private int eloirasHonap()
        {
            DateTime datum;
            if (!DateTime.TryParse(InputDateFolyositasDatum.GetTextBoxDB.Text, out datum))
            {
                datum = DateTime.Today;
            }
            return datum.Year * 100 + datum.Month;
        }

        /// <summary>The extra fields' step runs after the page's; its failure is shown and does not undo the save.</summary>
        private void runAddonsEvent(AddonsEvents addonsEvent)
        {
            try
            {
                addonsEvent();
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex, "A kiegészítő adatok mentése nem sikerült!");
            }
        }

        /// <summary>
        /// A regular child protection allowance (1101, 1201) may not start within another
        /// non-spoiled admission of the same form of the client: true when the payment's start
        /// falls into one (the selected admission itself not counted).
        /// </summary>
        private bool datumTestError()
        {
            DateTime kezdet;
            if (TextBoxInPairsUgyfelID.TextId.Length == 0 || !DateTime.TryParse(InputDateFolyositasDatum.GetTextBoxDB.Text, out kezdet))
            {
                return false;
            }
            string sql = @"SELECT COUNT(1) FROM EllFelvetel WHERE UgyfelID=@UgyfelID AND EllFormaID=@EllFormaID AND Rontott=0
                AND FolyositasDatum<=@Kezdet AND (MegszunesDatuma IS NULL OR MegszunesDatuma>=@Kezdet)
                AND (@FelvetelID IS NULL OR FelvetelID<>@FelvetelID)";
            SqlParameter[] pars = new SqlParameter[] {
                Tamogatasok.idParameter(TextBoxInPairsUgyfelID.TextId, "@UgyfelID")[0],
                Tamogatasok.idParameter(EllatasJogcim1.getEllFormaID(), "@EllFormaID")[0],
                new SqlParameter("@Kezdet", kezdet),
                Tamogatasok.idParameter(MyMasterControl.getSelectedID(), "@FelvetelID")[0]
            };
            return DBFuncs.getValueFromSql<int>(sql, pars) > 0;
        }

        /// <summary>The financial grid lists the unpaid items only.</summary>
        private void setNarrowCondition()
        {
            DataTable dt = TempControlPenzugy.getDataTable();
            if (dt != null)
            {
                dt.ExtendedProperties["CONDITION"] = "Fizetve='N' AND";
            }
            TempControlPenzugy.setDataTable(dt);
        }

        /// <summary>
        /// Opens a calculator window (SzamolFHT or SzamolLFT of the code tables), handing it the
        /// client, the form and the admission under popupName in the session, as the benefit
        /// page does.
        /// </summary>
        public void callPupup(object sender, string popupName)
        {
            Hashtable popupParams = new Hashtable();
            popupParams.Add("BEADASDATUM", TextBoxDBEloirasDatum.Text + ".01");
            if (TextBoxInPairsUgyfelID.Text.Length == 0)
            {
                popupParams.Add("ELLATOTT", "-1");
                popupParams.Add("ELLATOTT_NAME", "");
            }
            else
            {
                popupParams.Add("ELLATOTT", TextBoxInPairsUgyfelID.TextId);
                popupParams.Add("ELLATOTT_NAME", TextBoxInPairsUgyfelID.Text);
            }
            popupParams.Add("ELLATAS", EllatasJogcim1.getEllFormaID());
            popupParams.Add("FELVETELID", (MyMasterControl.getSelectedID() ?? ""));
            popupParams.Add("KERELEMBOL", "1");
            popupParams.Add("KERELEMID", TextBoxInPairsKerelem.TextId);
            Fuggvenyek.SessionFunctions.setStaticSessionByID(this.Page, popupName, popupParams);
            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/kodtarak/" + popupName + ".aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            BrowseControlPenzOsszeg.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), WinIKSZ.Img_CALC, false);
        }
    }
}
