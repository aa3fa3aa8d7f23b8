/*
 * Runs the benefit-record form of a master page: flags derived from the status drop-down ("E" or
 * "N") and from the entitlement-type control decide which tabs, panels and fields are shown,
 * enabled or pre-filled. The handlers for status, entitlement type, transfer type and the
 * termination checkbox each re-derive these flags on every call instead of keeping them in fields.
 * Setting the status to "E" on a non-one-off record with no intake id yet copies the request data
 * into the intake fields and computes the expiry over a fresh SqlConnection. Several handlers open
 * their own connection and pass it on; the entitlement handler passes null when no connection is
 * needed, so OnJogcimChange subscribers receive either. User messages go through the label of
 * MyMasterPage and the update message of MyMasterControl.
 */
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.Classes.ServerVariables;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace kozszolgalati.pages.Common
{
    public partial class TamogatasMaster : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Hosting page whose message label setLBLMessage and getLBLMessage fill and focus; the
        /// termination guard and the review-date prefill depend on it being set.
        /// </summary>
        public Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// Control that supplies the selected record id, the post button whose visibility decides
        /// whether a connection is opened, and the update-message area used by the deduction
        /// warning.
        /// </summary>
        public WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        private string ModulID;
        private string DBTipus;

        protected Panel PanelTamogatasok;
        protected InputDropDownSimple InputDropDownSimpleAllapotFind;
        protected InputDropDownSimple InputDropDownSimpleIntezkedesFind;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxOnlyread;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAktivak;
        protected InputPairsButton InputPairsButtonUgyfelKeres;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected HtmlImage ImgDown;
        protected ImageButton ImageButtonReturn;
        protected InputDate InputDateDatum;
        protected InputText InputTextUgyiratszam;
        protected ContentPlaceHolder ContentPlaceHolderKerelem;
        protected InputTextSimple InputTextSimpleEllatasAzon;
        protected InputDropDown InputDropDownUgyintezoID;
        protected InputDropDown InputDropDownAllapot;
        protected InputDropDownSimple InputDropDownEljarasiCselekmenyID;
        protected BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected InputPairsButton InputPairsButtonKerelmezoID;
        protected InputPairsButton InputPairsButtonJogiSzemelyID;
        protected InputPairsButton InputPairsButtonUgyfelID;
        protected InputTextSimple InputTextSimpleSzulIdo;
        protected InputTextSimple InputTextSimpleAnyjaNeve;
        protected InputText InputTextTAJSzam;
        protected InputDropDown InputDropDownJogallas;
        protected BreakLine BreakLine1;
        protected InputTextSimple InputTextSimpleCim;
        protected Panel VedettKor;
        protected Literal LiteralVedettKor;
        protected Panel PanelElutKerelem;
        protected InputTextSimple InputTextElutIktatoSzam;
        protected InputDate InputDateKelte;
        protected InputDate InputDateJogeroreEmelkedesDatuma;
        protected InputDropDownSimple InputDropDownSimpleElutOkaID;
        protected InputTextSimple InputTextSimpleElutindok;
        protected InputTextSimple InputTextSimpleElutAzon;
        protected Panel PanelMegallapito;
        protected Label Label11;
        protected InputText InputTextFelvUgyiratszam;
        protected InputDate InputDateFelvetelDatuma;
        protected ImageButton ImageButtonDateCopy;
        protected InputDate InputDateKiadmanyozasdatuma;
        protected InputTextSimple InputTextSimpleMegallapito;
        protected InputDate InputDateHatJogero;
        protected Panel PanelPtellDataMegjelenito;
        protected PtellData PtellDataBAsic;
        protected Label Label12;
        protected WinIKSZ_Szoc.UserControls.EllatasJogcim EllatasJogcim1;
        protected BreakLine Breakline12;
        protected Panel PanelMegallapito2;
        protected InputDate InputDateFolyositasDatum;
        protected InputDate InputDateMegszunesDatuma;
        protected InputDate InputDateJogosultsagVege;
        protected BelneDex.TextBoxDB TextBoxDBFelvPenznemID;
        protected Panel PanelOsszeg;
        protected ContentPlaceHolder ContentPlaceHolderOsszeg;
        protected Panel PanelEgyfoJov;
        protected EgyFoJovControl EgyFoJovControlMegall;
        protected BreakLine BreaklineTamEgyebAdatok;
        protected Panel PanelApoltAdatok;
        protected InputPairsButton InputPairsButtonApolt_ID;
        protected InputDropDownSimple InputDropDownRokoniAgID;
        protected BrowseButton BrowseButtonRokoniAg;
        protected ImageButton iBtnUgyfelTorzslap;
        protected LinkButton lbUgyfelTorzslap;
        protected InputDropDownSimple InputDropDownKeresotevekenysegetFolytat;
        protected WinIKSZ_Szoc.UserControls.KozgyogyControl KozgyogyControlMain;
        protected Panel PanelEgyeb;
        protected ContentPlaceHolder ContentPlaceHolderMegallapitoEgyeb;
        protected Panel PanelMegszunteto;
        protected Label LabelMegszuntetes;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxMegszunt;
        protected BreakLine Breakline1t;
        protected Panel PanelMegszuntetoReszletek;
        protected InputText InputTextMegszUgyiratszam;
        protected ImageButton ImageButtonKorabbiAthoz;
        protected InputDate InputDateMegsz_HatKelte;
        protected InputDate InputDateMegsz_HatJogero;
        protected InputTextSimple InputTextSimpleMegszunteto;
        protected InputDropDownSimple InputDropDownSimpleMegszOkaID;
        protected BelneDex.TextBoxDB TextBoxDBMegszPenznemID;
        protected ContentPlaceHolder ContentPlaceHolderMegsz;
        protected InputTextSimple InputTextMegsz_indok;
        protected Panel PanelMegallapito3;
        protected Label LabelUtalas;
        protected InputDropDown InputDropDownUtalasTipusID;
        protected InputPairsButton InputPairsButtonPFelvUgyfelID;
        protected InputPairsButton InputPairsButtonPFelvJogiSzemelyID;
        protected Panel PanelFoka;
        protected ContentPlaceHolder ContentPlaceHolderFoka;
        protected Label LabelCaptionmegjegyzes;
        protected TextBox TextBoxmegjegyzes;
        protected KorlevelControl MyKorlevelControl;
        protected BelneDex.TextBoxDB TextBoxDBModulID;
        protected BelneDex.TextBoxDB TextBoxDBRogzitoIDA;
        protected BelneDex.TextBoxDB TextBoxDBFelvetelID;
        protected BelneDex.TextBoxDB TextBoxDBApoltID;
        protected BelneDex.TextBoxDB TextBoxDBPtelKerelemID;
        protected BelneDex.TextBoxDB TextBoxDBPtelFelvetelID;
        protected BelneDex.TextBoxDB TextBoxDBPenznemID;
        protected BelneDex.TextBoxDB TextBoxDBEgyfojovPenznemID;
        protected BelneDex.TextBoxDB TextBoxDBEgyfoJov;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKepv;
        protected InputPairsButton InputPairsButtonKepviseloID;
        protected GOHome GOHomeBasicT;
        protected HiddenField HiddenField1;
        protected Popup PopupUgyfel;
        protected Popup PopupUgyfelKeres;
        protected Popup PopupApolt;
        protected Popup PopupFelUgyfel;
        protected Popup PopupPFelvJogiSzemelyID;
        protected Popup PopupRokoniAg;
        protected Popup PopupKerelmezo;
        protected Popup PopupJogiKerelmezo;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlEllEloiras;
        protected WinIKSZ_Szoc.UserControls.TempControl TempControlEloiras;
        protected SqlDataSource dsEloiras;
        protected Panel TempControlokEloiras;
        protected Label LabelEloirasDatum;
        protected RequiredFieldValidator RequiredFieldValidatorEloirasDatum;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderEloirasDatum;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEloirasDatum;
        protected BelneDex.TextBoxDB TextBoxDBEloirasDatum;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderEloirasDatum;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlEloirasDatum;
        protected ContentPlaceHolder ContentPlaceHolderEloiras;
        protected BelneDex.TextBoxDB TextBoxDBPenznem;
        protected BelneDex.TextBoxDB TextBoxDBEloirasID;
        protected BelneDex.TextBoxDB TextBoxDBE_FelvetelID;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlPugyPenzugy;
        protected WinIKSZ_Szoc.UserControls.TempControl TempControlPenzugy;
        protected SqlDataSource dspenzugy;
        protected PugyControl PugyControlBase;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlEllSzunet;
        protected WinIKSZ_Szoc.UserControls.TempControl TempControlSzunet;
        protected SqlDataSource dsSzunet;
        protected Panel TempControlokSzunet;
        protected InputDate InputDateKezdete;
        protected InputDate InputDateVege;
        protected InputDate InputDateVarhatoVege;
        protected InputDropDown InputDropDownSzunetOka;
        protected InputDropDown InputDropDownSzunetelesVagyFelFuggesztes;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxFellebbezett;
        protected BreakLine Breakline2;
        protected InputTextSimple InputTextSimpleKezdeteHatSzam;
        protected InputDate InputDateHat_Kelte;
        protected InputDate InputDateJogero;
        protected InputTextSimple InputTextSimpleElbirAzon;
        protected BreakLine Breakline3;
        protected HtmlGenericControl Div1;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxLezaras;
        protected InputTextSimple InputTextSimpleVegeHatSzam;
        protected InputDate InputDateHatarozatKelteVege;
        protected InputDate InputDateHatarozatJogerosVege;
        protected InputTextSimple InputTextSimpleVegeElbirAzon;
        protected InputDate InputDateJelentkezesIdeje;
        protected BelneDex.TextBoxDB TextBoxDBSzunetID;
        protected BelneDex.TextBoxDB TextBoxDBSzFelvetelID;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxSubReady;
        protected BelneDex.TextBoxDB TextBoxDBFokaSzunetID;
        protected BelneDex.TextBoxDB TextBoxDBFszhPostID;
        protected BelneDex.TextBoxDB TextBoxDBFszhDelID;
        protected BelneDex.TextBoxDB TextBoxDBFokaUgyfelID;
        protected BelneDex.TextBoxDB TextBoxDBFokaErr;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlPugyLevonas;
        protected WinIKSZ_Szoc.UserControls.TempControl TempControlPugyLevonas;
        protected SqlDataSource dsLevonas;
        protected SqlDataSource dslevtipus;
        protected LevonasControl LevonasControlBase;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlEllFelulvizsgalat;
        protected WinIKSZ_Szoc.UserControls.TempControl TempControlEllFelulvizsgalat;
        protected SqlDataSource dsfelulvizsg;
        protected SqlDataSource dsdolgozoDV;
        protected SqlDataSource dsdolgozoDE;
        protected SqlDataSource dsPenznem_fv;
        protected FelulvizsgFrame FelulvizsgFrameBase;
        protected AjaxControlToolkit.TabPanel TabPanelVisszafizetes;
        protected ViszFizControl ViszFizControlBase;
        protected System.Web.UI.UpdatePanel UpdatePanelPlusInfo;
        protected PtellInfo PtellInfoBasic;
        protected ContentPlaceHolder ContentPlaceHolderPlusInfo;
        protected WinIKSZ_Szoc.UserControls.PenzugyShortDatas PenzugyShortDatasControl;

        /// <summary>
        /// True only for status "E" on a non-one-off entitlement; the termination panel and its
        /// detail panel both follow this flag.
        /// </summary>
        private bool IsVisiblePanelMegszunt => InputDropDownAllapot.Value.Equals("E") && !IsEgyszeri;
        /// <summary>
        /// True for status "E" or "N", but false for one-off entitlements whatever the status.
        /// </summary>
        private bool IsVisibleUgymenet => (IsMegallapitva || IsElutasitva) && !IsEgyszeri;
        /// <summary>
        /// Combines the entitlement-form id with the status, so choosing the IDS_KGY_T form does
        /// not count until the status is "E".
        /// </summary>
        private bool IsKozGyogy =>
    EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_KGY_T) && IsMegallapitva;
        /// <summary>
        /// The single &amp; is not short-circuiting, so the local parameter lookup runs even when
        /// the entitlement name holds neither text; both sides must be true to allow pausing.
        /// </summary>
        private bool IsSzuneteltetheto =>
            Classes.ServerVariables.Store.getLocalParamsWithPars<bool>(this.Page,
                "EllFelvetel", WebIKSZ.getModulIDStat().ToString(),
                new string[] { "Szuneteltetheto" }) &
            (EllatasJogcim1.getJogcim().Contains("Rendszeres") ||
             EllatasJogcim1.getJogcim().Contains("Egyéb gyakoriságú"));
        /// <summary>
        /// Compares the drop-down value exactly, so a lowercase "e" or an empty value yields false.
        /// </summary>
        public bool IsMegallapitva => InputDropDownAllapot.Value.Equals("E");
        public bool IsElutasitva => InputDropDownAllapot.Value.Equals("N");
        public bool IsEgyszeri => EllatasJogcim1.getJogcim().Contains("Egyszeri");
        /// <summary>
        /// True when the current entitlement-form id is in EllFormaIDWithRSz; this flag both stops
        /// the connection opening on entitlement change and, negated, defines IsEgyFoJov.
        /// </summary>
        public bool IsFhtOREgyt
        {
            get
            {
                return EllFormaIDWithRSz.Contains(EllatasJogcim1.getEllFormaID());
            }

        }
        /// <summary>
        /// Same lookup as IsFhtOREgyt but against EllFormaIDWithLft.
        /// </summary>
        public bool IsFhtLFT
        {
            get
            {
                return EllFormaIDWithLft.Contains(EllatasJogcim1.getEllFormaID());
            }

        }
        /// <summary>
        /// Read fresh on each access from the module's local parameters, so every use issues the
        /// lookup again; the stored flag is negated, so false means a prescription is needed.
        /// </summary>
        public bool IsEloiras
        {
            get
            {
                bool NemKellEloiras = Classes.ServerVariables.Store.getLocalParamsWithPars<bool>(this.Page, "EllFelvetel", WebIKSZ.getModulIDStat().ToString(), new string[] { "NemKellEloiras" });
                return !NemKellEloiras;
            }
        }
        /// <summary>
        /// Simply the negation of IsFhtOREgyt; ButtonShowEgyFoJov_Click uses it to decide whether
        /// the per-capita income control is initialised.
        /// </summary>
        [Obsolete("Önkormányzatinál, idevenni, azt is, ha nem LFT")]
        public bool IsEgyFoJov { get { return !IsFhtOREgyt; } }
        public bool IsFht { get { return EllformaConst.IDS_FHT_P.Equals(EllatasJogcim1.getEllFormaID()); } }
        public string EllFormaID { get { return EllatasJogcim1.getEllFormaID(); } }
        public string JogcimID { get { return EllatasJogcim1.getJogcimID(); } }
        public string KerelemID { get { return (TextBoxDBKerelemID.Text); } }
        public string FelvetelID { get { return TextBoxDBFelvetelID.Text; } }
        public string MegszunesDatuma { get { return InputDateMegszunesDatuma.Text; } }
        public string EloirasDatuma { get { return TextBoxDBEloirasDatum.Text; } }
        public string BeadasDatuma { get { return InputDateDatum.Text; } }
        public string RogzitoID { get { return TextBoxDBRogzitoIDA.Text; } }
        public InputPairsButton Ugyfel { get { return InputPairsButtonUgyfelID; } }
        public string UgyintezoID { get { return InputDropDownUgyintezoID.Value; } }
        /// <summary>
        /// Reads and writes the text box inside EgyFoJovControlMegall directly, so a value set here
        /// is what that control later saves.
        /// </summary>
        public string EgyFoJov
        {
            get { return EgyFoJovControlMegall.GetTextBoxDB.Text; }
            set { EgyFoJovControlMegall.GetTextBoxDB.Text = value; }
        }
        /// <summary>
        /// Exposes the save button of the prescription tab so other code can attach to or hide it.
        /// </summary>
        public System.Web.UI.WebControls.ImageButton ButtonSaveEloiras { get { return TempControlEloiras.ButtonSave; } }

        /// <summary>
        /// Runs the parameterless overload first, then prefills intake data only for a newly
        /// decided record, one with status "E", not one-off, and no intake id.
        /// </summary>
        private void OnChangedInputDropDownAllapot(object sender, EventArgs e)
        {
            OnChangedInputDropDownAllapot();
            if (IsMegallapitva && !IsEgyszeri)
            {
                // An existing intake id means the intake fields already hold stored data, so
                // nothing is overwritten.
                if (String.IsNullOrEmpty(FelvetelID))
                {
                    InputTextFelvUgyiratszam.Text = InputTextUgyiratszam.Text;
                    InputDateFolyositasDatum.GetTextBoxDB.Text = InputDateDatum.Text;
                    // A representative id takes precedence: it fills both the representative and
                    // the payee fields; otherwise the client becomes the payee and the
                    // representative fields keep their values.
                    if (TextBoxInPairsKepv.TextId.Length > 0)
                    {
                        InputPairsButtonKepviseloID.TextId = InputPairsButtonPFelvUgyfelID.TextId = TextBoxInPairsKepv.TextId;
                        InputPairsButtonKepviseloID.Text = InputPairsButtonPFelvUgyfelID.Text = TextBoxInPairsKepv.Text;
                    }
                    else
                    {
                        InputPairsButtonPFelvUgyfelID.TextId = InputPairsButtonUgyfelID.TextId;
                        InputPairsButtonPFelvUgyfelID.Text = InputPairsButtonUgyfelID.Text;
                    }
                    // The connection is disposed at the end of the using block, so SetLejarat must
                    // finish its queries inside it.
                    using (SqlConnection sqlconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!sqlconn.State.Equals(ConnectionState.Open))
                            sqlconn.Open();
                        SetLejarat(sqlconn);    // Lejarat() , ami SQL-t kérdez le
                        // The general-health control's validity date mirrors the expiry only after
                        // SetLejarat has filled InputDateMegszunesDatuma, so this copy must stay
                        // after that call.
                        if (IsKozGyogy)
                        {
                            KozgyogyControlMain.DateErv.Text = (InputDateMegszunesDatuma.GetTextBoxDB).Text;
                        }
                    }
                }                
            }
        }
        /// <summary>
        /// KgyPlus runs before OnChangedEllforma so that the payment start date is already
        /// recalculated when the form change is handled.
        /// </summary>
        private void OnChangedEllformaExt(SqlConnection con)
        {
            KgyPlus();
                
            OnChangedEllforma(con);

            // FHT-nál ha nem volt kijelölve semmi, akkor a takarónál helyezzük az alapértelmezett LFT-re
            try
            {
                // Acts only when MyMasterControl has no selected record, the form is IDS_FHT_P and
                // the drop-down has more than its first item; index 0 is skipped throughout.
                if ((MyMasterControl.getSelectedID() == null) && EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_FHT_P) && EllatasJogcim1.getJogcimDropDown().Items.Count > 1)
                {
                    EllatasJogcim1.getJogcimDropDown().SelectedIndex = 1;
                    // Selects the numerically smallest value among items 1 to the end; for values
                    // "5", "3", "7" the selection starts at "5", moves to "3" at the second item
                    // and stays there.
                    for (int i = 1; i < EllatasJogcim1.getJogcimDropDown().Items.Count; i++)
                    {
                        // Int32.Parse throws on a non-numeric value; the empty catch then ends the
                        // loop with whatever selection it had reached.
                        if (Int32.Parse(EllatasJogcim1.getJogcimDropDown().SelectedValue) > Int32.Parse(EllatasJogcim1.getJogcimDropDown().Items[i].Value))
                        {
                            EllatasJogcim1.getJogcimDropDown().SelectedValue = EllatasJogcim1.getJogcimDropDown().Items[i].Value;
                        }
                    }
                }
            }
            catch(System.Exception) { }
        }
        //# Jogcim event
        private void JogcimSelectedIndexChanged(object sender, EventArgs e)
        {
            // A connection is opened only when a prescription is needed, the post button is
            // visible and the form is not in the IsFhtOREgyt list; in every other case the
            // follow-up handlers get null.
            if (IsEloiras && MyMasterControl.getPostButton().Visible && !IsFhtOREgyt)
            {
                using (SqlConnection sqlconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!sqlconn.State.Equals(ConnectionState.Open))
                        sqlconn.Open();
                    OnChangedJogcim(sqlconn);
                }
            }
            else
            {
                // Passing null means OnChangedJogcim and any OnJogcimChange subscriber must cope
                // without a database connection.
                OnChangedJogcim(null);
            }
        }
        /// <summary>
        /// Updates visibility from the current entitlement first and raises OnJogcimChange last, so
        /// subscribers see the tabs and panels already adjusted.
        /// </summary>
        private void OnChangedJogcim(SqlConnection con)
        {
            PanelMegszunteto.Visible = IsVisiblePanelMegszunt;
            if (IsEgyszeri)
            {
                // One-off entitlements cannot be reviewed or paused, so both tabs are disabled and
                // the entitlement end date is hidden.
                TabPanelTempControlEllFelulvizsgalat.Enabled = TabPanelTempControlEllSzunet.Enabled = false;
                InputDateJogosultsagVege.Visible = false;
            }
            else
            {
                TabPanelTempControlEllFelulvizsgalat.Enabled = true;
                // Bekapcsoljuk a Szünet tabot, amennyiben a hozzá tartozó TempControl adatát kezelni tudja a program
                TabPanelTempControlEllSzunet.Enabled = IsSzuneteltetheto;
                // The end date stays visible for every non-one-off form except the ids "2210" and
                // "2211".
                InputDateJogosultsagVege.Visible = !(new string[] { "2210", "2211" }).Contains(EllatasJogcim1.getEllFormaID());
            }
            if (OnJogcimChange != null)
                OnJogcimChange(con);
        }
        private void OnChangedInputDropDownUtalasTipus(object sender, EventArgs e)
        {
            SetLabelIfIsLevonas();
        }
        //# CheckBoxMegszunt_CheckedChanged
        private void CheckBoxMegszunt_CheckedChanged(object sender, EventArgs e)
        {
            // The event always passes true, so the finality check runs on every click of the
            // checkbox.
            CheckBoxMegszunt_CheckedChanged(true);
        }
        /// <summary>
        /// With IsChecked false the finality check is skipped and only the panels and the prefill
        /// are refreshed; the message label is cleared either way.
        /// </summary>
        private void CheckBoxMegszunt_CheckedChanged(bool IsChecked)
        {
            MyMasterPage.setLBLMessage("", false);
            // Termination is refused when the decision has no final date, unless the form is
            // IDS_ESZOLG_T or the closure-release checkbox is ticked; the checkbox is then
            // unticked and the message is focused.
            if (IsChecked && InputDateHatJogero.Text.Length == 0 && !EllatasJogcim1.getEllFormaID().Equals(EllformaConst.IDS_ESZOLG_T) && !PtellDataBAsic.CheckBoxZarasFelold.Checked)  //Ülepített data miatt az utolsó rész
            {
                GraphicalCheckBoxMegszunt.Checked = false;
                MyMasterPage.setLBLMessage("Csak végleges ellátást lehet megszüntetni!", false);
                Extensions.FocusControlOnPageLoad(this.Page, MyMasterPage.getLBLMessage().ClientID);
                
            }
            else
            {
                // The detail panel needs both the "E" status without a one-off entitlement and a
                // ticked checkbox.
                PanelMegszuntetoReszletek.Visible = IsVisiblePanelMegszunt && GraphicalCheckBoxMegszunt.Checked;
                InputTextSimpleMegszunteto.Enabled = true;
                // The prefill runs only while no termination reason has been chosen, so a reason
                // picked by the user is never replaced.
                if (GraphicalCheckBoxMegszunt.Checked && InputDropDownSimpleMegszOkaID.SelectedIndex == 0) //Ha a Megszüntető nincs beállítva
                {
                    DataTable data;
                    if ((data = TempControlEllFelulvizsgalat.getDataTable()) != null)
                    {
                        DataRow[] rows;
                        // DataTable.Select returns an empty array when no row matches, so the
                        // Length test is what skips the prefill; only the first matching review
                        // decision is used.
                        if ((rows = data.Select("DONTES_TIPUSA='M'")) != null && rows.Length > 0) //ha Megszüntetnek van...
                        {
                            try
                            {
                                // The date is written before the reason, so if setting the reason
                                // throws, the date stays changed and the terminator field stays
                                // enabled.
                                InputDateMegszunesDatuma.Text = rows[0]["MegszDatum"].ToString().ToDateFormat();
                                InputDropDownSimpleMegszOkaID.Value = rows[0]["MegszOkaID"].ToString();
                                InputTextSimpleMegszunteto.Enabled = false;
                                MyMasterPage.setLBLMessage("A 'Lejárat dátuma' a felülvizsgálatnál beállított megszüntető dátumra állt", false);
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }
        }
        private void OnNapKalk(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Opens the day-calculator page in a separate 300 by 350 window; it does not change
            // any field on this form.
            Fuggvenyek.PageAndBrowserFunctions.popupNewPageNewWin(this.Page, "../kodtarak/NapKalk.aspx", 300, 350, '0', '0', '0', false);
        }
        private void ButtonShowEgyFoJov_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The connection is opened before the IsEgyFoJov check, so it is opened and closed
            // even when the income control is not initialised.
            using (SqlConnection sqlconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!sqlconn.State.Equals(ConnectionState.Open))
                    sqlconn.Open();
                if (this.IsEgyFoJov)
                {
                    // An empty request id is passed as null, while the intake, client and form ids
                    // are passed as they are.
                    EgyFoJovControlMegall.initPage(sqlconn, this.KerelemID.Length > 0 ? this.KerelemID : null, this.FelvetelID, this.Ugyfel.TextId, this.EllFormaID, string.Empty, "", true);
                }
            }
        }
        private void SetLabelIfIsLevonas()
        {
            // The warning is considered only when the chosen transfer type's text contains
            // "Nincs"; any other type clears the message.
            if (InputDropDownUtalasTipusID.Text.IndexOf("Nincs") > -1)
            {
                bool b;
                // A missing or empty deduction table means no deduction is active, so the message
                // is cleared.
                if (TempControlPugyLevonas.getDataTable() == null || TempControlPugyLevonas.getDataTable().Rows.Count == 0)
                {
                    b = false;
                    MyMasterControl.ClearUpdateMessage();

                }
                else
                {
                    // A row counts as active when its end is empty (open-ended) or not earlier
                    // than the value ToFirstDay gives for the current time; one such row is enough
                    // to show the warning.
                    var Select = TempControlPugyLevonas.getDataTable().AsEnumerable().Where(item => item["LevonasVege"].ToString() == "" || item["LevonasVege"].ToString().ToDate() >= DateTime.Now.ToFirstDay());
                    b = Select.Any();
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

        /// <summary>
        /// Recalculates the payment start only for form id "2210" and only when an intake date is
        /// present.
        /// </summary>
        private void KgyPlus()
        {
            if (InputDateFelvetelDatuma.GetTextBoxDB.Text.Length > 0 && (new string[] { "2210" }).Contains(EllatasJogcim1.getEllFormaID()))
            {
                try
                {
                    // An intake on the 1st of a month gives a payment start on the 16th; if the
                    // date cannot be read, the payment start keeps its previous value.
                    InputDateFolyositasDatum.GetTextBoxDB.Text = InputDateFelvetelDatuma.Date.AddDays(15).ToStr();      // fdátum + 15 nap
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// yyyy.MM formátum ellenőrző.
        /// </summary>
        /// <param name="date_text"></param>
        /// <returns></returns>
        private static bool CheckShortDate(string date_text, MessageControl mc, string day = "01")
        {
            // Returns true for a valid "yyyy.MM" value; on any failure it fills the given
            // MessageControl with the format hint and returns false.
            try
            {
                var item = date_text + "." + day;
                // Strings shorter than five characters throw from Substring, which leads to the
                // same failure path as a missing dot.
                if (!date_text.Substring(4, 1).Equals(".")) // ha pontot...
                {
                    throw new Exception();
                }
                // The DateTime constructor rejects an impossible month or day, so a month of 13,
                // or a day parameter of "31" with a 30-day month, returns false; a one-digit month
                // such as yyyy.7 fails int.Parse on "7.".
                DateTime tgy = new DateTime(
                    int.Parse(item.Substring(0, 4)),
                    int.Parse(item.Substring(5, 2)),
                    int.Parse(item.Substring(8, 2)));
                return true;
            }
            catch (Exception)
            {
                // The hint is shown only through mc; the caller only receives false and gets no
                // further detail.
                mc.myInitPage(false, "A dátum megadása yyyy.MM alakban", "350");
            }
            return false;
        }
    }
}
