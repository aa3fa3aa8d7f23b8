/*
 * Implements an ASP.NET Web Forms page that lists and edits one kind of master record through a
 * master control supplied by the master page, with several child tables handled as temporary
 * tables. Page_Load fills the lists on first load and optionally narrows the grid by an UgyfelID
 * query parameter. On every request it also detaches the master control's default button handlers,
 * attaches this page's own, and initialises the user controls and temp tables. OnNew and OnSelect
 * load the form, while Edit and Post copy user-control values into bound text boxes, save the
 * request record and delegate the row write to the master control. Both then store the checked
 * reasons in a link table on the same open connection. DisablePanels and EnablePanels share the
 * list of disabled controls through ViewState, and Page_LoadComplete picks date label texts from
 * one date's year.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using BelneDex;
using System.Data;

namespace kozszolgalati.pages.GyamHivatal
{
    [Obsolete("fillControl ok Connectionnal legyenek meghívva")]
    public partial class NevelesbeVett : Page, Classes.IServerSideValidator, IIntezkedesMain, pages.Common.ILezarhatoAdatok, pages.GyamHivatal.Common.IFillDataOnState
    {
        /// <summary>
        /// Assigned from Page.Master at the start of every Page_Load; fields are not kept between
        /// requests, so every handler depends on Page_Load having run earlier in the same request.
        /// </summary>
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// Obtained from the master page after the first-load fill block; getID and all button
        /// handlers use it.
        /// </summary>
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        /// <summary>
        /// Controls inside these panels are disabled by DisablePanels and re-enabled by
        /// EnablePanels; the array is rebuilt on every Page_Load and differs from DataPanels.
        /// </summary>
        private Panel[] panels;

        /// <summary>
        /// When the cancel button is visible, returns the ID that Post(true) stored in session;
        /// otherwise returns the grid's selected ID. OnBackCancel sets that session entry back to
        /// null.
        /// </summary>
        public string getID()
        {
            return MyMasterControl.getCancelButton().Visible ? Session[GyamHivatal.Common.GyHivCommon.SESSION_MYNEWID].ToString() : MyMasterControl.getSelectedID();
        }

        /// <summary>
        /// Returns a fixed constant for the IIntezkedesMain interface, the same for every record.
        /// </summary>
        public int getIntezkedesKod()
        {
            return 17006;
        }

        #region Common

        /// <summary>
        /// Set in Page_Load by addHatarozatAndAdatlapButton; OnPostDontClose uses it to show the
        /// print and adatlap controls after a successful save.
        /// </summary>
        Common.GyHivCommon MyGyHivCommon = null;

        /// <summary>
        /// Panels whose bound controls the master control reads on select and writes on Edit and
        /// Post. A new array is built on each get, including panels owned by the MyHatarozatAdatai,
        /// MyUgyAdatFej and MyMegszAdatai user controls.
        /// </summary>
        private Panel[] DataPanels
        {
            get
            {
                return new Panel[] { PanelAdatok, Adatok1Panel, MyHatarozatAdatai.AdatPanel, MyUgyAdatFej.AdatPanel,
            MyMegszAdatai.AdatPanel, PMegszOkaAdatok, PanelKovSzamadas};                
            }
        }

        #endregion

        #region PageLoad
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)Page.Master;
            // Runs on every request, outside the first-load block, so these controls are marked
            // again on postbacks as well.
            Fuggvenyek.Control_Functions.setKotelezo(
                InputDateFDijfAnyaKezd, InputTextFDijfAnyaOsszeg,
                InputDateFDijfApaKezd, InputTextFDijfApaOsszeg,
                InputDateFDijfEgyebKezd, InputTextFDijfEgyebOsszeg,
                LabelFSzamHatSzama, LabelFSzamHatKelt,
                InputTextFelulvMPSzama, InputTextFelulvMPKelte,
                LabelFHozzatartID
                );

            // Also runs on a postback when DropDownListGondSzuks has no items, so the lists are
            // rebuilt if their items were not restored.
            if (!IsPostBack || DropDownListGondSzuks.Items.Count == 0)
            {
                Common.GyHivCommon.setGridMegnevezesek(GridViewData);

                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListGondSzuks, Common.ListaData.NevelesbeVetel.GondSzuks, false, false);
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListElhelyezes, Common.ListaData.NevelesbeVetel.ELhelyezes, false, false);
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListElhelyezesNSZ, Common.ListaData.NevelesbeVetel.ELhelyezes_NSZ, false, false);
                Fuggvenyek.Control_Functions.fillControlWithArray2(DropDownListElhelyezesGYO, Common.ListaData.NevelesbeVetel.ELhelyezes_GYO, false, false);

                // A single connection serves the four database-filled lists and is disposed at the
                // end of the block.
                using (System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    myconn.Open();

                    Fuggvenyek.Control_Functions.fillControl(myconn, DropDownListMegszoka, "select ID,Nev from GyHivNevelesVetMegszoka where aktiv = 1 order by 2", "ID", "Nev", true);
                    // This query and the next both read GyHivNevelesVetOka rows with a KshID. Rows
                    // with AtmenetiTartos 'A' or 'T' fill the checkbox list, and rows with '2' or
                    // '3' fill DropDownListNevelesElozmeny.
                    Fuggvenyek.Control_Functions.fillControl(myconn, CheckBoxListAtmOka, "select id,nev from GyHivNevelesVetOka where KshID is not null and AtmenetiTartos in ('A','T')", "id", "nev", false);
                    Fuggvenyek.Control_Functions.fillControl(myconn, DropDownListNevelesElozmeny, "select id,nev from GyHivNevelesVetOka where KshID is not null and AtmenetiTartos in ('2','3')", "ID", "Nev", true);

                    //DropDownListFRokoniAg
                    Fuggvenyek.Control_Functions.fillControl(myconn, DropDownListDBFRokoniAg, pages.GyamHivatal.Common.GyHivCommon.SQL_FILL_ROKONIAG, "ID", "MEGNEVEZES", true);
                }

                Fuggvenyek.Control_Functions.fillControlWithArray2(CBLSzulokKapcs, Common.ListaData.NevelesbeVetel.SzuloKapcs_GyermJogallas_Stat, false, false);

            }

            // Fetched only after the fill block; everything below uses it.
            MyMasterControl = MyMasterPage.getMasterControl();

            int ugyfelIDParam;
            // Only a value that parses as an int reaches the SQL. For UgyfelID=42 the text "WHERE
            // (1=1)" becomes "WHERE (1=1) and (Q.UgyfelID=42)". If the select command lacks that
            // exact text, Replace changes nothing and the grid is not filtered.
            if (!string.IsNullOrEmpty(Page.Request.Params["UgyfelID"]) && int.TryParse(Page.Request.Params["UgyfelID"], out ugyfelIDParam))
            {
                dsMaster.SelectCommand = dsMaster.SelectCommand.Replace("WHERE (1=1)", "WHERE (1=1) and (Q.UgyfelID=" + ugyfelIDParam + ")");
            }
            // Receives dsMaster after the UgyfelID filter has been applied, so it must stay below
            // that step.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok
                , "GyHivNevelesbeVettMain", "ID", dsMaster, IsPostBack, ImageButtonReturn);

            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }

            // Event delegates are not kept across postbacks, so each default handler is disabled
            // and the page's own handlers are attached again on every request.
            MyMasterControl.setCanEditDontCloseButtonVisible(true);
            MyMasterControl.setCanPostDontCloseButtonVisible(true);
            
            MyMasterControl.getNewButton().Click += OnNew;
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

            // Cancel, back and return all share OnBackCancel, which clears the stored new ID.
            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            MyMasterControl.getReturnButton().Click += OnBackCancel;
            //Számadás TC
            TempControlSzamadas.disableSaveHandler();
            // Each temp control has its built-in handler disabled before the page's own handler is
            // attached, so the page can copy pair-control values into bound fields before
            // tempSave.
            TempControlSzamadas.ButtonSave.Click += OnSzamadasSave;
            TempControlSzamadas.GridViewtemp.SelectedIndexChanged += OnSzamadasSelect;
            //Hozzátartozói díjfelszámítás TC
            TempControlMasHozzatartDijf.disableNewHandler();
            TempControlMasHozzatartDijf.ButtonAdd.Click += OnAddHozzatartDijf;
            TempControlMasHozzatartDijf.disableSaveHandler();
            TempControlMasHozzatartDijf.ButtonSave.Click += OnSaveHozzatartDijf;
            TempControlMasHozzatartDijf.GridViewtemp.SelectedIndexChanged += OnSelectHozzatartDijf;
            //Felülvizsgálat TC
            TempControlGyHivVedVetMPFelulv.disableNewHandler();
            TempControlGyHivVedVetMPFelulv.ButtonAdd.Click += OnGyHivVedVetMPFelulvAdd;
            TempControlGyHivVedVetMPFelulv.disableSaveHandler();
            TempControlGyHivVedVetMPFelulv.ButtonSave.Click += OnGyHivVedVetMPFelulvSave;
            TempControlGyHivVedVetMPFelulv.disableSelectHandler();
            TempControlGyHivVedVetMPFelulv.GridViewtemp.SelectedIndexChanged += OnGyHivVedVetMPFelulvSelect;

            ImageLinkButtonFSzamHivatal.setEvent(OnSzamHivSajat);
            MyUgyAdatFej.MeginditvaControl.SelectedIndexChanged += OnMeginditvaChange;
            MyUgyAdatFej.EljarasAllapotControl.SelectedIndexChanged += OnAllapotChange;
            DropDownListElhelyezes.SelectedIndexChanged += DropDownListElhelyezes__SelectedIndexChanged;
            DropDownListMegszoka.SelectedIndexChanged += OnMegszokaChanged;
            ILBMPKovFelulvCalc.setEvent(OnMPKovFelulvCalc);

            // MyAnyaAdatok receives MyApaAdatok, and MyUgyfelAdatok receives the mother, father
            // and representative controls, so those are initialised before MyUgyfelAdatok.init.
            MyUgyAdatFej.KerelemInit(this, PanelAdatok, MyMasterPage);
            MyAnyaAdatok.init(this, MyApaAdatok, PanelAdatok, null, false);
            MyApaAdatok.init(this, PanelAdatok, null, false);

            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, true, false, false);
            MyKepviseloAdatai.initDataControls(TextBoxDBKepviselo1ID, TextBoxDBKepviselo1Titulus);

            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);
            MyUgyfelAdatok.init(TextBoxDBUgyfelID, Page, MyMasterPage, PanelAdatok, MyAnyaAdatok, MyApaAdatok, MyKepviseloAdatai, null, null, true);
            // Gets the receipt control of MyUgyAdatFej, the date box of MyMegszAdatai and
            // TextBoxDBUgyfelID; OnUgyfelBrowse and OnSelect later call its refresh.
            MyGyamKirendelesAdatai.init(Page, MyMasterControl, PanelAdatok, MyUgyAdatFej.GetBeerkezesControl, MyMegszAdatai.GetJogeroTextBoxDB, TextBoxDBUgyfelID, "4");

            // Each browse control is paired with a TextBoxInPairs target and registered with the
            // master control. Registrations with a trailing true hook the clearing handlers
            // (OnUgyfelDelete, OnPartfogoDEL, OnFelulvPartfogoDEL, OnOrokbefDEL).
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, OnUgyfelBrowse);
            MyMasterControl.addEventToControl(MyUgyfelAdatok.GetBrowseButton, OnUgyfelDelete, true);

            BrowseControlFSzamHivatalBrowse.setTargetMyControl(TextBoxInPairsFSzamHivatal);
            MyMasterControl.addEventToControl(BrowseControlFSzamHivatalBrowse, OnSzamHiv);

            BrowseControlElhelyezesTermIDBrowse.setTargetMyControl(TextBoxInPairsElhelyezesTermID);
            MyMasterControl.addEventToControl(BrowseControlElhelyezesTermIDBrowse, OnElhTermBrowse);

            BrowseControlElhelyezesNemTermIDBrowse.setTargetMyControl(TextBoxInPairsElhelyezesNemTermID);
            MyMasterControl.addEventToControl(BrowseControlElhelyezesNemTermIDBrowse, OnElhNemTermBrowse);

            BrowseControlFHozzatartIDBrowse.setTargetMyControl(TextBoxInPairsFHozzatartID);
            MyMasterControl.addEventToControl(BrowseControlFHozzatartIDBrowse, OnDijfHozzatartBrowse);

            BrowseControlMPPartfogoID.setTargetMyControl(TextBoxInPairsMPPartfogoID);
            MyMasterControl.addEventToControl(BrowseControlMPPartfogoID, OnPartfogoBrowse);
            MyMasterControl.addEventToControl(BrowseControlMPPartfogoID, OnPartfogoDEL, true);


            BrowseControlFelulvMPPartfogoID.setTargetMyControl(TextBoxInPairsFelulvMPPartfogoID);
            MyMasterControl.addEventToControl(BrowseControlFelulvMPPartfogoID, OnFelulvPartfogo);
            MyMasterControl.addEventToControl(BrowseControlFelulvMPPartfogoID, OnFelulvPartfogoDEL, true);


            BOrokbefBrowse.setTargetMyControl(TBOrokbef);
            MyMasterControl.addEventToControl(BOrokbefBrowse, OnOrokbef);
            MyMasterControl.addEventToControl(BOrokbefBrowse, OnOrokbefDEL, true);

            // OnUgyfelBrowse is also attached directly to the inner image button's Click, in
            // addition to the master-control registration above.
            MyUgyfelAdatok.GetBrowseButton.getImageButtonBrowse().Click += OnUgyfelBrowse;

            // The popup works on the same dropdown and uses the same SQL as the first-load fill of
            // DropDownListDBFRokoniAg.
            PopupRokoniAg.myInitD2<DropDownListDB>(
                BrowseButtonRokoniAg,
                "SzeRokoniAg",
                DropDownListDBFRokoniAg,
                pages.GyamHivatal.Common.GyHivCommon.SQL_FILL_ROKONIAG,
                "ID",
                PanelMasHozzatartDijf,
                MyMasterControl.getPanelBTN());

            // Includes the temp-table panels and both MyFelulvControls panels, which DataPanels
            // does not contain.
            panels = new Panel[] { PanelAdatok, MyUgyAdatFej.AdatPanel,
            MyFelulvControls.AdatPanel, MyFelulvControls.AdatPanel2, PanelSzamadas, PanelKovSzamadas,PanelMasHozzatartDijf,PanelApaDijak,PanelAnyaDijak };

            #region First GUI Set
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
            #endregion First GUI Set

            // The same szinez handler is passed in all three slots, so grid colouring is reapplied
            // after those master-control events.
            MyMasterControl.addToAllEvents(szinez, szinez, szinez);

            GridViewData.RowDataBound += GridViewData_RowDataBound;


            Common.GyHivCommon.szinezes(GridViewData);

            MyGyHivCommon = Common.GyHivCommon.addHatarozatAndAdatlapButton(this, MyMasterPage);

            MyMasterControl.addEventVisiblePluss();

            // Read once and passed to every temp table and the Elovezetes control below.
            bool modal = MyMasterControl.isModal();

            // The Felulvizsgalat controls link to the master row through "FNevelesbeVettID" and
            // receive the closed state from MyUgyAdatFej.IsLezart.
            MyFelulvControls.init(
                Page,
                MyMasterPage,
                this.TabPanelFelulvizsgalat,
                PanelAdatok,
                "FNevelesbeVettID",
                MyUgyAdatFej.IsLezart);

            // Each temp table follows the same pattern: initPage binds the control to its panel,
            // then a TempOperation registers the tab ID, data source, child table, foreign key
            // column and primary key "ID" with the master control.
            TempControlSzamadas.initPage(PanelSzamadas, MyMasterPage, modal, null, null, MyUgyAdatFej.IsLezart);
            MyMasterControl.putListTempTable(new Classes.TempOperation(TabPanelSzamadas.ID, TempControlSzamadas, DSSzamadas, "GyHivNevVetSzamadas",
                "FNevelesVetID", "ID", MyMasterPage, modal
                ));

            TempControlDijak.initPage(PanelAnyaDijak, MyMasterPage, modal, null, null, MyUgyAdatFej.IsLezart);
            MyMasterControl.putListTempTable(new Classes.TempOperation(TabPanelAnyaDijak.ID, TempControlDijak, DSDijak, "GyHivNevVetGondDijak",
                "FNevVetID2", "ID", MyMasterPage, modal));

            TempControlApaDijak.initPage(PanelApaDijak, MyMasterPage, modal, null, null, MyUgyAdatFej.IsLezart);
            MyMasterControl.putListTempTable(new Classes.TempOperation(TabPanelApaDijak.ID, TempControlApaDijak, DSApaDijak, "GyHivNevVetGondDijakApa",
                "FNevVetID3", "ID", MyMasterPage, modal));

            TempControlMasHozzatartDijf.initPage(PanelMasHozzatartDijf, MyMasterPage, modal, null, null, MyUgyAdatFej.IsLezart);
            MyMasterControl.putListTempTable(new Classes.TempOperation(TabPanelMasHozzatartDijf.ID, TempControlMasHozzatartDijf, DSMasHozztartDij, "GyHivNevVetGondDijakEgyeb",
                "FNevVetID4", "ID", MyMasterPage, modal));

            // This one passes false where the other temp tables pass MyUgyAdatFej.IsLezart.
            TempControlGyHivVedVetMPFelulv.initPage(PanelGyHivVedVetMPFelulv, MyMasterPage, modal, null, null, false);
            MyMasterControl.putListTempTable(new Classes.TempOperation(TabPanelTempControlGyHivVedVetMPFelulv.ID, TempControlGyHivVedVetMPFelulv, DSGyHivVedVetMPFelulv, "GyHivNevVetMPFelulv",
                "FKID", "ID", MyMasterPage, modal));

            pages.GyamHivatal.Common.ElovezetesParams ep = new pages.GyamHivatal.Common.ElovezetesParams()
            {
                GetDataSource = DSElovezetes,
                GetForeignKeyName = "NevVettID",
                GetMasterControl = MyMasterControl,
                GetMasterPage = MyMasterPage,
                GetTabPanel = TabPanelElovezetes,
                GetTempControl = TempControlElovezetes,
                IsModal = modal
            };
            MyElovezetesControl.init(ep);
            // On the first load of a modal window opened directly for editing, the record is
            // loaded at once; OnSelect does not use its null sender or args.
            if (!IsPostBack && MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                OnSelect(null, null);
            }
        }
        /// <summary>
        /// Runs after the postback event handlers, so it sees the date that OnSelect or OnNew
        /// loaded in the same request. With an empty date text the labels keep their current text.
        /// Every check reads the same date: a year before 2018 (for example 2017-12-31) gives
        /// "Jogerős:", and 2018-01-01 or later gives "Végleges:".
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (InputDateCanOrokbeFogiKelte.GetTextBoxDB.Text != string.Empty)
            {
                if (InputDateCanOrokbeFogiKelte.Date.Year < 2018)
                {
                    InputDateCanOrokbeFogiJoge.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateCanOrokbeFogiJoge.LabelDate = "Végleges:";
                }

                if (InputDateCanOrokbeFogiKelte.Date.Year < 2018)
                {
                    InputDateGyElhelyezesJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateGyElhelyezesJogeros.LabelDate = "Végleges:";
                }

                if (InputDateCanOrokbeFogiKelte.Date.Year < 2018)
                {
                   InputDateMPMegszJogeroF.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateMPMegszJogeroF.LabelDate = "Végleges:";
                }

                if (InputDateCanOrokbeFogiKelte.Date.Year < 2018)
                {
                    InputDateMegszOrokbefoHatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateMegszOrokbefoHatJogeros.LabelDate = "Végleges:";
                }

                // dijfelszamitasok
                if (InputDateCanOrokbeFogiKelte.Date.Year < 2018)
                {
                    InputDateApaHatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateApaHatJogero.LabelDate = "Végleges:";
                }

                if (InputDateCanOrokbeFogiKelte.Date.Year < 2018)
                {
                    InputDateEgyebHatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateEgyebHatJogero.LabelDate = "Végleges:";
                }
                
                //felülvizsgalat
                if (InputDateCanOrokbeFogiKelte.Date.Year < 2018)
                {
                    InputDateFelulvMPJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateFelulvMPJogero.LabelDate = "Végleges:";
                }
            }
        }
        /// <summary>
        /// Hides the check panel that OnUgyfelBrowse may have shown.
        /// </summary>
        public void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            MyTesokCheck.Visible = false;
        }
        private void OnFelulvPartfogo(object sender, ImageClickEventArgs e)
        {
            // The address is loaded only when execute returns false, using the ID now in the pair
            // control.
            if (!BrowseControlFelulvMPPartfogoID.execute(sender, TextBoxInPairsFelulvMPPartfogoID, MyMasterControl, PanelGyHivVedVetMPFelulv,
                Common.GyHivCommon.PAGE_PARTFOGO, Common.GyHivCommon.PK_UGYFEL, Common.GyHivCommon.TABLE_UGYFEL, true))
            {
                using (SqlConnection myconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    // A newly constructed SqlConnection is Closed, so Open always runs here.
                    if (!myconn.State.Equals(System.Data.ConnectionState.Open))
                    {
                        myconn.Open();
                    }

                    loadMPartfogoAdatai(myconn, TextBoxInPairsFelulvMPPartfogoID.TextId, InputTextFelulvMPPartfogoCim);
                }
            }
        }

        private void OnFelulvPartfogoDEL(object sender, ImageClickEventArgs e)
        {
            // Clears only the address box filled by loadMPartfogoAdatai.
            InputTextFelulvMPPartfogoCim.Text = string.Empty;
        }


        private void OnPartfogoBrowse(object sender, ImageClickEventArgs e)
        {
            // Same flow as OnFelulvPartfogo, but the browse works on Adatok1Panel and the address
            // goes to InputTextMPPartfogoCim.
            if (!BrowseControlMPPartfogoID.execute(sender, TextBoxInPairsMPPartfogoID, MyMasterControl, Adatok1Panel,
                Common.GyHivCommon.PAGE_PARTFOGO, Common.GyHivCommon.PK_UGYFEL, Common.GyHivCommon.TABLE_UGYFEL, true))
            {
                using (SqlConnection myconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if(!myconn.State.Equals(System.Data.ConnectionState.Open))
                    {
                        myconn.Open();
                    }

                    loadMPartfogoAdatai(myconn, TextBoxInPairsMPPartfogoID.TextId, InputTextMPPartfogoCim);
                }
            }
        }

        private void OnPartfogoDEL(object sender, ImageClickEventArgs e)
        {
            InputTextMPPartfogoCim.Text = string.Empty;
        }
        #endregion

        #region Browse

        private void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            // Reads the default checkbox value from szeugyfel only when a client ID is present.
            if (!string.IsNullOrEmpty(MyUgyfelAdatok.UgyfelID))
            {
                SetOrokbefogadhatoDefault(MyUgyfelAdatok.UgyfelID);
            }
            using (System.Data.SqlClient.SqlConnection myconn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                myconn.Open();
                MyGyamKirendelesAdatai.refresh(myconn);
            }

            // Shown only when the PUB_TOBBGYERMEK flag is true and the post button is visible; it
            // is then filled for the chosen client, or cleared when MyUgyfelAdatok is null.
            MyTesokCheck.Visible = Common.GyHivCommon.PUB_TOBBGYERMEK && MyMasterControl.getPostButton().Visible;
            if(!MyUgyfelAdatok.IsNull) MyTesokCheck.fill(MyUgyfelAdatok.getIDInt(), MyMasterControl.getTBName(),MyUgyAdatFej.GetUgyiratszam, "Ugyiratszam", "UgyfelID"); else MyTesokCheck.clear();
        }

        private void OnOrokbef(object sender, ImageClickEventArgs e)
        {
            // After execute returns false, an empty or non-integer ID in TBOrokbef ends the
            // handler without changing any field.
            if (!BOrokbefBrowse.execute(sender, TBOrokbef, MyMasterControl, PanelAdatok,
                "../../../pages/GyamHivatal/Orokbefogadas.aspx?MODAL=1",
                "O.ID", "GyhivOrokbefogadas", true))
            {
                string id = TBOrokbef.Text;
                if (string.IsNullOrEmpty(id))
                    return;
                int orokbefID;
                if (!int.TryParse(id, out orokbefID))
                    return;
                using (SqlConnection myconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    myconn.Open();
                    // TOP 1 limits the result to one row, so the loop copies HatSzam and HatKelte
                    // at most once.
                    DataRowCollection drc = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(
                        "SELECT TOP 1 HatSzam, HatKelte FROM GyhivOrokbefogadas WHERE ID = " + orokbefID,
                        null, null, true);

                    myconn.Close();
                    if (drc != null && drc.Count > 0)
                    {
                        foreach (DataRow dr in drc)
                        {
                            InputTextMegszOrokbefoHatSzam.Text = dr["HatSzam"].ToString();
                            InputDateMegszOrokbefoHatKelt.Text = dr["HatKelte"].ToString();
                        }
                    }
                }
            }
        }

        private void OnOrokbefDEL(object sender, ImageClickEventArgs e)
        {
            // Undoes what OnOrokbef copied in.
            InputTextMegszOrokbefoHatSzam.reset();
            InputDateMegszOrokbefoHatKelt.reset();
        }

        private void OnDijfHozzatartBrowse(object sender, ImageClickEventArgs e)
        {
            // Browse handlers below differ only in their target pair control, panel, page, key
            // column and table.
            BrowseControlFHozzatartIDBrowse.execute(sender, TextBoxInPairsFHozzatartID, MyMasterControl, PanelAdatok,
                Common.GyHivCommon.PAGE_UGYFEL, Common.GyHivCommon.PK_UGYFEL, Common.GyHivCommon.TABLE_UGYFEL, true);
        }

        private void OnSzamHiv(object sender, ImageClickEventArgs e)
        {
            BrowseControlFSzamHivatalBrowse.execute(sender, TextBoxInPairsFSzamHivatal, MyMasterControl, PanelAdatok,
                Common.GyHivCommon.PAGE_GYAMHAT,
                Common.GyHivCommon.PK_JOGISZ, Common.GyHivCommon.TABLE_JOGISZ, true);
        }

        private void OnElhTermBrowse(object sender, ImageClickEventArgs e)
        {
            BrowseControlElhelyezesTermIDBrowse.execute(sender, TextBoxInPairsElhelyezesTermID, MyMasterControl, PanelAdatok,
                Common.GyHivCommon.PAGE_UGYFEL, Common.GyHivCommon.PK_UGYFEL, Common.GyHivCommon.TABLE_UGYFEL, true);
        }

        private void OnElhNemTermBrowse(object sender, ImageClickEventArgs e)
        {
            BrowseControlElhelyezesNemTermIDBrowse.execute(sender, TextBoxInPairsElhelyezesNemTermID, MyMasterControl, PanelAdatok,
                Fuggvenyek.Constants.PAGEID_JOGISZEMELY,
                Common.GyHivCommon.PK_UGYFEL, Common.GyHivCommon.TABLE_JOGISZ, true);
        }

        private void OnMegszokaChanged(object sender, EventArgs e)
        {
            // Decided by the selected item's text. Lower-cased text starting with "örökb" shows
            // the four related controls, and text exactly equal to "egyéb" (case-sensitive) shows
            // the other two. PanelVisibilities also calls this with null arguments.
            Fuggvenyek.Control_Functions.setControlsVisible(DropDownListMegszoka.SelectedItem.Text.ToLower().StartsWith("örökb"),
                InputTextMegszOrokbefoHatSzam, InputDateMegszOrokbefoHatKelt, InputDateMegszOrokbefoHatJogeros, BOrokbefBrowse);

            Fuggvenyek.Control_Functions.setControlsVisible(DropDownListMegszoka.SelectedItem.Text.Equals("egyéb"),
                LabelEgyebOka, TextBoxDBEgyebOka
                );
        }
        #endregion

        //Felülvizsgálat
        private void OnMPKovFelulvCalc(object sender, EventArgs e)
        {
            // Finds the latest FelulvMPJogero date among the temp table rows, skipping nulls, and
            // sets the next date one year later. Rows dated 2020-03-01 and 2021-05-10 give
            // 2022-05-10. With no dated rows, or if an exception occurs while scanning, the field
            // is left unchanged.
            try
            {
                DataRowCollection drs = TempControlGyHivVedVetMPFelulv.getDataTable().Rows;
                // DateTime.MinValue marks that no date has been found yet.
                DateTime justbefore = DateTime.MinValue;
                if (drs != null && drs.Count > 0) foreach (DataRow dr in drs)
                    {
                        DateTime? MPFelulvMPJogero = DBO.DateNull(dr["FelulvMPJogero"]);


                        if (MPFelulvMPJogero != null && justbefore < MPFelulvMPJogero)
                            justbefore = (DateTime)MPFelulvMPJogero;
                    }

                if (justbefore != DateTime.MinValue)
                {
                    InputTextMPKovFelulv.Date = justbefore.AddYears(1);
                }
            }
            catch (Exception)
            {

            }
        }

        #region Szamítás logic,

        /// <summary>
        /// Both UgyAdatFej selections call the full visibility refresh.
        /// </summary>
        void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        void OnMeginditvaChange(object sender, EventArgs e)
        {

            PanelVisibilities();

        }

        private void OnSzamHivSajat(object sender, EventArgs e)
        {
            // Loads the ID of the own organisation into the pair control.
            TextBoxInPairsFSzamHivatal.loadDataNullable(pages.WinIKSZ_Szoc.kodtarak.JogiSzemely.GetSajatSzervezetID());
        }

        void DropDownListElhelyezes__SelectedIndexChanged(object sender, EventArgs e)
        {
            ElhelyezesVisibilities();
        }
        #endregion

        #region Navigate Tabelon

        /// <summary>
        /// Resets the form for a new record; fillOnState(true) runs before the user controls are
        /// reset.
        /// </summary>
        void OnNew(object sender, ImageClickEventArgs e)
        {
            fillOnState(true);
            MyUgyAdatFej.resetKerelemControls();
            MyUgyAdatFej.resetUgyAlapadatokControls();
            MyHatarozatAdatai.resetControls();
            MyMegszAdatai.resetControls();
          
            using (SqlConnection myconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!myconn.State.Equals(System.Data.ConnectionState.Open))
                {
                    myconn.Open();
                }

                MyKepviseloAdatai.resetDataControls(myconn);
                // Loads link rows for id "0" through the overload that opens its own connection,
                // separate from myconn.
                loadAtmNevVetOka("0");
                TempTables.clearPanelsContent(Adatok1Panel, MyFelulvControls.AdatPanel2);
                MyUgyfelAdatok.loadFromTextBoxDB(myconn);

            }

            Fuggvenyek.Control_Functions.fillCheckBoxListFromString(CBLSzulokKapcs, string.Empty);
           
            // With index 0 every condition in ElhelyezesVisibilities is false, so calling the
            // handler hides the NSZ and GYO lists and both browse pairs.
            DropDownListElhelyezes.SelectedIndex = 0;
            TBOrokbef.Text = string.Empty;

            DropDownListElhelyezes__SelectedIndexChanged(null, null);

            PanelVisibilities();

            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
            // Restores any controls a previous DisablePanels disabled, so the new record is
            // editable.
            EnablePanels();
        }

        void OnSelect(object sender, EventArgs e)
        {
            // fillOnState(null) runs before loading, unlike OnNew which passes true.
            fillOnState(null);
            using (SqlConnection myconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                myconn.Open();

                // The master control fills DataPanels from the selected row first; the user
                // controls below then read those bound text boxes, so this order must be kept.
                MyMasterControl.SelectedIndex(myconn, DataPanels);

                MyUgyfelAdatok.loadFromTextBoxDB(myconn);
                MyUgyAdatFej.loadKerelem(TextBoxDBKerelemID.Text, myconn);

                MyKepviseloAdatai.loadDataControls(myconn);

                loadAtmNevVetOka(myconn, MyMasterControl.getSelectedID());

                MyUgyAdatFej.refresh();
                MyGyamKirendelesAdatai.refresh(myconn);

                TBOrokbef.Text = string.Empty;
                // The checkbox list is rebuilt from the string stored in TextBoxDBSzulokKapcs, the
                // reverse of what Edit and Post write.
                Fuggvenyek.Control_Functions.fillCheckBoxListFromString(CBLSzulokKapcs, TextBoxDBSzulokKapcs.Text);
            }


            PanelVisibilities();
            // Called after PanelVisibilities so the closed state of the loaded record decides
            // which panels end up disabled.
            DisablePanels();

            MyTesokCheck.clear();
            MyTesokCheck.Visible = false;
        }

        void OnEdit(object sender, ImageClickEventArgs e)
        {
            Edit(false);
        }

        private void OnEditDontClose(object sender, ImageClickEventArgs e)
        {
            Edit(true);
        }

        /// <summary>
        /// The ID is read before saving because saveAtmNevVetOka needs the existing row's key. The
        /// request ID and the serialised checkbox string are written into bound text boxes before
        /// MyMasterControl.Edit, so that call stores them. The window closes only when it was
        /// opened directly for editing and the save raised no error.
        /// </summary>
        private void Edit(bool DontClose = false)
        {
            string id = MyMasterControl.getSelectedID();

            if (!ValidateData())
            {
                return;
            }

            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();

            using (SqlConnection myconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                myconn.Open();
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, myconn);
                TextBoxDBSzulokKapcs.Text = Fuggvenyek.Control_Functions.getCheckBoxListToString(CBLSzulokKapcs);

                MyMasterControl.Edit(myconn, true, DataPanels: DataPanels, DontClose: DontClose);

                saveAtmNevVetOka(myconn, id);
            }

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }

            EnablePanels();
        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {
            Post();
        }

        private void OnPostDontClose(object sender, ImageClickEventArgs e)
        {
            // Post(true) stores the new ID in session. The print and adatlap controls are shown
            // only when validation passes and the master control reports no error.
            Post(true);

            if (ValidateData() && !MyMasterControl.IsPostError)
            {
                MyGyHivCommon.PrintControlVisible = true;
                MyGyHivCommon.AdatlapControlVisible = true;
            }
        }

        /// <summary>
        /// Prepares the bound fields in the same order as Edit. On a post error it returns before
        /// the event row, link rows or sibling check are written.
        /// </summary>
        private void Post(bool DontClose = false)
        {
            if (!ValidateData())
            {
                return;
            }

            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();

            using (SqlConnection myconn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                myconn.Open();
                
                TextBoxDBKerelemID.Text = MyUgyAdatFej.saveKerelem(TextBoxDBKerelemID.Text, myconn);
                TextBoxDBSzulokKapcs.Text = Fuggvenyek.Control_Functions.getCheckBoxListToString(CBLSzulokKapcs);

                MyMasterControl.Post(myconn, true, DataPanels: DataPanels, DontClose: DontClose);

                if (MyMasterControl.IsPostError)
                {
                    return;
                }

                if (DontClose)
                {
                    Session[Common.GyHivCommon.SESSION_MYNEWID] = MyMasterControl.getPostedNewID();
                }

                // Inserts an event row built from the SQL_INS_ESEMENY format, with the new ID and
                // the column name "NevelesbeVettID".
                Fuggvenyek.DBFuncs.execSqlcon(myconn,
                           string.Format(Common.GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "NevelesbeVettID"));

                saveAtmNevVetOka(myconn, MyMasterControl.getPostedNewID());

                // Applies the same save to sibling records only when the check panel holds
                // entries.
                if (!MyTesokCheck.IsEmpty)
                {
                    MyTesokCheck.execute(myconn,
                        MyMasterControl.getTBName(),
                        MyMasterControl.getPostedNewID(),
                        "UgyfelID", string.Empty, string.Empty, string.Empty, string.Empty,
                        "NevelesbeVettID",
                        MyMasterControl,
                        DontClose);
                }
            }

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }

            EnablePanels();
        }

        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            // Clears the ID stored by Post(true), which getID returns while the cancel button is
            // visible.
            Session[GyamHivatal.Common.GyHivCommon.SESSION_MYNEWID] = null;

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
            }

            EnablePanels();
        }
        #endregion

        #region Temp Controls
        void OnGyHivVedVetMPFelulvSelect(object sender, EventArgs e)
        {
            using (SqlConnection myconn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!myconn.State.Equals(System.Data.ConnectionState.Open))
                {
                    myconn.Open();
                }

                // The temp control copies the selected row into its inputs; the pair control and
                // address are then loaded from the stored ID.
                TempControlGyHivVedVetMPFelulv.MySelectedIndexChanged(myconn);

                TextBoxInPairsFelulvMPPartfogoID.loadDataNullable(InputTextFelulvMPPartfogoID.Text);

                loadMPartfogoAdatai(myconn, TextBoxInPairsFelulvMPPartfogoID.TextId, InputTextFelulvMPPartfogoCim);
            }
        }

        void OnGyHivVedVetMPFelulvSave(object sender, ImageClickEventArgs e)
        {
            // Copies the pair's name and ID into the row's inputs before tempSave, so the row
            // stores the chosen person.
            InputTextFVMPUgyfelNev.Text = TextBoxInPairsFelulvMPPartfogoID.Text;
            InputTextFelulvMPPartfogoID.Text = TextBoxInPairsFelulvMPPartfogoID.TextId;

            TempControlGyHivVedVetMPFelulv.tempSave();
        }

        void OnGyHivVedVetMPFelulvAdd(object sender, ImageClickEventArgs e)
        {
            // Starts a blank row, clears the pair control and loads the address with an empty ID.
            TempControlGyHivVedVetMPFelulv.tempNew();
            TextBoxInPairsFelulvMPPartfogoID.resetData();

            using (SqlConnection myconn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!myconn.State.Equals(System.Data.ConnectionState.Open))
                {
                    myconn.Open();
                }
                loadMPartfogoAdatai(myconn, string.Empty, InputTextFelulvMPPartfogoCim);
            }
        }

        void OnSzamadasSelect(object sender, EventArgs e)
        {
            // The pair control is loaded from the ID stored in the selected row.
            TextBoxInPairsFSzamHivatal.loadDataNullable(TextBoxDBFSzamHivatal.Text);
        }

        void OnSzamadasSave(object sender, ImageClickEventArgs e)
        {
            // Copies the pair's ID into the bound field before saving so the row keeps it.
            TextBoxDBFSzamHivatal.Text = TextBoxInPairsFSzamHivatal.TextId;
            TempControlSzamadas.tempSave();
        }

        void OnSelectHozzatartDijf(object sender, EventArgs e)
        {
            // Loads the pair from the row's ID and also copies its display text into
            // TextBoxDBFFickoo.
            TextBoxInPairsFHozzatartID.loadDataNullable(TextBoxDBFHozzatartID.Text);
            TextBoxDBFFickoo.Text = TextBoxInPairsFHozzatartID.Text;
        }

        void OnSaveHozzatartDijf(object sender, ImageClickEventArgs e)
        {
            // Stores both the ID and the display text of the pair before tempSave.
            TextBoxDBFHozzatartID.Text = TextBoxInPairsFHozzatartID.TextId;
            TextBoxDBFFickoo.Text = TextBoxInPairsFHozzatartID.Text;
            TempControlMasHozzatartDijf.tempSave();
        }

        void OnAddHozzatartDijf(object sender, ImageClickEventArgs e)
        {
            TempControlMasHozzatartDijf.tempNew();
        }
        #endregion

        #region Panel Visibilities

        void PanelVisibilities()
        {
            // Refreshes the common panels first, then the placement and reason controls, which
            // depend on the current selections.
            Common.GyHivCommon.setPanelAndUserControlsVisibilities(
                MyUgyAdatFej, MyHatarozatAdatai, MyMegszAdatai,
                Adatok1Panel, TabPanelFelulvizsgalat, null);

            ElhelyezesVisibilities();
            OnMegszokaChanged(null, null);
        }

        void ElhelyezesVisibilities()
        {
            // Hides both sub-lists first, then shows NSZ for value "S" and GYO for "O". Index 0
            // never shows anything.
            Fuggvenyek.Control_Functions.setControlsVisible(false,
                DropDownListElhelyezesNSZ, DropDownListElhelyezesGYO);
            DropDownListElhelyezesNSZ.Visible = DropDownListElhelyezes.SelectedIndex != 0 && "S".Equals(DropDownListElhelyezes.SelectedValue);
            DropDownListElhelyezesGYO.Visible = DropDownListElhelyezes.SelectedIndex != 0 && "O".Equals(DropDownListElhelyezes.SelectedValue);

            Fuggvenyek.Control_Functions.setControlsVisible(DropDownListElhelyezes.SelectedIndex != 0 && "S".Equals(DropDownListElhelyezes.SelectedValue),
            TextBoxInPairsElhelyezesTermID, BrowseControlElhelyezesTermIDBrowse);

            // Matches the values "O" and "F" as substrings of "OF"; for example "F" shows only
            // this pair.
            Fuggvenyek.Control_Functions.setControlsVisible(DropDownListElhelyezes.SelectedIndex != 0 && "OF".Contains(DropDownListElhelyezes.SelectedValue),
            TextBoxInPairsElhelyezesNemTermID, BrowseControlElhelyezesNemTermIDBrowse);
        }
        #endregion

        #region Grid View

        void szinez(object sender, EventArgs e)
        {
            // Recolours the whole grid after master-control events; RowDataBound colours rows as
            // they are bound.
            Common.GyHivCommon.szinezes(GridViewData);
        }

        void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            Common.GyHivCommon.szinezes(GridViewData, e.Row);
        }
        #endregion

        #region Cim Functions
        void loadMPartfogoAdatai(System.Data.SqlClient.SqlConnection con, string id, pages.UserControls.InputText target)
        {
            // Fills the target with the "Cim" column of the SQL_UGYFEL_ELSODLEGES query for the
            // given ID.
            pages.Common.SqlViews.fillSqlFieldsToControl(con, pages.Common.SqlViews.SQL_UGYFEL_ELSODLEGES, id,
                new pages.Common.FieldControlPeer("Cim", target));
        }
        #endregion

        #region NevVetOkok
        [Obsolete("!!")]
        void loadAtmNevVetOka(string id)
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                conn.Open();
                loadAtmNevVetOka(conn, id);
            }
        }

        void loadAtmNevVetOka(SqlConnection myconn, string id)
        {
            // The {0} placeholder is filled with the master row ID to select the stored reason
            // IDs.
            Fuggvenyek.Control_Functions.fillCheckBoxList(myconn, CheckBoxListAtmOka, "select OkaID from GyHivNevVetOkok where FNevVetID={0}", id);
        }

        void saveAtmNevVetOka(SqlConnection conn, string id)
        {
            // Builds SQL for the GyHivNevVetOkok link table from the checked items of
            // CheckBoxListAtmOka and runs it on the caller's connection.
            string sql = Fuggvenyek.Control_Functions.getSqlFromCheckBoxList(CheckBoxListAtmOka, "GyHivNevVetOkok", "FNevVetID", "OkaID", id);
            Fuggvenyek.DBFuncs.execSqlcon(conn, sql);

        }
        #endregion

        #region GradAll
        void SetOrokbefogadhatoDefault(string id)
        {
            // A non-integer ID leaves the checkbox unchanged; a null Orokbefogadhato value is read
            // as 0.
            int ugyfelID;
            if (!int.TryParse(id, out ugyfelID))
                return;

            GraphicalCheckBoxOrokbefogadhato.Checked =
                Fuggvenyek.DBFuncs.getValueFromSql<bool>(
                "select isnull(Orokbefogadhato, 0) res from szeugyfel where ugyfelid=" + ugyfelID,
                null, "res", false);
        }
        #endregion

        #region IFillDataOnState

        public bool ValidateData()
        {
            // Returns true unconditionally, so the validation checks in Edit, Post and
            // OnPostDontClose never stop a save.
            return true;
        }
        #endregion

        #region ILezarhatoAdatok

        public void DisablePanels()
        {
            // Re-enables first, so controls disabled for a previous record are restored. Panels
            // are then disabled, and their list kept in ViewState, only when MyUgyAdatFej reports
            // the record as closed.
            EnablePanels();
            MyUgyAdatFej.setLezartKerelem(MyUgyAdatFej.IsLezart);
            if (!MyUgyAdatFej.IsLezart) return;

            ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] = Fuggvenyek.Control_Functions.DisabledDataPanels(panels);
        }

        public void EnablePanels()
        {
            // Does nothing when no disabled-control list is stored. Otherwise it restores those
            // controls and clears the entry, so a second call is a no-op.
            if (ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] == null) return;

            Fuggvenyek.Control_Functions.EnabledDataPanels((System.Collections.Generic.List<string>)ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET], panels);
            ViewState[Fuggvenyek.Constants.VIEWS_CTRLSET] = null;
        }

        public void fillOnState(bool? aktiv = null)
        {
            // OnNew passes true and OnSelect passes null; the value goes straight to the
            // representative title list.
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv);
        }
        #endregion
    }
}
