/*
 * Code-behind for a support (támogatás) page that runs under a TamogatasMaster master page.
 * Page_Load assigns its handlers to the master's hooks for select, new, save and prescription
 * (előírás) events, and attaches click and change handlers to its child controls. Most handlers
 * read state from the master (dates, IDs, client and the Fht/Egyt, rejected and determined flags)
 * and push it into the amount-calculation controls or the FOKA control. Several handlers pre-fill
 * a default amount from TamogatasMaster.OsszegPenznemInit. OnSaveBefore parses and saves that
 * amount and prepares temporary tables keyed by the current IDs. OnSaveBeforeTemp and OnSaveAfter
 * receive the IDs produced by posting.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using kozszolgalati;
using BelneDex;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.Common;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    /// <summary>
    /// Holds no state of its own beyond the child controls. Every behaviour runs through delegates
    /// handed to the master page or through control events wired in Page_Load.
    /// </summary>
    public class Tamogatas : System.Web.UI.Page
    {
        /// <summary>
        /// Set in Page_Load from Page.Master. Every handler reads the master's state through it, so
        /// it must not be used before Page_Load runs.
        /// </summary>
        private TamogatasMaster MyMasterPage;
        private UserControls.MasterControl MyMasterControl;

        protected Panel PanelKerlem;
        protected kozszolgalati.pages.UserControls.InputDate InputDateAllaskerKimeritese;
        protected Panel PanelEloiras;
        protected UserControls.SzamolFhtControl SzamolFhtControlEloiras;
        protected kozszolgalati.pages.UserControls.SpecialControls.FokaControl FokaTamogatas;
        protected kozszolgalati.pages.UserControls.SpecialControls.FokaInfo MyFokaInfo;
        protected UpdatePanel UpdatePanelPlusInfo;
        protected Panel PanelFoka;
        protected kozszolgalati.pages.UserControls.InputDropDownSimple InputDropDownSimpleFoglalkOsztalyID;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivGraphicalCheckBoxOsszesFoglalkOsztaly;
        protected GraphicalCheckBox GraphicalCheckBoxOsszesFoglalkOsztaly;
        protected Panel PanelMegszEgyFoJov;
        protected UserControls.EgyFoJovExtendedControl EgyFoJovExtendedControlMegsz;
        protected Panel PanelKerOssz;
        protected UserControls.SzamolFhtControl SzamolFhtControlNew;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if the page is placed under a master that is
            // not a TamogatasMaster.
            MyMasterPage = (TamogatasMaster)Page.Master;
            MyMasterControl = MyMasterPage.MyMasterControl;

            MyMasterPage.OnSelectPlus = OnSelectPlus;
            // The same name binds to two overloads: overload resolution picks the parameterless
            // OnSelectPlus for OnSelectPlusBefore, and the (DataRow, SqlConnection) version for
            // OnSelectPlus above.
            MyMasterPage.OnSelectPlusBefore = OnSelectPlus;
            MyMasterPage.OnNewPlus = OnNewPlus;
            MyMasterPage.OnPlusSaveAfter = OnSaveAfter;
            MyMasterPage.OnPlusSaveBefore = OnSaveBefore;
            MyMasterPage.OnSaveBeforeTemp = OnSaveBeforeTemp;
            #region OnNew Összeg
            // Click handlers added in code exist only on this request's objects, so they are
            // attached on every load; otherwise the postback click would not reach
            // ButtonShowOsszeg_Click.
            SzamolFhtControlNew.ButtonShowOsszeg.Click += new ImageClickEventHandler(ButtonShowOsszeg_Click);
            #endregion

            MyMasterPage.OnNewEloirasPlus = OnNewEloiras;
            MyMasterPage.OnSelectEloirasPlus = OnSelectEloiras;
            MyMasterPage.OnDeleteEloirasPlus = OnDeleteEloiras;
            MyMasterPage.OnCancelEloirasPlus = OnCancelEloiras;
            #region Előírás Show Összeg
            SzamolFhtControlEloiras.ButtonShowOsszeg.Click += new ImageClickEventHandler(ButtonShowOsszegEloiras_Click);
            #endregion

            MyMasterPage.OnAddPlusControl = AddFoka;
            MyMasterPage.OnElformaChange = OnElformaChange;
            MyMasterPage.OnJogcimChange = OnJogcimChange;
            MyMasterPage.OnAllapotChange = OnAllapotChange;
            MyMasterPage.OnPlusEventRokoniAgCharge = DataSourceChargeRokoniAg;
            MyMasterPage.OnPlusDataSourceMainCharge = DataSourceMainCharge;
            #region FoglalkoztatasUgyIntezo
            // AutoPostBack makes a toggle post back at once, so CheckedChangedFoglalkOsztaly can
            // reload the dropdown without a separate submit.
            GraphicalCheckBoxOsszesFoglalkOsztaly.AutoPostBack = true;
            GraphicalCheckBoxOsszesFoglalkOsztaly.CheckedChanged += new EventHandler(CheckedChangedFoglalkOsztaly);
            #endregion

            #region Egyszeri
            EgyFoJovExtendedControlMegsz.addEvent(this.ButtonMegszEgyFoJovClick);
            #endregion

            #region FOKA
            FokaTamogatas.GetFokaAllapotButton.setEvent(OnFokaAllapot);
            #endregion

            MyMasterPage.init(new Panel[] { PanelEloiras }, new Panel[] { PanelFoka, PanelKerlem, PanelMegszEgyFoJov, PanelKerOssz });

        }

        #region OnEloirasPlus
        /// <summary>
        /// Resets the prescription calculation control for forms listed in EllFormaIDWithRSz. It
        /// then fills a default amount only when the amount box is empty, a Jogcim is chosen and
        /// the form is not Fht/Egyt. For example, an empty box with JogcimID "12" triggers a lookup
        /// keyed by that Jogcim and EloirasDatuma.
        /// </summary>
        private void OnNewEloiras(string EllFormaID)
        {
            if (TamogatasMaster.EllFormaIDWithRSz.Contains(EllFormaID))
            {
                SzamolFhtControlEloiras.resetControl(true, false);
            }

            if (((TextBox)SzamolFhtControlEloiras.GetTextBoxDB).Text != "" || MyMasterPage.JogcimID.Length == 0) //igény beécskézek meg ha betelenik elöírásba nem felülírja az osszeget
            { }
            else if (!MyMasterPage.IsFhtOREgyt)
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                        con.Open();

                    double v = TamogatasMaster.OsszegPenznemInit(con, MyMasterPage.JogcimID, MyMasterPage.EloirasDatuma);
                    // A result of 0 is treated as "no default" and leaves the box as it was.
                    // ToString() formats with the current culture, the same culture decimal.Parse
                    // uses when OnSaveBefore reads the value back.
                    if (v != 0)
                    {
                        ((TextBox)this.SzamolFhtControlEloiras.GetTextBoxDB).Text = Convert.ToDouble(v).ToString();
                    }

                }
            }
        }
        /// <summary>
        /// Selecting an existing prescription only resets the RSz calculation control. No default
        /// amount is filled, so the stored amount is kept.
        /// </summary>
        private void OnSelectEloiras(string EllFormaID)
        {
            if (TamogatasMaster.EllFormaIDWithRSz.Contains(EllFormaID))
            {
                SzamolFhtControlEloiras.resetControl(true, false);
            }
        }
        /// <summary>
        /// On delete, the prescription table is rebuilt through repairDataTable in Megall mode.
        /// This happens only for RSz forms.
        /// </summary>
        protected void OnDeleteEloiras(string EllFormaID, System.Data.DataTable Eloiras, string EloirasDatuma)
        {
            if (TamogatasMaster.EllFormaIDWithRSz.Contains(EllFormaID))
            {
                SzamolFhtControlEloiras.repairDataTable(Eloiras, EloirasDatuma, kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall);
            }
        }
        /// <summary>
        /// IsNewMode == true is false for both null and false, so cancelling an edit of an existing
        /// prescription leaves the table untouched.
        /// </summary>
        protected void OnCancelEloiras(string EllFormaID, System.Data.DataTable Eloiras, string EloirasDatuma, bool? IsNewMode)
        {
            if (IsNewMode == true)
                if (TamogatasMaster.EllFormaIDWithRSz.Contains(EllFormaID))
                {
                    SzamolFhtControlEloiras.repairDataTable(Eloiras, EloirasDatuma, kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall);
                }
        }
        /// <summary>
        /// Copies the calculated per-capita value to the master only for the first prescription. A
        /// null FogyEgysJov keeps the master's current EgyFoJov.
        /// </summary>
        private void OnSaveEloirasBefore(bool first_eloiras)
        {
            if (first_eloiras)
            {
                MyMasterPage.EgyFoJov = SzamolFhtControlEloiras.FogyEgysJov ?? MyMasterPage.EgyFoJov;
            }
        }
        /// <summary>
        /// Requires the prescription date. ".01" is appended to it, so EloirasDatuma is treated as
        /// a year-month prefix such as "yyyy.MM", and the calculation gets "yyyy.MM.01".
        /// </summary>
        private void ButtonShowOsszegEloiras_Click(object sender, ImageClickEventArgs e)
        {
            if (MyMasterPage.EloirasDatuma.Length == 0)
            {
                MyMasterPage.MyMasterPage.setLBLMessage("Az előírás dátuma kötelező!");
                return;
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                    con.Open();

                // The calculation runs only for Fht/Egyt forms and only while the prescription
                // save button is visible. Otherwise the click opens a connection and does nothing
                // else.
                if (MyMasterPage.IsFhtOREgyt && MyMasterPage.ButtonSaveEloiras.Visible)
                {
                    SzamolFhtControlEloiras.initPage(con, MyMasterPage.KerelemID, MyMasterPage.FelvetelID, MyMasterPage.Ugyfel.TextId, MyMasterPage.EllFormaID, MyMasterPage.Ugyfel.Text, MyMasterPage.EloirasDatuma + ".01", true);
                }
            }
        }
        #endregion

        #region FOKA
        private void AddFoka()
        {
            // The FOKA info button is offered only to users entitled to FOKA and to admins.
            if (kozszolgalati.pages.UserControls.SpecialControls.FokaControl.IsFOKAJogosult(Page) || MyMasterPage.MyMasterPage.IsAdmin)
            {
                // The first returned control is cast to ImageButton, so buttonAddfirst must put
                // the button first. The button gets two handlers: one opens the FOKA popup and one
                // is the master control's OnplussVis.
                Control[] controls = MyMasterControl.buttonAddfirst("BrowseFOKAInfo", "~/images_elemek/KSZH_TRANSFER2_28_28.png", "FOKA információk");
                ((ImageButton)controls[0]).ToolTip = "FOKA interface aktuális állapotának megjelenítése";
                ((ImageButton)controls[0]).Click += OnFokaInfo;
                ((ImageButton)controls[0]).Click += MyMasterControl.OnplussVis;
                MyMasterControl.addPlusControls(controls);
            }
        }
        private void OnFokaInfo(object sender, ImageClickEventArgs e)
        {
            MyFokaInfo.Popup();
        }
        /// <summary>
        /// Feeds the FOKA control the current client, request and intake IDs, converted through
        /// DBO.StrIntNull, before querying its status. FelvetelID is passed only when the case is
        /// not rejected and the master's back button is visible; otherwise it is null.
        /// </summary>
        private void OnFokaAllapot(object sender, EventArgs e)
        {
            FokaTamogatas.UgyfelID = DBO.StrIntNull(MyMasterPage.Ugyfel.TextId);
            if (!MyMasterPage.IsElutasitva)
            {
                FokaTamogatas.FelvetelID = MyMasterControl.getBackButton().Visible ? DBO.StrIntNull(MyMasterPage.FelvetelID) : null;
            }
            else
            {
                FokaTamogatas.FelvetelID = null;
            }
            FokaTamogatas.KerelemID = DBO.StrIntNull(MyMasterPage.KerelemID);
            // Aktiv follows visibility, so a FOKA control hidden by OnElformaChange stays inactive
            // here.
            FokaTamogatas.Aktiv = FokaTamogatas.Visible;
            FokaTamogatas.OnFokaAllapot();
        }
        #endregion

        #region Mentes, Új, Selected Események
        /// <summary>
        /// FOKA identifiers are loaded only for Fht forms, keyed by the selected row's Int32 ID.
        /// </summary>
        void OnSelectPlus(System.Data.DataRow dr, SqlConnection CON)
        {
            FokaTamogatas.init(true);
            if (MyMasterPage.IsFht)
                FokaTamogatas.LoadFokaAzonositok(CON, MyMasterControl.getSelectedIDInt32());

            // When the stored FoglalkOsztalyID is missing from the current list, the list is
            // reloaded with "0", which returns every row. SetValue can then find the stored value.
            if (!InputDropDownSimpleFoglalkOsztalyID.Contains(dr["FoglalkOsztalyID"].ToString()))
            //FoglalkOsztalyUgyintezo kiválasytása és dátum elköltöjtése miatt visszectem más listát az OnSelect miatt
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                        con.Open();

                    this.DataSourceMainCharge(con, "0");
                }
            }
            InputDropDownSimpleFoglalkOsztalyID.SetValue(dr, "FoglalkOsztalyID");
            // Kotelezo is 1 after a row is selected and 0 in the before-select overload, so the
            // dropdown is required only once a record is loaded.
            InputDropDownSimpleFoglalkOsztalyID.Kotelezo = 1;
        }
        void OnSelectPlus()
        {
            InputDropDownSimpleFoglalkOsztalyID.Kotelezo = 0;
        }
        /// <summary>
        /// Starting a new record initialises FOKA in non-select mode, clears the "all" checkbox,
        /// makes the new-amount control required and resets the controls in PanelKerOssz to their
        /// defaults.
        /// </summary>
        void OnNewPlus()
        {
            FokaTamogatas.init(false);
            this.GraphicalCheckBoxOsszesFoglalkOsztaly.Checked = false;
            SzamolFhtControlNew.Kotelezo = 1;
            kozszolgalati.Classes.Controls_Muveletek.ControlDefault(new Panel[] { PanelKerOssz });
        }
        void OnElformaChange()
        {
            // FOKA is active and visible only when the form is Fht and the user is FOKA-entitled
            // or an admin.
            FokaTamogatas.Aktiv = MyMasterPage.IsFht && (kozszolgalati.pages.UserControls.SpecialControls.FokaControl.IsFOKAJogosult(Page) || MyMasterPage.MyMasterPage.IsAdmin);
            FokaTamogatas.Visible = FokaTamogatas.Aktiv;
            InputDateAllaskerKimeritese.Visible = MyMasterPage.IsFht;
            // The exhaustion date is cleared when hidden, so a value entered under an Fht form is
            // not kept after switching to another form.
            if (!InputDateAllaskerKimeritese.Visible)
                InputDateAllaskerKimeritese.Text = "";

            // The show-amount buttons appear only for Fht/Egyt forms. All three calculation
            // controls are reset, so results computed for the previous form are not kept.
            SzamolFhtControlEloiras.ButtonShowOsszeg.Visible = MyMasterPage.IsFhtOREgyt;
            SzamolFhtControlEloiras.resetControl(true, true);

            EgyFoJovExtendedControlMegsz.resetControl(MyMasterPage.EllFormaID, true, true);

            SzamolFhtControlNew.ButtonShowOsszeg.Visible = MyMasterPage.IsFhtOREgyt;
            SzamolFhtControlNew.resetControl(true, true);

            // The amount panel appears only for prescription-type forms. OnSaveBefore reads the
            // amount only while this panel is visible.
            PanelKerOssz.Visible = MyMasterPage.IsEloiras;
        }
        /// <summary>
        /// con may be null, and in that case no default amount is looked up. Unlike OnNewEloiras,
        /// this overwrites any amount already typed, using the submission date rather than the
        /// prescription date.
        /// </summary>
        void OnJogcimChange(SqlConnection con)
        {
            EgyFoJovExtendedControlMegsz.Visible = !MyMasterPage.IsEgyszeri;
            if (con != null && MyMasterPage.IsEloiras && MyMasterControl.getPostButton().Visible && !MyMasterPage.IsFhtOREgyt)
            {
                double v = TamogatasMaster.OsszegPenznemInit(con, MyMasterPage.JogcimID, MyMasterPage.BeadasDatuma);
                if (v != 0)
                {
                    ((TextBox)this.SzamolFhtControlNew.GetTextBoxDB).Text = Convert.ToDouble(v).ToString();
                }
            }
        }
        void OnAllapotChange()
        {
            // Same default-amount rule as OnJogcimChange, with the extra condition that the case
            // is determined (megállapítva). It opens its own connection because this hook receives
            // none.
            if (MyMasterPage.IsEloiras && MyMasterControl.getPostButton().Visible && !MyMasterPage.IsFhtOREgyt && MyMasterPage.IsMegallapitva)
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                        con.Open();

                    double v = TamogatasMaster.OsszegPenznemInit(con, MyMasterPage.JogcimID, MyMasterPage.BeadasDatuma);
                    if (v != 0)
                    {
                        ((TextBox)this.SzamolFhtControlNew.GetTextBoxDB).Text = Convert.ToDouble(v).ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Requires the submission date and a selected client. Unlike the prescription variant,
        /// BeadasDatuma is passed as is, without appending ".01".
        /// </summary>
        private void ButtonShowOsszeg_Click(object sender, ImageClickEventArgs e)
        {
            if (MyMasterPage.BeadasDatuma.Length == 0)
            {
                MyMasterPage.MyMasterPage.setLBLMessage("A beérkezés dátuma kötelező!");
                return;
            }
            else if (string.IsNullOrEmpty(MyMasterPage.Ugyfel.TextId))
            {
                MyMasterPage.MyMasterPage.setLBLMessage("Az ügyfél kitöltése kötelező!");
                return;
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                    con.Open();

                if (MyMasterPage.IsFhtOREgyt)
                {
                    SzamolFhtControlNew.initPage(con, MyMasterPage.KerelemID, MyMasterPage.FelvetelID, MyMasterPage.Ugyfel.TextId, MyMasterPage.EllFormaID, MyMasterPage.Ugyfel.Text, MyMasterPage.BeadasDatuma, true);
                }
            }
        }
        #endregion

        #region Check Changes
        /// <summary>
        /// Requires the expiry date. The first seven characters plus ".01" are passed, so a
        /// non-empty date must have at least seven characters. An empty KerelemID is sent as null.
        /// </summary>
        void ButtonMegszEgyFoJovClick(object sender, ImageClickEventArgs e)
        {
            if (MyMasterPage.MegszunesDatuma.Length == 0)
            {
                MyMasterPage.MyMasterPage.setLBLMessage("A lejárat dátuma kötelező!");
                return;
            }

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                    con.Open();

                EgyFoJovExtendedControlMegsz.initPage(
                    con,
                    MyMasterPage.KerelemID.Length > 0 ? MyMasterPage.KerelemID : null,
                    MyMasterPage.FelvetelID,
                    MyMasterPage.Ugyfel.TextId,
                    MyMasterPage.EllFormaID,
                    MyMasterPage.Ugyfel.Text,
                    MyMasterPage.MegszunesDatuma.Substring(0, 7) + ".01",
                    true
                    );
            }
        }
        void CheckedChangedFoglalkOsztaly(object sender, EventArgs e)
        {
            // This handler uses the connection string named by the current registry entry's
            // iratminta setting in the configuration, not Fuggvenyek.ConnS_Func_Ret.
            string iratmintaConnection = kozszolgalati.pages.reg.Reg.getCurrentReg(this.Page).getIratmintaConnection();
            using (SqlConnection con = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings[iratmintaConnection].ConnectionString))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                    con.Open();
                // Checked loads every row ("0"). Unchecked passes null, which DataSourceMainCharge
                // replaces with the organisation ID.
                if (GraphicalCheckBoxOsszesFoglalkOsztaly.Checked)
                {
                    DataSourceMainCharge(con, "0");
                }
                else
                {
                    DataSourceMainCharge(con, null);
                }

            }
        }
        #endregion

        #region DataSource
        void DataSourceMainCharge(SqlConnection con)
        {
            DataSourceMainCharge(con, null);
        }
        /// <summary>
        /// {0} fills both conditions. "0" makes 0=0 true and returns all rows. An organisation ID
        /// of 7 gives "WHERE 0=7 OR JarasID=7", so only that district's rows are returned.
        /// </summary>
        void DataSourceMainCharge(SqlConnection con, string locid)
        {
            // The display text is NEV followed by the address, with a NULL CIM shown as empty.
            // ORDER BY 1 sorts on that text.
            string sql = @"SELECT NEV+ ', címe: ' + ISNULL(CIM,''),ID FROM szoftverhaz0..EllFoglalkOsztaly WHERE 0={0} OR JarasID={0} ORDER BY 1";

            string noidstr = locid == null ? MyMasterPage.MyMasterPage.getSzervezetID().ToString() : locid;

            string sql_string = string.Format(sql, noidstr);

            System.Data.DataTable table = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql_string);

            InputDropDownSimpleFoglalkOsztalyID.loadFromDataTable(table, true);
        }
        /// <summary>
        /// One table fills all four related-branch dropdowns, so they always offer the same
        /// choices.
        /// </summary>
        void DataSourceChargeRokoniAg(System.Data.DataTable table)
        {
            Fuggvenyek.Control_Functions.fillControl(new ListControl[] {
                SzamolFhtControlEloiras.DropDownRokoniAgID.GetControl,
                SzamolFhtControlNew.DropDownRokoniAgID.GetControl,
                EgyFoJovExtendedControlMegsz.DropDownEgyFoRokoniAgID.GetControl,
                EgyFoJovExtendedControlMegsz.DropDownSzamolRokoniAgID.GetControl
            }, table);
        }
        #endregion

        #region Mentes Eseménykezelők
        void OnSaveAfter(SqlConnection con, int? PostKerelemID, int? PostFelvetelID)
        {
            // FOKA posting happens only when the control is visible, which OnElformaChange allows
            // only for entitled Fht cases.
            FokaTamogatas.Aktiv = FokaTamogatas.Visible;
            if (FokaTamogatas.Aktiv)
            {
                FokaTamogatas.UgyfelID = DBO.StrIntNull(MyMasterPage.Ugyfel.TextId);
                // IDs returned by the save take precedence. The master's string IDs are used only
                // when the save returned null.
                FokaTamogatas.KerelemID = PostKerelemID != null ? PostKerelemID : DBO.StrIntNull(MyMasterPage.KerelemID);
                // For rejected cases FelvetelID is not assigned here, so the control keeps
                // whatever value it already holds.
                if (!MyMasterPage.IsElutasitva)
                {
                    FokaTamogatas.FelvetelID = PostFelvetelID != null ? PostFelvetelID : DBO.StrIntNull(MyMasterPage.FelvetelID);
                }

                FokaTamogatas.DolgozoID = DBO.StrIntNull(MyMasterPage.UgyintezoID);
                // For admins, RogzitoID is parsed with int.Parse, which throws on an empty or
                // non-numeric value. Other users' IDs go through StrIntNull.
                FokaTamogatas.UserID = MyMasterPage.MyMasterPage.IsAdmin ? (int?)int.Parse(MyMasterPage.RogzitoID) : DBO.StrIntNull(MyMasterPage.MyMasterPage.getUser());
                FokaTamogatas.DoPost(con);
            }
        }
        void OnSaveBefore(SqlConnection con)
        {
            // Amount and related records are saved only for determined cases while the master's
            // post button is visible.
            if (MyMasterPage.IsMegallapitva && MyMasterControl.getPostButton().Visible)
            {
                int osszeg = 0;
                if (PanelKerOssz.Visible)
                {
                    try
                    {
                        // An amount with decimals (such as the default amount filled in above) is
                        // rounded to whole forints. If parsing fails, an error label is shown and
                        // the exception is passed on, so SaveEloirasAndPugy below does not run. A
                        // hidden panel passes 0.
                        osszeg = (int)decimal.Round(decimal.Parse(((TextBox)SzamolFhtControlNew.GetTextBoxDB).Text));
                    }
                    catch (Exception ex)
                    {
                        MyMasterPage.MyMasterPage.SetExceptionLabel(ex, "Az összeg kitöltése kötelező!");
                        throw;
                    }

                }
                MyMasterPage.SaveEloirasAndPugy(con, osszeg);
            }

            // Fht/Egyt forms keep their temporary tables in the SzamolFht controls, other forms in
            // the EgyFoJov control. A rejected case is keyed by KerelemID with type Kerel, a
            // determined case by FelvetelID with type Megsz. An empty ID becomes null.
            if (MyMasterPage.IsFhtOREgyt)
            {
                if (MyMasterPage.IsElutasitva)
                {
                    SzamolFhtControlNew.TypeJov = SzamolFhtControlEloiras.TypeJov = kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel;
                    SzamolFhtControlEloiras.setTempTable(MyMasterControl, MyMasterPage.MyMasterPage, !string.IsNullOrEmpty(MyMasterPage.KerelemID) ? MyMasterPage.KerelemID : null, null);
                }
                else if (MyMasterPage.IsMegallapitva)
                {
                    SzamolFhtControlNew.TypeJov = SzamolFhtControlEloiras.TypeJov = kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz;
                    // The expiry date is passed as its first seven characters plus ".01" only when
                    // it is longer than seven characters; otherwise it is null.
                    SzamolFhtControlEloiras.setTempTable(MyMasterControl, MyMasterPage.MyMasterPage, !string.IsNullOrEmpty(MyMasterPage.FelvetelID) ? MyMasterPage.FelvetelID : null, MyMasterPage.MegszunesDatuma.Length > 7 ? MyMasterPage.MegszunesDatuma.Substring(0, 7) + ".01" : null);
                }
            }
            else
            {
                if (MyMasterPage.IsElutasitva)
                {
                    EgyFoJovExtendedControlMegsz.ControlEgyFoJov.TypeJov = kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel;
                    EgyFoJovExtendedControlMegsz.ControlEgyFoJov.setTempTable(MyMasterControl, MyMasterPage.MyMasterPage, !string.IsNullOrEmpty(MyMasterPage.KerelemID) ? MyMasterPage.KerelemID : null);
                }
                else if (MyMasterPage.IsMegallapitva)
                {
                    EgyFoJovExtendedControlMegsz.ControlEgyFoJov.TypeJov = kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz;
                    EgyFoJovExtendedControlMegsz.ControlEgyFoJov.setTempTable(MyMasterControl, MyMasterPage.MyMasterPage, !string.IsNullOrEmpty(MyMasterPage.FelvetelID) ? MyMasterPage.FelvetelID : null);
                }
            }
        }
        /// <summary>
        /// Hands the IDs produced by posting to the same controls chosen in OnSaveBefore, naming
        /// the column they belong to. Null IDs stay null. A case that is neither rejected nor
        /// determined is skipped.
        /// </summary>
        void OnSaveBeforeTemp(SqlConnection con, int? PostKerelemID, int? PostFelvetelID)
        {
            if (MyMasterPage.IsFhtOREgyt)
            {
                if (MyMasterPage.IsElutasitva)
                {
                    SzamolFhtControlEloiras.SetPostID(MyMasterControl, PostKerelemID != null ? PostKerelemID.ToString() : null, "KerelemID", true);
                }
                else if (MyMasterPage.IsMegallapitva)
                {
                    SzamolFhtControlEloiras.SetPostID(MyMasterControl, PostFelvetelID != null ? PostFelvetelID.ToString() : null, "FelvetelID", false);
                }
            }
            else
            {
                if (MyMasterPage.IsElutasitva)
                {
                    EgyFoJovExtendedControlMegsz.ControlEgyFoJov.SetPostID(MyMasterControl, PostKerelemID != null ? PostKerelemID.ToString() : null, "KerelemID");
                }
                else if (MyMasterPage.IsMegallapitva)
                {
                    EgyFoJovExtendedControlMegsz.ControlEgyFoJov.SetPostID(MyMasterControl, PostFelvetelID != null ? PostFelvetelID.ToString() : null, "FelvetelID");
                }
            }
        }
        #endregion
    }
}
