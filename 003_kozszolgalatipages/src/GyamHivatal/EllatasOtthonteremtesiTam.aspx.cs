/*
 * Runs a Web Forms screen that lists, creates, edits and deletes one kind of support case, stored
 * as an EllFelvetel row with a companion GyHivOtthonTerTam row, plus tabbed sub-tables held as
 * in-memory temp grids: schedules (EllEloiras), payments (PugyPenzugy), deductions, property
 * addresses and locks. Page_Load re-attaches every button and grid handler on each request,
 * registers each sub-table with the master control through TempOperation, and loads dropdown
 * sources only on the first request. Selecting a grid row runs onEdit, which reads one wide joined
 * row and fills the user controls and tab panels from it. The save button runs post() and the edit
 * button runs update(); each one collects field data from the user controls into SqlData builders,
 * composes INSERT, DELETE and UPDATE text, and runs it on one connection. Both then pass the Ptell
 * identifiers on through modifyPtl.
 */
namespace kozszolgalati.pages.GyamHivatal
{
    using static Fuggvenyek;
    using kozszolgalati.Classes;
    using kozszolgalati.pages.GyamHivatal.Common;
    using kozszolgalati.pages.iratminta;
    using kozszolgalati.pages.Szoc;
    using kozszolgalati.pages.UserControls;
    using kozszolgalati.pages.UserControls.SpecialControls;
    using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public partial class EllatasOtthonteremtesiTam : System.Web.UI.Page
    {
        /// <summary>
        /// Master page cast from Master, reassigned on every Page_Load; every handler below uses it
        /// for the current user, module ID, admin flag, status messages and DB type.
        /// </summary>
        private WinIKSZ MyMasterPage;
        /// <summary>
        /// Shared toolbar and grid controller taken from the master page; it owns the new, edit,
        /// post, delete, cancel and back buttons, the selected key and the list of registered temp
        /// tables.
        /// </summary>
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        private Panel[] panels;

        /// <summary>
        /// Each row pairs a display text (column 0) with a stored code (column 1). dataSourceCharge
        /// loads it into InputDropDownDontes, and setVisibleZarolas compares the selected value
        /// with column 1: "F" shows the release date input and "V" shows the transferred amount
        /// input.
        /// </summary>
        public static readonly string[,]
          DontesTipus = { { "Zárolás feloldása", "F" }, { "A költségvetés részére történő utalás", "V" } };

        /// <summary>
        /// Dynamically added buttons and event subscriptions are not kept between requests, so this
        /// method rebuilds all of them on every request, postbacks included. Work that only seeds
        /// data (dropdown items, the module filter default, SetControlMax) is guarded by
        /// !IsPostBack.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            MyMasterPage = (WinIKSZ)Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // Marks the schedule-date and amount labels as required before any handler runs.
            Control_Functions.setKotelezo(LabelEloirasDatum, LabelPenzOsszeg);

            if (!IsPostBack)
            {

                // Fills the decision dropdown from the static DontesTipus array; no database
                // access is needed, so this runs before the connection below is opened.
                dataSourceCharge();

            }

            // A single connection serves the Ptell permission checks and the lookup-table loading,
            // and the using block disposes it before the temp controls are set up.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {

                // A newly constructed SqlConnection starts Closed, so this branch opens it on
                // every request.
                if (!(con.State == ConnectionState.Open))
                {
                    con.Open();
                }

                if (!IsPostBack)
                {
                    // The Ptell section's visibility is decided only on the first request. Users
                    // with Ptell interface permission, and admins, see it.
                    if (PtellData.isPtellInterfacePermission(con, MyMasterPage.getUser(), Page) || MyMasterPage.IsAdmin)
                        MyDataOtthonT.IsPTellVisible = true;
                    else
                        MyDataOtthonT.IsPTellVisible = false;
                }

                // The same permission test runs again on every request because the Ptell info
                // button is added dynamically and has to be recreated before its Click handlers
                // can fire on a postback.
                if (PtellData.isPtellInterfacePermission(con, MyMasterPage.getUser(), Page) || MyMasterPage.IsAdmin)
                {
                    // buttonAddfirst returns the created controls, and element 0 is used as the
                    // ImageButton. Its two Click handlers run in subscription order: first the
                    // interface popup, then the master control's OnplussVis.
                    Control[] buttonsplus = MyMasterControl.buttonAddfirst("BrowsePtellInfo",
                                    "~/images_elemek/KSZH_TRANSFER_28_28.png", "Ptell információk");
                    ((ImageButton)buttonsplus[0]).ToolTip = "Ptell interface aktuális állapotának megjelenítése";
                    ((ImageButton)buttonsplus[0]).Click += PtellInfoBasic.InterfacePopup_Click;
                    ((ImageButton)buttonsplus[0]).Click += MyMasterControl.OnplussVis;
                    MyMasterControl.addPlusControls(buttonsplus, null, true, true);
                }

                if (!IsPostBack)
                {
                    // Loads the transfer-type and deduction-title dropdowns over the open
                    // connection, on the first request only.
                    datasourceCharge(con);
                }
            }

            // These handlers are subscribed before onUpdate and onPost further down. Multicast
            // event handlers run in subscription order, so the payment narrowing condition is set
            // before the save logic runs.
            MyMasterPage.getMasterControl().getEditButton().Click += onPostBefore;
            MyMasterPage.getMasterControl().getPostButton().Click += onPostBefore;

            //Szűrés beállítása
            if (!IsPostBack)
                dsMaster.SelectParameters["modulid"].DefaultValue = MyMasterPage.getModulID().ToString();

            // The extra WHERE fragment depends on the status filter dropdown's current value and
            // is applied only when non-empty. Because it is recomputed on every request, the list
            // follows the latest selection.
            string plusw = plusWhere();
            if (plusw.Length > 0)
                MyMasterPage.getMasterControl().setWhere_plus(plusw);

            // Binds the main grid, the filter control, the tab container and the data panel to the
            // EllFelvetel table, with F.FelvetelID as the key the master control selects on.
            MyMasterPage.InitLeszarmazottDataSzukito(
                GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllFelvetel",
                "F.FelvetelID", dsMaster, IsPostBack, ImageButtonReturn);

            Control_Functions.setPanelAdatokWidth(PanelAdatok);

            //Plussz gombok
            Control[] buttonsTemp = MyMasterControl.buttonAddfirst("BrowseIratminta",
                WinIKSZ.IMG_PRINT_28, "Adatlap nyomtatása");
            ((ImageButton)buttonsTemp[0]).Click += onPrintIratminta;
            // The print button is inserted in front of the back button in the master control's
            // extra button strip.
            MyMasterControl.addPlusControls(buttonsTemp, MyMasterControl.getBackButton());

            #region Temp táblák inicializálása

            // The modal flag is read once and passed to every temp control and TempOperation
            // below, so they all share one display mode.
            bool isModal = MyMasterControl.isModal();
            // MyDataOtthonT is initialised here, ahead of the calls below that read its UgyfelID
            // for the address tab.
            MyDataOtthonT.myInit(MyMasterPage, this);

            // Each temp control receives MyUgyAlapAdatok.Lezarva, so the closed state of the case
            // reaches every sub-table.
            TempControlEloiras.initPage(TempControlokEloiras, MyMasterPage, isModal, null,
                null, MyUgyAlapAdatok.Lezarva);
            // The address temp control is keyed by client, not by case. When UgyfelID is null it
            // gets "-999", so the key box is never null.
            TempControlCim_InOtth.initPage(TempControlokCimOtth, MyMasterPage, isModal, null,
                new BelneDex.TextBoxDB { Text = MyDataOtthonT.UgyfelID ?? "-999" }, MyUgyAlapAdatok.Lezarva);
            TempControlPenzugy.initPage(PugyControlBase.Penzugy, MyMasterPage, isModal, null,
                null, MyUgyAlapAdatok.Lezarva);
            TempControlPugyLevonas.initPage(LevonasControlBase.PugyLevonas, MyMasterPage, isModal, null,
                null, MyUgyAlapAdatok.Lezarva);
            TempControlGyhivOtthonZarol.initPage(TempControlokZarolas, MyMasterPage, isModal, null,
              null, MyUgyAlapAdatok.Lezarva);

            // Each TempOperation tells the master control which tab, temp control and data source
            // belong together, along with the table name, the parent key column and the row key
            // column. For the schedule tab these are EllEloiras, FelvetelID and EloirasID.
            MyMasterControl.putListTempTable(
                new TempOperation(
                    TabPanelTempControlEllEloiras.ID,
                    TempControlEloiras,
                    dsEloiras,
                    "EllEloiras",
                    "FelvetelID",
                    "EloirasID",
                    MyMasterPage,
                    isModal
                )
            );

            // Unlike the other registrations, the property address rows hang off UgyfelID, and the
            // extra argument supplies the client key value (or "-999" when it is missing).
            MyMasterControl.putListTempTable(
                new TempOperation(
                    TabPanelTempControlSzeIngatlanCim.ID,
                    TempControlCim_InOtth,
                    dsArticle,
                    "SzeIngatlanCim",
                    "UgyfelID",
                    "CimID",
                    MyMasterPage,
                    isModal,
                    MyDataOtthonT.UgyfelID ?? "-999"
                )
            );

            MyMasterControl.putListTempTable(
                new TempOperation(
                    TabPanelTempControlPugyPenzugy.ID,
                    TempControlPenzugy,
                    dspenzugy,
                    "PugyPenzugy",
                    "FelvetelID",
                    "PugyID",
                    MyMasterPage,
                    isModal
                )
            );

            MyMasterControl.putListTempTable(
                new TempOperation(
                    TabPanelTempControlPugyLevonas.ID,
                    TempControlPugyLevonas,
                    dsLevonas,
                    "pugylevonas",
                    "FelvetelID",
                    "LevonasID",
                    MyMasterPage,
                    isModal
                )
            );

            MyMasterControl.putListTempTable(
                new TempOperation(
                    TabPanelGyhivOtthonZarol.ID,
                    TempControlGyhivOtthonZarol,
                    dsZarolas,
                    "GyhivOtthonZarol",
                    "FelvetelID",
                    "ID",
                    MyMasterPage,
                    isModal
                )
            );

            #endregion

            if (!IsPostBack)
            {
                //Mezők fokozatos előtűnése
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            // onNew runs in addition to the master control's own new-button handling, because no
            // disable call precedes it.
            MyMasterControl.getNewButton().Click += onNew;

            // Each master default is switched off before the page attaches its own handler, so
            // select, delete, post and edit run this page's logic instead. Post and edit also
            // reset the status filter through ButtonFindDelete_Click after saving.
            MyMasterControl.disableSelectHandler();
            GridViewData.SelectedIndexChanged += onEdit;

            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += onDelete;

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += onPost;
            MyMasterControl.getPostButton().Click += ButtonFindDelete_Click;

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += onUpdate;
            MyMasterControl.getEditButton().Click += ButtonFindDelete_Click;

            MyMasterControl.addEventVisiblePluss(null, null);

            // Changing the "initiated" dropdown switches request-only mode, which enables or
            // disables the deduction and payment tabs.
            MyUgyAlapAdatok.Meginditva.SelectedIndexChanged +=
                Meginditva_SelectedIndexChanged;
            // Cancel, back and the return image button all share one handler, which closes the
            // window when the page was opened directly for editing.
            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            ImageButtonReturn.Click += OnBackCancel;

            #region Éves ügylet

            // AutoPostBack makes each decision change post back, so setVisibleZarolas can show the
            // matching input on the server.
            InputDropDownDontes.GetControl.AutoPostBack = true;
            InputDropDownDontes.GetControl.SelectedIndexChanged +=
                GetControl_SelectedIndexChanged;

            #endregion

            // The status label and dropdown are placed into the filter control; plusWhere reads
            // the dropdown's value on every request.
            Control[] selects =
            {
LabelAllapotFeltetel, DropDownListAllapotFeltetel
            };
            MyMasterControl.addPlusControls(selects, SzukitoControlMaster, false);

            // The registration-sheet button sits before the edit button. It opens the report popup
            // and then runs OnplussVis.
            Control[] printregistrationpage = MyMasterControl.buttonAddfirst("BrowseControlRegistrationBrowse",
                "~/images_elemek/KSZH_TORZSLAP_28x28.png", "Törzslap");
            ((ImageButton)printregistrationpage[0]).Click += PrintRegistrationPage;
            ((ImageButton)printregistrationpage[0]).Click += MyMasterControl.OnplussVis;
            MyMasterControl.addPlusControls(printregistrationpage, MyMasterControl.getEditButton());
            MyMasterControl.addEventVisiblePluss(null, null);

            #region ELLÁTÁS ELŐÍRÁSOK

            // The schedule tab's default save is replaced by EloirasMent, which checks the date
            // order and builds payment rows before tempSave.
            TempControlEloiras.disableSaveHandler();
            TempControlEloiras.ButtonSave.Click += EloirasMent;
            TempControlEloiras.ButtonAdd.Click += EloirasUj;
            TempControlEloiras.GridViewtemp.SelectedIndexChanged +=
                onEditEloirasTEMP;

            // Address rows are saved with a plain tempSave, and new rows get a preselected
            // settlement and caption through OnNewCim.
            TempControlCim_InOtth.disableSaveHandler();
            TempControlCim_InOtth.ButtonSave.Click += onPostCim;
            TempControlCim_InOtth.ButtonAdd.Click += OnNewCim;
            TempControlCim_InOtth.GridViewtemp.SelectedIndexChanged += onEditCim;

            // Both save and delete of deduction rows are replaced, so overlap and target-account
            // checks run before tempSave, and checkDeleteLevonas gates tempDelete.
            TempControlPugyLevonas.disableSaveHandler();
            TempControlPugyLevonas.ButtonSave.Click += LevonasMent;
            TempControlPugyLevonas.disableDeleteHandler();
            TempControlPugyLevonas.ButtonDelete.Click += onDeleteLevonas;
            TempControlPugyLevonas.GridViewtemp.SelectedIndexChanged +=
                onEditLevonasTEMP;
            TempControlPugyLevonas.ButtonAdd.Click += LevonasUj;
            // The deduction helper is initialised after its handlers are wired, with the temp
            // control it manages.
            LevonasControlBase.myInit(TempControlPugyLevonas, MyMasterPage);

            #endregion ELLÁTÁS ELŐÍRÁSOK

            #region ELLÁTÁS PENZÜGYI

            // Adds tooltips to payment status images as rows bind.
            TempControlPenzugy.GridViewtemp.RowDataBound +=
                TempControlPenzugy_RowDataBound;

            // Only the payment save default is disabled. The add, cancel and delete handlers run
            // alongside the temp control's own handling and only refresh field visibility.
            TempControlPenzugy.disableSaveHandler();
            TempControlPenzugy.ButtonSave.Click += onPostPenzugyTEMP;
            TempControlPenzugy.ButtonAdd.Click += onNewPenzugyTEMP;
            TempControlPenzugy.ButtonCancel.Click += onCancelPenzugyTEMP;
            TempControlPenzugy.ButtonDelete.Click += onDeletePenzugyTEMP;
            TempControlPenzugy.GridViewtemp.SelectedIndexChanged +=
                onEditPenzugyTEMP;

            PugyControlBase.ButtonOsszegSzamol.Click += OsszegSzamolClick;
            // The payment helper receives the IDs of the payment and deduction tabs, so it can
            // refer to them.
            PugyControlBase.myInit(TempControlPenzugy, MyMasterPage, TabPanelTempControlPugyPenzugy.ID, TabPanelTempControlPugyLevonas.ID);

            #endregion ELLÁTÁS PENZÜGYI

            #region Zárolt otthonteremtési támogatás

            // Adding or selecting a lock row re-evaluates which decision-specific inputs are
            // visible.
            TempControlGyhivOtthonZarol.GridViewtemp
              .SelectedIndexChanged += GridViewZaroltemp_SelectedIndexChanged;
            TempControlGyhivOtthonZarol.ButtonAdd.Click += ButtonZarolAdd_Click;

            #endregion

            MyUgyAlapAdatok.myInit(MyMasterPage, this, PanelAdatok);
            // The base control's own copy handler runs first, and then DateCopyButton_Click fills
            // empty dates on MyDataOtthonT from the copied NyilvDatum.
            MyUgyAlapAdatok.DateCopyButton.Click += MyUgyAlapAdatok.masolk_Click;
            MyUgyAlapAdatok.DateCopyButton.Click += DateCopyButton_Click;

            SzukitoControlMaster.ButtonFindDelete.Click += ButtonFindDelete_Click;
            // The repayment button reloads the repayment control for the current case.
            MyDataOtthonT.ImageButtonPayBack.Click += ImageButtonPayBack_Click;

            #region Panel listája, mtó fokozat számára

            // Collects the data panels of the base, detail, schedule, address, payment and
            // deduction sections into the panels field.
            panels = new[]
            {
MyUgyAlapAdatok.PanelAdat, MyDataOtthonT.PanelAdat,
MyDataOtthonT.getPanelEgyszeriFolyamatos,
MyDataOtthonT.PanelIngatlanV,MyDataOtthonT.PanelMegszunesV,
TempControlokEloiras, TempControlokCimOtth,
PugyControlBase.Penzugy, LevonasControlBase.PugyLevonas
            }
            #endregion
            ;

            #region Popup-ok inicializálása

            // Settlement lookup popup: its button and pair control come from
            // InputPairsButtonTelepulesNev, it reads CimTelepules keyed by TelepulesID, and it
            // sits inside the address temp panel.
            PopupCimHely.myInit(
                InputPairsButtonTelepulesNev.GetButton,
                "CimTelepules",
                InputPairsButtonTelepulesNev.GetPairs,
                "TelepulesID",
                TempControlokCimOtth,
                MyMasterControl.getPanelBTN(),
                MyMasterControl.getPanelBTN()
            );

            // Street lookup popup, built the same way over CimUtca keyed by UtcaID, also inside
            // the address temp panel.
            PopupUtca.myInit(
                InputPairsButtonUtcaNev.GetButton,
                "CimUtca",
                InputPairsButtonUtcaNev.GetPairs,
                "UtcaID",
                TempControlokCimOtth,
                MyMasterControl.getPanelBTN()
            );

            #endregion
        }

        #region Zárolás

        /// <summary>
        /// Adding a lock row, selecting one and changing the decision all route to
        /// setVisibleZarolas, so the inputs always match the current decision value.
        /// </summary>
        private void ButtonZarolAdd_Click(object sender, ImageClickEventArgs e)
        {
            setVisibleZarolas();
        }

        private void GridViewZaroltemp_SelectedIndexChanged(object sender, EventArgs e)
        {
            setVisibleZarolas();
        }

        #endregion Zárolás

        #region Éves ügylet

        private void GetControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            setVisibleZarolas();
        }

        /// <summary>
        /// Éves ügylet része
        /// </summary>
        private void setVisibleZarolas()
        {
            // Both inputs are hidden first, so a previous decision's input does not stay visible.
            // A null value leaves both hidden; "F" shows only the release date, and "V" shows only
            // the transferred amount.
            InputDateZarolasFeloldasa.Visible = InputTextSimpleVisszautaltosszeg.Visible
              = false;
            if (InputDropDownDontes.Value == null) { }
            else if (InputDropDownDontes.Value.Equals(DontesTipus[0, 1]))
                InputDateZarolasFeloldasa.Visible = true;
            else if (InputDropDownDontes.Value.Equals(DontesTipus[1, 1]))
                InputTextSimpleVisszautaltosszeg.Visible = true;
        }

        #endregion

        /// <summary>
        /// Régi ügyirat kezelés
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // Runs after all control events of the request, so the labels match the registration
            // date as it stands after any postback change. An empty date leaves the labels as they
            // are. A date earlier than the cutoff year in the check gives the "Jogerős"/"Jogerőre
            // emelkedett" wording; otherwise the "Végleges"/"Véglegesítés" wording is used.
            if (InputDateIngDatum.GetTextBoxDB.Text != string.Empty)
            {
                if (InputDateIngDatum.Date.Year < 2018)
                    InputDateIngJogeros.LabelDate = "Jogerős:";
                else
                    InputDateIngJogeros.LabelDate = "Végleges:";

                if (InputDateIngDatum.Date.Year < 2018)
                    InputDateJogero.LabelDate = "Jogerőre emelkedett:";
                else
                    InputDateJogero.LabelDate = "Véglegesítés:";
            }
        }

        //KERESÉS plussz gomb listájából Törlés
        private void ButtonFindDelete_Click(object sender, ImageClickEventArgs e)
        {
            // Resets the status filter to its first entry. The filter's clear button, post and
            // edit all trigger this.
            DropDownListAllapotFeltetel.SelectedIndex = 0;
        }

        #region Iratminta nyomtatása

        /// <summary>
        /// Ha van Irattár modul, akkor Iratminta változócsere és fájlgenerálás kell.
        /// Ha nincs, akkor meghibásodás hamarabb úgy sem fog történni!!!
        /// </summary>
        protected void onPrintIratminta(object sender, System.EventArgs e)
        {
            // Column template for the document query: {0} is the source column and {1} the alias.
            // NULL or a year before 1940 gives an empty string, and any other value becomes text
            // in SQL Server style 102 (yyyy.mm.dd).
            const string datumOszlop =
                ",CASE WHEN {0} IS NULL OR YEAR({0})<1940 THEN '' ELSE CONVERT(VARCHAR(10),{0},102) END AS {1}";

            // Builds a one-row query whose column aliases act as the template variable names.
            // INGATLAN_CIM is always an empty string, and the case key is formatted straight into
            // the WHERE clause. For example, FP.NyilvDatum becomes NYILVANTARTASBAVETELDATUM
            // through the date template.
            string pars = string.Format(
                "SELECT TOP 1 UgyfelID AS UGYFEL_ID,UtogondozoID AS GONDOZO_ID,'' AS INGATLAN_CIM," +
                "ISNULL(F.FelvUgyiratszam,'') AS FELVETELUGYIRATSZAM,ISNULL(FP.ElszamolasEredmenye,'') AS ELSZAMOLASEREDMENYE," +
                " ISNULL(FP.PenzOsszeg,0) AS TAMOGATASOSSZEG,ISNULL(CEL.MEGNEVEZES,'') AS FELHASZNALASICEL," +
                "ISNULL(JSZ.Nev,'') AS GYAMHIVATALNEVE"
                + string.Format(datumOszlop, "FP.ElszamolasIdeje", "ELSZAMOLASIDEJE")
                + string.Format(datumOszlop, "F.FelvetelDatuma", "HATAROZATFELVETELDATUMA")
                + string.Format(datumOszlop, "FP.HatJogeros", "HATAROZATJOGEROS")
                + string.Format(datumOszlop, "FP.NyilvDatum", "NYILVANTARTASBAVETELDATUM")
                + " FROM EllFelvetel F LEFT OUTER JOIN GyHivOtthonTerTam FP ON F.FelvetelID=FP.FelvetelID" +
                " LEFT OUTER JOIN GyHivFelhasznalasiCel CEL ON FP.FelhasznalasiCelID=CEL.ID" +
                " LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID=FP.JogiSzemelyID WHERE F.FelvetelID={0}",
                MyUgyAlapAdatok.FelvetelID
            );

            try
            {
                //MODUL ID == 1 Irattár modulban kell, hogy létezzen!!!
                string iratmintaid = IratmintaValtozoCsere.getIratmintaID(Page, 1);
                // A missing template ID becomes -1 and the method returns without output. A
                // non-numeric ID makes int.Parse throw, which the catch below handles.
                int id = (iratmintaid != null) ? int.Parse(iratmintaid) : -1;
                if (id < 0)
                    return;

                // Replaces the variables in template id with the values from the pars query for
                // the current module and opens the resulting file.
                IratmintaValtozoCsere.IratmintaValtozoCsereAndOpenFileStatic(
                    Page, id, pars, MyMasterPage.getModulID()
                );
            }
            catch (System.Exception ex)
            {
                // Errors are rethrown only for admins; other users get no output and no message.
                if (MyMasterPage.IsAdmin)
                    throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Copies the base NyilvDatum into each of the three detail dates only when that date is
        /// still empty. With NyilvDatum filled and only Jogeros already set, FelvetelDatuma and
        /// FolyositasDatum receive the copy and Jogeros is kept.
        /// </summary>
        private void DateCopyButton_Click(object sender, EventArgs e)
        {
            if (MyUgyAlapAdatok.NyilvDatum.Length > 0)
            {
                if (MyDataOtthonT.FelvetelDatuma.Length == 0)
                    MyDataOtthonT.FelvetelDatuma = MyUgyAlapAdatok.NyilvDatum;
                if (MyDataOtthonT.FolyositasDatum.Length == 0)
                    MyDataOtthonT.FolyositasDatum = MyUgyAlapAdatok.NyilvDatum;
                if (MyDataOtthonT.Jogeros.Length == 0)
                    MyDataOtthonT.Jogeros = MyUgyAlapAdatok.NyilvDatum;
            }
        }

        /// <summary>
        /// Sets the payment temp control's narrowing condition; it is wired to run before onPost
        /// and onUpdate.
        /// </summary>
        protected void onPostBefore(object sender, EventArgs e)
        { PugyControl.setNarrowCondition(TempControlPenzugy); }

        #region POST, UPDATE

        /// <summary>
        /// The post and edit buttons call these thin wrappers; the work is in post() and update().
        /// </summary>
        protected void onPost(object sender, EventArgs e) { post(); }

        protected void onUpdate(object sender, EventArgs e) { update(); }

        #endregion

        /// <summary>
        /// Request-only mode is on unless the selected value is "H" or "K". With "H" the deduction
        /// tab is enabled, and the payment tab is enabled only if the schedule tab is also enabled.
        /// Any other value disables both.
        /// </summary>
        private void Meginditva_SelectedIndexChanged(object sender, EventArgs e)
        {
            MyDataOtthonT.CsakKerelem = !new[] { "H", "K" }
                .Contains(((BelneDex.DropDownListDB)sender).SelectedValue);

            TabPanelTempControlPugyLevonas.Enabled = !MyDataOtthonT.CsakKerelem;
            TabPanelTempControlPugyPenzugy.Enabled = !MyDataOtthonT.CsakKerelem
              && TabPanelTempControlEllEloiras.Enabled;
        }

        /// <summary>
        /// Clears the base and detail controls for a new record. If the detail reset fails, the
        /// master control goes back; when no case worker ID is set, the message explains that the
        /// logged-in user must be assigned to one.
        /// </summary>
        protected void onNew(object sender, EventArgs e)
        {
            MyUgyAlapAdatok.resetControls();
            MyDataOtthonT.CsakKerelem = false;

            if (!MyDataOtthonT.resetControls())
            {
                //nincs occurrenceId-ja a bejelentkezett felhasználónak
                MyMasterControl.Back();

                if (MyUgyAlapAdatok.UgyintezoID.Length == 0)
                    MyMasterPage.setLBLMessage(
                        "Az adatok felviteléhez, hozzá kell rendelni a bejelentkezett felhasználót egy ügyintézőhöz!"
                    );
            }

            // A new record has no key yet, so setVisible(true, ...) disables the schedule,
            // payment, address, lock and repayment tabs until it is saved and reopened.
            setVisible(true, false, false);
            PugyControlBase.setVisibleTempPenzugy();
            MyDataOtthonT.UserControlPtellData.resetAfter(true);
            EnablePanels();
            MyDataOtthonT.setEgyszeriVisible();
            MyDataOtthonT.getDropDownListEgyszeri.Enabled = true;
        }

        /// <summary>
        /// The master control deletes the selected record first. Then the linked request row and
        /// the client's property addresses are removed on the same connection, each only when its
        /// key is known.
        /// </summary>
        private void onDelete(object sender, ImageClickEventArgs e)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    con.Open();

                    MyMasterControl.Delete(con);

                    if (MyUgyAlapAdatok.KerelemID.Length > 0)
                    {
                        string delKerSql = "DELETE GyHivKerelemMain WHERE ID=@ID";
                        DBFuncs.execSqlcon(
                            con, delKerSql,
                            new[] { new SqlParameter("@ID", (object)MyUgyAlapAdatok.KerelemID) },
                            CommandType.Text, MyMasterPage.TextAdmin
                        );
                    }

                    if (MyDataOtthonT.UgyfelID.Length > 0)
                    {
                        string delKerSql = "DELETE SzeIngatlanCim WHERE UgyfelID=@UgyfelID";
                        DBFuncs.execSqlcon(
                            con, delKerSql,
                            new[] { new SqlParameter("@UgyfelID", (object)MyDataOtthonT.UgyfelID) },
                            CommandType.Text, MyMasterPage.TextAdmin
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch shows the paid-item message only when the exception text does not
                // contain Exceptions.trigger_key; otherwise nothing is shown.
                if (!ex.Message.Contains(Exceptions.trigger_key))
                    MyMasterPage.setLBLMessage(
                        "Olyan támogatást, melyre kifizetett tétel van nem lehet törölni!"
                    );
            }
        }

        /// <summary>
        /// Reloads the repayment control for the currently loaded case over a fresh connection.
        /// </summary>
        private void ImageButtonPayBack_Click(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                ViszFizControlBase.myInit(con, MyUgyAlapAdatok.FelvetelID);
            }
        }

        /// <summary>
        /// Order matters here: the Ptell control is told about the new selection first, then the
        /// master control loads PanelAdatok, then the wide query below fills the page's own
        /// controls and tabs.
        /// </summary>
        protected void onEdit(object sender, EventArgs e)
        {
            MyDataOtthonT.UserControlPtellData.SelectedIndexChangedBefore(
                GridViewData.SelectedValue.ToString(), true
            );

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok });
            }

            // Editing and deleting become available once a row is selected.
            MyMasterControl.setVisibleEdit(true);
            MyMasterControl.setVisibleDelete(true);

            // {0} is the module ID, {1} the master control's primary key field and {2} the DB
            // type. The jogcim subquery keeps every row when the DB type is 0 and otherwise only
            // rows of that type. Computed columns turn payment codes F/N/R into text (default
            // "Nincs fizetve"), and sikertelen is '1' or '0'. Only row 0 of the result is used.
            string select = string.Format(
                " SELECT TOP 20 F.Felvetelid,F.UgyfelID,F.FolyositasDatum,F.FelvUgyiratszam,F.UtalasTipusID," +
                "F.PFelvUgyfelID,F.PFelvJogiSzemelyID,F.JogcimID,F.MegszunesDatuma,F.Megsz_HatKelte,F.MegszUgyiratszam," +
                "F.Megsz_indok,F.Megjegyzes,F.FelvetelDatuma,F.GyHivKerelemID AS KerelemID," +
                "FP.HatTipus,FP.Egyszerif,FP.HatTartalma,FP.Meginditva,FP.EljarasAllapot,FP.NyilvDatum,FP.Ugyiratszam," +
                "FP.LezarasDatum,FP.UtogondozoID,FP.AlapOsszeg,Megszunt,FP.NevelesbeVetMegsz," +
                "ISNULl(FP.MegszNagykoruvaVal,0) AS MegszNagykoruvaVal,FP.NevelesbeVetIdoTart,FP.ElszamolasIdeje," +
                "FP.ElszamolasEredmenye,FP.Elaszamolt,FP.JogiSzemelyID,FP.FelhasznalasiCelID,F.HatJogero," +
                "ISNULL(FP.PenzOsszeg,0) AS PenzOsszeg,J.Folyositas," +
                "dbo.isVisszafizetve((SELECT TOP 1 PugyID FROM PugyPenzugy WHERE Felvetelid=F.Felvetelid )) AS Visszfiz," +
                "K.IktatasDatum AS KIktatasDatum,K.ElutasitasDatum AS KElutasitasDatum,K.IktatoSzam AS KIktatoSzam," +
                "K.ElutIktatoSzam AS KElutIktatoSzam," +
                "U.UgyfelNev,dbo.VesszovelOsszerak(S.TelepulesNev, CONVERT(VARCHAR(10), U.SzulIdo, 102)) AS SzulHelyIdo," +
                " isnull(U.LeanyKoriVezNev+' '+U.LeanykoriUtoNev, '') SzulNev, ISNULL(U.AnyjaNeve,'') AS AnyjaNeve," +
                "ISNULL( CT1.IrSzam+' '+CT1.TelepulesNev+' '+CU1.UtcaNev+' '+UC1.Hazszam , '') AS AllandoCim," +
                "ISNULL( CT2.IrSzam+' '+CT2.TelepulesNev+' '+CU2.UtcaNev+' '+UC2.Hazszam , '') AS THely," +
                "UF.UgyfelNev AS FelvUgyfelNev,UF.SzulIdo AS FelvSzulIdo,JF.Nev AS FElvJogNev,UTO.UgyfelNev AS UtoGondozo," +
                "ISNULL( CT3.IrSzam+' '+CT3.TelepulesNev,'') AS Szekhely,F.UgyintezoID,DO.DolgozoNev," +
                "ISNULL((SELECT TOP 1 CASE fizetve WHEN 'F' THEN 'Fizetve' WHEN 'N' THEN 'Nincs fizetve'" +
                " WHEN 'R' THEN 'Részben fizetve' END FROM PugyPenzugy WHERE Felvetelid=F.Felvetelid ),'Nincs fizetve') AS teljesites," +
                "dbo.getTranzakcioKodok(( SELECT TOP 1 PugyID FROM PugyPenzugy WHERE Felvetelid=F.Felvetelid )) AS tranz," +
                "(CASE WHEN dbo.isFailedDelivery(F.FelvetelID,F.FolyositasDatum)=1 THEN '1' ELSE '0' END) AS sikertelen " +
                " FROM  ellfelvetel F " +
                "LEFT OUTER JOIN (SELECT JogcimID AS JogID,JogcimTeljesNev,Folyositas,DBTipus FROM EllJogcim" +
                " where {2} = 0 OR DBTipus = {2}) J ON F.jogcimid=J.JogID " +
                "LEFT OUTER JOIN SzeUgyfel U ON F.UgyfelID=U.UgyfelID  " +
                "LEFT OUTER JOIN CimTelepules S ON S.TelepulesID = U.SzulHely " +
                "LEFT OUTER JOIN GyHivKerelemMain K ON F.GyHivKerelemID=K.ID  " +
                "LEFT OUTER JOIN GyHivOtthonTerTam FP ON F.FelvetelID=FP.FelvetelID  " +
                "LEFT OUTER JOIN SzeUgyfel UTO ON FP.UtogondozoID=UTO.UgyfelID  " +
                "LEFT OUTER JOIN SzeUgyfelCim UC1 ON UC1.UgyfelID = U.UgyfelID AND UC1.CimTipusID = 1 " +
                "LEFT OUTER JOIN CimTelepules CT1 ON CT1.TelepulesID = UC1.TelepulesID " +
                "LEFT OUTER JOIN CimUtca CU1 ON CU1.UtcaID = UC1.UtcaID " +
                "LEFT OUTER JOIN SzeUgyfelCim UC2 ON UC2.UgyfelID = U.UgyfelID AND UC2.CimTipusID = 2 " +
                "LEFT OUTER JOIN CimTelepules CT2 ON CT2.TelepulesID = UC2.TelepulesID " +
                "LEFT OUTER JOIN CimUtca CU2 ON CU2.UtcaID = UC2.UtcaID " +
                "LEFT OUTER JOIN SzeUgyfelCim UC3 ON UC3.UgyfelID = UTO.UgyfelID AND UC3.CimTipusID IN" +
                " (SELECT ID FROM CimTipus WHERE Megnevezes LIKE 'Székhely/elérhetőségi hely') " +
                "LEFT OUTER JOIN CimTelepules CT3 ON CT3.TelepulesID = UC3.TelepulesID " +
                "LEFT OUTER JOIN SzeUgyfel UF ON F.PFelvUgyfelID=UF.UgyfelID  " +
                "LEFT OUTER JOIN JogiSzemely JF ON F.PFelvJogiSzemelyID=JF.JogiSzemelyID " +
                "LEFT OUTER JOIN DOLGOZO DO ON DO.DolgozoID=F.UgyintezoID " +
                "WHERE F.modulid={0} AND {1}=@SelectedValue",
                MyMasterPage.getModulID(),
                MyMasterControl.getPK_field(),
                MyMasterPage.getDBTipus().ToString()
            );

            try
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    //MEZŐK INICIALIZÁLÁSA
                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(
                        con, select,
                        new[] { new SqlParameter("@SelectedValue", (object)MyMasterControl.SelectedValue ?? DBNull.Value) },
                        null, null, MyMasterPage.TextAdmin
                    );

                    // When no row matches, the method returns early and skips the panel and Ptell
                    // setup below.
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        return;
                    }

                    MyUgyAlapAdatok.loadControls(dt);

                    // A false result from the detail load cancels the edit. When no case worker ID
                    // is set, the user is told to get assigned to one.
                    if (!MyDataOtthonT.loadControls(dt))
                    {
                        //nincs occurrenceId-ja a bejelentkezett felhasználónak
                        MyMasterControl.Cancel();

                        if (MyUgyAlapAdatok.UgyintezoID.Length == 0)
                            MyMasterPage.setLBLMessage(
                                "Az adatok módosításához, hozzá kell rendelni a bejelentkezett felhasználót egy ügyintézőhöz!"
                            );
                    }

                    #region PANELEK KEZELÉSE

                    // Request-only mode and one-off payment ("E" in Folyositas) together decide
                    // which tabs setVisible enables.
                    MyDataOtthonT.CsakKerelem = MyUgyAlapAdatok.CsakKerelem;
                    setVisible(false, MyDataOtthonT.CsakKerelem, dt.Rows[0]["Folyositas"]
                        .ToString().Equals("E")
                    );

                    // Schedule and payment grids are loaded only for a full, recurring case;
                    // request-only or one-off cases leave those two grids unloaded.
                    if (MyDataOtthonT.CsakKerelem ||
                        dt.Rows[0]["Folyositas"].ToString().Equals("E"))
                    {
                        //csak kérelem vagy egyszeri támogatás: nincs előírás és pénzügy
                    }
                    else
                    {
                        WinIKSZ_Szoc.UserControls.TempControl
                          .TempControlGridInitManual(
                              con, MyMasterPage, TabPanelTempControlEllEloiras, null
                          );
                        WinIKSZ_Szoc.UserControls.TempControl
                          .TempControlGridInitManual(
                              con, MyMasterPage, TabPanelTempControlPugyPenzugy, null
                          );
                    }

                    // Address, deduction and lock grids are loaded even when their tab is
                    // disabled. The address grid is keyed by the client's UgyfelID rather than the
                    // case.
                    TabPanelTempControlSzeIngatlanCim.Enabled =
                      !MyDataOtthonT.CsakKerelem;
                    WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(
                        con, MyMasterPage,
                        TabPanelTempControlSzeIngatlanCim, MyDataOtthonT.UgyfelID
                    );

                    TabPanelTempControlPugyLevonas.Enabled =
                      !MyDataOtthonT.CsakKerelem;
                    WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(
                        con, MyMasterPage,
                        TabPanelTempControlPugyLevonas, null
                    );

                    TabPanelGyhivOtthonZarol.Enabled = !MyDataOtthonT.CsakKerelem &&
                      !dt.Rows[0]["Folyositas"].ToString().Equals("E");
                    WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(
                        con, MyMasterPage, TabPanelGyhivOtthonZarol, null
                    );

                    // Repayment data and the three Ptell identifier boxes are filled for the
                    // loaded FelvetelID.
                    ViszFizControlBase.myInit(con, MyUgyAlapAdatok.FelvetelID);

                    #endregion PANELEK KEZELÉSE

                    #region PTELL

                    GyHivPTell.loadPTELLStatic(
                        con,
                        MyUgyAlapAdatok.FelvetelID, true,
                        MyDataOtthonT.InputTextMegallapitAzon,
                        MyDataOtthonT.InputTextEllatasAzon,
                        MyDataOtthonT.InputTextMegszAzon
                    );

                    #endregion PTELL

                    MyDataOtthonT.LoadUtogondozoiEllatas(con);
                }
            }
            catch (InvalidKerelemException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // After loading, payment fields are refreshed, the Ptell control leaves new-record
            // mode, and the one-off dropdown is locked so the payment type can't change on an
            // existing case.
            PugyControlBase.setVisibleTempPenzugy();
            DisablePanels();
            MyDataOtthonT.UserControlPtellData.resetAfter(false);
            MyDataOtthonT.getDropDownListEgyszeri.Enabled = false;
            MyDataOtthonT.setEgyszeriVisible();
        }

        private void post()
        {
            string sql = "";
            string sqlker = "";
            string gyHivOtthonTerTamExtraSql = "";
            string kerelemID = "";

            // Returns the request parameters and puts the request INSERT text in sqlker; empty
            // text means there is no request row to save.
            var tamkerpar = MyUgyAlapAdatok.saveKerelemSQL(out sqlker);
            SqlParameter[] par = null;
            SqlParameter[] otthonTerTamPar = null;

            //Csak kérelemnél az FelvUgyiratszam üres lesz, a NyilvDatum helyett is, iktatásdátum lesz
            if (MyUgyAlapAdatok.CsakKerelem)
            {
                MyDataOtthonT.FelvUgyiratszam = "";
                MyDataOtthonT.FelvetelDatuma = MyUgyAlapAdatok.IktatasDatum;
            }

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                // For one-off payments, a first instalment entered without a regular instalment is
                // moved into the regular field. For example, first "50000" and instalment ""
                // become first "" and instalment "50000". When both are empty, saving stops with a
                // message.
                if (MyDataOtthonT.CsakEgyszeri)
                {
                    if (MyDataOtthonT.ElsoOsszeg.Length > 0 &&
                        MyDataOtthonT.TextReszlet.Length == 0)
                    {
                        MyDataOtthonT.TextReszlet = MyDataOtthonT.ElsoOsszeg;
                        MyDataOtthonT.ElsoOsszeg = "";
                    }

                    if (MyDataOtthonT.ElsoOsszeg.Length == 0
                        && MyDataOtthonT.TextReszlet.Length == 0)
                    {
                        MyMasterPage.setLBLMessage(
                            "A Kezdő részlet és/vagy Részlet előírás kitöltése kötelező"
                        );
                        return;
                    }
                }

                // The jogcim is chosen by form ID and payment kind: "R" when an instalment is set,
                // otherwise "E". The first matching row wins, and no match stops the save with a
                // configuration message.
                string selectJogCim = string.Format(
                    "SELECT JogcimID FROM EllJogcim WHERE EllFormaID=@EllFormaID AND Folyositas LIKE '{0}'",
                    MyDataOtthonT.Reszlet.Length > 0 ? "R" : "E"
                );
                DataTable dtJogc = DBFuncs.getValueFromSqlCon<DataTable>(
                    con, selectJogCim,
                    new[] { new SqlParameter("@EllFormaID", (object)MyDataOtthonT.EllFormaID) },
                    null, null, MyMasterPage.TextAdmin
                );
                if (dtJogc != null && dtJogc.Rows.Count > 0)
                {
                    MyDataOtthonT.JogcimID = dtJogc.Rows[0][0].ToString();
                }
                else
                {
                    MyMasterPage.setLBLMessage(
                        "Az adatbázis nincs megfelelően paraméterezve; Keresse a fejlesztőt!"
                    );
                    return;
                }

                // The detail control validates first; because || short-circuits, BeforePost runs
                // only when that validation passes. Either failure stops the save.
                if (!MyDataOtthonT.beforePost(MyUgyAlapAdatok.NyilvDatum) || !BeforePost(con))
                {
                    return;
                }

                // The detail fields and the base control's extra fields are merged into one insert
                // for EllFelvetel.
                MyUgyAlapAdatok.setControlTable("EllFelvetel");
                TempTables.SqlData temp = MyDataOtthonT.getTamogatas();
                var temp2 = temp.union(MyUgyAlapAdatok.getTamogatasPlusData(
                    "EllFelvetel"
                ));

                sql = temp2.getSQLInsert("EllFelvetel");
                par = temp2.Par.ToArray();

                //kérelem tábla postolása
                if (sqlker.Trim().Length > 0)
                {
                    // The request row is inserted first so that its identity can be linked into
                    // the EllFelvetel insert.
                    kerelemID = DBFuncs.getValueFromSqlCon<decimal>(
                        con, sqlker + ";SELECT @@identity AS RESULT", tamkerpar, "RESULT",
                        false, MyMasterPage.TextAdmin
                    ).ToString();
                }

                //felvételi táblanak kérelemid megadása és postolása
                if (sql.Trim().Length > 0)
                {
                    string id = "", otthonTerTamId = "";

                    #region Ellátás mentése

                    // Splices the request key into the generated insert. For example, "(A,B)
                    // VALUES (@A,@B);" becomes "(A,B,GyHivKerelemID) VALUES (@A,@B,123);". This
                    // needs the generated text to contain ") VALUES" and ");" exactly where the
                    // column and value lists end.
                    if (kerelemID.Length > 0)
                        sql = sql.Replace(") VALUES", ",GyHivKerelemID) VALUES")
                            .Replace(");", "," + kerelemID + ");");

                    // The new FelvetelID is read from the unnamed identity column, which is why
                    // the column name given is COLUMN1.
                    id = DBFuncs.getValueFromSqlCon<decimal>(
                        con, sql + ";SELECT @@identity", par, "COLUMN1", false
                    ).ToString();

                    // The new key is kept in Session under SESSION_POSTEDNEWID for use after the
                    // post.
                    Session[WinIKSZ.SESSION_POSTEDNEWID] = id;

                    #endregion

                    #region Otthonteremtési tám UPDATE / INSERT

                    // A request-only case writes no GyHivOtthonTerTam row. Its file number is set
                    // to a single space and its registration date to the filing date.
                    if (MyUgyAlapAdatok.CsakKerelem)
                    {
                        MyUgyAlapAdatok.Ugyiratszam = " ";
                        MyUgyAlapAdatok.NyilvDatum = MyUgyAlapAdatok.IktatasDatum;
                    }
                    else
                    {
                        MyUgyAlapAdatok.setControlTable("EllFelvetel");
                        TempTables.SqlData temp3 = MyUgyAlapAdatok.getTamogatasPlusData(
                            "GyHivOtthonTerTam"
                        );
                        // Any FelvetelID from the base data is dropped and re-added as a decimal
                        // parameter carrying the new key, so the detail row always points at the
                        // row inserted above.
                        temp3.remove("FelvetelID");

                        var temp4 = temp3.union(MyDataOtthonT.getTamogatasPlusData());
                        temp4.Field.Add("FelvetelID");
                        temp4.FieldText.Add("@FelvetelID");
                        temp4.Par.Add(new SqlParameter()
                        {
                            ParameterName = "@FelvetelID",
                            SqlDbType = SqlDbType.Decimal,
                            Size = -1,
                            Value = id
                        });

                        otthonTerTamPar = temp4.Par.ToArray();

                        // Any earlier detail row for this key is deleted and the new one inserted
                        // in one batch; the identity read afterwards belongs to the insert.
                        gyHivOtthonTerTamExtraSql = string.Format(
                                "DELETE GyHivOtthonTerTam WHERE FelvetelID={0};" +
                                temp4.getSQLInsert("GyHivOtthonTerTam"),
                                id
                            );

                        otthonTerTamId = DBFuncs.getValueFromSqlCon<decimal>(
                            con, gyHivOtthonTerTamExtraSql + ";SELECT @@identity", otthonTerTamPar,
                            "COLUMN1", false
                        ).ToString();

                        // Schedule rows are inserted for the new case, with the flag telling
                        // whether an instalment was given.
                        string eloirastabla = MyDataOtthonT.insertElleloirasSQL(
                            id, MyDataOtthonT.Reszlet.Length > 0
                        );
                        if (eloirastabla.Length > 0)
                            DBFuncs.execSqlcon(con, eloirastabla, null, CommandType.Text,
                                MyMasterPage.TextAdmin);

                        string selectEllatas = string.Format(
                            "SELECT * FROM EllEloiras WHERE FelvetelID={0}",
                            id
                        );
                        // The schedule rows just written are read back and turned into payment
                        // rows. The last argument is true when no instalment was given, which is
                        // the one-off case.
                        DataTable dteloirFirst = DBFuncs.getValueFromSqlCon<DataTable>(
                            con, selectEllatas, null, null, null, MyMasterPage.TextAdmin
                        );
                        PugyControl.InsertRowPugy(
                            con, dteloirFirst, new PugyControl.Pugyadatok(MyDataOtthonT.PFelvUgyfelID
                            , MyDataOtthonT.PFelvJogiSzemelyID, MyDataOtthonT.UtalasTipusID, id,
                            MyDataOtthonT.JogcimID, null, null, MyDataOtthonT.FolyositasDatum,
                            MyDataOtthonT.MegszunesDatuma),
                            MyDataOtthonT.Reszlet.Length == 0);

                        //ingatlancím benttártolás ha van
                        if (MyDataOtthonT.TelepulesNev.Length > 0)
                        {
                            TempTables.SqlData dat = MyDataOtthonT.getIngatlanCim();

                            dat.remove("Elsodleges");
                            dat.Field.Add("Elsodleges");
                            dat.FieldText.Add("@Elsodleges");
                            dat.Par.Add(new SqlParameter()
                            {
                                ParameterName = "@Elsodleges",
                                SqlDbType = SqlDbType.Bit,
                                Size = -1,
                                Value = 1
                            });

                            dat.Field.Add("UgyfelID");
                            dat.FieldText.Add("@UgyfelID");
                            dat.Par.Add(new SqlParameter()
                            {
                                ParameterName = "@UgyfelID",
                                SqlDbType = SqlDbType.Int,
                                Size = -1,
                                Value = MyDataOtthonT.UgyfelID
                            });

                            string otthonIngatlanBePostSql = dat.getSQLInsert(
                                "SzeIngatlanCim"
                            );
                            DBFuncs.execSqlcon(
                                con, otthonIngatlanBePostSql, dat.Par.ToArray(),
                                CommandType.Text, MyMasterPage.TextAdmin
                            );
                        }
                    }

                    // The event log entry is written only after a successful post that produced a
                    // detail key, so request-only saves never log one.
                    if (!MyMasterControl.IsPostError && !string.IsNullOrEmpty(otthonTerTamId))
                    {
                        DBFuncs.execSql(string
                             .Format(
                                 GyHivCommon.SQL_INS_ESEMENY,
                                 otthonTerTamId, "OtthonTerTamID"
                             ), null, CommandType.Text, null, 0);
                    }

                    #endregion Otthonteremtési tám UPDATE / INSERT

                    #region Ellátás pénzügyekhez módosítás

                    // Passes the new key so the Ptell update targets the saved record rather than
                    // the grid selection.
                    modifyPtl(id);

                    #endregion Ellátás pénzügyekhez módosítás
                }

                // Master post data is set while the connection is still open; Post itself runs
                // after the using block.
                MyMasterControl.setPostData(con);
            }
            MyMasterControl.Post();
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                //hogy ne tudjon visszanézni erre az oldalra, és duplán postolni
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        private void update()
        {
            string sqlker;

            SqlParameter[] par = MyUgyAlapAdatok.saveKerelemSQL(out sqlker);

            // The case is unlinked from its request first. If the request SQL produced parameters,
            // the case is relinked with @@identity.
            sqlker = "UPDATE EllFelvetel SET GyHivKerelemID=null WHERE FelvetelID=@FelvetelIDKey;" + sqlker;

            if (par != null && par.Length > 0)
            {
                // @@identity returns the last identity made on the connection, so this UPDATE has
                // to follow directly after the request insert; any insert in between would change
                // the linked value.
                sqlker += "UPDATE EllFelvetel SET GyHivKerelemID=@@identity WHERE FelvetelID=@FelvetelIDKey;";
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                // Here validation runs before the jogcim lookup, the reverse of the order in
                // post().
                if (!MyDataOtthonT.beforePost(MyUgyAlapAdatok.NyilvDatum) ||
                    !BeforePost(con)) { return; }

                string selectJogCim = string.Format(
                    "SELECT JogcimID FROM EllJogcim WHERE EllFormaID=@EllFormaID AND Folyositas LIKE '{0}'",
                    MyDataOtthonT.Reszlet.Length > 0 ? "R" : "E"
                );
                DataTable dtJogc = DBFuncs.getValueFromSqlCon<DataTable>(
                    con, selectJogCim,
                    new[] { new SqlParameter("@EllFormaID", (object)MyDataOtthonT.EllFormaID) },
                    null, null, MyMasterPage.TextAdmin
                );
                if (dtJogc != null && dtJogc.Rows.Count > 0)
                {
                    MyDataOtthonT.JogcimID = dtJogc.Rows[0][0].ToString();
                }
                else
                {
                    MyMasterPage.setLBLMessage(
                        "Az adatbázis nincs megfelelően paraméterezve; Keresse a fejlesztőt!"
                    );
                }

                // Unless the case is request-only or one-off, at least one non-deleted schedule
                // row must exist.
                if (!BeforeUpdate(TempControlEloiras, MyMasterPage,
                    MyDataOtthonT.Egyszeri, MyUgyAlapAdatok.CsakKerelem))
                {
                    return;
                }

                MyUgyAlapAdatok.setControlTable("EllFelvetel");
                TempTables.SqlData temp = MyDataOtthonT.getTamogatas();
                var temp2 = temp.union(MyUgyAlapAdatok.getTamogatasPlusData(
                    "EllFelvetel"
                ));

                // EllFormaID and JogcimID are removed, so an update never changes these columns on
                // EllFelvetel.
                temp2.remove("EllFormaID");
                temp2.remove("JogcimID");

                string sql = sqlker + temp2.getSQLUpdate(
                    "EllFelvetel",
                    "FelvetelID",
                    MyUgyAlapAdatok.FelvetelID
                );
                // Request parameters and field parameters are merged with LINQ Union, so identical
                // parameter objects appear only once.
                par = (par != null) ? par.Union(temp2.Par).ToArray() : temp2.Par.ToArray();

                string OtteTerTam = MyUgyAlapAdatok.FelvetelID;

                //nem csak kérelem, azaz létezik felvétel
                if (!MyUgyAlapAdatok.CsakKerelem)
                {
                    #region GyHivOtthonTerTam INSERT DELETE

                    TempTables.SqlData temp3 = MyUgyAlapAdatok.getTamogatasPlusData(
                        "GyHivOtthonTerTam"
                    );
                    TempTables.SqlData temp4 = temp3.union(MyDataOtthonT.getTamogatasPlusData());

                    par = (par != null) ? par.Union(temp4.Par).ToArray() : temp4.Par.ToArray();
                    // The detail row is replaced by delete-then-insert instead of an UPDATE, keyed
                    // by the same @FelvetelIDKey.
                    sql += "DELETE GyHivOtthonTerTam WHERE FelvetelID=@FelvetelIDKey;" +
                        temp4.getSQLInsert("GyHivOtthonTerTam");

                    #endregion
                }

                // The key parameter is added last; a null FelvetelID is sent as DBNull.
                par = par.Union(new[]
                {
                    new SqlParameter("@FelvetelIDKey", (object)MyUgyAlapAdatok.FelvetelID ?? DBNull.Value)
                }).ToArray();

                string id = OtteTerTam;

                if (sql.Trim().Length > 0)
                {
                    try
                    {
                        // Request, case and detail changes go to the server as one batch.
                        DBFuncs.execSqlcon(con, sql, par, CommandType.Text, MyMasterPage.TextAdmin);

                        // Schedule SQL depends on whether the schedule tab is visible.
                        string elleloirastabla2 = MyDataOtthonT.updateElleloirasSQL(
                            MyUgyAlapAdatok.FelvetelID,
                            TabPanelTempControlEllEloiras.Visible
                        );
                        if (elleloirastabla2.Length > 0)
                            DBFuncs.execSqlcon(con, elleloirastabla2, null, CommandType.Text,
                                MyMasterPage.TextAdmin);

                        // With no key passed, modifyPtl uses the grid's selected value.
                        modifyPtl(null);

                        //Egyszeri támogatás esetén kell, hogy legyen már ellatas elöír.
                        //Ha itt updatelnénk, akkor már update-el postolt havi elöírást
                        if (MyDataOtthonT.getDropDownListEgyszeri.SelectedItem.Text == "E")
                        {
                            try
                            {
                                DBFuncs.execSqlcon(
                                    con,
                                    "UPDATE EllEloiras SET PenzOsszeg = @PenzOsszeg WHERE FelvetelID = @FelvetelID",
                                    new[]
                                    {
                                        new SqlParameter("@PenzOsszeg", (object)decimal.Parse(
                                            MyDataOtthonT.GetTextBoxDBOsszeg.Text.Replace(',', '.'),
                                            CultureInfo.InvariantCulture)),
                                        new SqlParameter("@FelvetelID", (object)id)
                                    },
                                    CommandType.Text, null);
                            }
                            catch (Exception ex)
                            {
                                MyMasterPage.setLBLMessage(MyMasterPage.IsAdmin ?
                                    ex.ToString() : "Nem megfelelő a beírt szám formátuma!"
                                );
                            }
                        }

                        // The edit is finalised only after every statement above has succeeded.
                        MyMasterControl.setEditData(con);
                        MyMasterControl.Edit();
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                // Ptell data is cleared for the case key, which is the FelvetelID, not a field
                // name.
                if (!string.IsNullOrEmpty(id))
                {
                    //Itt a felvételi azonosítót töltjük fel, nem mezőnév, hanem FELVETELID
                    WinIKSZ_Szoc.szoc_pages.Tamogatasok
                      .clearPtl(con, true, id, this.Page);
                }
            }
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                //hogy ne tudjon visszanézni erre az oldalra, és duplán postolni
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        #region Panelok láthatósága

        /// <summary>
        /// New, request-only or one-off disables the schedule and payment tabs. New or request-only
        /// also disables the address, lock and repayment tabs. For example, an existing one-off
        /// case keeps only address, lock and repayment enabled.
        /// </summary>
        private void setVisible(bool isNew, bool CsakKerelem, bool Egyszeri)
        {
            TabPanelTempControlPugyPenzugy.Enabled = TabPanelTempControlEllEloiras
              .Enabled
              = !(isNew | CsakKerelem | Egyszeri);
            TabPanelTempControlSzeIngatlanCim.Enabled = TabPanelGyhivOtthonZarol
              .Enabled
              = !(isNew | CsakKerelem);
            TabPanelVisszafizetes.Enabled = !(isNew | CsakKerelem);

            // One-off cases cannot be terminated through the detail control.
            MyDataOtthonT.Megszuntetheto = !Egyszeri;
        }

        #endregion

        #region ELLÁTÁSI ELŐÍRÁSOK

        /// <summary>
        /// The first schedule row defaults to the yyyy.MM part of the payout start date (its first
        /// seven characters). Later rows default to the current month, and the currency is preset
        /// to the default.
        /// </summary>
        protected void EloirasUj(object sender, EventArgs e)
        {
            DropDownListPenznemID.SelectedValue = DBFuncs.Settings.getDefaultPenznem(null);
            if (TempControlEloiras.GridViewtemp.Rows.Count == 0)
            {
                TextBoxDBEloirasDatum.Text = MyDataOtthonT.FolyositasDatum.Length > 6
                        ? MyDataOtthonT.FolyositasDatum.Substring(0, 7) : MyDataOtthonT.FolyositasDatum;
            }
            else
            {
                TextBoxDBEloirasDatum.Text = DateTime.Now.ToString("yyyy.MM");
            }
        }

        protected void onEditEloirasTEMP(object sender, EventArgs e)
        {
            // Cuts a stored yyyy.MM.dd value to yyyy.MM for editing in month form.
            if (TextBoxDBEloirasDatum.Text.Length > 6)
            {
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
            }
        }

        /// <summary>
        /// Validates the month, completes it to a full date, checks it against the latest other
        /// schedule row, the payout start and the termination date, and only then saves the row and
        /// adds matching payment rows.
        /// </summary>
        protected void EloirasMent(object sender, EventArgs e)
        {
            if (!WinIKSZ_Szoc.szoc_pages.Tamogatasok.checkShortDate(
                TextBoxDBEloirasDatum.Text, MessageControlEloirasDatum, "01"
            ))
            {
                return;
            }

            string elleloirid;
            // An empty ID means a new row; -1 matches no existing EloirasID, so the filter below
            // compares against every row.
            if (TextBoxDBEloirasID.Text.ToString() == "")
            {
                elleloirid = "-1";
            }
            else
            {
                elleloirid = TextBoxDBEloirasID.Text.ToString();
            }

            // A month such as yyyy.MM gets the payout day (characters 7 to 9, such as ".15") when
            // it is the payout start month, otherwise ".01".
            if (TextBoxDBEloirasDatum.Text.Length < 9)
            {
                if (TextBoxDBEloirasDatum.Text.Substring(0, 7) == MyDataOtthonT.FolyositasDatum.Substring(0, 7))
                    TextBoxDBEloirasDatum.Text += MyDataOtthonT.FolyositasDatum.Substring(7, 3);
                else
                    TextBoxDBEloirasDatum.Text += ".01";
            }

            DateTime datum;
            // Other rows sorted newest first give the latest date. With none, a floor date is used
            // so any new date passes.
            DataRow[] rows2 = TempControlEloiras.getDataTable().Select("EloirasID<>" + elleloirid, "EloirasDatum DESC");
            if (rows2.Length != 0)
            {
                datum = DateTime.Parse(rows2[0]["EloirasDatum"].ToString());
            }
            else
            {
                datum = DateTime.Parse("1900.01.01");
            }

            // On every rejection the box is cut back to yyyy.MM, so the next attempt goes through
            // the completion step again.
            if (datum >= DateTime.Parse(TextBoxDBEloirasDatum.Text))
            {
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet kisebb mint a korábi előírás dátuma");
            }
            //előírás dátuma nem lehet kisebb mint a folyósítás kezdete!
            else if (DateTime.Parse(MyDataOtthonT.FolyositasDatum.Substring(0, 8) + "01")
                > DateTime.Parse(TextBoxDBEloirasDatum.Text))
            {
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet kisebb mint a Folyósítás dátuma");
            }
            //előírás dátuma nem lehet nagyobb mint a megszünes datuma
            else if (MyDataOtthonT.MegszunesDatuma != ""
                && DateTime.Parse(MyDataOtthonT.MegszunesDatuma)
                < DateTime.Parse(TextBoxDBEloirasDatum.Text))
            {
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet nagyobb mint a megszünés dátuma");
            }
            else
            {
                // The completed date is saved before tempSave and passed as a DateTime to
                // AddRowPugy, which adds payment rows from that date onward.
                string mentsz = TextBoxDBEloirasDatum.Text;
                TempControlEloiras.tempSave();

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }

                    PugyControlBase
                        .AddRowPugy(con, new PugyControl.Pugyadatok(MyDataOtthonT.PFelvUgyfelID
                            , MyDataOtthonT.PFelvJogiSzemelyID, MyDataOtthonT.UtalasTipusID,
                            TextBoxDBE_FelvetelID.Text, MyDataOtthonT.JogcimID, TempControlPenzugy,
                            TempControlEloiras, MyDataOtthonT.FolyositasDatum,
                            MyDataOtthonT.MegszunesDatuma), MyMasterPage.getUser(),
                            DateTime.Parse(mentsz));
                }
            }
        }

        #endregion

        #region CÍM

        private void onPostCim(object sender, EventArgs e)
        {
            // Address rows need no checks beyond those of the temp control itself.
            TempControlCim_InOtth.tempSave();
        }

        private void OnNewCim(object sender, ImageClickEventArgs e)
        {
            //ingatlan cime= utolsó felvitt cím település
            string select = "SELECT TOP 1 TelepulesID FROM SzeIngatlanCim ORDER BY CimID DESC";

            // Preselects the settlement of the address with the highest CimID in the whole table,
            // regardless of client, and sets the owning client.
            DataTable dt = DBFuncs.getValueFromSql<DataTable>(select, null, null, null
                , MyMasterPage.TextAdmin);
            if (dt != null && dt.Rows.Count > 0)
            {
                InputPairsButtonTelepulesNev.GetPairs.loadData(dt.Rows[0]["TelepulesID"].ToString());
                TextBoxDBUgyfelID.Text = MyDataOtthonT.UgyfelID;
            }

            LabelTempCimCaption.Text =
                "Otthonteremtési támogatással vásárolt ingatlan értékesítése esetén," +
                "<br/>a vételárból vásárolt új ingatlan adatai, elidegenítési tilalom ismételt bejegyzése:";
            // New addresses default to the replacement-property caption and alienation option
            // index 1.
            RBIdegenites.SelectedIndex = 1;
        }

        private void onEditCim(object sender, EventArgs e)
        {
            // A primary address gets the plain caption; others get the replacement-property
            // caption.
            if (GraphicalCheckBoxElsodleges.Checked)
            {
                LabelTempCimCaption.Text = "Az ingatlan adatai:";
            }
            else
            {
                LabelTempCimCaption.Text =
                    "Otthonteremtési támogatással vásárolt ingatlan értékesítése esetén," +
                    "<br/>a vételárból vásárolt új ingatlan adatai, elidegenítési tilalom ismételt bejegyzése:";
            }

            // Option 0 is selected when a year is filled in, otherwise option 1.
            RBIdegenites.SelectedIndex = TextBoxDBEv.Text.Length > 0 ? 0 : 1;
        }

        #endregion

        #region Ellatás pénzügyi

        #region LEVONÁS

        protected void onEditLevonasTEMP(object sender, EventArgs e)
        {
            // Trims the deduction start and end to month form for editing.
            WinIKSZ_Szoc.szoc_pages.Tamogatasok.levagDatum(
                LevonasControlBase.TextLevonasKezdete,
                LevonasControlBase.TextLevonasVege
            );
            // Deductions to an institution reset the transfer type to the first entry.
            if (LevonasControlBase.TextCelJogiSzemelyID.Text.Length > 0)
            {
                LevonasControlBase.DropDownPugyUtalasTipusID.SelectedIndex = 0;
            }
        }

        protected void LevonasUj(object sender, EventArgs e)
        {
            LevonasControlBase.OnNewLevonas(MyDataOtthonT.FolyositasDatum, MyDataOtthonT.UtalasTipusID);
        }

        protected void onDeleteLevonas(object sender, EventArgs e)
        {
            if (LevonasControlBase.checkDeleteLevonas())
            {
                TempControlPugyLevonas.tempDelete();
            }
        }

        /// <summary>
        /// Both dates are completed to a full date: start with ".01", end with ".28", a day every
        /// month has. An open end is treated as a far-future sentinel for the overlap check.
        /// </summary>
        protected void LevonasMent(object sender, EventArgs e)
        {
            if (LevonasControlBase.TextLevonasKezdete.Text.Length < 8)
                LevonasControlBase.TextLevonasKezdete.Text += ".01";

            if (!LevonasControlBase.TextLevonasVege.Text.Equals("") &&
                LevonasControlBase.TextLevonasVege.Text.Length < 8)
                LevonasControlBase.TextLevonasVege.Text += ".28";

            string LevonasKezdete = LevonasControlBase.TextLevonasKezdete.Text;
            string LevonasVege = LevonasControlBase.TextLevonasVege.Text;

            if (LevonasVege == "")
                LevonasVege = "2999.01.21";

            string LevonasJogcimid = LevonasControlBase.DropDownLevonasJogcimID.Value.ToString();
            string levonasid;

            if (LevonasControlBase.TextLevonasID.Text.ToString() == "")
                levonasid = "-1";
            else
                levonasid = LevonasControlBase.TextLevonasID.Text.ToString();

            //Történt-e már ugyanerre az időszakra ilyen jogcímű levonás felvitel
            //ha igen, akkor nem fogadjuk el a mentést
            DataRow[] rows2;
            // An overlap exists when an existing row of the same deduction title starts on or
            // before the new end, ends (or if open, at its default) on or after the new start, and
            // is a different row.
            rows2 = TempControlPugyLevonas.getDataTable()
                .Select("LevonasKezdete<='" + LevonasVege + "' and isnull(LevonasVege,'2099.01.21')>='"
                + LevonasKezdete + "' AND LevonasJogcimID=" + LevonasJogcimid + " AND LevonasID<>"
                + levonasid);
            if (rows2.Length != 0)
            {
                LevonasControlBase.MessageLevonasJogcim
                    .myInitPage(false, "Erre az időszakra már van ilyen típusú levonása");
                WinIKSZ_Szoc.szoc_pages.Tamogatasok.levagDatum(
                    LevonasControlBase.TextLevonasKezdete,
                    LevonasControlBase.TextLevonasVege
                );
                return;
            }

            //Csak akkor mehet tovább, ha fel vannak véve az előírások
            if (!LevonasControlBase.checkLevonas())
            {
                WinIKSZ_Szoc.szoc_pages.Tamogatasok.levagDatum(
                    LevonasControlBase.TextLevonasKezdete,
                    LevonasControlBase.TextLevonasVege
                );
                return;
            }

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                //CelUgyfelID megadasakor ellenorizzuk
                if (LevonasControlBase.TextCelUgyfelID.Text != "")
                {
                    //Utalasi forma ellenorzese, ha ugyfel
                    string select =
                        "SELECT * FROM PugyUtalasTipus WHERE PugyUtalasTipusID=@PugyUtalasTipusID AND UtalasFajta=5";
                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(
                        con, select,
                        new[] { new SqlParameter("@PugyUtalasTipusID", (object)LevonasControlBase.DropDownPugyUtalasTipusID.Value) },
                        null, null, MyMasterPage.TextAdmin
                    );

                    if (LevonasControlBase.TextFogyasztoiSzam.Text != "")
                    {
                        if (dt == null || dt.Rows.Count == 0)
                        {
                            LevonasControlBase.MessageCelSzemely.myInitPage(false, "Ha kitöltötte a bankszámlát, akkor állítsa be hozzá az utalás típust");
                            WinIKSZ_Szoc.szoc_pages.Tamogatasok.levagDatum(
                                LevonasControlBase.TextLevonasKezdete,
                                LevonasControlBase.TextLevonasVege
                            );
                            return;
                        }
                    }

                    if (LevonasControlBase.TextFogyasztoiSzam.Text == "" && dt != null
                         && dt.Rows.Count > 0)
                    {
                        string selectSzamlaszam = "SELECT * FROM SzeUgyfel WHERE UgyfelID=@UgyfelID ";
                        DataTable szam = DBFuncs.getValueFromSqlCon<DataTable>(
                            con, selectSzamlaszam,
                            new[] { new SqlParameter("@UgyfelID", (object)LevonasControlBase.TextCelUgyfelID.TextId) },
                            null, null, MyMasterPage.TextAdmin
                        );

                        if (szam != null && szam.Rows.Count > 0 &&
                            szam.Rows[0]["Szamlaszam"].ToString().Length > 0) { }
                        else
                        {
                            LevonasControlBase.MessageCelSzemely.myInitPage(false, "A ügyfélnek nincs számlaszáma!");
                            WinIKSZ_Szoc.szoc_pages.Tamogatasok.levagDatum(
                                LevonasControlBase.TextLevonasKezdete,
                                LevonasControlBase.TextLevonasVege
                            );
                            return;
                        }
                    }
                }

                // With no target at all, the institution configured on the deduction title is
                // filled in; 0 means none is configured.
                if (LevonasControlBase.TextCelUgyfelID.Text == "" &&
                    LevonasControlBase.TextCelJogiSzemelyID.Text == "")
                {
                    //Ha üres keresünk utaz uralláshoz, hogy látszódjon a célszemély-nek is
                    string selectCelJog =
                        "SELECT ISNULL(CelJogiSzemelyID,0) CelJogiSzemelyID FROM LevonasJogcim WHERE LevonasJogcimID=@LevonasJogcimID";

                    DataTable dtJog = DBFuncs.getValueFromSqlCon<DataTable>(
                        con, selectCelJog,
                        new[] { new SqlParameter("@LevonasJogcimID", (object)LevonasControlBase.DropDownLevonasJogcimID.Value) },
                        null, null, MyMasterPage.TextAdmin
                    );

                    if (dtJog != null && dtJog.Rows.Count > 0)
                    {
                        if (!dtJog.Rows[0]["CelJogiSzemelyID"].ToString().Equals("0"))
                        {
                            LevonasControlBase.TextCelJogiSzemelyID.loadData(dtJog.Rows[0][0].ToString());
                        }
                    }
                }


                // For institution targets the transfer type is reset, then taken from the
                // institution's own PugyUtalasTipusID when non-zero.
                if (LevonasControlBase.TextCelJogiSzemelyID.Text != "")
                {
                    //Utaz uralás, ha a levonáshoz intzézmény van bekötve
                    LevonasControlBase.DropDownPugyUtalasTipusID.SelectedIndex = 0;

                    string selectUtalasFajta =
                        "SELECT ISNULL(PugyUtalasTipusID,0) PugyUtalasTipusID FROM JogiSzemely WHERE JogiSzemelyID=@JogiSzemelyID";
                    int utugy = DBFuncs.getValueFromSqlCon<int>(
                        con, selectUtalasFajta,
                        new[] { new SqlParameter("@JogiSzemelyID", (object)LevonasControlBase.TextCelJogiSzemelyID.TextId) },
                        "PugyUtalasTipusID",
                        false, null
                    );

                    if (utugy != 0)
                    {
                        LevonasControlBase.DropDownPugyUtalasTipusID.Value = utugy.ToString();
                    }
                }
            }

            // The month-form copies used for display are filled from the completed dates before
            // saving.
            LevonasControlBase.TextLkezd.Text = LevonasControlBase
                .TextLevonasKezdete.Text.Substring(0, 7);

            if (LevonasControlBase.TextLevonasVege.Text != "")
            {
                LevonasControlBase.TextLveg.Text = LevonasControlBase.TextLevonasVege.Text
                    .Substring(0, 7);
            }

            TempControlPugyLevonas.tempSave();
        }

        #endregion LEVONÁS

        #region Penzugy szakasz

        #region As új, ezt többet is tartalmazó vezérlőbe raktam

        /// <summary>
        /// Cell 7's first control is expected to be the status image; the colour name in its URL
        /// picks the tooltip. Rows without that control throw, and the exception is ignored.
        /// </summary>
        protected void TempControlPenzugy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                try
                {
                    if (e.Row.Cells[7].Controls[0] is Image)
                    {
                        Image statusImage = e.Row.Cells[7].Controls[0] as Image;
                        if (statusImage != null)
                        {
                            string statImgUrl = statusImage.ImageUrl;
                            if (statImgUrl.Contains("GRAY")) statusImage.ToolTip = "Részben Fizetve";
                            if (statImgUrl.Contains("PURPLE")) statusImage.ToolTip = "Nincs Fizetve";
                            if (statImgUrl.Contains("RED")) statusImage.ToolTip = "Fizetve";
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        #endregion

        protected void onEditPenzugyTEMP(object sender, EventArgs e)
        {
            PugyControlBase.setVisibleTempPenzugy();
            WinIKSZ_Szoc.szoc_pages.Tamogatasok.levagDatum(
                PugyControlBase.TextEsedekesDatum
            );

            // Only unpaid rows ("N") can be saved or deleted. A stored amount always counts as
            // custom, so it is never recomputed on edit.
            bool enabled = PugyControlBase.TextFizetve.Text.Equals("N");
            TempControlPenzugy.ButtonSave.Visible = enabled;
            TempControlPenzugy.ButtonDelete.Visible = enabled;
            TempControlPenzugy.setLabel();
            //Semmikor sem szerepelhet a Módosításkor a kiszámolt összeg:
            PugyControlBase.CheckEgyediOsszeg.Checked = true;
        }

        /// <summary>
        /// Prefills a new payment from the case: unpaid status, recipients and transfer type.
        /// Without schedule rows the user is sent to the schedule tab instead.
        /// </summary>
        protected void onNewPenzugyTEMP(object sender, EventArgs e)
        {
            PugyControlBase.TextEsedekesDatum.ReadOnly = false;
            PugyControlBase.CheckEgyediOsszeg.Checked = false;
            PugyControlBase.TextFizetve.Text = "N";
            PugyControlBase.TextCimzettUgyfelID.Text = MyDataOtthonT.PFelvUgyfelID;
            PugyControlBase.TextCimzettJogiSzemelyID.Text = MyDataOtthonT.PFelvJogiSzemelyID;
            PugyControlBase.TextPugyUtalasTipusID.Text = MyDataOtthonT.UtalasTipusID;
            PugyControlBase.Textteljesites.Text = "Nincs fizetve";
            var dt = TempControlEloiras.getDataTable();
            if (dt == null || dt.Rows.Count == 0)
            {
                TabContainer2.ActiveTab = TabPanelTempControlEllEloiras;
            }
            else
            {
                try
                {
                    // The due month is the payout start when that lies in the future, otherwise
                    // the current month; an unparsable start also falls back to now.
                    if (MyDataOtthonT.FolyositasDatum.ToDate() > DateTime.Now)
                    {
                        PugyControlBase.TextEsedekesDatum.Text = MyDataOtthonT.FolyositasDatum;
                    }
                    else
                    {
                        PugyControlBase.TextEsedekesDatum.Text = StringFunctions.DateAndAgeFunctions.formatDateNow(true);
                    }
                }
                catch (Exception)
                {
                    PugyControlBase.TextEsedekesDatum.Text = StringFunctions.DateAndAgeFunctions.formatDateNow(true);
                }

                if (PugyControlBase.TextEsedekesDatum.Text.Length > 6)
                {
                    PugyControlBase.TextEsedekesDatum.Text = PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7);
                }

                // From yyyy.MM, characters 0 to 3 give the year and 5 to 6 the month. The last day
                // of that month bounds the schedule search, so the newest row on or before it
                // provides the rounded amount.
                int ev = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(0, 4));
                int ho = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(5, 2));
                DateTime nap = new DateTime(ev, ho, DateTime.DaysInMonth(ev, ho));
                DataRow[] rows = TempControlEloiras.getDataTable().Select("EloirasDatum<='" + nap.ToStr(true, false) + "'", "EloirasDatum Desc");
                if (rows.Length != 0)
                {
                    PugyControlBase.PenznemID.Text = DBFuncs.Settings.getDefaultPenznem(null);
                    PugyControlBase.TextUtalasOsszeg.Text = rows[0]["PenzOsszeg"].ToString();
                    if (PugyControlBase.TextUtalasOsszeg.Text.Length > 0)
                    {
                        PugyControlBase.TextUtalasOsszeg.Text = decimal.Round(decimal.Parse(PugyControlBase.TextUtalasOsszeg.Text)).ToString();
                    }
                }

                PugyControlBase.setVisibleTempPenzugy();
            }
        }

        /// <summary>
        /// Completes the due date like the schedule save does, replaces an unpaid row in the same
        /// month, refuses a paid one, detects custom amounts, then saves the row and locks the
        /// date.
        /// </summary>
        protected void onPostPenzugyTEMP(object sender, EventArgs e)
        {
            if (!WinIKSZ_Szoc.szoc_pages.Tamogatasok.checkShortDate(
                PugyControlBase.TextEsedekesDatum.Text, PugyControlBase.MessageEsedekesDatum,
                "01"))
            {
                //ha nem rövid dátum, felugró üzenet.
                return;
            }

            string date = PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7);
            if (PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7) == MyDataOtthonT.FolyositasDatum.Substring(0, 7))
                date += MyDataOtthonT.FolyositasDatum.Substring(7, 3);
            else
                date += ".01";

            //Formázás a delete miatt!
            PugyControlBase.TextEsedekesDatum.Text = date;

            int ev = int.Parse(date.Substring(0, 4));
            int ho = int.Parse(date.Substring(5, 2));
            DateTime nap = new DateTime(ev, ho, DateTime.DaysInMonth(ev, ho));

            string pugyid;
            if (PugyControlBase.TextPugyID.Text.ToString() == "")
            {
                pugyid = "-1";
            }
            else
            {
                pugyid = PugyControlBase.TextPugyID.Text.ToString();
            }

            // For a month yyyy.MM the condition covers the first to the last day of that month and
            // excludes the row being edited (-1 for a new row).
            string dateCondition =
              "EsedekesDatum >= '" + date.Substring(0, 7) + ".01' AND EsedekesDatum <='" +
              nap.ToStr(true, false) + "'" + "  and PugyID<>" + pugyid;
            DataRow[] penzugyTempSelect = TempControlPenzugy.getDataTable().Select(
                dateCondition
            );
            // New rows carry the purple status image, which RowDataBound shows as "Nincs Fizetve".
            PugyControlBase.TextKep.Text = "~/images_elemek/KSZH_TAMOGATAS_PA_PURPLE.png";
            if (penzugyTempSelect.Length != 0)
            {
                string fizetve = penzugyTempSelect[0]["Fizetve"].ToString();
                if (!fizetve.Equals("N"))
                {
                    PugyControlBase.TextEsedekesDatum.Text = PugyControlBase.TextEsedekesDatum
                        .Text.Substring(0, 7);
                    PugyControlBase.MessageUtalasOsszeg.myInitPage(
                        false,
                        "Erre a hónapra van kifizetett összeg!" +
                        "<br/>Az összeget nem lehet törölni, mert csak olyan hónapot lehet törölni," +
                        " amely nincs kifizetve!"
                    );
                    return;
                }
                else
                {
                    //temptablebol toroljuk
                    (TempControlPenzugy.getDataTable().Select("pugyid=" + penzugyTempSelect[0]
                         ["pugyid"]))[0].Delete();
                }
            }

            //Itt van benntartva az, ha nem beírt összeget akarunk
            if (!PugyControlBase.CheckEgyediOsszeg.Checked)
            {
                int evE = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(0, 4));
                int hoE = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(5, 2));
                DateTime napE = new DateTime(evE, hoE, DateTime.DaysInMonth(evE, hoE));

                DataRow[] rows = TempControlEloiras.getDataTable().Select("EloirasDatum<='" + napE.ToStr(true, false) + "'", "EloirasDatum DESC");
                if (rows.Length != 0)
                {
                    decimal osszegE = decimal.Round(decimal.Parse(rows[0]["PenzOsszeg"].ToString()));
                    decimal osszegP = decimal.Round(decimal.Parse(PugyControlBase.TextUtalasOsszeg.Text));
                    if (osszegE != osszegP)
                    {
                        PugyControlBase.CheckEgyediOsszeg.Checked = true;
                    }
                }
            }

            PugyControlBase.TextEsedekesDatum.ReadOnly = true;
            TempControlPenzugy.tempSave();
            PugyControlBase.setVisibleTempPenzugy();
        }

        /// <summary>
        /// Delete and cancel only refresh field visibility; the temp control does the actual work.
        /// </summary>
        protected void onDeletePenzugyTEMP(object sender, EventArgs e) { PugyControlBase.setVisibleTempPenzugy(); }

        protected void onCancelPenzugyTEMP(object sender, EventArgs e) { PugyControlBase.setVisibleTempPenzugy(); }

        #endregion Penzugy szakasz

        /// <summary>
        /// Computes the amount due for the entered month. A positive result fills the amount
        /// rounded; zero or less shows that nothing is due.
        /// </summary>
        protected void OsszegSzamolClick(object sender, EventArgs e)
        {
            if (!WinIKSZ_Szoc.szoc_pages.Tamogatasok.checkShortDate(
                PugyControlBase.TextEsedekesDatum.Text, PugyControlBase.MessageEsedekesDatum,
                "01"))
            {
                //ha nem rövid dátum, felugró üzenet.
                return;
            }

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                decimal osszeg = PugyControlBase.osszegKiSzamol(
                    con,
                    new PugyControl.Pugyadatok(MyDataOtthonT.PFelvUgyfelID, MyDataOtthonT
                    .PFelvJogiSzemelyID,MyDataOtthonT.UtalasTipusID,
                        TextBoxDBE_FelvetelID.Text, MyDataOtthonT.JogcimID, TempControlPenzugy,
                        TempControlEloiras, MyDataOtthonT.FolyositasDatum,
                        MyDataOtthonT.MegszunesDatuma),
                    MyMasterPage.getUser()
                );
                if (osszeg > 0)
                {
                    PugyControlBase.TextUtalasOsszeg.Text = decimal.Round(osszeg).ToString();
                }
                else
                {
                    PugyControlBase.MessageEsedekesDatum.myInitPage(false, "Erre a hónapra nem jár támogatás");
                }
            }
        }

        #endregion ELLÁTÁS PENZÜGYI

        #region KERESÉS_SZŰRÉS

        /// <summary>
        /// Maps filter values to WHERE fragments: 1 rejected, 2 one-off open, 3 recurring active, 4
        /// recurring terminated, 5 closed. The two if-chains test different values, so at most one
        /// fragment is produced; other values give "".
        /// </summary>
        private string plusWhere()
        {
            string ret = "";
            if (DropDownListAllapotFeltetel.SelectedValue.Equals("1"))
            {
                ret += "ElutIdo IS NOT NULL";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("2"))
            {
                ret += "J.Folyositas='E' AND ElutIdo IS NULL AND EljarasAllapot!='L'";
            }

            if (DropDownListAllapotFeltetel.SelectedValue.Equals("3"))
            {
                ret += "J.Folyositas='R' AND F.Megszunt=0  AND EljarasAllapot!='L'";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("4"))
            {
                ret += "F.Megszunt=1 AND J.Folyositas='R' AND EljarasAllapot!='L'";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("5"))
            {
                ret += "EljarasAllapot='L'";
            }


            return ret;
        }

        #endregion

        #region Post update előtti feladatok

        /// <summary>
        /// Reads the jogcim's payment kind and deduction flag. One-off cases are marked terminated
        /// on their payout date. Terminated recurring cases have payment temp rows removed by
        /// deletePugyTemp from the termination date. Fails when deductions are required but none
        /// are entered.
        /// </summary>
        private bool BeforePost(SqlConnection con)
        {
            #region Egyszeri, ha nem érvényes, akkor kitöltjük, Ha Érvényes akkor töröljük

            string select = "SELECT Folyositas,Ellkeres from EllJogcim where JogcimID=@JogcimID";
            DataRow jogcim = DBFuncs.getValueFromSqlCon<DataRow>(
                con, select, new[] { new SqlParameter("@JogcimID", (object)MyDataOtthonT.JogcimID) },
                null, false, null
            );

            string folyositas = jogcim["Folyositas"].ToString();

            if (folyositas == "E")
            {
                MyDataOtthonT.MegszunesDatuma = MyDataOtthonT.FolyositasDatum;
                MyDataOtthonT.Megszunt.Checked = true;
            }
            else if (MyDataOtthonT.Megszunt.Checked
                && !string.IsNullOrEmpty(MyDataOtthonT.MegszunesDatuma))
            {
                PugyControl.deletePugyTemp(
                    TempControlPenzugy,
                    MyDataOtthonT.MegszunesDatuma
                );
            }
            #endregion

            bool isEmptyLevonasTemp = (TempControlPugyLevonas.getDataTable() == null
              || TempControlPugyLevonas.getDataTable().Rows.Count == 0);

            //Ha Kell levonást alátámasztó tétel és nem adta meg
            if (Convert.ToBoolean(jogcim["Ellkeres"]) && isEmptyLevonasTemp)
            {
                MyMasterPage.setLBLMessage(
                    "A jogcímnél beállított feltétel miatt, összeg bontás megadása kötelező!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true without checks for request-only, one-off or missing control. Otherwise it
        /// returns true only if non-deleted schedule rows exist, and it shows a message when none
        /// do.
        /// </summary>
        public static bool BeforeUpdate(
            TempControl tc, WinIKSZ mymaster, bool egyszeri, bool CsakKerelem)
        {
            //Kérelem esetén már nem kell előirást felvinni
            if (CsakKerelem | egyszeri) return true;

            if (tc == null) return true;

            bool izEmpty;
            DataTable tablatemp = tc.getDataTable();
            if (tablatemp == null || tablatemp.Rows.Count == 0)
                izEmpty = false;
            else
            {
                // Rows marked Deleted stay in a DataTable until changes are accepted, so they are
                // filtered out here.
                var sor = from items in
                              tablatemp.AsEnumerable()
                          where !items.RowState.Equals(DataRowState.Deleted)
                          select items;

                izEmpty = (sor != null && sor.ToArray().Length > 0);
            }

            if (!izEmpty)
            {
                mymaster.setLBLMessage("Előírás megadása kötelező!");
            }

            return izEmpty;
        }

        #endregion

        #region Utilities

        private void DisablePanels()
        {
        }

        private void EnablePanels()
        {
        }

        /// <summary>
        /// Returns the non-null panels, or null rather than an empty array when none are left.
        /// </summary>
        private static Panel[] getNotNullPanel(params Panel[] panel)
        {
            var nemNull = from item in panel where item != null select item;
            if (nemNull == null || nemNull.Count() == 0)
                return null;
            else
                return nemNull.ToArray();
        }

        //Ha szerkesztésre léptünk be, akkor a jelenlegi ablakot be kell zárni mentés nélkül
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            // When the page was opened straight into edit mode, leaving closes the window.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }

            EnablePanels();
        }

        protected void SelectedIndexChanged2(object sender, EventArgs e)
        {
        }

        private void TamogatasoCopy_Click(object sender, ImageClickEventArgs e)
        {
        }

        /// <summary>
        /// Builds a client query for the selected case and stores it as report parameters. The
        /// module ID picks the report: for the two module IDs tested it opens the GyamHivatal
        /// sheet, and otherwise the general one in a 1000×670 popup.
        /// </summary>
        protected void PrintRegistrationPage(object sender, EventArgs e)
        {
            SqlCommand com = new SqlCommand();
            com.CommandText = string.Format(
                "SELECT * FROM SzeUgyfel u WHERE u.UgyfelID=(SELECT UgyfelID FROM EllFelvetel WHERE FElvetelID={0})",
                MyMasterControl.getSelectedID());
            ServerVariables.Store.storeReportParams(
                this.Page, "", WebIKSZ.getModulIDStat().ToString(), com);

            if (MyMasterPage.getModulID() != 17 &&
                MyMasterPage.getModulID() != 13)
            {
                PageAndBrowserFunctions.popupNewPage(Page,
                    "../../../pages/WinIKSZ_Szoc/report/UgyfelTorzslap.aspx?MODAL=1",
                    1000, 670, '1', '0', '0', false);
            }
            else
            {
                PageAndBrowserFunctions.popupNewPage(Page,
                    "../../../../pages/GyamHivatal/report/GyHivUgyfelTorzslap.aspx?MODAL=1",
                    1000, 670, '1', '0', '0', false);
            }
        }

        #endregion

        #region ptell

        /// <summary>
        /// Task code priority: interface task "1" gives 11, then the without-interface task "1"
        /// gives 21 and "2" gives 22, then a checked declaration gives 10, otherwise 0. Exceptions
        /// leave the code as set so far. Without postid the grid selection is used.
        /// </summary>
        private void modifyPtl(string postid = null)
        {
            int intid = 0;
            try
            {
                if (MyDataOtthonT.UserControlPtellData.TextInterfaceTaskID.Equals("1"))
                {
                    intid = 11;
                }
                else if (MyDataOtthonT.UserControlPtellData.TextWithoutInterfaceTaskID.Equals("1"))
                {
                    intid = 21;
                }
                else if (MyDataOtthonT.UserControlPtellData.TextWithoutInterfaceTaskID.Equals("2"))
                {
                    intid = 22;
                }
                else if (MyDataOtthonT.UserControlPtellData.CheckNyilatkozat)
                {
                    intid = 10;
                }
            }
            catch (Exception) { }

            WinIKSZ_Szoc.szoc_pages.Tamogatasok.modifyPtl(
                GridViewData, "", MyDataOtthonT.InputTextMegallapitAzon.GetTextBoxDB,
                postid ?? GridViewData.SelectedValue.ToString(), "",
                MyDataOtthonT.InputTextEllatasAzon.GetTextBoxDB,
                MyDataOtthonT.InputTextMegszAzon.GetTextBoxDB,
                MyDataOtthonT.UserControlPtellData.CheckPTelmentes,
                MyDataOtthonT.Megszunt.Checked,
                intid, ((postid != null) ? postid : null)
            );
        }

        #endregion

        #region DataSources

        /// <summary>
        /// The decision dropdown needs no database; its items come from DontesTipus.
        /// </summary>
        private void dataSourceCharge()
        {
            InputDropDownDontes.loadFromArray(DontesTipus, true);
        }

        /// <summary>
        /// Active transfer types feed both the deduction and the detail dropdowns. Deduction titles
        /// are limited to DBTipus 2 or the database's own DBTipus parameter.
        /// </summary>
        private void datasourceCharge(SqlConnection con)
        {
            string select = string.Format(
                "SELECT PugyUtalasTipus,PugyUtalasTipusID FROM PugyUtalasTipus WHERE Aktiv=1 ORDER BY PugyUtalasTipus");
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(
                con, select, null, null, null, null
            );
            LevonasControlBase.DropDownPugyUtalasTipusID.loadFromDataTable(dt, true);
            MyDataOtthonT.DropDownPugyUtalasTipusID.loadFromDataTable(dt, true);

            string select2 = string.Format(
                "SELECT LevonasJogcim,LevonasJogcimID FROM LevonasJogcim \r\n" +
                "                  WHERE Aktiv=1 AND (DBTipus = 2 OR DBTipus=dbo.getIntDBParam('DBTipus') ) ORDER BY LevonasJogcim");
            DataTable dt2 = DBFuncs.getValueFromSqlCon<DataTable>(
                con, select2, null, null, null, null
            );
            LevonasControlBase.DropDownLevonasJogcimID.loadFromDataTable(dt2, true);
        }

        #endregion
    }
}
