/*
 * Code-behind for a client page inside the UgyfelAll master page. It adds its own panels, the
 * TempControlSzuloiFJog and TempControlHHH tabs, study-year inputs, and extra fields kept in the
 * SzeUgyfelPlusGyHiv table. Page_Load re-attaches its handlers on every request.
 * SelectedIndexChangedBefore and onPostAndUpdateBefore are added before MyMasterPage.init() and
 * the main handlers, so they run first on the same event. Validation sets
 * MyMasterPage.IsMasterError, and onPostAndUpdate checks that flag before the nested
 * SzeUgyfelPlusGyHiv helper writes the extra fields. Selecting a grid row loads the parents, the
 * extra fields and the HHH sibling button, and locks the panels for Rontott records. PARS_TIPUSID
 * decides which controls and tabs are shown.
 */
using BelneDex;
using kozszolgalati.pages;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static BelneDex.TextBoxInPairs;

namespace kozszolgalati.pages.Common.common_pages
{
    public class UgyfelGyam : System.Web.UI.Page
    {
        /// <summary>
        /// Set from Page.Master at the start of Page_Load. Every handler below reads it, so none of
        /// them may run before Page_Load.
        /// </summary>
        private UgyfelAll MyMasterPage;
        /// <summary>
        /// Shortcut to MyMasterPage.MasterControl, assigned in Page_Load together with
        /// MyMasterPage.
        /// </summary>
        private MasterControl MyMasterControl;

        /// <summary>
        /// These protected fields are filled by ASP.NET from the controls in the page markup that
        /// have the same IDs.
        /// </summary>
        protected UserControls.InputText InputTextSzemelyiSzam;
        protected Panel divNagykoru;
        protected UserControls.InputDate InputDateNagykoruvaValas;
        protected WinIKSZ_Szoc.UserControls.ImageLinkButton ILBNagykoruvaValasCalc;
        protected WinIKSZ_Szoc.UserControls.MessageControl MSGNagykoruvaValasCalc;
        protected Panel divKepzelt;
        protected Label LabelKepzeltSzemely;
        protected DropDownList DropDownListKepzeltSzemely;
        protected Panel divSzuletes;
        protected GraphicalCheckBox GraphicalCheckBoxStatIsmeretelenSzulo_;
        protected GraphicalCheckBox GraphicalCheckBoxStatSzulUtanKorhHagyott;
        protected Panel divOnjogu;
        protected GraphicalCheckBox GraphicalCheckBoxOnjoguvaValt;
        protected GraphicalCheckBox GraphicalCheckBoxOrokbefogadhato;
        protected Panel divGyam;
        protected GraphicalCheckBox GraphicalCheckBoxGyamsKizart;
        protected GraphicalCheckBox GraphicalCheckBoxNevezettGyam;
        protected UserControls.BreakLine BreakLine1;
        protected Panel divNevSzulo;
        protected GraphicalCheckBox GraphicalCheckBoxNeveloSzulo;
        protected UserControls.InputText InputTextNeveloszuloiHalozat;
        protected Panel divJavIntNev;
        protected GraphicalCheckBox GraphicalCheckBoxJavIntNev;
        protected Panel divGyerSzakEllat;
        protected GraphicalCheckBox GraphicalCheckBoxGyerSzakEllat;
        protected Panel PanelSZKJogiSzemelyID;
        protected UserControls.InputPairsButton InputPairsButtonSZKJogiSzemelyID;
        protected Panel DivApaAnya;
        protected TextBox TextBoxAnya;
        protected TextBox TextBoxApa;
        protected WinIKSZ_Szoc.UserControls.TempControl TempControlSzuloiFJog;
        protected SqlDataSource DSTempControlSzuloiFJog;
        protected Panel PanelSzuloiFJog;
        protected Label LabelApaAnya;
        protected DropDownListDB DropDownListDBApaAnya;
        protected RequiredFieldValidator ValApaAnya;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender4;
        protected UserControls.InputDate InputDateSzunetel;
        protected Label LabelHatarozatSzunet;
        protected TextBoxDB TextBoxDBHatarozatSzunet;
        protected Label LabelSzunetoka;
        protected TextBoxDB TextBoxDBSzunetoka;
        protected UserControls.InputDate InputDateFeleled;
        protected Label LabelHatarozatFeleled;
        protected TextBoxDB TextBoxDBHatarozatFeleled;
        protected TextBoxDB TextBoxDBApaAnyaStr;
        protected Panel PanelSzuloiFJogMegszunt;
        protected UserControls.InputDate InputDateSzuloiFJogMegszunt;
        protected Label LabelSzuloiFJogMegszHatsz;
        protected TextBoxDB TextBoxDBSzuloiFJogMegszHatsz;
        protected Label LabelSzuloiFJogMegszOka;
        protected DropDownList DropDownListSzuloiFJogMegszOka;
        protected UserControls.InputDate InputDateSzuloiFJogMegszuntApa;
        protected Label LabelSzuloiFJogMegszHatszApa;
        protected TextBoxDB TextBoxDBSzuloiFJogMegszHatszApa;
        protected Label LabelSzuloiFJogMegszOkaApa;
        protected DropDownList DropDownListSzuloiFJogMegszOkaApa;
        protected GyamHivatal.Common.KozvetitoiEljaras MyKozvetitoiEljaras;
        protected Panel PanelTanulmanyok;
        protected Label lBlAltIskAlso;
        protected UserControls.InputText InputTextAlsoTagTol_;
        protected UserControls.InputText InputTextAlsoTagIg_;
        protected GraphicalCheckBox GraphicalCheckBoxAlsoTagTulkorosGyermek_;
        protected Label lBlAltIskFelso;
        protected UserControls.InputText InputTextFelsoTagTol_;
        protected UserControls.InputText InputTextFelsoTagIg_;
        protected GraphicalCheckBox GraphicalCheckBoxFelsoTagTulkorosGyermek_;
        protected Label lBlKozepfok;
        protected UserControls.InputText InputTextKozepfIskTol_;
        protected UserControls.InputText InputTextKozepfIskIg_;
        protected GraphicalCheckBox GraphicalCheckBoxKozepfIskTulkorosGyermek_;
        protected Label lBlFelsofok;
        protected UserControls.InputText InputTextFelsofIskTol_;
        protected UserControls.InputText InputTextFelsofIskIg_;
        protected WinIKSZ_Szoc.UserControls.TempControl TempControlHHH;
        protected SqlDataSource dsHHH;
        protected Panel PanelHHH;
        protected DropDownListDB DropDownListDBHH_v_HHH;
        protected UserControls.InputTextSimple InputTextSimpleKezdeteHatszam;
        protected UserControls.InputDate InputDateKelte;
        protected UserControls.InputDate InputDateJogeros;
        protected UserControls.BreakLine BreakLine2H3H01;
        protected UserControls.InputDate InputDateHHHKezdete;
        protected UserControls.InputDate InputDateHHHVege;
        protected WinIKSZ_Szoc.UserControls.ImageLinkButton ILBVegeCalc;
        protected UserControls.BreakLine BreakLine2H3H02;
        protected Label LabelHHHOka1;
        protected DropDownListDB DropDownListDBHHHOka1;
        protected Label labelHHHOka2;
        protected DropDownListDB DropDownListDBHHHOka2;
        protected Label labelHHHOka3;
        protected DropDownListDB DropDownListDBHHHOka3;
        protected Label LabelIskola;
        protected DropDownListDB DropDownListDBIskola;
        protected UserControls.BrowseButton BrowseButtonIntezmeny;
        protected Label LabelTamogatas;
        protected TextBoxInPairs TextBoxInPairsEllfevetelID;
        protected UserControls.BrowseButton BrowseButtonEllFelvetel;
        protected Label lblHHHTobbiGyerek;
        protected ImageButton IMGbtnHHHTobbiGyerek;
        protected TextBoxDB TextBoxDBPrimaryKey;
        protected UserControls.Popup PopupIntezmeny;
        protected UserControls.Popup PopupEllFelvetel;
        protected UserControls.Popup PopupSZKJogiSzemelyID;

        /// <summary>
        /// Lists active JogiSzemely rows whose Nev contains any of the listed fragments. The
        /// DropDownListDBIskola fill and PopupIntezmeny.myInitD2 both use this query with
        /// IntezmenyPK, so the list and the browse popup offer the same rows.
        /// </summary>
        private static readonly string IntezmenySQL = @"SELECT  JogiSzemelyID , Nev  FROM JogiSzemely WHERE Aktiv = 1 AND  (Nev LIKE '%gim%' OR Nev LIKE '%ölcs%' OR Nev LIKE '%isk%' OR Nev LIKE '%vod%' OR Nev LIKE '%alapít%' OR Nev LIKE '%gond%'OR Nev LIKE '%gyer%' OR Nev LIKE '%csal%' OR Nev LIKE '%házi%' OR Nev LIKE '%okta%' OR Nev LIKE '%egyet%' OR Nev LIKE '%egyet%' OR Nev LIKE '%főisk%' OR Nev LIKE '%szakköz%' OR Nev LIKE '%szakmun%' OR Nev LIKE '%szak%' OR Nev LIKE '%tech%' OR Nev LIKE '%tek%')";
        private static readonly string IntezmenyPK = "JogiSzemelyID";

        /// <summary>
        /// Turns an ID into a string that holds only an invariant-culture integer before it is
        /// spliced into SQL text. For example, " 0042 " parses to 42 and comes back as "42", and
        /// "-5" stays "-5". Non-numeric text, an empty string or a null value (which
        /// Convert.ToString turns into "") throws FormatException. A value outside the long range
        /// throws OverflowException.
        /// </summary>
        private static string IdLiteral(object value)
        {
            return long.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #region Pluss fields
        /// <summary>
        /// Column names of SzeUgyfelPlusGyHiv. Post pairs each name with the control at the same
        /// index of GetPlusControls, so both arrays must keep the same length and order (seven
        /// entries each). A new array is built on every read.
        /// </summary>
        public string[] GetPlusFields
        {
            get
            {
                return new string[]
                {
                    "KozvEljaras",
                    "KozvEElrendeles",
                    "KozvETipus",
                    "KozvEKoltsegMentesitett",
                    "KozvEDijKotEredmenytelen",
                    "KozvEKozvetitok",
                    "KozvEKozvID"
                };
            }
        }

        /// <summary>
        /// The MyKozvetitoiEljaras controls that hold the extra fields, in the same order as
        /// GetPlusFields. Load finds each control's column through the control's ID or Field, not
        /// through its position.
        /// </summary>
        public Control[] GetPlusControls
        {
            get
            {
                return new Control[]
                {
                    MyKozvetitoiEljaras.GetCheckBoxKozvEljaras,
                    MyKozvetitoiEljaras.GetInputDropDownKozvEElrendeles,
                    MyKozvetitoiEljaras.GetInputDropDownKozvETipus,
                    MyKozvetitoiEljaras.GetGraphicalCheckBoxKozvEKoltsegMentesitett,
                    MyKozvetitoiEljaras.GetGraphicalCheckBoxKozvEDijKotEredmenytelen,
                    MyKozvetitoiEljaras.GetInputDropDownKozvEKozvetitok,
                    MyKozvetitoiEljaras.GetTextBoxInPairsKozvEKozvID
                };
            }
        }

        /// <summary>
        /// Write-only switch that shows or hides GraphicalCheckBoxNeveloSzulo and
        /// InputTextNeveloszuloiHalozat together.
        /// </summary>
        public bool NeveloszuloiHalozatVisible
        {
            set
            {
                Fuggvenyek.Control_Functions.setControlsVisible(value, new Control[] { GraphicalCheckBoxNeveloSzulo, InputTextNeveloszuloiHalozat });
            }
        }

        /// <summary>
        /// Reads and writes one client's row in SzeUgyfelPlusGyHiv. The caller must set pars,
        /// Controls, an already open conn and ugyfelid before calling Load or Post. The connection
        /// stays owned by the caller's using block.
        /// </summary>
        private class SzeUgyfelPlusGyHiv
        {
            public string[] pars = null;
            public Control[] Controls;
            public SqlConnection conn = null;
            public string ugyfelid = "";

            public void Load()
            {
                // Joins the column names with commas. For example, ["A","B","C"] becomes "A,B,C",
                // because the flag puts a comma before every name except the first.
                string parsConcat = string.Empty;
                bool egytobb = true;
                foreach (string par in pars)
                {
                    if (!egytobb)
                        parsConcat += ",";
                    else
                        egytobb = false;
                    parsConcat += par;
                }

                // ugyfelid passes through IdLiteral, so a non-numeric ID throws here before any
                // SQL is sent.
                DataRowCollection drc = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(conn,
                    $"SELECT TOP 1 {parsConcat} FROM SzeUgyfelPlusGyHiv WHERE UgyfelID = {IdLiteral(ugyfelid)}", null, null, true);

                // With no row, the controls keep whatever they already show, which is why
                // SelectedIndexChanged calls MyKozvetitoiEljaras.Clear() first.
                if (drc != null && drc.Count > 0)
                    foreach (Control c in Controls)
                    {
                        // Column values are matched by name. A plain CheckBox uses its ID with
                        // "CheckBox" removed, so an ID of "CheckBoxX" reads column "X". The other
                        // controls use their Field property. A checkbox is checked when the
                        // value's text starts with "T" in any case: a bit column's "True" checks
                        // it, while "False" or DBNull ("") clears it.
                        if (c is CheckBox)
                            ((CheckBox)c).Checked = drc[0][((CheckBox)c).ID.Replace("CheckBox", string.Empty)].ToString().ToUpper().StartsWith("T");
                        else if(c is BelneDex.GraphicalCheckBox)
                            ((GraphicalCheckBox)c).Checked = drc[0][((GraphicalCheckBox)c).Field].ToString().ToUpper().StartsWith("T");
                        else if (c is UserControls.InputDropDown)
                            ((UserControls.InputDropDown)c).Value = drc[0][((UserControls.InputDropDown)c).Field].ToString();
                        else if(c is BelneDex.TextBoxInPairs)
                            ((BelneDex.TextBoxInPairs)c).loadDataNullable(drc[0][((BelneDex.TextBoxInPairs)c).Field].ToString());
                    }
            }

            /// <summary>
            /// Replaces the client's row in one batch: the DELETE and then the INSERT. Values are
            /// listed in Controls order, so they line up with the column list only while pars and
            /// Controls match index for index.
            /// </summary>
            public void Post()
            {
                string parsConcat = string.Empty;
                bool egytobb = true;
                foreach (string par in pars)
                {
                    if (!egytobb)
                        parsConcat += ",";
                    else
                        egytobb = false;
                    parsConcat += par;
                }

                string valuesConcat = string.Empty;
                List<SqlParameter> parameters = new List<SqlParameter>();
                egytobb = true;
                foreach (Control c in Controls)
                {
                    if (!egytobb)
                        valuesConcat += ",";
                    else
                        egytobb = false;

                    // Checkbox states go into the SQL text as the literals 1 or 0. Dropdown and
                    // TextBoxInPairs values become numbered parameters instead. For example, a
                    // checked box, then a dropdown, then a pairs box gives "1,@p0 ,@p1 ".
                    if (c is CheckBox)
                        valuesConcat += ((CheckBox)c).Checked ? "1" : "0";
                    else if (c is BelneDex.GraphicalCheckBox)
                        valuesConcat += ((GraphicalCheckBox)c).Checked ? "1" : "0";
                    else if (c is UserControls.InputDropDown)
                        valuesConcat += AddParameter(parameters, ((UserControls.InputDropDown)c).Value);
                    else if (c is BelneDex.TextBoxInPairs)
                        valuesConcat += AddParameter(parameters, ((BelneDex.TextBoxInPairs)c).TextId);
                }

                // Formatted once and used in both the DELETE and the INSERT, so both statements
                // target the same client.
                string ugyfelidLiteral = IdLiteral(ugyfelid);
                Fuggvenyek.DBFuncs.execSqlcon(conn,
                    $@"
                        DELETE SzeUgyfelPlusGyHiv WHERE UgyfelID = {ugyfelidLiteral};
                        INSERT INTO SzeUgyfelPlusGyHiv (UgyfelID,{parsConcat}) VALUES ({ugyfelidLiteral},{valuesConcat});
                    ", parameters.ToArray());
            }

            private static string AddParameter(List<SqlParameter> parameters, object value)
            {
                string text = Convert.ToString(value);
                string name = "@p" + parameters.Count;
                parameters.Add(new SqlParameter(name, string.IsNullOrEmpty(text) ? (object)DBNull.Value : text));
                return name + " ";
            }
        }
        #endregion

        #region Page_load
        protected void Page_Load(object sender, EventArgs e)
        {
            #region Default, change if Needed
            // The cast throws InvalidCastException if the page is placed under any other master
            // page type.
            MyMasterPage = (UgyfelAll)Page.Master;
            MyMasterControl = MyMasterPage.MasterControl;

            MasterControl.ControlFunctions.DesignFunctions.setPanelColor(PanelTanulmanyok, true);
            #endregion

            // Request.Params looks in the query string, form, cookies and server variables. The
            // flag is true only when PARS_TIPUSID is present and not empty.
            bool LCSParsTipIDHas = Request.Params["PARS_TIPUSID"] != null && !string.IsNullOrEmpty(Request.Params["PARS_TIPUSID"]);
            if (!IsPostBack)
            {
                // The master's ElozoVezNev and ElozoUtoNev controls are made visible for the
                // first-load setup and hidden again at its end.
                Fuggvenyek.Control_Functions.setControlsVisible(true, new Control[] { MyMasterPage.GetElozoVezNev, MyMasterPage.GetElozoUtoNev });

                // Both parents' termination-reason lists are filled from the same
                // ListaData.SzuloiFelugyelet.MegszOka array.
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListSzuloiFJogMegszOka, ListaData.SzuloiFelugyelet.MegszOka, false, false, "");
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListSzuloiFJogMegszOkaApa, ListaData.SzuloiFelugyelet.MegszOka, false, false, "");

                // GraphicalCheckBoxJavIntNev is shown when no PARS_TIPUSID is given or when it is
                // exactly "L".
                GraphicalCheckBoxJavIntNev.Visible = !LCSParsTipIDHas || Request.Params["PARS_TIPUSID"] == "L"; 
                if (LCSParsTipIDHas)
                {
                    // "F" hides the foster-parent checkbox, relabels InputTextNeveloszuloiHalozat
                    // and hides the two guardian checkboxes. "C" also shows
                    // InputPairsButtonSZKJogiSzemelyID. "A", "B", "D" and "Q" only hide the
                    // network controls. Any other code, "L" included, leaves these controls as
                    // they are.
                    switch (Request.Params["PARS_TIPUSID"])
                    {
                        case "F":
                                GraphicalCheckBoxNeveloSzulo.Visible = false;
                                InputTextNeveloszuloiHalozat.LabelTextWithBR = "A gyermekvédelmi gyámot foglalkoztató $területi gyermekvédelmi szakszolgálat megnevezése:";
                            NeveloszuloiHalozatVisible = false;
                                GraphicalCheckBoxGyamsKizart.Visible = false;
                                GraphicalCheckBoxNevezettGyam.Visible = false;
                            break;
                        case "B":
                            NeveloszuloiHalozatVisible = false;
                            break;
                        case "A":
                            NeveloszuloiHalozatVisible = false;
                            break;
                        case "C":
                            NeveloszuloiHalozatVisible = false;
                            InputPairsButtonSZKJogiSzemelyID.Visible = true;
                            break;
                        case "D":
                            NeveloszuloiHalozatVisible = false;
                            break;
                        case "Q":
                            NeveloszuloiHalozatVisible = false;
                            break;
                    }
                    // Runs for every non-empty PARS_TIPUSID: the financial panel is hidden and its
                    // checkbox cleared.
                    MyMasterPage.GetPenzugyiAdatokPanel.Visible = false;
                    MyMasterPage.GetGraphicalCheckBoxSzlaCheck.Checked = false;
                }

                // The same query fills all three reason lists, so they offer identical options.
                // This is what lets UgyfelSzoc_Click compare their selected values directly.
                string sql = "SELECT HHHOKID, Rovidites Nev FROM SzeHalomozottanHatranyoshelyzetOk";
                string hhhokid = "HHHOKID";
                Fuggvenyek.Control_Functions.fillControl(DropDownListDBHHHOka1, sql, hhhokid, string.Empty, true);
                Fuggvenyek.Control_Functions.fillControl(DropDownListDBHHHOka2, sql, hhhokid, string.Empty, true);
                Fuggvenyek.Control_Functions.fillControl(DropDownListDBHHHOka3, sql, hhhokid, string.Empty, true);
                Fuggvenyek.Control_Functions.fillControl(DropDownListDBIskola,IntezmenySQL, IntezmenyPK, string.Empty, true);

                Fuggvenyek.Control_Functions.setControlsVisible(false,new Control[] { MyMasterPage.GetElozoVezNev, MyMasterPage.GetElozoUtoNev });
            }
            // This is a substring test, so any of the single codes F, P, E, C, A, D, O or Q
            // matches, and so does a longer value found inside that string. The relabel runs on
            // every request, postbacks included.
            if(LCSParsTipIDHas && "FPECADOQ".Contains(Request.Params["PARS_TIPUSID"]))
            {
                MyMasterPage.GraphicalCheckBoxElsodlegesText = "Postacím";
            }

            // Added before MyMasterPage.init() and before SelectedIndexChanged further down, so on
            // the same event this handler fires first.
            MyMasterPage.GridViewDatas.SelectedIndexChanged += new EventHandler(SelectedIndexChangedBefore);
            // onPostAndUpdateBefore goes on both the edit and post buttons ahead of
            // onPostAndUpdate. That way it can set IsMasterError before the save handler checks
            // it.
            MyMasterPage.MasterControl.getEditButton().Click += new ImageClickEventHandler(onPostAndUpdateBefore);
            MyMasterPage.MasterControl.getPostButton().Click += new ImageClickEventHandler(onPostAndUpdateBefore);
            Extensions.SetColumnHidden(MyMasterPage.GridViewDatas, new string[] { "Adoszam"});
            MyMasterPage.init();
            MyMasterPage.setDataPanels(new Panel[] { PanelTanulmanyok, PanelSzuloiFJogMegszunt, divSzuletes, divNagykoru, divOnjogu, divGyam, divKepzelt, divNevSzulo, divJavIntNev, divGyerSzakEllat, PanelSZKJogiSzemelyID },new Panel[] { DivApaAnya });
            // Tabs 2 and 3 are set up only for users who are not BoolIntezmenyDolgozo, unless
            // BoolMindenSzemely is set. The block at the first-load visibility step uses the same
            // condition.
            if (!MyMasterPage.BoolIntezmenyDolgozo || MyMasterPage.BoolMindenSzemely)
            {
                MyMasterPage.TempInitTabPanel2("Szülő felügyeleti jog", TempControlSzuloiFJog, PanelSzuloiFJog, DSTempControlSzuloiFJog, "GyHivSzuloiFelugyeletFJogSzunet", "SzunetID", "FKID", null);
                MyMasterPage.TempInitTabPanel3("Tanulmányi idő",null, PanelTanulmanyok, null, null, null, null, null);
                
            }
            
            // Tab 4 is enabled when PARS_TIPUSID is missing or empty, or when it starts with "M",
            // such as "M" or "MA".
            MyMasterPage.TabPanel4Enabled = string.IsNullOrEmpty(Request.Params["PARS_TIPUSID"]) || Request.Params["PARS_TIPUSID"].StartsWith("M");
            MyMasterPage.GetTab2H3H.Enabled = true;
            MyMasterPage.TempInitTabPanel4("Hátrányos - Halmozottan Hátrányos Helyzet", TempControlHHH, PanelHHH, dsHHH, "SzeUgyfelHHH", "SzUgyfelHHHID", null, null);
            TempControlHHH.GridViewtemp.SelectedIndexChanged += new EventHandler(this.UgyfelSzoc_SelectedIndexChanged);
            TempControlHHH.ButtonAdd.Click += new ImageClickEventHandler(this.UgyfelSzocHHHNew_Click);
            // The temp control's built-in save is switched off, and UgyfelSzoc_Click is attached
            // in its place. That handler validates the reasons before calling tempSave itself.
            TempControlHHH.disableSaveHandler();
            TempControlHHH.ButtonSave.Click += new ImageClickEventHandler(this.UgyfelSzoc_Click);
            // ButtonAdd now has two handlers that run in the order added. UgyfelSzocHHHNew_Click
            // prefills FelvetelID from the session, then TempControlHHHAdd resets the status list.
            TempControlHHH.ButtonAdd.Click += new ImageClickEventHandler(TempControlHHHAdd);
            DropDownListDBHH_v_HHH.SelectedIndexChanged += new EventHandler(DropDownListDBHH_v_HHH_SelectedIndexChanged);
            PopupIntezmeny.myInitD2(BrowseButtonIntezmeny, "JogiSzemely", DropDownListDBIskola, IntezmenySQL, IntezmenyPK, new Panel[] { PanelHHH });
            ILBVegeCalc.setEvent(OnILBVegeCalc);

            MyMasterPage.GridViewDatas.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);
            MyMasterPage.MasterControl.getEditButton().Click += new ImageClickEventHandler(onPostAndUpdate);
            MyMasterPage.MasterControl.getPostButton().Click += new ImageClickEventHandler(onPostAndUpdate);
            MyMasterPage.MasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);

            // Same pattern as the HHH tab: OnSaveSzuloi fills TextBoxDBApaAnyaStr before calling
            // tempSave.
            TempControlSzuloiFJog.disableSaveHandler();
            TempControlSzuloiFJog.ButtonSave.Click += new ImageClickEventHandler(OnSaveSzuloi);
            
            // These role-based visibility changes run only on the first request. Each one uses the
            // master page's role flags, and most of them do not apply when BoolMindenSzemely is
            // set.
            if (!IsPostBack && MyMasterPage.BoolGondnok && !MyMasterPage.BoolMindenSzemely)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(true, new Control[] { MyMasterPage.PanelGondnokStati});
            }

            if (!IsPostBack && MyMasterPage.BoolGyermek)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(true, new Control[] { divSzuletes, divNagykoru, divOnjogu });
            }
            if (!IsPostBack && (!MyMasterPage.BoolIntezmenyDolgozo || MyMasterPage.BoolMindenSzemely))
            {
                Fuggvenyek.Control_Functions.setControlsVisible(true, new Control[] { InputTextSzemelyiSzam, InputDateNagykoruvaValas,ILBNagykoruvaValasCalc });
                MyMasterPage.setMustBirthplace();
            }
            if (!IsPostBack && MyMasterPage.BoolFelnott)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(true, new Control[] { divKepzelt});
            }
            if (!IsPostBack && MyMasterPage.BoolGyamsag)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(false, new Control[] { divGyam});
            }
            if (!IsPostBack && MyMasterPage.BoolAnyakonyvV && !MyMasterPage.BoolMindenSzemely)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(false, new Control[] { MyMasterPage.PanelPenzugyiAdatok });
            }
            if(!IsPostBack && MyMasterPage.BoolIntezmenyDolgozo && !MyMasterPage.BoolMindenSzemely)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(false, new Control[] { MyMasterPage.PanelGazdasAktiv, MyMasterPage.PanelExtraNevek, MyMasterPage.PanelAktivitas });
            }
            if(!IsPostBack && !MyMasterPage.BoolMindenSzemely && (MyMasterPage.BoolAnyakonyvV||MyMasterPage.boolOrvos|| MyMasterPage.boolVedono))
            {
                MyMasterPage.disableAnyjaNeveSzulIdoHely(true);
            }
            // For Rontott records, the age calculator button gets the no-op EmptyEvent instead of
            // OnNagykoruvaValasCalc, so clicking it changes nothing.
            if (!MyMasterPage.GetGraphicalCheckBoxRontott.Checked)
            {
                ILBNagykoruvaValasCalc.setEvent(new EventHandler(OnNagykoruvaValasCalc));
            }
            else
            {
                ILBNagykoruvaValasCalc.setEvent(new EventHandler(EmptyEvent));
            }
            GraphicalCheckBoxNeveloSzulo.CheckedChanged += new EventHandler(OnNeveloSzuloChange);
            PopupSZKJogiSzemelyID.myInit(InputPairsButtonSZKJogiSzemelyID.GetButton, "JogiSzemely", InputPairsButtonSZKJogiSzemelyID.GetPairs, "jsz.JogiSzemelyID",new Panel[] { MyMasterPage.Paneladatok, MyMasterControl.getPanelBTN() });

            MyMasterPage.MasterControl.addEventVisiblePluss(new EventHandler(MyMasterPage.onKirendeltsegVisible), new ImageClickEventHandler(MyMasterPage.onKirendeltsegVisible));
        }

        /// <summary>
        /// LoadComplete runs after the postback event handlers, so the label reflects
        /// InputDateKelte as those handlers left it. A Kelte in 2017 or earlier gives "Jogerős:",
        /// and one in 2018 or later gives "Végleges:". An empty Kelte leaves the label unchanged.
        /// The delete button is hidden on every request.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if(((TextBox)InputDateKelte.GetTextBoxDB).Text != string.Empty)
            {
                if (InputDateKelte.Date.Year < 2018)
                {
                    InputDateJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateJogeros.LabelDate = "Végleges:";
                }
            }
            MyMasterControl.setVisibleDelete(false);
        }

        /// <summary>
        /// Sets InputDateNagykoruvaValas to the birth date plus 18 years. A birth on 15 March gives
        /// 15 March eighteen years later. A 29 February birth gives 28 February, because AddYears
        /// clamps to the month's last day and that year is never a leap year. DateTime.Parse uses
        /// the current culture. On a parse failure the field is cleared and a message is shown.
        /// </summary>
        private void OnNagykoruvaValasCalc(object sender, EventArgs e)
        {
            if(string.IsNullOrEmpty(MyMasterPage.TextSzulIdo))
            {
                MSGNagykoruvaValasCalc.myInitPage("Adja meg előbb az ügyfél születési dátumát.", 400.ToString());
            }
            else
            {
                try
                {
                    InputDateNagykoruvaValas.Text = DateTime.Parse(MyMasterPage.TextSzulIdo).AddYears(18).ToStr(true, false);
                }
                catch(Exception ex)
                {
                    ex.ToString();
                    InputDateNagykoruvaValas.Text = String.Empty;
                    MSGNagykoruvaValasCalc.myInitPage("Nem sikerült dátumként értelmezni a születési időt" +
                "\r\nA születési időt 'ÉÉÉÉ.HH.NN' formátumban adja meg.", 400.ToString());
                }
            }
        }

        /// <summary>
        /// The selected parent's display text is copied into TextBoxDBApaAnyaStr before tempSave
        /// runs, so it is present at save time.
        /// </summary>
        private void OnSaveSzuloi(object sender, ImageClickEventArgs e)
        {
            TextBoxDBApaAnyaStr.Text = DropDownListDBApaAnya.SelectedItem.Text;
            TempControlSzuloiFJog.tempSave();
        }
        #endregion

        #region miscellaneous
        /// <summary>
        /// Runs SqlViews.SQL_SZULOADATOK_MINIMAL twice, with the client ID as {0} and 1 or 2 as
        /// {1}, and loads the results into TextBoxApa and TextBoxAnya. A returned row with values
        /// "X" and "Y" shows as "X | Y", and no row leaves the box empty. Exceptions are rethrown
        /// only for admins; other users silently see the boxes unchanged.
        /// </summary>
        private void loadSzulok(string uid)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    // A newly constructed connection is closed, so this always opens it.
                    if (con.State.Equals(ConnectionState.Closed))
                    {
                        con.Open();
                    }
                    string uidLiteral = IdLiteral(uid);
                    DataRowCollection apaAdatok = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con,string.Format(SqlViews.SQL_SZULOADATOK_MINIMAL, uidLiteral, 1), null, null, true);
                    DataRowCollection anyaAdatok = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con,string.Format(SqlViews.SQL_SZULOADATOK_MINIMAL, uidLiteral, 2), null, null, true);
                    TextBoxAnya.Text = ((anyaAdatok != null && anyaAdatok.Count > 0) ? anyaAdatok[0][0].ToString() + " | " : string.Empty) + ((anyaAdatok != null && anyaAdatok.Count > 0) ? anyaAdatok[0][1].ToString() : string.Empty);
                    TextBoxApa.Text = ((apaAdatok != null && apaAdatok.Count > 0) ? apaAdatok[0][0].ToString() + " | " : string.Empty) + ((apaAdatok != null && apaAdatok.Count > 0) ? apaAdatok[0][1].ToString() : string.Empty);
                }
            }
            catch (Exception ex)
            {
                if (MyMasterPage.MasterPage.IsAdmin)
                    throw ex;
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so the network input shows when the checkbox is
        /// checked or when PARS_TIPUSID equals "F". Other handlers call this with null arguments to
        /// resync visibility after loading or clearing.
        /// </summary>
        private void OnNeveloSzuloChange(object sender, EventArgs e)
        {
            InputTextNeveloszuloiHalozat.Visible = GraphicalCheckBoxNeveloSzulo.Checked || Request.Params["PARS_TIPUSID"] != null && Request.Params["PARS_TIPUSID"].Equals("F");
        }
        #endregion

        #region Events

        /// <summary>
        /// Runs before the master's own selection handling. It calls createOtherUserControls.
        /// </summary>
        private void SelectedIndexChangedBefore(object sender, EventArgs e)
        {
            createOtherUserControls();
        }

        /// <summary>
        /// Only the edit button (ClientID "ImageButtonMaster_EditButton") runs the Rontott check.
        /// If CheckUgyfelBeforeRontott returns any field text, the error flag is set and the method
        /// returns before the study-year checks. Admins also see the returned field list.
        /// </summary>
        protected void onPostAndUpdateBefore(object sender, EventArgs e)
        {
            if (((ImageButton)sender).ClientID.Equals("ImageButtonMaster_EditButton"))
            {
                if (MyMasterPage.Rontott)
                {
                    string rontottFields = MyMasterPage.CheckUgyfelBeforeRontott(MyMasterPage.MasterPage.getDBTipus(), MyMasterControl.getSelectedID());
                    if(!rontottFields.Equals(string.Empty))
                    {
                        
                        if (MyMasterPage.MasterPage.IsAdmin)
                        {
                            MyMasterPage.MasterPage.setLBLMessage("<br>Az Ügyfélhez létezik rögzített tétel, ezért nem lehet 'Rontott' állapotba állítani!<br/>" + rontottFields, false);
                        }
                        else
                        {
                            MyMasterPage.MasterPage.setLBLMessage("<br>Az Ügyfélhez létezik rögzített tétel, ezért nem lehet 'Rontott' állapotba állítani!", false);
                        }
                        MyMasterPage.IsMasterError = true;
                        return;
                    }
                }
            }
            // The four range checks run before the cross-level check. A range error clears both of
            // its fields, so an empty field is then skipped by the cross-level comparisons.
            createOtherUserControls();
            UserError(InputTextAlsoTagTol_, InputTextAlsoTagIg_, lBlAltIskAlso.Text);
            UserError(InputTextFelsoTagTol_, InputTextFelsoTagIg_, lBlAltIskFelso.Text);
            UserError(InputTextKozepfIskTol_, InputTextKozepfIskIg_, lBlKozepfok.Text);
            UserError(InputTextFelsofIskTol_, InputTextFelsofIskIg_, lBlFelsofok.Text);
            // The arguments map as follows: the end of the lower primary grades against the start
            // of the upper primary grades, the end of the upper primary grades against the start
            // of secondary school, and the end of secondary school against the start of higher
            // education.
            UserError(InputTextAlsoTagIg_, InputTextFelsoTagTol_, InputTextFelsoTagIg_, InputTextKozepfIskTol_, InputTextKozepfIskIg_, InputTextFelsofIskTol_);
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            // getSelectedID is also the client ID that SzeUgyfelPlusGyHiv and the HHH query below
            // use.
            loadSzulok(MyMasterPage.MasterControl.getSelectedID());
            DivApaAnya.Visible = true;

            removeOtherUserControls(true);
            OnNeveloSzuloChange(null, null);

            // DisablePanels puts the loaded record into view mode. onPostAndUpdate calls
            // EnablePanels after a save.
            MyMasterPage.DisablePanels();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                // The sibling button is set only when the client has a KepviseloID. Otherwise it
                // keeps its earlier visibility. It is shown when the representative has more than
                // one client and this client has at least one SzeUgyfelHHH row. The EXISTS query
                // returns 1 or 0.
                if(!string.IsNullOrEmpty(MyMasterPage.KepviseloID))
                {
                    int kepviseltekSzama = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, $"SELECT count(*) AS ossz FROM SzeUgyfel AS u WHERE u.KepviseloID = {IdLiteral(MyMasterPage.KepviseloID)}", null, "ossz", false);

                    if(kepviseltekSzama > 1 && Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, $"SELECT (CASE WHEN EXISTS (SELECT 1 FROM SzeUgyfelHHH AS hhh WHERE hhh.UgyfelID = {IdLiteral(MyMasterControl.getSelectedID())}) THEN 1 ELSE 0 END) osszes", null, "osszes", false) > 0)
                    {
                        IMGbtnHHHTobbiGyerek.Visible = true;
                    }
                    else
                    {
                        IMGbtnHHHTobbiGyerek.Visible = false;
                    }
                }
             
                // Clearing first keeps the previous client's values from showing when this client
                // has no SzeUgyfelPlusGyHiv row.
                MyKozvetitoiEljaras.Clear();
                SzeUgyfelPlusGyHiv sugh = new SzeUgyfelPlusGyHiv()
                {
                    pars = GetPlusFields,
                    Controls = GetPlusControls,
                    conn = con,
                    ugyfelid = MyMasterControl.getSelectedID()
                };
                sugh.Load();

                // The three handlers are called with null arguments after loading, to refresh the
                // dependent controls for the loaded values.
                MyKozvetitoiEljaras.OnKozvEljarasChecked(null, null);
                MyKozvetitoiEljaras.OnTipus(null, null);
                MyKozvetitoiEljaras.OnKozvetitok(null, null);
            }
           
            MyMasterPage.UgyfelIDAfterEditPost = string.Empty;

            // For PARS_TIPUSID "J" the TAJ number is neither Must nor Required. onNew and
            // onPostAndUpdate repeat this step.
            if (Request.Params["PARS_TIPUSID"] != null && Request.Params["PARS_TIPUSID"].Equals("J"))
            {
                MyMasterPage.GetInputTextTAJSzam.Must = false;
                MyMasterPage.GetInputTextTAJSzam.Required = false;
            }
            // A Rontott record gets the listed panels locked, both temp tab button sets disabled,
            // the mediation controls set to Rontott, the personal ID made read-only and the
            // calculator image greyed.
            if (MyMasterPage.GetGraphicalCheckBoxRontott.Checked)
            {
                MyMasterPage.SetRontott();
                Panel[] RontottLetiltandok = new Panel[]
                {
                    divNagykoru,
                    divKepzelt,
                    divSzuletes,
                    divOnjogu,
                    divGyam,
                    divNevSzulo,
                    divJavIntNev,
                    divGyerSzakEllat,
                    DivApaAnya,
                    PanelSzuloiFJog,
                    PanelSzuloiFJogMegszunt,
                    PanelTanulmanyok
                };

                Fuggvenyek.RontottAllpot(RontottLetiltandok, true);
                TempControlSzuloiFJog.setButtonsEnabledProperty(false);
                TempControlHHH.setButtonsEnabledProperty(false);
                MyKozvetitoiEljaras.SetRontott();
                InputTextSzemelyiSzam.ReadOnly = true;
                ILBNagykoruvaValasCalc.ImageUrl = "~/images_elemek/KSZH_CALC_COLORLESS_28_28.png";
            }
        }
        
        /// <summary>
        /// No-op handler attached to the age calculator button for Rontott records.
        /// </summary>
        private void EmptyEvent(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Resets the page's own fields for a new client. It hides the parents panel, clears the
        /// foster checkbox and resyncs its input, empties PanelSzuloiFJogMegszunt and the mediation
        /// controls, and clears UgyfelIDAfterEditPost.
        /// </summary>
        protected void onNew(object sender, ImageClickEventArgs e)
        {
            DropDownListKepzeltSzemely.SelectedIndex = 0;

            DivApaAnya.Visible = false;
            GraphicalCheckBoxNeveloSzulo.Checked = false;
            OnNeveloSzuloChange(null, null);
            TempTables.clearPanelsContent(new Panel[] { PanelSzuloiFJogMegszunt});

            MyMasterPage.UgyfelIDAfterEditPost = string.Empty;
            MyKozvetitoiEljaras.Clear();
            if (Request.Params["PARS_TIPUSID"] != null && Request.Params["PARS_TIPUSID"].Equals("J"))
            {
                MyMasterPage.GetInputTextTAJSzam.Must = false;
                MyMasterPage.GetInputTextTAJSzam.Required = false;
            }
        }
        protected void onPostAndUpdate(object sender, EventArgs e)
        {
            // Set by onPostAndUpdateBefore or by UserError on failed validation. In that case the
            // extra fields are not written.
            if (MyMasterPage.IsMasterError)
            {
                return;
            }
            MyMasterPage.setLBLMessage("", false);

            removeOtherUserControls(true);

            MyMasterPage.EnablePanels();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                con.Open();
                // The extra fields are written only when UgyfelIDAfterEditPost holds an ID. The
                // connection is already open at this point and is disposed by the using block
                // either way.
                if (string.IsNullOrEmpty(MyMasterPage.UgyfelIDAfterEditPost))
                    return;

                //Ügyfélutáni mezők...
                SzeUgyfelPlusGyHiv sugh = new SzeUgyfelPlusGyHiv()
                {
                    pars = GetPlusFields,
                    Controls = GetPlusControls,
                    conn = con,
                    ugyfelid = MyMasterPage.UgyfelIDAfterEditPost
                };
                // Post deletes and reinserts the client's SzeUgyfelPlusGyHiv row from the current
                // control values.
                sugh.Post();
            }

            if (Request.Params["PARS_TIPUSID"] != null && Request.Params["PARS_TIPUSID"].Equals("J"))
            {
                MyMasterPage.GetInputTextTAJSzam.Must = false;
                MyMasterPage.GetInputTextTAJSzam.Required = false;
            }
            
        }

        #region technical Functions
        
        private void createOtherUserControls()
        {
        }

        private void removeOtherUserControls(bool KellMentes)
        {
        }

        private void OnTipusIDChange(object sender, EventArgs e)
        {
            // Tab 2H3H is visible when the TipusID dropdown is not empty and its value is found in
            // "LJ", so "L" and "J" qualify. The representative and family panels show for "L" or
            // when getDBTipus() returns 1.
            MyMasterPage.GetTab2H3H.Visible = !MyMasterPage.GetInputDropDownTipusID.IsEmpty && "LJ".Contains(MyMasterPage.GetInputDropDownTipusID.Value);
            MyMasterPage.GetPanelkepviseloA.Visible = MyMasterPage.GetPanelCsaladiAdatok.Visible = MyMasterPage.GetInputDropDownTipusID.Value.Equals("L") || MyMasterPage.MasterPage.getDBTipus() == 1;
        }
        #endregion
        #endregion
        #region HHH-2022
        private void UgyfelSzoc_Click(object sender, ImageClickEventArgs e)
        {

            // For the cumulatively disadvantaged status ("1"), a second reason is required when
            // the first reason's ID is below 4. An empty first reason also counts as missing
            // reasons.
            if (DropDownListDBHH_v_HHH.SelectedValue.Equals("1") && (DropDownListDBHHHOka2.SelectedValue.ToString().Equals(string.Empty) && (string.IsNullOrEmpty(DropDownListDBHHHOka1.SelectedValue) || int.Parse(DropDownListDBHHHOka1.SelectedValue.ToString()) < 4)))
            {
                MyMasterPage.MasterPage.setLBLMessage("Nem töltötte ki a Hátrányos - Halmozottan Hátrányos Helyzet oka kettőt!", false);
            }
            else
            {
                // Empty reasons are replaced by three different fallback values, so two empty
                // slots never count as duplicates. For example, with status "1", reason 1 "2",
                // reason 2 "5" and reason 3 empty ("53"), nothing repeats and the row is saved.
                // Choosing "2" again as reason 2 stops the save. The duplicate check runs only for
                // status "1".
                string hhhoka1 = !string.IsNullOrEmpty(DropDownListDBHHHOka1.SelectedValue) ? DropDownListDBHHHOka1.SelectedValue : "51";
                string hhhoka2 = !string.IsNullOrEmpty(DropDownListDBHHHOka2.SelectedValue) ? DropDownListDBHHHOka2.SelectedValue : "52";
                string hhhoka3 = !string.IsNullOrEmpty(DropDownListDBHHHOka3.SelectedValue) ? DropDownListDBHHHOka3.SelectedValue : "53";

                if (DropDownListDBHH_v_HHH.SelectedValue.Equals("1") && (hhhoka1.Equals(hhhoka2) || hhhoka1.Equals(hhhoka3) || hhhoka2.Equals(hhhoka3)))
                {
                    MyMasterPage.MasterPage.setLBLMessage("Két kiválasztott ok nem lehet egy forma!", false);
                }
                else
                {
                    TempControlHHH.tempSave();
                }
            }
        }
        private void OnILBVegeCalc(object sender, EventArgs e)
        {
            try
            {
                // The end date is the start plus one year minus one day, so a start of 1 March
                // gives the last day of February a year later. Any exception is swallowed and
                // leaves InputDateHHHVege unchanged.
                DateTime vege = InputDateHHHKezdete.Date.AddYears(1).AddDays(-1d);
                InputDateHHHVege.Date = vege;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Loads the selected SzeUgyfelHHH row, chosen by the grid's SelectedValue, into a
        /// DataTable stored in Session["HHHKivalasztottId"]. It also refreshes which reason lists
        /// are visible.
        /// </summary>
        private void UgyfelSzoc_SelectedIndexChanged(object sender, EventArgs e)
        {

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open)
                {
                    con.Open();
                }
                DataTable dataTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format("select SzUgyfelHHHID, ErvenyessegKezdete, ErvenyessegVege, FelvetelID, HHHOKID1, HHHOKID2, HHHOKID3, HH_v_HHH, JogiszemelyID, KezdeteHatszam, Kelte, Jogeros from SzeUgyfelHHH where SzUgyfelHHHID = {0} ", IdLiteral(TempControlHHH.GridViewtemp.SelectedValue)), null, null, null);
                Set2H3HOkokVisible();
                Session["HHHKivalasztottId"] = dataTable;
            }
        }
        protected void DropDownListDBHH_v_HHH_SelectedIndexChanged(object sender, EventArgs e)
        {
            Set2H3HOkokVisible();
        }
        private void Set2H3HOkokVisible()
        {
            // Reason lists 2 and 3, with their labels, are shown only while the status value is
            // "1".
            Fuggvenyek.Control_Functions.setControlsVisible(DropDownListDBHH_v_HHH.SelectedValue.Equals("1"), new Control[] { labelHHHOka2, DropDownListDBHHHOka2, labelHHHOka3, DropDownListDBHHHOka3 });
        }

        protected void IMGbtnHHHTobbiGyerek_Click(object sender, ImageClickEventArgs e)
        {
            // Passes the representative ID and the selected client ID to HHHTobbiTestver.aspx in
            // the query string.
            Response.Redirect($"~/pages/WinIKSZ_Szoc/szoc_pages/HHHTobbiTestver.aspx?kepvisleID={MyMasterPage.KepviseloID}&ugyfelId={MyMasterControl.getSelectedID()}");
        }
        private void UgyfelSzocHHHNew_Click(object sender, ImageClickEventArgs e)
        {
            // Prefills the new HHH row's FelvetelID from the session when one was stored there.
            if (Session["FelvetelID"] != null)
            {
                TextBoxInPairsEllfevetelID.loadData(Session["FelvetelID"].ToString());
            }
        }

        private void TempControlHHHAdd(object sender, ImageClickEventArgs e)
        {
            // A new HHH row starts on the first status item. Reason 2 and its label are hidden,
            // while reason 3 keeps its current visibility.
            DropDownListDBHH_v_HHH.SelectedIndex = 0;
            labelHHHOka2.Visible = false;
            DropDownListDBHHHOka2.Visible = false;
        }

        /// <summary>
        /// Checks that each school level starts no earlier than the previous one ends, comparing
        /// years only when both fields are filled. For example, lower grades ending in 2010 and
        /// upper grades starting in 2008 fail. All three checks run, and each failure sets
        /// IsMasterError and the exception label.
        /// </summary>
        private void UserError(InputText AltAlsTo, InputText AltFelsFrom, InputText AltFelsTo, InputText KozFrom, InputText KozTo, InputText FelsFrom)
        {
            if (!string.IsNullOrEmpty(AltAlsTo.Text) && !string.IsNullOrEmpty(AltFelsFrom.Text))
            {
                if (Convert.ToInt32(AltAlsTo.Text) > Convert.ToInt32(AltFelsFrom.Text))
                {
                    try
                    {
                        // The exception is thrown and caught only to get an Exception instance for
                        // SetExceptionLabel.
                        throw new Exception();
                    }
                    catch (Exception ex)
                    {
                        MyMasterPage.IsMasterError = true;
                        MyMasterPage.SetExceptionLabel(ex, $"Az általános iskola felső tagozat nem kezdődhet hamarabb mint ahogy az alsó");
                    }
                }
            }
            if (!string.IsNullOrEmpty(AltFelsTo.Text) && !string.IsNullOrEmpty(KozFrom.Text))
            {
                if (Convert.ToInt32(AltFelsTo.Text) > Convert.ToInt32(KozFrom.Text))
                {
                    try
                    {
                        throw new Exception();
                    }
                    catch (Exception ex)
                    {
                        MyMasterPage.IsMasterError = true;
                        MyMasterPage.SetExceptionLabel(ex, $"A középiskola nem kezdődhet hamarabb mint ahogy az általános iskola befejeződne");
                    }
                }
            }
            if (!string.IsNullOrEmpty(KozTo.Text) && !string.IsNullOrEmpty(FelsFrom.Text))
            {
                if (Convert.ToInt32(KozTo.Text) > Convert.ToInt32(FelsFrom.Text))
                {
                    try
                    {
                        throw new Exception();
                    }
                    catch (Exception ex)
                    {
                        MyMasterPage.IsMasterError = true;
                        MyMasterPage.SetExceptionLabel(ex, $"A felsőfokú tanúlmányok nem kezdődhetnek hamarabb mint a középiskola befejeződne");
                    }
                }
            }
        }

        /// <summary>
        /// Empty fields count as 0. The range fails when the start is after the end with both
        /// filled, when only the end is filled, or when the end is after the current year. For
        /// example, 2015 to 2012 fails, empty to 2012 fails, and 2012 to empty passes. On failure
        /// both fields are cleared. Non-numeric text makes Convert.ToInt32 throw FormatException.
        /// </summary>
        private void UserError(InputText inputfrom, InputText inputTo, string caption)
        {
            int frominput = 0;
            int toinput = 0;
            if (!string.IsNullOrEmpty(inputfrom.Text))
            {
                frominput = Convert.ToInt32(inputfrom.Text);
            }
            if (!string.IsNullOrEmpty(inputTo.Text))
            {
                toinput = Convert.ToInt32(inputTo.Text);
            }
            if (((frominput > toinput && frominput != 0 && toinput != 0)
                ||  (frominput == 0 && toinput != 0) || (toinput > DateTime.Now.Year && toinput != 0)))
            {
                try
                {
                    throw new Exception();
                }
                catch (Exception Ex)
                {
                    MyMasterPage.IsMasterError = true;
                    MyMasterPage.SetExceptionLabel(Ex, $"Hibásan adta meg a(z) {caption} mező adatait");
                    inputfrom.Text = "";
                    inputTo.Text = "";
                }
            }
            #endregion

        }
    }
}
