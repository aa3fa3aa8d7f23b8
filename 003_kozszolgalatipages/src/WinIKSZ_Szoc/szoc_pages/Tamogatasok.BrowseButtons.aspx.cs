/*
 * Event handlers for the support (Tamogatasok) page. Browse buttons open modal picker or
 * calculator pages and, on the next postback, write the chosen ID back into input pairs, usually
 * popping it from session. Person pickers look up the kinship branch of the chosen person within
 * the client's family. Printing saves the record before opening the document template browser.
 * setEnabledAndImageData switches field availability from the request and admission rows in the
 * database. Most browse handlers work in two phases: a click in browse mode opens the popup, and
 * the following postback reads the result; the phase lives in each browse control and in session
 * keys.
 */
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class Tamogatasok : System.Web.UI.Page
    {

        /// <summary>
        /// Cancels a prescription edit. Only in new mode is the temporary table handed to
        /// repairDataTable, with the month text plus ".01" as the first day of that month.
        /// </summary>
        protected void onCancelEloiras(object sender, EventArgs e)
        {
            // A null isNewMode counts as not new, so nothing is repaired.
            if (TempControlEloiras.isNewMode ?? false)
            {
                SzamolFhtControlUpdate.repairDataTable(TempControlEloiras.getDataTable(), TextBoxDBEloirasDatum.Text + ".01", EgyFoJovControl.ControlType.Megall);
            }
        }

        /// <summary>
        /// Reloads the review rows from the temporary table into KozgyogyControlMain, but only when
        /// isKozGyogy() holds; otherwise the click does nothing.
        /// </summary>
        private void onPostFelulVizsg(object sender, ImageClickEventArgs e)
        {

            if (this.isKozGyogy())
            {
                KozgyogyControlMain.refreshFelulV(this.TempControlEllFelulvizsgalat.getDataTable());
            }

        }

        protected void onkentesMunkaMent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the record before printing so the template browser gets a stored record ID. It
        /// then opens the template browser and resets which extra controls on the master control
        /// are visible.
        /// </summary>
        protected void onPrintIratminta(object sender, ImageClickEventArgs e)
        {
            string kerelemID = null;
            string ellatasID = EllatasJogcim1.getEllFormaID();
            string postedNewID = null;
            string rontottfelvetelID = TextBoxInPairsKerelem.TextId;
            // In module 14 the client ID is passed as the request ID. In every other module the
            // representative ID is used.
            if (MyMasterPage.getModulID() == 14)
            {
                kerelemID = TextBoxInPairsUgyfelID.TextId;
            }
            else
            {
                kerelemID = TextBoxInPairsKepviseloID.TextId;
            }

            // A blank ID becomes "0", so int.Parse below gets a number instead of empty text.
            if (string.IsNullOrWhiteSpace(kerelemID))
            {
                kerelemID = 0.ToString();
            }

            // A visible post button means the record is new. myPost saves it, and the new ID comes
            // back from the master control. If no ID comes back, the save did not produce a record
            // and printing stops here.
            if (MyMasterControl.getPostButton().Visible)
            {
                onPostBefore(sender, e);
                MyMasterControl.setIsDontCloseRunning(true);
                this.myPost(false, true);

                postedNewID = MyMasterControl.getPostedNewID();
                if (string.IsNullOrEmpty(postedNewID))
                {
                    return;
                }
            }
            else
            {
                // In edit mode the selected row ID is used and update saves the pending edits
                // first. onPostBefore runs before the save in both branches.
                if (MyMasterControl.getEditButton().Visible)
                {
                    postedNewID = MyMasterControl.getSelectedID();
                    onPostBefore(sender, e);
                    this.update(false, true);
                }
            }

            // An empty spoiled-admission ID is passed as 0. The other IDs go through int.Parse,
            // which throws on text that is not a whole number.
            iratminta.IratmintaBrowser.callIratmintaBrowser(this.Page, int.Parse(kerelemID), int.Parse(ellatasID), int.Parse(postedNewID), rontottfelvetelID.Equals(string.Empty) ? 0 : int.Parse(rontottfelvetelID));
            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl masterControlTamogatas = MyMasterControl;
            // Each extra control pair holds the input at index 0 and a label at index 1. A pair
            // whose label starts with "Ptell" gets its visibility from PtellVisible, and the label
            // follows the input. All other pairs are hidden.
            foreach (kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.plusControl plus in masterControlTamogatas.getPlusControls())
            {
                if (plus.mycontrols[1] is Label && (plus.mycontrols[1] as Label).Text.StartsWith("Ptell"))
                {
                    // A new connection is opened for each matching pair and disposed when its
                    // using block ends.
                    using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                    {
                        plus.mycontrols[0].Visible = PtellVisible(conn);
                        plus.mycontrols[1].Visible = plus.mycontrols[0].Visible;
                    }
                }
                else
                {
                    foreach (var control in plus.mycontrols)
                    {
                        control.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// A selection change refreshes the deduction label and the visibility of the transfer
        /// details, in that order.
        /// </summary>
        private void GetControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetLabelIfIsLevonas();
            SetUtalasiAdatokVisible();
        }

        /// <summary>
        /// After a nursed person is picked, finds that person's kinship branch in the client's
        /// family. Matching rows have UgyfelID equal to the nursed person and a CsaladID found
        /// among the client's family rows; ISNULL replaces a null family ID in that list with a
        /// fixed number.
        /// </summary>
        private void BrowseButtonApoltClick(object sender, ImageClickEventArgs e)
        {
            int apoltID;
            int ugyfelID;
            // Returns without a query if either ID is empty or not an integer. Both values reach
            // the SQL text only as parsed ints.
            if ((string.IsNullOrEmpty(this.InputPairsButtonApolt_ID.TextId)) || (string.IsNullOrEmpty(this.TextBoxInPairsUgyfelID.TextId))
                || !int.TryParse(this.InputPairsButtonApolt_ID.TextId, out apoltID) || !int.TryParse(this.TextBoxInPairsUgyfelID.TextId, out ugyfelID))
            {
                return;
            }

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // The connection is freshly created, so this opens it before the query runs.
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }

                string selectStr = string.Format(@"SELECT RokoniAgID FROM SzeCsaladTag WHERE UgyfelID={0} AND CsaladID IN (SELECT ISNULL(CsaladID,-300) FROM SzeCsaladTag WHERE UgyfelID={1})", apoltID, ugyfelID);

                DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, selectStr, null, null, null, MyMasterPage.TextAdmin);
                // Only the first row is read. A missing row or an empty RokoniAgID leaves the
                // dropdown as it was.
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["RokoniAgID"].ToString().Length > 0)
                    {
                        InputDropDownRokoniAgID.Value = dt.Rows[0]["RokoniAgID"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup as the nursed-person handler, for caregiver 1; the result goes into
        /// InputDropDownRokoniAg1ID.
        /// </summary>
        private void BrowseButtonGondoz1Click(object sender, ImageClickEventArgs e)
        {
            int gondozID;
            int ugyfelID;
            if ((string.IsNullOrEmpty(this.InputPairsButtonGondoz1_ID.TextId)) || (string.IsNullOrEmpty(this.TextBoxInPairsUgyfelID.TextId))
                || !int.TryParse(this.InputPairsButtonGondoz1_ID.TextId, out gondozID) || !int.TryParse(this.TextBoxInPairsUgyfelID.TextId, out ugyfelID))
            {
                return;
            }

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }

                string selectStr = string.Format(@"SELECT RokoniAgID FROM SzeCsaladTag WHERE UgyfelID={0} AND CsaladID IN (SELECT ISNULL(CsaladID,-300) FROM SzeCsaladTag WHERE UgyfelID={1})", gondozID, ugyfelID);

                DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, selectStr, null, null, null, MyMasterPage.TextAdmin);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["RokoniAgID"].ToString().Length > 0)
                    {
                        InputDropDownRokoniAg1ID.Value = dt.Rows[0]["RokoniAgID"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup for caregiver 2; the result goes into InputDropDownRokoniAg2ID.
        /// </summary>
        private void BrowseButtonGondoz2Click(object sender, ImageClickEventArgs e)
        {
            int gondozID;
            int ugyfelID;
            if ((string.IsNullOrEmpty(this.InputPairsButtonGondoz2_ID.TextId)) || (string.IsNullOrEmpty(this.TextBoxInPairsUgyfelID.TextId))
                || !int.TryParse(this.InputPairsButtonGondoz2_ID.TextId, out gondozID) || !int.TryParse(this.TextBoxInPairsUgyfelID.TextId, out ugyfelID))
            {
                return;
            }

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }

                string selectStr = string.Format(@"SELECT RokoniAgID FROM SzeCsaladTag WHERE UgyfelID={0} AND CsaladID IN (SELECT ISNULL(CsaladID,-300) FROM SzeCsaladTag WHERE UgyfelID={1})", gondozID, ugyfelID);

                DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, selectStr, null, null, null, MyMasterPage.TextAdmin);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["RokoniAgID"].ToString().Length > 0)
                    {
                        InputDropDownRokoniAg2ID.Value = dt.Rows[0]["RokoniAgID"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Same lookup for caregiver 3; the result goes into InputDropDownRokoniAg3ID.
        /// </summary>
        private void BrowseButtonGondoz3Click(object sender, ImageClickEventArgs e)
        {
            int gondozID;
            int ugyfelID;
            if ((string.IsNullOrEmpty(this.InputPairsButtonGondoz3_ID.TextId)) || (string.IsNullOrEmpty(this.TextBoxInPairsUgyfelID.TextId))
                || !int.TryParse(this.InputPairsButtonGondoz3_ID.TextId, out gondozID) || !int.TryParse(this.TextBoxInPairsUgyfelID.TextId, out ugyfelID))
            {
                return;
            }

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open))
                {
                    conn.Open();
                }

                string selectStr = string.Format(@"SELECT RokoniAgID FROM SzeCsaladTag WHERE UgyfelID={0} AND CsaladID IN (SELECT ISNULL(CsaladID,-300) FROM SzeCsaladTag WHERE UgyfelID={1})", gondozID, ugyfelID);

                DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, selectStr, null, null, null, MyMasterPage.TextAdmin);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["RokoniAgID"].ToString().Length > 0)
                    {
                        InputDropDownRokoniAg3ID.Value = dt.Rows[0]["RokoniAgID"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the client picker with the PARS_TIPUSID=L parameter and fills
        /// TextBoxInPairsKepviseltID. browseWindow handles both the open and the return phase.
        /// </summary>
        protected void BTNKepviseltBrowse_Click(object sender, EventArgs e)
        {
            BrowseControlKepviseltIDBrowse.browseWindow((Page)this, sender, "../../../../pages/Common/common_pages/UgyfelSzoc.aspx?PARS_TIPUSID=L&MODAL=1", PanelAdatok, "SzeUgyfel", TextBoxInPairsKepviseltID, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
        }

        /// <summary>
        /// Same client picker without the type parameter; the result goes into the repayer field.
        /// </summary>
        protected void BTNVisszafizetoBrowse_Click(object sender, EventArgs e)
        {
            BrowseControlVisszafizetoIDBrowse.browseWindow((Page)this, sender, "../../../../pages/Common/common_pages/UgyfelSzoc.aspx?MODAL=1", PanelAdatok, "SzeUgyfel", TextBoxInPairsVisszafizetoID, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
        }

        /// <summary>
        /// Two-phase client search run by hand. In browse mode the popup opens and the control
        /// leaves browse mode, so the next click is treated as the return.
        /// </summary>
        private void KepviseloKeres_Click(object sender, ImageClickEventArgs e)
        {
            if (BrowseControlKepviseloKeres.isBrowseMode(sender, null))
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/Common/common_pages/UgyfelSzoc.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
                BrowseControlKepviseloKeres.setBrowseMode(sender, PanelTamogatasok, MyMasterControl.getPanelBTN(), false);
            }
            else //ha visszatoltes van
            {
                BrowseControlKepviseloKeres.setBrowseMode(sender, PanelTamogatasok, MyMasterControl.getPanelBTN(), true);
                // The return phase restores browse mode and then checks the session slot named
                // after the SzeUgyfel row key. popSelectedID reads the value and removes it. If
                // the slot is empty, for example because the popup closed without a choice, the
                // field is reset.
                if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true)))
                {
                    string selectedID = Fuggvenyek.SessionFunctions.popSelectedID(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true));

                    //hozzarendeles input
                    TextBoxInPairsKepviseloKeres.loadData(selectedID);
                }
                else
                {
                    TextBoxInPairsKepviseloKeres.resetData();
                }
            }
        }

        /// <summary>
        /// Same two-phase search as the representative search, filling TextBoxInPairsUgyfelKeres.
        /// </summary>
        private void UgyfelKeres_Click(object sender, ImageClickEventArgs e)
        {
            if (BrowseControlUgyfelKeres.isBrowseMode(sender, null))
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/Common/common_pages/UgyfelSzoc.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
                BrowseControlUgyfelKeres.setBrowseMode(sender, PanelTamogatasok, MyMasterControl.getPanelBTN(), false);
            }
            else //ha visszatoltes van
            {
                BrowseControlUgyfelKeres.setBrowseMode(sender, PanelTamogatasok, MyMasterControl.getPanelBTN(), true);
                if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true)))
                {
                    string selectedID = Fuggvenyek.SessionFunctions.popSelectedID(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true));

                    //hozzarendeles input
                    TextBoxInPairsUgyfelKeres.loadData(selectedID);
                }
                else
                {
                    TextBoxInPairsUgyfelKeres.resetData();
                }
            }
        }

        /// <summary>
        /// Request picker. The phase is captured before browseWindow runs, because browseWindow
        /// changes it. isTol true means this click opens the popup.
        /// </summary>
        protected void BTNKerelemBrowse_Click(object sender, EventArgs e)
        {
            bool isTol = true;
            if (!BrowseControlKerelemBrowse.isBrowseMode(sender, null))
            {
                isTol = false;
            }
            // Before opening, a session parameter flag for Kerelem and a narrowing on T.KerelemID
            // are set, so the picker opens with this context. modosithatoak, set by
            // setEnabledAndImageData, is passed as the editable flag.
            Fuggvenyek.SessionFunctions.setStaticSessionByID<string>(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.SESSION_PARAMETER_VALUE + "Kerelem", "1");
            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(Page, TextBoxInPairsKerelem, "T.KerelemID", "");
           
            BrowseControlKerelemBrowse.browseWindow((Page)this, sender, "../../../../pages/WinIKSZ_Szoc/szoc_pages/Kerelem.aspx?MODAL=1", PanelAdatok, "EllKerelem", TextBoxInPairsKerelem, null, null, MyMasterControl.getPanelBTN(), false, modosithatoak, 1000, 670);
            if (!isTol)
            {
                // In the return phase, a chosen request is loaded and the form is switched to the
                // locked state with setEnabledAndImageData(false). An empty choice clears only the
                // submission date.
                if (TextBoxInPairsKerelem.Text.Length > 0)
                {
                    kerelemBetolt(TextBoxInPairsKerelem.TextId);
                    setEnabledAndImageData(false);
                }
                else
                {
                    TextBoxInPairsKerelemBeadasDatuma.resetData();
                }
            }
        }

        /// <summary>
        /// When a client is chosen for the admission, the client is loaded on a new connection and
        /// the legal-person field is cleared. The two fields then swap validation groups, so only
        /// the client is checked under InsAlapData, and editing is enabled.
        /// </summary>
        private void BrowseButtonFelvUgyfelClick(object sender, ImageClickEventArgs e)
        {
            if (InputPairsButtonPFelvUgyfelID.Text.Length > 0)
            {
                using (SqlConnection ConnS = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!ConnS.State.Equals(System.Data.ConnectionState.Open))
                    {
                        ConnS.Open();
                    }

                    LoadfelvUgyfel(ConnS, InputPairsButtonPFelvUgyfelID.TextId, false);
                }

                InputPairsButtonPFelvJogiSzemelyID.GetPairs.resetData();
                InputPairsButtonPFelvUgyfelID.ValidationGroup = "InsAlapData";
                InputPairsButtonPFelvJogiSzemelyID.ValidationGroup = "InsAlapData2";
                setEnabledAndImageData(true);
            }
        }

        /// <summary>
        /// Mirror of the client handler: a chosen legal person clears the client and takes the
        /// InsAlapData validation group.
        /// </summary>
        private void BrowseButtonFelvjogiSzClick(object sender, ImageClickEventArgs e)
        {
            if (InputPairsButtonPFelvJogiSzemelyID.Text.Length > 0)
            {
                InputPairsButtonPFelvUgyfelID.GetPairs.resetData();
                InputPairsButtonPFelvUgyfelID.ValidationGroup = "InsAlapData2";
                InputPairsButtonPFelvJogiSzemelyID.ValidationGroup = "InsAlapData";
                setEnabledAndImageData(true);
            }
        }

        /// <summary>
        /// Representative picker. On return with a value, the legal representative is cleared and
        /// editing is enabled, so only one of the two is kept.
        /// </summary>
        protected void BTNKepviseloIDBrowse_Click(object sender, EventArgs e)
        {
            bool isTol = true;
            if (!BrowseControlKepviseloIDBrowse.isBrowseMode(sender, null))
            {
                isTol = false;
            }
            BrowseControlKepviseloIDBrowse.browseWindow((Page)this, sender, "../../../../pages/Common/common_pages/UgyfelSzoc.aspx?MODAL=1", PanelAdatok, "SzeUgyfel", TextBoxInPairsKepviseloID, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (!isTol)
            {
                if (TextBoxInPairsKepviseloID.Text.Length > 0)
                {
                    TextBoxInPairsJogiKepviseloID.resetData();
                    setEnabledAndImageData(true);
                }
            }

            // The validator groups switch on every click, in both phases. From then on only the
            // personal representative is required under InsAlapData.
            RequiredFieldValidatorKepviseloID.ValidationGroup = "InsAlapData";
            RequiredFieldValidatorJogiKepviseloID.ValidationGroup = "ValidNone";
        }

        /// <summary>
        /// Mirror of the representative picker for a legal-person representative. A chosen value
        /// clears the personal representative, and the required check moves to the legal one.
        /// </summary>
        protected void BTNJogiKepviseloIDBrowse_Click(object sender, EventArgs e)
        {
            bool isTol = true;
            if (!BrowseControlJogiKepviseloIDBrowse.isBrowseMode(sender, null))
            {
                isTol = false;
            }
            BrowseControlJogiKepviseloIDBrowse.browseWindow((Page)this, sender, "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?MODAL=1", PanelAdatok, "JogiSzemely", TextBoxInPairsJogiKepviseloID, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (!isTol)
            {
                if (TextBoxInPairsJogiKepviseloID.Text.Length > 0)
                {
                    TextBoxInPairsKepviseloID.resetData();
                }
            }

            RequiredFieldValidatorKepviseloID.ValidationGroup = "ValidNone";
            RequiredFieldValidatorJogiKepviseloID.ValidationGroup = "InsAlapData";
        }

        /// <summary>
        /// Amount calculator. In browse mode it opens the LFT or the FHT popup. The choice depends
        /// on GetJovSzamolas for the current service form and on whether that form is in
        /// EllFormaIDWithLft. In the return phase it reads the result into the amount box.
        /// </summary>
        protected void BTNPenzOsszegBrowse_Click(object sender, EventArgs e)
        {
            if (BrowseControlPenzOsszeg.isBrowseMode(sender, WinIKSZ.Img_CALC))
            {
                if (new GetEllatasParams(EllatasJogcim1.getEllFormaID()).GetJovSzamolas == 1)
                {
                    if (Kerelem.EllFormaIDWithLft.Contains(EllatasJogcim1.getEllFormaID()))
                    {
                        callPupup(sender, "SzamolLFT");
                    }
                    else
                    {
                        // The FHT popup gets the client ID through this session key, in addition
                        // to the parameters callPupup stores.
                        Session["SzamolUgyfelID"] = TextBoxInPairsUgyfelID.TextId;
                        callPupup(sender, "SzamolFHT");
                    }
                }
                else
                {
                    // Forms without calculation (GetJovSzamolas not 1) get a message and no popup;
                    // the browse mode stays unchanged.
                    MessageControlSzamol.myInitPage(false, "Ehhez a felülethez nem tartozik számoló ablak!", "400");
                }
            }
            else
            {
                // Return phase: browse mode is restored first so the next click opens the popup
                // again.
                BrowseControlPenzOsszeg.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), WinIKSZ.Img_CALC, true);
                string resultSessionForm = "";
                // resultSessionForm is filled only when GetJovSzamolas is 1. Otherwise it stays
                // empty, and the session lookup below runs with the empty key.
                if (new GetEllatasParams(EllatasJogcim1.getEllFormaID()).GetJovSzamolas == 1)
                {
                    if (Kerelem.EllFormaIDWithLft.Contains(EllatasJogcim1.getEllFormaID()))
                    {
                        resultSessionForm = "SzamolLFT_VALUE";
                        // Removes the parameter table that callPupup stored under the popup name.
                        Session["SzamolLFT"] = null;
                    }
                    else
                    {
                        resultSessionForm = "SzamolFHT_VALUE";
                        Session["SzamolFHT"] = null;
                    }
                }

                // Reads the popup result from the session slot for the _VALUE key and removes it.
                // If there is no result, the amount is set to "0".
                if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat(resultSessionForm, true)))
                {
                    string selectedID = Fuggvenyek.SessionFunctions.popSelectedID(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat(resultSessionForm, true));
                    SzamolFhtControlUpdate.GetTextBoxDB.Text = selectedID;
                }
                else
                {
                    SzamolFhtControlUpdate.GetTextBoxDB.Text = "0";
                }
            }
            // This check runs after both branches, so for IDS_GYOD_P it overwrites any calculated
            // or opened-phase value with the fixed amount.
            if (EllatasJogcim1.getEllFormaID() == EllformaConst.IDS_GYOD_P)
            {
                SzamolFhtControlUpdate.GetTextBoxDB.Text = "200000";
            }
        }

        /// <summary>
        /// Passes parameters to a calculator popup through session. The table is stored under
        /// popupName, and the same name forms the page URL. For example, "SzamolFHT" opens
        /// SzamolFHT.aspx and stores its parameters under "SzamolFHT".
        /// </summary>
        public void callPupup(object sender, string popupName)
        {
            Hashtable popupParams = new Hashtable();
            // The month text gets ".01" so the popup receives the first day of that month as the
            // submission date.
            popupParams.Add("BEADASDATUM", TextBoxDBEloirasDatum.Text + ".01");
            // With no client text, ELLATOTT is "-1" with an empty name; otherwise the client ID
            // and display text are passed.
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
            // An unselected record is passed as an empty string, not null.
            popupParams.Add("FELVETELID", (MyMasterControl.getSelectedID() ?? ""));
            popupParams.Add("KERELEMBOL", "1");
            popupParams.Add("KERELEMID", TextBoxInPairsKerelem.TextId);
            Fuggvenyek.SessionFunctions.setStaticSessionByID(this.Page, popupName, popupParams);
            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/kodtarak/" + popupName + ".aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            // Leaving browse mode here makes the next click on the amount button run the return
            // phase.
            BrowseControlPenzOsszeg.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), WinIKSZ.Img_CALC, false);
        }

        /// <summary>
        /// Fills the suspension-reason dropdown with active reasons, sorted by name, for the
        /// current service form.
        /// </summary>
        private void fillSzunetOka(SqlConnection conn)
        {
            string selectFillErvedelmi = 0.ToString();
            int ellFormaID;
            // A service form ID that is not numeric stays 0.
            if (int.TryParse(EllatasJogcim1.getEllFormaID(), out ellFormaID))
            {
                selectFillErvedelmi = ellFormaID.ToString();
            }

            // With form 5, the query keeps rows whose EllFormaID is 5 or null. With 0, the clause
            // {0}=0 is true, so every active reason is listed.
            Fuggvenyek.Control_Functions.fillControl(conn, DropDownListSzunetOkaID,
                string.Format(@"
					select SzunetOkaID, SzunetOka from EllSzunetOka 
					WHERE (aktiv=1) and (isnull(EllFormaID,{0}) = {0} or {0}=0)
					order by 2
					", selectFillErvedelmi),
				"SzunetOkaID", string.Empty, true);
        }

        /// <summary>
        /// Sets the CONDITION extended property of the finance temporary table to an unpaid filter.
        /// The value ends with AND, so it is a fragment and not a complete condition.
        /// </summary>
        private void setNarrowCondition()
        {
            DataTable dt = TempControlPenzugy.getDataTable();
            if (dt != null)
            {
                dt.ExtendedProperties["CONDITION"] = "Fizetve='N' AND";
            }
            // The table is written back even when it was null.
            TempControlPenzugy.setDataTable(dt);
        }

        /// <summary>
        /// Sets which fields can be edited. First vis applies to a base set of controls, and
        /// modosithatoak is stored for the request picker. Then the request and admission rows are
        /// checked in the database and some controls are tightened or opened. With vis=false the
        /// service dropdown and the request picker are hidden or disabled, while the dates listed
        /// below stay enabled.
        /// </summary>
        private void setEnabledAndImageData(bool vis = false)
        {
            this.SetKotelezoEgyszerinel();
            this.modosithatoak = vis;
            this.EllatasJogcim1.getEllatasDropDown().Enabled = vis;                        
            this.EllatasJogcim1.getJogcimDropDown().Enabled = true;           
            this.EllatasJogcim1.BrowseButton.Visible = vis;
            this.BrowseControlPenzOsszeg.setBrowseImage(BrowseControlPenzOsszeg.getImageButtonBrowse(), true, WinIKSZ.Img_CALC);
            this.TextBoxDBFelvUgyiratszam.Enabled = vis;
            InputDateFelvetelDatuma.Enabled = vis;
            BrowseButtonUgyintezo.CurrentEnabled = true;
            InputPairsButtonPFelvUgyfelID.Enabled = true;
            InputPairsButtonPFelvJogiSzemelyID.Enabled = true;
            InputDateFolyositasDatum.Enabled = true;
            BrowseButtonRokoniAg.CurrentEnabled = vis;
            InputPairsButtonApolt_ID.EnabledButtons = vis;
            KozgyogyControlMain.TextEnabled = true;
            EgyFoJovExtendedControlMegsz.Visible = vis;
            BrowseControlKerelemBrowse.setVisibleControl(vis);
            InputDropDownUtalasTipusID.Enabled=true;
            InputDateKiadmanyozasdatuma.Enabled = true;
            // These two fields were already set to vis above. These lines overwrite that, so they
            // end up enabled whatever vis is.
            TextBoxDBFelvUgyiratszam.Enabled = true;
            InputDateFelvetelDatuma.Enabled = true;
            InputDateKikuldDatuma.Enabled = true;
            InputDateAtvetelDatuma.Enabled = true;
            FokaTamogatas.ListDontesTipEnabled = vis;
            FokaTamogatas.FOKADTFelvetelHSZEnabled = vis;
            FokaTamogatas.FOKADTKerelemIKTSZEnabled = vis;
            FokaTamogatas.FOKADTSzunetHSZEnabled = vis;
            try
            {
                int kerelemID;
                // The database checks run only for an integer request ID; otherwise only the base
                // settings above apply.
                if (TextBoxInPairsKerelem.TextId!="" && int.TryParse(TextBoxInPairsKerelem.TextId, out kerelemID))
                {
                    // Each query returns a single column bb with 1 or 0. The first checks for an
                    // unspoiled request, the second for an unspoiled admission on that request.
                    string selectStr = string.Format(@"SELECT CASE WHEN EXISTS(SELECT 1 FROM EllKerelem WHERE KerelemID={0} AND Rontott=0) THEN 1 ELSE 0 END AS bb", kerelemID);
                    string selectStr1 = string.Format(@"SELECT CASE WHEN EXISTS(SELECT 1 FROM EllFelvetel WHERE KerelemID={0} AND Rontott=0) THEN 1 ELSE 0 END AS bb", kerelemID);

                    using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!conn.State.Equals(System.Data.ConnectionState.Open))
                        {
                            conn.Open();
                        }
                        DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, selectStr);
                        DataTable dt1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, selectStr1);
                        // A request exists but no admission yet: the client's ward-picker buttons
                        // are disabled, and the clerk picker stays enabled.
                        if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0].ToString().Equals("1") && dt1.Rows[0][0].ToString().Equals("0"))
                        {
                            //ebben az esetben a letrehozas folyamatban van
                            BrowseButtonUgyintezo.CurrentEnabled = true; 
                            InputPairsButtonApolt_ID.EnabledButtons = false;
                        }
                        else if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0].ToString().Equals("1") && dt1.Rows[0][0].ToString().Equals("1"))
                        {
                            // Request and admission both exist. A dispatch or receipt date that
                            // already has a value is locked; an empty one stays editable so it can
                            // still be entered.
                            if (InputDateKikuldDatuma.Text != "")
                            {
                                InputDateKikuldDatuma.Enabled = false;
                            }
                            else
                            {
                                InputDateKikuldDatuma.Enabled = true;
                            }

                            if (InputDateAtvetelDatuma.Text != "")
                            {
                                InputDateAtvetelDatuma.Enabled = false;
                            }
                            else
                            {
                                InputDateAtvetelDatuma.Enabled = true;
                            }

                            // With an existing admission, the halt amount and the admission date
                            // are locked, and the request picker is hidden.
                            EgyFoJovControlMegall.TextEnabled = false;
                            InputDateFelvetelDatuma.Enabled = false;

                            InputPairsButtonApolt_ID.EnabledButtons = false;
                            KozgyogyControlMain.TextEnabled = true;
                            BrowseControlKerelemBrowse.setVisibleControl(false);

                            // While the record is not marked as ended, the termination fields, the
                            // currency and the termination amount control are opened up for entry.
                            if (!GraphicalCheckBoxMegszunt.Checked)
                            {
                                TextBoxDBMegszUgyiratszam.Enabled = true;
                                InputDateMegsz_HatKelte.Enabled = true;
                                InputDateMegsz_HatJogero.Enabled = true;
                                InputTextSimpleMegszunteto.Enabled = true;
                                InputDateKikuld2Datuma.Enabled = true;
                                InputDateAtvetel2Datuma.Enabled = true;
                                InputTextMegsz_indok.Enabled = true;
                                InputDateMegszOkKor.Enabled = true;
                                this.TextBoxDBFelvPenznemID.Enabled = true;
                                EgyFoJovExtendedControlMegsz.Visible = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the lookup is shown on the master page with a load-failure
                // message. The enable settings made before the try block stay in place.
                MyMasterPage.SetExceptionLabel(ex, "Az adatok betöltése sikertelen");
            }
        }
    }
}
