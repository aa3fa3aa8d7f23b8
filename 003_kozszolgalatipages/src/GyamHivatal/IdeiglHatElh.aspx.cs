
/*
 * Runs an ASP.NET Web Forms edit page for one master record: a grid with a filter, detail panels,
 * a temp-table tab (PanelMegv) and an Elovezetes tab, all driven through the master page's
 * MasterControl. Page_Load disables the master control's default New/Post/Edit/Select handlers and
 * attaches this page's own. It also fills the dropdowns and initializes the embedded user controls
 * and browse popups. Select, Post and Edit copy the user controls' data panels into PanelAdatok
 * with createUserControls, let MasterControl read or write PostPanels, then undo the copy with
 * removeUserControls. The OnSelecting flag stops the reset helpers from clearing IDs while a
 * record loads, and ViewState remembers which controls were disabled for a locked record until
 * EnablePanels restores them.
 */
using BelneDex;

using static kozszolgalati.Fuggvenyek;

using kozszolgalati.Classes;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.GyamHivatal.Common;
using static kozszolgalati.pages.GyamHivatal.Common.ListaData;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class IdeiglHatElh : System.Web.UI.Page, Classes.IServerSideValidator, kozszolgalati.pages.Common.IEditUserControl, IIntezkedesMain, ILezarhatoAdatok, Common.IFillDataOnState, IEditPostDontClose

    {

        /// <summary>
        /// Both master references are assigned at the top of every Page_Load, and each handler
        /// below relies on them being set for the current request.
        /// </summary>
        private WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;

        /// <summary>
        /// While the master's cancel button is hidden, the grid's selected ID is returned;
        /// otherwise the ID comes from the session key that Post(true) fills after a save and
        /// OnBackCancel sets to null.
        /// </summary>
        public string getID()
        {
            return !MyMasterControl.getCancelButton().Visible ? MyMasterControl.getSelectedID() : Session[GyHivCommon.SESSION_MYNEWID].ToString();
        }

        public int getIntezkedesKod()
        {
            return 17004;
        }
        /// <summary>
        /// Set to true only inside OnSelect, from just after fillOnState until the end, and reset
        /// to false at the start of each Page_Load. The reset* helpers read it so that IDs just
        /// loaded from the record are kept instead of being cleared.
        /// </summary>
        private bool OnSelecting = false;
        /// <summary>
        /// Created in Page_Load by addHatarozatAndAdatlapButton; OnPostDontClose switches its print
        /// and datasheet controls on after a successful save.
        /// </summary>
        private GyHivCommon MyGyHivCommon = null;
       

        #region teljeskoruhagyatek
        /// <summary>
        /// Each From/To pair is filled by TempTables.copyPanelToPanel in createUserControls and
        /// handed back to TempTables.removeControls in removeUserControls. Page fields are not kept
        /// between requests, so both calls must happen in the same request, as they do in OnSelect,
        /// Edit and Post.
        /// </summary>
        private List<System.Web.UI.Control> FromMyHat = null, ToMyHat = null;
        private List<System.Web.UI.Control> FromMyUgy = null, ToMyUgy = null;
        private List<System.Web.UI.Control> FromAdatok1 = null, ToAdatok1 = null;
        private List<System.Web.UI.Control> FromMyMegsz = null, ToMyMegsz = null;

        #endregion

        /// <summary>
        /// A new array is built on every access. MasterControl's SelectedIndex, Post and Edit read
        /// and write the data controls inside these panels.
        /// </summary>
        private Panel[] PostPanels
        {
            get { return new Panel[] { PanelAdatok, PanelGondAdatai, PanelGondSzemely, PanelGondozas_GyermekOtthon, PanelGondozas_LakasOtthon, PanelGondozas_JavitoIntezet, PanelStatBesorol }; }
        }
        /// <summary>
        /// The panels that DisablePanels locks when the request is closed and that EnablePanels
        /// unlocks. These differ from PostPanels: they include the header control's AdatPanel and
        /// the temp-table panel PanelMegv.
        /// </summary>
        private Panel[] panels
        {
            get { return new Panel[] { PanelAdatok, MyUgyAdatFej.AdatPanel, PanelMegv }; }
        }




        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            OnSelecting = false;

            // The lists are rebuilt on the first load and also on any postback where
            // DropDownListGondozasTipus arrives with no items, so the dropdowns are never left
            // empty.
            if (!IsPostBack
                ||
                DropDownListGondozasTipus.Items.Count == 0
                )
            {
                GyHivCommon.setGridMegnevezesek(GridViewData);

                #region fillDropDowns
                Control_Functions.fillControlWithArray2(DropDownListGondozasTipus, IdeigElh.GondozasTipusok, false, false);
                Control_Functions.fillControlWithArray2(DropDownListSzuloiMegsz_BirDontes_, Common.ListaData.Common.BirosagiDontes, false, false);
                Control_Functions.fillControlWithArray2(DropDownListElh_BirDontes_, Common.ListaData.Common.BirosagiDontes, false, false);
                InputDropDownMElhelyezes_.loadFromArray(IdeigElh.GondozasTipusok, false);
                Control_Functions.fillControlWithArray2(DropDownListMHatTipus_, Common.ListaData.Common.HatarozatVegzes, false, false);
                Control_Functions.fillControlWithArray2(DropDownListStatEljMegszunt, IdeigElh.StatEljMegszunt, false, false);
                Control_Functions.fillControlWithArray2(DropDownListSzuloiMegszSzulo_, IdeigElh.KireVonatkozik, false, false);
                Control_Functions.fillControlWithArray2(DropDownListElh_Helye_, IdeigElh.BirosagiElhelyezes, false, false);
                Control_Functions.fillControlWithArray2(DropDownListEljMegszuntEsIntezkedes, IdeigElh.StatEljMegszuntIntezkedessel, false, false);
                InputDropDownHatEredmeny.loadFromArrayAktiv(IdeigElh.FelulvUtanEredmeny2, true);
                #endregion

                Control_Functions.setKotelezo(LabelGondHelye);
            }

            // Binds the grid, its filter, the tab container and PanelAdatok to the view
            // "GyHivIdeiglHatElhMain" with key column "ID". IsPostBack is passed along so
            // first-load work happens once.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainerAdatok, PanelAdatok, "GyHivIdeiglHatElhMain", "ID", dsMaster, IsPostBack, ImageButtonReturn);
            if (MyMasterControl.isModal())
            {
                if (MyMasterControl.isSzerkesztesFirstWhenPageLoad()) MyMasterControl.getReturnButton().Visible = true;
            }
            // Both "don't close" buttons are made visible on every request; their handlers below
            // run Post(true) and Edit(true).
            MyMasterControl.setCanEditDontCloseButtonVisible( true );
            MyMasterControl.setCanPostDontCloseButtonVisible( true );
            MyMasterControl.getNewButton().Click += OnNew;
            // Each disable call comes before the matching += so that this page's OnPost,
            // OnPostDontClose, OnEdit, OnEditDontClose and OnSelect take the master's place. Event
            // subscriptions are not kept across postbacks in ASP.NET, so they are attached again
            // on every load.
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
            // Cancel, Back and Return all share OnBackCancel, which clears the session ID and may
            // close the window.
            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;



            // The temp control's own add, save and select handlers are swapped for OnMegvElhAdd,
            // OnMegvElhSave and OnMegvElhSelect. These copy values between the visible inputs and
            // the hidden TextBoxDB fields that the temp table stores.
            TempControlMegv.disableNewHandler();
            TempControlMegv.disableSaveHandler();
            TempControlMegv.ButtonAdd.Click += OnMegvElhAdd;
            TempControlMegv.ButtonSave.Click += OnMegvElhSave;

            TempControlMegv.disableSelectHandler();
            TempControlMegv.GridViewtemp.SelectedIndexChanged += OnMegvElhSelect;



            /// kodtarak fill
            if (!IsPostBack)
            {
                // Runs only on the first request.
                MyMasterPage.SetControlMax(PanelKodtarak, null, null);
            }


            // Selection handlers that show or hide dependent panels; the same methods are also
            // called directly with null arguments to refresh visibility.
            DropDownListGondozasTipus.SelectedIndexChanged += OnGondSelect;

            (InputDropDownMElhelyezes_.GetControl as ListControl).SelectedIndexChanged += OnElhChange;
            DropDownListElh_Helye_.SelectedIndexChanged += OnBirosagiElhelyezes;
            DropDownListStatEljMegszunt.SelectedIndexChanged += OnStatMegszunt;
            (InputDropDownHatEredmeny.GetControl as ListControl).SelectedIndexChanged += OnFelulvEredmenyChange;
          

            /// ugyadatfej control
            MyUgyAdatFej.KerelemInit(this, PanelAdatok, MyMasterPage);
            // The header control's meginditva and eljaras-allapot dropdowns both lead to
            // PanelVisibilities.
            MyUgyAdatFej.initPanelsEngedelyezes(PanelMegv);
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += OnMeginditvaChange;
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += OnEljAllapotChange;


            /// maganszemely controls

            MyApaAdatok.init(this, PanelAdatok, null);
            // MyAnyaAdatok receives MyApaAdatok, so the two person controls are linked. Both are
            // given to MyUgyfelAdatok together with the two representative controls.
            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok, null);
            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage);
            // Each representative control is bound to a hidden ID box and a titulus box.
            // saveDataControls and loadDataControls move data through these during Post, Edit and
            // OnSelect.
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);
            MyKepviseloAdatai2.init(this, PanelAdatok, MyMasterPage);
            MyKepviseloAdatai2.initDataControls(TextBoxDBKepviselo2ID, TextBoxDBKepviselo2Titulus);
            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai, null, MyKepviseloAdatai2,true);
            // The same client-browse control type is reused for the third-party person of the
            // court placement; it is bound to TextBoxDBElh_HelyeHarmadikSz_ and has no linked
            // person controls.
            MyElhHarmadikSzemely.init(TextBoxDBElh_HelyeHarmadikSz_, Page, MyMasterPage, PanelAdatok,null,null,null,null,null,false);
            MyCopySzulokToKepviselo.init(MyAnyaAdatok, MyApaAdatok,MyKepviseloAdatai,MyKepviseloAdatai2);
            // MyGyamKirendelesAdatai is given the header's beerkezes control, the Jogero box of
            // MyMegszAdatai and the client ID box. It is refreshed whenever the client changes or
            // a record is selected.
            MyGyamKirendelesAdatai.init(Page, MyMasterControl, PanelAdatok, MyUgyAdatFej.GetBeerkezesControl, MyMegszAdatai.GetJogeroTextBoxDB, TextBoxDBUgyfelID, "1");


            // Two handlers go on the same browse button: OnUgyfelBrowse, and OnUgyfelDelete
            // registered with the extra true flag.
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, OnUgyfelBrowse);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, OnUgyfelDelete, true);

            /// kapcsolodo popupok

            PopupSzuloiMegsz_Birosag.myInit(BrowseButtonSzuloiMegsz_BirosagIDBrowse, GyHivCommon.TABLE_JOGISZ, TextBoxInPairsSzuloiMegsz_BirosagID_, GyHivCommon.PK_JOGISZ, Adat1Panel);
            PopupBirosagMegNev.myInit(BrowseButtonElh_BirosagIDBrowse, GyHivCommon.TABLE_JOGISZ, TextBoxInPairsElh_BirosagID_, GyHivCommon.PK_JOGISZ, Adat1Panel);
            PopupGondozas_TermSzemely.myInit(BrowseButtonGondozas_TermSzemelyID_Browse, GyHivCommon.TABLE_UGYFEL, TextBoxInPairsGondozas_TermSzemelyID, GyHivCommon.PK_UGYFEL, PanelGondSzemely);
            PopupGondozas_TermSzemely.ButtonOK.Click += OnHozzatartBrowse;
            BrowseButtonGondozas_TermSzemelyID_Browse.ImageDeleteButton.Click += OnHozzatartDelete;
            PopupGondozas_Intezmeny.myInit(BrowseButtonGondozas_IntezmenyID_Browse, GyHivCommon.TABLE_JOGISZ, TextBoxInPairsGondozas_IntezmenyID, GyHivCommon.PK_JOGISZ, PanelGondozas_GyermekOtthon);
            PopupGondozas_Intezmeny.ButtonOK.Click += OnGondIntezm;
            BrowseButtonGondozas_IntezmenyID_Browse.ImageDeleteButton.Click += OnGondIntezmDelete;
            PopupGondozas_LakasOtthon.myInit(BrowseButtonGondozas_LakasOtthonID_Browse, GyHivCommon.TABLE_JOGISZ, TextBoxInPairsGondozas_LakasOtthonID, GyHivCommon.PK_JOGISZ, PanelGondozas_LakasOtthon);
            PopupGondozas_LakasOtthon.ButtonOK.Click += OnLakasOtthBrowse;
            BrowseButtonGondozas_LakasOtthonID_Browse.ImageDeleteButton.Click += OnLakasOtthDelete;
            PopupGondviselo_Term_Szem.myInit(BrowseButtonMegvGondozas_TermSzemelyIDBrowse, GyHivCommon.TABLE_UGYFEL, TextBoxInPairsMegvGondozas_TermSzemelyID, GyHivCommon.PK_UGYFEL, PanelMegvGondSzemely);
            PopupGondviselo_Term_Szem.ButtonOK.Click += OnMegvElhTermSz;
            BrowseButtonMegvGondozas_TermSzemelyIDBrowse.ImageDeleteButton.Click += OnMegvElhTermSzDel;
            PopupGyermekOtthon.myInit(BrowseButtonMegvGondozas_IntezmenyIDBrowse, GyHivCommon.TABLE_JOGISZ, TextBoxInPairsMegvGondozas_IntezmenyID, GyHivCommon.PK_JOGISZ, PanelMegvGondozas_GyermekOtthon);
            PopupGyermekOtthon.ButtonOK.Click += OnMegvElhInt;
            BrowseButtonMegvGondozas_IntezmenyIDBrowse.ImageDeleteButton.Click += OnMegvElhIntDel;
            PopupMegvGondozas_LakasOtthon.myInit(BrowseButtonMegvGondozas_LakasBrowse, GyHivCommon.TABLE_JOGISZ, TextBoxInPairsMegvLakas, GyHivCommon.PK_JOGISZ, PanelMegvGondozas_LakasOtthon);
            PopupMegvGondozas_LakasOtthon.ButtonOK.Click += OnMegvElhLakas;
            BrowseButtonMegvGondozas_LakasBrowse.ImageDeleteButton.Click += OnMegvElhLakasDel;
            PopupJavIntezet.myInit(BrowseButtonGondozas_JavIntezetID_Browse, GyHivCommon.TABLE_JOGISZ, TextBoxInPairs_JavIntezetID, GyHivCommon.PK_JOGISZ, PanelGondozas_JavitoIntezet);
            PopupJavIntezet.ButtonOK.Click += OnJavIntezet;
            BrowseButtonGondozas_JavIntezetID_Browse.ImageDeleteButton.Click += OnJavIntezetDel;

            

            // The returned helper is kept so OnPostDontClose can later show the print and
            // datasheet controls.
            MyGyHivCommon = GyHivCommon.addHatarozatAndAdatlapButton(this, MyMasterPage);
            
            MyMasterControl.addEventVisiblePluss(null, null);
            // szinez recolors the whole grid after each master event, and RowDataBound colors rows
            // as they bind. The direct call colors the grid on requests where no event fires.
            MyMasterControl.addToAllEvents(szinez, szinez, szinez);
            GridViewData.RowDataBound += GridViewData_RowDataBound;
            szinez(null, null);

            // The modal flag is read once and passed both to the temp control and to the
            // temp-table registration. That registration links the temp tab to the view
            // "GyHivIdeiglHatElhMegv" through the foreign key "IdeiglHatElhID".
            bool m = MyMasterControl.isModal();
            TempControlMegv.initPage(PanelMegv, MyMasterPage, m, null, null, MyUgyAdatFej.IsLezart);
            MyMasterControl.putListTempTable(new TempOperation(TabPanelMegv.ID, TempControlMegv, DSMegv, "GyHivIdeiglHatElhMegv", "IdeiglHatElhID", "ID", MyMasterPage, m));


            // The Elovezetes tab is wired the same way, through the same foreign key
            // "IdeiglHatElhID".
            Common.ElovezetesParams paramss = new ElovezetesParams
            {
                GetDataSource = DSElovezetes,
                GetForeignKeyName = "IdeiglHatElhID",
                GetMasterControl = MyMasterControl,
                GetMasterPage = MyMasterPage,
                GetTabPanel = TabPanelElovezetes,
                GetTempControl = TempControlElovezetes,
                IsModal = m
            };

            MyElovezetesControl.init(paramss);


            // On the first load of a modal window in edit-first mode no grid click will happen, so
            // the record is loaded at once by calling OnSelect directly.
            if ((!IsPostBack) && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(null, null);
            }
        }

        /// <summary>
        /// Runs after all control events, so the date it reads is the value that was loaded or
        /// posted during this request.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (TextBoxDBSzuloiMegsz_KeresetlevelKelte_.Text != String.Empty)
            {
                // The text must match "M/d/yyyy" exactly under the invariant culture; otherwise
                // ParseExact throws FormatException. For example, "3/15/2017" gives year 2017 and
                // the label "Jogerős:", while "1/2/2018" gives "Végleges".
                DateTime dt = DateTime.ParseExact(TextBoxDBSzuloiMegsz_KeresetlevelKelte_.Text,
                    "M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                if (dt.Year < 2018)
                {
                    InputDateMHatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateMHatJogero.LabelDate = "Végleges";
                }
            }

       

        }
        #region tesok


        #region ugyfelbrowse
        /// <summary>
        /// Copies the chosen client ID into the hidden DB box before refreshing
        /// MyGyamKirendelesAdatai, which reads that client ID box from its init call.
        /// </summary>
        private void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            TextBoxDBUgyfelID.Text = MyUgyfelAdatok.UgyfelID;
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // A newly constructed SqlConnection is closed, so this check always leads to Open.
                // The same pattern repeats in the handlers below.
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();

                }
                MyGyamKirendelesAdatai.refresh(con);
            }

            // The tesok check follows the visibility of the Post button. It is filled for the
            // chosen client, or cleared when the client control is null.
            MyTesokCheck.Visible = MyMasterControl.getPostButton().Visible;
            if (!MyUgyfelAdatok.IsNull)
                MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), MyMasterControl.getTBName(), MyUgyAdatFej.GetUgyiratszam, "Ugyiratszam", "UgyfelID");
            else MyTesokCheck.clear();
            
            
        }
        private void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = false;
        }
        /// <summary>
        /// Returns early when no row was picked. Otherwise the address is read with the picked
        /// row's TextId.
        /// </summary>
        private void OnLakasOtthBrowse(object sender, ImageClickEventArgs e)
        {
            if (TextBoxInPairsGondozas_LakasOtthonID.Text.Equals(string.Empty))
            {
                return;
            }

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();

                }
                loadLakasOtth(con);
            }

        }

        #region lakasotthonbrowse

        private void OnLakasOtthDelete(object sender, ImageClickEventArgs e)
        {
            resetLakasOtthon();
        }
        #endregion
        /// <summary>
        /// Runs SQL_JOGISZ_CIM for the lakas-otthon TextId and writes the "Cim" column into the
        /// address box. resetLakasOtthon also calls it after clearing the ID.
        /// </summary>
        private void loadLakasOtth(SqlConnection con)
        {
            SqlViews.fillSqlFieldsToControl(
                con,
                SqlViews.SQL_JOGISZ_CIM,
                TextBoxInPairsGondozas_LakasOtthonID.TextId,
                new FieldControlPeer("Cim", TextBoxGondozas_LakasOtthonCim)
            );
        }


        #endregion

        #region gondozasintezmbrowse

        private void OnGondIntezm(object sender, ImageClickEventArgs e)
        {
            if (TextBoxInPairsGondozas_IntezmenyID.Text.Equals(string.Empty))
            {
                return;
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();

                }
                loadIntezm(con);
            }

        }

        #region intezmDelete

        private void OnGondIntezmDelete(object sender, ImageClickEventArgs e)
        {
            resetGyermOtthon();
        }

        #endregion

        /// <summary>
        /// Only a TextId that parses as a long reaches the query. A null, empty or non-numeric
        /// TextId, such as "abc", clears the address and type boxes instead. A value such as " 42 "
        /// is trimmed, parsed to 42 and formatted back as "42" with the invariant culture.
        /// </summary>
        private void loadIntezm(SqlConnection con)
        {
            long intezmenyID;
            if (string.IsNullOrEmpty(TextBoxInPairsGondozas_IntezmenyID.TextId)
                || !long.TryParse(TextBoxInPairsGondozas_IntezmenyID.TextId.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out intezmenyID))
            {
                Control_Functions.ClearTextBoxes(
                TextBoxGondozas_IntezmenyCim,
                TextBoxGondozas_GYOTipus
                );
            }
            else
            {
                // The query is built with string.Format from the parsed ID and a view made from
                // the GYOTipusok list using its "id" and "nev" fields. The "Cim" and "Tipus"
                // result columns fill the two boxes.
                string queryString =
                    string.Format(
                    SqlViews.SQL_GYO_TIPUS_ES_CIM,
                    intezmenyID.ToString(CultureInfo.InvariantCulture),
                    ListaData.toView(WinIKSZ_Szoc.kodtarak.JogiSzemely.GYOTipusok,
                                "id",
                                "nev")
                                );


                SqlViews.fillSqlFieldsToControl(
                    con,
                    queryString,

                    new FieldControlPeer("Cim", TextBoxGondozas_IntezmenyCim),
                     new FieldControlPeer("Tipus", TextBoxGondozas_GYOTipus)
                    );
            }

        }




        #endregion

        #region gondSzemelyMegBrowse

        /// <summary>
        /// Unlike the other browse handlers, this one does not check for an empty selection.
        /// loadGondSzemelyData runs with whatever TextId the pair box holds.
        /// </summary>
        private void OnHozzatartBrowse(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                loadGondSzemelyData(con);
            }

        }


        #region delete

        private void OnHozzatartDelete(object sender, ImageClickEventArgs e)
        {
            resetGondSzemely();
        }

        #endregion

        #endregion

        #region GondMegvLakas

        /// <summary>
        /// Clears both the ID pair and the displayed address of the lakas-otthon on the temp-table
        /// tab.
        /// </summary>
        private void OnMegvElhLakasDel(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsMegvLakas.resetData();
            TextBoxMegvLakCime.Text = string.Empty;
        }

        private void OnMegvElhLakas(object sender, ImageClickEventArgs e)
        {
            if (TextBoxInPairsMegvLakas.Text.Equals(string.Empty))
            {
                return;
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                loadMegvElhLakas(con);

            }

        }

        #endregion

        #region foh javintezet
        private void OnJavIntezet(object sender, ImageClickEventArgs e)
        {

            if (TextBoxInPairs_JavIntezetID.Text.Equals(string.Empty))
            {
                return;
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                loadJavInt(con);


            }


        }

        private void OnJavIntezetDel(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairs_JavIntezetID.resetData();
            TextBoxGondozas_JavIntezetCim.Text = string.Empty;
        }

        #endregion

        #region GondMegvIntezm

        private void OnMegvElhIntDel(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsMegvGondozas_IntezmenyID.resetData();
            TextBoxMegvCime.Text = string.Empty;

        }
        private void OnMegvElhInt(object sender, ImageClickEventArgs e)
        {
            if (TextBoxInPairsMegvGondozas_IntezmenyID.Text.Equals(string.Empty))
            {
                return;
            }
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();

                }
                loadMegvElhInt(con);

            }
        }


        #endregion

        #region GondMegvTermSzdel

        /// <summary>
        /// After clearing the pair and the four detail boxes, loadGondMegvSzemelyData sees the
        /// empty Text, clears the boxes and returns without a query.
        /// </summary>
        private void OnMegvElhTermSzDel(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsMegvGondozas_TermSzemelyID.resetData();
            TextBoxMGSzul.Text = string.Empty;
            TextBoxMGAnyus.Text = string.Empty;
            TextBoxMGLakh.Text = string.Empty;
            TextBoxMGTarth.Text = string.Empty;
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();

                }
                loadGondMegvSzemelyData(con);

            }
        }

        private void OnMegvElhTermSz(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();

                }
                loadGondMegvSzemelyData(con);

            }
        }

        #endregion
        #endregion
        #region temps
        /// <summary>
        /// MySelectedIndexChanged loads the chosen temp row into the hidden TextBoxDB fields. The
        /// lines after it copy those values into the visible inputs, the reverse of OnMegvElhSave.
        /// </summary>
        private void OnMegvElhSelect(object sender, EventArgs e)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();

                }
                TempControlMegv.MySelectedIndexChanged(con);
                InputDropDownMElhelyezes_.Value = TextBoxDBMElhelyezes.Text;
                DropDownListMHatTipus_.SelectedValue = TextBoxDBMHatTipus.Text;
                TextBoxInPairsMegvGondozas_TermSzemelyID.loadDataNullable(TextBoxDBMUgyfelID.Text);
                InputDropDownHatEredmeny.Value = TextBoxDBHatEredmeny.Text;
                InputTextMElhMegvalt_Indoka.Text = TextBoxDBMElhMegvalt_Indoka.Text;

                // The hidden Indoka box is emptied once its text is in the visible input;
                // OnMegvElhSave copies it back from there.
                TextBoxDBMElhMegvalt_Indoka.Text = string.Empty;



                // TextBoxDBMJogiszID holds one ID whose meaning depends on the placement value.
                // With "O" it is loaded into the intezmeny pair, with "M" into the lakas pair, and
                // with any other value into neither.
                if (TextBoxDBMElhelyezes.Text.Equals("O"))
                {
                    TextBoxInPairsMegvGondozas_IntezmenyID.loadData(con, TextBoxDBMJogiszID.Text);
                }
                else if (TextBoxDBMElhelyezes.Text.Equals("M"))
                {
                    TextBoxInPairsMegvLakas.loadData(con, TextBoxDBMJogiszID.Text);
                }






                // All three detail loads run whatever the placement value. Afterwards the
                // visibility handlers show only the panel that matches the loaded placement and
                // result.
                loadMegvElhInt(con);
                loadMegvElhLakas(con);
                loadGondMegvSzemelyData(con);
                OnElhChange(null, null);
                OnFelulvEredmenyChange(null, null);



            }
        }

        /// <summary>
        /// Writes the visible inputs back to the hidden TextBoxDB fields before tempSave stores the
        /// temp row.
        /// </summary>
        private void OnMegvElhSave(object sender, ImageClickEventArgs e)
        {
            TextBoxDBMElhelyezes.Text = InputDropDownMElhelyezes_.Value;
            TextBoxDBMHatTipus.Text = DropDownListMHatTipus_.SelectedValue;
            TextBoxDBMUgyfelID.Text = TextBoxInPairsMegvGondozas_TermSzemelyID.TextId;
            TextBoxDBHatEredmeny.Text = InputDropDownHatEredmeny.Value;
            TextBoxDBMElhMegvalt_Indoka.Text = InputTextMElhMegvalt_Indoka.Text;
            InputTextMElhMegvalt_Indoka.Text = string.Empty;



            // TextBoxDBMJogiszID is set only for "O" or "M". For any other placement it keeps the
            // value it already held.
            if (TextBoxDBMElhelyezes.Text.Equals("O"))
            {
                TextBoxDBMJogiszID.Text = TextBoxInPairsMegvGondozas_IntezmenyID.TextId;
            }
            else if (TextBoxDBMElhelyezes.Text.Equals("M"))
            {
                TextBoxDBMJogiszID.Text = TextBoxInPairsMegvLakas.TextId;
            }

            TempControlMegv.tempSave();

        }

        /// <summary>
        /// Resets every input on the temp tab and refreshes panel visibility before tempNew starts
        /// a blank temp row.
        /// </summary>
        private void OnMegvElhAdd(object sender, ImageClickEventArgs e)
        {

            InputDropDownMElhelyezes_.reset();
            DropDownListMHatTipus_.SelectedIndex = 0;
            TextBoxInPairsMegvGondozas_TermSzemelyID.resetData();
            TextBoxInPairsMegvGondozas_IntezmenyID.resetData();
            TextBoxInPairsMegvLakas.resetData();
            InputDropDownHatEredmeny.reset();
            InputTextMElhMegvalt_Indoka.Text = string.Empty;

            OnElhChange(null, null);
            OnFelulvEredmenyChange(null, null);
            TempControlMegv.tempNew();

        }
        #endregion

        #region loads
        #region general
        /// <summary>
        /// Runs SQL_UGYFEL_ADATOK_2 for the chosen person's TextId and maps the SzulHelyIdo,
        /// AnyjaNeve, AllandoCim and THely columns onto four display boxes.
        /// </summary>
        private void loadGondSzemelyData(SqlConnection con)
        {
            SqlViews.fillSqlFieldsToControl(
                con,
                SqlViews.SQL_UGYFEL_ADATOK_2,
                TextBoxInPairsGondozas_TermSzemelyID.TextId,
                new FieldControlPeer("SzulHelyIdo", TextBoxGondozasTermSzemely_SzulHelyIdo),
                new FieldControlPeer("AnyjaNeve", TextBoxGondozasTermSzemely_Anyus),
                new FieldControlPeer("AllandoCim", TextBoxGondozasTermSzemely_LakHely),
                new FieldControlPeer("THely", TextBoxGondozasTermSzemely_THely)

            );
        }
        private void loadMegvElhLakas(SqlConnection con)
        {
            SqlViews.fillSqlFieldsToControl(
                con,
                SqlViews.SQL_JOGISZ_CIM,
                TextBoxInPairsMegvLakas.TextId,
                new FieldControlPeer("Cim", TextBoxMegvLakCime)
                );
        }

        private void loadJavInt(SqlConnection con)
        {
            SqlViews.fillSqlFieldsToControl(
                con,
                SqlViews.SQL_JOGISZ_CIM,
                TextBoxInPairs_JavIntezetID.TextId,
                new FieldControlPeer("Cim", TextBoxGondozas_JavIntezetCim)
                );
        }

        private void loadMegvElhInt(SqlConnection con)
        {
            SqlViews.fillSqlFieldsToControl(
                con,
                SqlViews.SQL_JOGISZ_CIM,
                TextBoxInPairsMegvGondozas_IntezmenyID.TextId,
                new FieldControlPeer("Cim", TextBoxMegvCime)
                );
        }

        /// <summary>
        /// With no person chosen, the four boxes are cleared and no query runs; otherwise the same
        /// person query as loadGondSzemelyData fills them.
        /// </summary>
        private void loadGondMegvSzemelyData(SqlConnection con)
        {
            if (TextBoxInPairsMegvGondozas_TermSzemelyID.Text.Equals(string.Empty))
            {
                Control_Functions.ClearTextBoxes(
                    TextBoxMGSzul,
                    TextBoxMGAnyus,
                    TextBoxMGLakh,
                    TextBoxMGTarth
                    );

                return;
            }
            SqlViews.fillSqlFieldsToControl(
                con,
                SqlViews.SQL_UGYFEL_ADATOK_2,
                TextBoxInPairsMegvGondozas_TermSzemelyID.TextId,
                new FieldControlPeer("SzulHelyIdo", TextBoxMGSzul),
                new FieldControlPeer("AnyjaNeve", TextBoxMGAnyus),
                new FieldControlPeer("AllandoCim", TextBoxMGLakh),
                new FieldControlPeer("THely", TextBoxMGTarth) 
                );
        }
        #endregion
        #region ===== resets
        #region resetlakasotthon
        /// <summary>
        /// Outside a record load the ID pair is cleared first, and the reload then works with the
        /// cleared ID. During OnSelect the ID read from the record stays, and its address is
        /// loaded.
        /// </summary>
        private void resetLakasOtthon()
        {
            if (!OnSelecting)
                TextBoxInPairsGondozas_LakasOtthonID.resetData();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                loadLakasOtth(con);
            }

        }
        #endregion
        #region resetjavintezet
        /// <summary>
        /// Same pattern as resetLakasOtthon, for the javito-intezet pair and its address.
        /// </summary>
        private void resetJavIntezet()
        {
            if (!OnSelecting)
                TextBoxInPairs_JavIntezetID.resetData();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                loadJavInt(con);
            }
        }
        #endregion
        #region reset gyermekotthon
        /// <summary>
        /// Same pattern, for the gyermekotthon pair. loadIntezm clears the address and type boxes
        /// when the ID is empty.
        /// </summary>
        private void resetGyermOtthon()
        {
            if (!OnSelecting)
                TextBoxInPairsGondozas_IntezmenyID.resetData();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();

                }
                loadIntezm(con);
            }
        }
        #endregion
        #region reset GondSzemely
        /// <summary>
        /// Same pattern, for the person pair and its four detail boxes.
        /// </summary>
        private void resetGondSzemely()
        {
            if (!OnSelecting)
                TextBoxInPairsGondozas_TermSzemelyID.resetData();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();

                }
                loadGondSzemelyData(con);
            }
        }
        #endregion
        #endregion
        #endregion

        #region events

        #region stat

        private void OnStatMegszunt(object sender, EventArgs e)
        {
            // The four dependent controls are shown only when the selected value is "B"; every
            // other value hides them.
            Control_Functions.setControlsVisible(DropDownListStatEljMegszunt.SelectedValue.Equals("B"), LabelStatEljMegszIntezke, DropDownListEljMegszuntEsIntezkedes, GraphicalCheckBoxEljMegszuntEsVedelembeVet, GraphicalCheckBoxEljMegszuntEsGyermjAlapellatas);
        }

        #region birosagielhelyezes
        private void OnBirosagiElhelyezes(Object sender, EventArgs e)
        {
            try
            {
                // Any exception thrown while reading the selection is caught and ignored, and the
                // panel keeps its previous visibility.
                PanelElhHarmadikSzemely.Visible = DropDownListElh_Helye_.SelectedValue.Equals("C");
            }
            catch (Exception)
            {
            }
        }

        #endregion



        #endregion
        #region stat

        private void OnFelulvEredmenyChange(object sender, EventArgs e)
        {
            // The value "M" shows the change panel and makes InputDropDownMElhelyezes_ required;
            // any other value hides the panel and drops the requirement.
            PanelFelulvGondHelyMegvalt.Visible = InputDropDownHatEredmeny.Value.Equals("M");
            InputDropDownMElhelyezes_.Required = PanelFelulvGondHelyMegvalt.Visible;
        }

        #endregion
        #region valtozas
        private void OnElhChange(object sender, EventArgs e)
        {

            // All three panels are hidden first, so at most one is visible after the checks below.
            Control_Functions.setControlsVisible(
                false,
                PanelMegvGondSzemely, PanelMegvGondozas_GyermekOtthon, PanelMegvGondozas_LakasOtthon);

            // The IsNullOrEmpty guard is needed because "H3NL".Contains("") is true. Contains does
            // a substring test, so single values such as "H" or "N" match, and so would a longer
            // value like "3N".
            if (!string.IsNullOrEmpty(InputDropDownMElhelyezes_.Value) && "H3NL".Contains(InputDropDownMElhelyezes_.Value))
            {
                PanelMegvGondSzemely.Visible = true;
            }
            else if (InputDropDownMElhelyezes_.Value.Equals("O"))
            {
                PanelMegvGondozas_GyermekOtthon.Visible = true;
            }
            else if (InputDropDownMElhelyezes_.Value.Equals("M"))
            {
                PanelMegvGondozas_LakasOtthon.Visible = true;
            }
        }


        private void OnEljAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        #endregion
        #region meginditva

        private void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();        
        }

        #endregion

        /// <summary>
        /// Works like OnElhChange for the main placement, with the extra value "J". Each branch
        /// also runs its reset helper, which clears the previous ID outside a record load and keeps
        /// it during OnSelect.
        /// </summary>
        private void OnGondSelect(object sender, EventArgs e)
        {
            Control_Functions.setControlsVisible(
                    false,
                    PanelGondSzemely, PanelGondozas_GyermekOtthon, PanelGondozas_LakasOtthon, PanelGondozas_JavitoIntezet
                    );


            if (!string.IsNullOrEmpty(DropDownListGondozasTipus.SelectedValue) && "H3NL".Contains(DropDownListGondozasTipus.SelectedValue))
            {
                PanelGondSzemely.Visible = true;
                resetGondSzemely();
            }
            else if (DropDownListGondozasTipus.SelectedValue.Equals("O"))
            {
                PanelGondozas_GyermekOtthon.Visible = true;
                resetGyermOtthon();
            }
            else if (DropDownListGondozasTipus.SelectedValue.Equals("M"))
            {
                PanelGondozas_LakasOtthon.Visible = true;
                resetLakasOtthon();
            }
            else if (DropDownListGondozasTipus.SelectedValue.Equals("J"))
            {
                PanelGondozas_JavitoIntezet.Visible = true;
                resetJavIntezet();
            }
        }


        /// <summary>
        /// fillOnState(true) passes true as the aktiv argument when refilling both representatives'
        /// titulus lists. The user controls are then reset, and client data is reloaded from the
        /// hidden box on an open connection.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            fillOnState(true);
            MyUgyAdatFej.resetUgyAlapadatokControls();
            MyUgyAdatFej.resetKerelemControls();
            MyHatarozatAdatai.resetControls();
            MyMegszAdatai.resetControls();
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {

                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();

                }
                MyKepviseloAdatai.resetDataControls(con);
                MyKepviseloAdatai2.resetDataControls(con);
                MyUgyfelAdatok.loadFromTextBoxDB(con);

            }


            TempTables.clearPanelsContent(
                Adat1Panel,
                PanelGondAdatai,
                PanelGondSzemely,
                PanelGondozas_GyermekOtthon,
                PanelGondozas_LakasOtthon,
                PanelGondozas_JavitoIntezet,
                PanelStatBesorol
                );

            // The delete handlers clear every placement pair. OnGondSelect then shows the panel
            // matching the current dropdown value.
            OnHozzatartDelete(null, null);
            OnGondIntezmDelete(null, null);
            OnJavIntezetDel(null, null);
            OnLakasOtthDelete(null, null);
            OnGondSelect(null, null);
            PanelVisibilities();

            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;

            // Restores any controls that were disabled when a locked record was selected before,
            // so a new record starts editable.
            EnablePanels();
        }


        #region select
        /// <summary>
        /// Order matters here. The panels are cleared, the titulus lists are refilled, OnSelecting
        /// is raised, and only then are the user-control panels copied into PanelAdatok, so
        /// SelectedIndex fills them along with the page's own controls.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            TempTables.clearPanelsContent(
                Adat1Panel,
                PanelGondAdatai,
                PanelGondSzemely,
                PanelGondozas_GyermekOtthon,
                PanelGondozas_LakasOtthon,
                PanelGondozas_JavitoIntezet,
                PanelStatBesorol
                );

            fillOnState();
            OnSelecting = true;

            createUserControls();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {

                con.Open();
                MyMasterControl.SelectedIndex(
                    con,
                    PostPanels
                    );
                // Passes true when undoing the copy after a load, while Edit and Post pass false
                // after a save.
                removeUserControls(true);

                MyUgyfelAdatok.loadFromTextBoxDB(con);

                MyKepviseloAdatai.loadDataControls(con);
                MyKepviseloAdatai2.loadDataControls(con);

                // With OnSelecting still true, OnGondSelect shows the matching panel without
                // clearing the loaded ID. The browse handlers then load the details for each ID,
                // and those with an empty-selection check skip an unset ID.
                OnGondSelect(sender, null);

                /// hozzarendelt szemelyek adatainak betoltese

                OnHozzatartBrowse(sender, null);
                OnGondIntezm(sender, null);
                OnLakasOtthBrowse(sender, null);
                MyUgyAdatFej.refresh();
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, con);

                MyGyamKirendelesAdatai.refresh(con);

            }
            PanelVisibilities();
            // DisablePanels locks the panels when the loaded record is closed. OnSelecting is
            // lowered only after every reset path has run.
            DisablePanels();
            OnSelecting = false;
            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        }
        #endregion
        #endregion




        #region edit post


        public void OnEdit(object sender, ImageClickEventArgs e)
        {
            Edit( false);

        }

        public void OnEditDontClose(object sender, ImageClickEventArgs e)
        {
            Edit(true);

        }

        /// <summary>
        /// ValidateData returns true, so the guard lets every call through.
        /// </summary>
        public void Edit(bool DontClose = false)
        {
            if (ValidateData() == false)
            {
                return;
            }

            // The user controls write their values into hidden DB boxes first, so
            // MasterControl.Edit finds them inside PostPanels.
            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();

                }
                // saveKerelem returns the kerelem ID, which is written back before Edit so the
                // updated record stores it.
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, con);
                createUserControls();
                MyMasterControl.Edit(con, true, null, false, PostPanels, DontClose);
                removeUserControls(false);

            };
            // In edit-first mode the window closes only when the save reported no error.
            // EnablePanels then undoes any lock.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError) Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            EnablePanels();
        }

       

        public void OnPost(object sender, ImageClickEventArgs e)
        {
            Post( false);

        }
        /// <summary>
        /// ValidateData runs again here, after Post(true) has finished.
        /// </summary>
        public void OnPostDontClose(object sender, ImageClickEventArgs e)
        {
            Post( true);
            // The print and datasheet buttons show only when validation and the save went through.
            if (ValidateData() && !MyMasterControl.IsPostError)
            {
                MyGyHivCommon.PrintControlVisible = true;
                MyGyHivCommon.AdatlapControlVisible = true;
            }
        }
        /// <summary>
        /// Same preparation as Edit, except that the user controls save in a different order and
        /// the connection is opened without a state check.
        /// </summary>
        public void Post(bool DontClose = false)
        {
            if (ValidateData() == false)
            {
                return;
            }
            MyKepviseloAdatai.saveDataControls();
            MyKepviseloAdatai2.saveDataControls();
            MyUgyfelAdatok.saveToTextBoxDB();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                con.Open();
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, con);
                createUserControls();
                MyMasterControl.Post(con, true, false, PostPanels, DontClose);
                removeUserControls(false);

                // On a failed post the method returns here. This skips the session ID, the event
                // insert, the tesok step, closing the window and EnablePanels.
                if (MyMasterControl.IsPostError)
                {
                    return;
                }

                if (DontClose)
                {
                    // Kept in the session so that getID returns the new record's ID while the page
                    // stays open.
                    Session[GyHivCommon.SESSION_MYNEWID] = MyMasterControl.getPostedNewID();
                }

                ///HaZM esemény felvétele a központi táblába
                DBFuncs.execSqlcon(con, String.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "IdeiglHatElhID"));

                // The tesok step runs only when the check holds entries. It uses the table name,
                // the new ID and the DontClose flag.
                if (!MyTesokCheck.IsEmpty)
                MyTesokCheck.execute(con, MyMasterControl.getTBName(), MyMasterControl.getPostedNewID(), "UgyfelID", "", "", "", "", "IdeiglHatElhID", MyMasterControl, DontClose);



            };

            // This line is reached only when the post succeeded, because the error path returned
            // earlier.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad()) Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            EnablePanels();
        }
        #endregion


        #region createremove


        /// <summary>
        /// Copies each user control's data panel into PanelAdatok and keeps the From/To lists for
        /// removeUserControls. The Adat1Panel copy passes false where the other three pass true.
        /// </summary>
        public void createUserControls()
        {
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);
            TempTables.copyPanelToPanel(MyUgyAdatFej.AdatPanel, PanelAdatok, true, out FromMyUgy, out ToMyUgy);
            TempTables.copyPanelToPanel(Adat1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);
            TempTables.copyPanelToPanel(MyMegszAdatai.AdatPanel, PanelAdatok, true, out FromMyMegsz, out ToMyMegsz);
        }

        /// <summary>
        /// Must follow createUserControls in the same request, because the From/To lists it passes
        /// on are set there.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyUgy, ToMyUgy, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);
            TempTables.removeControls(FromMyMegsz, ToMyMegsz, PanelAdatok, KellMentes);
        }


        #endregion
        #region onback


        /// <summary>
        /// Clearing the session key means getID no longer returns the last ID saved with
        /// Post(true).
        /// </summary>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            Session[GyHivCommon.SESSION_MYNEWID] = null;
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad()) Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            EnablePanels();
        }
        #endregion


          
        /// <summary>
        /// Applies the shared visibility rules to the header, határozat and megszüntetés controls
        /// and Adat1Panel, then re-applies the two local dropdown rules.
        /// </summary>
        public void PanelVisibilities()
        {
            GyHivCommon.setPanelAndUserControlsVisibilities(MyUgyAdatFej, MyHatarozatAdatai, MyMegszAdatai, Adat1Panel);
            OnBirosagiElhelyezes(null, null);
            OnStatMegszunt(null, null);
        }

        #region validate
        /// <summary>
        /// Every save path calls this first; returning true lets Post and Edit proceed.
        /// </summary>
        public bool ValidateData()
        {
            return true;
        }

        #endregion
        private void szinez(object sender, EventArgs e)
        {
            GyHivCommon.szinezes(GridViewData);
        }
        private void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            GyHivCommon.szinezes(GridViewData, e.Row);
        }

        #region lezarhato
        /// <summary>
        /// EnablePanels runs first, so an earlier disabled set is restored and cleared before a new
        /// one can be stored. Without this, a second lock would overwrite the saved list, and the
        /// first set of controls could never be restored.
        /// </summary>
        public void DisablePanels()
        {
            EnablePanels();
            MyUgyAdatFej.setLezartKerelem(MyUgyAdatFej.IsLezart);
           
            if (MyUgyAdatFej.IsLezart)
            {
                // The list returned by DisabledDataPanels is kept in ViewState, so a later
                // postback can re-enable exactly those controls.
                ViewState[Constants.VIEWS_CTRLSET] = Control_Functions.DisabledDataPanels(panels);
            }

        }

        public void EnablePanels()
        {
            // Does nothing when no lock is recorded. After restoring, the entry is set to null, so
            // a second call is also a no-op.
            if (ViewState[Constants.VIEWS_CTRLSET] == null)
            {
                return;
            }
            Control_Functions.EnabledDataPanels((List<string>)ViewState[Constants.VIEWS_CTRLSET], panels);
            ViewState[Constants.VIEWS_CTRLSET] = null;
        }
        #endregion

        /// <summary>
        /// The aktiv argument goes to both representatives' titulus lists: OnNew passes true, and
        /// OnSelect passes the default null.
        /// </summary>
        public void fillOnState(bool? aktiv = null)
        {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv, false, false);
            MyKepviseloAdatai2.fillKepviseloTitulusDDL(aktiv, false, false);

        }
    }
}
