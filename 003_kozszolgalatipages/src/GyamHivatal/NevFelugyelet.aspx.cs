/*
 * Runs an ASP.NET Web Forms page that lists, creates, edits and shows one kind of
 * guardianship-office record. The master page's controls supply the grid and the New, Post, Edit,
 * Select and Back/Cancel buttons, and this page attaches its own handlers to them. Several user
 * controls keep their fields in their own panels. Before a save or a load, createUserControls
 * moves those fields into PanelAdatok so the master control reads and writes them together, and
 * removeUserControls puts them back afterwards. Linked records (the placement, the restriction of
 * personal liberty and the receiving institution) are chosen through browse controls. Their
 * summary fields are then read back with small SQL queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.kodtarak;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

using static Fuggvenyek.DBFuncs;
using static Fuggvenyek.PageAndBrowserFunctions;
using static Fuggvenyek.Control_Functions;

using static kozszolgalati.pages.TempTables;
using static kozszolgalati.pages.GyamHivatal.Common.GyHivCommon;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class NevFelugyelet : System.Web.UI.Page, IIntezkedesMain, IServerSideValidator, ILezarhatoAdatok, Common.IFillDataOnState, IEditPostDontClose
    {
        /// <summary>
        /// Set in Page_Load from addHatarozatAndAdatlapButton. OnPostDontClose turns on its print
        /// and data-sheet controls once a save without closing succeeds.
        /// </summary>
        private Common.GyHivCommon MyGyHivCommon = null;

        // ReSharper disable once InconsistentNaming
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;

        // ReSharper disable once InconsistentNaming
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        private Panel[] panels;

        // Temp Controls

        private List<System.Web.UI.Control> FromMyHat = null;
        /// <summary>
        /// Together with FromMyHat above, each From/To pair holds the controls moved by one
        /// copyPanelToPanel call in createUserControls, so that removeUserControls can reverse
        /// exactly that move. The lists stay null until the first copy.
        /// </summary>
        private List<System.Web.UI.Control> ToMyHat = null;
        private List<System.Web.UI.Control> FromMyUgy = null;
        private List<System.Web.UI.Control> ToMyUgy = null;
        private List<System.Web.UI.Control> FromMyMegsz = null;
        private List<System.Web.UI.Control> ToMyMegsz = null;
        private List<System.Web.UI.Control> FromAdatok1 = null;
        private List<System.Web.UI.Control> ToAdatok1 = null;

        public string getID()
        {
            // While the Cancel button is visible, this returns the ID stored in the session by
            // Post(true) instead of the grid selection. If that session entry is null, for example
            // after OnBackCancel, ToString throws a NullReferenceException.
            return MyMasterControl.getCancelButton().Visible ? Session[GyHivCommon.SESSION_MYNEWID].ToString() : MyMasterControl.getSelectedID();
        }

        public int getIntezkedesKod()
        {
            // Returns a fixed code for this page through the IIntezkedesMain interface. The number
            // is used as it stands.
            return 17010;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = this.MyMasterPage.getMasterControl();

            // The lookup lists are filled on the first request. They are filled again on any
            // postback that finds CheckBoxListIntezkedes empty, so a postback that lost its items
            // still has choices.
            if (!IsPostBack || CheckBoxListIntezkedes.Items.Count == 0)
            {
                setGridMegnevezesek(GridViewData);
                fillControlWithArray3Aktiv(CheckBoxListIntezkedes, ListaData.NevFelugy.Intezkedes);
                fillControlWithArray2(DropDownListBirDontes_, ListaData.NevFelugy.BirDontes);
                fillControlWithArray2(DropDownListMegszOk, ListaData.NevFelugy.MegszOk);
            }

            // Connects the grid, the filter control, the tab container and the data panel to the
            // "GyHivNevFelugyeletMain" source, keyed on "Q.ID". This runs on every request, and
            // IsPostBack is passed along.
            this.MyMasterPage.InitLeszarmazottDataSzukito(this.GridViewData, this.SzukitoControlMaster, this.TabContainer2,
                this.PanelAdatok, "GyHivNevFelugyeletMain", "Q.ID", dsMaster, IsPostBack,
                this.ImageButtonReturn);

            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            MyMasterControl.setCanEditDontCloseButtonVisible(true);
            MyMasterControl.setCanPostDontCloseButtonVisible(true);

            // Event subscriptions are not kept between requests in Web Forms, so every handler
            // below is attached again on each load. The attaching must happen before the postback
            // events are raised.
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);

            // Each disable call comes just before the matching += line, so the Post, Edit and
            // Select actions are wired to this page's handlers.
            MyMasterControl.disablePostHandler();
            MyMasterControl.disablePostDontCloseHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.getPostDontCloseButton().Click += new ImageClickEventHandler(OnPostDontClose);

            MyMasterControl.disableEditHandler();
            MyMasterControl.disableEditDontCloseHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.getEditDontCloseButton().Click += new ImageClickEventHandler(OnEditDontClose);

            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);

            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBackCancel);
            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(OnBackCancel);

            MyUgyAdatFej.KerelemInit(Page, PanelAdatok, MyMasterPage);

            // MyAnyaAdatok receives MyApaAdatok in its init. Both are then passed to
            // MyUgyfelAdatok.init below together with the two representative controls.
            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok);
            MyApaAdatok.init(this, PanelAdatok);

            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage);
            // Connects each representative control to its own pair of hidden DB text boxes (ID and
            // title). saveDataControls and loadDataControls later copy values through these boxes.
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyKepviseloAdatai.GetPopup.Caption = "Gyermekvédelmi gyám kijelölés";
            MyKepviseloAdatai2.init(this, PanelAdatok, MyMasterPage);
            MyKepviseloAdatai2.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);
            MyKepviseloAdatai2.GetPopup.Caption = "Gyermekjogi képviselő kijelölés";
            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai, null, MyKepviseloAdatai2, true);

            // When the "started" or "procedure state" dropdown in the header control changes,
            // PanelVisibilities runs again so the dependent panels show or hide at once.
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += new EventHandler(OnMeginditvaChange);
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += new EventHandler(OnAllapotChange);

            // Each browse control gets two handlers. The one added with false selects a record,
            // and the one added with true clears it: for example OnNevVetIDDEL resets the
            // placement ID and reloads its summary fields.
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, this.OnUgyfelBrowse, false);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, this.OnUgyfelDelete, true);

            BrowseControlBirosagIDBrowse.setTargetMyControl(TextBoxInPairsBirosagID_);
            MyMasterControl.addEventToControl(BrowseControlBirosagIDBrowse, this.OnBirosag, false);

            MyMasterControl.addEventToControl(BrowseControlElhHatGyHivatalID, this.OnElhHatGyHivatalID, false);

            MyMasterControl.addEventToControl(this.BrowseControlNevVetID, this.OnNevVetID, false);
            MyMasterControl.addEventToControl(this.BrowseControlNevVetID, this.OnNevVetIDDEL, true);
            MyMasterControl.addEventToControl(this.BrowseControlSzemSzabKorlID, this.OnSzemSzabKorl, false);
            MyMasterControl.addEventToControl(this.BrowseControlSzemSzabKorlID, this.OnSzemSzabKorlDEL, true);
            MyMasterControl.addEventToControl(this.BrowseControlBefIID, this.OnBefIID, false);
            MyMasterControl.addEventToControl(this.BrowseControlBefIID, this.OnBefIIDDEL, true);


            panels = new[] { PanelAdatok, MyUgyAdatFej.AdatPanel, MyFelulvControls.AdatPanel, MyFelulvControls.AdatPanel2 };

            if (!IsPostBack)
            {
                // Sets control limits only on the first request, for the code-table panel and the
                // tab container.
                MyMasterPage.SetControlMax(this.PanelKodtarak, null, this.TabContainer2);
            }

            // Grid colouring is attached to all of the master control's events and is applied
            // immediately. The RowDataBound handler also colours each row as it is bound.
            MyMasterControl.addToAllEvents(this.szinez, this.szinez, this.szinez);
            GridViewData.RowDataBound += GridViewData_RowDataBound;
            szinez(null, null);

            // Passes the foreign-key name "FNevFelugyeletID" and the header's closed flag to the
            // review control, which manages its own temporary controls through createUserControls
            // and removeUserControls below.
            MyFelulvControls.init(Page, MyMasterPage, TabPanelFelulvizsgalat, PanelAdatok, "FNevFelugyeletID", MyUgyAdatFej.IsLezart);

            // --ELŐVEZETÉS------
            var modal = MyMasterPage.getMasterControl().isModal();
            // The foreign key "NevFelugyeletID" given here is the same column name that Post
            // writes into the event insert and passes to the sibling check.
            var elovezetesParams = new ElovezetesParams
            {
                GetDataSource = this.DSElovezetes,
                GetForeignKeyName = "NevFelugyeletID",
                GetMasterControl = this.MyMasterControl,
                GetMasterPage = this.MyMasterPage,
                GetTabPanel = this.TabPanelElovezetes,
                GetTempControl = this.TempControlElovezetes,
                IsModal = modal
            };
            MyElovezetesControl.init(elovezetesParams);


            // ------GYHIV OTHER PARAMS-------

            MyGyHivCommon = addHatarozatAndAdatlapButton(this, MyMasterPage);

            MyMasterControl.addEventVisiblePluss(null, null);

            // On the first load of a modal window opened directly for editing, the record is
            // loaded straight away through OnSelect, without a grid click.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(sender, e);
            }
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // Runs after the postback events, so it sees the resolution date that loadNevVetAdatok
            // has just written. Its text must be in M/d/yyyy form, or ParseExact throws a
            // FormatException.
            if (TextBoxNevVetHatKelte.Text != string.Empty)
            {
                var date = DateTime.ParseExact(TextBoxNevVetHatKelte.Text, "M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // Example: "3/15/2017" gives year 2017 and the label "Jogerős:". "1/2/2018" gives
                // 2018 and the label "Végleges:".
                if (date.Date.Year < 2018)
                {
                    InputDateElhHatJogero_.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateElhHatJogero_.LabelDate = "Végleges:";
                }
            }
        }

        public void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            // The sibling check is shown only when PUB_TOBBGYERMEK is set and the Post button is
            // visible. It is filled with the chosen client's ID, the table name and the case
            // number, and it is cleared when no client is chosen.
            MyTesokCheck.Visible = PUB_TOBBGYERMEK && this.MyMasterControl.getPostButton().Visible;
            if (!MyUgyfelAdatok.IsNull) MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), this.MyMasterControl.getTBName(), MyUgyAdatFej.GetUgyiratszam,
                "Ugyiratszam", "UgyfelID"); else MyTesokCheck.clear();
        }

        public void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = false;
        }

        #region  Edit címû elem mûködése
        public void OnEdit(object sender, ImageClickEventArgs e)
        {
            Edit();
        }
        public void OnEditDontClose(object sender, ImageClickEventArgs e)
        {
            Edit(true);
        }

        public void Edit(bool DontClose = false)
        {

            // Nothing is saved when validation fails.
            if (!ValidateData())
            {
                return;
            }

            // First the client and representative user controls are copied into their hidden DB
            // text boxes, so that the master control's Edit writes their values.
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();

            using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }

                // The request is saved on its own connection before the main record. The ID it
                // returns goes into TextBoxDBKerelemID, so the main row stores it.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, con);
            }

            // The checked measures are written to a single string column.
            // fillCheckBoxListFromString in OnSelect reverses this.
            TextBoxDBIntezkedes_.Text = getCheckBoxListToString(CheckBoxListIntezkedes);

            // createUserControls and removeUserControls(false) must surround MyMasterControl.Edit.
            // Without them the fields inside the user controls' panels would not be part of
            // PanelAdatok during the save.
            createUserControls();

            MyMasterControl.Edit(true, null, false, null, DontClose);

            removeUserControls(false);
            // In a window opened directly for editing, the window is closed only if the save
            // raised no error.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                windowClosePage(this);
            }

            EnablePanels();
        } // procedure Edit

        #endregion

        #region  Post címû elem mûködése
        public void OnPost(object sender, ImageClickEventArgs e)
        {
            Post();
        }
        public void OnPostDontClose(object sender, ImageClickEventArgs e)
        {
            Post(true);
            // After Post(true) has run, validation and the error flag are checked again. Only a
            // successful save shows the print and data-sheet controls.
            if (ValidateData() && !MyMasterControl.IsPostError)
            {
                MyGyHivCommon.PrintControlVisible = true;
                MyGyHivCommon.AdatlapControlVisible = true;
            }
        }

        public void Post(bool DontClose = false)
        {
            if (!ValidateData())
            {
                return;
            }

            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();

            // Here the request save, the main insert, the event insert and the sibling insert
            // share one open connection.
            using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, con);
                TextBoxDBIntezkedes_.Text = getCheckBoxListToString(CheckBoxListIntezkedes);

                createUserControls();

                // The master control inserts the record with the same temporary-control setup as
                // Edit.
                MyMasterControl.Post(con, true, false, null, DontClose);

                removeUserControls(false);

                // On a failed insert the method stops here. No new ID is stored, no event row is
                // written and the window stays open.
                if (MyMasterControl.IsPostError)
                {
                    return;
                }
                if (DontClose)
                {
                    // Keeps the new ID so that getID can return it while the page stays on the
                    // record.
                    Session[GyHivCommon.SESSION_MYNEWID] = MyMasterControl.getPostedNewID();
                }

                // Writes an event row by putting the new record's ID and the "NevFelugyeletID"
                // column name into the shared SQL template.
                execSqlcon(con, string.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "NevFelugyeletID"));

                // additional data deposit

                if (!MyTesokCheck.IsEmpty)
                    MyTesokCheck.execute(con, this.MyMasterControl.getTBName(), this.MyMasterControl.getPostedNewID(), "UgyfelID", string.Empty, string.Empty, string.Empty, string.Empty,
                    "NevFelugyeletID", MyMasterControl, DontClose);
            }

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                windowClosePage(this);
            }

            EnablePanels();
        } // procedure Post
        #endregion

        #region  New címû elem mûködése
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            // Passing true fills the representative title dropdowns through fillOnState with aktiv
            // true, while OnSelect leaves aktiv null.
            fillOnState(true);

            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();
            MyHatarozatAdatai.resetControls();
            MyMegszAdatai.resetControls();

            using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }

                MyKepviseloAdatai.resetDataControls(con);
                MyKepviseloAdatai2.resetDataControls(con);

                // Reloads the client fields from TextBoxDBUgyfelID, so they match whatever value
                // the new-record form holds.
                MyUgyfelAdatok.loadFromTextBoxDB(con);

                fillCheckBoxListFromString(CheckBoxListIntezkedes, string.Empty);
                
                // Adatok1Panel is cleared separately, since it is not one of the user controls
                // reset above.
                clearPanelsContent(Adatok1Panel);

                PanelVisibilities();
                EnablePanels();
                MyKepviseloAdatai.IsGYGyamFixed = true;
                // The summary fields for the linked records are refreshed from their current ID
                // boxes. loadBefI is outside the using block because it takes no connection.
                loadNevVetAdatok(con);
                loadSzemSzabKorl(con);
            }
            loadBefI();

            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        } // procedure New
        #endregion

        #region  Select címû elem mûködése
        private void OnSelect(object sender, EventArgs e)
        {
            fillOnState();

            // The user-control fields are moved into PanelAdatok before SelectedIndex, so the
            // selected row's values are loaded into them as well.
            createUserControls();
            using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }

                MyMasterControl.SelectedIndex(con, new[] { PanelAdatok });

                // -------EGYÉB ADATOK--------
                MyUgyfelAdatok.loadFromTextBoxDB(con);

                // Depends on SelectedIndex having just filled TextBoxDBKerelemID.
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, con);

                MyKepviseloAdatai.loadDataControls(con);
                MyKepviseloAdatai2.loadDataControls(con);

                // Select passes true, while Edit and Post pass false. The flag is passed unchanged
                // to every removeControls call and to MyFelulvControls.
                removeUserControls(true);

                MyUgyAdatFej.refresh();
                // Rebuilds the checked measures from the string column that Edit and Post write
                // with getCheckBoxListToString.
                fillCheckBoxListFromString(CheckBoxListIntezkedes, TextBoxDBIntezkedes_.Text);

                szinez(null, null);
                // ------GYHIV KIEGÉSZÍTÉSEK-------------

                PanelVisibilities(); // amelyik panelnek nincs tartalma, azt elrejti
                DisablePanels();
                MyKepviseloAdatai.IsGYGyamFixed = true;
                loadNevVetAdatok(con);
                loadSzemSzabKorl(con);
            }
            loadBefI();

            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        } // procedure Select
        #endregion

        #region  Back és  Cancel címû elem mûködése
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            // Clearing the stored new ID means getID falls back to the grid selection.
            Session[GyHivCommon.SESSION_MYNEWID] = null;
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                windowClosePage(this);
            }
            EnablePanels();
        }
        #endregion

        #region  TemporaryControls
        public void createUserControls()
        {
            // The first three panels are copied with true and Adatok1Panel with false. The out
            // lists record what moved so removeUserControls can undo it.
            copyPanelToPanel(MyHatarozatAdatai.AdatPanel, this.PanelAdatok, true, out FromMyHat, out ToMyHat);

            copyPanelToPanel(MyUgyAdatFej.AdatPanel, this.PanelAdatok, true, out FromMyUgy, out ToMyUgy);

            copyPanelToPanel(MyMegszAdatai.AdatPanel, PanelAdatok, true, out FromMyMegsz, out ToMyMegsz);
            copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);

            MyFelulvControls.createUserControls();
        }

        public void removeUserControls(bool KellMentes)
        {
            // Reverses the four copies from createUserControls, using the lists those copies
            // filled. Each call passes the same flag.
            removeControls(this.FromMyHat, this.ToMyHat, this.PanelAdatok, KellMentes);

            removeControls(this.FromMyUgy, this.ToMyUgy, this.PanelAdatok, KellMentes);

            removeControls(this.FromMyMegsz, this.ToMyMegsz, this.PanelAdatok, KellMentes);
            removeControls(this.FromAdatok1, this.ToAdatok1, this.PanelAdatok, KellMentes);

            MyFelulvControls.removeUserControls(KellMentes);
        }
        #endregion

        #region  Kiegészítõ funkciók

        #region  Grid

        // szinezes
        public void szinez(object sender, System.EventArgs e)
        {
            // Colours the whole grid. GridViewData_RowDataBound below colours one row as it is
            // bound.
            GyHivCommon.szinezes(GridViewData);
        }
        private void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            GyHivCommon.szinezes(GridViewData, e.Row);
        }
        #endregion // Grid

        #region PanelVisibilities
        public void PanelVisibilities()
        {
            // The returned flag controls the visibility of the termination-reason label and
            // dropdown.
            var vanMegsz = setPanelAndUserControlsVisibilities(MyUgyAdatFej, MyHatarozatAdatai, MyMegszAdatai, Adatok1Panel, TabPanelFelulvizsgalat);

            setControlsVisible(vanMegsz, LabelMegszOk, DropDownListMegszOk);
        }
        #endregion // PanelVisibilities

        #region  Validate data
        public bool ValidateData()
        {
            return true;
        }
        #endregion // ValidateData

        #region  DisablePanels
        public void DisablePanels()
        {

        }
        #endregion // DisablePanels

        #region  EnablePanels
        public void EnablePanels()
        {

        }
        #endregion // EnablePanels

        public void fillOnState(bool? aktiv = null)
        {
            // Null, as passed by OnSelect, and true, as passed by OnNew, are both forwarded
            // unchanged to the two representatives' title dropdowns.
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv);
            MyKepviseloAdatai2.fillKepviseloTitulusDDL(aktiv);
        }

        #region Events
        private void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        private void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        private void OnBirosag(object sender, ImageClickEventArgs e)
        {
            BrowseControlBirosagIDBrowse.execute(sender, TextBoxInPairsBirosagID_,
                MyMasterControl, PanelAdatok, PAGE_BIROSAG,
                PK_JOGISZ, TABLE_JOGISZ);

        }

        private void OnElhHatGyHivatalID(object sender, ImageClickEventArgs e)
        {
            BrowseControlElhHatGyHivatalID.execute(sender, TextBoxInPairsElhHatGyHivatalID_,
                MyMasterControl, PanelAdatok, PAGE_GYAMHAT,
                PK_JOGISZ, TABLE_JOGISZ);

        }

        private void OnNevVetID(object sender, ImageClickEventArgs e)
        {
            // The browse page URL carries the current client's UgyfelID and modal mode. The
            // summary fields are reloaded only when execute returns false.
            var kellFrissites = this.BrowseControlElhHatGyHivatalID.execute
                (sender, this.TextBoxInPairsNevVetID_,
                MyMasterControl, PanelAdatok, "./NevelesbeVett.aspx?MODAL=1" + "&UgyfelID=" + this.MyUgyfelAdatok.UgyfelID,
                "ID", "GyHivNevelesbeVettMain");

            if (!kellFrissites)
            {
                using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                    {
                        con.Open();
                    }
                    loadNevVetAdatok(con);
                }
            }
        }

        private void OnNevVetIDDEL(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsNevVetID_.resetData();
            using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                this.loadNevVetAdatok(con);
            }
        }

        private void loadNevVetAdatok(SqlConnection con)
        {
            // Reads the placement's deciding office name (through a subselect on JogiSzemely), the
            // resolution date and the final date. The values go into three read-only text boxes,
            // matched by column name through FieldControlPeer.
            SqlViews.fillSqlFieldsToControl(con, "select (select Nev from JogiSzemely where JogiSzemelyID = GyHivNevelesbeVettMain.HatGyHivatalID) HatGyHivatal, HatKelte, HatJogero from GyHivNevelesbeVettMain where ID={0}",
                numericIdOrEmpty(TextBoxInPairsNevVetID_.TextId),
                new FieldControlPeer("HatGyHivatal", TextBoxNevVetHatGYHIV),
                new FieldControlPeer("HatKelte", TextBoxNevVetHatKelte),
                new FieldControlPeer("HatJogero", TextBoxNevVetHatJogeros));
        }

        private void OnSzemSzabKorl(object sender, ImageClickEventArgs e)
        {
            var kellFrissites = this.BrowseControlSzemSzabKorlID.execute
                (sender, this.TextBoxInPairsSzemSzabKorlID_,
                MyMasterControl, PanelAdatok, "./GyermekSzemSzabKorl.aspx?MODAL=1" + "&UgyfelID=" + this.MyUgyfelAdatok.UgyfelID,
                "ID", "GyHivGyermekSzemSzabKorl");

            if (!kellFrissites)
            {
                using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                    {
                        con.Open();
                    }
                    loadSzemSzabKorl(con);
                }
            }
        }

        private void OnSzemSzabKorlDEL(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsSzemSzabKorlID_.resetData();
            using (var con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                this.loadSzemSzabKorl(con);
            }
        }

        private void loadSzemSzabKorl(SqlConnection con)
        {
            // Puts the restriction record's final date into TextBoxSzemSzabKorlKezdo, in the same
            // way as loadNevVetAdatok.
            SqlViews.fillSqlFieldsToControl(con, "select HatJogero from GyHivGyermekSzemSzabKorl where ID={0}",
                numericIdOrEmpty(TextBoxInPairsSzemSzabKorlID_.TextId),
                new FieldControlPeer("HatJogero", TextBoxSzemSzabKorlKezdo));
        }

        private static string numericIdOrEmpty(string textId)
        {
            // Only an int, written back with invariant culture, goes into the SQL text, and
            // anything else becomes empty. Examples: " 42" gives "42", "-5" gives "-5", and "12a"
            // or "" gives "".
            return int.TryParse(textId, out var id) ? id.ToString(System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
        }

        private void OnBefIID(object sender, ImageClickEventArgs e)
        {
            var kellFrissites = this.BrowseControlSzemSzabKorlID.execute
                (sender, this.TextBoxInPairsBefIID_,
                MyMasterControl, PanelAdatok, PAGE_GYERMEKOTTHON,
                PK_JOGISZ, TABLE_JOGISZ);
            if (!kellFrissites)
            {
                loadBefI();
            }
        }
        private void OnBefIIDDEL(object sender, ImageClickEventArgs e)
        {
            // Only the displayed institution type is cleared. The ID box is not reset here.
            BefogadoIntTipus.Text = string.Empty;
        }
        private void loadBefI()
        {
            // An empty or non-numeric ID clears the type label and skips the query.
            if (string.IsNullOrEmpty(TextBoxInPairsBefIID_.TextId) || !int.TryParse(TextBoxInPairsBefIID_.TextId, out var befIID))
            {
                this.OnBefIIDDEL(null, null);
            }
            else
            {
                // befIID is an int here, so only digits and a possible minus sign go into the
                // query. The first column of the first row is the type, with NULL turned into ''.
                var tipus = (string)(getValueFromSql<System.Data.DataRowCollection>(
                "select isnull(Tipus,'') Tipus from jogiszemely where JogiszemelyID = " + befIID,
                    null, null, true)[0][0]);

                try
                {
                    // Takes the first GYOTipusok entry whose second element equals the type and
                    // whose third is "1", and shows its first element. If there is no match,
                    // list[0] throws, the catch swallows it, and BefogadoIntTipus keeps its
                    // previous text.
                    var list = ListaData.ToArray3List(JogiSzemely.GYOTipusok).Where(n => n[1].Equals(tipus) && n[2].Equals("1")).ToList();
                    BefogadoIntTipus.Text = list[0][0];
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion
        #endregion
    } // class NevFelugyelet : System.Web.UI.Page
} // namespace kozszolgalati.pages.GyamHivatal
