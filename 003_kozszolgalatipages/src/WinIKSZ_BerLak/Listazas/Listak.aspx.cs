/*
 * Drives a multi-section filter form for listings and a modal popup with per-tab field grids. Each
 * request, Page_Load first takes the master page and its control, since every handler here calls
 * through them. On the first request it fills the array-based dropdowns, opens one SQL connection
 * to fill the lookup dropdowns and the checkbox list, and then applies the list-type defaults. On
 * every request it initialises the grids and panels and either builds the Datas tables or restores
 * them from the per-page store under "Tablazat". It then re-attaches the postback handlers, which
 * refill dependent dropdowns (states by activity, reasons by procedure state), show or hide
 * controls, and open or close the popup.
 */
using BelneDex;
using Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_BerLak;
using kozszolgalati.pages.WinIKSZ_Szoc;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_BerLak.Listazas
{
    public partial class Listak : System.Web.UI.Page
    {
        /// <summary>
        /// Cast from Page.Master at the start of every Page_Load, and used later by the handlers
        /// and the loaders. Those handlers run after Load in the page lifecycle, so the reference
        /// is always set before they use it.
        /// </summary>
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// Comes from MyMasterPage.getMasterControl() on each request. It hides the shared buttons
        /// and supplies the selected ID read in initKozmuvek.
        /// </summary>
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Set only on a postback, and only when the store returns a Datas object for this page and
        /// module. Page_Load's local variable of the same name shadows it, so only the explicit
        /// this.adatok assignment writes this field.
        /// </summary>
        private Datas adatok;

        protected InputDropDownSimple InputDropDownSimpleListType;
        protected BreakLine BreakLine2;
        protected RadioButtonList RadioButtonListListType;
        protected BreakLine BreakLine1;
        /// <summary>
        /// Holds the filter sections. Page_Load colours it, and both Popup controls receive it
        /// alongside PanelBTN.
        /// </summary>
        protected Panel PanelAdatok;
        protected Panel PanelLakasAdatok;
        protected InputDropDownSimple InputDropDownSimpleAktivitas;
        protected InputDropDownSimple InputDropDownSimpleAllapotID;
        protected InputDropDownSimple InputDropDownSimpleTipus;
        protected InputDropDownSimple InputDropDownSimpleKomfortfokozat;
        protected BreakLine BreakLine4;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderAlapterulet;
        protected InputTextSimple InputTextSimpleAlapteruletTol;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderAlapteruletIg;
        protected InputTextSimple InputTextSimpleAlapteruletIg;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderSzobaszam;
        protected InputTextSimple InputTextSimpleSzobaszam;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFelSzobaSzam;
        protected InputTextSimple InputTextFelSzobaSzam;
        protected InputTextSimple InputTextSimpleHelyrajziszam;
        protected InputPairsButton InputPairsButtonUtcaNev;
        protected InputTextSimple InputTextSimpleHazSz;
        protected InputTextSimple InputTextSimpleEpulet;
        protected TextBoxDB TextBoxDBKikForAzon;
        protected BreakLine BreakLine5;
        protected CheckBoxList CheckBoxListKozmuvek;
        protected ImageButton ImageButtonCheck_All;
        protected ImageButton ImageButtonCheck_None;
        protected BreakLine BreakLineLakas;
        protected Panel PanelPalyazatAdatok;
        protected DatumValasztoControl DateKiiras;
        protected InputTextSimple InputTextSimpleIktatoszam;
        protected GraphicalCheckBox GraphicalCheckBoxElbiralt;
        protected GraphicalCheckBox GraphicalCheckBoxNyertes;
        protected InputDropDownSimple InputDropDownSimpleUgyintezoID;
        protected InputDropDownSimple InputDropDownSimplePalyJogosultsag;
        protected InputDropDownSimple InputDropDownSimplePalyJogcim;
        protected BreakLine BreakLinePalyazat;
        protected Panel PanelBerloAdatok;
        protected InputDate InputDateIktatasDatum;
        protected InputDropDownSimple InputDropDownSimpleNeme;
        protected InputPairsButton InputPairsButtonUgyfelID;
        protected BreakLine BreakLineBerlo;
        protected Panel PanelBerlemenyAdatok;
        protected DatumValasztoControl DateBerles;
        protected DatumValasztoControl DateFelulv;
        protected InputDropDownSimple InputDropDownSimpleJogosultsagID;
        protected InputDropDownSimple InputDropDownSimpleJogcimID;
        protected InputDropDownSimple InputDropDownSimpleUgyintezoBerlemeny;
        protected InputDropDownSimple InputDropDownTrasportType;
        protected InputDropDownSimple InputDropDownSimpleEljarasAllapot;
        protected InputTextSimple InputTextSimpleHatarozatSzam;
        protected DatumValasztoControl DatumValasztoControlKelte;
        protected DatumValasztoControl DatumValasztoControlJogero;
        protected InputDropDownSimple InputDropDownSimpleOka;
        protected GraphicalCheckBox GraphicalCheckBoxJogcimNelkuli;
        protected GraphicalCheckBox GraphicalCheckBoxOvadekHatralek;
        protected BreakLine BreakLineBerlemeny;
        protected Panel PanelPanelBerletiDijAdatok;
        protected InputDate InputDateEloiras;
        protected InputDropDownSimple InputDropDownOsszegType;
        protected BreakLine BreakLineBerletiDij;
        protected Panel PanelEgyenleg;
        protected InputShortDate InputShortDateEgyenleg;
        protected BreakLine BreakLineEgyenleg;
        protected Panel PanelBerlemenyEllenorzesAdatok;
        protected InputDropDownSimple InputDropDownSimpleEllenorzesTipusa;
        protected DatumValasztoControl DatumValasztoControlEsedekesIdotartam;
        protected InputDropDownSimple InputDropDownSimpleEllenorzesOkaID;
        protected BreakLine BreakLineBerlemenyEllenorzes;
        protected Panel PanelHibaBejelento;
        protected DatumValasztoControl DatumValasztoControlBejelentesDatuma;
        protected InputTextSimple InputTextSimpleBejelentesiSzam;
        protected InputTextSimple InputTextSimpleBejelentoNeve;
        protected InputDropDownSimple InputDropDownKiallitoID;
        protected InputDropDownSimple InputDropDownKoltsegHelySzamID;
        protected DatumValasztoControl DatumValasztoControlKiallitasDatuma;
        protected DatumValasztoControl DatumValasztoControlHatarIdo;
        protected DatumValasztoControl DatumValasztoControlBefejezes;
        protected InputDropDownSimple InputDropDownMunkanemID;
        protected InputDropDownSimple InputDropDownStatusz;
        protected BreakLine BreakLineHibaBejelento;
        protected Panel PanelKesedelmek;
        protected InputDropDownSimple InputDropDownTipus;
        protected InputDropDownSimple InputDropDownKifizetve;
        protected BreakLine BreakLineKesedelmek;
        protected Panel PanelBTN;
        protected ImageButton Btn_Nyomtat;
        protected Label LabelBtn_Nyomtat;
        protected ImageButton ImageButtonTablazat;
        protected Label LabelTablazat;
        protected Popup PopupUtca;
        protected Popup PopupUgyfel;
        protected ImageButton ImageButtonHiddenComplement;
        protected Panel PanelComplement;
        protected Label LabelComplementCaption;
        /// <summary>
        /// Each tab declares a GridViewFields… grid and a GridViewSelectedFields… grid with
        /// Right/Left image buttons between them. The popup opened by TablazatOpenClick shows them.
        /// </summary>
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanelLakas;
        protected UpdatePanel UpdatePanelLakasok;
        protected Panel PanelFieldsLakas;
        protected GridView GridViewFieldsLakas;
        protected ImageButton ImageButtonRight;
        protected ImageButton ImageButtonLeft;
        protected Panel PanelSelectedFieldsLakas;
        protected GridView GridViewSelectedFieldsLakas;
        protected AjaxControlToolkit.TabPanel TabPanelPerson;
        protected UpdatePanel UpdatePanelPersons;
        protected Panel PanelFieldsPerson;
        protected GridView GridViewFieldsPerson;
        protected Panel PanelPerson;
        protected ImageButton ImageButtonRightPerson;
        protected ImageButton ImageButtonLeftPerson;
        protected Panel PanelSelectedFieldsPerson;
        protected GridView GridViewSelectedFieldsPerson;
        protected AjaxControlToolkit.TabPanel TabPanelPalyazat;
        protected UpdatePanel UpdatePanelPalyazatok;
        protected Panel PanelFieldsPalyazat;
        protected GridView GridViewFieldsPalyazat;
        protected Panel PanelButtonPalyazat;
        protected ImageButton ImageButtonRightPalyazat;
        protected ImageButton ImageButtonLeftPalyazat;
        protected Panel PanelSelectedFieldsPalyazat;
        protected GridView GridViewSelectedFieldsPalyazat;
        protected AjaxControlToolkit.TabPanel TabPanelBerletiDij;
        protected UpdatePanel UpdatePanelBerletiDij;
        protected Panel PanelFieldsBerletiDij;
        protected GridView GridViewFieldsBerletiDij;
        protected Panel PanelButtonBerletiDij;
        protected ImageButton ImageButtonRightBerletiDij;
        protected ImageButton ImageButtonLeftBerletiDij;
        protected Panel PanelSelectedFieldsBerletiDij;
        protected GridView GridViewSelectedFieldsBerletiDij;
        protected AjaxControlToolkit.TabPanel TabPanelBerlemeny;
        protected UpdatePanel UpdatePanelBerlemeny;
        protected Panel PanelFieldsBerlemeny;
        protected GridView GridViewFieldsBerlemeny;
        protected Panel PanelButtonBerlemeny;
        protected ImageButton ImageButtonRightBerlemeny;
        protected ImageButton ImageButtonLeftBerlemeny;
        protected Panel PanelSelectedFieldsBerlemeny;
        protected GridView GridViewSelectedFieldsBerlemeny;
        protected AjaxControlToolkit.TabPanel TabPanelBerlemenyEllenorzes;
        protected UpdatePanel UpdatePanelBerlemenyEllenorzes;
        protected Panel PanelFieldsBerlemenyEllenorzes;
        protected GridView GridViewFieldsBerlemenyEllenorzes;
        protected Panel PanelButtonBerlemenyEllenorzes;
        protected ImageButton ImageButtonRightBerlemenyEllenorzes;
        protected ImageButton ImageButtonLeftBerlemenyEllenorzes;
        protected Panel PanelSelectedFieldsBerlemenyEllenorzes;
        protected GridView GridViewSelectedFieldsBerlemenyEllenorzes;
        protected AjaxControlToolkit.TabPanel TabPanelHibaBejelento;
        protected UpdatePanel UpdatePanelHibaBejelento;
        protected Panel PanelFieldsHibaBejelento;
        protected GridView GridViewFieldsHibaBejelento;
        protected Panel PanelButtonHibaBejelento;
        protected ImageButton ImageButtonRightHibaBejelento;
        protected ImageButton ImageButtonLeftHibaBejelento;
        protected Panel PanelSelectedFieldsHibaBejelento;
        protected GridView GridViewSelectedFieldsHibaBejelento;
        protected AjaxControlToolkit.TabPanel TabPanelKesedelmek;
        protected UpdatePanel UpdatePanelKesedelmek;
        protected Panel PanelFieldsKesedelmek;
        protected GridView GridViewFieldsKesedelmek;
        protected Panel PanelButtonKesedelmek;
        protected ImageButton ImageButtonRightKesedelmek;
        protected ImageButton ImageButtonLeftKesedelmek;
        protected Panel PanelSelectedFieldsKesedelmek;
        protected GridView GridViewSelectedFieldsKesedelmek;
        protected BreakLine BreakLine7;
        protected Label LabelAllTip;
        protected DropDownList DropDownListAllTip;
        protected ImageButton ImageButtonComplement_YES;
        protected ImageButton ImageButtonComplement_NO;
        /// <summary>
        /// TablazatOpenClick and OnChangeAllTip both hide this link. That way it does not stay on
        /// screen after the table set or the selection has changed.
        /// </summary>
        protected HyperLink hyl;
        protected Label LabelError;
        protected BreakLine BreakLine6;
        protected TextBox TextBoxPosition;
        /// <summary>
        /// TablazatOpenClick shows this popup and TablazatCloseClick hides it. No other code here
        /// touches it.
        /// </summary>
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderComplement;

        #region PageLoad
        /// <summary>
        /// Runs on every request. The order matters: the master page must be resolved before
        /// anything calls through it, and the dropdowns must be filled before onChangeListType and
        /// setControlDefault act on them.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // The master page setup and the hidden master buttons are applied on postbacks as well
            // as on the first request.
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.setHelpUrl(null, Page);
            MyMasterControl.showButtons(false);
            // Dropdown contents survive postbacks in view state, so they are loaded only on the
            // first request. Reloading them on every request would throw away the user's
            // selections.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelAdatok, null, TabContainer2);
                dataSourceCharge();
                // A single connection serves all the lookup queries. It is disposed when the using
                // block ends, so every database-backed load has to happen inside it.
                using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }

                    dataSourceCharge(con);
                }

                // elindításakor beállítja 
                onChangeListType();
                setControlDefault();

                // The first radio item becomes the default. This is set after onChangeListType and
                // setControlDefault have already run.
                RadioButtonListListType.SelectedIndex = 0; // ALAPÉRTELMEZETTEN - bérlőjegyzék
            }

            initGridView();
            initPanel();

            // Adatok - Init   
            Datas adatok = null;
            // On the first request the tables are always built fresh. On a postback the stored
            // copy is used if there is one, and setDataTables runs only when the store returns
            // null.
            if (!this.IsPostBack)
            {
                setDataTables();
            }
            else
            {
                // The lookup key is this Page, the name "Tablazat" and the module ID as a string.
                // Stored tables from another module are therefore not picked up.
                adatok = ServerVariables.Store.getLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString());

                if (adatok == null)
                {
                    setDataTables();
                }
                else
                {
                    this.adatok = adatok;
                }
            }

            WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions.setPanelColor(PanelAdatok, true);
            // The street popup and the client popup are initialised the same way: button, source
            // name, target pairs control, key column, and the panels they act on.
            PopupUtca.myInit(InputPairsButtonUtcaNev.GetButton, "CimUtca", InputPairsButtonUtcaNev.GetPairs, "UtcaID", new[] { PanelAdatok, PanelBTN });
            PopupUgyfel.myInit(InputPairsButtonUgyfelID.GetButton, "SzeUgyfel", InputPairsButtonUgyfelID.GetPairs, "u.Ugyfelid", new[] { PanelAdatok, PanelBTN });

            // Dynamically added event handlers are not kept between requests, so they are attached
            // again on every Page_Load. Change events fire after Load, so attaching them here
            // still catches the current postback.
            InputDropDownSimpleListType.GetControl.AutoPostBack = true; // ONCHANGE - LISTTÍPUS RÉSZBEN
            InputDropDownSimpleListType.GetControl.SelectedIndexChanged += new EventHandler(OnChangeListType); // SEGÉD FÜGGVÉNY - ONCHANGE - LISTTÍPUS RÉSZBEN

            InputDropDownSimpleAktivitas.GetControl.AutoPostBack = true; // AKTIVITÁS - bérlők 
            InputDropDownSimpleAktivitas.GetControl.SelectedIndexChanged += new EventHandler(OnChangeAllapot);

            InputDropDownSimpleEljarasAllapot.GetControl.AutoPostBack = true; // ELJÁRÁS ÁLLAPOTA - bérlés
            InputDropDownSimpleEljarasAllapot.GetControl.SelectedIndexChanged += new EventHandler(OnChangeEljarasAllapot);

            // Unlike the other dropdowns, AutoPostBack is set on the wrapper control here, not on
            // GetControl.
            InputDropDownSimpleEllenorzesTipusa.AutoPostBack = true; // Ellenőrzés típusa
            InputDropDownSimpleEllenorzesTipusa.GetControl.SelectedIndexChanged += new EventHandler(OnChangeEllenorzesTipusa);

            DropDownListAllTip.SelectedIndexChanged += new EventHandler(OnChangeAllTip);

            RadioButtonListListType.AutoPostBack = true;
            RadioButtonListListType.SelectedIndexChanged += new EventHandler(RadioButtonListListType_SelectedIndexChanged);
        }

        private void OnChangeEllenorzesTipusa(object sender, EventArgs e)
        {
            OnChangeEllenorzesTipusa();
        }
        /// <summary>
        /// The date range and the reason dropdown share a single visibility flag, which is true
        /// only when the first check-type item (index 0) is selected. For example, choosing index 1
        /// hides both controls.
        /// </summary>
        private void OnChangeEllenorzesTipusa()
        {
            DatumValasztoControlEsedekesIdotartam.Visible = InputDropDownSimpleEllenorzesOkaID.Visible = InputDropDownSimpleEllenorzesTipusa.SelectedIndex == 0;

            // Hidden filters are reset: both date text boxes are emptied and the reason dropdown
            // goes back to index 0. This stops values entered earlier from staying in controls the
            // user can no longer see.
            if (!DatumValasztoControlEsedekesIdotartam.Visible)
            {
                DatumValasztoControlEsedekesIdotartam.getDatumFromTextBox().Text = "";
                DatumValasztoControlEsedekesIdotartam.getDatumToTextBox().Text = "";
                InputDropDownSimpleEllenorzesOkaID.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// When the list-type dropdown changes, the print and table buttons and their labels are
        /// shown again, the list-type logic runs, and the master page message is cleared.
        /// </summary>
        private void OnChangeListType(object sender, EventArgs e)
        {
            Btn_Nyomtat.Visible = LabelBtn_Nyomtat.Visible = ImageButtonTablazat.Visible = LabelTablazat.Visible = true;
            onChangeListType();
            MyMasterPage.setLBLMessage("", false);
        }

        /// <summary>
        /// Opens its own connection and reloads the state dropdown, filtered by the activity value
        /// that has just been selected.
        /// </summary>
        private void OnChangeAllapot(object sender, EventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                AllapotDropdownCharge(con, where: true);
            }
        }

        /// <summary>
        /// Refills the reason dropdown for the new procedure state. It then passes the inverse of
        /// the check panel's visibility to setDownOkaOkaLabelAndVisible.
        /// </summary>
        private void OnChangeEljarasAllapot(object sender, EventArgs e)
        {
            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                initOkok(con);

                setDownOkaOkaLabelAndVisible(!PanelBerlemenyEllenorzesAdatok.Visible);
            }
        }

        private void OnChangeAllTip(object sender, EventArgs e)
        {
            hyl.Visible = false;
            MyMasterPage.setLBLMessage("", false);
        }

        /// <summary>
        /// Selects every utility checkbox one by one. CheckNone_Click undoes this with
        /// ClearSelection.
        /// </summary>
        protected void CheckALLClick(object sender, ImageClickEventArgs e)
        {
            foreach (ListItem item in CheckBoxListKozmuvek.Items)
            {
                item.Selected = true;
            }
        }

        protected void CheckNone_Click(object sender, ImageClickEventArgs e)
        {
            CheckBoxListKozmuvek.ClearSelection();
        }

        /// <summary>
        /// Click events only arrive on postbacks, and here setDataTables replaces whatever
        /// Page_Load had restored from the store. The error label is cleared before the popup
        /// opens.
        /// </summary>
        protected void TablazatOpenClick(object sender, EventArgs e)
        {
            if (IsPostBack)
            {
                setDataTables();
                hyl.Visible = false;
            }
            LabelError.Text = "";
            ModalPopupExtenderComplement.Show();
        }
        protected void TablazatCloseClick(object sender, ImageClickEventArgs e)
        {
            ModalPopupExtenderComplement.Hide();
        }

        private void RadioButtonListListType_SelectedIndexChanged(object sender, EventArgs e)
        {
            onChangeListType();
        }
        #endregion PageLoad

        #region DropDownsChargeAndInit

        /// <summary>
        /// Only the list type depends on the master page flag: ListaTipus is used when
        /// IsBerlemenyEllenorzes is true, and ListaTipus2 otherwise. The list-type and check-type
        /// dropdowns pass false as the second argument, while the rest pass true.
        /// </summary>
        private void dataSourceCharge()
        {
            if (true == MyMasterPage.IsBerlemenyEllenorzes)
            {
                InputDropDownSimpleListType.loadFromArray(ListaTipus, false, "");
            }
            else
            {
                InputDropDownSimpleListType.loadFromArray(ListaTipus2, false, "");
            }

            InputDropDownSimpleAktivitas.loadFromArray(kodtarak.BerLakasok.ArrayAktivitas, true, "");
            InputDropDownSimpleTipus.loadFromArray(kodtarak.BerLakasok.ArrayTipus, true, "");
            InputDropDownSimpleNeme.loadFromArray(Neme, true, "");
            InputDropDownSimpleEljarasAllapot.loadFromArray(berlak_pages.BerbeAdas.EljarasAllapot, true, "");
            InputDropDownOsszegType.loadFromArray(FizetesAllapota, true, "");
            InputDropDownTrasportType.loadFromArray(berlak_pages.BerbeAdas.Határozott, true, "");
            // The reason dropdown starts empty. initOkok fills it once a procedure state has been
            // chosen.
            InputDropDownSimpleOka.Clear();
            InputDropDownSimpleEllenorzesTipusa.loadFromArray(EllenorzesTipusa, false, "");
            InputDropDownStatusz.loadFromArray(berlak_pages.BerLakHibaBejelento.Statusz, true, "");
            InputDropDownTipus.loadFromArray(berlak_pages.Kesedelmek.DontesTipusa, true, "");
            InputDropDownKifizetve.loadFromArray(Kifizetve, true, "");

        }

        /// <summary>
        /// Each lookup is a separate query on the shared open connection. Where a table is reused,
        /// one result fills several dropdowns.
        /// </summary>
        private void dataSourceCharge(System.Data.SqlClient.SqlConnection con)
        {
            DataTable K = DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT MEGNEVEZES,ID FROM SzeHaztartasKomfort ORDER BY MEGNEVEZES");
            InputDropDownSimpleKomfortfokozat.loadFromDataTable(K, true);

            // Called with the filter on. At this point the activity dropdown holds whatever value
            // it has just after being filled, and AllapotDropdownCharge turns a value that is not
            // an integer into Aktivitas=-1.
            AllapotDropdownCharge(con, true);
            initKozmuvek(con);

            // {0} is the module bit and {1} is "1" for admins and "0" otherwise. For an admin, 1=1
            // lets through every active staff member of type 1. For others, a staff member appears
            // only with no user, or with a user whose Modul mask contains the bit. For example,
            // with bit 4, Modul 6 gives 6&4=4 and matches, while Modul 3 gives 0 and does not.
            System.Data.DataTable Ugyintezok = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con
                    , string.Format(@"SELECT DolgozoNev,DolgozoID FROM Dolgozo WHERE Aktiv=1 AND TipusID=1
                        AND (1={1} OR UserID IS NULL OR UserID IN (SELECT UserID FROM AdmUser WHERE Modul&{0}={0})) ORDER BY DolgozoNev"
                        , WebIKSZ.GetModulBit(), kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(Page) ? "1" : "0"));

            // The same staff table feeds the application, rental and issuer dropdowns.
            InputDropDownSimpleUgyintezoID.loadFromDataTable(Ugyintezok, true);
            InputDropDownSimpleUgyintezoBerlemeny.loadFromDataTable(Ugyintezok, true);
            InputDropDownKiallitoID.loadFromDataTable(Ugyintezok, true);
            

            System.Data.DataTable BerLakJogcimek = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con
                    , string.Format(@"
                    SELECT BJ.MEGNEVEZES,BJ.ID
                    FROM BerLakJogcim BJ
                    WHERE BJ.Aktiv=1 ORDER BY Sorrend"));

            InputDropDownSimpleJogcimID.loadFromDataTable(BerLakJogcimek, true);
            InputDropDownSimplePalyJogcim.loadFromDataTable(BerLakJogcimek, true);

            System.Data.DataTable BerLakJogok = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con
                    , string.Format(@"
                    SELECT BJ.MEGNEVEZES,BJ.ID,BJ.GroupID
                    FROM BerLakJogosultsag BJ
                    WHERE BJ.Aktiv=1 ORDER BY BJ.ID"));
            // When the query returns null or no rows, both eligibility dropdowns are hidden
            // instead of showing an empty list.
            if (BerLakJogok != null && BerLakJogok.Rows.Count > 0)
            {
                InputDropDownSimpleJogosultsagID.Visible = InputDropDownSimplePalyJogosultsag.Visible = true;
                InputDropDownSimpleJogosultsagID.loadFromDataTable(BerLakJogok, true);
                InputDropDownSimplePalyJogosultsag.loadFromDataTable(BerLakJogok, true);
            }
            else { InputDropDownSimpleJogosultsagID.Visible = InputDropDownSimplePalyJogosultsag.Visible = false; }

            System.Data.DataTable BerlakOkok= Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con
                    , string.Format(@"SELECT Megnevezes,ID FROM BerlakEllenorzesOka WHERE Aktiv=1 ORDER BY Megnevezes"));
            InputDropDownSimpleEllenorzesOkaID.loadFromDataTable(BerlakOkok, true);
           
            System.Data.DataTable BerlakMunkanem = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con
                    , string.Format(@"SELECT Megnevezes,ID FROM BerLakMunkanem WHERE Aktiv=1 ORDER BY Megnevezes"));
            InputDropDownMunkanemID.loadFromDataTable(BerlakMunkanem, true);

            // The dropdown shows Szama, but the rows are ordered by Megnevezes.
            System.Data.DataTable Koltsegheyl = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con
                    , string.Format(@"SELECT Szama,ID FROM BerLakKoltsegHely WHERE Aktiv=1 ORDER BY Megnevezes"));
            InputDropDownKoltsegHelySzamID.loadFromDataTable(Koltsegheyl, true);

            // The BerAzonosito setting, with "" as its default, goes into the text box. An empty
            // setting also leaves the box empty.
            string azon = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(con, "BerAzonosito", "");
            if (azon.Length > 0)
            {
                TextBoxDBKikForAzon.Text = azon;
            }
            else
            {
                TextBoxDBKikForAzon.Text = "";
            }
        }

        /// <summary>
        /// The activity value is parsed first. With where set to true, "3" produces "SELECT
        /// MEGNEVEZES,ID FROM BerLakAllapot  WHERE Aktivitas=3 ORDER BY MEGNEVEZES". A value that
        /// is not an integer, an empty string for example, produces WHERE Aktivitas=-1. With where
        /// set to false, all states are listed.
        /// </summary>
        private void AllapotDropdownCharge(System.Data.SqlClient.SqlConnection con, bool where)
        {
            int aktivitas;
            if (!int.TryParse(InputDropDownSimpleAktivitas.Value, out aktivitas))
            {
                aktivitas = -1;
            }
            DataTable Ugyfel = DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT MEGNEVEZES,ID FROM BerLakAllapot {0} ORDER BY MEGNEVEZES", where
                                   ? string.Format(@" WHERE Aktivitas={0}", aktivitas)
                                   : ""));
            InputDropDownSimpleAllapotID.loadFromDataTable(Ugyfel, true);
        }

        /// <summary>
        /// Lists the active JogiSzemely rows of Tipus 'F' and binds them to the checkbox list,
        /// which is then made visible.
        /// </summary>
        private void initKozmuvek(System.Data.SqlClient.SqlConnection con)
        {
            string progID = MyMasterControl.getSelectedID();

            // KÖZMÜVEKET KELL LEKÉRDEZNI
            string q = string.Format(@"SELECT Nev AS NAME, JogiSzemelyID AS VAN
                 FROM JogiSzemely Jo
                 WHERE Tipus='F' AND Aktiv=1");

            System.Data.DataTable Kozmuvekek = DBFuncs.getValueFromSqlCon<DataTable>(con, q);
            CheckBoxListKozmuvek.DataSource = Kozmuvekek;
            CheckBoxListKozmuvek.DataBind();

            CheckBoxListKozmuvek.Visible = true;
        }

        /// <summary>
        /// The dropdown is always cleared first. "N" loads BerLakElutasitasOk and "M" loads
        /// BerLakMegszuntetesOk, while any other value, empty included, leaves the dropdown empty.
        /// </summary>
        private void initOkok(System.Data.SqlClient.SqlConnection con)
        {
            InputDropDownSimpleOka.Clear();
            if ("N" == InputDropDownSimpleEljarasAllapot.Value)
            {
                DataTable Okok = DBFuncs.getValueFromSqlCon<DataTable>(con, @"SELECT MEGNEVEZES,ID FROM BerLakElutasitasOk ORDER BY MEGNEVEZES");
                InputDropDownSimpleOka.loadFromDataTable(Okok, true);
            }
            else if ("M" == InputDropDownSimpleEljarasAllapot.Value)
            {
                DataTable Okok = DBFuncs.getValueFromSqlCon<DataTable>(con, @"SELECT MEGNEVEZES,ID FROM BerLakMegszuntetesOk ORDER BY MEGNEVEZES");
                InputDropDownSimpleOka.loadFromDataTable(Okok, true);
            }
        }

        #endregion DropDownsChargeAndInit
    }
}
