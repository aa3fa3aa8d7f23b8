/*
 * An ASP.NET Web Forms master-detail page for lease records stored in BerLakBerbeAdas. A
 * filterable master grid sits beside a tab container of detail grids (handover, rent
 * prescriptions, deductions, increases, fees, payments, co-tenants, jobs, reviews, inspections,
 * meter numbers, history, attachments), each registered with the master control as a TempOperation
 * keyed by BerbeAdasID. On the first request Page_Load fills drop-downs and caches lookup tables
 * in ServerVariables.Store under the module ID. On every request it rebuilds the filter and
 * re-attaches all event handlers. Selecting a grid row runs selectRecord, which binds the panels,
 * sets visibility rules and loads related data. onPost and onUpdate write the master row together
 * with extra SQL for flats, rejected applicants, jobs and deposits. Handlers share state through
 * hidden TextBoxDB fields such as FolytatoID, ElozmenyID and EljarasAllapot, through the ViewState
 * list flag, and through store entries such as Kerekites and Kozmuvek.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BelneDex;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Globalization;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.UserControls;
using kozszolgalati.Classes;
using static kozszolgalati.Fuggvenyek;
using static Fuggvenyek.DBFuncs;
using static Fuggvenyek.Design;
using kozszolgalati.pages.WinIKSZ_BerLak.kodtarak;
using kozszolgalati.pages.iratminta;
using static kozszolgalati.pages.WinIKSZ_BerLak.UserControls.LakasBerletFolytatasaControl;
using static kozszolgalati.pages.WinIKSZ_BerLak.UserControls.BerletiDijControl;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public partial class BerbeAdas : System.Web.UI.Page
    {
        /// <summary>
        /// True only for the state code "N"; a null drop-down value compares unequal and yields
        /// false. megallVisibleAndValidators uses it to choose between the rejection fields and the
        /// decision fields.
        /// </summary>
        private bool IsElutasitva { get { return InputDropDownEljarasAllapot.Value == "N"; } } //elutasítva
        /// <summary>
        /// True only for the state code "E". beforePost checks it for new records to decide whether
        /// the next review date is mandatory.
        /// </summary>
        private bool IsMegallapitva { get { return InputDropDownEljarasAllapot.Value == "E"; } } //megállapítva

        /// <summary>
        /// Pairs of display text and stored code for the procedure state. The codes "E", "N", "M"
        /// and "L" are compared as literals across the page. The empty value is the placeholder
        /// item added in dataSourceCharge, which tabVisibleAndValidators treats as the in-progress
        /// state.
        /// </summary>
        public static readonly string[,] EljarasAllapot = new string[,]
        {
            {"Lezárva","L"},{"Elfogadva","E"},{"Elutasítva","N"},{"Megszüntetve","M"}
        };
        /// <summary>
        /// Text and code pairs for the decision type drop-down, loaded by dataSourceCharge without
        /// a placeholder item.
        /// </summary>
        public static readonly string[,] DontesTipusa = new string[,]
        {
            {"Továbbfolyósító","T"},{"Megszüntető","M"}
        };
        /// <summary>
        /// The codes "1" and "2" fill InputDropDownFelelos. SelectedIndexChangedJobs and onSaveJobs
        /// translate them to and from the job's client ID and office flag.
        /// </summary>
        public static readonly string[,] Berlo = new string[,]
        {
            {"Bérlő","1"},{"Hivatal","2"}
        };
        /// <summary>
        /// Loaded into InputDropDownTrasportType with the arguments false and "", so it gets no
        /// added first item.
        /// </summary>
        public static readonly string[,] Határozott = new string[,]
        {
            {"Határozott","1"},{"Határozatlan","0"}
        };
        /// <summary>
        /// Text and code pairs for the job type drop-down InputDropDownTipus.
        /// </summary>
        public static readonly string[,] MunkaFajta = new string[,]
        {
            {"Elvégzendő munka","1"},{"Átalakítás, korszerűsítés","2"},{"Felújítás","3"},{"Karbantartás","4"}
        };
        /// <summary>
        /// ViewState key for the list-mode flag. dataSourceCharge writes "1" or "0" under it on the
        /// first load, and IsIgenylesiLista reads it on later postbacks.
        /// </summary>
        private static readonly string VSATE_ISIGENYLOLISTA_ = "VSATE_ISIGENYLOLISTA_";
        private static readonly string VSATE_ALBERLET_ = "VSATE_ALBERLET_";
        /// <summary>
        /// Store key for failed-inspection rows. LoadBerlemenyEllenorzesPlus(SqlConnection) writes
        /// it, the string overload reads it, and onNew clears it.
        /// </summary>
        private static readonly string S_BERLAKSIKERTELENELLENORZES = "S_BERLAKSIKERTELENELLENORZES";
        /// <summary>
        /// Store key for inspection deficiency rows. It follows the same write, read and clear path
        /// as the failed-inspection key.
        /// </summary>
        private static readonly string S_BERLAKHIANYOSSAGOK = "S_BERLAKHIANYOSSAGOK";

        /// <summary>
        /// A new page object is built on every request, so this starts false each time. Only
        /// selectRecord sets it, and it does so before setValidatorsAndVisible, so the subtenant
        /// tab can appear only after a record is selected.
        /// </summary>
        private bool isAlberlet = false;
        /// <summary>
        /// Igénylés esetén bérlő lesz az igénylő
        /// </summary>
        private bool IsIgenylesiLista { get { try { return ViewState[VSATE_ISIGENYLOLISTA_].ToString().Equals("1"); } catch (Exception) { return false; } } }

        /// <summary>
        /// Exposes the title drop-down to outside callers. Inside the page it supplies the value
        /// passed to getKerekites.
        /// </summary>
        public InputDropDown DropDownJogcimID { get { return InputDropDownJogcimID; } }
        /// <summary>
        /// Returns whichever client picker SetIgenylesiLista left visible. Callers such as
        /// onSaveJobs and ButtonShowOsszeg_Click get the client of the active mode without checking
        /// the mode themselves.
        /// </summary>
        public InputPairsButton ButtonUgyfelID { get { return InputPairsButtonUgyfelID.Visible ? InputPairsButtonUgyfelID : InputPairsButtonUgyfelID2; } }
        /// <summary>
        /// Percentage linked to the selected deduction reason. It reads the table that Page_Load
        /// stored under "BerLakLevonasOk" on the first request.
        /// </summary>
        public string LevonasOkhozTartozoSzazalek { get { return OkhozTartozoSzazalek(InputDropDownSimpleLevonasOkID.Value, "BerLakLevonasOk"); } }
        /// <summary>
        /// Same lookup for the increase reason, using the "BerLakNovelesOk" table.
        /// </summary>
        public string NovelesOkhozTartozoSzazalek { get { return OkhozTartozoSzazalek(InputDropDownSimpleNovelesOkID.Value, "BerLakNovelesOk"); } }

        /// <summary>
        /// Looks up the cached table by name and module ID, then matches the drop-down value
        /// against the ID column as strings. The table must already be in the store; a null table
        /// would make AsEnumerable throw. An unmatched or empty value returns "".
        /// </summary>
        private string OkhozTartozoSzazalek(string DropDownID, string variables_name)
        {
            DataTable _dt = ServerVariables.Store.getLocalParams<DataTable>(Page, variables_name, MyMasterPage.getModulID().ToString());
            var filtered = _dt.AsEnumerable().Where(item => item["ID"].ToString().Equals(DropDownID));
            if (filtered != null && filtered.Count() > 0)
            {
                // For example, a reason row with ID "3" and Szazalek 20 returns "20" when the
                // drop-down value is "3".
                return filtered.First()["Szazalek"].ToString();
            }
            // A missing match gives an empty string, which clears the percentage text box in the
            // change handlers.
            return "";
        }

        /// <summary>
        /// MyMasterPage
        /// </summary>
        private WinIKSZ MyMasterPage;
        /// <summary>
        /// MyMasterControl
        /// </summary>
        private MasterControl MyMasterControl;
        /// <summary>
        /// Current database name, set on every load. It serves as the folder segment in upload and
        /// preview paths. OnSelectHistory replaces it with the template database name for the rest
        /// of that request.
        /// </summary>
        private String Telepules;
        /// <summary>
        /// Filled only during the first-load query pass and then copied to the store. On postbacks
        /// this field stays null, so handlers read the stored copy instead.
        /// </summary>
        private DataTable LevonasOk = null;
        /// <summary>
        /// Same first-load-only lifetime as LevonasOk. The stored copy feeds
        /// NovelesOkhozTartozoSzazalek.
        /// </summary>
        private DataTable NovelesOk = null;
        /// <summary>
        /// Provider list kept for SetSzolgaltato. It is set only on the first load and then moved
        /// to the "Szolgaltatok" store entry.
        /// </summary>
        private DataTable Szolgaltatok = null;
        /// <summary>
        /// Title table with GroupID and Tipus columns. It is set on the first load, then stored
        /// with storeLocalParamsWithPars and read back by SetIgenylesiLista and selectRecord.
        /// </summary>
        private DataTable Jogosultsag = null;


        /// <summary>
        /// Runs on every request in a fixed order. It sets up the master objects, does the
        /// first-load data pass, applies filters and grid init, stores lookups, registers tab temp
        /// operations, and then attaches all event handlers. Handlers are attached on every request
        /// because Web Forms only raises events for handlers present during that request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            Telepules = Fuggvenyek.getCurrentDatabase();
            // Turns on the master page's permission handling before any control state is touched.
            MyMasterPage.PermissionHandler = true;

            // Drop-down contents and cached lookups are built only once. Postbacks rely on view
            // state and the store for them.
            if (!IsPostBack)
            {
                // The array-based drop-downs need no database and are filled before the connection
                // is opened.
                dataSourceCharge();
                // A freshly created SqlConnection is always Closed, so the state check here always
                // leads to Open. The same pattern repeats in every handler that queries.
                using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                    {
                        _sqlKapcsolat.Open();
                    }
                    dataSourceCharge(_sqlKapcsolat);
                }
                // The active filter starts checked, so plusWhere hides states "N" and "L" on the
                // first list unless a specific state is picked.
                GraphicalCheckBoxAktiv.Checked = true;
            }


            String _where_pluss;
            // In modal use the master query text is rewritten so only states "E" and "M" are
            // listed. A null state maps to 'Q' and is excluded. The Replace only works if the
            // select command contains the exact text "WHERE 1=1".
            if (Page.Request.Params.Get("MODAL") == "1")
            {
                SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.Replace("WHERE 1=1", String.Format(@"WHERE 1=1 AND ISNULL(EljarasAllapot,'Q') IN ('E','M')"));
                // A non-null hash-table entry for this page URL decides whether the new, edit,
                // modify and delete buttons show. The buttons are set only on the first modal
                // load.
                object _Obj = MyMasterPage.getElementFromHashTable("/berbeadas.aspx?id=399", false);
                if (!IsPostBack)
                {
                    MyMasterControl.ButtonNewVisible = MyMasterControl.ButtonEditVisible = MyMasterControl.ButtonModifyVisible = MyMasterControl.ButtonDeleteVisible = (_Obj != null);
                }
            }

            // The extra filter is rebuilt from the filter controls on every request. An empty
            // result leaves the master control's where clause untouched.
            _where_pluss = plusWhere();
            if (_where_pluss.Length > 0)
            {
                MyMasterControl.setWhere_plus(_where_pluss);
            }
            // Binds the master grid, tab container and detail panel to BerLakBerbeAdas with
            // "BA.ID" as key. It receives IsPostBack so it can treat the first load differently.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "BerLakBerbeAdas", "BA.ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            if (!IsPostBack)
            {
                // First load only: size the controls, run the initial search, then put the lookup
                // tables into the store under the module ID.
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainer2);
                SzukitoControlMaster.Find_Click();
                // Each table is stored only when its query returned something. A null result
                // leaves the key unset, and later readers must cope with that.
                if (LevonasOk != null)
                {
                    ServerVariables.Store.storeLocalParams<DataTable>(Page, "BerLakLevonasOk", MyMasterPage.getModulID().ToString(), LevonasOk);
                }
                if (NovelesOk != null)
                {
                    ServerVariables.Store.storeLocalParams<DataTable>(Page, "BerLakNovelesOk", MyMasterPage.getModulID().ToString(), NovelesOk);
                }
                if (Szolgaltatok != null)
                {
                    ServerVariables.Store.storeLocalParams<DataTable>(Page, "Szolgaltatok", MyMasterPage.getModulID().ToString(), Szolgaltatok);
                }
                if (Jogosultsag != null)
                {
                    // The title table is stored with the WithPars variant. Readers must use
                    // getLocalParamsWithPars with the same name and module ID.
                    ServerVariables.Store.storeLocalParamsWithPars<DataTable>(Page, "BerLakJogcimGroup", MyMasterPage.getModulID().ToString(), Jogosultsag);
                }
            }
            // Modal state is read once and passed to every temp control and temp operation below.
            bool _isModal = MyMasterControl.isModal();

            //atadas
            TempControlAtadas.initPage(TempControlokAtadas, MyMasterPage, _isModal);
            TempControlEloiras.initPage(TempControlokEloiras, MyMasterPage, _isModal);
            TempControlLevonas.initPage(TempControlokLevonas, MyMasterPage, _isModal);
            TempControlNoveles.initPage(TempControlokNoveles, MyMasterPage, _isModal);
            TempControlBerlemenyEllenorzes.initPage(TempControlokBerlemenyEllenorzes, MyMasterPage, _isModal);
            TempControlFelulv.initPage(TempControlokFelulv, MyMasterPage, _isModal);
            TempControlDij.initPage(TempControlokDij, MyMasterPage, _isModal);
            // The co-tenant control also gets PanelRokoniAg, so the relationship panel is handled
            // together with that grid.
            TempControlCsaladtagok.initPage(TempControlokCsaladtagok, MyMasterPage, _isModal, null, null, false, new Panel[] { PanelRokoniAg });
            TempControlKesedelem.initPage(TempControlokKesedelem, MyMasterPage, _isModal);
            TempControlJobs.initPage(TempControlokJob, MyMasterPage, _isModal);
            TempControlBefizetesek.initPage(TempControlokBefizetesek, MyMasterPage, _isModal);
            TempControlAlberlet.initPage(TempControlokAlberlet, MyMasterPage, _isModal);
            TempControlGyariSzam.initPage(TempControlokGyariSzam, MyMasterPage, _isModal);
            TempControlHistory.initPage(TempControlokHistory, MyMasterPage, _isModal);
            // History rows use a text icon as their select button. OnSelectHistory then opens the
            // stored file for the chosen row.
            TempControlHistory.ImageGridSelectButton = "~/images_elemek/STR_TEXT_24.png";
            TempControlCsatolmany.initPage(TempControlokCsatolmany, MyMasterPage, _isModal);

            // Each registration links a tab ID, its temp control, its data source, the detail
            // table and the foreign key column BerbeAdasID. The master control can then load and
            // save every detail grid together with the master row.
            MyMasterControl.putListTempTable(new TempOperation("TabPanelAtadas", TempControlAtadas, dsAtadas, "BerLakAtadas", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlEllEloiras", TempControlEloiras, dsEloiras, "BerLakEloiras", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlLevonas", TempControlLevonas, dsLevonas, "BerLakLevonas", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation(TabPanelTempControlNoveles.ID, TempControlNoveles, dsNoveles, "BerLakNoveles", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlFelulv", TempControlFelulv, dsFelulv, "BerLakFelulvizsgalat", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation(TabPanelBerlemenyEllenorzes.ID, TempControlBerlemenyEllenorzes, dsBerlemenyEllenorzes, "BerLakBerlemenyEllenorzes", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlDij", TempControlDij, dsDij, "BerLakBerletiDij", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlCsaladtagok", TempControlCsaladtagok, dsCsaladtagok, "BerLakBerloTars", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            // The delay tab is registered with an empty table name. Its rows are shown but no
            // detail table is named for saving.
            MyMasterControl.putListTempTable(new TempOperation("TabPanelKesedelem", TempControlKesedelem, dsKesedelem, "", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelJobs", TempControlJobs, dsJobs, "BerLakJob", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelBefizetesek", TempControlBefizetesek, dsBefizetesek, "BerLakBefizetesek", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation("TabPanelAlberlet", TempControlAlberlet, dsAlberlet, "BerLakAlberlo", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation(TabPanelGyariSzam.ID, TempControlGyariSzam, dsGyariSzam, "BerLakGyariSzamBerlo", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation(TabPanelHistory.ID, TempControlHistory, dsHistory, "BerLakHistory", "BerbeAdasID", "ID", MyMasterPage, _isModal));
            MyMasterControl.putListTempTable(new TempOperation(TabPanelCsatolmany.ID, TempControlCsatolmany, dsCsatolmany, "BerLakCsatolmany", "BerbeAdasID", "ID", MyMasterPage, _isModal));

            //kötelező-e beolvasni
            TempControlKesedelem.isLezartRec = true;
            if (MyMasterControl.IsUpdateMode && ((TextBox)TextBoxDBFolytatoID).Text.Length > 0)
            {
                TempControlAtadas.isLezartRec = true;
            }
            //insert-delete mentés nyomógomb borítás (ne lehessen)
            TempControlAlberlet.InVisibleDeleteHandler();
            TempControlAlberlet.InVisibleNewHandler();
            TempControlBefizetesek.InVisibleNewHandler();
            TempControlBefizetesek.InVisibleDeleteHandler();
            TempControlHistory.InVisibleNewHandler();
            TempControlHistory.disableSelectHandler();

            //lakás pick
            PopupLakasok.myInit(InputPairsButtonLakasID.GetButton, "BerLakLakasok", InputPairsButtonLakasID.GetPairs, null, new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() });
            // After the picked pair loads, LoadBrowseButtonBerLakLakasok pulls the flat's details
            // into the form.
            PopupLakasok.AfterLoadPairs = LoadBrowseButtonBerLakLakasok;

            //palyazat pick
            PopupPalyazat.myInit(InputPairsButtonPalyazatID.GetButton, "BerLakPalyazat", InputPairsButtonPalyazatID.GetPairs, "BP.ID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() });
            // Confirming a tender reloads the tender and its flat. Clearing the tender only
            // re-enables the flat picker buttons.
            PopupPalyazat.ButtonOK.Click += new ImageClickEventHandler(this.ButtonBerLakPalyazat_Click);
            InputPairsButtonPalyazatID.GetButton.ImageDeleteButton.Click += new ImageClickEventHandler(this.ButtonDeletePalyazat_Click);

            //ugyfel pick
            PopupUgyfel.myInit(InputPairsButtonUgyfelID.GetButton, "SzeUgyfel", InputPairsButtonUgyfelID.GetPairs, "u.Ugyfelid", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            // Confirming a client in the general picker loads that client's birth, mother's name
            // and address fields.
            PopupUgyfel.ButtonOK.Click += new ImageClickEventHandler(this.BrowseButtonBerLakberlo_Click);

            //igenyelo pick
            PopupUgyfelListabol.myInit(InputPairsButtonUgyfelID2.GetButton, "BerLakIgenylo", InputPairsButtonUgyfelID2.GetPairs, "T.ID", new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            // The list picker's default OK action is switched off.
            // BrowseButtonBerLakberloListaBol_Click resolves the chosen list entry to a client
            // instead.
            PopupUgyfelListabol.DisableButtonOKClick();
            PopupUgyfelListabol.ButtonOK.Click += new ImageClickEventHandler(this.BrowseButtonBerLakberloListaBol_Click);
            // Before the list popup opens, IgenylesiListaOpenPlus rewrites its URL with the
            // selected title.
            InputPairsButtonUgyfelID2.GetButton.OpenPlus = IgenylesiListaOpenPlus;

            //berlotars pick
            PopupBerlotars.myInit(InputPairsButtonCsalUgyfelID.GetButton, "SzeUgyfel", InputPairsButtonCsalUgyfelID.GetPairs, "u.Ugyfelid", new Panel[] { TempControlokCsaladtagok, MyMasterControl.getPanelBTN(), TempControlCsaladtagok.getPanel() });
            PopupBerlotars.ButtonOK.Click += new ImageClickEventHandler(this.BrowseButtonBerlotars_Click);

            //grid selectedindex
            MyMasterControl.disableSelectHandler();
            // Grid selection goes through selectRecord, which loads all dependent data.
            SzukitoControlMaster.Grid.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChanged);
            //Modify : Plussz ellenőrzés
            MyMasterControl.disableEditHandler();
            // The master edit button is repurposed as the update action and runs onUpdate.
            MyMasterControl.getEditButton().Click += new System.Web.UI.ImageClickEventHandler(this.onUpdate);
            //Post ellenőrzés
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new System.Web.UI.ImageClickEventHandler(this.onPost);
            //new mod
            MyMasterControl.getNewButton().Click += new System.Web.UI.ImageClickEventHandler(this.onNew);
            //cancel mod
            MyMasterControl.disableCancelHandler();
            MyMasterControl.getCancelButton().Click += new System.Web.UI.ImageClickEventHandler(this.onCancel);
            //back mod
            MyMasterControl.disableBackHandler();
            // Back and cancel share onCancel.
            MyMasterControl.getBackButton().Click += new System.Web.UI.ImageClickEventHandler(this.onCancel);
            //delete
            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += new System.Web.UI.ImageClickEventHandler(this.onDelete);
            //folytatás
            LakasBerletFolytatasaControl1.ButtonShowFolytat.Click += new System.Web.UI.ImageClickEventHandler(this.ButtonShowFolytat_Click);
            BerbeadasAtiranyitNext.ButtonFolytatas.Click += new System.Web.UI.ImageClickEventHandler(this.ButtonGoToNextItem_Click);
            BerbeadasAtiranyitBefore.ButtonFolytatas.Click += new System.Web.UI.ImageClickEventHandler(this.ButtonGoToBeforeItem_Click);
            TabContainer2.ActiveTabChanged += new System.EventHandler(this.TabContainer2_ActiveTabChanged);


            // In detail view with a flat chosen, the jobs query text has its "@LakasID" token
            // replaced by the numeric flat ID. SqlId throws on a non-numeric ID.
            if (!SzukitoControlMaster.Grid.Visible && InputPairsButtonLakasID.TextId.Length > 0)
            {
                dsJobs.SelectCommand = dsJobs.SelectCommand.Replace("@LakasID", SqlId(InputPairsButtonLakasID.TextId));
            }

            //Szukito Delete 
            SzukitoControlMaster.disableDeleteHandler();
            SzukitoControlMaster.ButtonFindDelete.Click += new ImageClickEventHandler(ButtonFindDelete_Click);

            #region Atadas

            //Grid select
            TempControlAtadas.GridViewtemp.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChangedAtadas);

            //New
            TempControlAtadas.ButtonAdd.Click += new System.Web.UI.ImageClickEventHandler(this.onNewAtadas);

            //Delete
            TempControlAtadas.disableDeleteHandler();
            // Deleting a handover row goes through onDeleteItems, which may also remove the stored
            // photos.
            TempControlAtadas.ButtonDelete.Click += new System.Web.UI.ImageClickEventHandler(this.onDeleteItems);

            //Upload
            BTNUploadItems.Click += new EventHandler(this.BTNUploadItems_Click);
            BTNUploadItems2.Click += new EventHandler(this.BTNUploadLeadas_Click);

            #endregion

            #region Levonás

            //New
            TempControlLevonas.ButtonAdd.Click += new System.Web.UI.ImageClickEventHandler(this.onNewLevonas);

            //Mentés
            TempControlLevonas.disableSaveHandler();
            TempControlLevonas.ButtonSave.Click += onSaveLevonas;

            //Drop down SelectedIndexChanged
            InputDropDownSimpleLevonasOkID.AutoPostBack = true;
            InputDropDownSimpleLevonasOkID.GetControl.SelectedIndexChanged += new System.EventHandler(LevonasOkID_SelectedIndexChanged);

            #endregion

            #region Növelés

            //New
            TempControlNoveles.ButtonAdd.Click += new System.Web.UI.ImageClickEventHandler(this.onNewNoveles);

            //Mentés
            TempControlNoveles.disableSaveHandler();
            TempControlNoveles.ButtonSave.Click += onSaveNoveles;

            //Drop down SelectedIndexChanged
            InputDropDownSimpleNovelesOkID.AutoPostBack = true;
            InputDropDownSimpleNovelesOkID.GetControl.SelectedIndexChanged += new System.EventHandler(NovelesOkID_SelectedIndexChanged);

            #endregion

            #region Elöiratás
            // Prescription rows are saved by onSaveEloiras, which completes and checks the date.
            // New and selected rows also get the rounding flag and discount figures.
            TempControlEloiras.disableSaveHandler();
            TempControlEloiras.ButtonSave.Click += onSaveEloiras;
            TempControlEloiras.ButtonAdd.Click += onNewEloiras;

            TempControlEloiras.GridViewtemp.SelectedIndexChanged += onEditEloiras;
            #endregion

            #region Befizetések

            //Mentés
            TempControlBefizetesek.disableSaveHandler();
            // Payment add, select and save all go through page handlers, which manage the import
            // ID and the month-only date format.
            TempControlBefizetesek.ButtonSave.Click += OnSaveBefizetes;
            TempControlBefizetesek.ButtonAdd.Click += OnNewBefizetes;
            TempControlBefizetesek.GridViewtemp.SelectedIndexChanged += SelectedIndexChangedBefizetes;

            #endregion

            #region Díj

            //Mentés
            TempControlDij.disableSaveHandler();
            // Fee rows get their custom-amount flag decided in onSaveDij. A new row starts marked
            // unpaid.
            TempControlDij.ButtonSave.Click += onSaveDij;
            TempControlDij.ButtonAdd.Click += onNewDij;

            #endregion

            #region Berlo Tarsak
            // The co-tenant save and delete buttons keep their default handlers and also call
            // onChangeBerloTars, which re-reads the residents label from the database.
            TempControlCsaladtagok.GridViewtemp.SelectedIndexChanged += SelectedIndexChangedBerloTars;
            //New
            TempControlCsaladtagok.ButtonAdd.Click += new ImageClickEventHandler(onNewBerloTars);
            //Saving
            TempControlCsaladtagok.ButtonSave.Click += new ImageClickEventHandler(onChangeBerloTars);
            TempControlCsaladtagok.ButtonDelete.Click += new ImageClickEventHandler(onChangeBerloTars);
            //Drop down SelectedIndexChanged
            InputDropDownRokoniAg.AutoPostBack = true;
            InputDropDownRokoniAg.GetControl.SelectedIndexChanged += new System.EventHandler(SelectedIndexChangedRokoniAg);
            #endregion

            #region Joob tab...
            // Job rows are saved by onSaveJobs, which maps the responsible party and checks the
            // dates.
            TempControlJobs.GridViewtemp.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChangedJobs);
            TempControlJobs.ButtonAdd.Click += new ImageClickEventHandler(onNewJobs);
            TempControlJobs.disableSaveHandler();
            TempControlJobs.ButtonSave.Click += new System.Web.UI.ImageClickEventHandler(this.onSaveJobs);
            #endregion

            #region Felulvizgálat tab

            // New, select and save on review rows all refresh the expiry fields through
            // LejaratkoriChanged. Saving may also move the lease end date.
            TempControlFelulv.ButtonAdd.Click += new ImageClickEventHandler(onNewFelulv);
            TempControlFelulv.GridViewtemp.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChangedFelulv);

            //Saving
            TempControlFelulv.disableSaveHandler();
            TempControlFelulv.ButtonSave.Click += new ImageClickEventHandler(OnSaveFelulv);
            #endregion

            #region Lakásellenörzés 

            //New button
            TempControlBerlemenyEllenorzes.ButtonAdd.Click += new ImageClickEventHandler(OnNewBerlemenyEll);

            TempControlBerlemenyEllenorzes.GridViewtemp.SelectedIndexChanged += OnSelectBerlemenyEll;
            TempControlBerlemenyEllenorzes.disableSaveHandler();
            TempControlBerlemenyEllenorzes.ButtonSave.Click += OnSaveBerlemenyEll;
            InputDropDownEllenorzesOkaID.AutoPostBack = true;
            InputDropDownEllenorzesOkaID.GetControl.SelectedIndexChanged += OnSelectEllenorzesOka;
            #endregion

            #region Gyári szám, History, Csatolmány

            // Meter number rows switch the provider list between filtered and full. History rows
            // open stored template files. Attachment buttons forward to the multi-file upload
            // control.
            TempControlGyariSzam.ButtonAdd.Click += new ImageClickEventHandler(OnNewGyariSzam);
            TempControlGyariSzam.GridViewtemp.SelectedIndexChanged += new System.EventHandler(OnSelectGyariSzam);
            TempControlHistory.GridViewtemp.SelectedIndexChanged += new System.EventHandler(OnSelectHistory);
            TempControlCsatolmany.ButtonAdd.Click += new ImageClickEventHandler(OnNewCsatolmany);
            TempControlCsatolmany.GridViewtemp.SelectedIndexChanged += new System.EventHandler(OnSelectCsatolmany);
            TempControlCsatolmany.ButtonCancel.Click += new ImageClickEventHandler(OnCancelCsatolmany);
            TempControlCsatolmany.ButtonDelete.Click += new ImageClickEventHandler(OnDeleteCsatolmany);
            // Runs the attachment upload before the temp control saves its row.
            TempControlCsatolmany.OnPlusSaveBeforeTEMP = BeforeSaveCsatolmany;

            #endregion

            #region GraficalCheckBox

            // Every state, title, termination and checkbox control posts back, so visibility and
            // validators follow the user's choice at once.
            GraphicalCheckBoxMegszunt.AutoPostBack = true;
            GraphicalCheckBoxMegszunt.CheckedChanged += new System.EventHandler(this.GraphicalCheckBoxMegszunt_CheckedChanged);
            InputDropDownEljarasAllapot.GetControl.AutoPostBack = true;
            InputDropDownEljarasAllapot.GetControl.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChangedEljarasAllapotDropdown);
            InputDropDownJogcimID.GetControl.AutoPostBack = true;
            InputDropDownJogcimID.GetControl.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChangedJogcimDropdown);
            InputDropDownMegszOkID.AutoPostBack = true;
            InputDropDownMegszOkID.GetControl.SelectedIndexChanged += new System.EventHandler(this.SelectedIndexChangedMegszOk);
            // The rent calculator control: one button shows the computed amount, the other copies
            // the new base fee into InputTextSimpleNewAlapDij.
            BerletiDijControlID.ButtonShowOsszeg.Click += new ImageClickEventHandler(ButtonShowOsszeg_Click);

            BerletiDijControlID.ButtonSaveOsszeg.Click += new ImageClickEventHandler(ButtonSaveOsszeg_Click);
            LakasBerletFolytatasaControl1.ButtonFolytatOk.Click += new ImageClickEventHandler(ButtonFolytatOk_Click);
            GraphicalCheckBoxJogcimNelkuli.AutoPostBack = true;
            GraphicalCheckBoxJogcimNelkuli.CheckedChanged += new System.EventHandler(this.GraphicalCheckBoxJogcimNelkuli_CheckedChanged);
            GraphicalCheckBoxLejaratkori.AutoPostBack = true;
            GraphicalCheckBoxLejaratkori.CheckedChanged += new System.EventHandler(this.GraphicalCheckBoxLejaratkori_CheckedChanged);
            ImageButtonTartVissza.Click += new ImageClickEventHandler(this.ImageButtonTartVissza_Click);
            GraphicalCheckBoxReszletFizetes.AutoPostBack = true;
            GraphicalCheckBoxReszletFizetes.CheckedChanged += new System.EventHandler(this.GraphicalCheckBoxReszletFizetes_CheckedChanged);


            // Switching between general client and request list reruns SetIgenylesiLista with the
            // chosen mode.
            RadioButtonListFeltetel.AutoPostBack = true;
            RadioButtonListFeltetel.SelectedIndexChanged += new System.EventHandler(this.RadioButtonListFeltetel_SelectedIndexChanged);
            #endregion

            /*PLUSS CONTROLS LAKAS*/

            Control[] _ctl = new Control[]
            {
                GraphicalCheckBoxKesedelmes
                ,  GraphicalCheckBoxAktiv
                , InputDropDownConEljarasAllapot
                ,InputTextImportAzon
            };
            MyMasterControl.addPlusControls(_ctl, SzukitoControlMaster.Grid, false, true);


            /*PLUS BUTTONS*/

            Control[] cel2 = MyMasterControl.buttonAddfirst("BrowseIratminta", "~/images_elemek/KSZH_PRINT_28_28.png", "Határozatok");
            ((ImageButton)cel2[0]).ValidationGroup = "InsAlapData";
            ((ImageButton)cel2[0]).Click += new ImageClickEventHandler(this.onPrintIratminta);
            ((ImageButton)cel2[0]).Click += new ImageClickEventHandler(this.MyMasterControl.OnplussVis);
            // The print button is hidden in read-only use.
            MyMasterControl.addPlusControls(cel2, MyMasterControl.getEditButton(), !KSZH_Future.IsReadOnlyUse(Page), true);

            MyMasterControl.addEventVisiblePluss(null, null);

            // Row colours on the delay grid are not kept between requests, so they are applied
            // again whenever that tab is active.
            if(TabContainer2.ActiveTab != null && TabContainer2.ActiveTab.ID.Equals(TabPanelKesedelem.ID)) setGridRowColor();
        }

        /// <summary>
        /// Relabels the four final-date fields after all postback events have run. The choice uses
        /// the year of the decision date: years before the cut-off year in the code get "Jogerős:"
        /// and later years get "Végleges:". All four labels depend on that one date. Nothing
        /// changes while the date is empty.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if(((TextBox)InputDateMegallHatKelte.GetTextBoxDB).Text != string.Empty)
            {
                if (InputDateMegallHatKelte.Date.Year < 2018)
                {
                    InputDateMegallHatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateMegallHatJogero.LabelDate = "Végleges:";
                }

                if (InputDateMegallHatKelte.Date.Year < 2018)
                {
                    InputDateElutHatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateElutHatJogero.LabelDate = "Végleges:";
                }

                if(InputDateMegallHatKelte.Date.Year < 2018)
                {
                    InputDateHatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateHatJogero.LabelDate = "Végleges:";
                }

                if (InputDateMegallHatKelte.Date.Year < 2018)
                {
                    InputDateFHatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateFHatJogero.LabelDate = "Végleges:";
                }
            }
        }



        /// <summary>
        /// Igénylési listához hálózati mappát állítunk
        /// </summary>
        private void IgenylesiListaOpenPlus()
        {
            try
            {
                // The popup URL is expected to hold "src=" and "&JOGCIM". kk is computed but not
                // used below.
                int ii = PopupUgyfelListabol.Url.IndexOf("src=");
                int jj = PopupUgyfelListabol.Url.IndexOf("&JOGCIM");
                int kk = PopupUgyfelListabol.Url.LastIndexOf('&');
                // In list mode, the part after "src=" plus one more character (for example an
                // opening quote) up to "&JOGCIM" is kept, and the selected title is appended.
                // "...src='X.aspx?MODAL=1&JOGCIM=-1'" with title 7 becomes
                // "X.aspx?MODAL=1&JOGCIM=7". Otherwise the fixed URL with title -1 is used.
                if (RadioButtonListFeltetel.SelectedIndex == 1)
                    PopupUgyfelListabol.Url = PopupUgyfelListabol.Url.Substring(ii + 5, jj - ii - 5) + String.Format("&JOGCIM={0}", InputDropDownJogcimID.Value);
                else
                    PopupUgyfelListabol.Url = "../../../../pages/WinIKSZ_BerLak/berlak_pages/BerlakIgenylo.aspx?MODAL=1&JOGCIM=-1";
            }
            catch (Exception)
            {
                // Any substring error, for example a missing marker that gives a negative length,
                // falls back to the fixed URL.
                PopupUgyfelListabol.Url = "../../../../pages/WinIKSZ_BerLak/berlak_pages/BerlakIgenylo.aspx?MODAL=1&JOGCIM=-1";
            }
        }

        private void RadioButtonListFeltetel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 is the request-list option. The explicit argument overrides both the stored
            // flag and the title-based choice.
            SetIgenylesiLista(RadioButtonListFeltetel.SelectedIndex == 1);
        }

        /// <summary>
        /// Beállítja az igénylési lista felület részének megjelenítését
        /// </summary>
        /// <param name="IgenylesiLista"></param>
        private void SetIgenylesiLista(bool? IgenylesiLista = null)
        {
            // Decides between general client mode and request-list mode, then shows the matching
            // pickers and reloads the title drop-down. With no argument, in update mode with a
            // title selected, the title row's Tipus decides and the selection is kept. Otherwise
            // the argument or the ViewState flag decides.
            DataTable _dt = ServerVariables.Store.getLocalParamsWithPars<DataTable>(Page, "BerLakJogcimGroup", MyMasterPage.getModulID().ToString());
            string _enableddropdownval = null;
            //jogcim dropdown changed
            if (!IgenylesiLista.HasValue && MyMasterControl.IsUpdateMode && InputDropDownJogosultsagID.SelectedIndex > 0 && _dt != null && _dt.Rows.Count > 0)
            {
                var filtered = _dt.AsEnumerable().Where(item => item["ID"].ToString().Equals(InputDropDownJogosultsagID.Value));
                if (filtered != null && filtered.Count() > 0)
                {
                    // Tipus holds the mode; true means request-list mode. The selected value is
                    // kept because the drop-down is reloaded below.
                    IgenylesiLista = Convert.ToBoolean(filtered.First()["Tipus"]);
                    _enableddropdownval = InputDropDownJogosultsagID.Value;
                }
            }
            // An explicit or title-derived mode wins; otherwise the ViewState flag set on first
            // load decides.
            bool _tipus = IgenylesiLista ?? IsIgenylesiLista;

            RadioButtonListFeltetel.SelectedIndex = _tipus ? 1 : 0;
            PanelPalyazat.Visible = !_tipus;
            // Exactly one client picker is visible and required. Kotelezo mirrors that.
            InputPairsButtonUgyfelID2.Visible = _tipus;
            InputPairsButtonUgyfelID.Visible = !_tipus;
            InputPairsButtonUgyfelID2.Required = InputPairsButtonUgyfelID2.Visible;
            InputPairsButtonUgyfelID2.Kotelezo = _tipus ? 1 : 0;
            InputPairsButtonUgyfelID.Required = InputPairsButtonUgyfelID.Visible;
            InputPairsButtonUgyfelID.Kotelezo = _tipus ? 0 : 1;
            if (InputPairsButtonUgyfelID2.Visible)
            {
                // The current client is copied into the list picker, so switching modes keeps the
                // chosen person.
                InputPairsButtonUgyfelID2.Text = InputPairsButtonUgyfelID.Text;
                InputPairsButtonUgyfelID2.TextId = InputPairsButtonUgyfelID.TextId;
            }

            if (_dt != null)
            {
                // Only titles of the active mode are offered. If none match, the whole table is
                // shown rather than an empty list.
                var filtered = _dt.AsEnumerable().Where(item => Convert.ToBoolean(item["Tipus"]) == _tipus);
                if (filtered != null && filtered.Count() > 0)
                {
                    RefreshDataTable(filtered.CopyToDataTable());
                }
                else
                {
                    RefreshDataTable(_dt);
                }
            }
            else
            {
                RefreshDataTable(_dt);
            }

            // Restores the title that was selected before the drop-down was reloaded.
            if (_enableddropdownval != null)
            {
                InputDropDownJogosultsagID.Value = _enableddropdownval;
            }
        }

        #region kamcsik datum

        /// <summary>
        /// Új berlótárs
        /// </summary>
        private void onNewBerloTars(Object sender, ImageClickEventArgs e)
        {
            // Co-tenant start and end dates show only when the state is "E"; index 0 is the
            // placeholder item. The start date is then also required.
            InputDateCsalBerlesVege.Visible = InputDateCsalBerlesDatum.Required = InputDateCsalBerlesDatum.Visible = (InputDropDownEljarasAllapot.SelectedIndex > 0 && InputDropDownEljarasAllapot.Value.Equals("E"));
        }
        private void SelectedIndexChangedBerloTars(Object sender, EventArgs e)
        {
            // Uses the same date rule as a new row, and shows or hides the free-text role for the
            // loaded relationship.
            InputDateCsalBerlesVege.Visible =InputDateCsalBerlesDatum.Required = InputDateCsalBerlesDatum.Visible = (InputDropDownEljarasAllapot.SelectedIndex > 0 && InputDropDownEljarasAllapot.Value.Equals("E"));
            OnChangedRokoniAg();
        }
        /// <summary>
        /// Re-reads co-tenants and subtenants from the database, so the residents label matches
        /// what was just saved or deleted.
        /// </summary>
        private void onChangeBerloTars(Object sender, ImageClickEventArgs e)
        {
            //refresh
            using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                {
                    _sqlKapcsolat.Open();
                }
                loadBerloTarsAdat(_sqlKapcsolat);
            }
        }

        private void SelectedIndexChangedRokoniAg(Object sender, EventArgs e)
        {
            OnChangedRokoniAg();
        }

        private void OnChangedRokoniAg()
        {
            // Compares the displayed text after upper-casing, so only the item titled "EGYÉB"
            // shows the free-text role.
            InputTextSimpleSzerepkorEgyeb.Visible = InputDropDownRokoniAg.Text.ToUpper().Equals("EGYÉB");
            if (!InputTextSimpleSzerepkorEgyeb.Visible)
            {
                // Hidden free text is emptied so it is not saved with another relationship.
                InputTextSimpleSzerepkorEgyeb.Text = "";
            }
        }
        #endregion

        #region Atadas
        private void onDeleteItems(object sender, ImageClickEventArgs e)
        {
            // When the record has no predecessor ID, both photo files of the handover row are
            // deleted from disk before the row is removed. A record with a predecessor keeps its
            // files.
            if (((TextBox)TextBoxDBElozmenyID).Text.Length == 0)
            {
                BerLakasok.DeleteFile(Page, ((TextBox)TextBoxDBAtadasFileName).Text, Telepules);
                BerLakasok.DeleteFile(Page, ((TextBox)TextBoxDBLeadasFileName).Text, Telepules);
            }
            TempControlAtadas.tempDelete();
        }

        private void onNewAtadas(object sender, ImageClickEventArgs e)
        {
            // A new handover row starts with both image previews hidden and empty.
            LiteralItems.Visible = false; LiteralItems.Text = "";
            LiteralItems2.Visible = false; LiteralItems2.Text = "";
        }

        private void SelectedIndexChangedAtadas(object sender, EventArgs e)
        {
            // Builds a relative URL FILEDIR/database/file name for each stored photo and embeds it
            // in a framed img tag. An empty name hides that preview.
            if (((TextBox)TextBoxDBAtadasFileName).Text.Length > 0)
            {
                LiteralItems.Visible = true;

                // For example, file "a.jpg" in database "db1" becomes "../../../../" + FILEDIR +
                // "/db1/a.jpg".
                String _temp_pic = String.Format("../../../../{0}/{1}/{2}", kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakasok.FILEDIR, Telepules, ((TextBox)TextBoxDBAtadasFileName).Text);
                LiteralItems.Text = String.Format(@"<table><tr><td class='keret'>
                        <img style='height:200px;max-width:250px; width: expression(this.width > 250 ? 250: true);' id='img_Items' src='{0}' />
                      </td></tr></table>", _temp_pic);
            }
            else
            {
                LiteralItems.Visible = false; LiteralItems.Text = "";
            }
            if (((TextBox)TextBoxDBLeadasFileName).Text.Length > 0)
            {
                LiteralItems2.Visible = true;

                String _temp_pic_2 = String.Format("../../../../{0}/{1}/{2}", kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakasok.FILEDIR, Telepules, ((TextBox)TextBoxDBLeadasFileName).Text);
                LiteralItems2.Text = String.Format(@"<table><tr><td class='keret'>
                        <img style='height:200px;max-width:250px; width: expression(this.width > 250 ? 250: true);' id='img_Items' src='{0}' />
                      </td></tr></table>", _temp_pic_2);
            }
            else
            {
                LiteralItems2.Visible = false; LiteralItems2.Text = "";
            }
        }

        private void BTNUploadItems_Click(Object sender, EventArgs e)
        {
            using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                {
                    _sqlKapcsolat.Open();
                }
                try
                {
                    // The previous name is kept, so a rejected upload can be rolled back.
                    string _elozo_fajlnev = ((TextBox)TextBoxDBAtadasFileName).Text;
                    ((TextBox)TextBoxDBAtadasFileName).Text = BerLakasok.UploadFile(_sqlKapcsolat, Page, TempControlAtadas.getDataTable(), "ID", "BerbeAdas_AtAdas", ((TextBox)TextBoxDBAtadasFileName).Text, FileUpLoadploadItems, TempControlAtadas.getSelectedValue(), Telepules, MyMasterControl.getSelectedID(), "BerLakBerbeAdas");
                    // The file is stored first and checked afterwards. A name with the wrong
                    // extension is deleted right away, and the text box gets back the previous name.
                    if (!isGoodImageFile(((TextBox)TextBoxDBAtadasFileName).Text))
                    {
                        BerLakasok.DeleteFile(Page, ((TextBox)TextBoxDBAtadasFileName).Text, Telepules);
                        ((TextBox)TextBoxDBAtadasFileName).Text = _elozo_fajlnev;
                    }
                    else
                    {
                        // Reached only when the stored name has an image extension or is empty.
                        MyMasterPage.setLBLMessage("A feltöltés sikerült!");
                    }
                }
                catch (Exception ex)
                {
                    // Admins also see the exception text after a line break; other users get only
                    // the fixed message.
                    MyMasterPage.setLBLMessage(String.Format("Az kép mentése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""));
                }
            }
        }

        private void BTNUploadLeadas_Click(Object sender, EventArgs e)
        {
            using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                {
                    _sqlKapcsolat.Open();
                }
                try
                {
                    ((TextBox)TextBoxDBLeadasFileName).Text = BerLakasok.UploadFile(_sqlKapcsolat, Page, TempControlAtadas.getDataTable(), "ID", "BerbeAdas_LeAdas", ((TextBox)TextBoxDBLeadasFileName).Text, FileUpLoadploadItems2, TempControlAtadas.getSelectedValue(), Telepules, MyMasterControl.getSelectedID(), "BerLakBerbeAdas");
                    if (!isGoodImageFile(((TextBox)TextBoxDBLeadasFileName).Text))
                    {
                        // A name without an image extension is deleted from disk. The text box
                        // keeps the value UploadFile returned.
                        BerLakasok.DeleteFile(Page, ((TextBox)TextBoxDBLeadasFileName).Text, Telepules);
                    }
                    else
                    {
                        MyMasterPage.setLBLMessage("A feltöltés sikerült!");
                    }
                }
                catch (Exception ex)
                {
                    MyMasterPage.setLBLMessage(String.Format("Az kép mentése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""));
                }
            }
        }
        #endregion

        #region Elöiratás

        protected void onNewEloiras(object sender, EventArgs e)
        {
            // Clears the computed discount fields, so a new row does not show another row's
            // figures.
            InputTextSimpleLevSzazalek.Text = InputTextSimpleLevOsszeg.Text = "";
            // The first prescription defaults to the lease start month, the first seven
            // characters: "YYYY.MM.DD" becomes "YYYY.MM". Later prescriptions default to the
            // current month.
            if (TempControlEloiras.GridViewtemp.Rows.Count == 0)
            {
                InputShortDateEloiras.Text = (((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text.Length > 6 ? ((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text.Substring(0, 7) : ((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text);
            }
            else
            {
                InputShortDateEloiras.Text = DateTime.Now.ToString("yyyy.MM");
            }
            using (SqlConnection conn_new_01 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn_new_01.State.Equals(ConnectionState.Open))
                {
                    conn_new_01.Open();
                }
                // The rounding flag comes from the title: checked, unchecked, or indeterminate
                // when the title row or the value is missing.
                bool? _Kerekites = getKerekites(conn_new_01, DropDownJogcimID.Value);
                switch (_Kerekites)
                {
                    case true:
                        GraphicalCheckBoxKerekites.CheckState = CheckState.Checked;
                        break;
                    case false:
                        GraphicalCheckBoxKerekites.CheckState = CheckState.Unchecked;
                        break;
                    default:
                        GraphicalCheckBoxKerekites.CheckState = CheckState.Indeterminate;
                        break;
                }
            }
        }

        protected void onEditEloiras(object sender, EventArgs e)
        {
            InputTextSimpleLevSzazalek.Text = InputTextSimpleLevOsszeg.Text = "";

            // A full date in the field is cut back to "YYYY.MM". A value that cannot be formatted
            // is left unchanged.
            if (InputShortDateEloiras.Text.Length > 6) { try { InputShortDateEloiras.Text = InputShortDateEloiras.Text.ToDateFormat(true, false).Substring(0, 7); } catch (Exception) { } }
            using (SqlConnection conn_new_01 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn_new_01.State.Equals(ConnectionState.Open))
                {
                    conn_new_01.Open();
                }
                bool? _Kerekites = getKerekites(conn_new_01, DropDownJogcimID.Value);
                switch (_Kerekites)
                {
                    case true:
                        GraphicalCheckBoxKerekites.CheckState = CheckState.Checked;
                        break;
                    case false:
                        GraphicalCheckBoxKerekites.CheckState = CheckState.Unchecked;
                        break;
                    default:
                        GraphicalCheckBoxKerekites.CheckState = CheckState.Indeterminate;
                        break;
                }
            }
            // Computes the discount percentage and fixed amount in force for that month from the
            // current deduction and increase grids. Empty list items and nulls are passed because
            // only the month-based result is used here.
            var _berletidijadatok = new BerletiDijAdatok(new ListItem(), new ListItem(), null, null,
              TempControlLevonas.getDataTable(), TempControlNoveles.getDataTable(), InputShortDateEloiras.Text, false);
            InputTextSimpleLevSzazalek.Text = _berletidijadatok.Szazalek;
            InputTextSimpleLevOsszeg.Text = _berletidijadatok.FixOsszeg;
        }

        protected void onSaveEloiras(Object sender, EventArgs e)
        {
            // The entered month is kept in the session before any check, even if the save is then
            // refused.
            Session["EloirasDatum"] = InputShortDateEloiras.Text;
            // Rejects a month that does not form a valid date with day "01". checkShortDate
            // reports the problem itself.
            if (!Fuggvenyek.Control_Functions.checkShortDate(InputShortDateEloiras.Text, MyMasterPage, "01"))
            {
                return;
            }

            String _insert_id;
            if (((TextBox)TextBoxDBEloirasID).Text.ToString() == "")
            {
                // A new row gets -1, so the "ID<>-1" filter below keeps every existing row.
                _insert_id = "-1";
            }
            else
            {
                _insert_id = ((TextBox)TextBoxDBEloirasID).Text.ToString();
            }
            // ha csak évhónap van megadva fix a datum.01
            // kivéve ha megegyezik a bérbeadás dátumának év hónapjával, akkor annak napja kerül mögé
            if (InputShortDateEloiras.Text.Length < 9)
            { // 2020.09.01
                if (InputShortDateEloiras.Text.Substring(0, 7) == ((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text.Substring(0, 7))
                {
                    InputShortDateEloiras.Text += ((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text.Substring(7, 3);
                }
                else
                {
                    InputShortDateEloiras.Text += ".01";
                }
            }

            // The other rows are read newest first, so dr[0] holds the latest existing
            // prescription date.
            DataRow[] dr = TempControlEloiras.getDataTable().Select("ID<>" + _insert_id, "EloirasDatum Desc");
            DateTime dtEloirasDatum;
            bool _NotInsert = false;
            if (dr.Length != 0)
            {
                dtEloirasDatum = DateTime.Parse(dr[0]["EloirasDatum"].ToString());
            }
            else
            {
                // With no other rows a sentinel date is used, so the "later than previous" check
                // always passes.
                dtEloirasDatum = DateTime.Parse("1900.01.01");
                _NotInsert = true;
            }

            // Equal dates are refused too: each prescription must be strictly later than the
            // latest other one. On refusal the field is cut back to "YYYY.MM" for editing.
            if (dtEloirasDatum >= DateTime.Parse(InputShortDateEloiras.Text))
            {
                InputShortDateEloiras.Text = InputShortDateEloiras.Text.Substring(0, 7);
                MyMasterPage.setLBLMessage("Az 'Előírás dátuma' nem lehet kisebb mint a korábi előírás dátuma");
                return;
            }
            else if (DateTime.Parse(((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text.Substring(0, 8) + "01") > DateTime.Parse(InputShortDateEloiras.Text))
            {
                InputShortDateEloiras.Text = InputShortDateEloiras.Text.Substring(0, 7);
                MyMasterPage.setLBLMessage("Az 'Előírás dátuma' nem lehet kisebb mint a Bérbeadás dátuma");
                return;
            }
            else
            {
                string _old_number = InputShortDateEloiras.Text;
                // Only a date that passes both checks reaches the temp control save.
                TempControlEloiras.tempSave();
            }
        }
        #endregion

        #region Korrekció

        private void ButtonShowOsszeg_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                {
                    _sqlKapcsolat.Open();
                }
                int _count = 0;
                // Counts prescription rows not marked Deleted. A null table counts as zero.
                if (TempControlEloiras.getDataTable() != null)
                {
                    var filtered = TempControlEloiras.getDataTable().AsEnumerable().Where(item => !item.RowState.Equals(DataRowState.Deleted));
                    if (filtered != null && filtered.Count() > 0)
                    {
                        _count = filtered.Count();
                    }
                }
                // When editing a row, that row is already counted and is subtracted. A result
                // below one tells BerletiDijAdatok this is the first prescription. With one
                // existing row being edited the count is 0, so it counts as first.
                _count = _count - (TempControlEloiras.isNewMode.GetValueOrDefault() ? 0 : 1);
                BerletiDijAdatok _berletidijadatok = new BerletiDijAdatok(DropDownJogcimID.Item, InputDropDownKomfortfokozat.Item, InputTextSimpleSzobaszam.Text, InputTextSimpleAlapterulet.Text, TempControlLevonas.getDataTable(), TempControlNoveles.getDataTable(), InputShortDateEloiras.Text, _count < 1, InputPairsButtonPalyazatID.TextId);
                InputTextSimpleLevSzazalek.Text = _berletidijadatok.Szazalek;
                InputTextSimpleLevOsszeg.Text = _berletidijadatok.FixOsszeg;
                // The calculator gets the client, the computed rent data and the new base fee
                // typed so far.
                BerletiDijControlID.initPage(_sqlKapcsolat, ButtonUgyfelID.TextId, _berletidijadatok, InputTextSimpleNewAlapDij.Text);
            }
        }


        private void onNewLevonas(Object sender, EventArgs e)
        {
            // The default start month depends on the prescription grid being empty, not on the
            // deduction grid.
            if (TempControlEloiras.GridViewtemp.Rows.Count == 0)
            {
                InputShortDateLevonasKezdete.Text = (((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text.Length > 6 ? ((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text.Substring(0, 7) : ((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text);
            }
            else
            {
                InputShortDateLevonasKezdete.Text = DateTime.Now.ToString("yyyy.MM");
            }
        }

        private void onSaveLevonas(Object sender, EventArgs e)
        {
            // Percentage and amount exclude each other. Both empty is allowed through to the save.
            if (InputTextSimpleSzazalek.Text.Length>0 && InputTextSimpleOsszeg.Text.Length>0)
            {
                MyMasterPage.setLBLMessage("Az összeg és a százalék közül csak az egyik kitölthető!");
            }
            else
                TempControlLevonas.tempSave();
        }

        private void LevonasOkID_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Choosing a reason overwrites the percentage with the reason's stored value, or with
            // "" when it has none.
            InputTextSimpleSzazalek.Text = LevonasOkhozTartozoSzazalek;
        }


        private void onNewNoveles(Object sender, EventArgs e)
        {
            // Uses the same default month rule as deductions.
            if (TempControlEloiras.GridViewtemp.Rows.Count == 0)
            {
                InputShortDateNovelesKezdete.Text = (((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text.Length > 6 ? ((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text.Substring(0, 7) : ((TextBox)InputDateBerlesDatum.GetTextBoxDB).Text);
            }
            else
            {
                InputShortDateNovelesKezdete.Text = DateTime.Now.ToString("yyyy.MM");
            }
        }

        private void onSaveNoveles(Object sender, EventArgs e)
        {
            // Increase rows keep the same either-percentage-or-amount rule.
            if (InputTextSimpleNoSzazalek.Text.Length > 0 && InputTextSimpleNoOsszeg.Text.Length > 0)
            {
                MyMasterPage.setLBLMessage("Az összeg és a százalék közül csak az egyik kitölthető!");
            }
            else
                TempControlNoveles.tempSave();
        }

        private void NovelesOkID_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Prefills the increase percentage from the selected reason.
            InputTextSimpleNoSzazalek.Text = NovelesOkhozTartozoSzazalek;
        }

        #endregion

        #region Dij
        // Díj hozzáadása
        private void onSaveDij(Object sender, ImageClickEventArgs e)
        {
            // A due date typed as "yyyy.MM" becomes the first of the month.
            if (InputShortDateEsedekesDatum.Text.Length > 6 && InputShortDateEsedekesDatum.Text.Length < 9)
            { // 2020.09.01
                InputShortDateEsedekesDatum.Text = InputShortDateEsedekesDatum.Text.Substring(0, 7) + ".01";
            }

            DataRow[] rows = null;
            if (TempControlDij.getDataTable() != null)
            {
                // Looks for fee rows with the same due date. The filter compares against the
                // date's default string form.
                rows = TempControlDij.getDataTable().Select("EsedekesDatum='" + InputShortDateEsedekesDatum.Text.ToDate().ToString() + "'", "EsedekesDatum DESC");
            }

            // A fee is treated as a custom amount unless an existing row for that due date has the
            // same integer amount.
            GraphicalCheckBoxEgyediOsszeg.Checked = true;
            //ha van és megegyezik az előző számlázottal akkor false
            try
            {
                // A non-integer amount in the row or the text box throws. The catch then leaves
                // the custom flag checked.
                if (rows != null && rows.Count() > 0 && int.Parse(rows[0]["Osszeg"].ToString()) == int.Parse(InputTextOsszeg.Text))
                {
                    GraphicalCheckBoxEgyediOsszeg.Checked = false;
                }
            }
            catch (Exception) { }
            TempControlDij.tempSave();
        }

        private void onNewDij(Object sender, ImageClickEventArgs e)
        {
            // eredetileg nem megfizetett díjat írunk a táblába
            ((TextBox)TextBoxDBFizetve).Text = "N";
        }

        #endregion

        #region Jobs functions
        private void onNewJobs(Object sender, ImageClickEventArgs e)
        {
            ((TextBox)TextBoxDBJobsUgyfelID).Text = "";
            GraphicalCheckBoxHivatal.Checked = false;
            ((TextBox)TextBoxDBJobsLakasID).Text = InputPairsButtonLakasID.TextId;
        }

        private void SelectedIndexChangedJobs(Object sender, EventArgs e)
        {
            ((TextBox)TextBoxDBJBerbeAdasID).Text = MyMasterControl.getSelectedID();
            if (((TextBox)TextBoxDBJobsUgyfelID).Text.Length > 0)
            {
                // A client ID maps to code "1". The office flag sets "2" afterwards and so wins
                // when both are present.
                InputDropDownFelelos.Value = "1";
            }
            if (GraphicalCheckBoxHivatal.Checked)
            {
                InputDropDownFelelos.Value = "2";
            }
            if (InputTextSimpleJobsAlapterulet.Text.Length > 0)
            {
                InputTextSimpleJobsAlapterulet.Text = Convert.ToDouble(InputTextSimpleJobsAlapterulet.Text).ToString();
            }
        }

        protected void onSaveJobs(Object sender, EventArgs e)
        {
            //berlő-e
            if (InputDropDownFelelos.Value == "1")
            {
                //berlo
                ((TextBox)TextBoxDBJobsUgyfelID).Text = ButtonUgyfelID.TextId;
                GraphicalCheckBoxHivatal.Checked = false;
            }
            else if (InputDropDownFelelos.Value == "2")
            {
                GraphicalCheckBoxHivatal.Checked = true;
                ((TextBox)TextBoxDBJobsUgyfelID).Text = "";
            }
            else
            {
                ((TextBox)TextBoxDBJobsUgyfelID).Text = "";
                GraphicalCheckBoxHivatal.Checked = false;
            }

            // A deadline earlier than the record date is refused; equal dates pass.
            if (DateTime.Parse(InputDateJobRogzitesDatuma.Text) > DateTime.Parse(InputDateHatarIdo.Text))
            {
                MyMasterPage.setLBLMessage("Az 'Határidő vége' nem lehet kisebb mint a 'Felvétel dátuma'");
                return;
            }

            TempControlJobs.tempSave();
        }

        #endregion

        #region Felülvizsgálat GraficalCheckBox visibility
        private void GraphicalCheckBoxLejaratkori_CheckedChanged(Object sender, EventArgs e)
        {
            LejaratkoriChanged();
        }
        private void LejaratkoriChanged()
        {
            // The expiry date shows only for expiry-type reviews. When empty it is prefilled from
            // the lease end date.
            InputDateLejaratDatuma.Visible = GraphicalCheckBoxLejaratkori.Checked;
            if (GraphicalCheckBoxLejaratkori.Checked && InputDateLejaratDatuma.Text.Length == 0)
            {
                InputDateLejaratDatuma.Text = InputDateBerlesVege.Text;
            }
            // The actual new expiry date is both visible and required exactly when the review is
            // expiry-type.
            InputDateLejaratDatumaAktualis.Visible = InputDateLejaratDatumaAktualis.Required = GraphicalCheckBoxLejaratkori.Checked;
        }
        private void SelectedIndexChangedFelulv(Object sender, EventArgs e)
        {
            LejaratkoriChanged();
        }
        private void onNewFelulv(Object sender, ImageClickEventArgs e)
        {
            LejaratkoriChanged();
        }
        protected void OnSaveFelulv(Object sender, EventArgs e)
        {
            // Only a new expiry-type review changes the master's lease end date, setting it to the
            // actual new expiry date before the row is saved.
            if (TempControlFelulv.isNewMode.GetValueOrDefault() && GraphicalCheckBoxLejaratkori.Checked)
            {
                InputDateBerlesVege.Text = InputDateLejaratDatumaAktualis.Text;
            }
            try
            {
                // Save errors go to the exception label instead of ending the request.
                TempControlFelulv.tempSave();
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex, null);
            }
        }
        #endregion

        #region Berlemenyellnen

        private void OnSelectEllenorzesOka(Object sender, EventArgs e)
        {
            BerlemenyEllLejaratkoriChanged();
        }
        private void BerlemenyEllLejaratkoriChanged()
        {
            // Reason code "1" marks an expiry-type inspection; a null value is treated as "0".
            bool _isLejaratkori = (InputDropDownEllenorzesOkaID.Value ?? "0").Equals("1");
            InputDateBerlemenyEllLejaratDatuma.Visible = _isLejaratkori;
            if (_isLejaratkori && InputDateBerlemenyEllLejaratDatuma.Text.Length == 0)
            {
                InputDateBerlemenyEllLejaratDatuma.Text = InputDateBerlesVege.Text;
            }
            InputDateBerlemenyEllLejaratDatumaAktualis.Visible = InputDateBerlemenyEllLejaratDatumaAktualis.Required = _isLejaratkori;
        }
        private void OnSelectBerlemenyEll(Object sender, EventArgs e)
        {
            BerlemenyEllLejaratkoriChanged();
            // The cached failed checks and deficiencies are filtered by the selected row's MainID.
            LoadBerlemenyEllenorzesPlus(((TextBox)TextBoxDBBerlemenyEllMainID).Text);
        }
        private void OnNewBerlemenyEll(Object sender, ImageClickEventArgs e)
        {
            BerlemenyEllLejaratkoriChanged();
            // A new inspection starts with empty failed-check and deficiency lists.
            LiteralSikertelenEllenorzes.Text = LiteralHianyossagok.Text = "";
        }

        protected void OnSaveBerlemenyEll(Object sender, EventArgs e)
        {
            // Validation comes first. A failed rule stops before the lease end date or the row is
            // touched.
            if (!BeforeSaveBerlemenyEllTemp())
            {
                return;
            }
            else
            {
                bool _isLejaratkori = (InputDropDownEllenorzesOkaID.Value ?? "0").Equals("1");
                // As with reviews, only a new expiry-type inspection copies its actual expiry date
                // into the lease end date.
                if (TempControlBerlemenyEllenorzes.isNewMode.GetValueOrDefault() & _isLejaratkori)
                {
                    InputDateBerlesVege.Text = InputDateBerlemenyEllLejaratDatumaAktualis.Text;
                }
                try
                {
                    TempControlBerlemenyEllenorzes.tempSave();
                }
                catch (Exception ex)
                {
                    MyMasterPage.SetExceptionLabel(ex, null);
                }
            }
        }
        private bool BeforeSaveBerlemenyEllTemp()
        {
            bool _back = true;
            // An inspector without a result is refused. An inspection date without the person who
            // did it is refused too. If both fail, both messages are set in turn.
            if (InputDropDownEllEllenorID.SelectedIndex > 0 && InputDropDownEllDontes_tipusa.SelectedIndex == 0)
            {
                _back = false;
                MyMasterPage.setLBLMessage("Az ellenőrzés eredményének kitöltése kötelező!");
            }
            if (InputDateEllEllenorzesDatuma.Text.Length>0 && InputDropDownEllVegezteID.SelectedIndex == 0)
            {
                _back = false;
                MyMasterPage.setLBLMessage("A bérleményellenőrzést végsző személy kitöltése kötelező!");
            }
            return _back;
        }
        private void LoadBerlemenyEllenorzesPlus(string mainID)
        {
            // Both break lines start visible and are hidden again for an empty list.
            BreakLineHianyossagok.Visible = BreakLineSikertelenEllenorzes.Visible = true;
            DataTable _dt_Sikertelen = ServerVariables.Store.getLocalParams<DataTable>(Page, S_BERLAKSIKERTELENELLENORZES, MyMasterPage.getModulID().ToString());
            if (_dt_Sikertelen != null && _dt_Sikertelen.Rows.Count > 0)
            {
                // Keeps rows whose BerlemenyEllenorzesID string equals mainID. Rows from the left
                // join with no match carry an empty ID.
                var _filtered = _dt_Sikertelen.AsEnumerable().Where(item => item["BerlemenyEllenorzesID"].ToString().Equals(mainID));
                if (_filtered != null && _filtered.Count() > 0)
                {
                    LiteralSikertelenEllenorzes.Text = String.Format("Sikertelen ellenőrzések:{0}", System.Environment.NewLine);
                    foreach (var item in _filtered)
                    {
                        // Each date is appended as "date, ". The trailing comma and space are
                        // trimmed afterwards, giving "heading, d1, d2" minus the last separator.
                        LiteralSikertelenEllenorzes.Text += String.Format("{0}, ", item["EllenorzesDatuma"].ToString().ToDateFormat());
                    }
                }
                else
                {
                    LiteralSikertelenEllenorzes.Text = "";
                    BreakLineSikertelenEllenorzes.Visible = false;
                }
                // Trim only removes commas and spaces at the ends. The heading's line break stays.
                LiteralSikertelenEllenorzes.Text = LiteralSikertelenEllenorzes.Text.Trim(new char[] { ',', ' ' });
            }
            else
            {
                LiteralSikertelenEllenorzes.Text = "";
                BreakLineSikertelenEllenorzes.Visible = false;
            }

            // Deficiencies follow the same filter, list and trim steps as the failed checks.
            DataTable _dt_Hianyossagok = ServerVariables.Store.getLocalParams<DataTable>(Page, S_BERLAKHIANYOSSAGOK, MyMasterPage.getModulID().ToString());
            if (_dt_Hianyossagok != null && _dt_Hianyossagok.Rows.Count > 0)
            {
                var _filtered = _dt_Hianyossagok.AsEnumerable().Where(item => item["BerlemenyEllenorzesID"].ToString().Equals(mainID));

                if (_filtered != null && _filtered.Count() > 0)
                {
                    LiteralHianyossagok.Text = String.Format("Észlelt hiányosságok:{0}", System.Environment.NewLine);
                    foreach (var item in _filtered)
                    {
                        LiteralHianyossagok.Text += String.Format("{0}, ", item["Hianyossag"].ToString());
                    }
                }
                else
                {
                    LiteralHianyossagok.Text = "";
                    BreakLineHianyossagok.Visible = false;
                }
                LiteralHianyossagok.Text = LiteralHianyossagok.Text.Trim(new char[] { ',', ' ' });
            }
            else
            {
                LiteralHianyossagok.Text = "";
                BreakLineHianyossagok.Visible = false;
            }
        }

        #endregion

        #region BerletiDij functions
        protected void OnNewBefizetes(Object sender, EventArgs e)
        {
            // New payments may set amount and date, and they take the client from the general
            // picker.
            InputTextBefOsszeg.Enabled = InputDateBefizetesKelte.Enabled = true;
            ((TextBox)TextBoxDBBefUgyfelID).Text = InputPairsButtonUgyfelID.TextId;
            try
            {
                // Looks up the client's import ID. A missing client ID or a query error ends in
                // the exception label.
                string szql = string.Format("SELECT BerLakImportAzon FROM SzeUgyfelPlus WHERE UgyfelID={0}", SqlId(((TextBox)TextBoxDBBefUgyfelID).Text));
                ((TextBox)TextBoxDBBefBerLakImportAzon).Text = getValueFromSql<string>(szql, null, "BerLakImportAzon");
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex, null);
            }
        }

        protected void SelectedIndexChangedBefizetes(Object sender, EventArgs e)
        {
            // Existing payments keep amount and date read-only. The statement date is shown as
            // "YYYY.MM".
            InputTextBefOsszeg.Enabled = InputDateBefizetesKelte.Enabled = false;
            if (InputShortDateSzamlaKivonatKelte.Text.Length > 7)
            {
                InputShortDateSzamlaKivonatKelte.Text = InputShortDateSzamlaKivonatKelte.Text.Substring(0, 7);
            }
        }

        protected void OnSaveBefizetes(Object sender, EventArgs e)
        {
            // Without an import ID the payment is not saved at all.
            if (((TextBox)TextBoxDBBefBerLakImportAzon).Text.Length == 0)
            {
                MyMasterPage.setLBLMessage("Import azonosító hiányában nem menthető!");
                return;
            }
            // 2020.09.01
            InputShortDateEsedekesseg.GetTextBoxDB.DataColumnType = ColumnTypes.StringNotNullable.ToString();
            // A month-only statement date gets ".01" for storage. After the save attempt it is cut
            // back to seven characters whether or not the save succeeded, so the field stays
            // "YYYY.MM".
            InputShortDateSzamlaKivonatKelte.Text = InputShortDateSzamlaKivonatKelte.Text + ".01";
            try
            {
                TempControlBefizetesek.tempSave();
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex);
            }
            if (InputShortDateSzamlaKivonatKelte.Text.Length > 7)
            {
                InputShortDateSzamlaKivonatKelte.Text = InputShortDateSzamlaKivonatKelte.Text.Substring(0, 7);
            }
        }

        private void OnSelectGyariSzam(Object sender, EventArgs e)
        {
            // Selected rows see the full provider list with the provider locked. New rows get the
            // provider list filtered to the flat's utilities.
            SetSzolgaltato(false);
            InputDropDownJogiSzemelyID.Enabled = false;
        }

        private void OnNewGyariSzam(Object sender, ImageClickEventArgs e)
        {
            SetSzolgaltato(true);
            InputDropDownJogiSzemelyID.Enabled = true;
        }

        private void SetSzolgaltato(bool IsNew)
        {
            // Kozmuvek is the flat's utility list stored by loadLakasAdat. It is "" when the flat
            // was not found.
            string kozmuvek = ServerVariables.Store.getLocalParams<string>(Page, "Kozmuvek", MyMasterPage.getModulID().ToString());
            DataTable _dt = ServerVariables.Store.getLocalParams<DataTable>(Page, "Szolgaltatok", MyMasterPage.getModulID().ToString());
            if (IsNew)
            {
                // A provider matches when ",ID," occurs in the utility string, so the string needs
                // commas at both ends. ",3,7," matches providers 3 and 7 but not 37.
                var filtered = _dt.AsEnumerable().Where(item => kozmuvek.IndexOf(String.Format(",{0},",item["JogiSzemelyID"].ToString())) > -1);
                if (filtered != null && filtered.Count() > 0)
                {
                    // A non-empty filtered list ends the method. When nothing matches, the full
                    // list below is used.
                    InputDropDownJogiSzemelyID.loadFromDataTable(filtered.CopyToDataTable(), true, "");
                    return;
                }
            }
            // The current choice is remembered and re-selected after the full list is loaded. A
            // value missing from the list is ignored.
            string _valName = InputDropDownJogiSzemelyID.Value;
            InputDropDownJogiSzemelyID.loadFromDataTable(_dt, false, "");
            try
            {
                if (!String.IsNullOrEmpty(_valName))
                {
                    InputDropDownJogiSzemelyID.Value = _valName;
                }
            }
            catch (Exception) { }
        }

        private void OnSelectHistory(Object sender, EventArgs e)
        {
            String mySelectedID = TempControlHistory.GridViewtemp.SelectedValue.ToString();
            DataTable _dt = TempControlHistory.getDataTable();
            if (_dt != null && _dt.Rows.Count > 0)
            {
                var _resultrows = _dt.AsEnumerable().Where(item => item["ID"].ToString().Equals(mySelectedID));
                if (_resultrows != null && _resultrows.Count() > 0)
                {
                    DataRow _row = _resultrows.First();
                    string _temp_filename = _row["Filename"].ToString();
                    if (_temp_filename.Length > 0)
                    {
                        // History files are read from the template database's folder. Telepules
                        // keeps that value for the rest of this request.
                        Telepules = getIratmintaDatabase();
                        string _temp_pic = String.Format("{0}/{1}", kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakasok.FILEDIR, Telepules);
                        string output_file_path = StringFunctions.getMappedPath(_temp_pic, _temp_filename);

                        // Opens the stored template file for the selected history row in a popup.
                        Fuggvenyek.FileFunctions.popupNewStoredFile(Page, output_file_path);
                    }
                    else
                    {
                        MyMasterPage.setLBLMessage("Nincs elmentett iratminta fájlnév!");
                    }
                }
            }
        }

        #endregion

        #region Csatolmany
        /// <summary>
        /// These handlers forward the attachment buttons to the multi-file upload control.
        /// </summary>
        private void BeforeSaveCsatolmany() { FileMultipleUploadMelleklet.UploadBeforeSave(); }
        private void OnDeleteCsatolmany(Object sender, ImageClickEventArgs e) { FileMultipleUploadMelleklet.Delete(); }
        private void OnCancelCsatolmany(Object sender, ImageClickEventArgs e) { FileMultipleUploadMelleklet.Cancel(); }
        private void OnSelectCsatolmany(Object sender, EventArgs e)
        {
            // Loads the selected attachment with the master record ID and the session table name
            // the temp control uses.
            FileMultipleUploadMelleklet.Initialize(TempControlCsatolmany.getSelectedValue(), MyMasterControl.getSelectedID(), TempControlCsatolmany.SessionDataTableName);
        }

        private void OnNewCsatolmany(Object sender, ImageClickEventArgs e)
        {
            // A new attachment is dated now and starts with no attachment ID.
            InputDateKeszitesDatuma.Text = DateTime.Now.ToStr(true, false);
            FileMultipleUploadMelleklet.Initialize(null, MyMasterControl.getSelectedID(), TempControlCsatolmany.SessionDataTableName);
        }
        #endregion

        private void onDelete(object sender, ImageClickEventArgs e)
        {
            try
            {
                // Any payment row, including rows only marked Deleted, blocks deletion of the
                // record.
                DataTable _dt = TempControlBefizetesek.getDataTable();
                if (_dt != null && _dt.Rows.Count > 0)
                {
                    MyMasterPage.setLBLMessage("Olyan ügyet, melyre befizetés van, nem lehet törölni!");
                    return;
                }
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex);
            }

            string _SelectedID = MyMasterControl.getSelectedID();
            using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (_sqlKapcsolat.State != ConnectionState.Open)
                {
                    _sqlKapcsolat.Open();
                }
                try
                {
                    string _addtional_sql = "";
                    // A record with a predecessor gets an extra statement from GetVisszavonSQL,
                    // run together with the delete.
                    if (((TextBox)TextBoxDBElozmenyID).Text.Length > 0)
                    {
                        _addtional_sql = GetVisszavonSQL(_SelectedID, ((TextBox)TextBoxDBElozmenyID).Text, true);
                    }
                    // Deletes the master row with the extra statement, then lets the master
                    // control update its own state without deleting again.
                    DataBase_Func.DeleteDBPluss(_sqlKapcsolat, String.Format("DELETE BerLakBerbeAdas WHERE ID={0}", _SelectedID), new string[] { _addtional_sql }, false);
                    MyMasterControl.Delete(null, false, false);
                }
                catch (Exception ex)
                {
                    // A message without the trigger key is shown as "record is referenced";
                    // messages carrying the trigger key are shown in full.
                    if (ex.Message.IndexOf(Exceptions.trigger_key) < 0)
                    {
                        MyMasterPage.setLBLMessage("Olyan ügyet, melyre hivatkozás van, nem lehet törölni!");
                    }
                    else
                    {
                        MyMasterPage.SetExceptionLabel(ex);
                    }
                }
            }
        }

        private void SelectedIndexChanged(object sender, EventArgs e)
        {
            selectRecord();
        }

        /// <summary>
        /// Loads the selected record, optionally restricted by condition. The title drop-down is
        /// reloaded and the rounding cache cleared before binding, so the record's own values can
        /// be selected and re-read. The steps after binding derive flags and visibility and then
        /// fill labels and detail grids.
        /// </summary>
        private void selectRecord(string condition = null)
        {
            using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                {
                    _sqlKapcsolat.Open();
                }
                DataTable _dt = ServerVariables.Store.getLocalParamsWithPars<DataTable>(Page, "BerLakJogcimGroup", MyMasterPage.getModulID().ToString());
                // The unfiltered title list goes in first, so any stored title value exists when
                // SelectedIndex binds it.
                RefreshDataTable(_dt);
                ServerVariables.Store.clearLocalParamsWithPars(Page, null, MyMasterPage.getModulID().ToString(), "Kerekites");
                InputPairsButtonUgyfelID.Kotelezo = 1;
                // getPanels(false) includes hidden panels, so every field of the record is bound
                // whatever is visible.
                MyMasterControl.SelectedIndex(_sqlKapcsolat, getPanels(false), null, condition);
                // && binds tighter than ||: the record counts as ended when the state is "M", or
                // when it is "L" with a termination reason chosen.
                GraphicalCheckBoxMegszunt.Checked = InputDropDownEljarasAllapot.Value.Equals("M") || InputDropDownEljarasAllapot.Value.Equals("L") && InputDropDownMegszOkID.SelectedIndex > 0;
                // Set before setValidatorsAndVisible, which reads it for the subtenant tab.
                isAlberlet = IsAlberlet(_sqlKapcsolat);
                setValidatorsAndVisible();
                // Called without an argument, so the bound title's Tipus decides the client mode.
                SetIgenylesiLista();
                DijOsszeg.Text = "";
                if (SzukitoControlMaster.Grid.SelectedValue != null)
                {
                    // The last billed fee is shown only when a grid row is selected.
                    UtolsoSzamlazottBerletiDij(_sqlKapcsolat);
                }
                loadPalyazat(_sqlKapcsolat);
                loadLakasAdat(_sqlKapcsolat);
                loadBerloAdat(_sqlKapcsolat, InputPairsButtonUgyfelID.TextId);
                loadBerloTarsAdat(_sqlKapcsolat);
                jogcimNelkuliClick();
                loadKerelemAdat(_sqlKapcsolat);

                LoadOvadek(_sqlKapcsolat);

                // Refreshes the cached inspection detail tables for this record;
                // OnSelectBerlemenyEll later reads them.
                LoadBerlemenyEllenorzesPlus(_sqlKapcsolat);
                                
                if (((TextBox)TextBoxDBFolytatoID).Text.Length > 0)
                {
                    TempControlAtadas.isLezartRec = true;
                }
                // These grids are initialised by hand for the selected record. The co-tenant grid
                // is too, but only when the record has ended.
                TempControl.TempControlGridInitManual(_sqlKapcsolat, MyMasterPage, TabPanelTempControlLevonas, null);
                TempControl.TempControlGridInitManual(_sqlKapcsolat, MyMasterPage, TabPanelTempControlNoveles, null);
                TempControl.TempControlGridInitManual(_sqlKapcsolat, MyMasterPage, TabPanelTempControlEllEloiras, null);
                TempControl.TempControlGridInitManual(_sqlKapcsolat, MyMasterPage, TabPanelTempControlDij, null);
                TempControl.TempControlGridInitManual(_sqlKapcsolat, MyMasterPage, TabPanelBefizetesek, null);

                if (GraphicalCheckBoxMegszunt.Checked)
                {
                    TempControl.TempControlGridInitManual(_sqlKapcsolat, MyMasterPage, TabPanelTempControlCsaladtagok, null);
                }
                ((TextBox)TextBoxDBEljarasAllapot).Text = InputDropDownEljarasAllapot.Value ?? "";
            }
        }

        private void onNew(object sender, EventArgs e)
        {
            LabelButtonBerloJobs.Text = "";
            DijOsszeg.Text = "";
            // Labels filled by lookups are not part of the panels, so they are cleared here.
            InputTextSimpleEltarto.Text = InputTextSimpleEltartoJovedelem.Text = LabelBerbeAdasKerelem.Text = TextBoxDBEljarasAllapot.Text = LabelButtonBerloTarsak.Text = "";
            Controls_Muveletek.ControlDefault(getPanels(false));
            // Preselects the clerk cached for this user and module. A value missing from the list
            // is ignored.
            string _Ugyintezo = ServerVariables.Store.getUgyintezo<string>(Page, null, MyMasterPage.getModulID().ToString());
            if (!String.IsNullOrEmpty(_Ugyintezo))
            {
                try
                {
                    InputDropDownUgyintezoID.Value = _Ugyintezo;
                }
                catch (Exception)
                {
                }
            }

            setValidatorsAndVisible();
            SetVisibleOvadek();
            jogcimNelkuliClick();
            SetIgenylesiLista();
            // Clears the cached inspection tables, so the previous record's details cannot appear
            // on the new one.
            ServerVariables.Store.clearLocalParams(Page, S_BERLAKHIANYOSSAGOK, MyMasterPage.getModulID().ToString());
            ServerVariables.Store.clearLocalParams(Page, S_BERLAKSIKERTELENELLENORZES, MyMasterPage.getModulID().ToString());
        }

        private void onPost(object sender, EventArgs e)
        {
            // beforePost may force the state to "M" and can refuse the save.
            if (!beforePost(MasterControl.StateName.NEWMODE))
                return;
            string _Lakas = InputPairsButtonLakasID.TextId;
            ((TextBox)TextBoxDBRogzitoID).Text = MyMasterPage.getUser();
            using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                {
                    _sqlKapcsolat.Open();
                }
                try
                {
                    // Saving a new record also updates the chosen flat's Aktivitas and AllapotID
                    // columns in the same call.
                    string _update_query = String.Format("UPDATE BerLakLakasok SET Aktivitas=2,AllapotID=1 WHERE ID={0};", SqlId(InputPairsButtonLakasID.TextId));
                    DataBase_Func.InsertDBPlus(_sqlKapcsolat, Page, "BerLakBerbeAdas", new string[] { _update_query }, true, getPanels());

                    //ha van megváltozott Job abban az esetben többet de megkell adott adatait törölni, import jobot nem lehet
                    bool _changedJob = false;
                    // Jobs count as changed when their DataSet has pending changes or the table
                    // carries a "CHANGE" extended property. This is checked before setPostData
                    // runs.
                    if (TempControlJobs.getDataTable() != null && (TempControlJobs.getDataTable().DataSet.HasChanges(DataRowState.Added | DataRowState.Deleted | DataRowState.Modified) || TempControlJobs.getDataTable().ExtendedProperties["CHANGE"] != null))
                    {
                        _changedJob = true;
                    }
                    // Saves the detail grids and returns the new master ID, which later steps
                    // need.
                    string _insert_id = MyMasterControl.setPostData(_sqlKapcsolat);
                    if (_changedJob)
                    {
                        // After job changes, open jobs of the flat that belong to no record are
                        // deleted; finished jobs stay.
                        _update_query = @"
                            DELETE BerLakJob
                            WHERE BerbeAdasID IS NULL AND Elvegezve IS NULL AND LAKASID=@LakasID";
                        execSqlcon(_sqlKapcsolat, _update_query, new SqlParameter[] { new SqlParameter("@LakasID", _Lakas) });
                    }
                    MyMasterControl.PostedNewId = _insert_id;
                    MyMasterControl.Post(false, true);
                    
                    // The deposit is saved with the new ID. With update false, an empty deposit
                    // amount writes nothing.
                    SaveOvadek(_sqlKapcsolat, _insert_id, false);

                    // Refreshes the grid so the new record appears.
                    SzukitoControlMaster.Find_Click();
                    MyMasterPage.setLBLMessage(Fuggvenyek.Constants.SIKERES_MENTES);
                }
                catch (Exception ex)
                {
                    MyMasterPage.SetExceptionLabel(ex);
                }
            }
        }

        private void onUpdate(object sender, EventArgs e)
        {
            if (!beforePost(MasterControl.StateName.EDITMODE))
                return;

            string _Lakas = InputPairsButtonLakasID.TextId;
            string _id_update = SzukitoControlMaster.Grid.SelectedValue.ToString();
            using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                {
                    _sqlKapcsolat.Open();
                }
                try
                {
                    string _update_query = "";
                    // Only when both a tender and a client are set, and the state is "E", does the
                    // update add statements for the tender's other applicants, the co-tenants and
                    // the flat.
                    if (InputPairsButtonPalyazatID.TextId.Length > 0 && InputPairsButtonUgyfelID.TextId.Length > 0)
                    {
                        if (InputDropDownEljarasAllapot.Value.Equals("E"))
                        {
                            // Other applicants of the same tender with no state yet become "N"
                            // with reason 1, dated by the decision date. Co-tenants with no start
                            // date get the lease date, but only while the stored record has no
                            // state. The flat's status columns are updated too.
                            _update_query = String.Format(@"
                            UPDATE BerLakBerbeAdas SET EljarasAllapot='N', ElutasitasOkID=1,ElutHatKelte='{2}' 
                            WHERE PalyazatID={0} AND UgyfelID!={1} AND EljarasAllapot IS NULL;
                            UPDATE BerLakBerloTars SET Kezdete='{3}' 
                            WHERE BerbeAdasID=(SELECT ID FROM BerLakBerbeAdas WHERE ID={4} AND EljarasAllapot IS NULL) AND Kezdete IS NULL;
                            UPDATE BerLakLakasok SET Aktivitas=2,AllapotID=1 WHERE ID={5};
                        ", SqlId(InputPairsButtonPalyazatID.TextId), SqlId(InputPairsButtonUgyfelID.TextId), InputDateMegallHatKelte.Text.Replace("'", "''"), InputDateBerlesDatum.Text.Replace("'", "''"), SzukitoControlMaster.Grid.SelectedValue.ToString(), SqlId(InputPairsButtonLakasID.TextId));
                        }
                    }

                    // A record with a predecessor that is being rejected appends the statements
                    // built by GetVisszavonSQL.
                    if (((TextBox)TextBoxDBElozmenyID).Text.Length > 0 && InputDropDownEljarasAllapot.Value.Equals("N"))
                    {
                        _update_query += GetVisszavonSQL(SzukitoControlMaster.Grid.SelectedValue.ToString(), ((TextBox)TextBoxDBElozmenyID).Text, false);
                    }
                    // Updates the master row by the grid key together with the extra statements.
                    // The ID must parse as int.
                    DataBase_Func.UpdateDBPluss(_sqlKapcsolat, int.Parse(SzukitoControlMaster.Grid.SelectedValue.ToString()), "BerLakBerbeAdas", "ID", new string[] { _update_query }, true, MyMasterPage.TextAdmin, getPanels());
                    //ha van megváltozott Job abban az esetben többet de megkell adott adatait törölni, import jobot nem lehet
                    bool _changedJob = false;
                    if (TempControlJobs.getDataTable() != null && (TempControlJobs.getDataTable().DataSet.HasChanges(DataRowState.Added | DataRowState.Deleted | DataRowState.Modified) || TempControlJobs.getDataTable().ExtendedProperties["CHANGE"] != null))
                    {
                        _changedJob = true;
                    }
                    MyMasterControl.setEditData(_sqlKapcsolat);
                    if (_changedJob)
                    {
                        // When editing, every open job of the flat that has no BerbeAdasID is
                        // removed; finished ones are kept.
                        _update_query = @"
                            DELETE BerLakJob
                            WHERE BerbeAdasID IS NULL AND Elvegezve IS NULL AND LAKASID=@LakasID";
                        execSqlcon(_sqlKapcsolat, _update_query, new SqlParameter[] { new SqlParameter("@LakasID", _Lakas) });
                    }

                    // With update true, an empty deposit amount deletes the deposit prescription.
                    SaveOvadek(_sqlKapcsolat, _id_update, true);
                    MyMasterControl.Edit(false, null);

                    SzukitoControlMaster.Find_Click();
                    MyMasterPage.setLBLMessage(Fuggvenyek.Constants.SIKERES_MENTES);
                }
                catch (Exception ex)
                {
                    MyMasterPage.SetExceptionLabel(ex);
                }
            }
        }

        private void TabContainer2_ActiveTabChanged(object sender, EventArgs e)
        {
            // Colours and discount columns are refreshed for the new tab. The balance is refreshed
            // only on the fee tab.
            setGridRowColor();
            setGridKedvezmeny();
            if (TabContainer2.ActiveTab.ID.Equals(TabPanelTempControlDij.ID)) { refreshEgyenleg(); }
        }
        
        private void onCancel(object sender, EventArgs e)
        {
            MyMasterControl.Cancel(true, true);
        }

        private void ButtonShowFolytat_Click(Object sender, ImageClickEventArgs e)
        {
            try
            {
                // The continuation dialog opens only while the record has no continuation ID.
                if (string.IsNullOrEmpty(((TextBox)TextBoxDBFolytatoID).Text))
                    LakasBerletFolytatasaControl1.initPage(TempControlCsaladtagok.getDataTable(), MyMasterControl.getSelectedID());
            }
            catch (NincsTarsBerloException)
            {
                // initPage throwing NincsTarsBerloException is reported as "no co-tenant with a
                // co-tenancy contract".
                MyMasterPage.setLBLMessage("Nincs olyan bérlőtárs, aki bérlőtársi szerződéssel rendelkezik!");
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex);
            }
        }

        protected void ButtonGoToNextItem_Click(Object sender, ImageClickEventArgs e)
        {
            string _folytato = ((TextBox)TextBoxDBFolytatoID).Text;
            using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                {
                    _sqlKapcsolat.Open();
                }
                // Jumps to the continuation record only when one is linked.
                if (!string.IsNullOrEmpty(_folytato))
                    GoToItem(_folytato);
            }
        }

        protected void ButtonGoToBeforeItem_Click(Object sender, ImageClickEventArgs e)
        {
            string _elozmeny = ((TextBox)TextBoxDBElozmenyID).Text;
            using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                {
                    _sqlKapcsolat.Open();
                }
                // Jumps to the predecessor only when one is linked.
                if (!string.IsNullOrEmpty(_elozmeny))
                    GoToItem(_elozmeny);
            }
        }

        private void GoToItem(string itemID)
        {
            try
            {
                // The ID is normalised through SqlId. A non-numeric ID throws, and the catch shows
                // it.
                string _condition = String.Format("ID={0}", SqlId(itemID));
                // Leaves edit mode and drops uncommitted detail rows before switching records.
                MyMasterControl.Back(false, true);
                MyMasterControl.TempCancelClick();
                // Filters the grid to the single record "BA.ID=n".
                SzukitoControlMaster.Szukites_Panel_SQL_Create(SzukitoControlMaster.Grid, SzukitoControlMaster.DsMaster, true, "BA." + _condition);
                for (int _index = 0; _index < SzukitoControlMaster.Grid.DataKeys.Count; _index++)
                {
                    // Each data key is cast to int, so keys must be boxed ints. The first match
                    // becomes the selected row.
                    if (int.Parse(itemID) == (int)SzukitoControlMaster.Grid.DataKeys[_index].Value)
                    {
                        SzukitoControlMaster.Grid.SelectedIndex = _index;
                        break;
                    }
                }
                selectRecord(_condition);
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex);
            }
        }

        private void ButtonFindDelete_Click(object sender, ImageClickEventArgs e)
        {
            // The filter controls are cleared, but the page's own conditions are put back before
            // searching.
            SzukitoControlMaster.ClearSzukitoWithoutDataBind(false);
            SzukitoControlMaster.WherePlus = plusWhere();
            SzukitoControlMaster.Find_Click();
        }

        /// <summary>
        /// Sums billed fees (Fizetve "S") and all payments, skipping rows marked Deleted, and shows
        /// billed, paid and their difference. Billed 30000 and paid 25000 show a balance of 5000.
        /// </summary>
        void refreshEgyenleg()
        {
            int _szamlazott = 0, _befizetes = 0;
            DataTable dt = TempControlDij.getDataTable();
            if (dt != null && dt.Rows.Count > 0)
            {
                try
                {
                    // The RowState test comes first, and && stops there, so fields of deleted rows
                    // are never read. Any conversion error sets that sum to 0.
                    _szamlazott = dt.AsEnumerable().Where(item => !item.RowState.Equals(DataRowState.Deleted) && item["Fizetve"].ToString().Equals("S")).Select(item => Convert.ToInt32(item["Osszeg"])).Sum();
                }
                catch (Exception)
                {
                    _szamlazott = 0;
                }
            }

            dt = TempControlBefizetesek.getDataTable();
            if (dt != null && dt.Rows.Count > 0)
            {
                try
                {
                    _befizetes = dt.AsEnumerable().Where(item => !item.RowState.Equals(DataRowState.Deleted)).Select(item => Convert.ToInt32(item["Osszeg"])).Sum();
                }
                catch (Exception)
                {
                    _befizetes = 0;
                }
            }

            InputTextSimpleSzamlazott.Text = _szamlazott.ToString();
            InputTextSimpleBefizetesek.Text = _befizetes.ToString();
            InputTextSimpleEgyenleg.Text = (_szamlazott - _befizetes).ToString();
        }

        private void GraphicalCheckBoxReszletFizetes_CheckedChanged(Object sender, EventArgs e)
        {
            GraphicalCheckBoxReszletFizetes_CheckedChanged();
        }

        private void GraphicalCheckBoxReszletFizetes_CheckedChanged()
        {
            // Instalment payment hides the single payment date and shows paid and remaining
            // amounts; otherwise the reverse.
            InputDateOvadekBefizetesKelte.Visible = !GraphicalCheckBoxReszletFizetes.Checked;
            InputTextBefizetett.Visible = InputTextHatralek.Visible = GraphicalCheckBoxReszletFizetes.Checked;
        }

        /// <summary>
        /// Albérlet csak akkor van, ha a bérbeadáshoz elfogadott, 1-es jogcímű kérelem tartozik
        /// </summary>
        /// <param name="con"></param>
        /// <returns></returns>
        private bool IsAlberlet(SqlConnection con)
        {
            // Needs a selected grid row; selectRecord is the only caller.
            string _id_update = this.SzukitoControlMaster.Grid.SelectedValue.ToString();
            string _query = string.Format("SELECT 1 FROM BerLakKerelem WHERE JogcimID=1 AND BerbeAdasID={0} AND EljarasAllapot='E'", _id_update);
            DataTable _dt = getValueFromSqlCon<DataTable>(con, _query);
            // Any returned row counts as a subtenant case.
            return _dt != null && _dt.Rows.Count > 0;
        }

        private void setGridRowColor()
        {
            if (TabContainer2.ActiveTab.ID.Equals(TabPanelKesedelem.ID))
            {
                //0-piros 1-zöld
                fillColorOnIsItem(TempControlKesedelem.GridViewtemp, "KiegyenlitesDatuma",
                    new ColorWithPattern(false, null, Color.Red), new ColorWithPattern(true, null, Color.Green));
            }
        }

        private void setGridKedvezmeny()
        {
            if (TabContainer2.ActiveTab.ID.Equals(TabPanelTempControlEllEloiras.ID))
            {
                // Writes the discount percentage and fixed amount for each live prescription's
                // month into its szaz and kedv columns, then redraws the grid. Empty results
                // become 0; values must parse as int.
                foreach (DataRow item in TempControlEloiras.getDataTable().Rows)
                {
                    if (!item.RowState.Equals(DataRowState.Deleted))
                    {
                        BerletiDijAdatok _berletidijadatok = new BerletiDijAdatok(new ListItem(), new ListItem(), null, null,
                        TempControlLevonas.getDataTable(), TempControlNoveles.getDataTable(), item["EloirasDatum"].ToString().ToDateFormat().Substring(0, 7), false);
                        item["szaz"] = ((_berletidijadatok.Szazalek ?? "").Length > 0) ? int.Parse(_berletidijadatok.Szazalek) : 0;
                        item["kedv"] = ((_berletidijadatok.FixOsszeg ?? "").Length > 0) ? int.Parse(_berletidijadatok.FixOsszeg) : 0;
                    }
                }
                TempControlEloiras.refresh();
            }
        }

        /// <summary>
        /// +- ASPX felőli feltételek webtablehoz
        /// </summary>
        /// <returns></returns>
        private string plusWhere()
        {
            string _where_pluss = "";
            // Each condition starts with " AND ", so the pieces can be joined and the first prefix
            // cut off at the end.
            if (GraphicalCheckBoxKesedelmes.Checked)
            {
                _where_pluss += String.Format(@" AND BA.ID IN (
                        SELECT BK.BerbeAdasID FROM BerLakKesedelem BK
                        where BK.ID IS NOT NULL AND KiegyenlitesDatuma IS NULL)");
            }

            // A chosen state overrides the active checkbox. A null state compares as 'K', so it
            // matches neither a real code nor the N/L exclusion.
            if (InputDropDownConEljarasAllapot.SelectedIndex > 0)
            {
                _where_pluss += String.Format(@" AND ISNULL(BA.EljarasAllapot,'K')='{0}'", (InputDropDownConEljarasAllapot.Value ?? "").Replace("'", "''"));
            }
            else if (GraphicalCheckBoxAktiv.Checked)
            {
                _where_pluss += String.Format(@" AND ISNULL(BA.EljarasAllapot,'K') NOT IN ('N','L')");
            }

            if (InputTextImportAzon.Text.Length > 0)
            {
                // Filters clients whose import ID starts with the typed text. Quotes are doubled.
                _where_pluss += String.Format(@" AND U.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfelPlus WHERE BerLakImportAzon LIKE '{0}%')", InputTextImportAzon.Text.Replace("'", "''"));
            }
            // Removes the leading " AND " (five characters). With only the active box checked the
            // result is "ISNULL(BA.EljarasAllapot,'K') NOT IN ('N','L')".
            return (_where_pluss.Length > 5) ? _where_pluss.Substring(5) : _where_pluss;
        }

        private bool? getKerekites(SqlConnection con, string jogcim)
        {
            bool? _Kerekites = null;
            try
            {
                // A rounding value is cached per module under "Kerekites". selectRecord and a
                // title change clear it.
                _Kerekites = ServerVariables.Store.getLocalParamsWithPars<bool?>(Page, null, MyMasterPage.getModulID().ToString(), "Kerekites");
                if (!_Kerekites.HasValue)
                {
                    // A missing title row leaves null, which is not cached, so the next call
                    // queries again.
                    DataTable dt = getValueFromSqlCon<DataTable>(con, "SELECT Kerekites FROM BerLakJogcim WHERE ID=" + SqlId(jogcim));
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        _Kerekites = Convert.ToBoolean(dt.Rows[0][0]);
                        ServerVariables.Store.storeLocalParamsWithPars<bool?>(Page, null, MyMasterPage.getModulID().ToString(), _Kerekites, "Kerekites");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown, and null is returned, as the indeterminate state.
                MyMasterPage.SetExceptionLabel(ex);
            }
            return _Kerekites;
        }

        private void GraphicalCheckBoxMegszunt_CheckedChanged(object sender, EventArgs e)
        {
            megszVisibleAndValidators();
        }

        private void GraphicalCheckBoxJogcimNelkuli_CheckedChanged(Object sender, EventArgs e)
        {
            jogcimNelkuliClick();
        }

        private void jogcimNelkuliClick()
        {
            // The end date of the no-title period shows only when the checkbox is ticked. When
            // hidden it is emptied.
            InputDateJogcimNelkuliVege.Visible = GraphicalCheckBoxJogcimNelkuli.Checked;
            if (!InputDateJogcimNelkuliVege.Visible)
            {
                InputDateJogcimNelkuliVege.Text = "";
            }
        }

        private void SelectedIndexChangedEljarasAllapotDropdown(object sender, EventArgs e)
        {
            // A loaded record with a stored state cannot be switched to "N" here. The choice is
            // reset to "E" and nothing else changes.
            if (SzukitoControlMaster.Grid.SelectedValue != null && InputDropDownEljarasAllapot.Value == "N" && ((TextBox)TextBoxDBEljarasAllapot).Text.Length > 0)
            {
                InputDropDownEljarasAllapot.Value = "E";
                return;
            }
            megallVisibleAndValidators();
            tabVisibleAndValidators();
            // Setting "E" with a flat prefills the meter numbers from the latest readings; any
            // other state clears them.
            if (InputDropDownEljarasAllapot.Value == "E" && !string.IsNullOrEmpty(InputPairsButtonLakasID.TextId))
            {
                using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                    {
                        _sqlKapcsolat.Open();
                    }
                    LoadGyariSzam(_sqlKapcsolat);
                }
            }
            else
            {
                ClearGyariSzam();
            }
        }

        private void LoadGyariSzam(SqlConnection con)
        {
            // Takes, for each meter item of the flat, the row with no later CheckDate for the same
            // item: its latest meter number.
            string _query = string.Format(@"
                SELECT GY.ItemID,GY.GyariSzam 
                FROM BerLakGyariSzam GY
                LEFT OUTER JOIN BerLakGyariSzam EL ON EL.LakasID=GY.LakasID AND EL.ItemID=GY.ItemID 
	                AND EL.CheckDate>Gy.CheckDate
                WHERE GY.LakasID={0} AND EL.ID IS NULL", SqlId(InputPairsButtonLakasID.TextId));
            DataTable dt = getValueFromSqlCon<DataTable>(con, _query);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Item IDs 0 to 6 map to seven meter text boxes. Other IDs are ignored; with tied
                // dates the last row read wins.
                foreach (DataRow r in dt.Rows)
                    if (r["ItemID"].ToString().Equals("0"))
                        InputTextSimpleAtadasVillanyGyariSzam1.Text = r["GyariSzam"].ToString();
                    else if (r["ItemID"].ToString().Equals("1"))
                        InputTextSimpleAtadasVillanyGyariSzam2.Text = r["GyariSzam"].ToString();
                    else if (r["ItemID"].ToString().Equals("2"))
                        InputTextSimpleAtadasVizHGyariSzam.Text = r["GyariSzam"].ToString();
                    else if (r["ItemID"].ToString().Equals("3"))
                        InputTextSimpleAtadasVizMGyariSzam.Text = r["GyariSzam"].ToString();
                    else if (r["ItemID"].ToString().Equals("4"))
                        InputTextSimpleAtadasGazGyariSzam.Text = r["GyariSzam"].ToString();
                    else if (r["ItemID"].ToString().Equals("5"))
                        InputTextSimpleAtadasHoGyariszam.Text = r["GyariSzam"].ToString();
                    else if (r["ItemID"].ToString().Equals("6"))
                        InputTextSimpleAtadasGazGyariSzam2.Text = r["GyariSzam"].ToString();
            }
        }

        private void ClearGyariSzam()
        {
            InputTextSimpleAtadasVillanyGyariSzam1.Text = InputTextSimpleAtadasVillanyGyariSzam2.Text = InputTextSimpleAtadasVizHGyariSzam.Text = InputTextSimpleAtadasVizMGyariSzam.Text = InputTextSimpleAtadasGazGyariSzam.Text = InputTextSimpleAtadasHoGyariszam.Text = InputTextSimpleAtadasGazGyariSzam2.Text = "";
        }

        private void SelectedIndexChangedJogcimDropdown(object sender, EventArgs e)
        {
            // The cached rounding value belongs to the old title, so it is dropped and re-read for
            // the new one.
            ServerVariables.Store.clearLocalParamsWithPars(Page, null, MyMasterPage.getModulID().ToString(), "Kerekites");
            using (SqlConnection conn_new_01 = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn_new_01.State.Equals(ConnectionState.Open))
                {
                    conn_new_01.Open();
                }
                getKerekites(conn_new_01, DropDownJogcimID.Value);
            }
        }

        private void SelectedIndexChangedMegszOk(object sender, EventArgs e)
        {
            ChangedMegszOkVisible();
        }
        /// <summary>
        /// Folytat
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonFolytatOk_Click(object sender, ImageClickEventArgs e)
        {
            // Reads the continuation ID stored under "Kesz" for the static module ID.
            string _data = ServerVariables.Store.getLocalParamsWithPars<string>(Page, null, WinIKSZ.getModulIDStat().ToString(), "Kesz");
            if (_data != null)
            {
                ((TextBox)TextBoxDBFolytatoID).Text = _data;
                MyMasterPage.setLBLMessage("A Lakásbérleti jog folytatása sikeres!");
                // The value is cleared after use, so one continuation is applied only once.
                // Visibility is then refreshed.
                ServerVariables.Store.clearLocalParamsWithPars(Page, null, WinIKSZ.getModulIDStat().ToString(), "Kesz");
                megszVisibleAndValidators();
            }
        }
        #region kerelem
        /// <summary>
        /// Eltartási kérelem és visszavonás
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButtonTartVissza_Click(Object sender, ImageClickEventArgs e)
        {
            // Withdrawing the maintenance request clears its display fields and the hidden request
            // ID, then hides the section.
            InputTextSimpleEltarto.Text = InputTextSimpleEltartoJovedelem.Text = LabelBerbeAdasKerelem.Text = ((TextBox)TextBoxDBKerelemTartID).Text = "";
            kerelemVisibleAndValidators();
        }
        #endregion
        #region stareter
        /// <summary>
        /// Oldal meghívásásakor szükséges param. betöltése
        /// </summary>
        private void dataSourceCharge()
        {
            // Both state drop-downs get the same codes. The form's drop-down adds an in-progress
            // first item; the filter drop-down gets the default one.
            InputDropDownEljarasAllapot.loadFromArray(EljarasAllapot, true, "Folyamatban lévő");
            InputDropDownConEljarasAllapot.loadFromArray(EljarasAllapot, true);
            InputDropDownDontes_tipusa.loadFromArray(DontesTipusa);
            InputDropDownFelelos.loadFromArray(Berlo);
            InputDropDownTipus.loadFromArray(MunkaFajta);
            InputDropDownTrasportType.loadFromArray(Határozott, false, "");
            InputDropDownItemID.loadFromArray(BerLakasok.ArrayOraTipus,true);
            InputDropDownEllDontes_tipusa.loadFromArray(BerLakBerlemenyEllenorzes.DontesTipusa);
        }

        /// <summary>
        /// Adatbázisból szükséges adatok betöltése
        /// </summary>
        /// <param name="con"></param>
        private void dataSourceCharge(SqlConnection con)
        {
            //dropdown töltése
            DataTable dt = getValueFromSqlCon<DataTable>(con, "SELECT MEGNEVEZES,ID FROM SzeHaztartasKomfort ORDER BY MEGNEVEZES");
            // One comfort list feeds both the lease and the job comfort drop-downs.
            InputDropDownKomfortfokozat.loadFromDataTable(dt);
            InputDropDownJobsKomfortfokozat.loadFromDataTable(dt);

            dt = getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT MEGNEVEZES,ID FROM BerLakAllapot ORDER BY MEGNEVEZES"));
            InputDropDownAllapotID.loadFromDataTable(dt);

            dt = getValueFromSqlCon<DataTable>(con, string.Format(@"
                    SELECT BJ.MEGNEVEZES,BJ.ID
                    FROM BerLakJogcim BJ
                    WHERE BJ.Aktiv=1 ORDER BY Sorrend"));
            InputDropDownJogcimID.loadFromDataTable(dt);

            dt = getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT Megnevezes,ID FROM BerLakMegszuntetesOk WHERE Aktiv=1 ORDER BY Megnevezes"));
            InputDropDownMegszOkID.loadFromDataTable(dt);

            dt = getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT Megnevezes,ID FROM BerLakElutasitasOk WHERE Aktiv=1 ORDER BY Megnevezes"));
            InputDropDownElutasitasOkID.loadFromDataTable(dt);

            // Admins see every active type-1 employee. Others see only employees with no user or
            // whose user has this module's bit set. The same list fills six employee drop-downs.
            dt = getValueFromSqlCon<DataTable>(con, string.Format(@"SELECT DolgozoNev,DolgozoID FROM Dolgozo WHERE Aktiv=1 AND TipusID=1
                        AND (1={1} OR UserID IS NULL OR UserID IN (SELECT UserID FROM AdmUser WHERE Modul&{0}={0})) ORDER BY DolgozoNev", WebIKSZ.GetModulBit(), MyMasterPage.IsAdmin ? "1" : "0"));
            InputDropDownUgyintezoID.loadFromDataTable(dt);
            InputDropDownVegezteID.loadFromDataTable(dt);  // lakásellenörzés  
            InputDropDownEllenorID.loadFromDataTable(dt);
            InputDropDownFelelosID.loadFromDataTable(dt);
            InputDropDownEllVegezteID.loadFromDataTable(dt);
            InputDropDownEllEllenorID.loadFromDataTable(dt);
            string _ugyintezoID = ServerVariables.Store.getUgyintezo<string>(Page, null, MyMasterPage.getModulID().ToString());

            // Without a cached clerk, the employee linked to the current user is looked up and
            // cached for later loads.
            if (string.IsNullOrEmpty(_ugyintezoID))
            {
                dt = getValueFromSqlCon<DataTable>(con, "SELECT DolgozoID from DOLGOZO WHERE UserID=" + MyMasterPage.getUser());
                if (dt != null && dt.Rows.Count > 0)
                {
                    _ugyintezoID = dt.Rows[0][0].ToString();
                    ServerVariables.Store.storeUgyintezo<string>(Page, null, MyMasterPage.getModulID().ToString(), _ugyintezoID);
                }
            }

            if (!String.IsNullOrEmpty(_ugyintezoID))
            {
                try
                {
                    InputDropDownUgyintezoID.Value = _ugyintezoID;
                }
                catch (Exception) { }
            }

            //szerepkor (jogosultság)
            dt = getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT Megnevezes,ID FROM SzeRokoniAg WHERE isInHaztartas=1 ORDER BY Megnevezes"));
            InputDropDownRokoniAg.loadFromDataTable(dt);

            //levonas
            LevonasOk = getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT Megnevezes,ID,Szazalek FROM BerLakLevonasOk WHERE Aktiv = 1 ORDER BY Megnevezes"));
            InputDropDownSimpleLevonasOkID.loadFromDataTable(LevonasOk);

            //noveles
            NovelesOk = getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT Megnevezes,ID,Szazalek FROM BerLakNovelesOk WHERE Aktiv = 1 ORDER BY Megnevezes"));
            InputDropDownSimpleNovelesOkID.loadFromDataTable(NovelesOk);

            // The flag is "1" when any request list has an end date in the future or no end date;
            // ISNULL substitutes a far-future date.
            dt = getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT CASE WHEN EXISTS(SELECT 1 FROM BerLakIgenyles WHERE ISNULL(Vege,'2900.12.31')>GETDATE()) THEN 1 ELSE 0 END"));
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0].ToString().Equals("1"))
            {
                ViewState[VSATE_ISIGENYLOLISTA_] = "1";
            }
            else
            {
                ViewState[VSATE_ISIGENYLOLISTA_] = "0";
            }


            Szolgaltatok = getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT Nev,JogiSzemelyID FROM JogiSzemely WHERE Aktiv = 1 AND Tipus='F' ORDER BY Nev"));
            InputDropDownJogiSzemelyID.loadFromDataTable(Szolgaltatok);

            //lakásellenörzés
            dt = getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT Megnevezes,ID FROM BerlakEllenorzesOka WHERE Aktiv=1 ORDER BY Megnevezes"));
            InputDropDownEllenorzesOkaID.loadFromDataTable(dt);

            Jogosultsag = getValueFromSqlCon<DataTable>(con, String.Format(@"
                    SELECT BJ.MEGNEVEZES,BJ.ID,BJ.GroupID,BJ.Tipus
                    FROM BerLakJogosultsag BJ
                    WHERE BJ.Aktiv=1 ORDER BY BJ.ID"));
            // Loads the title drop-down with every active title before any mode filter.
            RefreshDataTable(Jogosultsag);

            dt = getValueFromSqlCon<DataTable>(con, String.Format(@"SELECT J.Nev,JogiSzemelyID FROM jogiszemely j
                                LEFT OUTER JOIN TarsasagiForma tf ON j.TarsasagiFormaID=tf.TarsasagiFormaID
                                WHERE j.Aktiv=1 AND tf.TFNev='Bérlőkijelölő szerv' 
                                ORDER BY J.Nev"));
            InputDropDownSimpleBerloKijeloloSzervID.loadFromDataTable(dt);
            // The designating-body drop-down shows only when such bodies exist.
            InputDropDownSimpleBerloKijeloloSzervID.Visible = (dt != null && dt.Rows.Count > 0);
        }

        private void RefreshDataTable(DataTable Jogosultsag)
        {
            // An empty or null table hides the title drop-down and makes it optional without
            // reloading its items.
            if (Jogosultsag != null && Jogosultsag.Rows.Count > 0)
            {
                InputDropDownJogosultsagID.Required = InputDropDownJogosultsagID.Visible = true;
                InputDropDownJogosultsagID.Kotelezo = 1;
                InputDropDownJogosultsagID.loadFromDataTable(Jogosultsag);
            }
            else
            {
                InputDropDownJogosultsagID.Required = InputDropDownJogosultsagID.Visible = false;
                InputDropDownJogosultsagID.Kotelezo = 0;
            }
        }
        #endregion
        #region global attribs

        private static string SqlId(string value)
        {
            // Parses the text as a long with invariant culture and writes it back. " 042 " becomes
            // "42", and "-7" stays "-7". Non-numeric text throws FormatException, and out-of-range
            // text throws OverflowException. Null or empty is returned unchanged.
            return string.IsNullOrEmpty(value) ? value : long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        private bool isGoodImageFile(string filename)
        {
            // An empty name passes. Otherwise the name must end in one of five image extensions,
            // compared after upper-casing.
            bool _back = filename.Equals(String.Empty) || filename.ToUpper().EndsWith(".JPG") || filename.ToUpper().EndsWith(".JPEG") || filename.ToUpper().EndsWith(".GIF") || filename.ToUpper().EndsWith(".BMP") || filename.ToUpper().EndsWith(".PNG");
            if (!_back)
            {
                MyMasterPage.setLBLMessage("Ez nem Kép fájl! (JPG,JPEG,GIF,BMP,PNG)");
            }
            return _back;
        }

        /// <summary>
        /// Óvadék
        /// </summary>
        /// <param name="con"></param>
        private void LoadOvadek(SqlConnection con)
        {
            InputTextBefizetett.Text = InputTextHatralek.Text = "";

            // Sums repayments per deposit prescription of the record. Prescribed 50000 with
            // repayments of 20000 and 10000 gives 30000 paid and 20000 remaining. Rows are grouped
            // by amount, and only the first row is read.
            string _query = String.Format(@"SELECT 
                            ISNULL(SUM(VF.OSSZEG),0) AS Visszafizetve
                            ,V.OSSZEG-ISNULL(SUM(VF.OSSZEG),0) AS Hatralek
                FROM BerLakOvadekEloiras V
                LEFT OUTER JOIN BerLakOvadek VF ON VF.OvadekEloirasID=V.ID
                WHERE V.BerbeAdasID={0} GROUP BY V.OSSZEG"
                , SzukitoControlMaster.Grid.SelectedValue.ToString());

            try
            {
                DataTable dt = getValueFromSqlCon<DataTable>(con, _query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["Visszafizetve"].ToString().Length > 0)
                    {
                        InputTextBefizetett.Text = Convert.ToDouble(dt.Rows[0]["Visszafizetve"].ToString()).ToString();
                    }
                    if (dt.Rows[0]["Hatralek"].ToString().Length > 0)
                    {
                        InputTextHatralek.Text = Convert.ToDouble(dt.Rows[0]["Hatralek"].ToString()).ToString();
                    }
                    // After loading, the instalment checkbox is locked when deposit data exists.
                    SetVisibleOvadek();
                }
            }
            catch (Exception ex)
            {
                MyMasterPage.SetExceptionLabel(ex, "Az óvadék adatainak betöltése nem sikerült!");
            }
        }

        /// <summary>
        /// Megfelelő felület bekapcsolása az óvadéknak ha volt bármi adata
        /// </summary>
        private void SetVisibleOvadek()
        {
            // A remaining amount or a payment date locks the instalment choice.
            if (InputTextHatralek.Text.Length > 0 || InputDateOvadekBefizetesKelte.Text.Length > 0)
            {
                GraphicalCheckBoxReszletFizetes.Enabled = false;
            }
            else
            {
                GraphicalCheckBoxReszletFizetes.Enabled = true;
            }
        }

        /// <summary>
        /// Óvadék esetén adatok tárolása
        /// </summary>
        /// <param name="con"></param>
        /// <param name="postID"></param>
        /// <param name="update"></param>
        private void SaveOvadek(SqlConnection con, string postID, bool update)
        {
            string _sqlupdate = "";
            // A filled amount inserts or updates the single deposit prescription of the record. An
            // empty amount deletes it only on update, and a new record with no amount writes
            // nothing.
            if (InputTextSimpleEloirtOvadek.Text.Length > 0)
            {
                _sqlupdate = 
                        @"IF NOT EXISTS (SELECT 1 FROM BerLakOvadekEloiras WHERE BerbeAdasID=@BerbeAdasID)
                        INSERT INTO BerLakOvadekEloiras (BerbeAdasID,Osszeg) VALUES (@BerbeAdasID,@Osszeg)
                        ELSE
                        UPDATE BerLakOvadekEloiras SET Osszeg=@Osszeg WHERE BerbeAdasID=@BerbeAdasID;";
            }
            else if (update)
            {
                _sqlupdate = @"DELETE BerLakOvadekEloiras WHERE BerbeAdasID=@BerbeAdasID";
            }
            if (_sqlupdate.Length > 0)
            {
                SqlParameter[] _parameters = new SqlParameter[]
                {
                    new SqlParameter("@BerbeAdasID", postID),
                    new SqlParameter("@Osszeg", InputTextSimpleEloirtOvadek.Text)
                };
                execSqlcon(con, _sqlupdate, _parameters);
            }
        }

        private void LoadBerlemenyEllenorzesPlus(SqlConnection con)
        {
            // Only runs with a selected grid row, whose key identifies the record's inspections.
            if (SzukitoControlMaster.Grid.SelectedValue != null)
            {
                string _BerbeAdasID = SzukitoControlMaster.Grid.SelectedValue.ToString();
                string _query = String.Format(@"SELECT H.BerlemenyEllenorzesID,H.Hianyossag 
                    FROM BerLakBerlemenyEllenorzes E
                    LEFT OUTER JOIN BerLakHianyossagok H ON E.MainID = H.BerlemenyEllenorzesID
                    WHERE E.BerbeAdasID={0}", _BerbeAdasID);
                DataTable dt = getValueFromSqlCon<DataTable>(con, _query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // A query with no rows leaves the previous stored table in place; onNew clears
                    // both keys.
                    ServerVariables.Store.storeLocalParams<DataTable>(Page, S_BERLAKHIANYOSSAGOK, MyMasterPage.getModulID().ToString(), dt);
                }

                _query = String.Format(@"SELECT H.BerlemenyEllenorzesID,H.EllenorzesDatuma 
                    FROM BerLakBerlemenyEllenorzes E
                    LEFT OUTER JOIN BerLakSikertelenEllenorzes H ON E.MainID = H.BerlemenyEllenorzesID
                    WHERE E.BerbeAdasID={0}", _BerbeAdasID);
                DataTable dt2 = getValueFromSqlCon<DataTable>(con, _query);
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    ServerVariables.Store.storeLocalParams<DataTable>(Page, S_BERLAKSIKERTELENELLENORZES, MyMasterPage.getModulID().ToString(), dt2);
                }
            }
        }

        private void ButtonDeletePalyazat_Click(object sender, ImageClickEventArgs e)
        {
            // Clearing the tender lets the user pick a flat freely again.
            enablePalyazat(true);

        }

        private void ButtonBerLakPalyazat_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                {
                    _sqlKapcsolat.Open();
                }
                loadPalyazat(_sqlKapcsolat);
                loadLakasAdat(_sqlKapcsolat);
            }
        }

        private void loadPalyazat(SqlConnection con)
        {
            LabelButtonBerloJobs.Text = "";
            // Fills the filing number, the flat and the computed amount from the tender. The
            // flat's open jobs recorded before the tender's expiry date are listed as HTML. Jobs
            // whose responsible party is the tenant are shown in red.
            if (InputPairsButtonPalyazatID.TextId.Length > 0)
            {
                string _query = String.Format(@"SELECT 
                      IktatoSzam                            
                      , LakasID  
                      , Osszeg       
                      , LejaratDatum             
                  FROM BerLakPalyazat BL WHERE ID={0}", SqlId(InputPairsButtonPalyazatID.TextId));
                try
                {
                    DataTable dt;
                    dt = getValueFromSqlCon<DataTable>(con, _query);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        InputTextIktatoSzam.Text = dt.Rows[0]["IktatoSzam"].ToString();
                        InputPairsButtonLakasID.TextId = dt.Rows[0]["LakasID"].ToString();
                        InputPairsButtonLakasID.GetPairs.loadData(con, InputPairsButtonLakasID.TextId);
                        InputTextSimpleSzamoltOsszeg.Text = dt.Rows[0]["Osszeg"].ToString();
                        string _date = dt.Rows[0]["LejaratDatum"].ToString().ToDateFormat();
                        if (InputPairsButtonLakasID.TextId.Length > 0)
                        {
                            _query = String.Format(@"SELECT 
                            CASE WHEN Hivatal=1 THEN 'Hivatal' ELSE 'Bérlő' END AS Felelos
                            , RogzitesDatuma
                            , Megnevezes         
                            , Koltseg
                          FROM BerLakJob BL WHERE LakasID={0} AND Elvegezve IS NULL AND RogzitesDatuma<'{1}'", SqlId(InputPairsButtonLakasID.TextId), _date.Replace("'", "''"));
                            dt = getValueFromSqlCon<DataTable>(con, _query);
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                string _munkadesc = "";
                                foreach (DataRow item in dt.Rows)
                                {
                                    // Each job line shows responsible party, description
                                    // (HTML-encoded), record date and formatted cost, or "?" when
                                    // the cost is empty.
                                    _munkadesc += String.Format(@"<br/>{3}{0} - {2}({1}){4}, Költség: {5} Ft", item[0].ToString(), item[1].ToString().ToDateFormat(), Server.HtmlEncode(item[2].ToString()), item[0].ToString().Equals("Bérlő") ? "<font style='color:Red'>" : "", item[0].ToString().Equals("Bérlő") ? "</font>" : "", item["Koltseg"].ToString().Length > 0 ? Extensions.SeparateNumber(item["Koltseg"].ToString(), "# ### ### ### ##0") : "?");
                                }
                                LabelButtonBerloJobs.Text = String.Format(@"<b>Elvégzendő munkák: </b> <div style='margin-left: 10px;'>{0}<div/>", _munkadesc);
                            }
                        }
                    }
                    // The flat picker is locked after any successful tender query, even one that
                    // returned no row.
                    enablePalyazat(false);
                }
                catch (Exception ex)
                {
                    MyMasterPage.setLBLMessage(String.Format("A pályázat adatainak betöltése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""));
                }
            }
        }

        private void UtolsoSzamlazottBerletiDij(SqlConnection con)
        {
            // Takes the amount of the billed fee with the latest due date.
            string _query = string.Format(@"SELECT TOP 1 bd.Osszeg FROM BerLakBerletiDij bd 
                                    WHERE bd.Fizetve LIKE 'S' AND bd.BerbeAdasID = {0} ORDER BY bd.EsedekesDatum DESC", SzukitoControlMaster.Grid.SelectedValue.ToString());
            DataTable dt = getValueFromSqlCon<DataTable>(con, _query);
            if (dt != null && dt.Rows.Count > 0)
            {
                DijOsszeg.Text = dt.Rows[0]["Osszeg"].ToString();
            }
        }

        private void enablePalyazat(bool par)
        {
            // Only the flat picker buttons follow this flag.
            InputPairsButtonLakasID.EnabledButtons = par;
        }

        private void LoadBrowseButtonBerLakLakasok(SqlConnection con)
        {
            if (InputPairsButtonLakasID.TextId.Length > 0)
            {
                try
                {
                    loadLakasAdat(con);
                }
                catch (Exception ex)
                {
                    MyMasterPage.setLBLMessage(String.Format("A bérlakás adatainak betöltése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""));
                }
            }
        }

        private void loadLakasAdat(SqlConnection con)
        {
            // Builds the room text from whole and half rooms: 2 and 1 give "2 + 1 fél". CAST to
            // VARCHAR(1) keeps one character of each count.
            String query = String.Format(@"SELECT 
                      CASE Tipus WHEN 0 THEN 'Társasház' WHEN 1 THEN 'Lakóház' END AS TipusName                                
                      , CAST(Szobaszam AS VARCHAR(1))+
                          CASE WHEN BL.FelSzobaSzam IS NOT NULL AND BL.FelSzobaSzam!=0 THEN ' + '+CAST(FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                      , CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                      , Komfortfokozat                                
                      , AllapotID   
                      , Aktivitas
                      , Kozmuvek
                      , BO.Megnevezes AS Ovezet
                  FROM BerLakLakasok BL 
                  LEFT OUTER JOIN BerlakOvezet BO ON BL.OvezetID=BO.ID
                  WHERE BL.ID={0}", SqlId(InputPairsButtonLakasID.TextId));
            DataTable dt = getValueFromSqlCon<DataTable>(con, query);
            if (dt != null && dt.Rows.Count > 0)
            {
                InputTextSimpleSzobaszam.Text = dt.Rows[0]["Szobaszam"].ToString();
                InputTextSimpleAlapterulet.Text = dt.Rows[0]["Alapterulet"].ToString();
                InputDropDownKomfortfokozat.Value = dt.Rows[0]["Komfortfokozat"].ToString();
                InputDropDownAllapotID.Value = dt.Rows[0]["AllapotID"].ToString();
                InputTextSimpleOvezet.Text = dt.Rows[0]["Ovezet"].ToString();
                // The utility list is stored for SetSzolgaltato. A missing flat stores "", so no
                // stale list remains.
                ServerVariables.Store.storeLocalParams<string>(Page, "Kozmuvek", MyMasterPage.getModulID().ToString(), dt.Rows[0]["Kozmuvek"].ToString());
            }
            else
            {
                ServerVariables.Store.storeLocalParams<string>(Page, "Kozmuvek", MyMasterPage.getModulID().ToString(), "");
            }
        }

        private void BrowseButtonBerLakberlo_Click(object sender, ImageClickEventArgs e)
        {
            if (InputPairsButtonUgyfelID.TextId.Length > 0)
            {
                try
                {
                    using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                        {
                            _sqlKapcsolat.Open();
                        }
                        loadBerloAdat(_sqlKapcsolat, InputPairsButtonUgyfelID.TextId);
                    }
                }
                catch (Exception ex)
                {
                    MyMasterPage.setLBLMessage(String.Format("A bérlő adatainak betöltése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""));
                }
            }
        }

        private void BrowseButtonBerLakberloListaBol_Click(object sender, ImageClickEventArgs e)
        {
            // Takes the ID that the list popup left in the session. An empty result does nothing.
            string _id_browsed = SessionFunctions.popSelectedID(Page, PopupUgyfelListabol.SzukitoSessionName);
            if (!String.IsNullOrEmpty(_id_browsed))
            {
                try
                {
                    using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                        {
                            _sqlKapcsolat.Open();
                        }

                        string _query = String.Format(@"SELECT I.UgyfelID,U.UgyfelNev,U.SzulIdo,U.Hajlektalan,AnyjaNeve,CT.TelepulesNev AS Szulhely
                                  ,ISNULL(TE.IrSzam,'')+' '+ISNULL(TE.TelepulesNev,'')
                                      + CASE WHEN CU.UtcaNev IS NOT NULL OR Uc.Helyrajziszam IS NULL THEN '' ELSE ' '+Uc.Helyrajziszam END
                                      + CASE WHEN CU.UtcaNev IS NULL THEN '' ELSE ' ,'+CU.UtcaNev END
                                      + CASE WHEN UC.Hazszam IS NULL THEN '' ELSE ' '+UC.Hazszam END
                                  AS Cim 
                              FROM BerLakIgenylo I
                              LEFT OUTER JOIN SzeUgyfel U ON I.UgyfelID=U.UgyfelID
                              LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID=U.SzulHely
                              LEFT OUTER JOIN SzeUgyfelCim as UC ON I.UgyfelID = UC.UgyfelID AND UC.Elsodleges = 1
                              LEFT OUTER JOIN CimTelepules as TE ON UC.TelepulesID = TE.TelepulesID 
                              LEFT OUTER JOIN CimUtca as CU ON UC.UtcaID = CU.UtcaID
                              WHERE I.ID={0}", SqlId(_id_browsed));
                        DataTable dt = getValueFromSqlCon<DataTable>(_sqlKapcsolat, _query);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // The list entry is resolved to its client, shown in the list picker.
                            // The popup closes only when a row was found.
                            InputPairsButtonUgyfelID2.TextId = dt.Rows[0]["UgyfelID"].ToString();
                            InputPairsButtonUgyfelID2.Text = dt.Rows[0]["UgyfelNev"].ToString();
                            SetBerloAdat(dt);
                            PopupUgyfelListabol.ClickClose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MyMasterPage.setLBLMessage(String.Format("A bérlő adatainak betöltése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""));
                }
            }
        }

        private void BrowseButtonBerlotars_Click(object sender, ImageClickEventArgs e)
        {
            if (InputPairsButtonCsalUgyfelID.TextId.Length > 0)
            {
                try
                {
                    using (SqlConnection _sqlKapcsolat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!_sqlKapcsolat.State.Equals(ConnectionState.Open))
                        {
                            _sqlKapcsolat.Open();
                        }

                        string _query = String.Format(@"SELECT SzulIdo FROM SzeUgyfel BL WHERE UgyfelID={0}", SqlId(InputPairsButtonCsalUgyfelID.TextId));
                        DataTable dt = getValueFromSqlCon<DataTable>(_sqlKapcsolat, _query);
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            // The co-tenant date is overwritten with the birth date only when it
                            // is empty or hidden.
                            if (InputDateCsalBerlesDatum.Text.Length == 0 || !InputDateCsalBerlesDatum.Visible)
                                InputDateCsalBerlesDatum.Text = dt.Rows[0]["SzulIdo"].ToString().ToDateFormat();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MyMasterPage.setLBLMessage(String.Format("A bérlőtárs adatainak betöltése nem sikerült! {0}", MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""));
                }
            }
        }

        private void loadBerloAdat(SqlConnection con, string ugyfelid)
        {
            string _query = String.Format(@"SELECT SzulIdo,Hajlektalan,AnyjaNeve,CT.TelepulesNev AS Szulhely
                          ,ISNULL(TE.IrSzam,'')+' '+ISNULL(TE.TelepulesNev,'')
                              + CASE WHEN CU.UtcaNev IS NOT NULL OR Uc.Helyrajziszam IS NULL THEN '' ELSE ' '+Uc.Helyrajziszam END
                              + CASE WHEN CU.UtcaNev IS NULL THEN '' ELSE ' ,'+CU.UtcaNev END
                              + CASE WHEN UC.Hazszam IS NULL THEN '' ELSE ' '+UC.Hazszam END
                          AS Cim
                      FROM SzeUgyfel BL 
                      LEFT OUTER JOIN CimTelepules CT ON CT.TelepulesID=BL.SzulHely
                      LEFT OUTER JOIN SzeUgyfelCim as UC ON BL.UgyfelID = UC.UgyfelID AND UC.Elsodleges = 1
                      LEFT OUTER JOIN CimTelepules as TE ON UC.TelepulesID = TE.TelepulesID 
                      LEFT OUTER JOIN CimUtca as CU ON UC.UtcaID = CU.UtcaID
                      WHERE BL.UgyfelID={0}
                      ", SqlId(ugyfelid));
            DataTable dt = getValueFromSqlCon<DataTable>(con, _query);
            if (dt != null && dt.Rows.Count > 0)
            {
                SetBerloAdat(dt);
            }
        }

        private void SetBerloAdat(DataTable dt)
        {
            InputTextSimpleSzulIdo.Text = dt.Rows[0]["SzulIdo"].ToString().ToDateFormat();
            try
            {
                // A null or non-boolean value makes Convert throw, and the box is then left
                // unchecked.
                GraphicalCheckBoxHajlektalan.Checked = Convert.ToBoolean(dt.Rows[0]["Hajlektalan"]);
            }
            catch (Exception) { GraphicalCheckBoxHajlektalan.Checked = false; }
            InputTextSimpleAnyjaNeve.Text = dt.Rows[0]["AnyjaNeve"].ToString();
            InputTextSimpleSzulhely.Text = dt.Rows[0]["Szulhely"].ToString();
            InputTextSimpleCim.Text = dt.Rows[0]["Cim"].ToString();
        }

        /// <summary>
        /// Lists the current co-tenants (end date null or future) and the subtenants of an accepted
        /// request, and shows floor area per person. _count starts at 1 for the tenant. 60 m² with
        /// two co-tenants and one subtenant gives 60/4 = 15.
        /// </summary>
        private void loadBerloTarsAdat(SqlConnection con)
        {
            LabelButtonBerloTarsak.Text = "";
            string _berlotarsak = "";
            int _count = 1;
            string _query = "";
            DataTable dt = null;
            //bérlőtársak
            if (SzukitoControlMaster.Grid.SelectedValue != null)
            {
                _query = String.Format(@"
                SELECT 
	                U.UgyfelNev+' ('+ CONVERT(VARCHAR(12),U.SzulIdo,102)+') ('+R.MEGNEVEZES+')' AS Ugyfel
                FROM BerLakBerloTars E 
                LEFT OUTER JOIN SzeUgyfel U ON E.UgyfelID=U.UgyfelID
                LEFT OUTER JOIN SzeRokoniAg R ON E.RokoniAgID=R.ID
                WHERE E.BerbeAdasID={0} AND ISNULL(E.Vege,'2099.12.31')>GETDATE() ORDER BY Ugyfel ASC
                ", SzukitoControlMaster.Grid.SelectedValue.ToString());
                dt = getValueFromSqlCon<DataTable>(con, _query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        _berlotarsak += "<br/>";
                        _berlotarsak += dr[0].ToString();
                    }
                    _count += dt.Rows.Count;
                }
            }
            //alberlő
            _query = String.Format(@"
                SELECT 
	                U.UgyfelNev+' ('+ CONVERT(VARCHAR(12),U.SzulIdo,102)+') (Albérlő)' AS Ugyfel
                FROM BerLakKerelem BK
                LEFT OUTER JOIN BerLakAlberlo E ON E.KerelemID=BK.ID
                LEFT OUTER JOIN SzeUgyfel U ON E.UgyfelID=U.UgyfelID
                WHERE BK.ID={0} AND EljarasAllapot='E' AND ISNULL(E.Vege,'2099.12.31')>GETDATE() ORDER BY Ugyfel ASC
                ", SqlId(((TextBox)TextBoxDBKerelemAlberletID).Text));
            // Subtenants are read only when a subtenancy request ID is linked.
            if (((TextBox)TextBoxDBKerelemAlberletID).Text.Length > 0)
            {
                dt = getValueFromSqlCon<DataTable>(con, _query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        _berlotarsak += "<br/>";
                        _berlotarsak += dr[0].ToString();
                    }
                    _count += dt.Rows.Count;
                }
            }
            // An empty area is set to "1" in the form, which keeps the division defined.
            if (InputTextSimpleAlapterulet.Text.Length == 0)
                InputTextSimpleAlapterulet.Text = "1";
            if (_berlotarsak.Length > 0)
            {
                // Math.Round uses the default banker's rounding, so 62.5 becomes 62. The label
                // appears only when someone is listed.
                LabelButtonBerloTarsak.Text = String.Format(@"<b>Ott lakók {1}: </b> <div style='margin-left: 10px;'>{0}<div/>", _berlotarsak
                    , String.Format("({0}m<sup>2</sup>/fő)", Math.Round(double.Parse(InputTextSimpleAlapterulet.Text) / _count)));
            }
        }

        private void loadKerelemAdat(SqlConnection con)
        {
            InputTextSimpleEltarto.Text = InputTextSimpleEltartoJovedelem.Text = LabelBerbeAdasKerelem.Text = "";

            string _query = String.Format(@"
                SELECT 
	                U.UgyfelNev+' ('+ CONVERT(VARCHAR(12),U.SzulIdo,102)+')' AS Ugyfel
                    ,EltartoJovedelem
                    ,EljarasAllapot
                FROM BerLakKerelem BK 
                LEFT OUTER JOIN SzeUgyfel U ON BK.EltartoID=U.UgyfelID
                WHERE BK.ID={0} AND BK.EljarasAllapot='E'
            ", SqlId(((TextBox)TextBoxDBKerelemTartID).Text));
            // Only an accepted maintenance request fills the maintainer's name and income.
            if (((TextBox)TextBoxDBKerelemTartID).Text.Length > 0)
            {
                DataTable dt = getValueFromSqlCon<DataTable>(con, _query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["EljarasAllapot"].ToString().Equals("E"))
                    {
                        LabelBerbeAdasKerelem.Text = "Tartási szerződés adatai:";
                        InputTextSimpleEltarto.Text = dt.Rows[0]["Ugyfel"].ToString();
                        InputTextSimpleEltartoJovedelem.Text = dt.Rows[0]["EltartoJovedelem"].ToString();
                    }
                    else if (!dt.Rows[0]["EljarasAllapot"].ToString().Equals("N"))
                    {
                        LabelBerbeAdasKerelem.Text = @"<font style='color:Red'>Elbírálásra váró tartási szerződése van!</font>";
                    }
                }
            }
            // Visibility is refreshed even when nothing was loaded, so stale fields are hidden.
            kerelemVisibleAndValidators();
        }

        private void setValidatorsAndVisible()
        {
            // Order: termination, decision, tender and tabs, then the flat picker is unlocked and
            // the deposit fields are set.
            megszVisibleAndValidators();
            megallVisibleAndValidators();
            palyazatVisibleAndValidators();
            tabVisibleAndValidators();
            enablePalyazat(true);
            GraphicalCheckBoxReszletFizetes_CheckedChanged();
        }

        private void megszVisibleAndValidators()
        {
            // Termination reason, deadline and line break show and are required only when the
            // record is marked ended.
            InputDropDownMegszOkID.Required = InputDateLeadasHatarido.Required = Breakline2.Visible = InputDateLeadasHatarido.Visible = GraphicalCheckBoxMegszunt.Checked;
            InputDropDownMegszOkID.Visible = InputDateMegszHatKelte.Visible = Breakline2.Visible || GraphicalCheckBoxMegszunt.Checked;
            ChangedMegszOkVisible();
            // The next-record link appears only for an ended record that has a continuation.
            BerbeadasAtiranyitNext.Visible = (((TextBox)TextBoxDBFolytatoID).Text.Length > 0) && GraphicalCheckBoxMegszunt.Checked;
        }

        private void ChangedMegszOkVisible()
        {
            // && binds tighter than ||. The continuation control shows when there is no
            // continuation yet, the record has ended, a state is set, the title is one of the
            // listed codes and the reason is "19". It also shows whenever the title is "4".
            LakasBerletFolytatasaControl1.Visible =
                ((TextBox)TextBoxDBFolytatoID).Text.Length == 0 && GraphicalCheckBoxMegszunt.Checked
                && !string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value)
                && new string[] { "1", "2", "4", "5", "7", "8", "10", "11" }.Contains(InputDropDownJogcimID.Value) && InputDropDownMegszOkID.Value.Equals("19")
                || InputDropDownJogcimID.Value.Equals("4");
        }

        private void megallVisibleAndValidators()
        {
            // Rejection fields show only for state "N". Decision, lease dates, termination and
            // deposit panels show for any other non-empty state.
            LabelBerbeAdasElut.Visible = InputDropDownElutasitasOkID.Visible = InputTextElutHatSzam.Visible = InputDateElutHatKelte.Visible = InputDateElutHatJogero.Visible = IsElutasitva && !string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value);
            LabelBerbeAdasMegall.Visible = InputTextMegallHatSzam.Visible = InputDateMegallHatKelte.Visible = InputDateBerlesDatum.Visible = InputDateBerlesVege.Visible = !IsElutasitva && !string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value);
            PanelMegszuntetes.Visible = PanelOvadek.Visible = !IsElutasitva && !string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value);
            InputDropDownElutasitasOkID.Required = InputDropDownElutasitasOkID.Visible;
            // Each field is required exactly when it is visible. The state itself is required once
            // one is chosen.
            InputDateBerlesDatum.Required = InputDateMegallHatKelte.Required = InputTextMegallHatSzam.Required = InputTextMegallHatSzam.Visible;
            InputDropDownEljarasAllapot.Required = !string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value);
            kerelemVisibleAndValidators();
            // The mode selector is offered only outside update mode and only when a request list
            // is open.
            PanelMegallapitasTipusa.Visible = !MyMasterControl.IsUpdateMode && IsIgenylesiLista;
        }

        private void kerelemVisibleAndValidators()
        {
            bool _megall = InputDropDownEljarasAllapot.Value == "N";//elutasítás
            // The maintenance label and fields show only for a non-rejected decided record and
            // only when text was loaded.
            LabelBerbeAdasKerelem.Visible = BreakLineKerelem.Visible = !_megall && !string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value) && LabelBerbeAdasKerelem.Text.Length > 0;
            InputTextSimpleEltarto.Visible = InputTextSimpleEltartoJovedelem.Visible = ImageButtonTartVissza.Visible = LabelBerbeAdasButtonTartVissza.Visible = !_megall && !string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value) && InputTextSimpleEltarto.Text.Length > 0;
            setDivEgyebVisible(LabelBerbeAdasKerelem.Visible && InputTextSimpleEltarto.Visible);
        }
        private void setDivEgyebVisible(bool par = false)
        {
            if (par)
            {
                // The two literals wrap markup: visible opens a new framed table cell, hidden
                // wraps the section in a display:none div.
                LiteralEgyebBegin.Text = "</td></tr><tr><td class='keret'>";
                LiteralEgyebEnd.Text = "";
            }
            else
            {
                LiteralEgyebBegin.Text = "<div style='display:none;'>";
                LiteralEgyebEnd.Text = "</div>";
            }
        }

        private void tabVisibleAndValidators()
        {
            // Rejected or undecided records hide the main detail tabs.
            bool _naplo = InputDropDownEljarasAllapot.Value == "N" || string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value);

            TabPanelAtadas.Visible = TabPanelTempControlCsaladtagok.Visible =
            TabPanelTempControlEllEloiras.Visible = TabPanelTempControlLevonas.Visible =
            TabPanelTempControlDij.Visible = TabPanelAtadas.Enabled =
            TabPanelTempControlCsaladtagok.Enabled = TabPanelTempControlEllEloiras.Enabled =
            TabPanelTempControlLevonas.Enabled = TabPanelTempControlDij.Enabled = !_naplo;

            // Payments and delays exist only for saved records in update mode. The subtenant tab
            // also needs isAlberlet.
            TabPanelBefizetesek.Enabled = TabPanelKesedelem.Enabled = !_naplo && MyMasterControl.IsUpdateMode;
            TabPanelBefizetesek.Visible = TabPanelKesedelem.Visible = !_naplo && MyMasterControl.IsUpdateMode;

            TabPanelAlberlet.Enabled = !_naplo && isAlberlet && MyMasterControl.IsUpdateMode;
            TabPanelAlberlet.Visible = !_naplo && isAlberlet && MyMasterControl.IsUpdateMode;

            //Lakasellenőrzési TAB csak bérleményellenőrzési jogosultsággal
            TabPanelBerlemenyEllenorzes.Visible = !_naplo && MyMasterPage.IsBerlemenyEllenorzes;
            TabPanelBerlemenyEllenorzes.Enabled = !_naplo && MyMasterPage.IsBerlemenyEllenorzes;
            // ha bérlemény ell csak olvasátos nem lehet felülvizfgálatot hozzáadni
            TabPanelTempControlFelulv.Visible = !_naplo && !MyMasterPage.IsBerlemenyEllenorzes;
            TabPanelTempControlFelulv.Enabled = !_naplo && !MyMasterPage.IsBerlemenyEllenorzes;

            //ha folyamatban lévő
            if (string.IsNullOrEmpty(InputDropDownEljarasAllapot.Value))
            {
                // Undecided records still allow co-tenants to be entered.
                TabPanelTempControlCsaladtagok.Visible = true;
                TabPanelTempControlCsaladtagok.Enabled = true;
            }
        }

        private void palyazatVisibleAndValidators()
        {
            // Records that continue an earlier one hide the tender fields and show a link back to
            // the predecessor.
            InputPairsButtonPalyazatID.Visible = InputTextIktatoSzam.Visible = InputTextSimpleSzamoltOsszeg.Visible = InputTextSimpleVallaltKoltseg.Visible = ((TextBox)TextBoxDBElozmenyID).Text.Length == 0;
            BerbeadasAtiranyitBefore.Visible = ((TextBox)TextBoxDBElozmenyID).Text.Length > 0;
        }

        private void ButtonSaveOsszeg_Click(object sender, ImageClickEventArgs e)
        {
            // Takes the new base fee confirmed in the rent calculator.
            InputTextSimpleNewAlapDij.Text = BerletiDijControlID.TextNewAlapDij;
        }

        private bool beforePost(MasterControl.StateName operation)
        {
            // An ended record is saved as "M" unless it is already "L".
            if (GraphicalCheckBoxMegszunt.Checked && InputDropDownEljarasAllapot.Value != "L")
            {
                InputDropDownEljarasAllapot.Value = "M";
            }
            // A new record with state "E" needs the next review date, except for users with
            // inspection permission.
            if (operation.Equals(MasterControl.StateName.NEWMODE) && IsMegallapitva)
            {
                if (InputDateKovFelulVizsg.Text.Length == 0 && !MyMasterPage.IsBerlemenyEllenorzes)
                {
                    MyMasterPage.setLBLMessage("A következő felülvizsgálat dátumának kitöltése kötelező!");
                    return false;
                }
            }
            ((TextBox)TextBoxDBModositasDatuma).Text = StringFunctions.DateAndAgeFunctions.formatDateNow();
            return true;
        }

        private Panel[] getPanels(bool visible = true)
        {
            Panel[] arraypanels = null;
            arraypanels = new Panel[] { PanelAdatok, PanelMegszuntetes, PanelKovFelulv, PanelAtadasLeadas, PanelOvadek, PanelPalyazat };
            // With visible true only shown panels are returned, and save routines use that. With
            // false all six are returned, for binding and clearing.
            var filtered = arraypanels.Where(pan => pan != null && (visible ? pan.Visible : true));
            if (filtered != null && filtered.Count() > 0)
            {
                return filtered.ToArray();
            }
            else
            {
                return null;
            }
        }

        protected void onPrintIratminta(object sender, ImageClickEventArgs e)
        {
            // Printing runs only when the post button is hidden. The record ID is passed only
            // while the edit button shows. Empty client, tender, flat and clerk IDs are passed as
            // 0.
            if (!MyMasterControl.getPostButton().Visible)
            {
                string _SelectedID = null;
                if (MyMasterControl.getEditButton().Visible)
                {
                    _SelectedID = MyMasterControl.getSelectedID();
                }
                IratmintaBrowser.callIratmintaBrowserBerLak(Page
                , int.Parse(string.IsNullOrWhiteSpace(InputPairsButtonUgyfelID.TextId)?"0":InputPairsButtonUgyfelID.TextId)
                , int.Parse(string.IsNullOrWhiteSpace(InputPairsButtonPalyazatID.TextId) ? "0" : InputPairsButtonPalyazatID.TextId)
                , int.Parse(_SelectedID), int.Parse(string.IsNullOrWhiteSpace(InputPairsButtonLakasID.TextId) ? "0" : InputPairsButtonLakasID.TextId)
                , int.Parse(string.IsNullOrWhiteSpace(InputDropDownUgyintezoID.Value) ? "0" : InputDropDownUgyintezoID.Value));
            }
        }

        /// <summary>
        /// Caught in ButtonShowFolytat_Click to show the missing co-tenant message.
        /// </summary>
        public class NincsTarsBerloException : Exception
        {
            public NincsTarsBerloException()
            { }
        }
        #endregion
    }
}
