/*
 * Code-behind for an ASP.NET Web Forms page that lists, selects, creates and edits master records
 * through a master control from the WinIKSZ master page, with sub-tables kept as temp tables.
 * Page_Load runs on every request, resolves the master page and control, registers the temp tables
 * and attaches this page's handlers after the disable calls on the master and temp controls.
 * Selecting, editing and posting all wrap the master control's database call between
 * createUserControls and removeUserControls, which move controls into PanelAdatok and back using
 * the four list fields. OnEgyenlegCalc turns the accounting and spending-plan rows into an HTML
 * summary popup, and OnKiadasCalc fills the third of three amounts from the other two.
 */
using AjaxControlToolkit;
using kozszolgalati.Classes;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using static kozszolgalati.pages.Szoc.WinIKSZ;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class CsaladiPotTerm : System.Web.UI.Page, IServerSideValidator, IIntezkedesMain, IFillDataOnState
    {
        /// <summary>
        /// Both fields are set at the start of every Page_Load, and all handlers use them. Web
        /// Forms raises postback events after Load, so they are filled by then.
        /// </summary>
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        private WinIKSZ MyMasterPage;

        /// <summary>
        /// These four lists are filled through out parameters in createUserControls and read by
        /// removeUserControls. They stay null until createUserControls runs, so removeUserControls
        /// must follow it in the same request.
        /// </summary>
        private List<Control> FromMyHat = null;
        private List<Control> ToMyHat = null;
        private List<Control> FromAdatok1 = null;
        private List<Control> ToAdatok1 = null;

        public string getID() { return MyMasterControl.getSelectedID(); }

        /// <summary>
        /// Returns the constant 0 in every case.
        /// </summary>
        public int getIntezkedesKod() { return 0; }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The explicit cast throws InvalidCastException if the page runs under a master page
            // of a different type.
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            GyHivCommon.fillUgyintField(LabelUgyintID, DropDownListUgyintID, IsPostBack);
            
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivCsaladiPotTermMain", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);
            // The return button is shown only in modal mode when the page was opened for editing
            // on load.
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }
            
            MyFelulvControls.init(this.Page, MyMasterPage, TabPanelFelulvizsgalat, PanelAdatok, "FCsalPotTermID", false);
            
            {
                // Each sub-table has its temp control initialised on its panel and is then
                // registered with the master control through a TempOperation. The TempOperation
                // names the data source, the table and the foreign key column. The three
                // registrations use the foreign key names FKID, FKID2 and FKID3.
                bool modal = MyMasterControl.isModal();
                TempControlSzuneteles.initPage(PanelSzuneteles, MyMasterPage, modal);
                MyMasterControl.putListTempTable(new TempOperation(TabPanelSzuneteles.ID, TempControlSzuneteles, DSSzuneteles, "GyHivCsaladiPotlekSzunet", "FKID", "ID", MyMasterPage, modal));
                TempControlSzamadas.initPage(PanelSzamadas, MyMasterPage, modal);
                MyMasterControl.putListTempTable(new TempOperation(TabPanelSzamadas.ID, TempControlSzamadas, DSSzamadas, "GyHivCsaladiPotlekSzamadas", "FKID2", "ID", MyMasterPage, modal));
                TempControlPenzfelhTerv.initPage(PanelPenzfelhTerv, MyMasterPage, modal);
                MyMasterControl.putListTempTable(new TempOperation(TabPanelPenzfelhTerv.ID, TempControlPenzfelhTerv, DSPenzfelhTerv, "GyHivCsaladiPotlekPenzfelhTerv", "FKID3", "ID", MyMasterPage, modal));

                // The pre-registration tab is configured through a parameter object rather than a
                // TempOperation, with CsaladiPotTermID as its foreign key column.
                ElovezetesParams elovezetesParams = new ElovezetesParams
                {
                    IsModal = modal,
                    GetMasterPage = MyMasterPage,
                    GetTabPanel = TabPanelElovezetes,
                    GetMasterControl = MyMasterControl,
                    GetTempControl = TempControlElovezetes,
                    GetDataSource = DSElovezetes,
                    GetForeignKeyName = "CsaladiPotTermID"
                };
                MyElovezetesControl.init(elovezetesParams);
            }

            // Event subscriptions are not persisted between requests, so this wiring must run on
            // postbacks too. Otherwise the clicks would reach no handler. For post, edit and
            // select, the master control's disable call comes before this page's handler is
            // attached.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(OnBackCancel);

            // The accounting and spending-plan temp controls get their own add, save and select
            // handlers, so the form dropdown can be refilled and copied into hidden text boxes
            // around the temp operations.
            TempControlSzamadas.disableNewHandler();
            TempControlSzamadas.ButtonAdd.Click += new ImageClickEventHandler(OnSzamadasAdd);
            TempControlSzamadas.disableSaveHandler();
            TempControlSzamadas.ButtonSave.Click += new ImageClickEventHandler(OnSzamadasSave);
            TempControlSzamadas.GridViewtemp.SelectedIndexChanged += new EventHandler(OnSzamadasSelect);

            TempControlPenzfelhTerv.disableNewHandler();
            TempControlPenzfelhTerv.ButtonAdd.Click += new ImageClickEventHandler(OnPenzfelhTervAdd);
            TempControlPenzfelhTerv.disableSaveHandler();
            TempControlPenzfelhTerv.ButtonSave.Click += new ImageClickEventHandler(OnPenzfelhTervSave);
            TempControlPenzfelhTerv.GridViewtemp.SelectedIndexChanged += new EventHandler(OnPenzfelhTervSelect);

            // MyUgyfelAdatok.init receives the parent and representative controls, so it is called
            // after each of them has been initialised.
            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyKepviseloAdatai2.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai2.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);
            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok, null, false);
            MyApaAdatok.init(Page, PanelAdatok, null, false);
            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok,
                MyKepviseloAdatai, null, MyKepviseloAdatai2, true);

            // Control limits are set only on the first load of the page.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            // Both client handlers are registered on the same browse button, with the last
            // argument false for OnUgyfelBrowse and true for OnUgyfelDelete.
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelBrowse), false);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, new ImageClickEventHandler(OnUgyfelDelete), true);
            
            {
                // The ad-hoc guardian browse control writes its chosen ID into
                // TextBoxInPairsSzamaEsetiGID, and OnEsetiG reads it from there.
                BrowseControlSzamaEsetiGIDBrowse.setTargetMyControl(new Control[] { TextBoxInPairsSzamaEsetiGID });
                BrowseControlSzamaEsetiGIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(OnEsetiG);
                BrowseControlSzamaFormaNevBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(OnSzamaForma);
                BrowseControlFormaNevBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(OnPenzfelhTervBrowse);
            }

            // On the first GET of a modal page opened for editing, the record is loaded at once by
            // calling OnSelect with null sender and args. That null sender is then passed on to
            // OnEsetiG.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(null, null);
            }

            ILBEgyenlegSzamolas.setEvent(new EventHandler(OnEgyenlegCalc));
            ILBKulonbozet.setEvent(new EventHandler(OnKiadasCalc));
        }

        /// <summary>
        /// Runs after the postback event handlers, so a date loaded by OnSelect in the same request
        /// is already in the box. With an empty date both labels are left unchanged.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (InputDateDatum.GetTextBoxDB.Text != String.Empty)
            {
                // Any year before 2018 gives "Jogerős:", and 2018 or later gives "Végleges:". For
                // example, a date in 2017 selects "Jogerős:".
                if (InputDateDatum.Date.Year < 2018)
                {
                    InputDateTolJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateTolJogero.LabelDate = "Végleges:";
                }
            }
            // Same test as above, applied to the end-date label.
            if (InputDateDatum.GetTextBoxDB.Text != String.Empty)
            {
                if (InputDateDatum.Date.Year < 2018)
                {
                    InputDateIgJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateIgJogero.LabelDate = "Végleges:";
                }
            }
        }

        // event delegates

        public void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            // The sibling check is visible only when GyHivCommon.PUB_TOBBGYERMEK is set and the
            // post button is visible. It is filled for the chosen client and file number, or
            // cleared when no client is set.
            MyTesokCheck.Visible = GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible;
            if (!MyUgyfelAdatok.IsNull) MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), MyMasterControl.getTBName(), InputTextIratSzam.Text, "Iratszam", "UgyfelID");
            else MyTesokCheck.clear();
        }

        public void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            // Clearing the client hides the sibling check.
            MyTesokCheck.Visible = false;
        }

        private void OnPenzfelhTervBrowse(object sender, ImageClickEventArgs e)
        {
            // The hashtable entries go into the URL that getMappedPath builds for KodTablak.aspx.
            Hashtable h = new Hashtable();
            h["table"] = "GyHivKodCsalPotlekForma";
            h["tipus"] = "x";
            h["MODAL"] = "1";

            MasterControl.SzukitesFirstSt(Page, DropDownListFormaNev.SelectedValue, "ID", "");
            String list = BrowseControlFormaNevBrowse.browseWindow(Page, sender, StringFunctions.getMappedPath("pages/Common", "KodTablak.aspx", h), PanelAdatok, 
                "GyHivKodCsalPotlekForma", null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            // An empty return from browseWindow leaves the dropdown as it was. Otherwise the list
            // is refilled from the code table before the returned value is selected, so the list
            // shows the table as it stands after the popup.
            if (list.Equals(String.Empty)) return;

            refreshPenzfelhTervForma();
            DropDownListFormaNev.SelectedValue = list;
        }

        /// <summary>
        /// Same browse-and-refill flow as OnPenzfelhTervBrowse, applied to the accounting form
        /// dropdown.
        /// </summary>
        private void OnSzamaForma(object sender, ImageClickEventArgs e)
        {
            Hashtable h = new Hashtable();
            h["table"] = "GyHivKodCsalPotlekForma";
            h["tipus"] = "x";
            h["MODAL"] = "1";

            MasterControl.SzukitesFirstSt(Page, DropDownListSzamaFormaNev.SelectedValue, "ID", "");
            String list = BrowseControlSzamaFormaNevBrowse.browseWindow(Page, sender, StringFunctions.getMappedPath("pages/Common", "KodTablak.aspx", h), PanelAdatok,
                "GyHivKodCsalPotlekForma", null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (list.Equals(String.Empty)) return;

            refreshSzamadaForma();
            DropDownListSzamaFormaNev.SelectedValue = list;      
        }

        private void OnEsetiG(Object sender, ImageClickEventArgs e)
        {
            // The view-mode flag is read before the window opens. In view mode, and when no ID is
            // set, no address lookup runs.
            bool viewMode = BrowseControlSzamaEsetiGIDBrowse.isBrowseMode(sender, null);
            MasterControl.SzukitesFirstSt(Page, TextBoxInPairsSzamaEsetiGID, GyHivCommon.PK_UGYFEL, "");

            BrowseControlSzamaEsetiGIDBrowse.browseWindow(Page, sender, GyHivCommon.PAGE_GONDNOK, PanelAdatok,
                GyHivCommon.TABLE_UGYFEL, TextBoxInPairsSzamaEsetiGID, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (viewMode) return;
            if (TextBoxInPairsSzamaEsetiGID.TextId.Equals(String.Empty))
            {
                return;
            }

            // The address of the chosen client is read over its own short-lived connection.
            // OnSelect also calls this method to refresh the address after loading a record.
            using (SqlConnection listaConnection = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                if (!listaConnection.State.Equals(System.Data.ConnectionState.Open))
                {
                    listaConnection.Open();
                }

                loadEsetiGCime(listaConnection);
            }
        }

        private void loadEsetiGCime(System.Data.SqlClient.SqlConnection con)
        {
            // Expects an open connection. It runs SQL_UGYFEL_ALAPCIM for the ID in
            // TextBoxInPairsSzamaEsetiGID and writes the AlapCim field into TextBoxEGTHelye.
            SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ALAPCIM, TextBoxInPairsSzamaEsetiGID.TextId, new FieldControlPeer("AlapCim", TextBoxEGTHelye));
        }

        /// <summary>
        /// Both change handlers only call PanelVisibilities.
        /// </summary>
        private void OnAllapotChange(Object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        private void OnMeginditvaChange(Object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        private void OnBackCancel(Object sender, ImageClickEventArgs e)
        {
            // The window closes only when the page was opened for editing on load. Otherwise this
            // handler does nothing.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        private void OnNew(Object Sender, ImageClickEventArgs e)
        {
            // Title dropdowns are filled with aktiv = true before the fields are reset.
            fillOnState(true);
            MyHatarozatAdatai.resetControls();
            using (SqlConnection connection = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                if (!connection.State.Equals(System.Data.ConnectionState.Open))
                {
                    connection.Open();
                }
                MyKepviseloAdatai.resetDataControls(connection);
                MyKepviseloAdatai2.resetDataControls(connection);
                GyHivCommon.resetUgyintField(DropDownListUgyintID);
                // Clears Adatok1Panel's contents, then reloads the client display from its
                // database text box on the same open connection.
                TempTables.clearPanelsContent(Adatok1Panel);
                MyUgyfelAdatok.loadFromTextBoxDB(connection);
            }
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            PanelVisibilities();
        }

        private void OnSelect(Object Sender, EventArgs e)
        {
            // fillOnState is called without an argument, so aktiv is null. createUserControls must
            // run before SelectedIndex so that the moved decision and Adatok1 controls are filled
            // with the record too. removeUserControls(true) then moves them back.
            fillOnState();
            createUserControls();
            using (SqlConnection connection = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                connection.Open();
                MyMasterControl.SelectedIndex(connection, PanelAdatok);
                MyUgyfelAdatok.loadFromTextBoxDB(connection);
                MyKepviseloAdatai.loadDataControls(connection);
                MyKepviseloAdatai2.loadDataControls(connection);
            }
            removeUserControls(true);   
            // The guardian address is reloaded for the selected record. Sender is null when this
            // method is called from Page_Load.
            OnEsetiG(Sender, null);
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            PanelVisibilities();
        }

        private void OnEdit(Object Sender, ImageClickEventArgs e)
        {
            // ValidateData returns true, so this guard never stops the edit.
            if (!ValidateData())
                return;

            // The representative and client controls write their values into their database text
            // boxes before the controls are moved and Edit reads the panel.
            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();
            MyUgyfelAdatok.saveToTextBoxDB();
            using (SqlConnection connection = new SqlConnection(DBFuncs.ConnS_Func_Ret()))
            {
                connection.Open();
                createUserControls();
                MyMasterControl.Edit(connection);
                removeUserControls(false);
            }
            // The window closes only in edit-on-load mode and only when Edit reported no error.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        private void OnPost(Object Sender, ImageClickEventArgs e)
        {
            if (!ValidateData())
                return;

            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();
            MyUgyfelAdatok.saveToTextBoxDB();
            using (SqlConnection connection = new SqlConnection(DBFuncs.ConnS_Func_Ret()))
            {
                connection.Open();
                createUserControls();
                MyMasterControl.Post(connection);
                removeUserControls(false);

                // On a post error, the method returns before the event row and the sibling
                // processing. The using block still disposes the connection.
                if (MyMasterControl.IsPostError)
                {
                    return;
                }

                // SQL_INS_ESEMENY is formatted with the new record's ID and the column name
                // CsaladiPotTermID, and then run on the same connection.
                DBFuncs.execSqlcon(connection, String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "CsaladiPotTermID"));

                if (!MyTesokCheck.IsEmpty)
                {
                    MyTesokCheck.execute(connection, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(), "UgyfelID", String.Empty, 
                        String.Empty, String.Empty, String.Empty, "CsaladiPotTermID", MyMasterControl, false);
                }
            }
            // No error check is needed here, because the error path returned above. The window
            // therefore closes only after a successful post in edit-on-load mode.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        public void createUserControls()
        {
            // The decision panel and Adatok1Panel are copied into PanelAdatok with different
            // boolean flags. The source and target control lists are kept in the fields for
            // removeUserControls.
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);

            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1); 
            
            MyFelulvControls.createUserControls();
      
        }

        /// <summary>
        /// KellMentes is passed through to each removal. OnSelect passes true, while OnEdit and
        /// OnPost pass false.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
            

            MyFelulvControls.removeUserControls(KellMentes);
        }

        /// <summary>
        /// The body is empty. OnNew, OnSelect and the two change handlers call it.
        /// </summary>
        public void PanelVisibilities()
        {

        }

        /// <summary>
        /// Returns true unconditionally, so the checks in OnEdit and OnPost always pass.
        /// </summary>
        public bool ValidateData()
        {
            return true;
        }

        /// <summary>
        /// Rebinds the accounting form dropdown from GyHivKodCsalPotlekForma, sorted by name.
        /// refreshPenzfelhTervForma runs the same query for the spending-plan dropdown.
        /// </summary>
        private void refreshSzamadaForma()
        {
            Control_Functions.fillControl(DropDownListSzamaFormaNev, "select ID, nev from GyHivKodCsalPotlekForma order by 2", "ID", "nev", true);
        }

        private void OnSzamadasSelect(object sender, EventArgs e)
        {
            refreshSzamadaForma();
            // When a temp row is selected, the stored form ID in TextBoxDBSzamaFormaID is shown
            // again as the dropdown choice.
            DropDownListSzamaFormaNev.SelectedValue = TextBoxDBSzamaFormaID.Text;
        }

        private void OnSzamadasAdd(object sender, ImageClickEventArgs e)
        {
            refreshSzamadaForma();
            TempControlSzamadas.tempNew();
            DropDownListSzamaFormaNev.SelectedValue = String.Empty;

        }

        /// <summary>
        /// The dropdown's value and text are copied into the hidden ID and name boxes before
        /// tempSave, so the saved row carries both.
        /// </summary>
        private void OnSzamadasSave(object sender, ImageClickEventArgs e)
        {
            TextBoxDBSzamaFormaID.Text = DropDownListSzamaFormaNev.SelectedItem.Value;
            TextBoxDBSzamaFormaNev.Text = DropDownListSzamaFormaNev.SelectedItem.Text;


            TempControlSzamadas.tempSave();
        }

        private void refreshPenzfelhTervForma()
        {
            Control_Functions.fillControl(DropDownListFormaNev, "select ID, nev from GyHivKodCsalPotlekForma order by 2", "ID", "nev", true);
        }

        private void OnPenzfelhTervSelect(object sender, EventArgs e)
        {
            refreshPenzfelhTervForma();
            // The spending-plan row's stored form ID in TextBoxDBForma is shown again in the
            // dropdown.
            DropDownListFormaNev.SelectedValue = TextBoxDBForma.Text;
        }

        private void OnPenzfelhTervAdd(object sender, ImageClickEventArgs e)
        {
            refreshPenzfelhTervForma();
            TempControlPenzfelhTerv.tempNew();
            DropDownListFormaNev.SelectedValue = String.Empty;

        }

        private void OnPenzfelhTervSave(object sender, ImageClickEventArgs e)
        {
            // As in OnSzamadasSave, the ID and name are copied before tempSave.
            TextBoxDBForma.Text = DropDownListFormaNev.SelectedItem.Value;
            TextBoxDBFormaNev.Text = DropDownListFormaNev.SelectedItem.Text;


            TempControlPenzfelhTerv.tempSave();
        }

        private void OnEgyenlegCalc(Object Sender, EventArgs e)
        {
            // The accounting table is read first. The spending-plan tab's grid is then initialised
            // on an open connection, and only after that is its data table read.
            var dtSzamadas = TempControlSzamadas.getDataTable();

            using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(con, MyMasterPage, TabPanelPenzfelhTerv, null);
            }
            var dtPenzfelh = TempControlPenzfelhTerv.getDataTable();

            // If either table has no rows, no popup is shown. This also means accounting rows
            // without any plan rows produce nothing.
            if (dtSzamadas.Rows.Count == 0)
            {
                return;
            }

            if (dtPenzfelh.Rows.Count == 0)
            {
                return;
            }

            // Deleted rows are skipped because reading fields of a Deleted DataRow throws. Rows
            // are grouped by SzamaFormaNev, with DBNull counted as 0 and values parsed with
            // Double.Parse under the current culture. For example, rows for form A with 1000/300
            // and 500/null give bevetel 1500, kiadas 300 and egyenl 1200.
            var szamaPenz = dtSzamadas.AsEnumerable().Where(s => !s.RowState.Equals(System.Data.DataRowState.Deleted))
                .GroupBy(s => new
                {
                    nev = s["SzamaFormaNev"].ToString()
                })
                .Select(g => new
                {
                    nev = g.Key.nev,
                    bevetel = g.Sum(s => s["SzamaErteke"] != DBNull.Value ? Double.Parse(s["SzamaErteke"].ToString()) : 0),
                    kiadas = g.Sum(s => s["SzamaKiadas"] != DBNull.Value ? Double.Parse(s["SzamaKiadas"].ToString()) : 0),
                    egyenl = g.Sum(s => (s["SzamaErteke"] != DBNull.Value ? Double.Parse(s["SzamaErteke"].ToString()) : 0) - (s["SzamaKiadas"] != DBNull.Value ? Double.Parse(s["SzamaKiadas"].ToString()) : 0))
                });

            // Plan rows are projected to their name and amount, with a null Ertek counted as 0.
            // The query is deferred, so it is enumerated again for each accounting group below.
            var penzfelhasznalas = dtPenzfelh.AsEnumerable().Where(s => !s.RowState.Equals(System.Data.DataRowState.Deleted))
                .Select(s => new
                {
                    nev = s["FormaNev"].ToString(),
                    osszeg = (s["Ertek"] != DBNull.Value ? Double.Parse(s["Ertek"].ToString()) : 0)
                });

            // Each accounting group gets one summary row per plan row with an exactly equal name.
            // A group with no match gets a plan amount of 0, and plan names with no accounting
            // group are not listed. For example, form A above with plan rows A: 800 and A: 200
            // gives two rows, each showing 1500/300/1200, one with 800 and one with 200.
            List<String[]> UNION = new List<String[]>();

            foreach (var t in szamaPenz)
            {
                bool FOUND = false;

                foreach (var q in penzfelhasznalas)
                {
                    if (t.nev.Equals(q.nev))
                    {
                        FOUND = true;
                        UNION.Add(new string[] { t.nev, t.bevetel.ToString(Constants.FORMAT_INT_EZRESCSOP), t.kiadas.ToString(Constants.FORMAT_INT_EZRESCSOP), t.egyenl.ToString(Constants.FORMAT_INT_EZRESCSOP), q.osszeg.ToString(Constants.FORMAT_INT_EZRESCSOP)
                        });
                    }
                }

                if (!FOUND)
                {
                    UNION.Add(new string[] { t.nev, t.bevetel.ToString(Constants.FORMAT_INT_EZRESCSOP), t.kiadas.ToString(Constants.FORMAT_INT_EZRESCSOP), t.egyenl.ToString(Constants.FORMAT_INT_EZRESCSOP), Double.Parse("0").ToString(Constants.FORMAT_INT_EZRESCSOP)
                    });
                }
            }

            string str = string.Empty;

            // The summary is built as raw HTML, with one row per entry and amounts in
            // thousands-grouped format followed by "Ft". Form names go in after Capitalize and HTML
            // encoding.
            str = @"<table cellpadding='0' cellspacing='0' border='1'><tr><td style='width:300px; text-align=center;'><b>Ellátás formája</b></td><td style='width:200px; text-align=center;'><b>Bevétel</b></td><td style='width:200px; text-align=center;'><b>Kiadás</b></td><td style='width:200px; text-align=center;'><b>Maradvány</b></td><td style='width:200px; text-align=center;'><b>Pénzfelhasználási terv</b></td></tr>";

            // The amounts are already formatted strings, and only the name column is HTML-encoded.
            foreach (var ell in UNION)
            {
                str += String.Format(@"<tr><td style='width:300px; text-align=left;'>{0}</td><td style='width:200px; text-align=right;'>{1} Ft</td><td style='width:200px; text-align=right;'>{2} Ft</td><td style='width:200px; text-align=right;'>{3} Ft</td><td style='width:200px; text-align=right;'>{4} Ft</td></tr>", System.Web.HttpUtility.HtmlEncode(ell[0].Capitalize()), ell[1], ell[2], ell[3], ell[4]);
            }

            str += @"</table>";

            // The finished HTML string is shown in the popup control.
            PopupContent.show(this, str, false);
        }

        /// <summary>
        /// The three amounts are income (SzamaErteke), expense (SzamaKiadas) and difference
        /// (Kulonbozet), linked by income − expense = difference. Any exception while reading or
        /// writing them shows the invalid-value message instead.
        /// </summary>
        private void OnKiadasCalc(Object Sender, EventArgs e)
        {
            try
            {
                // For example, income 10000 and difference 2500 with an empty expense give an
                // expense of 7500.
                if (InputTextSzamaErteke.IsFilled && !InputTextSzamaKiadas.IsFilled && InputTextKulonbozet.IsFilled)
                {
                    InputTextSzamaKiadas.DoubleValue = InputTextSzamaErteke.DoubleValue - InputTextKulonbozet.DoubleValue;
                }
                else if (!InputTextSzamaErteke.IsFilled && InputTextSzamaKiadas.IsFilled && InputTextKulonbozet.IsFilled)
                {
                    InputTextSzamaErteke.DoubleValue = InputTextKulonbozet.DoubleValue + InputTextSzamaKiadas.DoubleValue;
                }
                else if (InputTextSzamaErteke.IsFilled && InputTextSzamaKiadas.IsFilled && !InputTextKulonbozet.IsFilled)
                {
                    InputTextKulonbozet.DoubleValue = InputTextSzamaErteke.DoubleValue - InputTextSzamaKiadas.DoubleValue;
                }
                else if (InputTextSzamaErteke.IsFilled && InputTextSzamaKiadas.IsFilled && InputTextKulonbozet.IsFilled)
                {
                    InputTextKulonbozet.DoubleValue = InputTextSzamaErteke.DoubleValue - InputTextSzamaKiadas.DoubleValue;
                }
                else
                {
                    MSGSzamolasErr.myInitPage("A számoláshoz legalább 2 érték kitöltése szükséges!", 400.ToString());
                }
            }
            catch (Exception)
            {
                MSGSzamolasErr.myInitPage("Hibás a beírt érték!", 400.ToString());
            }
        }

        /// <summary>
        /// aktiv is passed to both representatives' title dropdown fills. OnNew passes true, while
        /// OnSelect leaves it null.
        /// </summary>
        public void fillOnState(bool? aktiv = null)
        {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv, false, false);
            MyKepviseloAdatai2.fillKepviseloTitulusDDL(aktiv, false, false);
        }
    }
}
