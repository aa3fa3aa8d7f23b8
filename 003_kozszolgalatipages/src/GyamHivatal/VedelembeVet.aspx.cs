/*
 * Code-behind for a master/detail page that lists records in GridViewData, shows the selected one
 * in PanelAdatok and its tab panels, and saves it through the master page's MasterControl.
 * Page_Load replaces MasterControl's default new, post, edit, select and cancel handlers with this
 * page's own on every request. Saving runs a fixed sequence: validate, re-enable locked panels,
 * push user-control values into TextBoxDB fields, save the Kerelem row, copy the detail panels
 * into PanelAdatok with createUserControls, let MasterControl write the row, take the copies back
 * out, then store both checkbox lists in their link tables. Loading a record wraps
 * MasterControl.SelectedIndex in the same copy-and-remove pair and, when the Kerelem is closed,
 * disables the panels and keeps their prior state in ViewState.
 */
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.UserControls;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;

namespace kozszolgalati.pages.GyamHivatal
{
    public class VedelembeVet : System.Web.UI.Page, kozszolgalati.pages.Common.IEditUserControl, kozszolgalati.Classes.IServerSideValidator, IIntezkedesMain, kozszolgalati.pages.Common.ILezarhatoAdatok, Common.IFillDataOnState, IEditPostDontClose
    {
        #region objects
        WinIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Helper returned by GyHivCommon.addHatarozatAndAdatlapButton in Page_Load;
        /// OnPostDontClose uses it to show the print and Adatlap controls.
        /// </summary>
        GyHivCommon MyGyHivCommon = null;

        /// <summary>
        /// Panels that DisablePanels locks and EnablePanels restores; rebuilt in Page_Load on every
        /// request, which runs before any button or grid handler that uses it.
        /// </summary>
        Panel[] panels;
        /// <summary>
        /// Each From/To pair is filled by the out parameters of TempTables.copyPanelToPanel in
        /// createUserControls and handed back to TempTables.removeControls in removeUserControls,
        /// one pair per source panel. As instance fields they live only for the current request, so
        /// a create and its remove must happen in the same request.
        /// </summary>
        List<Control> FromMyHat = null, ToMyHat = null;
        List<Control> FromMyUgy = null, ToMyUgy = null;
        List<Control> FromMyMegsz = null, ToMyMegsz = null;
        List<Control> FromStat = null, ToStat = null;
        List<Control> FromAdatok1 = null, ToAdatok1 = null;
        List<Control> FromIsk = null, ToIsk = null;
        List<Control> FromOvi = null, ToOvi = null;
        List<Control> FromKoli = null, ToKoli = null;
        #endregion

        #region controls
        protected Label PageCaption;
        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected HtmlImage ImgDown;
        protected ImageButton ImageButtonReturn;
        protected UgyAdatFej MyUgyAdatFej;
        protected BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected BelneDex.TextBoxDB TextBoxDBUgyfelID;
        protected UgyfelAlapControl MyUgyfelAdatok;
        protected TesokCheck MyTesokCheck;
        protected BelneDex.TextBoxDB TextBoxDBKepviselo1ID;
        protected BelneDex.TextBoxDB TextBoxDBKepviselo1Titulus;
        protected KepviseloAdatai MyKepviseloAdatai;
        protected BelneDex.TextBoxDB TextBoxDBKepviselo2ID;
        protected BelneDex.TextBoxDB TextBoxDBKepviselo2Titulus;
        protected KepviseloAdatai MyKepviseloAdatai2;
        protected AnyaAdatok MyAnyaAdatok;
        protected ApaAdatok MyApaAdatok;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxApaGyermekkelEl;
        protected Panel Adatok1Panel;
        protected BreakLine BreakLine2;
        protected InputText InputTextMPSzama_;
        protected InputDate InputDateMPKelte_;
        protected InputDate InputDateMPJogero_;
        protected Label Label1;
        protected BelneDex.TextBoxInPairs TextBoxInPairsMPPartfogoID_;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlMPPartfogoID;
        protected HtmlGenericControl div3;
        protected InputText InputTextMPPartfogoCim;
        protected InputText InputTextMPMegszHatszam_;
        protected InputDate InputDateMPMegszKelte_;
        protected InputDate InputDateMPMegszJogero_;
        protected InputDate InputDateAtmGKerKelte_;
        protected InputDate InputDateAtmGHobbit_;
        protected BreakLine BreakLine5;
        protected HatarozatAdatok MyHatarozatAdatai;
        protected BreakLine BreakLine3;
        protected Label LabelCsaladGondozoID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsCsaladGondozoID_;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlCsaladGondozoIDBrowse;
        protected HtmlGenericControl csaladg_tarthely;
        protected TextBox TextBox_CsaladGTartHely_;
        protected InputText InputTextEgeszsegiAllapot_;
        protected BelneDex.TextBoxInPairs TextBoxInPairsVedonoID_;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlVedonoIDBrowse;
        protected TextBox TextBoxVedonoMHely;
        protected TextBox TextBoxVedonoTel;
        protected BelneDex.TextBoxInPairs TextBoxInPairsGyermekOrvosID_;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlGyermekOrvosIDBrowse;
        protected HtmlGenericControl Div1;
        protected TextBox TextBoxOsMhely;
        protected HtmlGenericControl Div2;
        protected TextBox TextBoxOsTel;
        protected BreakLine BreakLine6;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxIskSzun_;
        protected BreakLine BreakLine7;
        protected InputDropDown InputDropDownKoznevIntTipus_;
        protected BreakLine BreakLine4;
        protected Panel PanelIskola;
        protected InputText InputTextTanulmany_;
        protected Label LabelIskolaID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsIskolaID_;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlIskolaIDBrowse;
        protected Panel PanelOvi;
        protected Label LabelOvi;
        protected BelneDex.TextBoxInPairs TextBoxInPairsOviID_;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlOviIDBrowse;
        protected Panel PanelKollegium;
        protected Label LabelKollegiumID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKollegiumID_;
        protected WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlKollegiumIDBrowse;
        protected MegszAdatai MyMegszAdatai;
        protected BreakLine BreakLine1;
        protected InputText InputTextFeljegyzesek;
        protected GOHome GOHomeBasic;
        protected AjaxControlToolkit.TabPanel TabPanelElovezetes;
        protected Panel PanelElovezetes;
        protected WinIKSZ_Szoc.UserControls.TempControl TempControlElovezetes;
        protected SqlDataSource DSElovezetes;
        protected ElovezetesControl MyElovezetesControl;
        protected AjaxControlToolkit.TabPanel TabPanelFelulvizsgalat;
        protected FelulvControls MyFelulvControls;
        protected AjaxControlToolkit.TabPanel TabPanelFelulvizsgalatMP;
        protected MegelPartfFelulvControls MyMegelPartfFelulvControls;
        protected AjaxControlToolkit.TabPanel TabPanelStatisztika;
        protected Panel PanelStat;
        protected SqlDataSource SqlDataSource_VeszOka;
        protected CheckBoxList CheckBoxListVeszOka;
        protected Literal Literal2;
        protected DropDownList DropDownListKshFelulvKimenetelID_;
        protected InputDate InputDateKshFelulvIntezk_;
        protected SqlDataSource DSElrendeltIntStat;
        protected Panel DivElrendeltInt;
        protected CheckBoxList CBLElrendeltIntStat;
        #endregion


        #region IIntezkedesMain
        /// <summary>
        /// Returns the grid's selected ID while the cancel button is hidden. While it is visible,
        /// returns the ID that Post(true) stored in the session after an insert; OnBackCancel sets
        /// that session entry to null.
        /// </summary>
        public string getID()
        {
            return !MyMasterControl.getCancelButton().Visible ? MyMasterControl.getSelectedID() : Session[GyHivCommon.SESSION_MYNEWID].ToString();
        }


        /// <summary>
        /// Fixed code reported through IIntezkedesMain; it does not depend on any page state.
        /// </summary>
        public int getIntezkedesKod()
        {
            return 17003;
        }
        #endregion

        #region IEditPostDontClose

        /// <summary>
        /// rekord szerkesztése sql hívás
        /// </summary>
        public void OnEdit(object sender, ImageClickEventArgs e)
        {
            Edit();
        }

        public void OnEditDontClose(object sender, ImageClickEventArgs e)
        {
            Edit(true);
        }

        /// <summary>
        /// The selected ID is read first because CheckListUpdate needs the key of the edited row.
        /// Validation runs before anything changes, so an invalid form returns with no database
        /// work and with any locked panels still locked.
        /// </summary>
        public void Edit(bool DontClose = false)
        {
            string oldId = MyMasterControl.getSelectedID();
            if (!ValidateData()) return;
            // Restores controls that DisablePanels switched off and clears the saved state before
            // values are collected.
            EnablePanels();
            // The customer control and both representative controls copy their on-screen values
            // into the TextBoxDB fields given to them in Page_Load, before MasterControl.Edit
            // reads the panel.
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                conn.Open();
                // saveKerelem returns the Kerelem key, which is written back into
                // TextBoxDBKerelemID so the row saved next carries it; the same connection serves
                // every later statement.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, conn);
                // The detail panels are copied into PanelAdatok only around MasterControl.Edit and
                // removed right after with false, so each create has its matching remove within
                // this request.
                createUserControls();
                MyMasterControl.Edit(conn, true, null, false, null, DontClose);
                removeUserControls(false);
                // Both link tables are rewritten for the ID captured before the edit started.
                CheckListUpdate(conn, oldId);

                // When the page was opened straight into editing, the window closes only if
                // MasterControl reported no post error, so a failed save leaves the form open.
                if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError) Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        /// <summary>
        /// rekord felvétele sql hívással, az esetlegesen modal windowsként megnyitott vezérlő bezáródik. 
        /// </summary>
        /// <param name="e">nincs használatban igazság tartalma</param>
        public void OnPost(object sender, ImageClickEventArgs e)
        {
            Post();
        }
        /// <summary>
        /// Inserts without closing; then, if validation still passes and MasterControl reported no
        /// error, makes the print and Adatlap controls held by MyGyHivCommon visible.
        /// </summary>
        public void OnPostDontClose(object sender, ImageClickEventArgs e)
        {
            Post(true);
            if (ValidateData() && !MyMasterControl.IsPostError)
            {
                MyGyHivCommon.PrintControlVisible = true;
                MyGyHivCommon.AdatlapControlVisible = true;
            }
        }
        /// <summary>
        /// Rekord felvitele a adatbázisba. 
        /// </summary>
        /// <param name="DontClose">bezárjuk-e.</param>
        public void Post(bool DontClose = false)
        {
            // Same preparation as Edit, but no old ID is captured: the key of the new row is only
            // known after MasterControl.Post.
            if (!ValidateData()) return;
            EnablePanels();
            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();
            MyUgyfelAdatok.saveToTextBoxDB();
            
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                conn.Open();
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, conn);
                createUserControls();
                MyMasterControl.Post(conn, true, false, null, DontClose);
                removeUserControls(false);

                // On a failed insert nothing below runs: no session ID, link rows, event entry or
                // sibling handling, and the window stays open because this return leaves before
                // the close call.
                if (MyMasterControl.IsPostError) return;

                if (DontClose)
                {
                    // Kept in the session so getID can return the new record's key while the form
                    // stays open.
                    Session[GyHivCommon.SESSION_MYNEWID] = MyMasterControl.getPostedNewID();
                }
                // The link rows need the key generated by the insert, so they are written only
                // after MasterControl.Post succeeded.
                CheckListUpdate(conn, MyMasterControl.getPostedNewID());
                Fuggvenyek.DBFuncs.execSqlcon(conn, String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "VedelembeVetelID")); // itt a GyHivVedelembeVetelID összefüggő esemény bejegyzése, csak az insert végén kell beírni.
                // Sibling records are processed only when MyTesokCheck holds entries; it is filled
                // in OnUgyfelBrowse and cleared in OnNew and OnSelect.
                if (!MyTesokCheck.IsEmpty)
                    MyTesokCheck.execute(conn, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(), "UgyfelID", String.Empty, String.Empty, String.Empty, String.Empty, "VedelembeVetelID", MyMasterControl, DontClose);
            }
            // Runs after the connection has been disposed and is reached only when the insert
            // succeeded.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad()) Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
        }

        /// <summary>
        /// Ha az adatokkal nem vagyunk megelégedve visszatérünk, cancel gombnak. 
        /// Modal windons eseten pedig bezárjuk.
        /// </summary>
        /// <param name="e">nincs használatban, igaságtartalma van</param>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            // Clears the ID stored by Post(true); one handler serves the cancel, back and return
            // buttons.
            Session[GyHivCommon.SESSION_MYNEWID] = null;
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad()) Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            EnablePanels();
        }

        #endregion

        #region page events
        /// <summary>
        /// Runs on every request. Only filling of lists whose contents persist across postbacks is
        /// limited to the first load; event subscriptions and control initialisation are redone
        /// each time because handlers attached in code are not kept between requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                GyHivCommon.setGridMegnevezesek(GridViewData);

                // The option chosen here drives OnKoznevIntTipus.
                InputDropDownKoznevIntTipus_.loadFromArray(ListaData.VedelembeVetel.KoznevelesiTipusok);
            }
            // Binds the grid, filter control and dsMaster to the GyHivVedelembeVetelMain source
            // keyed by Q.ID; called on every request with IsPostBack passed through.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivVedelembeVetelMain", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);
            // In a modal window opened straight into editing the return button is shown.
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())MyMasterControl.getReturnButton().Visible = true;

            WinIKSZ_Szoc.UserControls.MasterControl.setPanelsColorToDefault(TabPanelStatisztika);

            // Filled on first load and also on any postback that arrives with an empty list, from
            // GyHivKodFelulvKimenetele ordered by KshID.
            if (!IsPostBack || DropDownListKshFelulvKimenetelID_.Items.Count == 0)
                Fuggvenyek.Control_Functions.fillControl(DropDownListKshFelulvKimenetelID_, "SELECT ID,Nev FROM GyHivKodFelulvKimenetele ORDER BY KshID", string.Empty, string.Empty, true);

            MyMasterControl.setCanEditDontCloseButtonVisible(true);
            MyMasterControl.setCanPostDontCloseButtonVisible(true);
            
            MyMasterControl.getNewButton().Click += OnNew;
            

            // Each default MasterControl handler is switched off with its disable call and this
            // page's handler is subscribed in its place, for post, post-without-close, edit,
            // edit-without-close and grid selection.
            MyMasterControl.disablePostHandler();
            MyMasterControl.disablePostDontCloseHandler();
            MyMasterControl.getPostButton().Click += OnPost;
            MyMasterControl.getPostDontCloseButton().Click += OnPostDontClose;

            MyMasterControl.disableEditHandler();
            MyMasterControl.disableEditDontCloseHandler();
            MyMasterControl.getEditButton().Click += OnEdit;
            MyMasterControl.getEditDontCloseButton().Click += OnEditDontClose;

            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += OnSelect;
            // OnBackCancel is attached to the cancel, back and return buttons alike.
            MyMasterControl.getCancelButton().Click += OnBackCancel;
            
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;

            MyUgyAdatFej.initPanelsEngedelyezes(new Panel[] { Adatok1Panel });
            MyUgyAdatFej.KerelemInit(this, PanelAdatok, MyMasterPage);

            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok);
            MyApaAdatok.init(this, PanelAdatok);
            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false,false,true);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyKepviseloAdatai2.init(this, PanelAdatok, MyMasterPage, false, false, true);
            MyKepviseloAdatai2.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);
            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            // The customer control receives the parent and representative controls initialised
            // just above, together with TextBoxDBUgyfelID.
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, this.Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai, null, MyKepviseloAdatai2);

            if (!IsPostBack)
            {
                // On first load the second MegszOka list is shown and filled with the active
                // MegszOka entries.
                MyMegszAdatai.MegszOka2Visible = true;
                MyMegszAdatai.GetMegszOka2Control.loadFromArrayAktiv(ListaData.VedelembeVetel.MegszOka, true);
            }
            // The same customer browse button gets two handlers, OnUgyfelBrowse with false and
            // OnUgyfelDelete with true; the partfogo browse control below is wired the same way.
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, OnUgyfelBrowse, false);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, OnUgyfelDelete, true);

            // Each browse control is pointed at the TextBoxInPairs that receives the picked ID
            // before its handler is attached.
            BrowseControlCsaladGondozoIDBrowse.setTargetMyControl(TextBoxInPairsCsaladGondozoID_);
            MyMasterControl.addEventToControl(BrowseControlCsaladGondozoIDBrowse, OnCsaladG, false);

            BrowseControlIskolaIDBrowse.setTargetMyControl(TextBoxInPairsIskolaID_);
            MyMasterControl.addEventToControl(BrowseControlIskolaIDBrowse, OnIskola, false);

            BrowseControlOviIDBrowse.setTargetMyControl(TextBoxInPairsOviID_);
            MyMasterControl.addEventToControl(BrowseControlOviIDBrowse, OnOvoda, false);

            BrowseControlKollegiumIDBrowse.setTargetMyControl(TextBoxInPairsKollegiumID_);
            MyMasterControl.addEventToControl(BrowseControlKollegiumIDBrowse, OnKollegium, false);

            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += OnMeginditvaChange;
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += OnAllapotChange;

            BrowseControlVedonoIDBrowse.setTargetMyControl(TextBoxInPairsVedonoID_);
            MyMasterControl.addEventToControl(BrowseControlVedonoIDBrowse, OnVedonoBrowse, false);

            BrowseControlGyermekOrvosIDBrowse.setTargetMyControl(TextBoxInPairsGyermekOrvosID_);
            MyMasterControl.addEventToControl(BrowseControlGyermekOrvosIDBrowse, OnGyermekOrvosBrowse, false);

            BrowseControlMPPartfogoID.setTargetMyControl(TextBoxInPairsMPPartfogoID_);
            MyMasterControl.addEventToControl(BrowseControlMPPartfogoID, OnPartfogoBrowse, false);
            MyMasterControl.addEventToControl(BrowseControlMPPartfogoID, OnPartfogoDEL, true);
            // Collects the page's own panels plus those exposed by the header and both review
            // controls; DisablePanels and EnablePanels act on exactly this set.
            panels = new Panel[] { PanelAdatok, MyUgyAdatFej.AdatPanel, MyFelulvControls.AdatPanel, MyFelulvControls.AdatPanel2, MyMegelPartfFelulvControls.AdatPanel, MyMegelPartfFelulvControls.AdatPanel2, PanelStat };

            // Each review control is bound to its own tab panel and its own foreign key column
            // name, FVedelembeVetelID and FKID.
            MyFelulvControls.init(this.Page, MyMasterPage, TabPanelFelulvizsgalat, PanelAdatok, "FVedelembeVetelID", false);
            MyMegelPartfFelulvControls.init(this.Page, MyMasterPage, TabPanelFelulvizsgalatMP, PanelAdatok, "FKID", false);

            bool IsModal = MyMasterPage.getMasterControl().isModal();
            // The Elovezetes control gets its data source, foreign key ElovezVedVetelID, temp
            // control, tab panel and the modal flag in one parameter object.
            ElovezetesParams Params = new ElovezetesParams
            {
                GetDataSource = DSElovezetes,
                GetForeignKeyName = "ElovezVedVetelID",
                GetMasterControl = MyMasterControl,
                GetMasterPage = MyMasterPage,
                GetTabPanel = TabPanelElovezetes,
                GetTempControl = TempControlElovezetes,
                IsModal = IsModal
            };
            MyElovezetesControl.init(Params);

            MyGyHivCommon = GyHivCommon.addHatarozatAndAdatlapButton(this, MyMasterPage);

            MyMasterControl.addEventVisiblePluss();
            
            #region kshFelülvizsgálat
            // The header's built-in Dontes change handling is disabled and replaced by OnDontes,
            // which calls runDontesChange itself and then sets MyMegszAdatai's panel.
            MyUgyAdatFej.disableDontesChange();
            MyUgyAdatFej.DontesControl.SelectedIndexChanged += OnDontes;
            #endregion
            ((ListControl)InputDropDownKoznevIntTipus_.GetControl).SelectedIndexChanged += OnKoznevIntTipus;
            // szinez is added to all three MasterControl event hooks and also called once per
            // load; RowDataBound colours each row as it is bound.
            MyMasterControl.addToAllEvents(szinez,szinez,szinez);
            GridViewData.RowDataBound += GridViewData_RowDataBound;
            szinez(null, null);
            
            // A modal window opened straight into editing loads the selected record on first load
            // without a grid click; OnSelect then runs with a null sender and argument.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(null, null);                
            }
        }

        /// <summary>
        /// Runs after postback event handlers, so the labels follow the date loaded or entered in
        /// this request. Both the MP and the MP Megsz labels depend only on the year of
        /// InputDateMPMegszKelte_: a 2017 date gives "Jogerős:" on both, 2018 or later gives
        /// "Végleges:". With that date empty the labels keep their current text.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (InputDateMPMegszKelte_.GetTextBoxDB.Text != String.Empty)
            {
                if (InputDateMPMegszKelte_.Date.Year < 2018)
                    InputDateMPJogero_.LabelDate = "Jogerős:";
                else
                    InputDateMPJogero_.LabelDate = "Végleges:";

                if (InputDateMPMegszKelte_.Date.Year < 2018)
                    InputDateMPMegszJogero_.LabelDate = "Jogerős:";
                else
                    InputDateMPMegszJogero_.LabelDate = "Végleges:";
            }
        }

        /// <summary>
        /// Shows at most one of PanelIskola, PanelOvi and PanelKollegium, for value "A", "B" or "C"
        /// respectively; for example "B" shows only PanelOvi, and any other value hides all three.
        /// </summary>
        private void OnKoznevIntTipus(Object sender, EventArgs e)
        {
            IskolaVisible = InputDropDownKoznevIntTipus_.Value.Equals("A");
            OvodaVisible = InputDropDownKoznevIntTipus_.Value.Equals("B");
            KollegiumVisible = InputDropDownKoznevIntTipus_.Value.Equals("C");
        }

        /// <summary>
        /// Write-only shortcuts to the Visible flag of each panel.
        /// </summary>
        private bool IskolaVisible { set { PanelIskola.Visible = value; } }
        private bool OvodaVisible { set { PanelOvi.Visible = value; } }
        private bool KollegiumVisible { set { PanelKollegium.Visible = value; } }

        #endregion

        #region eventhandlers
        /// <summary>
        /// A change of either the Allapot or the Meginditva control re-runs the full visibility
        /// logic.
        /// </summary>
        private void OnAllapotChange(Object sender, EventArgs e)
        {
            PanelVisibilities();
        }
        private void OnMeginditvaChange(Object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        #region kshFelülvizsgálat
        /// <summary>
        /// isEljarasMegszunt is checked first, so isElutasitva disables the Megsz panel only when
        /// isEljarasMegszunt is false; both other outcomes enable it. Example: megszunt true and
        /// elutasitva true leaves the panel enabled.
        /// </summary>
        private void OnDontes(Object sender, EventArgs e)
        {
            MyUgyAdatFej.runDontesChange();

            if (MyUgyAdatFej.isEljarasMegszunt)
                MyMegszAdatai.AdatPanel.Enabled = true;
            else if (MyUgyAdatFej.isElutasitva)
                MyMegszAdatai.AdatPanel.Enabled = false;
            else
                MyMegszAdatai.AdatPanel.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Ősök adatainak keresése. Survés keresés is lehetséges.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            // The sibling check shows only when GyHivCommon.PUB_TOBBGYERMEK is set and the post
            // button is visible. With a customer chosen it is filled from the customer's integer
            // ID, the table name, the Ugyirat number and the column names Ugyiratszam and
            // UgyfelID; with none it is cleared.
            MyTesokCheck.Visible = GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible;
            if (!MyUgyfelAdatok.IsNull)
                MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), MyMasterControl.getTBName(),MyUgyAdatFej.GetUgyiratszam,"Ugyiratszam","UgyfelID");
            else
                MyTesokCheck.clear();
        }

        public void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = false;
        }

        /// <summary>
        /// The address in InputTextMPPartfogoCim is reloaded from the ID now in
        /// TextBoxInPairsMPPartfogoID_ only when execute returns false; a true result leaves the
        /// field as it was.
        /// </summary>
        private void OnPartfogoBrowse(object sender, ImageClickEventArgs e)
        {
            if (!BrowseControlMPPartfogoID.execute(sender, TextBoxInPairsMPPartfogoID_, MyMasterControl, Adatok1Panel, GyHivCommon.PAGE_PARTFOGO, GyHivCommon.PK_UGYFEL, GyHivCommon.TABLE_UGYFEL,true))
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {
                    if (!conn.State.Equals(System.Data.ConnectionState.Open)) conn.Open();
                    loadMPartfogoAdatai(conn, TextBoxInPairsMPPartfogoID_.TextId, InputTextMPPartfogoCim);
                }
            }
        }

        void OnPartfogoDEL(Object sender, EventArgs e)
        {
            InputTextMPPartfogoCim.Text = String.Empty;
        }

        #region orvos
        /// <summary>
        /// The true branch is empty; on false the AlapCim and Telefon columns for the chosen ID are
        /// loaded into TextBoxOsMhely and TextBoxOsTel.
        /// </summary>
        private void OnGyermekOrvosBrowse(object sender, ImageClickEventArgs e)
        {
            if (BrowseControlGyermekOrvosIDBrowse.execute(sender, TextBoxInPairsGyermekOrvosID_, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_GYERMEKORVOS, GyHivCommon.PK_UGYFEL, GyHivCommon.TABLE_UGYFEL, true))
            {

            }
            else
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!conn.State.Equals(System.Data.ConnectionState.Open)) conn.Open();
                    loadOrvosAdatai(conn, TextBoxInPairsGyermekOrvosID_.TextId);
                }
            }            
        }

        /// <summary>
        /// Same pattern as the orvos browse, filling TextBoxVedonoMHely and TextBoxVedonoTel.
        /// </summary>
        private void OnVedonoBrowse(object sender, ImageClickEventArgs e)
        {
            if (BrowseControlVedonoIDBrowse.execute(sender, TextBoxInPairsVedonoID_, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_VEDONO, GyHivCommon.PK_UGYFEL, GyHivCommon.TABLE_UGYFEL, true))
            {

            }
            else
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!conn.State.Equals(System.Data.ConnectionState.Open)) conn.Open();
                    loadVedonoAdatai(conn, TextBoxInPairsVedonoID_.TextId);
                }
            }
        }


        /// <summary>
        /// Runs the browse with the JOGISZ page, key and table; no detail fields are loaded
        /// afterwards.
        /// </summary>
        private void OnIskola(object sender, ImageClickEventArgs e)
        {
            BrowseControlIskolaIDBrowse.execute(sender, TextBoxInPairsIskolaID_, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_ISKOLA, GyHivCommon.PK_JOGISZ, GyHivCommon.TABLE_JOGISZ, true);
        }

        private void OnOvoda(object sender, ImageClickEventArgs e)
        {
            BrowseControlIskolaIDBrowse.execute(sender, TextBoxInPairsOviID_, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_OVODA, GyHivCommon.PK_JOGISZ, GyHivCommon.TABLE_JOGISZ, true);
        }

        private void OnKollegium(object sender, ImageClickEventArgs e)
        {
            BrowseControlIskolaIDBrowse.execute(sender, TextBoxInPairsKollegiumID_, MyMasterControl, PanelAdatok, GyHivCommon.PAGE_KOLLEGIUM, GyHivCommon.PK_JOGISZ, GyHivCommon.TABLE_JOGISZ, true);
        }

        /// <summary>
        /// isBrowseMode is read before the filter and window calls; when it is true the method
        /// returns after browseWindow without loading anything. Otherwise the first column of the
        /// first row of SQL_UGYFEL_ELSODLEGES for the chosen ID goes into TextBox_CsaladGTartHely_.
        /// OnSelect also calls this to refresh that field.
        /// </summary>
        private void OnCsaladG(object sender, ImageClickEventArgs e)
        {
            bool Exit = BrowseControlCsaladGondozoIDBrowse.isBrowseMode(sender);
            WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(this,TextBoxInPairsCsaladGondozoID_,GyHivCommon.PK_UGYFEL,string.Empty);
            BrowseControlCsaladGondozoIDBrowse.browseWindow(this,sender,GyHivCommon.PAGE_CSALADG,PanelAdatok,GyHivCommon.TABLE_UGYFEL,TextBoxInPairsCsaladGondozoID_,null,null,MyMasterControl.getPanelBTN(),true,true);
            if (Exit) return;
            if (TextBoxInPairsCsaladGondozoID_.Text.Equals(String.Empty)) return;
            int csaladGondozoId;
            // An empty field, a TextId that is not an integer or a query with no rows returns
            // early and leaves the textbox unchanged; for example TextId "42" is formatted into
            // the query, "abc" stops here.
            if (!int.TryParse(TextBoxInPairsCsaladGondozoID_.TextId, out csaladGondozoId)) return;
            DataRowCollection loadResult = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(String.Format(SqlViews.SQL_UGYFEL_ELSODLEGES, csaladGondozoId), null, null, true);
            if (loadResult == null || loadResult.Count == 0)
            {
                return;
            }
            TextBox_CsaladGTartHely_.Text = loadResult[0][0].ToString();
        }

        /// <summary>
        /// Fills TextBoxVedonoMHely and TextBoxVedonoTel from the AlapCim and Telefon columns of
        /// SQL_UGYFEL_ALAPCIM for the given ID; OnNew passes String.Empty.
        /// </summary>
        private void loadVedonoAdatai(SqlConnection con, string id)
        {
            SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ALAPCIM, id, new FieldControlPeer(TextBoxVedonoMHely, "AlapCim"), new FieldControlPeer(TextBoxVedonoTel, "Telefon"));
        }

        private void loadOrvosAdatai(SqlConnection con, string id)
        {
            SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ALAPCIM, id, new FieldControlPeer(TextBoxOsMhely, "AlapCim"), new FieldControlPeer(TextBoxOsTel, "Telefon"));
        }

        /// <summary>
        /// Only the Cim column of SQL_UGYFEL_ELSODLEGES goes into the target; every caller in this
        /// page passes InputTextMPPartfogoCim.
        /// </summary>
        private void loadMPartfogoAdatai(SqlConnection con, string id, InputText target)
        {
            SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ELSODLEGES, id, new FieldControlPeer("Cim", target));
        }

        #endregion //orvos

        #endregion

        

        #region gombesemenyek
        /// <summary>
        /// Prepares the form for a new record: fillOnState(true), both checkbox lists rebuilt with
        /// ID "0", and the header, Hatarozat and Megsz controls reset before the connection opens.
        /// Inside it the representative controls, the Kerelem fields, Adatok1Panel and the customer
        /// are reset or reloaded, visibilities recomputed, and the three address lookups run with
        /// an empty ID. The sibling check is hidden and any locked panels re-enabled last.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            fillOnState(true);
            FillVedVetOkokCheckList("0");FillVedVetElrendeltIntCheckList("0");
            MyUgyAdatFej.resetUgyAlapadatokControls();
            MyHatarozatAdatai.resetControls();
            MyMegszAdatai.resetControls();
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open)) conn.Open();
                MyKepviseloAdatai.resetDataControls(conn);
                MyKepviseloAdatai2.resetDataControls(conn);
                MyUgyAdatFej.resetKerelemControls();
                TempTables.clearPanelsContent(Adatok1Panel);
                MyUgyfelAdatok.loadFromTextBoxDB(conn);
                PanelVisibilities();
                loadVedonoAdatai(conn, String.Empty);
                loadOrvosAdatai(conn, String.Empty);
                loadMPartfogoAdatai(conn, String.Empty, InputTextMPPartfogoCim);
            }
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            EnablePanels();

            }

        /// <summary>
        /// createUserControls runs before MasterControl.SelectedIndex so the copied detail controls
        /// are inside PanelAdatok while it loads, and removeUserControls is called afterwards with
        /// true, unlike the false used after saving.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            fillOnState();
            createUserControls();
            
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open)) conn.Open();
                MyMasterControl.SelectedIndex(conn, new Panel[] { PanelAdatok });
                MyUgyfelAdatok.loadFromTextBoxDB(conn);
                // Read right after SelectedIndex and used for both checkbox lists below.
                string id = MyMasterControl.getSelectedID();
                OnCsaladG(sender, null);
                MyKepviseloAdatai.loadDataControls(conn);
                MyKepviseloAdatai2.loadDataControls(conn);                

                removeUserControls(true);
                MyUgyAdatFej.refresh();

                // The Kerelem is loaded from the ID now in TextBoxDBKerelemID.
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, conn);
                szinez(null, null);
                PanelVisibilities();
                FillVedVetOkokCheckList(id);FillVedVetElrendeltIntCheckList(id);
                loadVedonoAdatai(conn, TextBoxInPairsVedonoID_.TextId);
                loadOrvosAdatai(conn, TextBoxInPairsGyermekOrvosID_.TextId);
                loadMPartfogoAdatai(conn, TextBoxInPairsMPPartfogoID_.TextId, InputTextMPPartfogoCim);
            }
            // Locking comes last, after every field is filled; DisablePanels locks only when the
            // Kerelem is closed.
            DisablePanels();
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        }

        #endregion

        #region createUserControl
        /// <summary>
        /// A userkontrollok a kontrollerekmégegyszeresíti, paraméteres módon, hogy tetszőleges helyen tudjuk az adatokat lekérni.
        /// OnSelect azaz listázás, szerkesztes, megnézés, onNew, azaz felvitel hivhatja, amikor új vagy szerkesztünk rekordot
        /// Remove a Post után hívódik, amikor az új értékek már eljutottak a kontrollerekbe és a szerver is fogadta, hogy tudja, hova kell írnia az adatot.
        /// </summary>
        public void createUserControls()
        {
            // The three user-control panels are copied with true, the five plain panels with
            // false; each call overwrites its field pair, so only the lists of the latest create
            // are left for removeUserControls.
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);
            TempTables.copyPanelToPanel(MyMegszAdatai.AdatPanel, PanelAdatok, true, out FromMyMegsz, out ToMyMegsz);
            TempTables.copyPanelToPanel(PanelStat, PanelAdatok, false, out FromStat, out ToStat);
            TempTables.copyPanelToPanel(Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);
            TempTables.copyPanelToPanel(PanelIskola, PanelAdatok, false, out FromIsk, out ToIsk);
            TempTables.copyPanelToPanel(PanelOvi, PanelAdatok, false, out FromOvi, out ToOvi);
            TempTables.copyPanelToPanel(PanelKollegium, PanelAdatok, false, out FromKoli, out ToKoli);

            // The two review controls keep their own copies and undo them in their own
            // removeUserControls.
            MyFelulvControls.createUserControls();
            MyMegelPartfFelulvControls.createUserControls();

        }

        /// <summary>
        /// A userkontrollok törlése.
        /// OnSelect azaz listázás, szerkesztes, megnézés, onNew, azaz felvitel hivhatja, amikor új vagy szerkesztünk rekordot
        /// Remove a Post után hívódik, amikor az új értékek már eljutottak a kontrollerekbe és a szerver is fogadta, hogy tudja, hova kell írnia az adatot.
        /// Az onNew véletlen felvitele ellen is véd minden esetben törlünk.
        /// Minden esetben, upcalltól függően a keletkezett userkontrollok törlése kötelezo.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            // Works from the lists saved by the latest createUserControls; KellMentes is passed
            // unchanged to every removeControls call and to both review controls. OnSelect passes
            // true, Edit and Post pass false.
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyMegsz, ToMyMegsz, PanelAdatok, KellMentes);
            TempTables.removeControls(FromStat, ToStat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
            TempTables.removeControls(FromIsk, ToIsk, PanelAdatok, KellMentes);
            TempTables.removeControls(FromOvi, ToOvi, PanelAdatok, KellMentes);
            TempTables.removeControls(FromKoli, ToKoli, PanelAdatok, KellMentes);

            MyFelulvControls.removeUserControls(KellMentes);
            MyMegelPartfFelulvControls.removeUserControls(KellMentes);
        }

        #endregion

        #region general


        /// <summary>
        /// Recolours the whole grid; its signature fits the MasterControl event hooks, and
        /// Page_Load and OnSelect call it with nulls.
        /// </summary>
        public void szinez(Object sender, EventArgs e)
        {
            GyHivCommon.szinezes(GridViewData);
        }


        private void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GyHivCommon.szinezes(GridViewData, e.Row);
        }

        /// <summary>
        /// GyHivCommon sets the visibility of the header-driven panels and both review tabs, then
        /// the Kozneveles type panels are reapplied from the current dropdown value.
        /// </summary>
        public void PanelVisibilities()
        {
            GyHivCommon.setPanelAndUserControlsVisibilities(MyUgyAdatFej, MyHatarozatAdatai, MyMegszAdatai, Adatok1Panel,TabPanelFelulvizsgalat,TabPanelFelulvizsgalatMP);
            OnKoznevIntTipus(null, null);
        }

        /// <summary>
        /// Blocks a save in one case only: HatSzamAsString is blank or whitespace, the next MP
        /// review date is filled, and its text sorts before today's date as formatted by
        /// formatDateNow(true). CompareTo compares strings, not dates, so the order is right only
        /// while both strings share the same sortable format. Every other combination returns true
        /// with no message.
        /// </summary>
        public bool ValidateData()
        {
            if ( String.IsNullOrWhiteSpace(MyMegszAdatai.HatSzamAsString) && MyMegelPartfFelulvControls.IsFilledMPKovFelulv
                 && MyMegelPartfFelulvControls.GetTextBoxDBMPKovFelulv.Text.CompareTo(Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true)) < 0)
            {
                MyMasterPage.setLBLMessage("A megelőző pártfogás felülvizsgálata esedékes, kérem adja meg a következő felülvizsgálat dátumát.", false);
                return false;
            } else return true;
        }

        /// <summary>
        /// Rebinds the option source and the list so every option is present, then checks the
        /// options whose IDs the query returns for FVedVetID equal to id; OnNew passes "0".
        /// </summary>
        private void FillVedVetOkokCheckList(string id)
        {
            SqlDataSource_VeszOka.DataBind();
            CheckBoxListVeszOka.DataBind();
            Fuggvenyek.Control_Functions.fillCheckBoxList(CheckBoxListVeszOka, "select FOkaID from GyHivVedelembeVetelOkok where FVedVetID={0}", id);
        }
        private void FillVedVetElrendeltIntCheckList(string id)
        {
            DSElrendeltIntStat.DataBind();
            CBLElrendeltIntStat.DataBind();
            Fuggvenyek.Control_Functions.fillCheckBoxList(CBLElrendeltIntStat, "select FElrIntID from GyHivVedVetElrendeltIntezkedesek where FVedVetID={0}", id);
        }

        /// <summary>
        /// For each list, builds an SQL string from its checked items and executes it on the
        /// caller's open connection: GyHivVedelembeVetelOkok with FOkaID and
        /// GyHivVedVetElrendeltIntezkedesek with FElrIntID, both keyed by FVedVetID equal to id.
        /// </summary>
        private void CheckListUpdate(SqlConnection conn, string id)
        {
            string upd = Fuggvenyek.Control_Functions.getSqlFromCheckBoxList(CheckBoxListVeszOka, "GyHivVedelembeVetelOkok", "FVedVetID", "FOkaID", id);
            Fuggvenyek.DBFuncs.execSqlcon(conn, upd);
            string upd2 = Fuggvenyek.Control_Functions.getSqlFromCheckBoxList(CBLElrendeltIntStat, "GyHivVedVetElrendeltIntezkedesek", "FVedVetID", "FElrIntID", id);
            Fuggvenyek.DBFuncs.execSqlcon(conn, upd2);            
        }

        /// <summary>
        /// EnablePanels runs first so any state saved earlier is restored and cleared before a new
        /// one is taken. The Kerelem lock flag is set from IsLezart every time, but the panels are
        /// disabled and their prior state stored in ViewState only when IsLezart is true.
        /// </summary>
        public void DisablePanels()
        {
            EnablePanels();
            MyUgyAdatFej.setLezartKerelem(MyUgyAdatFej.IsLezart);
            if (!MyUgyAdatFej.IsLezart) return;
            this.ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] = Fuggvenyek.Control_Functions.DisabledDataPanels(panels, true);
        }

        /// <summary>
        /// Does nothing when no state is stored; otherwise restores it to the same panels array and
        /// clears the entry, so a second call does nothing until DisablePanels stores a new state.
        /// </summary>
        public void EnablePanels()
        {
            if (ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] == null) return;
            List<string> masterControlsState = (List<string>)ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET];

            Fuggvenyek.Control_Functions.EnabledDataPanels(masterControlsState, panels, true);
            
            ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] = null;
        }

        #endregion

        #region fillOnState
        /// <summary>
        /// Refreshes the representative title dropdown; OnNew passes true, OnSelect leaves it null.
        /// </summary>
        public void fillOnState(bool? aktiv = null)
        {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv, false, true);
        }
        #endregion

    }
}
