/*
 * Helper part of the support-case page that manages panels, validators, PTEL (PTEL interface)
 * state, drop-down data, household parameter saving and report pop-ups. EnablePanels turns back on
 * controls that were recorded in ViewState, and setValidators moves validators between groups
 * according to which ID fields are visible and filled. loadPtl and modifyPtl wrap the shared
 * Tamogatasok helpers: loadPtl locks controls by the returned status code, and modifyPtl works out
 * a submission mode from the PtellDataBAsic control. The two datasourceCharge overloads fill lists
 * from the passed-in connection and cache the currency and clerk lists in ServerVariables.Store
 * per module. SaveLFTEsFHTSzamolAblak builds a delete-and-insert SQL batch from session
 * DataTables, and the print methods store a SqlCommand through storeReportParams before opening a
 * report pop-up.
 */
using BelneDex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using kozszolgalati.pages.UserControls;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
using System.Linq;
using System.Runtime.Serialization.Json;
using kozszolgalati.Classes;
using AjaxControlToolkit;
using Fuggvenyek;
using kozszolgalati.pages.iratminta;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class Tamogatasok_onk : System.Web.UI.Page
    {
        /// <summary>
        /// Restores only the controls recorded under VIEWS_CTRLSET; when nothing is stored it
        /// returns at once and leaves the panels untouched.
        /// </summary>
        public void EnablePanels()
        {
            //elozoleg disabled volt minden o akokat visszakapcsolja a viewstate alapján
            if (ViewState[Constants.VIEWS_CTRLSET] == null) return;

            // The stored list of controls is applied to the panels with true, so exactly those
            // controls become enabled again.
            Control_Functions.EnabledDataPanels((List<string>)ViewState[Constants.VIEWS_CTRLSET], panels, true, null);
            // Clearing the entry makes the restore one-shot: a second call does nothing until a
            // new list is stored in ViewState.
            ViewState[Constants.VIEWS_CTRLSET] = null;//viewstate alapú enable
        }

        /// <summary>
        /// For each pair of alternative ID fields, the filled side validates under InsAlapData, and
        /// the other side moves to ValidNone or InsAlapData2. The hidden-field checks follow each
        /// pair's filled checks, so a hidden field always ends in ValidNone even if it has text.
        /// </summary>
        private void setValidators()
        {

            //validálások kapcsolása ne egyszerre jöjjön fel 2 hibaüzenet
            RequiredFieldValidatorTAJ.Enabled = ValidatorCalloutExtenderTAJ.Enabled = false;

            // Example: the representative box holds "12" and the legal-representative box is
            // visible but empty. The representative validator goes into InsAlapData and the legal
            // one into ValidNone.
            if (TextBoxInPairsKepviseloID.Visible && TextBoxInPairsKepviseloID.Text != "")
            {
                RequiredFieldValidatorKepviseloID.ValidationGroup = "InsAlapData";
                RequiredFieldValidatorJogiKepviseloID.ValidationGroup = "ValidNone";
            }

            if (!TextBoxInPairsKepviseloID.Visible)
            {
                RequiredFieldValidatorKepviseloID.ValidationGroup = "ValidNone";
            }

            // If both representative boxes are filled, this later block wins. The legal
            // representative then validates, and the plain representative moves to ValidNone.
            if (TextBoxInPairsJogiKepviseloID.Visible && TextBoxInPairsJogiKepviseloID.Text != "")
            {
                RequiredFieldValidatorKepviseloID.ValidationGroup = "ValidNone";
                RequiredFieldValidatorJogiKepviseloID.ValidationGroup = "InsAlapData";
            }

            if (!TextBoxInPairsJogiKepviseloID.Visible)
            {
                RequiredFieldValidatorJogiKepviseloID.ValidationGroup = "ValidNone";
            }

            // For the applicant pair, the other side goes to InsAlapData2 rather than ValidNone,
            // so it is still validated, but in a separate group.
            if (TextBoxInPairsPFelvJogiSzemelyID.Visible && TextBoxInPairsPFelvJogiSzemelyID.Text != "")
            {
                RequiredFieldValidatorPFelvUgyfelID.ValidationGroup = "InsAlapData2";
                RequiredFieldValidatorPFelvJogiSzemelyID.ValidationGroup = "InsAlapData";
            }

            if (!TextBoxInPairsPFelvJogiSzemelyID.Visible)
            {
                RequiredFieldValidatorPFelvJogiSzemelyID.ValidationGroup = "ValidNone";
            }

            // This block runs after the legal-person block. So when both applicant IDs are filled,
            // the client ID ends in InsAlapData and the legal-person ID in InsAlapData2.
            if (TextBoxInPairsPFelvUgyfelID.Visible && TextBoxInPairsPFelvUgyfelID.Text != "")
            {
                RequiredFieldValidatorPFelvUgyfelID.ValidationGroup = "InsAlapData";
                RequiredFieldValidatorPFelvJogiSzemelyID.ValidationGroup = "InsAlapData2";
            }

            if (!TextBoxInPairsPFelvUgyfelID.Visible)
            {
                RequiredFieldValidatorPFelvUgyfelID.ValidationGroup = "ValidNone";
            }

            // Only the hidden case is handled for the cared-for person. When the field is visible,
            // its validator keeps the group it already has.
            if (!TextBoxInPairsApolt_ID.Visible)
            {
                RequiredFieldValidatorApolt_ID.ValidationGroup = "ValidNone";
            }


            // The visibility of the debt-settlement part follows IsAdosagRendezesi on every call.
            AdossagRendezesMain.IsVisibleSettings(IsAdosagRendezesi);
        }

        /// <summary>
        /// alapadatok fülre átrakja az alap dátumot
        /// </summary>
        public void copyControls()
        {
            // The value is copied as text, so an empty date in the review frame also clears the
            // base-data field.
            InputDateKovFelulVizsg.Text = FelulvizsgFrameBase.InputDateKovFelulVizsgal;
        }


        /// <summary>
        /// Felülvizsgálatokból visszamásolja a dátumot az alapadatok fülre.
        /// </summary>
        public void pasteControls()
        {
            // This is the reverse of copyControls; whichever of the two runs last decides which
            // side's date survives.
            FelulvizsgFrameBase.InputDateKovFelulVizsgal = InputDateKovFelulVizsg.Text;
        }



        /// <summary>
        /// PTEL-es dolgok betöltését elvégező rész.
        /// </summary>
        /// <param name="con"></param>
        /// <param name="felvetelid"></param>
        private void loadPtl(SqlConnection con, string felvetelid)
        {
            // The shared helper fills the PTEL ID boxes from the database and returns a status
            // string or null. Only the last character of that string is used below.
            string ptll = Tamogatasok.loadPtl(con, MyMasterControl.getGridView(), TextBoxInPairsKerelem, InputTextSimpleMegallapito.GetTextBoxDB, TextBoxDBPtelFelvetelID, TextBoxDBPtelKerelemID, TextBoxDBEllatasAzon, InputTextSimpleMegszunteto.GetTextBoxDB, felvetelid);
            // Both controls are enabled first, so a null status or a code not listed in the switch
            // leaves them usable.
            GraphicalCheckBoxMegszunt.Enabled = true;
            TempControlEllFelulvizsgalat.setButtonsEnabledProperty(true);
            if (ptll != null)
            {
                // Only the last character counts. Example: a status of "12" becomes "2" and locks
                // the controls as a rejected case.
                if (ptll.Length > 1)
                {
                    ptll = ptll.Substring(ptll.Length - 1, 1);
                }
                // Codes 2, 3 and 4 lock both the termination checkbox and the review buttons.
                // Codes 5 and 6 lock only the checkbox, and codes 7 and 8 lock only the review
                // buttons.
                switch (ptll)
                {
                    case "2":
                        //csak elutasított
                        GraphicalCheckBoxMegszunt.Enabled = false;
                        TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                        break;
                    case "3":
                        //csak megszüntetett
                        GraphicalCheckBoxMegszunt.Enabled = false;
                        TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                        break;
                    case "4":
                        //nem hazai megállapítást nem is enged felülvizsgálni
                        GraphicalCheckBoxMegszunt.Enabled = false;
                        TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                        break;
                    // The review buttons stay enabled here, so changes can still be recorded.
                    case "5":
                        //nem hazai eseten engedjük változást csak nem engedjük megszüntetni
                        GraphicalCheckBoxMegszunt.Enabled = false;

                        break;
                    case "6":
                        //nem hazai eseten engedjük változást csak nem engedjük megszüntetni
                        GraphicalCheckBoxMegszunt.Enabled = false;

                        break;
                    case "7":
                        //FÜV letiltva mert első változás PTLFELD nem még a PTLFELU-t várják
                        TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                        break;
                    case "8":
                        //LETILTUNK MINDENT mert csak feladás van
                        TempControlEllFelulvizsgalat.setButtonsEnabledProperty(false);
                        break;
                }
            }
        }

        /// <summary>
        /// Works out the submission mode (mibol) and the next-step ID, then passes them with the
        /// PTEL ID boxes and checkbox states to Tamogatasok.modifyPtl. postid is forwarded
        /// unchanged.
        /// </summary>
        private void modifyPtl(string postid = null)
        {

            string ptlTovId = "";

            //jelenlegi rögzítés
            if (PtellDataBAsic.DropDownListDBTovabblepesIDSelectedValue == "")
            {
                // An empty next-step selection is sent to the helper as "0".
                ptlTovId = "0";
            }
            else
            {
                ptlTovId = PtellDataBAsic.DropDownListDBTovabblepesIDSelectedValue;
            }

            //a jelenlegi rögzítés szerint vizsgáljuk
            if (PtellDataBAsic.DropDownListDBTovabblepesIDSelectedValue == "2" && InputDateGondozasHatarozatJogeros.Text == "") //Elutasítás
            {
                // Next step "2" without the final date stops here with a message, before anything
                // is sent.
                MyMasterPage.setLBLMessage("A 'Végleges' dátum megadása kötelező, ha ezt az ügyet fel akarja adni interfésszel és 'Véglegesítés'-t választott ki!", false);
                return;
            }
            if (PtellDataBAsic.DropDownListDBTovabblepesIDSelectedValue == "3" && InputDateFellebbezesDatuma.Text == "")//Fellebezés
            {
                // Next step "3" without the appeal date likewise stops here with a message and no
                // submission.
                MyMasterPage.setLBLMessage("A 'Fellebbezés dátuma' megadása kötelező, ha ezt az ügyet fel akarja adni interfésszel és 'Fellebbezés'-t választott ki!", false);
                return;
            }
            //default
            int mibol = 0; //default
            try
            {
                // The checks run in this order and the first match decides. Interface task "1"
                // gives 11, non-interface task "1" gives 21 and "2" gives 22. The declaration
                // gives 10, and the second declaration together with PTEL exemption gives 30.
                // Otherwise the review table decides, and mibol stays 0 when nothing matches.
                if (PtellDataBAsic.TextInterfaceTaskID.Equals("1"))
                {
                    mibol = 11;
                }
                else if (PtellDataBAsic.TextWithoutInterfaceTaskID.Equals("1"))
                {
                    mibol = 21;
                }
                else if (PtellDataBAsic.TextWithoutInterfaceTaskID.Equals("2"))
                {
                    mibol = 22;
                }
                else if (PtellDataBAsic.CheckNyilatkozat) //PTEL-FELU type 
                {
                    mibol = 10;
                }
                else if (PtellDataBAsic.CheckNyilatkozat2 && PtellDataBAsic.CheckPTelmentes)
                {
                    mibol = 30;
                }
                else
                {
                    var dtModosit = TempControlEllFelulvizsgalat.getDataTable();
                    if (dtModosit != null)
                    {
                        // Selects review rows that are not yet ready (SubReady false) and have no
                        // ElbirAzon value. Only the first such row refines the mode below.
                        var modRows = dtModosit.Select("SubReady=false AND (ElbirAzon IS NULL OR LEN(ElbirAzon)=0)");
                        if (modRows != null && modRows.Length > 0)
                        {
                            // Any matching row gives 4. A UGYLETTIPUS of PTLFELU turns it into 5,
                            // and PTLFELE turns it into 6.
                            mibol = 4;//módosítás

                            try
                            {
                                if (modRows[0]["UGYLETTIPUS"].ToString().Equals("PTLFELU"))
                                {
                                    mibol = 5;
                                }
                                if (modRows[0]["UGYLETTIPUS"].ToString().Equals("PTLFELE"))
                                {
                                    mibol = 6;
                                }
                            }
                            catch (Exception ex)
                            {
                                // When UGYLETTIPUS cannot be read, the mode falls back to 0 and a
                                // message is shown, but the helper call below still runs.
                                mibol = 0; //default

                                if (MyMasterPage.IsAdmin)
                                {
                                    MyMasterPage.setLBLMessage(ex.Message + "</br>" + (ex.InnerException != null ? ex.InnerException.Message : ""), false);
                                }
                                else
                                {
                                    MyMasterPage.setLBLMessage("Hiba nincs ügylet típus.", false);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Admins see the exception text and inner exception, others see a short message.
                // Either way, execution continues to the helper call with the mode set so far.
                if (MyMasterPage.IsAdmin)
                {
                    MyMasterPage.setLBLMessage("ex:" + ex.Message + "</br> inner ex:" + (ex.InnerException != null ? ex.InnerException.Message : ""), false);
                }
                else
                {
                    MyMasterPage.setLBLMessage("Hiba a PTELL feladás közben.", false);
                }
            }

            // Reached whenever both date checks passed, even after a caught exception, using
            // whatever mibol held at that point.
            Tamogatasok.modifyPtl(MyMasterControl.getGridView(), TextBoxInPairsKerelem.TextId, InputTextSimpleMegallapito.GetTextBoxDB, TextBoxDBPtelFelvetelID.Text,
                TextBoxDBPtelKerelemID.Text, TextBoxDBEllatasAzon, InputTextSimpleMegszunteto.GetTextBoxDB, PtellDataBAsic.CheckPTelmentes, GraphicalCheckBoxMegszunt.Checked, mibol, ptlTovId,
                postid);
        }


        /// <summary>
        /// Ez a métódus meghívódik así bekapcsolják a migr. nyilaskozat checkboxot
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxMigrNyilatkozat_CheckedChanged(object sender, EventArgs e)
        {
            // Runs only when the second declaration and PTEL exemption are both checked. The
            // checks go in order and report only the first missing item: care ID, then issuing
            // date, then final date.
            if (PtellDataBAsic.CheckNyilatkozat2 && PtellDataBAsic.CheckPTelmentes)
            {
                //Lezártak a migrációt, a hibaüzenetek módosításához segédkezé függvény
                if (TextBoxDBEllatasAzon.Text.Length == 0)
                {
                    // The second argument is passed to myInitPage as a string, as the call
                    // requires.
                    PtellDataBAsic.MessageControlNyilatkozat.myInitPage("A migráció lezárásához kötelező, hogy legyen ellátásazonosító", "450");
                }
                else if (InputDateKiadmanyozasdatuma.Text.Length == 0)
                {
                    PtellDataBAsic.MessageControlNyilatkozat.myInitPage("A migráció lezárásához kötelező, hogy a megállapítás kiadmányozva legyen", "450");
                }
                else if (InputDateGondozasHatarozatJogeros.Text.Length == 0)
                {
                    PtellDataBAsic.MessageControlNyilatkozat.myInitPage("A migráció lezárásához kötelező, hogy a megállípítás végleges legyen", "450");
                }

            }

        }

        /// <summary>
        /// Prints the data sheet of the client of the selected admission. The query is stored
        /// through storeReportParams before the pop-up opens, so the report page gets it from the
        /// store rather than from the URL.
        /// </summary>
        protected void PrintRegistrationPage(object sender, EventArgs e)
        {

            SqlCommand com = new SqlCommand();

            // The subquery maps the selected admission ID to its client ID, so exactly one client
            // row is expected.
            com.CommandText = @"SELECT * FROM SzeUgyfel u WHERE u.UgyfelID=(SELECT UgyfelID FROM EllFelvetel WHERE FElvetelID=@FelvetelID)";
            com.Parameters.AddWithValue("@FelvetelID", MyMasterControl.getSelectedID());

            ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), com);


            // Module 17 opens a separate report page; every other module uses the common social
            // report.
            if (MyMasterPage.getModulID() != 17)
            {
                
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this.Page, "../../../pages/WinIKSZ_Szoc/report/UgyfelTorzslap.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
            else
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this.Page, "../../../../pages/GyamHivatal/report/GyHivUgyfelTorzslap.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
            }
        }

        /// <summary>
        /// Same flow as PrintRegistrationPage, but keyed on the cared-for person chosen in
        /// TextBoxInPairsApolt_ID. With no selection, it only shows a message.
        /// </summary>
        private void GetUgyfelTorzslap()
        {
            if (TextBoxInPairsApolt_ID.TextId != string.Empty)
            {
                SqlCommand com = new SqlCommand();

                com.CommandText = @"SELECT * FROM SzeUgyfel u WHERE u.UgyfelID=@UgyfelID";
                com.Parameters.AddWithValue("@UgyfelID", TextBoxInPairsApolt_ID.TextId);

                ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), com);

                // Unlike the admission-based print, this URL also carries KerVagyTam=1.
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this.Page, "../../../pages/WinIKSZ_Szoc/report/UgyfelTorzslap.aspx?MODAL=1&KerVagyTam=1", 1000, 670, '1', '0', '0', false);
            }

            else
            {
                MyMasterPage.setLBLMessage("Nincs kiválasztva ápolt személy!", false);
            }
        }

        /// <summary>
        /// The image button and the link button both lead to the same print routine.
        /// </summary>
        protected void iBtnUgyfelTorzslap_Click(object sender, ImageClickEventArgs e)
        {
            GetUgyfelTorzslap();
        }
        protected void lbUgyfelTorzslap_Click(object Sender, EventArgs e)
        {
            GetUgyfelTorzslap();
        }

        /// <summary>
        /// Lists the current module's admissions whose next review date falls between the first day
        /// of this month and the last day of next month. The end date is the first of this month
        /// plus two months, minus one day, so a run on any day of a month always covers that month
        /// and the following one.
        /// </summary>
        private void PrintKovFelulvizsg(object sender, EventArgs e)
        {
            SqlCommand com = new SqlCommand();
            // The self-join on E2 with a later date, together with E2.FelvetelID IS NULL, keeps
            // only the latest review per admission. Admissions with no review at all still appear,
            // with '?' in the review columns.
            com.CommandText = string.Format(@"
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
                MyMasterPage.getModulID(), new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).ToString("yyyy.MM.dd"),
                (new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(2)).AddDays(-1).ToString("yyyy.MM.dd"));

            // The command is stored before the pop-up opens, in the same way as the other prints.
            ServerVariables.Store.storeReportParams(Page, "", WebIKSZ.getModulIDStat().ToString(), com);

            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this.Page, "../../../pages/Common/report/KovFelulvizsgReport.aspx?MODAL=1", 1000, 670, '1', '0', '0', false);
        }

        /// <summary>
        /// Builds the register sheet from the selected admission, the client and the care form.
        /// Each ID goes through Int32.Parse, so an empty or non-numeric value throws a
        /// FormatException before any document is made.
        /// </summary>
        private void PrintNyilvantartoLap(object sender, ImageClickEventArgs e)
        {

            string path = iratminta.IratmintaValtozoCsere.IratmintaValtozoCsereAndOpenFileStaticNyilvantartoLap(Page,
                MyMasterPage.getModulID(), Int32.Parse(MyMasterControl.getSelectedID()), Int32.Parse(TextBoxInPairsUgyfelID.TextId), Int32.Parse(EllatasJogcim1.getEllFormaID()));

        }

        /// <summary>
        /// Shows or hides the PTEL block. When it is shown, the literal closes the current cell and
        /// row, adds a spacer row and opens a framed cell, so the block sits in its own table row.
        /// </summary>
        private void setPtlVisible(bool par = false)
        {
            if (par)
            {
                LiteralPtlNewRow.Text = "</td></tr><tr><td style='height:2px;'></td></tr><tr><td class=\"keret\">";
            }
            else
            {
                // When the block is hidden, the literal is empty, so no extra row markup is
                // written.
                LiteralPtlNewRow.Text = "";
            }
            PtellDataBAsic.Visible = par;
        }


        /// <summary>
        /// Fills the page's lists from the database: currency, care forms filtered by ellforma,
        /// transfer types, kinship lists, deduction titles and yes/no choices. The connection is
        /// used as given and is not opened or closed here.
        /// </summary>
        private void datasourceCharge(SqlConnection con, string ellforma)
        {
            //Set Penznem
            string sqlPenzNem = "SELECT TOP 1 penznemid FROM penznem WHERE [default]=1";

            // The default currency ID is cached per module. Only on a cache miss is the database
            // queried and the result stored, so later loads skip the query.
            string strPenznemID = ServerVariables.Store.getPenznem<string>(Page, null, MyMasterPage.getModulID().ToString());

            if (string.IsNullOrEmpty(strPenznemID))
            {
                int val = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, sqlPenzNem, null, "penznemid", false);

                ServerVariables.Store.storePenznem(Page, null, MyMasterPage.getModulID().ToString(), val.ToString());

                // The admission and termination currency boxes both get the same ID.
                TextBoxDBFelvPenznemID.Text = TextBoxDBMegszPenznemID.Text = val.ToString();
            }
            else
            {
                TextBoxDBFelvPenznemID.Text = TextBoxDBMegszPenznemID.Text = strPenznemID;
            }
            //End of Set Valuta

            //Set Ellátásforma
            string ellFormaSql = "";


            // ellforma is a comma-separated ID list that may start with a comma. Example:
            // ",2210,1101" gives " AND EllFormaID IN (2210,1101)". A value of length 0 or 1, such
            // as "5", adds no filter at all.
            if (ellforma.Length > 1)

            {
                ellFormaSql = string.Format(" AND EllFormaID IN ({0})", ellforma.TrimStart(new char[] { ',' }));
            }
            // Module 15 sees the care forms of every module. Only forms that appear in EllJogcim
            // and have DBTipus 2 or the current database type are listed.
            sqlPenzNem = string.Format(@"
                    SELECT F.EllFormaTeljesNev,F.EllFormaID 
                    FROM EllForma F 
                    WHERE F.EllFormaID IN (SELECT EllFormaID FROM EllJogcim) AND (F.ModulID={0} OR {0}=15) AND (DBTipus = 2 OR DBTipus={1}){2} ORDER BY F.EllFormaTeljesNev",
                                ModulID, adatbazis_tipusa, ellFormaSql);

            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqlPenzNem);



            Fuggvenyek.Control_Functions.fillControl(new ListControl[] { EllatasJogcim1.DropDownEllforma }, dt, null, false);
            //End of Set Ellátásforma, Jogcím


            //Set LevonásTipus
            dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT PugyUtalasTipus,PugyUtalasTipusID FROM PugyUtalasTipus WHERE Aktiv=1 ORDER BY PugyUtalasTipus");
            // The same transfer-type table feeds both the deduction control and the page's own
            // drop-down.
            LevonasControlBase.DropDownPugyUtalasTipusID.loadFromDataTable(dt, true);
            Fuggvenyek.Control_Functions.fillControl(new ListControl[] { DropDownListUtalasTipusID }, dt);

            //Set Ellátott RokoniAg aktuálisnál következő
            dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(
                "SELECT Megnevezes,ID FROM SzeRokoniAg ORDER BY Megnevezes"));

            //Set InputDropDownRokoniAgID , it is a InputDropDownList, where the parent control is the FieldSet which is a UserControl
            InputDropDownRokoniAgID.loadFromDataTable(dt, true);
            //End of Set Ellátott RokoniAg






            sqlPenzNem = string.Format(@"SELECT DISTINCT T.MEGNEVEZES AS RokoniAg,T.ID as RokoniAgID
                        FROM [SzeRokoniAg] T 
                        WHERE T.MEGNEVEZES NOT LIKE 'Egyedülálló'");

            // This kinship list leaves out the 'Egyedülálló' entry and fills the three per-capita
            // income drop-downs. The full list loaded earlier goes only to
            // InputDropDownRokoniAgID.
            dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqlPenzNem);

            Fuggvenyek.Control_Functions.fillControl(new ListControl[] { FelulvizsgFrameBase.EgyFoJovExtendedControlFelulvizsg.DropDownEgyFoRokoniAgID.GetControl,
                    FelulvizsgFrameBase.EgyFoJovExtendedControlFelulvizsg.DropDownSzamolRokoniAgID.GetControl,EgyFoJovControlMegall.DropDownRokoniAgID.GetControl }, dt);
            //End of Set Kérelmező RokoniAg


            //Set LevonásJogcim
            string levJogSql = string.Format(@"SELECT LevonasJogcim,LevonasJogcimID FROM LevonasJogcim 
                  WHERE Aktiv=1 AND (DBTipus = 2 OR DBTipus=dbo.getIntDBParam('DBTipus') ) ORDER BY LevonasJogcim");
            // Deduction titles follow the same active and database-type filter, but the type comes
            // from the database function rather than a page value.
            dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, levJogSql);
            LevonasControlBase.DropDownLevonasJogcimID.loadFromDataTable(dt, true);
            //End of Set LevonásJogcim

            //Set Ellátott, Kérelmező NevelesGyam            
            InputDropDownTartKotGyam.loadFromArray(new string[,]{
                {"Igen","1"},
                {"Nem","0"}
            }, true);

            // Only module 13 shows the advance-waiver drop-down and makes it required. In other
            // modules it keeps the state it already had.
            if (MyMasterPage.getModulID().ToString().Equals("13"))
            {
                InputDropDownEloreLemondFelleb.Visible = true;
                InputDropDownEloreLemondFelleb.Required = true;
            }

            // The yes/no lists use the values "1" for yes and "0" for no.
            InputDropDownEloreLemondFelleb.loadFromArray(new string[,]{
                {"Igen","1"},
                {"Nem","0"}
            }, true);

            InputDropDownJogosulatlanEllatas.loadFromArray(new string[,]{
                {"Igen","1"},
                {"Nem","0"}
            }, true);

            InputDropDownRosszhiszemu.loadFromArray(new string[,]{
                {"Igen","1"},
                {"Nem","0"}
            }, true);
        }


        /// <summary>
        /// Loads all active clerks once per module into the ServerVariables store and hands the
        /// array to the review frame. Later calls reuse the cached array without querying.
        /// </summary>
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
        /// Builds one SQL batch that replaces the household and LFT parameter rows from the session
        /// tables. Each kept row is stamped with allapotDatum and the IDs, and an empty ID becomes
        /// NULL. Both tables are registered with MyMasterControl as temp operations. The result is
        /// an empty string when neither session table has rows.
        /// </summary>
        private string SaveLFTEsFHTSzamolAblak(int allapotDatum, string kerelemID, string felvetelID = "")
        {
            string sqlAll = string.Empty;
            if ((Session["TempControlHaztartas_MODAL"] != null))
            {
                DataTable tempTableHaztartas = (DataTable)Session["TempControlHaztartas_Modal"];
                if (tempTableHaztartas != null && tempTableHaztartas.Rows.Count > 0)
                {
                    // Keeps only household rows with a non-zero unit value or a kinship ID.
                    var t1 = (from x in tempTableHaztartas.AsEnumerable()
                              where x.Field<decimal>("Fogyegyseg") != 0 || x.Field<int?>("RokoniagID") != null
                              select x);
                    
                    // When at least one row passes the filter, the old rows are deleted and the
                    // kept rows are inserted. The delete matches FelvetelID, plus KerelemID when
                    // given. Example: felvetelID "" and kerelemID "15" give "FelvetelID = NULL OR
                    // KerelemID = 15". FelvetelID = NULL matches nothing in SQL, so only the
                    // request's rows go.
                    if (t1.Any())
                    {
                        tempTableHaztartas = t1.CopyToDataTable();
                        for (int i = 0; i < tempTableHaztartas.Rows.Count; i++)
                        {
                            // Only rows with both a non-zero unit and a kinship ID are stamped.
                            // Rows with just one of the two are kept but keep their old date and
                            // IDs.
                            if (tempTableHaztartas.Rows[i]["Fogyegyseg"].ToString() != "0" && tempTableHaztartas.Rows[i]["RokoniagID"].ToString() != "")
                            {
                                tempTableHaztartas.Rows[i]["EloirasDatum"] = allapotDatum;
                                if (kerelemID == string.Empty)
                                {
                                    tempTableHaztartas.Rows[i]["KerelemID"] = DBNull.Value;
                                }
                                else
                                {
                                    tempTableHaztartas.Rows[i]["KerelemID"] = kerelemID;
                                }
                                if (felvetelID == string.Empty)
                                {
                                    tempTableHaztartas.Rows[i]["FelvetelID"] = DBNull.Value;
                                }
                                else
                                {
                                    tempTableHaztartas.Rows[i]["FelvetelID"] = felvetelID;
                                }
                                
                            }
                        }

                        //kerelemID vagy felvetelID lehet -1 vagy az ID
                        sqlAll = string.Format("DELETE FROM EllRSZSUgyfelParam WHERE FelvetelID = {0} " +
                            (kerelemID != string.Empty ? " OR KerelemID = " + kerelemID : ""), felvetelID == string.Empty ? "NULL" : felvetelID);
                        //Hozzárendelési sql
                        sqlAll += ";" + TempTables.Dynamic_Insert_Gen_DataTable(tempTableHaztartas, "EllRSZSUgyfelParam", "UgyfelID,RokoniagID,FelvetelID,KerelemID,EloirasDatum,Fogyegyseg,Fogyatekos,Fogytam,Jovedelem,CsaladFo,Kiskoru,Egyedulallo");
                        // The filtered, stamped table replaces the session copy, so rows dropped
                        // by the filter also disappear from the session.
                        Session["TempControlHaztartas_Modal"] = tempTableHaztartas;
                    }
                }
                //temp tabla adatmentes
                MyMasterControl.putListTempTable(new TempOperation("TempControlHaztartas",
                         new pages.WinIKSZ_Szoc.UserControls.TempControl() { ID = "TempControlHaztartas", SessionDataTableName = "TempControlHaztartas_Modal" },
                                                          (SqlDataSource)Session["TempControlHaztartasDataSource"],
                                                          "EllRSZSUgyfelParam", "FelvetelID", "ID", MyMasterPage, true));

            }
            //Lakkóhely feltétel tábla mentése
            if ((Session["TempControlHaztartasLFT"] != null))
            {
                var tempTableHaztartas = (DataTable)Session["TempControlHaztartasLFT"];
                if (tempTableHaztartas != null && tempTableHaztartas.Rows.Count > 0)
                {
                    // The LFT table is not filtered; every row gets the date and IDs.
                    for (int i = 0; i < tempTableHaztartas.Rows.Count; i++)
                    {
                        tempTableHaztartas.Rows[i]["EloirasDatum"] = allapotDatum;
                        if (kerelemID == string.Empty)
                        {
                            tempTableHaztartas.Rows[i]["KerelemID"] = DBNull.Value;
                        }
                        else
                        {
                            tempTableHaztartas.Rows[i]["KerelemID"] = kerelemID;
                        }
                        if (felvetelID == string.Empty)
                        {
                            tempTableHaztartas.Rows[i]["FelvetelID"] = DBNull.Value;
                        }
                        else
                        {
                            tempTableHaztartas.Rows[i]["FelvetelID"] = felvetelID;
                        }
                        

                    }
                    
                    //kerelemID ÉS felvetelID lehet -1 vagy az ID
                    sqlAll += ";" + string.Format("DELETE FROM EllLftUgyfelParam WHERE FelvetelID = {0};", felvetelID == string.Empty ? "NULL" : felvetelID);
                    // The LFT delete is keyed on FelvetelID only, and it is joined after the
                    // household part with ";". When the household part is empty, the batch starts
                    // with a bare separator.
                    sqlAll += TempTables.Dynamic_Insert_Gen_DataTable(tempTableHaztartas, "EllLftUgyfelParam", "TagID,FelvetelID,KerelemID,UgyfelNev,SzulIdo,Jovedelem,EloirasDatum,kell,Kiskoru,Fogyatek,EgyedulNevel");
                    Session["TempControlHaztartasLFT"] = tempTableHaztartas;
                }
                // Registered whenever the session entry exists, even when the table has no rows.
                // The last flag is false here, where the household registration passes true.
                MyMasterControl.putListTempTable(new TempOperation("TempControlHaztartasLFT",
                                                                        new pages.WinIKSZ_Szoc.UserControls.TempControl() { ID = "TempControlHaztartasLFT", SessionDataTableName = "TempControlHaztartasLFT" },
                                                                                 (SqlDataSource)Session["TempControlHaztartasLFTDataSource"],
                                                                                 "EllLftUgyfelParam", "FelvetelID", "ID", MyMasterPage, false));
            }
            return sqlAll;
        }

        /// <summary>
        /// Az ellátásforma alapján beállítja az automatikus megszüntetés gomb láthatóságát
        /// </summary>
        /// <param name="ellformaid"></param>
        /// <param name="Button"></param>
        public static void ifAutomatikusMegszuntetes(string ellformaid, ImageButton Button)
        {
            // Any other ID, including an empty string, hides the button. A null ellformaid throws
            // a NullReferenceException on Equals.
            if (ellformaid.Equals("2210") ||//Közgyógyellátás
                ellformaid.Equals("1101") ||//Átmeneti segély
                ellformaid.Equals("1201") ||//Lakásfenntartási támogatás
                ellformaid.Equals("2103") || //Bursa Hungarica-j ösztöndíj
                ellformaid.Equals("2201")) //Időskorúak járandósága -nál jelenik meg a smg gomb
                Button.Visible = true;

            else
            {
                Button.Visible = false;
            }
        }

        /// <summary>
        /// Kiegészítő ellátásokhoz megnézi hogy a jogosult személyt
        /// ellátottként szerepelt e a kérelemben
        /// </summary>
        /// <param name="kepviselt"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsCheckedKepviselt(CheckBoxList kepviselt, string id)
        {
            // Compares only the text before the first space of each item with id, so the item "123
            // Name" matches "123". The items' checked state is not read.
            foreach (ListItem item in kepviselt.Items)
            {
                if (item.Text.Split(' ')[0].Equals(id))
                {
                    return true;
                }
            }
            return false;
        }
        private void DropDownListElo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Replaces the @Elo placeholder in the master query with a filter and reruns the
            // search. "3" shows all cases, "2" ended ones, and "1" or any other value active ones.
            switch (DropDownListElo.SelectedValue)
            {
                case "3":
                    SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Elo", " 1=1");
                    break;
                case "2":
                    // A missing end date counts as a far-future date, so an open case is never
                    // treated as ended. Today's date is compared as yyyy-MM-dd text.
                    SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Elo", string.Format(" ISNULL(F.MegszunesDatuma,'2099.12.31') < '{0}' OR F.Megszunt = 1", DateTime.Now.ToString("yyyy-MM-dd")));
                    break;
                case "1":
                    SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Elo", string.Format(" ISNULL(F.MegszunesDatuma,'2099.12.31') >= '{0}' OR F.Megszunt = 0", DateTime.Now.ToString("yyyy-MM-dd")));
                    break;
                default:
                    SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("@Elo", string.Format(" ISNULL(F.MegszunesDatuma,'2099.12.31') >= '{0}' OR F.Megszunt = 0", DateTime.Now.ToString("yyyy-MM-dd")));
                    break;
            }

            // The search runs with the edited command, and the placeholder is gone from it after
            // the first replacement.
            SzukitoControlMaster.Find_Click();
        }

        private void Ell_PFelvUgyfelID()
        {

        }

    }
}
