using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal.Common {

    public partial class TartEloleg : System.Web.UI.UserControl {

        /// <summary>
        /// Session key for the DataTable of sibling rows built by refreshAnotherChildren. myInit
        /// reads it to recolour the check list. resetControls, loadEllatas and an empty sibling
        /// query set it back to null.
        /// </summary>
        public static readonly string SESSION_KEPVISELTEK = "SESSION_KEPVISELTEK";
        /// <summary>
        /// Termination reasons for the same form id that EllFormaID returns, ordered by the second
        /// column, the reason text. myInit uses this one query both to fill InputDropDownMegszOkaID
        /// and to feed PopupMegszOkaID, so the two always list the same rows.
        /// </summary>
        public static readonly string SQL_MEGSZOKOK = "select MegszOkaID, MegszuntetesOka from EllMegszuntetesOka where EllFormaID=17002 order by 2";

        /// <summary>
        /// Set in myInit from the master page. It stays null until then, and every
        /// addEventToControl call and every getPanelBTN call in the browse handlers depends on it.
        /// </summary>
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage = null;
        /// <summary>
        /// The hosting page stored by myInit and passed to every popup and narrowing call. The
        /// client, child and obligor browse handlers return at once while it or MyMasterPage is
        /// still null.
        /// </summary>
        private Page source = null;

        /// <summary>
        /// True as soon as a termination decision number is typed. A value made only of whitespace
        /// counts as not terminated.
        /// </summary>
        public bool IsMegszunt {
            get {
                return !string.IsNullOrWhiteSpace(TextBoxMegszHat.Text);
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            Fuggvenyek.Control_Functions.setKotelezo(new Control[] { LabelUgyfelID, LabelSzulIdo, LabelAnyjaNeve, LabelKepviseltID, LabelSzulIdoG, LabelAnyjaNeveG, LabelLakohely, LabelGyamHiv, LabelHatarozatSzam, LabelOsszeg, LabelHatTipus, LabelBirJogiSzemelyID });
            // Handlers are attached in Page_Load on every request because ASP.NET does not keep
            // event subscriptions across postbacks. Without them, changing the arrangement type or
            // the termination reason would not update the dependent visibility and required flags.
            DropDownListDBElrendelesTip.SelectedIndexChanged += DropDownListDBElrendelesTip_SelectedIndexChanged;
            ((ListControl)InputDropDownMegszOkaID.GetControl).SelectedIndexChanged += OnMegszunesOka;
            // LoadComplete is raised after postback control events, so these captions reflect a
            // court date that loadControls set inside an event handler during the same request.
            Page.LoadComplete += Page_LoadComplete;
        }

        /// <summary>
        /// Retitles three finality date captions from the year of the court decision date alone,
        /// not from each caption's own date. When no court date is entered, the captions keep
        /// whatever they had.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e) {
            if (InputDateBirDatum.GetTextBoxDB.Text != string.Empty) {
                // Example: a court date in 2017 yields "Jogerős:", and any date in 2018 or later
                // yields "Végleges:". The same test is repeated for each caption.
                if (InputDateBirDatum.Date.Year < 2018) {
                    InputDateBirJogeros.LabelDate = "Jogerős:";
                } else {
                    InputDateBirJogeros.LabelDate = "Végleges:";
                }
                if (InputDateBirDatum.Date.Year < 2018) {
                    InputDateHatarozatJogeros.LabelDate = "Jogerős:";
                } else {
                    InputDateHatarozatJogeros.LabelDate = "Végleges:";
                }
                if (InputDateBirDatum.Date.Year < 2018) {
                    InputDateMegsz_HatJogero.LabelDate = "Jogerős:";
                } else {
                    InputDateMegsz_HatJogero.LabelDate = "Végleges:";
                }
            }
        }

        /// <summary>
        /// Stores the page context and wires the browse and popup controls. The browse handlers,
        /// defaultValue and the recolouring all rely on these fields being set first.
        /// </summary>
        public void myInit(kozszolgalati.pages.Szoc.WinIKSZ _MyMasterPage, Page _source) {
            MyMasterPage = _MyMasterPage;
            source = _source;
            MyMasterControl = MyMasterPage.getMasterControl();
            // Reasons are loaded only on the first request and only while the list is empty. On
            // postbacks the list relies on its items surviving the round trip, so the reason query
            // is not re-run.
            if (!IsPostBack && ((ListControl)InputDropDownMegszOkaID.GetControl).Items.Count == 0) {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {
                    if (conn.State != ConnectionState.Open) {
                        conn.Open();
                    }
                    InputDropDownMegszOkaID.loadFromSql(conn, SQL_MEGSZOKOK);
                }
            }
            // Passing null for sel only reapplies the red marking and leaves the user's ticks as
            // posted.
            if (KepviseltekChk.Visible) {
                object kepviseltek = Session[SESSION_KEPVISELTEK];
                if (kepviseltek != null) {
                    coloring((DataTable)kepviseltek, null);
                }
            }
            BrowseControlUgyfelBrowse.setTargetMyControl(new Control[] { TextBoxInPairsUgyfelID, TextBoxDBSzulIdo, TextBoxDBAnyjaNeve, TextBoxDBLakohely, TextBoxDBTartHely });
            BrowseControlKepviseltIDBrowse.setTargetMyControl(new Control[] { TextBoxInPairsKepviseltID, TextBoxDBSzulIdoG, TextBoxDBAnyjaNeveG, TextBoxDBLakohelyG, TextBoxDBTartHelyG, TextBoxDBAllamG });
            BrowseControlVisszafizetoIDBrowse.setTargetMyControl(new Control[] { TextBoxInPairsVisszafizetoID, TextBoxDBSzulIdoK, TextBoxDBAnyjaNeveK, TextBoxDBLakohelyK, TextBoxDBTartHelyK });
            BrowseControlPFelvUgyfelIDBrowse.setTargetMyControl(new Control[] { TextBoxInPairsPFelvUgyfelID, TextBoxInPairsPFelvUszulido });
            BrowseControlPfelvJogiSzemelyIDBrowse.setTargetMyControl(new Control[] { TextBoxInPairsPFelvJogiSzemelyID });
            // The popup edits the same EllMegszuntetesOka table through the same query and key
            // column as the dropdown, and it works against PanelAdatok.
            PopupMegszOkaID.myInitD2<kozszolgalati.pages.UserControls.InputDropDown>(BrowseButtonMegszOkaID, "EllMegszuntetesOka", InputDropDownMegszOkaID, SQL_MEGSZOKOK, "MegszOkaID", new Panel[] { PanelAdatok });
            // Each browse control's click is routed through the master control to the handlers
            // below.
            MyMasterControl.addEventToControl(BrowseControlUgyfelBrowse, new ImageClickEventHandler(BTNUgyfelBrowse_Click), false);
            MyMasterControl.addEventToControl(BrowseControlKepviseltIDBrowse, new ImageClickEventHandler(BTNGyermekBrowse_Click), false);
            MyMasterControl.addEventToControl(BrowseControlVisszafizetoIDBrowse, new ImageClickEventHandler(BTNKotelezettBrowse_Click), false);
            MyMasterControl.addEventToControl(BrowseControlPFelvUgyfelIDBrowse, new ImageClickEventHandler(BTNPFelvUgyfelID_Click), false);
            MyMasterControl.addEventToControl(BrowseControlPfelvJogiSzemelyIDBrowse, new ImageClickEventHandler(BTNPfelvJogiSzemely_Click), false);
            MyMasterControl.addEventToControl(BrowseControlGyamHivBrowse, new ImageClickEventHandler(BTNGyHivBrowse_Click), false);
            MyMasterControl.addEventToControl(BrowseControlTovJogiSzemelyIDBrowse, new ImageClickEventHandler(BTNGyHivTovBrowse_Click), false);
            MyMasterControl.addEventToControl(BrowseControlBirHivBrowse, new ImageClickEventHandler(BTNBirHivBrowse_Click), false);
            MyMasterControl.addEventToControl(BrowseControlGyamHivMegszBrowse, new ImageClickEventHandler(BTNGyHivMegszBrowse_Click), false);
        }

        private void OnMegszunesOka(object sender, EventArgs e) {
            eventMegszOkaChange();
        }

        /// <summary>
        /// The free-text reason is shown when no reason is chosen, when the reason text is "egyéb"
        /// (compared in lower case), or when it starts with "szabadsz". Either the text or the
        /// dropdown becomes required, but only while a termination decision number is present.
        /// Example: reason "Egyéb" with a decision number filled makes the text visible and
        /// required and the dropdown optional. With no decision number, neither is required.
        /// </summary>
        private void eventMegszOkaChange() {
            InputTextMegsz_indok.Visible = InputDropDownMegszOkaID.IsEmpty || ((ListControl)InputDropDownMegszOkaID.GetControl).SelectedItem.Text.ToLower().Equals("egyéb") || ((ListControl)InputDropDownMegszOkaID.GetControl).SelectedItem.Text.ToLower().StartsWith("szabadsz");
            InputTextMegsz_indok.Required = InputTextMegsz_indok.Visible && !string.IsNullOrWhiteSpace(TextBoxMegszHat.Text);
            InputDropDownMegszOkaID.Required = !InputTextMegsz_indok.Visible && !string.IsNullOrWhiteSpace(TextBoxMegszHat.Text);
        }

        private void DropDownListDBElrendelesTip_SelectedIndexChanged(object sender, EventArgs e) {
            eventElrendelesTipChange();
        }

        private void eventElrendelesTipChange() {
            // Index 0 stands for no arrangement type, and any other choice shows the arrangement
            // row. refreshAnotherChildren uses the same index-0 test to pick its ElrendelesTip
            // filter.
            ElrendelesSor.Visible = DropDownListDBElrendelesTip.SelectedIndex > 0;
        }

        public string UgyfelID {
            get { return TextBoxInPairsUgyfelID.TextId; }
        }

        /// <summary>
        /// Inverse of DivEllatas visibility. When true, beforePost skips all the checks.
        /// </summary>
        public bool CsakKerelem {
            get { return !DivEllatas.Visible; }
            set { DivEllatas.Visible = !value; }
        }

        public string JogcimID {
            get { return TextBoxDBJogcimID.Text; }
            set { TextBoxDBJogcimID.Text = value; }
        }

        /// <summary>
        /// Constant form id. It matches the literal in SQL_MEGSZOKOK, is written into
        /// TextBoxDBEllFormaID by defaultValue, and is used in the jogcim and sibling queries.
        /// </summary>
        public string EllFormaID {
            get { return "17002"; }
        }

        public string FelvUgyiratszam {
            get { return TextBoxDBHatarozatSzam.Text; }
            set { TextBoxDBHatarozatSzam.Text = value; }
        }

        public string FelvetelDatuma {
            get { return InputDateHatarozatKelte.GetTextBoxDB.Text; }
            set { InputDateHatarozatKelte.GetTextBoxDB.Text = value; }
        }

        public string FolyositasDatum {
            get { return InputDateFolyositasDatum.GetTextBoxDB.Text; }
            set { InputDateFolyositasDatum.GetTextBoxDB.Text = value; }
        }

        public string Jogeros {
            get { return InputDateHatarozatJogeros.GetTextBoxDB.Text; }
            set { InputDateHatarozatJogeros.GetTextBoxDB.Text = value; }
        }

        public string MegszunesDatuma {
            get { return InputDateMegszKelte.GetTextBoxDB.Text; }
            set { InputDateMegszKelte.GetTextBoxDB.Text = value; }
        }

        public string PFelvUgyfelID {
            get { return TextBoxInPairsPFelvUgyfelID.TextId; }
        }

        public string PFelvJogiSzemelyID {
            get { return TextBoxInPairsPFelvJogiSzemelyID.TextId; }
        }

        public string UtalasTipusID {
            get { return InputDropDownUtalasTipusID.Value; }
        }

        public kozszolgalati.pages.UserControls.InputDropDown DropDownPugyUtalasTipusID {
            get { return InputDropDownUtalasTipusID; }
        }

        public BelneDex.GraphicalCheckBox Megszunt {
            get { return GraphicalCheckBoxMegszunt; }
        }

        public string Osszeg {
            // Returns "0" while the amount box is hidden, so insertElleloirasSQL always gets a
            // numeric text for the regular amount.
            get { return TextBoxDBOsszeg.Visible ? TextBoxDBOsszeg.Text : "0"; }
            set { TextBoxDBOsszeg.Text = value; }
        }

        public BelneDex.TextBoxDB getTextBoxDBOsszeg {
            get { return TextBoxDBOsszeg; }
            set { TextBoxDBOsszeg = value; }
        }

        public BelneDex.TextBoxDB getTextBoxDBFirstOsszeg {
            get { return TextBoxDBElsoOsszeg; }
            set { TextBoxDBElsoOsszeg = value; }
        }

        public BelneDex.TextBoxDB getInputDateFolyositasDatum {
            get { return InputDateFolyositasDatum.GetTextBoxDB; }
        }

        /// <summary>
        /// Returns the remark text box, TextBoxmegjegyzes.
        /// </summary>
        public BelneDex.TextBoxDB getInputDateFolyositasDatum2 {
            get { return TextBoxmegjegyzes; }
        }

        public string ElsoOsszeg {
            // Empty while the first-amount box is hidden. loadEllatas hides it and resetControls
            // shows it again.
            get { return TextBoxDBElsoOsszeg.Visible ? TextBoxDBElsoOsszeg.Text : ""; }
            set { TextBoxDBElsoOsszeg.Text = value; }
        }

        public CheckBoxList CheckBoxListKepviseltek {
            get { return KepviseltekChk; }
        }

        public string TextElrendelesTip {
            get { return DropDownListDBElrendelesTip.SelectedValue; }
        }

        public string TextTovOka {
            get { return TextBoxDBTovOka.Text; }
        }

        public string TextTovGyh {
            get { return DropDownListDBTovJogiSzemelyID.SelectedItem.Text; }
        }

        public string TextGyermekID {
            get { return TextBoxInPairsKepviseltID.TextId; }
        }

        public string TextKotelezettID {
            get { return TextBoxInPairsVisszafizetoID.TextId; }
        }

        public Panel PanelAdat {
            get { return PanelAdatok; }
        }

        public Panel PanelElrendeles {
            get { return PanelElrendelesSor; }
        }

        /// <summary>
        /// Prepares the control for a new record. It clears the panel, makes the amount editable
        /// again, and puts the amount validator back into the InsAlapData group that loadEllatas
        /// moved it out of, then applies defaults. It returns false when defaultValue fails, and in
        /// that case the sibling list and its session entry are left untouched.
        /// </summary>
        public bool resetControls() {
            kozszolgalati.Classes.Controls_Muveletek.ControlDefaultRecursive(PanelAdatok, 1);
            ImageButtonOsszegSzamit.Visible = ImageButtonRefresh.Visible = true;
            TextBoxDBOsszeg.Enabled = true;
            LabelElsoOsszeg.Visible = true;
            TextBoxDBElsoOsszeg.Visible = true;
            RequiredFieldValidatorOsszeg.ValidationGroup = "InsAlapData";
            // Defaults are applied after the recursive clear so that the clear does not wipe them.
            if (!defaultValue(true)) {
                return false;
            }
            LabelAnotherChildrenCaption.Visible = KepviseltekChk.Visible = false;
            Session[SESSION_KEPVISELTEK] = null;
            return true;
        }

        /// <summary>
        /// Writes the module, form and recorder ids and preselects the decision form, then
        /// recomputes the dependent visibility. new_mode also preselects the user's own
        /// organisation. It picks the jogcim for the form from the database and returns false on
        /// any exception.
        /// </summary>
        private bool defaultValue(bool new_mode = true) {
            TextBoxDBModulID.Text = MyMasterPage.getModulID().ToString();
            TextBoxDBEllFormaID.Text = EllFormaID;
            TextBoxDBRogzitoIDA.Text = MyMasterPage.getUser();
            // Index 1 is preselected because beforePostEllatasPlus rejects index 0 as "not
            // chosen".
            DropDownListHatTipus.SelectedIndex = 1;
            eventElrendelesTipChange();
            eventMegszOkaChange();
            try {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {
                    conn.Open();
                    // Only new records get the organisation preselected. loadEllatas passes false
                    // and then sets the stored body itself.
                    if (new_mode) {
                        string sajatSzervezet = kozszolgalati.pages.Common.SqlViews.getSajatSzervezetunk(conn);
                        if (!string.IsNullOrEmpty(sajatSzervezet)) {
                            DropDownListGyamHiv.SelectedValue = sajatSzervezet;
                        }
                    }
                    // Takes the first jogcim of this form whose Folyositas is 'R'. LIKE without
                    // wildcards compares like equality here.
                    string sql = string.Format("SELECT JogcimID FROM EllJogcim WHERE EllFormaID={0} AND Folyositas LIKE 'R'", EllFormaID);
                    DataTable jogcimek = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, sql, null, null, null, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(this.Page), 0);
                    if (jogcimek != null && jogcimek.Rows.Count > 0) {
                        JogcimID = jogcimek.Rows[0][0].ToString();
                    } else {
                        // A missing jogcim only shows a message, and the method still returns
                        // true.
                        MyMasterPage.setLBLMessage("Az adatbázis nincs megfelelően paraméterezve; Keresse a fejlesztőt!", false);
                    }
                }
            } catch (Exception) {
                // Any failure in the connection, the query or the dropdown assignment is reported
                // only as false. resetControls and loadEllatas pass that false on to their
                // callers.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the client's detail fields from the client id. An empty client name resets the
        /// whole form. On the connectionless path a missing row also resets the form, while with a
        /// supplied connection (the loadEllatas path) a missing row just leaves the fields as they
        /// were.
        /// </summary>
        private void refresh(SqlConnection con = null) {
            if (TextBoxInPairsUgyfelID.Text.Equals(string.Empty)) {
                resetControls();
                return;
            }
            DataRowCollection rows;
            if (con == null) {
                // sqlNumber checks that the id is numeric before it is formatted into the query,
                // and throws FormatException otherwise.
                rows = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(string.Format(kozszolgalati.pages.Common.SqlViews.SQL_UGYFEL_ADATOK_2, sqlNumber(TextBoxInPairsUgyfelID.TextId, NumberStyles.Integer)), null, null, true, null, 300000);
                if (rows == null || rows.Count == 0) {
                    resetControls();
                    return;
                }
            } else {
                rows = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, string.Format(kozszolgalati.pages.Common.SqlViews.SQL_UGYFEL_ADATOK_2, sqlNumber(TextBoxInPairsUgyfelID.TextId, NumberStyles.Integer)), null, null, true, null, 0);
                if (rows == null || rows.Count == 0) {
                    return;
                }
            }
            // Birth data is shown as "place, date" from two columns.
            TextBoxDBSzulIdo.Text = rows[0]["SzulHely"].ToString() + ", " + rows[0]["SzulIdo"].ToString();
            TextBoxDBAnyjaNeve.Text = rows[0]["AnyjaNeve"].ToString();
            TextBoxDBLakohely.Text = rows[0]["AllandoCim"].ToString();
            TextBoxDBTartHely.Text = rows[0]["THely"].ToString();
            TextBoxDBAllam.Text = rows[0]["Allampolgarsag"].ToString();
            // The client is copied into the payee person fields, replacing any payee chosen
            // earlier, and the payee's birth date is loaded for that id.
            TextBoxInPairsPFelvUgyfelID.TextId = TextBoxInPairsUgyfelID.TextId;
            TextBoxInPairsPFelvUgyfelID.Text = TextBoxInPairsUgyfelID.Text;
            TextBoxInPairsPFelvUszulido.loadData(TextBoxInPairsPFelvUgyfelID.TextId);
        }

        /// <summary>
        /// Fills the represented child's details. If no client is entered yet, it takes the first
        /// parent or foster parent of the child's family as client, then lists the child's
        /// siblings. An empty child name only clears the child fields.
        /// </summary>
        private void refreshGyermek(SqlConnection conn = null) {
            if (TextBoxInPairsKepviseltID.Text.Equals(string.Empty)) {
                TextBoxDBSzulIdoG.Text = TextBoxDBAnyjaNeveG.Text = TextBoxDBLakohelyG.Text = TextBoxDBTartHelyG.Text = TextBoxDBAllamG.Text = "";
                return;
            }
            DataRowCollection rows;
            if (conn == null) {
                rows = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(string.Format(kozszolgalati.pages.Common.SqlViews.SQL_UGYFEL_ADATOK_2, sqlNumber(TextBoxInPairsKepviseltID.TextId, NumberStyles.Integer)), null, null, true, null, 300000);
            } else {
                rows = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, string.Format(kozszolgalati.pages.Common.SqlViews.SQL_UGYFEL_ADATOK_2, sqlNumber(TextBoxInPairsKepviseltID.TextId, NumberStyles.Integer)), null, null, true, null, 0);
            }
            if (rows == null || rows.Count == 0) {
                return;
            }
            // Same five detail fields as for the client, with the G-suffixed boxes.
            TextBoxDBSzulIdoG.Text = rows[0]["SzulHely"].ToString() + ", " + rows[0]["SzulIdo"].ToString();
            TextBoxDBAnyjaNeveG.Text = rows[0]["AnyjaNeve"].ToString();
            TextBoxDBLakohelyG.Text = rows[0]["AllandoCim"].ToString();
            TextBoxDBTartHelyG.Text = rows[0]["THely"].ToString();
            TextBoxDBAllamG.Text = rows[0]["Allampolgarsag"].ToString();
            // Other members of every family the child belongs to whose relation is Szülő or
            // Nevelőszülő, ordered by relation id and then by Neme descending. The first row
            // becomes the client.
            string sql = string.Format("SELECT T.*,U.Neme,ISNULL(U.Vez_Nev+' '+U.Uto_Nev,'') AS Neve FROM GyHivCsaladTag T LEFT OUTER JOIN SzeUgyfel U ON T.UgyfelID=U.UgyfelID WHERE T.UgyfelID!={0} AND CsaladID IN (SELECT CsaladID FROM GyHivCsaladTag WHERE UgyfelID={0}) AND RokoniAgID IN (SELECT ID FROM SzeRokoniAg WHERE MEGNEVEZES LIKE 'Szülő' OR MEGNEVEZES LIKE 'Nevelőszülő') ORDER BY RokoniAgID ASC,Neme DESC", sqlNumber(TextBoxInPairsKepviseltID.TextId, NumberStyles.Integer));
            using (SqlConnection ownConn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret())) {
                if (conn != null || ownConn != null) {
                    // The client is filled only when empty, so an explicitly chosen client is not
                    // overwritten. In loadEllatas the client is set before this runs, so the
                    // lookup is skipped unless the stored client name is empty.
                    if (TextBoxInPairsUgyfelID.Text.Length == 0) {
                        DataTable szulok = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn ?? ownConn, sql, null, null, null, null, 0);
                        if (szulok != null && szulok.Rows.Count > 0) {
                            TextBoxInPairsUgyfelID.TextId = szulok.Rows[0]["UgyfelID"].ToString();
                            TextBoxInPairsUgyfelID.Text = szulok.Rows[0]["Neve"].ToString();
                            // The null argument sends refresh down its own-query path, where a
                            // missing row resets the form.
                            refresh(null);
                        }
                    }
                    // The caller's connection is preferred, and the locally created one is used
                    // only when none was passed.
                    refreshAnotherChildren(TextBoxInPairsKepviseltID.TextId, conn ?? ownConn);
                }
            }
        }

        /// <summary>
        /// Fills the obligor's detail fields. Unlike the other refresh methods it has no
        /// connectionless branch, so both callers pass a newly created connection.
        /// </summary>
        private void refreshKotelezett(SqlConnection conn = null) {
            if (TextBoxInPairsVisszafizetoID.Text.Equals(string.Empty)) {
                TextBoxDBSzulIdoK.Text = TextBoxDBAnyjaNeveK.Text = TextBoxDBLakohelyK.Text = TextBoxDBTartHelyK.Text = "";
                return;
            }
            DataRowCollection rows = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, string.Format(kozszolgalati.pages.Common.SqlViews.SQL_UGYFEL_ADATOK_2, sqlNumber(TextBoxInPairsVisszafizetoID.TextId, NumberStyles.Integer)), null, null, true, null, 0);
            if (rows == null || rows.Count == 0) {
                return;
            }
            TextBoxDBSzulIdoK.Text = rows[0]["SzulHely"].ToString() + ", " + rows[0]["SzulIdo"].ToString();
            TextBoxDBAnyjaNeveK.Text = rows[0]["AnyjaNeve"].ToString();
            TextBoxDBLakohelyK.Text = rows[0]["AllandoCim"].ToString();
            TextBoxDBTartHelyK.Text = rows[0]["THely"].ToString();
        }

        /// <summary>
        /// Lists the other children of the represented child's families as check boxes. Each row
        /// carries VAN, the number of existing module-17 records for that child with this form, the
        /// current jogcim and the matching ElrendelesTip nullness. The result is bound, all ticks
        /// are cleared, and the table is kept in session.
        /// </summary>
        private void refreshAnotherChildren(string ChildId, SqlConnection conn = null) {
            // Example: arrangement index 0 gives " AND ElrendelesTip IS NULL", and any other index
            // gives "IS NOT NULL". This counts only records of the same arrangement kind.
            string elrendelesFeltetel = " AND ElrendelesTip IS " + (DropDownListDBElrendelesTip.SelectedIndex == 0 ? "NULL" : "NOT NULL");
            // The display text joins name, birth date in SQL Server style 102 (year.month.day) and
            // mother's name. The child id and the jogcim pass through sqlNumber before formatting.
            string sql = string.Format("SELECT U.UgyfelNev+' Szül: '+convert(VARCHAR(10),U.SzulIdo,102)+' Anyja n:'+U.AnyjaNeve AS NAME,U.UgyfelID,(SELECT COUNT(*) FROM EllFelvetel F LEFT OUTER JOIN GyHivTartasdijMegelloleg FP ON F.FelvetelID=FP.FelvetelID WHERE F.ModulID=17 AND F.KepviseltID=T.UgyfelID {3} AND EllFormaID={1} AND JogcimID={2} ) AS VAN FROM GyHivCsaladTag T LEFT OUTER JOIN SzeUgyfel U ON T.UgyfelID=U.UgyfelID WHERE T.UgyfelID!={0} AND CsaladID IN (SELECT CsaladID FROM GyHivCsaladTag WHERE UgyfelID={0}) AND RokoniAgID IN (SELECT ID FROM SzeRokoniAg WHERE MEGNEVEZES LIKE 'Gyermek') ORDER BY RokoniAgID ASC,Neme DESC", sqlNumber(TextBoxInPairsKepviseltID.TextId, NumberStyles.Integer), EllFormaID, sqlNumber(JogcimID, NumberStyles.Integer), elrendelesFeltetel);
            DataTable gyermekek = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, sql, null, null, null, null, 0);
            if (gyermekek != null && gyermekek.Rows.Count > 0) {
                LabelAnotherChildrenCaption.Visible = KepviseltekChk.Visible = true;
                // DataSourceID is cleared because ASP.NET rejects DataBind when both DataSourceID
                // and DataSource are set.
                KepviseltekChk.DataSourceID = "";
                KepviseltekChk.DataSource = gyermekek;
                KepviseltekChk.DataBind();
                // false clears every tick after binding, so new siblings start unselected.
                coloring(gyermekek, false);
                Session[SESSION_KEPVISELTEK] = gyermekek;
            } else {
                LabelAnotherChildrenCaption.Visible = KepviseltekChk.Visible = false;
                Session[SESSION_KEPVISELTEK] = null;
            }
        }

        /// <summary>
        /// Marks in red each listed child whose row has a nonzero VAN. It also sets the ticks: true
        /// selects all, false clears all, null leaves them. A null or empty table changes nothing.
        /// </summary>
        private void coloring(DataTable kepviseltek, bool? sel = false) {
            if (kepviseltek != null && kepviseltek.Rows.Count > 0) {
                foreach (ListItem item in KepviseltekChk.Items) {
                    // Each list item is matched back to its row by UgyfelID, and only the first
                    // match is read.
                    DataRow[] rows = kepviseltek.Select(string.Format("UgyfelID={0}", item.Value));
                    if (Convert.ToInt32(rows[0]["VAN"]) != 0) {
                        item.Attributes.Add("Style", "color: red;");
                    }
                    if (sel == true) {
                        item.Selected = true;
                    } else if (sel == false) {
                        item.Selected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Public entry for loading an existing record. It forwards to loadEllatas and returns its
        /// result.
        /// </summary>
        public bool loadControls(DataTable dt) {
            return loadEllatas(dt);
        }

        /// <summary>
        /// Fills the form from dt.Rows[0] in a set order. Fields that the refresh methods and
        /// defaultValue read or overwrite are set before or after them on purpose. The amount entry
        /// is locked, and the method returns false only if defaultValue fails.
        /// </summary>
        private bool loadEllatas(DataTable dt) {
            LabelAnotherChildrenCaption.Visible = KepviseltekChk.Visible = false;
            Session[SESSION_KEPVISELTEK] = null;
            // The arrangement type is set before refreshGyermek because the sibling query's
            // ElrendelesTip filter reads its index.
            TempTables.setControl(null, dt.Rows[0], "ElrendelesTip", DropDownListDBElrendelesTip, true);
            // JogcimID is needed by the sibling query inside refreshGyermek. It is written again
            // after defaultValue, which replaces it with the form's default jogcim.
            TextBoxDBJogcimID.Text = dt.Rows[0]["JogcimID"].ToString();
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {
                TextBoxInPairsUgyfelID.TextId = dt.Rows[0]["UgyfelID"].ToString();
                TextBoxInPairsUgyfelID.Text = dt.Rows[0]["UgyfelNev"].ToString();
                // The client is loaded before the child, so refreshGyermek does not replace the
                // stored client with a parent.
                refresh(conn);
                TextBoxInPairsKepviseltID.TextId = dt.Rows[0]["KepviseltID"].ToString();
                TextBoxInPairsKepviseltID.Text = dt.Rows[0]["GyermekNev"].ToString();
                refreshGyermek(conn);
                TextBoxInPairsVisszafizetoID.TextId = dt.Rows[0]["VisszafizetoID"].ToString();
                TextBoxInPairsVisszafizetoID.Text = dt.Rows[0]["KotelezettNev"].ToString();
                refreshKotelezett(conn);
            }
            // Moves the amount validator out of the InsAlapData group so it does not fire with
            // that group for a loaded record. resetControls restores the group.
            RequiredFieldValidatorOsszeg.ValidationGroup = "Hógolyó";
            TempTables.setControl(null, dt.Rows[0], "UtalasTipusID", InputDropDownUtalasTipusID, true);
            TextBoxInPairsPFelvUgyfelID.TextId = dt.Rows[0]["PFelvUgyfelID"].ToString();
            TextBoxInPairsPFelvUgyfelID.Text = dt.Rows[0]["FelvUgyfelNev"].ToString();
            TextBoxInPairsPFelvUszulido.TextId = dt.Rows[0]["PFelvUgyfelID"].ToString();
            TextBoxInPairsPFelvUszulido.Text = Extensions.ToDateFormat(dt.Rows[0]["FelvSzulIdo"].ToString(), true, false);
            TextBoxInPairsPFelvJogiSzemelyID.TextId = dt.Rows[0]["PFelvJogiSzemelyID"].ToString();
            TextBoxInPairsPFelvJogiSzemelyID.Text = dt.Rows[0]["FElvJogNev"].ToString();
            // Whichever payee kind is stored gets the InsAlapData validator, and the other kind
            // gets InsAlapData2. If both are stored, the client test runs second and its
            // assignment stands.
            if (TextBoxInPairsPFelvJogiSzemelyID.Text != "") {
                RequiredFieldValidatorPFelvUgyfelID.ValidationGroup = "InsAlapData2";
                RequiredFieldValidatorPFelvJogiSzemelyID.ValidationGroup = "InsAlapData";
            }
            if (TextBoxInPairsPFelvUgyfelID.Text != "") {
                RequiredFieldValidatorPFelvUgyfelID.ValidationGroup = "InsAlapData";
                RequiredFieldValidatorPFelvJogiSzemelyID.ValidationGroup = "InsAlapData2";
            }
            TempTables.setControl(null, dt.Rows[0], "Megsz_HatKelte", InputDateMegsz_HatKelte, true);
            TempTables.setControl(null, dt.Rows[0], "Megsz_HatJogero", InputDateMegsz_HatJogero, true);
            TextBoxMegszHat.Text = dt.Rows[0]["MegszUgyiratszam"].ToString();
            InputTextMegsz_indok.Text = dt.Rows[0]["Megsz_indok"].ToString();
            TextBoxmegjegyzes.Text = dt.Rows[0]["Megjegyzes"].ToString();
            TempTables.setControl(null, dt.Rows[0], "MegszOkaID", InputDropDownMegszOkaID, true);
            TempTables.setControl(null, dt.Rows[0], "FelvetelDatuma", InputDateHatarozatKelte, true);
            TempTables.setControl(null, dt.Rows[0], "MegszunesDatuma", InputDateMegszKelte, true);
            TextBoxDBHatarozatSzam.Text = dt.Rows[0]["FelvUgyiratszam"].ToString();
            // Loaded records cannot recalculate or enter a first amount. With the first-amount box
            // hidden, ElsoOsszeg returns "" and insertElleloirasSQL takes its single-prescription
            // path.
            ImageButtonOsszegSzamit.Visible = ImageButtonRefresh.Visible = false;
            TextBoxDBOsszeg.Enabled = false;
            LabelElsoOsszeg.Visible = false;
            TextBoxDBElsoOsszeg.Visible = false;
            TextBoxDBFelvetelID.Text = dt.Rows[0]["FelvetelID"].ToString();
            TempTables.setControl(null, dt.Rows[0], "FolyositasDatum", InputDateFolyositasDatum, true);
            // defaultValue runs after most fields are filled. It resets the decision form to index
            // 1 and the jogcim, so both are restored from the row right after it.
            if (!defaultValue(false)) {
                return false;
            }
            TextBoxDBJogcimID.Text = dt.Rows[0]["JogcimID"].ToString();
            GraphicalCheckBoxEgyszeri.Checked = false;
            TextBoxHatTartalma.Text = dt.Rows[0]["HatTartalma"].ToString();
            // Restores the stored decision form that defaultValue overwrote with index 1.
            TempTables.setControl(null, dt.Rows[0], "HatTipus", DropDownListHatTipus, true);
            TempTables.setControl(null, dt.Rows[0], "HatJogero", InputDateHatarozatJogeros, true);
            TempTables.setControl(null, dt.Rows[0], "AlapOsszeg", TextBoxDBOsszeg, true);
            InputTextFelvEgyFoJov.IntNullValue = DBO.IntNull(dt.Rows[0]["FelvEgyFoJov"]);
            TempTables.setControl(null, dt.Rows[0], "JogiSzemelyID", DropDownListGyamHiv, true);
            TempTables.setControl(null, dt.Rows[0], "MegszJogiSzemelyID", DropDownListDBMegszJogiSzemelyID, true);
            TempTables.setControl(null, dt.Rows[0], "BirJogiSzemelyID", DropDownListDBBirJogiSzemelyID, true);
            TempTables.setControl(null, dt.Rows[0], "TovJogiSzemelyID", DropDownListDBTovJogiSzemelyID, true);
            TempTables.setControl(null, dt.Rows[0], "TovJogiSzemelyID", DropDownListDBTovJogiSzemelyID, true);
            TextBoxDBTovOka.Text = dt.Rows[0]["TovOka"].ToString();
            TempTables.setControl(null, dt.Rows[0], "BirJogiSzemelyID", DropDownListDBBirJogiSzemelyID, true);
            InputTextBirIteletSzam.Text = dt.Rows[0]["BirIteletSzam"].ToString();
            TempTables.setControl(null, dt.Rows[0], "BirDatum", InputDateBirDatum, true);
            TempTables.setControl(null, dt.Rows[0], "BirJogeros", InputDateBirJogeros, true);
            InputTextVegIratSzama.Text = dt.Rows[0]["VegIratSzama"].ToString();
            TempTables.setControl(null, dt.Rows[0], "VegIratKelte", InputDateVegIratKelte, true);
            InputTextBirOsszeg.IntNullValue = DBO.IntNull(dt.Rows[0]["BirOsszeg"]);
            // Visibility and required flags are recomputed from the loaded arrangement type and
            // termination values.
            eventElrendelesTipChange();
            eventMegszOkaChange();
            return true;
        }

        /// <summary>
        /// Both collectors walk PanelAdatok and differ only in the target table name passed to
        /// dataGenerateRecursive.
        /// </summary>
        public TempTables.SqlData getTamogatasPlusData() {
            return TempTables.SqlData.dataGenerateRecursive(PanelAdatok, "GyHivTartasdijMegelloleg", null);
        }

        public TempTables.SqlData getTamogatas() {
            return TempTables.SqlData.dataGenerateRecursive(PanelAdatok, "EllFelvetel", null);
        }

        /// <summary>
        /// Two-phase browse for the client. In browse mode it narrows to the current client, opens
        /// the person picker and switches the browse state. On the next click it switches back and,
        /// if the session holds a picked SzeUgyfel id, takes it and loads it only when egyezoTagok
        /// accepts it.
        /// </summary>
        protected void BTNUgyfelBrowse_Click(object sender, EventArgs e) {
            if (MyMasterPage == null || source == null) {
                return;
            }
            if (BrowseControlUgyfelBrowse.isBrowseMode(sender, null)) {
                kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(source, TextBoxInPairsUgyfelID, "u.ugyfelid", "");
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(source, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
                BrowseControlUgyfelBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), false, (string)null);
            } else {
                BrowseControlUgyfelBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), true, (string)null);
                if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true))) {
                    string selectedID = Fuggvenyek.SessionFunctions.popSelectedID(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true));
                    // The picked id is tested in the client slot against the current child and
                    // obligor.
                    if (egyezoTagok(selectedID, TextBoxInPairsKepviseltID.TextId, TextBoxInPairsVisszafizetoID.TextId)) {
                        TextBoxInPairsUgyfelID.loadData(selectedID);
                        refresh(null);
                    }
                }
            }
        }

        /// <summary>
        /// Same two-phase browse as the client handler, but for the represented child.
        /// refreshGyermek then also fills the parents and the sibling list.
        /// </summary>
        protected void BTNGyermekBrowse_Click(object sender, EventArgs e) {
            if (MyMasterPage == null || source == null) {
                return;
            }
            if (BrowseControlKepviseltIDBrowse.isBrowseMode(sender, null)) {
                kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(source, TextBoxInPairsKepviseltID, "u.ugyfelid", "");
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(source, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
                BrowseControlKepviseltIDBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), false, (string)null);
            } else {
                BrowseControlKepviseltIDBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), true, (string)null);
                if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true))) {
                    string selectedID = Fuggvenyek.SessionFunctions.popSelectedID(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true));
                    // The picked id is tested in the child slot.
                    if (egyezoTagok(TextBoxInPairsUgyfelID.TextId, selectedID, TextBoxInPairsVisszafizetoID.TextId)) {
                        TextBoxInPairsKepviseltID.loadData(selectedID);
                        refreshGyermek(null);
                    }
                }
            }
        }

        /// <summary>
        /// Same two-phase browse for the obligor. The picked id is tested in the obligor slot and
        /// the obligor is refreshed through a newly created connection.
        /// </summary>
        protected void BTNKotelezettBrowse_Click(object sender, EventArgs e) {
            if (MyMasterPage == null || source == null) {
                return;
            }
            if (BrowseControlVisszafizetoIDBrowse.isBrowseMode(sender, null)) {
                kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(source, TextBoxInPairsVisszafizetoID, "u.ugyfelid", "");
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(source, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
                BrowseControlVisszafizetoIDBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), false, (string)null);
            } else {
                BrowseControlVisszafizetoIDBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), true, (string)null);
                if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true))) {
                    string selectedID = Fuggvenyek.SessionFunctions.popSelectedID(this.Page, kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.getRowSelectedIdNameStat("SzeUgyfel", true));
                    if (egyezoTagok(TextBoxInPairsUgyfelID.TextId, TextBoxInPairsKepviseltID.TextId, selectedID)) {
                        TextBoxInPairsVisszafizetoID.loadData(selectedID);
                        using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret())) {
                            refreshKotelezett(conn);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The browse state is read before browseWindow runs, so the follow-up steps depend on the
        /// state at click time. On the return click with a person chosen, the legal-person payee is
        /// cleared and the validator groups are swapped, because a payee is either a person or a
        /// legal person.
        /// </summary>
        protected void BTNPFelvUgyfelID_Click(object sender, EventArgs e) {
            bool browseMode = true;
            if (!BrowseControlPFelvUgyfelIDBrowse.isBrowseMode(sender, null)) {
                browseMode = false;
            }
            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(source, TextBoxInPairsPFelvUgyfelID, "u.ugyfelid", "");
            BrowseControlPFelvUgyfelIDBrowse.browseWindow(source, sender, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1", PanelAdatok, "SzeUgyfel", TextBoxInPairsPFelvUgyfelID, null, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
            if (!browseMode && TextBoxInPairsPFelvUgyfelID.Text.Length > 0) {
                TextBoxInPairsPFelvJogiSzemelyID.resetData();
                TextBoxInPairsPFelvUszulido.loadData(TextBoxInPairsPFelvUgyfelID.TextId);
                RequiredFieldValidatorPFelvUgyfelID.ValidationGroup = "InsAlapData";
                RequiredFieldValidatorPFelvJogiSzemelyID.ValidationGroup = "InsAlapData2";
            }
        }

        /// <summary>
        /// Mirror of the payee-person handler. On return with a legal person chosen, both payee
        /// person boxes are cleared and the person validator moves to InsAlapData2.
        /// </summary>
        protected void BTNPfelvJogiSzemely_Click(object sender, EventArgs e) {
            bool browseMode = true;
            if (!BrowseControlPfelvJogiSzemelyIDBrowse.isBrowseMode(sender, null)) {
                browseMode = false;
            }
            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(source, TextBoxInPairsPFelvJogiSzemelyID, "jsz.JogiSzemelyID", "");
            BrowseControlPfelvJogiSzemelyIDBrowse.browseWindow(source, sender, "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?MODAL=1", PanelAdatok, "JogiSzemely", TextBoxInPairsPFelvJogiSzemelyID, null, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
            if (!browseMode && TextBoxInPairsPFelvJogiSzemelyID.Text.Length > 0) {
                TextBoxInPairsPFelvUgyfelID.resetData();
                TextBoxInPairsPFelvUszulido.resetData();
                RequiredFieldValidatorPFelvUgyfelID.ValidationGroup = "InsAlapData2";
                RequiredFieldValidatorPFelvJogiSzemelyID.ValidationGroup = "InsAlapData";
            }
        }

        /// <summary>
        /// Dropdown browses for the guardianship office, the forwarding body, the court and the
        /// terminating body. They differ only in target dropdown, data source and picker page.
        /// </summary>
        private void BTNGyHivBrowse_Click(object sender, ImageClickEventArgs e) {
            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(source, DropDownListGyamHiv, GyHivCommon.PK_JOGISZ, "");
            BrowseControlGyamHivBrowse.browseWindow(source, sender, GyHivCommon.PAGE_GYAMHAT, PanelAdatok, GyHivCommon.TABLE_JOGISZ, DropDownListGyamHiv, dsGyamHiv, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }

        private void BTNGyHivTovBrowse_Click(object sender, ImageClickEventArgs e) {
            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(source, DropDownListDBTovJogiSzemelyID, GyHivCommon.PK_JOGISZ, "");
            BrowseControlTovJogiSzemelyIDBrowse.browseWindow(source, sender, GyHivCommon.PAGE_GYAMHAT, PanelAdatok, GyHivCommon.TABLE_JOGISZ, DropDownListDBTovJogiSzemelyID, dsGyamHivTov, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }

        private void BTNBirHivBrowse_Click(object sender, ImageClickEventArgs e) {
            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(source, DropDownListDBBirJogiSzemelyID, GyHivCommon.PK_JOGISZ, "");
            BrowseControlBirHivBrowse.browseWindow(source, sender, GyHivCommon.PAGE_BIROSAG, PanelAdatok, GyHivCommon.TABLE_JOGISZ, DropDownListDBBirJogiSzemelyID, dsBirHiv, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }

        private void BTNGyHivMegszBrowse_Click(object sender, ImageClickEventArgs e) {
            kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(source, DropDownListDBMegszJogiSzemelyID, GyHivCommon.PK_JOGISZ, "");
            BrowseControlGyamHivMegszBrowse.browseWindow(source, sender, GyHivCommon.PAGE_GYAMHAT, PanelAdatok, GyHivCommon.TABLE_JOGISZ, DropDownListDBMegszJogiSzemelyID, dsGyamHivMegsz, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }

        /// <summary>
        /// Pre-save checks, run only while the benefit section is visible. nyilvdate is the
        /// registration date, compared with the decision date.
        /// </summary>
        public bool beforePost(string nyilvdate) {
            if (!DivEllatas.Visible) {
                return true;
            }
            // beforePostEllatas returns true in both branches, so the && always reaches the date
            // checks.
            return beforePostEllatas() && beforePostEllatasPlus(nyilvdate);
        }

        private bool beforePostEllatas() {
            // The terminated flag is derived before saving: it is set when a termination number is
            // typed or a terminating body is chosen, and cleared otherwise.
            if (TextBoxMegszHat.Text.Trim().Length > 0 || DropDownListDBMegszJogiSzemelyID.SelectedValue.Length > 0) {
                GraphicalCheckBoxMegszunt.Checked = true;
            } else {
                GraphicalCheckBoxMegszunt.Checked = false;
            }
            return true;
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure, showing its message and
        /// returning false. Dates are parsed with DateTime.Parse in the current culture. Optional
        /// dates are compared only when filled, which enforces registration ≤ decision ≤ finality ≤
        /// termination, and payment date ≤ termination.
        /// </summary>
        private bool beforePostEllatasPlus(string nyilvdate) {
            if (DropDownListHatTipus.SelectedIndex == 0) {
                MyMasterPage.setLBLMessage("Kötelező megadni az 'A döntés formája' beviteli mezőt!", false);
                return false;
            }
            // The test is strictly greater, so registration on the same day as the decision passes
            // and one day later is rejected.
            if (DateTime.Parse(nyilvdate) > DateTime.Parse(InputDateHatarozatKelte.GetTextBoxDB.Text)) {
                MyMasterPage.setLBLMessage("'A nyilvántartásba vétel időpontja' nem lehet nagyobb mint a 'Határozat kelte'!", false);
                return false;
            }
            if (InputDateHatarozatJogeros.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateHatarozatKelte.GetTextBoxDB.Text) > DateTime.Parse(InputDateHatarozatJogeros.GetTextBoxDB.Text)) {
                MyMasterPage.setLBLMessage("'A határozat kelte' nem lehet nagyobb mint a 'Határozat végleges'!", false);
                return false;
            }
            if (InputDateMegszKelte.GetTextBoxDB.Text.Length > 0 && InputDateHatarozatJogeros.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateHatarozatJogeros.GetTextBoxDB.Text) > DateTime.Parse(InputDateMegszKelte.GetTextBoxDB.Text)) {
                MyMasterPage.setLBLMessage("'A határozat végleges' nem lehet nagyobb mint a 'Megszüntetés kelte'!", false);
                return false;
            }
            if (TextBoxMegszHat.Text.Trim().Length > 0 && InputDateMegszKelte.GetTextBoxDB.Text.Trim().Length == 0) {
                MyMasterPage.setLBLMessage("Ha a 'Megszüntetés határozat száma' ki van töltve, akkor 'Megszüntetés kelte' is kitöltendő!", false);
                return false;
            }
            // Both payee kinds filled is reported through MessageControlPFelvID instead of the
            // master page label.
            if (TextBoxInPairsPFelvJogiSzemelyID.TextId.ToString() != "" && TextBoxInPairsPFelvUgyfelID.TextId.ToString() != "") {
                MessageControlPFelvID.myInitPage(false, "A Felvételre jogosult személy és jogiszemély közül csak az egyik adható meg", "640", null);
                return false;
            }
            if (InputDateMegszKelte.GetTextBoxDB.Text.Length > 0 && InputDateFolyositasDatum.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateFolyositasDatum.GetTextBoxDB.Text) > DateTime.Parse(InputDateMegszKelte.GetTextBoxDB.Text)) {
                MyMasterPage.setLBLMessage("'A folyósítás dátuma' nem lehet nagyobb mint a 'Megszüntetés kelte'!", false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the client, child and obligor ids for clashes and clears the master page message
        /// first. Empty ids never count as equal. Client equal to child returns true at once,
        /// before the other tests. Example: ("5","5","5") returns true, while ("5","7","5") returns
        /// false with the client-obligor message.
        /// </summary>
        private bool egyezoTagok(string kepviseloID, string gyermekID, string kotelezettID) {
            MyMasterPage.setLBLMessage("", false);
            if (kepviseloID == gyermekID && !string.IsNullOrEmpty(kepviseloID) && !string.IsNullOrEmpty(gyermekID)) {
                return true;
            }
            if (kepviseloID == kotelezettID && !string.IsNullOrEmpty(kepviseloID) && !string.IsNullOrEmpty(kotelezettID)) {
                MessageControlUgyfelID.myInitPage("Az ellátásban részesülő és a kötelezett személy ugyanaz!", "450");
                return false;
            }
            if (kotelezettID == gyermekID && !string.IsNullOrEmpty(kotelezettID) && !string.IsNullOrEmpty(gyermekID)) {
                MessageControlKepviseltID.myInitPage("A kötelezett személy és a gyermek ugyanaz!", "450");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Doubles single quotes for embedding in SQL literals, and returns null unchanged.
        /// Example: "a'b" becomes "a''b".
        /// </summary>
        private static string sqlText(string value) {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Checks that a value is a number in the invariant culture with the given styles, and
        /// returns it trimmed. Null or empty comes back unchanged, and non-numbers throw
        /// FormatException. Example with Integer: " 42 " gives "42" and "4,5" throws. Adding
        /// AllowDecimalPoint makes "4.5" pass.
        /// </summary>
        private static string sqlNumber(string value, NumberStyles styles) {
            if (string.IsNullOrEmpty(value)) {
                return value;
            }
            decimal parsed;
            if (!decimal.TryParse(value, styles, CultureInfo.InvariantCulture, out parsed)) {
                throw new FormatException("Érvénytelen számérték: " + value);
            }
            return value.Trim();
        }

        /// <summary>
        /// Builds a T-SQL batch of prescription inserts for the given record id, using the default
        /// currency. With a first amount present and room before termination, it writes the first
        /// amount on the payment date (flagged ElsoEgyedi) and the regular amount on the first day
        /// of the next month. Otherwise it writes one regular prescription plus its flag row.
        /// </summary>
        public string insertElleloirasSQL(string FelvetelID, bool folyamatos, bool next = false) {
            string sql = "";
            string folyositasDatum = sqlText(InputDateFolyositasDatum.GetTextBoxDB.Text);
            FelvetelID = sqlNumber(FelvetelID, NumberStyles.Integer);
            // Osszeg yields "0" while the amount box is hidden, so a number is always formatted
            // in.
            string osszeg = sqlNumber(Osszeg, NumberStyles.Integer | NumberStyles.AllowDecimalPoint);
            if (TextBoxDBElsoOsszeg.Visible && TextBoxDBElsoOsszeg.Text.Length > 0) {
                try {
                    // The second prescription date comes from what getNextMonth derives from the
                    // payment date. The first day of its month is used in the third insert.
                    DateTime kovetkezoHonap = Fuggvenyek.StringFunctions.DateAndAgeFunctions.getNextMonth<string, DateTime>(InputDateFolyositasDatum.GetTextBoxDB.Text, true);
                    string megszKelte = InputDateMegszKelte.GetTextBoxDB.Text;
                    // Without a termination date the split is always allowed. Otherwise the last
                    // day of the termination month must not be before the derived next-month date.
                    // Example: a termination in an earlier month than that date refuses the split.
                    if ((megszKelte.Length > 0 && Extensions.ToLastDay(Extensions.ToDate(megszKelte)) >= kovetkezoHonap) || megszKelte.Length == 0) {
                        sql = string.Format("INSERT INTO EllEloiras (FelvetelID,EloirasDatum,PenzOsszeg,PenznemID) SELECT {0},'{1}',{2},penznemid FROM penznem WHERE [default]=1;", FelvetelID, folyositasDatum, sqlNumber(TextBoxDBElsoOsszeg.Text, NumberStyles.Integer | NumberStyles.AllowDecimalPoint))
                            + string.Format("INSERT INTO EllEloirasPlusInfo (FelvetelID,EloirasDatum,ElsoEgyedi) SELECT {0},'{1}',1;", FelvetelID, folyositasDatum)
                            + string.Format("INSERT INTO EllEloiras (FelvetelID,EloirasDatum,PenzOsszeg,PenznemID) SELECT {0},'{1}',{2},penznemid FROM penznem WHERE [default]=1;", FelvetelID, sqlText(Extensions.ToFirstDayStr(kovetkezoHonap)), osszeg);
                    } else {
                        // Caught just below, like any parse failure in this block, which leaves
                        // sql empty and leads to the single-prescription branch.
                        throw new Exception("Nem fér bele két előírás az intervallumba");
                    }
                } catch (Exception) {
                }
            }
            // Used when no split was built or no first amount was typed.
            if (sql == "" || TextBoxDBElsoOsszeg.Text.Length == 0) {
                sql = string.Format("INSERT INTO EllEloiras (FelvetelID,EloirasDatum,PenzOsszeg,PenznemID) SELECT {0},'{1}',{2},penznemid FROM penznem WHERE [default]=1", FelvetelID, folyositasDatum, osszeg)
                    + string.Format("INSERT INTO EllEloirasPlusInfo (FelvetelID,EloirasDatum,ElsoEgyedi) SELECT {0},'{1}',1;", FelvetelID, folyositasDatum);
            }
            // Only returns the batch text and runs nothing itself.
            return sql;
        }
    }
}
