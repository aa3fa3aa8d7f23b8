/*
 * Code-behind for a page that edits GyHivIskolaztatasiSzunetMain records through the master page
 * grid, with Q.ID as the key. Page_Load fills the lists, sets up the review, presentation,
 * representative, parent, decision and client sub-controls, and attaches the master control's
 * button handlers on every request. When the NEWID query parameter is present, the first request
 * shows a prompt, and OnNew passes that ID on to the client control. Edit and Post first validate,
 * then save the sub-controls. They bring the decision and Adatok1Panel controls into PanelAdatok
 * before the master control runs and take them back out afterwards. A successful post also records
 * an event row. Which fields are visible depends on whether Kezdemenyezes is "A" or "B". When the
 * page is opened in edit-first mode, it closes its window after save or cancel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Fuggvenyek;
using kozszolgalati.Classes;
using BelneDex;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Common;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class IskolaztatasiSzun : System.Web.UI.Page, IServerSideValidator, IIntezkedesMain
        , IFillDataOnState
    {
        #region Maszterpage references
        /// <summary>
        /// Assigned in Page_Load before any handler or interface method uses it.
        /// </summary>
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage = null;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl = null;
        #endregion
        /// <summary>
        /// Returns the ID of the row selected in the master control's grid.
        /// </summary>
        public string getID()
        {
            return MyMasterControl.getSelectedID();
        }


        public int getIntezkedesKod()
        {
            return 0;
        }

        /// <summary>
        /// Query parameter name; IgazolatlanOrakJelzesei builds its redirect URL with this
        /// constant.
        /// </summary>
        public static readonly string PARAMS_NEWID = "NEWID";

        /// <summary>
        /// Empty string when the parameter is missing, so callers only test IsNullOrEmpty.
        /// </summary>
        private string AutoNewID
        {
            get
            {
                return Request.Params[PARAMS_NEWID] == null ? string.Empty : Request.Params[PARAMS_NEWID].ToString();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            //A Master page-hez hozzarendeljuk
            MyMasterPage = ((kozszolgalati.pages.Szoc.WinIKSZ)this.Page.Master);

            //Esemenykezelok ellatasa
            MyMasterControl = MyMasterPage.getMasterControl();

            Control_Functions.setKotelezo(LabelKezdemenyezes_, LabelIratSzam, LabelDatum1, Label2Datum
                    , this.LabelJogosultSzemely);
            // Besides the first request, this also refills the lists on any postback where the
            // Kezdemenyezes list has no items.
            if (!IsPostBack || DropDownListKezdemenyezes_.Items.Count == 0)
            {
                GyHivCommon.setGridMegnevezesek(GridViewData);
                GridViewData.SetColumnHeaderText("Datum", "Nyilv. vétel időpontja");
                GridViewData.SetColumnWidth("Datum", 150);

                Control_Functions.fillControlWithArray2(DropDownListKezdemenyezes_, ListaData.IskolaztSzun.Kezd, false, false, "");
                Control_Functions.fillControlWithArray2(DropDownListJogosult, ListaData.IskolaztSzun.Jogosult, false, false, "");
                Control_Functions.fillControlWithArray2(DropDownListFennallSzunetOka_, ListaData.IskolaztSzun.FennallSzunetOka, false, false, "");
                Control_Functions.fillControlWithArray2(DropDownListStatSzunRGYK_, ListaData.IskolaztSzun.RGYK, false, false, "");
                Control_Functions.fillControlWithArray2(DropDownListEsetiGondnKirend_, ListaData.IskolaztSzun.EsetiGondnSzemelye, false, false, "");

                Control_Functions.fillControl(DropDownListStatMegszunOka_, "select id,nev from GyHivIskolaztatMegszOkaStat order by 2", "id", string.Empty, true);

                GyHivCommon.fillUgyintField(LabelUgyintID, DropDownListUgyintID, false);
            }

            // The prompt appears only on the first request that carries NEWID; the div is hidden
            // on every other request.
            if (!IsPostBack && !string.IsNullOrEmpty(AutoNewID))
            {
                this.DivAutoStart.Visible = true;

                this.MCAutoStart.myInitPage(false, @"Az igazolatlan jelzés intézkedést igényel,<br/> ezért kattintson az Új gombra az új intézkedés <br/> - az Iskoláztatási támogatás folyósításának szüneteltetése - felviteléhez.", 550.ToString());
            }
            else
            {
                this.DivAutoStart.Visible = false;
            }

            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok
                                , "GyHivIskolaztatasiSzunetMain", "Q.ID", dsMaster, IsPostBack, this.ImageButtonReturn);

            // The return button is shown only when the page is modal and in edit-first mode at
            // load.
            if (MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                MyMasterControl.getReturnButton().Visible = true;
            }


            // The review controls are tied to this record through the FIskolaztatID foreign key
            // column.
            MyFelulvControls.init(this.Page, MyMasterPage, TabPanelFelulvizsgalat, PanelAdatok, "FIskolaztatID", false);

            bool isModal = MyMasterPage.getMasterControl().isModal();

            // Elővezetés
            ElovezetesParams param = new ElovezetesParams()
            {
                GetDataSource = DSElovezetes,
                GetForeignKeyName = "IskolaztatasiSzunetID",
                GetMasterControl = MyMasterControl,
                GetMasterPage = MyMasterPage,
                GetTabPanel = TabPanelElovezetes,
                GetTempControl = TempControlElovezetes,
                IsModal = isModal
            };
            // The presentation sub-control gets DSElovezetes and the IskolaztatasiSzunetID foreign
            // key, so its rows belong to the current record.
            MyElovezetesControl.init(param);


            //Esemenykezelok ellatasa

            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);

            // Handlers are attached again on each request, because ASP.NET does not keep delegates
            // between postbacks.
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);

            MyMasterControl.disableSelectHandler();
            MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);

            // Cancel, Back and Return all go to OnBackCancel, so any of them closes the window in
            // edit-first mode.
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(this.OnBackCancel);

            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(this.OnBackCancel);

            MyMasterControl.getReturnButton().Click += new ImageClickEventHandler(this.OnBackCancel);


            //Kepviselő felvétele esetén az esemény kezelése 
            MyKepviseloAdatai.init(this, PanelAdatok, MyMasterPage, false, false, false);
            MyKepviseloAdatai.initDataControls(this.TextBoxDBKepviselo1ID, this.TextBoxDBKepviselo1Titulus);

            //Ugyfél adatok együttes kezelése

            DropDownListJogosult.SelectedIndexChanged += new EventHandler(OnJogosult);

            DropDownListKezdemenyezes_.SelectedIndexChanged += new EventHandler(DropDownListKezdemenyezes__SelectedIndexChanged);

            this.PopupKijelEsetGondnok.myInit(this.BrowseButtonEsetiGIDBrowse, GyHivCommon.TABLE_UGYFEL,
                this.TextBoxInPairsEsetiGID_, GyHivCommon.PK_UGYFEL, new Panel[] { this.Adatok1Panel });


            // The mother control is given the father control. Both are set up before
            // MyUgyfelAdatok.init, which receives them.
            this.MyAnyaAdatok.init(this, this.MyApaAdatok, this.PanelAdatok);
            this.MyApaAdatok.init(this, this.PanelAdatok);

            MyHatarozatAdatai.init(this, PanelAdatok, MyMasterPage);

            MyUgyfelAdatok.init(TextBoxDBUgyfelID, this.Page, MyMasterPage, PanelAdatok, MyAnyaAdatok
                , MyApaAdatok
                , MyKepviseloAdatai, null
                , null, true);

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            // szinez is hooked to the master control's events and is also run once here, so the
            // grid is coloured on every request.
            MyMasterControl.addToAllEvents(szinez, szinez, szinez);

            szinez(null, null);

            // In a modal edit-first window, the record is loaded on the first request without the
            // user having to select it.
            if (!IsPostBack && this.MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                this.OnSelect(null, null);
            }
        }

        /// <summary>
        /// Jogosult "B" hides the representative control; any other value shows it.
        /// </summary>
        private void OnJogosult(object sender, EventArgs e)
        {
            MyKepviseloAdatai.Visible = !DropDownListJogosult.SelectedItem.Value.Equals("B");
        }

        /// <summary>
        /// For "A", the 50-hour, protection and RGYK fields are shown and the stop-reason fields
        /// are hidden. For "B" it is the other way round, and the review tab is hidden too. For any
        /// other value both groups are hidden and the review tab is shown.
        /// </summary>
        private void DropDownListKezdemenyezes__SelectedIndexChanged(object sender, EventArgs e)
        {
            Control_Functions.setControlsVisible
                 (DropDownListKezdemenyezes_.SelectedValue.Equals("A")
                    , LabelElerte50Orat1_, LabelElerte50Orat2_, this.TextBoxDBElerte50Orat_, GraphicalCheckBoxVedelembeVetel_, LabelStatSzunRGYK, DropDownListStatSzunRGYK_);

            Control_Functions.setControlsVisible
                 (DropDownListKezdemenyezes_.SelectedValue.Equals("B"), LabelMegszoka, DropDownListStatMegszunOka_);

            this.TabPanelFelulvizsgalat.Visible = !this.DropDownListKezdemenyezes_.SelectedValue.Equals("B");
        }

        private void OnAllapotChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        private void OnMeginditvaChange(object sender, EventArgs e)
        {
            PanelVisibilities();
        }

        /// <summary>
        /// Outside edit-first mode this handler does nothing.
        /// </summary>
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        /// <summary>
        /// Setting SelectedIndex in code does not raise SelectedIndexChanged, so the visibility
        /// handler is called directly after it.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            this.fillOnState(true);

            MyHatarozatAdatai.resetControls();

            using (SqlConnection conAdat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conAdat.State.Equals(ConnectionState.Open))
                    conAdat.Open();

                this.MyKepviseloAdatai.resetDataControls(conAdat);
                GyHivCommon.resetUgyintField(DropDownListUgyintID);

                MyUgyfelAdatok.loadFromTextBoxDB(conAdat);
            }

            TempTables.clearPanelsContent(Adatok1Panel);

            DropDownListKezdemenyezes_.SelectedIndex = 0;
            DropDownListKezdemenyezes__SelectedIndexChanged(sender, e);

            DropDownListJogosult.SelectedValue = "A";
            if (!string.IsNullOrEmpty(AutoNewID))
            {
                // A client ID passed in from the signal page is forced onto the new record.
                this.MyUgyfelAdatok.ForceNewID(this.AutoNewID);
            }
        }

        /// <summary>
        /// createUserControls runs before SelectedIndex so the master control, which is handed
        /// PanelAdatok, also fills the borrowed decision and Adatok1Panel fields.
        /// removeUserControls(true) then gives them back.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            fillOnState();

            createUserControls();
            using (SqlConnection conAdat = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                conAdat.Open();



                MyMasterControl.SelectedIndex(conAdat, new Panel[] { this.PanelAdatok });

                MyUgyfelAdatok.loadFromTextBoxDB(conAdat);
                MyKepviseloAdatai.loadDataControls(conAdat);
            }
            removeUserControls(true);

            DropDownListKezdemenyezes__SelectedIndexChanged(sender, e);

            szinez(null, null);
            PanelVisibilities();
        }

        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            // When validation fails, Edit is not called and the sub-controls are not saved.
            if (!ValidateData())
            {
                return;
            }

            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();

            createUserControls();
            MyMasterControl.Edit();
            removeUserControls(false);

            // The modal window closes only after a successful edit.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad() && !MyMasterControl.IsPostError)
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        private void OnPost(object sender, ImageClickEventArgs e)
        {
            if (!ValidateData())
            {
                return;
            }

            MyUgyfelAdatok.saveToTextBoxDB();
            MyKepviseloAdatai.saveDataControls();

            createUserControls();
            MyMasterControl.Post();
            removeUserControls(false);

            // When the post fails, no event row is inserted and the window stays open. When it
            // succeeds, an event is recorded for the new ID under "IskolaztSzunID".
            if (MyMasterControl.IsPostError)
            {
                return;
            }
            else
            {
                //Esemény történt!!!
                DBFuncs.execSql(string.Format(GyHivCommon.SQL_INS_ESEMENY, MyMasterControl.getPostedNewID(), "IskolaztSzunID"));
            }

            // In edit-first mode the window closes after a successful post.
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                PageAndBrowserFunctions.windowClosePage(this);
            }
        }

        /// <summary>
        /// These lists are filled by createUserControls and read by removeUserControls; they stay
        /// null until create runs, so every remove needs a create before it in the same request.
        /// </summary>
        private List<Control> FromMyHat = null;
        private List<Control> ToMyHat = null;
        private List<Control> FromAdatok1 = null;
        private List<Control> ToAdatok1 = null;
        public void createUserControls()
        {
            TempTables.copyPanelToPanel(MyHatarozatAdatai.AdatPanel, PanelAdatok, true, out FromMyHat, out ToMyHat);

            TempTables.copyPanelToPanel(this.Adatok1Panel, PanelAdatok, false, out FromAdatok1, out ToAdatok1);

            MyFelulvControls.createUserControls();
        }

        /// <summary>
        /// Called with KellMentes true after loading a record and false after Edit or Post.
        /// </summary>
        public void removeUserControls(bool KellMentes)
        {
            TempTables.removeControls(FromMyHat, ToMyHat, PanelAdatok, KellMentes);
            TempTables.removeControls(FromAdatok1, ToAdatok1, PanelAdatok, KellMentes);

            MyFelulvControls.removeUserControls(KellMentes);
        }

        /// <summary>
        /// Visibility depends only on the Kezdemenyezes value, so this simply re-runs that handler.
        /// </summary>
        public void PanelVisibilities()
        {
            DropDownListKezdemenyezes__SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Index 0 counts as "nothing chosen". For example, if the list is left on its first item,
        /// MCKezdemenyezes shows its message and the save is stopped.
        /// </summary>
        public bool ValidateData()
        {
            if (DropDownListKezdemenyezes_.SelectedIndex == 0)
            {
                MCKezdemenyezes.myInitPage(false, null);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Colours the Kezdemenyezes column of grid rows: text matching "Szünetetetésre" is black,
        /// text matching "Szünetetetés meg" is red, and the background is left unchanged.
        /// </summary>
        public void szinez(object sender, EventArgs e)
        {
            Design.fillColorOnPattern(GridViewData, "Kezdemenyezes", new Design.ColorWithPattern("Szünetetetésre"
                                                        , BackColor: null, ForeGround: System.Drawing.Color.Black)
                                                        , new Design.ColorWithPattern("Szünetetetés meg"
                                                        , BackColor: null, ForeGround: System.Drawing.Color.Red)
                );
        }

        /// <summary>
        /// OnNew passes true; OnSelect passes nothing, so the representative title list gets null.
        /// </summary>
        public void fillOnState(bool? aktiv = null)
        {
            MyKepviseloAdatai.fillKepviseloTitulusDDL(aktiv, false, false);
        }
    }
}
