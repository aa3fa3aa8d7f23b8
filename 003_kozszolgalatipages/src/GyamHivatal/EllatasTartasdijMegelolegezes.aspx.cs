using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls.SpecialControls;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class EllatasTartasdijMegelolegezes : Page
    {
        /// <summary>
        /// Master page cast from Page.Master at the start of every Page_Load; the handlers below
        /// read the module ID, admin flag, user and message label through it, so it must be set
        /// before any event handler runs.
        /// </summary>
        private Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// Toolbar and grid controller taken from the master page; it holds the list of
        /// TempOperation entries that post() and update() hand to setPostData and setEditData.
        /// </summary>
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        private Panel[] panels;

        /// <summary>
        /// True only for admins; read once, on the first request, to show DivPTELL.
        /// </summary>
        private bool IsPTellVisible
        {
            get { return MyMasterPage.IsAdmin; }
        }

        /// <summary>
        /// Rebuilds the page's wiring on each request, because event subscriptions made here do not
        /// survive a postback; data loading and one-off visibility settings are guarded by
        /// !IsPostBack so they run only on the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast assumes the page always runs under the Szoc.WinIKSZ master page.
            MyMasterPage = (Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Marks the prescription date and amount labels as required fields.
            Fuggvenyek.Control_Functions.setKotelezo(new Control[] { LabelEloirasDatum, LabelPenzOsszeg });
            // Subscribed ahead of onPost and onUpdate further down; handlers on one event fire in
            // subscription order, so the payment grid's narrowing condition is set before the save
            // handlers build their SQL.
            MyMasterPage.getMasterControl().getEditButton().Click += onPostBefore;
            MyMasterPage.getMasterControl().getPostButton().Click += onPostBefore;


            if (!IsPostBack)
            {
                // The module ID filter of the master data source is set only on the first request;
                // later postbacks reuse the parameter value.
                dsMaster.SelectParameters["modulid"].DefaultValue = MyMasterPage.getModulID().ToString();

            }

            // The extra filter is rebuilt on every request from the two filter dropdowns, so a
            // changed selection takes effect on the next postback; an empty string means no extra
            // condition and leaves the master control's filter untouched.
            string plusWhere_ = plusWhere();
            if (plusWhere_.Length > 0)
            {
                MyMasterControl.setWhere_plus(plusWhere_, "");
            }

            if (!IsPostBack)
            {
                // Sizes the lookup panel, filter control and tab container once.
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainer2);

                // Lookup dropdowns are filled from the database only on the first request; later
                // requests rely on the dropdowns keeping their items.
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {

                    if (con.State != ConnectionState.Open)
                    {
                        con.Open();

                    }
                    datasourceCharge(con);
                }

            }

            // Binds the master grid, filter, tab container and detail panel to table EllFelvetel
            // with key F.FelvetelID; dsMaster must already carry its modul ID and the extra filter
            // set above.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "EllFelvetel", "F.FelvetelID", dsMaster, IsPostBack, ImageButtonReturn);
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);



            if (!IsPostBack)
            {
                DivPTELL.Visible = this.IsPTellVisible;

            }

            // Adds a print button at the start of the toolbar; its click runs onPrintIratminta.
            Control[] mezok1 = MyMasterPage.getMasterControl().buttonAddfirst("BrowseIratminta", Szoc.WinIKSZ.IMG_PRINT_28, "Adatlap nyomtatása");
            ((ImageButton)mezok1[0]).Click += onPrintIratminta;

            MyMasterPage.getMasterControl().addPlusControls(mezok1, MyMasterPage.getMasterControl().getBackButton(), true, true);

            //TempTable TemporaryTables
            bool isModal = MyMasterControl.isModal();
            MyTartEloleg.myInit(MyMasterPage, this);

            // Each temp control is bound to its panel and receives the modal flag and
            // MyUgyAlapAdatok.Lezarva, so all four share the same Lezarva state.
            TempControlEloiras.initPage(TempControlokEloiras, MyMasterPage, isModal, null, null, MyUgyAlapAdatok.Lezarva, null);
            TempControlPenzugy.initPage(PugyControlBase.Penzugy, MyMasterPage, isModal, null, null, MyUgyAlapAdatok.Lezarva, null);
            TempControlPugyLevonas.initPage(LevonasControlBase.PugyLevonas, MyMasterPage, isModal, null, null, MyUgyAlapAdatok.Lezarva, null);
            TempControlEllSzunet.initPage(SzunetControlBase.PanelSzuneteles, MyMasterPage, isModal, null, null, MyUgyAlapAdatok.Lezarva, null);

            // Registers the four temp grids with the master control: tab name, control, data
            // source, table, the foreign key FelvetelID and each table's primary key. post() later
            // stamps the new FelvetelID on every entry and drops the EllEloiras one before
            // setPostData; update() adds two more entries for the plus-info tables.
            MyMasterControl.putListTempTable(new TempOperation(nameof(TabPanelTempControlEllEloiras), TempControlEloiras, dsEloiras, "EllEloiras", "FelvetelID", "EloirasID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation(nameof(TabPanelTempControlPugyPenzugy), TempControlPenzugy, dspenzugy, "PugyPenzugy", "FelvetelID", "PugyID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation(nameof(TabPanelTempControlPugyLevonas), TempControlPugyLevonas, dsLevonas, "pugylevonas", "FelvetelID", "LevonasID", MyMasterPage, isModal));
            MyMasterControl.putListTempTable(new TempOperation(nameof(TabPanelTempControlEllSzunet), TempControlEllSzunet, dsSzunet, "EllSzunet", "FelvetelID", "SzunetID", MyMasterPage, isModal));

            //Events
            MyMasterControl.getNewButton().Click += onNew;

            // Each disable...Handler call is paired with a subscription of the page's own handler,
            // replacing the master control's default for select, delete, post and edit.
            MyMasterControl.disableSelectHandler();
            GridViewData.SelectedIndexChanged += onEdit;

            MyMasterControl.disableDeleteHandler();
            MyMasterControl.getDeleteButton().Click += onDelete;

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += onPost;
            // After onPost, the two extra filter dropdowns are reset to their first item; the same
            // pairing is wired for the edit button below.
            MyMasterControl.getPostButton().Click += ButtonFindDelete_Click;

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += onUpdate;
            MyMasterControl.getEditButton().Click += ButtonFindDelete_Click;
            // Switching how the case was started recomputes CsakKerelem and the enabled state of
            // the deduction and payment tabs.
            MyUgyAlapAdatok.Meginditva.SelectedIndexChanged += Meginditva_SelectedIndexChanged;
            MyMasterControl.addEventVisiblePluss();

            // Cancel, back and the return image all end in OnBackCancel.
            MyMasterControl.getCancelButton().Click += OnBackCancel;
            MyMasterControl.getBackButton().Click += OnBackCancel;
            ImageButtonReturn.Click += OnBackCancel;

            // The two extra filter dropdowns are placed into the filter control; plusWhere reads
            // them on every request.
            Control[] mezok_ = {LabelAllapotFeltetel ,DropDownListAllapotFeltetel
            ,LabelElrendelesTipusFeltetel, DropDownListElrendelesTipusFeltetel};
            MyMasterControl.addPlusControls(mezok_, SzukitoControlMaster, false, true);

            // Adds the registration-sheet button; PrintRegistrationPage and
            // MyMasterControl.OnplussVis both run on its click, in that order.
            Control[] mezok_td = MyMasterControl.buttonAddfirst("BrowseControlRegistrationBrowse", "~/images_elemek/KSZH_TORZSLAP_28x28.png", "Törzslap");
            ((ImageButton)mezok_td[0]).Click += PrintRegistrationPage;
            ((ImageButton)mezok_td[0]).Click += MyMasterControl.OnplussVis;

            MyMasterControl.addPlusControls(mezok_td, MyMasterControl.getEditButton(), true, true);


            MyMasterControl.addEventVisiblePluss();

            //Eloiras
            TempControlEloiras.disableSaveHandler();
            // Prescription tab: the default save handler is replaced by EloirasMent, which
            // validates the date and adds a payment row before saving.
            TempControlEloiras.ButtonSave.Click += EloirasMent;
            TempControlEloiras.ButtonAdd.Click += EloirasUj;
            TempControlEloiras.ButtonCancel.Click += EloirasMegse;
            TempControlEloiras.GridViewtemp.SelectedIndexChanged += onEditEloirasTEMP;
            TempControlEloiras.ButtonDelete.Click += EloirasDelete;

            //Levonas
            TempControlPugyLevonas.disableSaveHandler();
            // Deduction tab: both the default save and delete handlers are replaced, so
            // LevonasMent checks overlaps and transfer settings and onDeleteLevonas asks
            // checkDeleteLevonas first.
            TempControlPugyLevonas.ButtonSave.Click += LevonasMent;
            TempControlPugyLevonas.disableDeleteHandler();
            TempControlPugyLevonas.ButtonDelete.Click += onDeleteLevonas;
            TempControlPugyLevonas.GridViewtemp.SelectedIndexChanged += onEditLevonasTEMP;
            TempControlPugyLevonas.ButtonAdd.Click += LevonasUj;
            LevonasControlBase.myInit(TempControlPugyLevonas, MyMasterPage);

            //Szünetelés
            TempControlEllSzunet.disableSaveHandler();
            // Suspension tab: selecting a grid row fires onEditSzunetelesTEMP and then
            // OnSzunetSelect, in subscription order.
            TempControlEllSzunet.ButtonSave.Click += SzunetelMent;
            TempControlEllSzunet.GridViewtemp.SelectedIndexChanged += onEditSzunetelesTEMP;
            TempControlEllSzunet.ButtonDelete.Click += SzunetelesDelete;

            TempControlEllSzunet.ButtonAdd.Click += SzunetelesNew;
            TempControlEllSzunet.GridViewtemp.SelectedIndexChanged += OnSzunetSelect;

            //Penzugy
            TempControlPenzugy.GridViewtemp.RowDataBound += TempControlPenzugy_RowDataBound;
            TempControlPenzugy.disableSaveHandler();
            TempControlPenzugy.ButtonSave.Click += onPostPenzugyTEMP;
            TempControlPenzugy.ButtonAdd.Click += onNewPenzugyTEMP;
            TempControlPenzugy.ButtonCancel.Click += onCancelPenzugyTEMP;
            TempControlPenzugy.ButtonDelete.Click += onDeletePenzugyTEMP;
            TempControlPenzugy.GridViewtemp.SelectedIndexChanged += onEditPenzugyTEMP;
            PugyControlBase.ButtonOsszegSzamol.Click += OsszegSzamolClick;

            // PayBack is off only when the filter control is hidden and MyUgyAlapAdatok.Lezarva is
            // true; in every other case it is on.
            if (!SzukitoControlMaster.Visible && MyUgyAlapAdatok != null && MyUgyAlapAdatok.Lezarva == true)
                PugyControlBase.PayBack = false;
            else
                PugyControlBase.PayBack = true;
            // Gives the payment control the payment and deduction tab IDs.
            PugyControlBase.myInit(TempControlPenzugy, MyMasterPage, TabPanelTempControlPugyPenzugy.ID, TabPanelTempControlPugyLevonas.ID);

            MyUgyAlapAdatok.myInit(MyMasterPage, this, PanelAdatok);
            SzunetControlBase.myInit();
            // Both date-copy handlers run on one click, masolk_Click first, then
            // DateCopyButton_Click, which fills empty dates in MyTartEloleg from NyilvDatum.
            MyUgyAlapAdatok.DateCopyButton.Click += MyUgyAlapAdatok.masolk_Click;
            MyUgyAlapAdatok.DateCopyButton.Click += DateCopyButton_Click;

            // Clearing the filter also resets the two extra dropdowns.
            SzukitoControlMaster.ButtonFindDelete.Click += ButtonFindDelete_Click;
            panels = new Panel[] { MyUgyAlapAdatok.PanelAdat, MyTartEloleg.PanelAdat, MyTartEloleg.PanelElrendeles,
                TempControlokEloiras, MyHatarozatPlus.PanelHatarozat, MyBirosagPlus.PanelBirosag, PugyControlBase.Penzugy
                , LevonasControlBase.PugyLevonas, SzunetControlBase.PanelSzuneteles};

            // The PTELL info button is added only inside this branch, so only admins get it.
            if (MyMasterPage.IsAdmin)
            {
                Control[] mezok_ptell = MyMasterControl.buttonAddfirst("BrowsePtellInfo", "~/images_elemek/KSZH_TRANSFER_28_28.png", "Ptell információk");
                ((ImageButton)mezok_ptell[0]).ToolTip = "Ptell interface aktuális állapotának megjelenítése";
                ((ImageButton)mezok_ptell[0]).Click += PtellInfoBasic.InterfacePopup_Click;
                ((ImageButton)mezok_ptell[0]).Click += MyMasterControl.OnplussVis;
                MyMasterControl.addPlusControls(mezok_ptell, null, true, true);
            }

            if(!IsPostBack)
            {
                // The checkbox starts hidden on the first request; later requests leave its
                // visibility as set elsewhere.
                PtellDataBAsic.CheckBoxZarasFelold.Visible = false;
            }
        }
        #region plus Orszagos
        /// <summary>
        /// Index 0 on both dropdowns makes plusWhere add nothing for the second one, and nothing
        /// for the first as long as its first item's value is not 1 to 5, so this clears the extra
        /// filter along with the standard one.
        /// </summary>
        private void ButtonFindDelete_Click(object sender, ImageClickEventArgs e)
        {
            DropDownListAllapotFeltetel.SelectedIndex = 0;
            DropDownListElrendelesTipusFeltetel.SelectedIndex = 0;
        }

        protected void onPrintIratminta(object sender, EventArgs e)
        {
            string TovGyh = "";
            string TovOka = "";
            string FelvetelID = "";
            // The obligor condition is added only when a KotelezettID is known; @KotelezettID is
            // passed either way and is simply unused when the condition is absent.
            string WhereTovHat = string.IsNullOrEmpty(MyTartEloleg.TextKotelezettID)?"": " AND VisszafizetoID=@KotelezettID";
            // One parameter set serves both lookup queries; each query excludes the current record
            // by @FelvetelID.
            SqlParameter[] sqlParameters = new[] {
                sqlParam("@UgyfelID", MyTartEloleg.UgyfelID),
                sqlParam("@GyermekID", MyTartEloleg.TextGyermekID),
                sqlParam("@FelvetelID", MyUgyAlapAdatok.FelvetelID),
                sqlParam("@KotelezettID", MyTartEloleg.TextKotelezettID) };
            if (MyTartEloleg.TextElrendelesTip.Equals("T") || MyTartEloleg.TextElrendelesTip.Equals("I"))
            {
                string sql = $"SELECT F.FelvetelID FROM EllFelvetel F LEFT OUTER JOIN GyHivTartasdijMegelloleg FP ON F.FelvetelID=FP.FelvetelID WHERE F.UgyfelID=@UgyfelID AND F.KepviseltID=@GyermekID AND ElrendelesTip IS NULL AND F.FelvetelID!=@FelvetelID {WhereTovHat}";

                DataTable dta = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sql, sqlParameters, null, null, MyMasterPage.TextAdmin, 300000);
                if (dta != null && dta.Rows.Count > 0)
                {
                    // Only the first returned row is used; the printed data then comes from that
                    // record, not from the one on the form.
                    FelvetelID = dta.Rows[0]["FelvetelID"].ToString();
                    TovGyh = MyTartEloleg.TextTovGyh;
                    TovOka = MyTartEloleg.TextTovOka;

                }
                else
                {
                    // Without a first record nothing is printed.
                    MyMasterPage.setLBLMessage("Nem található első elrendelés!");
                    return;
                }
            }
            else
            {
                string sql = $"SELECT FP.*,ISNULL(JSZTOV.Nev,'') AS TOVABBFOLYHIVATALNEVE FROM EllFelvetel F LEFT OUTER JOIN GyHivTartasdijMegelloleg FP ON F.FelvetelID=FP.FelvetelID LEFT OUTER JOIN JogiSzemely JSZTOV ON JSZTOV.JogiSzemelyID=FP.TovJogiSzemelyID WHERE F.UgyfelID=@UgyfelID AND F.KepviseltID=@GyermekID AND ElrendelesTip IS NOT NULL AND ElrendelesTip IN ('I','T') AND F.FelvetelID!=@FelvetelID {WhereTovHat}";

                DataTable dta = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sql, sqlParameters, null, null, MyMasterPage.TextAdmin, 300000);
                if (dta != null && dta.Rows.Count > 0)
                {
                    TovGyh = dta.Rows[0]["TOVABBFOLYHIVATALNEVE"].ToString();
                    TovOka = dta.Rows[0]["TovOka"].ToString();
                }
                FelvetelID = MyUgyAlapAdatok.FelvetelID;
            }
            // The template query selects one record by FelvetelID, inlined as a literal. TovGyh
            // and TovOka are embedded as SQL string literals with each apostrophe doubled, so a
            // value like O'Neil becomes 'O''Neil' and stays inside the literal. Each date column
            // goes through the same CASE: NULL or a year before 1940 gives an empty string,
            // anything else is formatted by CONVERT with style 102 into ten characters. The column
            // aliases are the names handed to IratmintaValtozoCsereAndOpenFileStatic.
            string sqlminta = $"SELECT TOP 1 UgyfelID AS UGYFEL_ID,F.FelvetelID,KepviseltID AS GYERMEK_ID,VisszafizetoID AS KOTELEZETT_ID,'' AS ELOIRAS_EMEL,ISNULL(F.FelvUgyiratszam,'') AS FELVETELUGYIRATSZAM,ISNULL(JSZ.Nev,'') AS GYAMHIVATALNEVE,ISNULL(JSZMEGSZ.Nev,'') AS MEGSZUNTETOHIVATALNEVE,ISNULL(FP.BirIteletSzam,'') AS BIROSAGITELETSZAM,FP.BirOsszeg AS BIROSAGOSSZEG,ISNULL(JSZBIR.Nev,'') AS BIROSAGNEVE,'{(TovGyh ?? "").Replace("'", "''")}' AS TOVABBFOLYHIVATALNEVE,'{(TovOka ?? "").Replace("'", "''")}' AS TOVABBFOLYOSITASOKA,ISNULL(F.MegszUgyiratszam,'') AS MEGSZUNTETOHATAROZATSZAMA,ISNULL(F.Megsz_indok,'') AS MEGSZUNTETOHATAROZATINDOKA" +
                $",CASE WHEN {"F.FelvetelDatuma"} IS NULL OR YEAR({"F.FelvetelDatuma"})<1940 THEN '' ELSE CONVERT(VARCHAR(10),{"F.FelvetelDatuma"},102) END AS {"HATAROZATFELVETELDATUMA"}" +
                $",CASE WHEN {"FP.HatJogeros"} IS NULL OR YEAR({"FP.HatJogeros"})<1940 THEN '' ELSE CONVERT(VARCHAR(10),{"FP.HatJogeros"},102) END AS {"HATAROZATJOGEROS"}" +
                $",CASE WHEN {"FP.NyilvDatum"} IS NULL OR YEAR({"FP.NyilvDatum"})<1940 THEN '' ELSE CONVERT(VARCHAR(10),{"FP.NyilvDatum"},102) END AS {"NYILVANTARTASBAVETELDATUM"}" +
                $",CASE WHEN {"FP.BirDatum"} IS NULL OR YEAR({"FP.BirDatum"})<1940 THEN '' ELSE CONVERT(VARCHAR(10),{"FP.BirDatum"},102) END AS {"BIROSAGDATUM"}" +
                $",CASE WHEN {"FP.BirJogeros"} IS NULL OR YEAR({"FP.BirJogeros"})<1940 THEN '' ELSE CONVERT(VARCHAR(10),{"FP.BirJogeros"},102) END AS {"BIROSAGJOGEROS"}" +
                $",CASE WHEN {"F.MegszunesDatuma"} IS NULL OR YEAR({"F.MegszunesDatuma"})<1940 THEN '' ELSE CONVERT(VARCHAR(10),{"F.MegszunesDatuma"},102) END AS {"MEGSZUNESDATUMA"}" +
                $",CASE WHEN {"F.Megsz_HatKelte"} IS NULL OR YEAR({"F.Megsz_HatKelte"})<1940 THEN '' ELSE CONVERT(VARCHAR(10),{"F.Megsz_HatKelte"},102) END AS {"MEGSZUNTETOHATAROZATKELTE"}" +
                $",CASE WHEN {"F.Megsz_HatJogero"} IS NULL OR YEAR({"F.Megsz_HatJogero"})<1940 THEN '' ELSE CONVERT(VARCHAR(10),{"F.Megsz_HatJogero"},102) END AS {"MEGSZUNTETOHATAROZATJOGERO"}" +
                $",CASE WHEN {"F.FolyositasDatum"} IS NULL OR YEAR({"F.FolyositasDatum"})<1940 THEN '' ELSE CONVERT(VARCHAR(10),{"F.FolyositasDatum"},102) END AS {"FOLYOSITASDATUMA"}" +
                $" FROM EllFelvetel F LEFT OUTER JOIN GyHivTartasdijMegelloleg FP ON F.FelvetelID=FP.FelvetelID LEFT OUTER JOIN JogiSzemely JSZ ON JSZ.JogiSzemelyID=FP.JogiSzemelyID LEFT OUTER JOIN JogiSzemely JSZTOV ON JSZTOV.JogiSzemelyID=FP.TovJogiSzemelyID LEFT OUTER JOIN JogiSzemely JSZMEGSZ ON JSZMEGSZ.JogiSzemelyID=FP.MegszJogiSzemelyID LEFT OUTER JOIN JogiSzemely JSZBIR ON JSZBIR.JogiSzemelyID=FP.BirJogiSzemelyID WHERE F.FelvetelID={FelvetelID}";


            try
            {
                // getIratmintaID returns the chosen template ID as text; null becomes -1 and stops
                // the print, while a non-numeric value makes int.Parse throw into the catch below.
                string IratmintaID = iratminta.IratmintaValtozoCsere.getIratmintaID(Page, 2);
                int id = IratmintaID == null ? -1 : int.Parse(IratmintaID);

                if (id < 0)
                    return;

                iratminta.IratmintaValtozoCsere.IratmintaValtozoCsereAndOpenFileStatic(Page, id, sqlminta, MyMasterPage.getModulID());
            }
            catch (Exception ex)
            {
                // For non-admins any failure is swallowed and nothing is shown; admins see the
                // exception.
                if (MyMasterPage.IsAdmin)
                    throw ex;
            }
        }
        #endregion
        protected void onPostBefore(object sender, EventArgs e)
        {
            PugyControl.setNarrowCondition(TempControlPenzugy);
        }

        /// <summary>
        /// Copies NyilvDatum into each of the three MyTartEloleg dates that is still empty; dates
        /// already filled are kept, and nothing happens when NyilvDatum itself is empty.
        /// </summary>
        private void DateCopyButton_Click(object sender, EventArgs e)
        {
            if (MyUgyAlapAdatok.NyilvDatum.Length > 0)
            {
                if (MyTartEloleg.FelvetelDatuma.Length == 0)
                    MyTartEloleg.FelvetelDatuma = MyUgyAlapAdatok.NyilvDatum;

                if (MyTartEloleg.FolyositasDatum.Length == 0)
                    MyTartEloleg.FolyositasDatum = MyUgyAlapAdatok.NyilvDatum;

                if (MyTartEloleg.Jogeros.Length == 0)
                    MyTartEloleg.Jogeros = MyUgyAlapAdatok.NyilvDatum;
            }
        }

        protected void onPost(object sender, EventArgs e)
        {
            post();
        }
        protected void onUpdate(object sender, EventArgs e)
        {
            update();
        }

        /// <summary>
        /// CsakKerelem becomes false only for the values H and K; any other selected value,
        /// including an empty one, makes it true. With H the deduction tab is enabled, and the
        /// payment tab too if the prescription tab is enabled; with any other value both are
        /// disabled.
        /// </summary>
        private void Meginditva_SelectedIndexChanged(object sender, EventArgs e)
        {
            MyTartEloleg.CsakKerelem = !(new string[] { "H", "K" }).Contains(((DropDownListDB)sender).SelectedValue);
            TabPanelTempControlPugyLevonas.Enabled = (!MyTartEloleg.CsakKerelem);
            TabPanelTempControlPugyPenzugy.Enabled = (!MyTartEloleg.CsakKerelem) && TabPanelTempControlEllEloiras.Enabled;
        }

        /// <summary>
        /// Prepares the form for a new record: clears both data controls and forces CsakKerelem
        /// off. When MyTartEloleg.resetControls reports failure the master control goes back, and
        /// if MyUgyAlapAdatok.UgyintezoID is empty a message explains why. setVisible(true, …) then
        /// disables the prescription, payment, suspension and repayment tabs until the record is
        /// saved.
        /// </summary>
        protected void onNew(object sender, EventArgs e)
        {
            MyUgyAlapAdatok.resetControls();
            MyTartEloleg.CsakKerelem = false;
            if (!MyTartEloleg.resetControls())
            {
                MyMasterControl.Back(false, true);
                if (MyUgyAlapAdatok.UgyintezoID.Length == 0)
                {
                    MyMasterPage.setLBLMessage("Az adatok felviteléhez, hozzá kell rendelni a bejelentkezett felhasználót egy ügyintézőhöz!");
                }
            }
            setVisible(true, false, false);
            PugyControlBase.setVisibleTempPenzugy();
            PtellDataBAsic.resetAfter(true);
            EnablePanels();
        }

        /// <summary>
        /// Removes the EllEloirasPlusInfo rows of the current record on the connection given by the
        /// caller.
        /// </summary>
        private void deleteEllatasPlusInfo(SqlConnection _con)
        {
            string sql = "DELETE EllEloirasPlusInfo WHERE FelvetelID=@FelvetelID;";
            Fuggvenyek.DBFuncs.execSqlcon(_con, sql, new[] { sqlParam("@FelvetelID", MyUgyAlapAdatok.FelvetelID) }, CommandType.Text, MyMasterPage.TextAdmin);
        }

        #region onDelete
        /// <summary>
        /// Deletes the selected record in a fixed order on one connection: first the repayment
        /// record linked through OldFelvetelID, then the prescription plus-info rows, then the
        /// master row through MyMasterControl.Delete, and last the request row. A step that throws
        /// stops the steps after it.
        /// </summary>
        private void onDelete(object sender, ImageClickEventArgs e)
        {
                try
                {
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                    {
                    con.Open();
                    onDeleteBefore(con, MyUgyAlapAdatok.FelvetelID);
                    deleteEllatasPlusInfo(con);
                    MyMasterControl.Delete(con, true);
                        if (MyUgyAlapAdatok.KerelemID.Length > 0)
                        {
                            // The request row is removed only when no other EllFelvetel row still
                            // refers to it through GyHivKerelemID.
                            string sql_ = "DELETE GyHivKerelemMain WHERE ID=@KerelemID AND ID NOT IN (SELECT DISTINCT GyHivKerelemID FROM EllFelvetel WHERE FelvetelID!=@FelvetelID);";
                            Fuggvenyek.DBFuncs.execSqlcon(con, sql_, new[] { sqlParam("@KerelemID", MyUgyAlapAdatok.KerelemID), sqlParam("@FelvetelID", MyUgyAlapAdatok.FelvetelID) }, CommandType.Text, MyMasterPage.TextAdmin);
                        }
                    }
                }
                catch (Exception ex)
                {
                // When the error message does not contain Exceptions.trigger_key, a fixed message
                // is shown; when it does, admins get the exception and others see nothing.
                if (ex.Message.IndexOf(Exceptions.trigger_key) < 0)
                {
                    MyMasterPage.setLBLMessage("Olyan támogatást, melyre kifizetett tétel van nem lehet törölni!");
                }
                else
                {
                    if (MyMasterPage.IsAdmin)
                        throw ex;
                }
                } 
        }
        #endregion
        /// <summary>
        /// visible_ is true only when none of the three flags is set. Traced: new record gives all
        /// four tabs disabled; CsakKerelem gives the same; only Egyszeri disables prescription,
        /// payment and suspension but leaves repayment enabled; no flag enables all four. The
        /// deduction tab is not touched here.
        /// </summary>
        private void setVisible(bool isNew, bool CsakKerelem, bool Egyszeri)
        {
            bool visible_ = (!(isNew || CsakKerelem || Egyszeri));
            TabPanelTempControlEllEloiras.Enabled =
            TabPanelTempControlPugyPenzugy.Enabled =
            TabPanelTempControlEllSzunet.Enabled = visible_;
            TabPanelVisszafizetes.Enabled = !(isNew || CsakKerelem);
        }

        #region onEdit
        /// <summary>
        /// Loads the record selected in the master grid: the master control fills PanelAdatok, then
        /// one query loads the full record into MyUgyAlapAdatok and MyTartEloleg, after which the
        /// temp grids, plus-info tables, repayment control and PTELL fields are loaded for the same
        /// FelvetelID.
        /// </summary>
        protected void onEdit(object sender, EventArgs e)
        {
            // PTELL state is prepared with the selected key before the record is loaded.
            PtellDataBAsic.SelectedIndexChangedBefore(GridViewData.SelectedValue.ToString(), true);
            PtellDataBAsic.IsVisiblePtellLezaras = true;

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {

                    if (!(con.State.Equals(ConnectionState.Open)))
                    {
                        con.Open();
                    }
                    // SelectedIndex loads the standard fields of PanelAdatok on its own
                    // connection, which is closed again before the detail query.
                    MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok });
                }
                // Edit and delete buttons become visible once a record is selected.
                MyMasterControl.setVisibleEdit(true);
                MyMasterControl.setVisibleDelete(true);

                // Placeholders: {0} modul ID, {1} the master control's key field, {2} the selected
                // key, {3} DB type; all are inlined as literals. The EllJogcim subquery keeps
                // every row when the DB type is 0 and only rows of that type otherwise. BirOsszeg
                // and FelvEgyFoJov are rounded and cast to int, and GyHivKerelemID is returned as
                // KerelemID.
                string strSQL = string.Format(@" SELECT TOP 1 
                 F.Felvetelid,F.UgyfelID,F.FolyositasDatum,F.FelvUgyiratszam,F.UtalasTipusID,F.PFelvUgyfelID,F.PFelvJogiSzemelyID,F.JogcimID
                ,F.MegszunesDatuma,F.MegszUgyiratszam,F.Megsz_indok,F.Megjegyzes,F.FelvetelDatuma,F.GyHivKerelemID AS KerelemID
                ,F.Megsz_HatKelte,F.Megsz_HatJogero
                ,TM.JogiSzemelyID,TM.MegszJogiSzemelyID,TM.BirJogiSzemelyID,TM.TovJogiSzemelyID,TM.TovOka,TM.HatTipus,TM.HatTartalma,F.HatJogero
                ,TM.Meginditva,TM.EljarasAllapot,TM.NyilvDatum,TM.Ugyiratszam,TM.LezarasDatum,TM.BirIteletSzam,TM.BirDatum,TM.BirJogeros, convert(int, round(TM.BirOsszeg,0)) BirOsszeg
                ,TM.AlapOsszeg,TM.ElrendelesTip,J.Folyositas
                ,F.KepviseltID, F.VisszafizetoID,UG.UgyfelNev AS GyermekNev,UK.UgyfelNev AS KotelezettNev
                ,K.IktatasDatum AS KIktatasDatum,K.ElutasitasDatum AS KElutasitasDatum,K.IktatoSzam AS KIktatoSzam,K.ElutIktatoSzam AS KElutIktatoSzam
                ,U.UgyfelNev,dbo.VesszovelOsszerak(S.TelepulesNev, dbo.LongYearMonthDay2(U.SzulIdo)) AS SzulHelyIdo, ISNULL(U.AnyjaNeve,'') AS AnyjaNeve
                ,F.UgyintezoID,DO.DolgozoNev,TM.VegIratSzama,TM.VegIratKelte,convert(int,round(F.FelvEgyFoJov,0)) FelvEgyFoJov, MegszOkaID

                ,UF.UgyfelNev AS FelvUgyfelNev,UF.SzulIdo AS FelvSzulIdo,JF.Nev AS FElvJogNev
                 FROM  ellfelvetel F
                 LEFT OUTER JOIN (SELECT JogcimID AS JogID,JogcimTeljesNev,Folyositas,DBTipus FROM EllJogcim where {3} = 0 OR DBTipus = {3}) J ON F.jogcimid=J.JogID
                 LEFT OUTER JOIN SzeUgyfel U ON F.UgyfelID=U.UgyfelID   /*Ügyfél*/
                 LEFT OUTER JOIN SzeUgyfel UG ON F.KepviseltID=UG.UgyfelID   /*Gyermek*/
                 LEFT OUTER JOIN SzeUgyfel UK ON F.VisszafizetoID=UK.UgyfelID   /*Kötelezett*/
                 LEFT OUTER JOIN CimTelepules S ON S.TelepulesID = U.SzulHely
                 LEFT OUTER JOIN GyHivKerelemMain K ON F.GyHivKerelemID=K.ID 
                 LEFT OUTER JOIN GyHivTartasdijMegelloleg TM ON F.FelvetelID=TM.FelvetelID 
                /* Felvételre jogosult */
                 LEFT OUTER JOIN SzeUgyfel UF ON F.PFelvUgyfelID=UF.UgyfelID 
                 LEFT OUTER JOIN JogiSzemely JF ON F.PFelvJogiSzemelyID=JF.JogiSzemelyID
                 LEFT OUTER JOIN DOLGOZO DO ON DO.DolgozoID=F.UgyintezoID
                WHERE {1}={2} AND F.modulid={0}", MyMasterPage.getModulID(), MyMasterControl.getPK_field(), MyMasterControl.SelectedValue, MyMasterPage.getDBTipus().ToString());

                try
                {
                    using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {

                        DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, strSQL, null, null, null, MyMasterPage.TextAdmin);

                        // No matching row leaves the form as SelectedIndex filled it and leaves
                        // the method, so the PTELL reset and DisablePanels calls at the end are
                        // skipped as well.
                        if (dt == null || dt.Rows.Count == 0)
                            return;

                        MyUgyAlapAdatok.loadControls(dt);

                        // loadControls reports failure by returning false; the edit is then
                        // cancelled, with a message when no UgyintezoID is linked.
                        if (!MyTartEloleg.loadControls(dt))
                        {
                            MyMasterControl.Cancel(false, true);
                            if (MyUgyAlapAdatok.UgyintezoID.Length == 0)
                            {
                                MyMasterPage.setLBLMessage("Az adatok módosításához, hozzá kell rendelni a bejelentkezett felhasználót egy ügyintézőhöz!");
                            }
                        }
                        // Folyositas E on the record's jogcím is passed as the Egyszeri flag of
                        // setVisible.
                        MyTartEloleg.CsakKerelem = MyUgyAlapAdatok.CsakKerelem;
                        setVisible(false, MyTartEloleg.CsakKerelem, dt.Rows[0]["Folyositas"].ToString().Equals("E"));

                        // The prescription, payment and suspension grids are loaded only when the
                        // record is neither CsakKerelem nor of Folyositas E; the deduction grid is
                        // loaded in every case, with its tab enabled only when CsakKerelem is
                        // false.
                        if (MyTartEloleg.CsakKerelem || dt.Rows[0]["Folyositas"].ToString().Equals("E"))
                        {

                        }
                        else
                        {
                            WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(conn, MyMasterPage, TabPanelTempControlEllEloiras, null);
                            WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(conn, MyMasterPage, TabPanelTempControlPugyPenzugy, null);
                            WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(conn, MyMasterPage, TabPanelTempControlEllSzunet, null);
                        }
                        TabPanelTempControlPugyLevonas.Enabled = (!MyTartEloleg.CsakKerelem);
                        WinIKSZ_Szoc.UserControls.TempControl.TempControlGridInitManual(conn, MyMasterPage, TabPanelTempControlPugyLevonas, null);

                        // Plus-info tables, the repayment control and the PTELL fields all reload
                        // for the current FelvetelID, the last two on the same connection.
                        MyHatarozatPlus.resetTable(MyUgyAlapAdatok.FelvetelID);
                        SzunetControlBase.resetTable(MyUgyAlapAdatok.FelvetelID);

                        ViszFizControlBase.myInit(conn, MyUgyAlapAdatok.FelvetelID);

                        GyamHivatal.Common.GyHivPTell.loadPTELLStatic(conn, MyUgyAlapAdatok.FelvetelID, true, InputTextSimpleMegallapitAzon, InputTextSimpleEllatasAzon, InputTextSimpleMegszAzon);
                    }

                }
                catch (EllatasOtthonteremtesiTam.InvalidKerelemException ex)
                {
                    throw ex;
                }
                catch (Exception ex) { throw  ex; }

            // Reached only when a record row was found; runs after the connection is closed.
            PugyControlBase.setVisibleTempPenzugy();
            PtellDataBAsic.resetAfter(false);
            DisablePanels();
        }
        #endregion

        #region Post 
        /// <summary>
        /// Saves a new record. Order: optional request row, EllFelvetel row carrying the request
        /// ID, detail row in GyHivTartasdijMegelloleg, then for non-CsakKerelem records
        /// prescriptions, generated payments, the remaining temp tables and copies for other
        /// children, then PTELL, then MyMasterControl.Post.
        /// </summary>
        private void post()
        {
            // Suspension rows are read before saving, so savePTELLStatic receives them as they
            // were entered.
            DataTable dtSzunet = TempControlEllSzunet.getDataTable();
            string idclause = "";
            string sqlclause = "";
            string sqlclause_modify_pay = "";

            // saveKerelemSQL returns the request insert in sqlclause, which stays empty when no
            // request row is needed, plus its parameters.
            SqlParameter[] parameters = MyUgyAlapAdatok.saveKerelemSQL(out sqlclause);
            SqlParameter[] parametersElo = null;
            SqlParameter[] parametersPenz = null;

            // A request-only record gets no case number, and its recording date falls back to the
            // rejection date when the filing date is empty.
            if (MyUgyAlapAdatok.CsakKerelem)
            {
                MyTartEloleg.FelvUgyiratszam = "";
                MyTartEloleg.FelvetelDatuma = (string.IsNullOrEmpty(MyUgyAlapAdatok.IktatasDatum)) ? MyUgyAlapAdatok.ElutasitasDatum : MyUgyAlapAdatok.IktatasDatum;
            }
            string KerelemID_ins = "";
            try
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    conn.Open();

                    // A first amount given without a regular amount is moved over: ElsoOsszeg 5000
                    // with Osszeg empty ends as Osszeg 5000 and ElsoOsszeg empty.
                    if (MyTartEloleg.ElsoOsszeg.Length > 0 && MyTartEloleg.Osszeg.Length == 0)
                    {
                        MyTartEloleg.Osszeg = MyTartEloleg.ElsoOsszeg;
                        MyTartEloleg.ElsoOsszeg = "";
                    }

                    // Without a jogcím the first EllJogcim row of the same EllFormaID with
                    // Folyositas R is used; if there is none, the save stops with a message before
                    // any insert is run.
                    if (MyTartEloleg.JogcimID.Length == 0)
                    {
                        string sql_ = "SELECT JogcimID FROM EllJogcim WHERE EllFormaID=@EllFormaID AND Folyositas LIKE 'R'";
                        DataTable dt_ = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, sql_, new[] { sqlParam("@EllFormaID", MyTartEloleg.EllFormaID) }, null, null, MyMasterPage.TextAdmin);
                        if (dt_ != null && dt_.Rows.Count > 0)
                        {
                            MyTartEloleg.JogcimID = dt_.Rows[0][0].ToString();
                        }
                        else
                        {
                            MyMasterPage.setLBLMessage("Az adatbázis nincs megfelelően paraméterezve; Keresse a fejlesztőt!");
                            return;
                        }
                    }
                    // Both checks run before any insert; BeforePost can also set the end date and
                    // the Megszunt flag and pass the end date to PugyControl.deletePugyTemp, so it
                    // changes what is saved.
                    if (!MyTartEloleg.beforePost(MyUgyAlapAdatok.NyilvDatum)
                        || !BeforePost(conn))
                        return;


                    // The EllFelvetel insert merges MyTartEloleg's fields with MyUgyAlapAdatok's
                    // fields for that table.
                    MyUgyAlapAdatok.setControlTable("EllFelvetel");
                    TempTables.SqlData data = MyTartEloleg.getTamogatas();
                    TempTables.SqlData Data = data.union(MyUgyAlapAdatok.getTamogatasPlusData("EllFelvetel"));
                    idclause = Data.getSQLInsert("EllFelvetel");
                    parametersElo = Data.Par.ToArray();

                    //primary key
                    if (sqlclause.Trim().Length > 0)
                        KerelemID_ins = Fuggvenyek.DBFuncs.getValueFromSqlCon<decimal>(conn, sqlclause + ";SELECT @@identity", parameters, "COLUMN1", false).ToString();

                    string KerelemID_post = "";
                    string idclauseSub = "";
                    if (idclause.Trim().Length > 0)
                    {
                        if (KerelemID_ins.Length > 0)
                            idclause = idclause.Replace(") VALUES", ",GyHivKerelemID) VALUES").Replace(");", "," + KerelemID_ins + ");");

                        // The identity of the EllFelvetel insert is the new FelvetelID used by
                        // every later step; it is also stored in the session under
                        // SESSION_POSTEDNEWID.
                        KerelemID_post = Fuggvenyek.DBFuncs.getValueFromSqlCon<decimal>(conn, idclause + ";SELECT @@identity", parametersElo, "COLUMN1", false).ToString();
                        Session[Szoc.WinIKSZ.SESSION_POSTEDNEWID] = KerelemID_post;

                        if (MyUgyAlapAdatok.CsakKerelem)
                        {
                            // A request-only record gets a single space as Ugyiratszam when it has
                            // none, and the filing date as NyilvDatum, before the detail row is
                            // built from these values.
                            if (MyUgyAlapAdatok.Ugyiratszam.Length == 0)
                                MyUgyAlapAdatok.Ugyiratszam = " ";

                            if (MyUgyAlapAdatok.NyilvDatum.Length == 0)
                                MyUgyAlapAdatok.NyilvDatum = MyUgyAlapAdatok.IktatasDatum;

                        }

                        // FelvetelID is removed from the plus data and added back as a decimal
                        // parameter holding the new ID, so the detail row points to the record
                        // just inserted.
                        TempTables.SqlData dat2 = MyUgyAlapAdatok.getTamogatasPlusData("GyHivOtthonTerTam");
                        dat2.remove(new string[] { "FelvetelID" });
                        TempTables.SqlData data2_ = dat2.union(MyTartEloleg.getTamogatasPlusData());
                        data2_.Field.Add("FelvetelID"); data2_.FieldText.Add("@FelvetelID");
                        data2_.Par.Add(new SqlParameter { ParameterName = "@FelvetelID", SqlDbType = SqlDbType.Decimal, Size = -1, Value = KerelemID_post });
                        parametersPenz = data2_.Par.ToArray();

                        // Delete-then-insert keeps one detail row per FelvetelID; the new ID is
                        // inlined in the DELETE. idclauseSub receives the identity of the detail
                        // insert and is later written to the event log.
                        sqlclause_modify_pay = $"DELETE GyHivTartasdijMegelloleg WHERE FelvetelID={KerelemID_post};" + data2_.getSQLInsert("GyHivTartasdijMegelloleg");
                        idclauseSub = Fuggvenyek.DBFuncs.getValueFromSqlCon<decimal>(conn, sqlclause_modify_pay + ";SELECT @@identity AS ret", parametersPenz, "ret", false, MyMasterPage.TextAdmin).ToString();

                        if (!MyUgyAlapAdatok.CsakKerelem)
                        {
                            // insertElleloirasSQL builds the prescription inserts for the new
                            // record; the flag tells it whether an amount was given, and an empty
                            // result means nothing to run.
                            string sqlclause_modify_pay_loga = MyTartEloleg.insertElleloirasSQL(KerelemID_post, MyTartEloleg.Osszeg.Length > 0);
                            if (sqlclause_modify_pay_loga.Length > 0)
                                Fuggvenyek.DBFuncs.execSqlcon(conn, sqlclause_modify_pay_loga, null, CommandType.Text, MyMasterPage.TextAdmin);

                            string sqlclause_elo = $"SELECT * FROM EllEloiras WHERE FelvetelID={KerelemID_post}";

                            // The prescriptions just written are read back and handed to the
                            // payment generator below.
                            DataTable dt_temp_ell = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, sqlclause_elo, null, null, null, MyMasterPage.TextAdmin);

                            DataTable dt_temp_penz = TempControlPenzugy.getDataTable();
                            // Payments are generated only when the payment temp grid holds no
                            // rows; rows entered by hand are saved through setPostData instead.
                            if ((dt_temp_penz == null || dt_temp_penz.Rows.Count == 0) && !string.IsNullOrEmpty(KerelemID_post))
                            {
                                PugyControl.InsertRowPugy(conn, dt_temp_ell,
                                    new PugyControl.Pugyadatok(
                                        MyTartEloleg.PFelvUgyfelID,
                                        MyTartEloleg.PFelvJogiSzemelyID,
                                        MyTartEloleg.UtalasTipusID,
                                        KerelemID_post,
                                        MyTartEloleg.JogcimID,
                                        null,
                                        null,
                                        MyTartEloleg.FolyositasDatum,
                                        MyTartEloleg.MegszunesDatuma),
                                    MyTartEloleg.Osszeg.Length == 0);
                            }

                            // Every registered temp table gets the new FelvetelID as its foreign
                            // key value.
                            foreach (TempOperation tmpop in MyMasterControl.getListTempTable())
                            {
                                tmpop.setPostID(KerelemID_post);
                            }

                            // The prescription entry is removed so setPostData skips the
                            // prescription temp table; prescriptions for the new record come from
                            // insertElleloirasSQL above.
                            int removed = MyMasterControl.getListTempTable().RemoveAll((TempOperation r) => r.Tab_Panel_Name.Equals(nameof(TabPanelTempControlEllEloiras)));

                            // The remaining temp tables (payments, deductions, suspensions) are
                            // written with the new FelvetelID.
                            MyMasterControl.setPostData(conn, true);

                            //Képviseltek
                            insertKepviselt(KerelemID_post, (DataTable)Session[Common.TartEloleg.SESSION_KEPVISELTEK], conn, MyTartEloleg.FelvUgyiratszam);
                        }

                        // An event row is written only when MyMasterControl.IsPostError is false
                        // and the detail insert returned an identity; it runs through execSql, not
                        // the open connection.
                        if (!MyMasterControl.IsPostError && !string.IsNullOrEmpty(idclauseSub))
                        {
                            Fuggvenyek.DBFuncs.execSql(string.Format(Common.GyHivCommon.SQL_INS_ESEMENY, idclauseSub, "TartasdijMegellolegID")); //esemény
                        }
                    }

                    // PTELL data is saved for every new record that got an ID, request-only ones
                    // included.
                    if (!string.IsNullOrEmpty(KerelemID_post))
                    {
                        GyamHivatal.Common.GyHivPTell.savePTELLStatic(conn, Page, KerelemID_post, true, PtellDataBAsic, InputTextSimpleMegallapitAzon, InputTextSimpleEllatasAzon, InputTextSimpleMegszAzon, MyTartEloleg.IsMegszunt,dtSzunet, KerelemID_post);
                    }
                }

                // Runs after the connection is closed; it is skipped when insertKepviselt's
                // exception is caught below and its message shown.
                MyMasterControl.Post();
            }
            catch (InvalidAnotherChildrenException ex)
            {
                MyMasterPage.setLBLMessage(ex.Message);
            }
            catch (Exception ex) { throw ex; }
        }

        #region onUpdate
        /// <summary>
        /// Saves changes to the selected record: registers the plus-info tables when they hold
        /// data, validates, builds one batch that updates the request and EllFelvetel rows and
        /// replaces the detail row, then syncs repayment records, runs the batch, saves temp tables
        /// and child copies, and finally PTELL.
        /// </summary>
        private void update()
        {   
            DataTable dtSzunet = TempControlEllSzunet.getDataTable();
            if (MyHatarozatPlus.isDataTable())
            {
                // The plus-info tables are registered only when they hold data, keyed by the
                // current FelvetelID, so setEditData saves them with the other temp tables.
                MyMasterControl.putListTempTable(new TempOperation(UserControls.HatarozatPlus.SESSION_EllEloirasPlusInfo,
                    new WinIKSZ_Szoc.UserControls.TempControl
                    { ID = UserControls.HatarozatPlus.SESSION_EllEloirasPlusInfo, SessionDataTableName = UserControls.HatarozatPlus.SESSION_EllEloirasPlusInfo }, MyHatarozatPlus.SqlDataSourceEloirasPlusz, "EllEloirasPlusInfo", "FelvetelID", "ID", MyMasterPage, false, MyUgyAlapAdatok.FelvetelID));
            }
            if (SzunetControlBase.isDataTable())
            {
                MyMasterControl.putListTempTable(new TempOperation(SzunetControl.SESSION_EllSzunetPlusInfo, new WinIKSZ_Szoc.UserControls.TempControl
                { ID = SzunetControl.SESSION_EllSzunetPlusInfo, SessionDataTableName = SzunetControl.SESSION_EllSzunetPlusInfo }, SzunetControlBase.SqlDataSourceSzunetPlusz, "EllSzunetPlusInfo", "FelvetelID", "ID", MyMasterPage, false, MyUgyAlapAdatok.FelvetelID));
            }
            string sqlclause = "";
            // saveMoreKerelemSQL returns any request update in sqlclause; the EllFelvetel and
            // detail statements are appended to it.
            SqlParameter[] parameters = MyUgyAlapAdatok.saveMoreKerelemSQL(out sqlclause);

                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {

                    if (!(conn.State.Equals(ConnectionState.Open)))
                    {
                        conn.Open();
                    }

                    if (!MyTartEloleg.beforePost(MyUgyAlapAdatok.NyilvDatum) ||
                        !BeforePost(conn))
                        return;
                    // A third check on the prescription grid runs only for updates.
                    if (!EllatasOtthonteremtesiTam.BeforeUpdate(TempControlEloiras, MyMasterPage, false, MyUgyAlapAdatok.CsakKerelem))
                        return;

                    // Same fallback as in post(), but a missing jogcím only shows a message and
                    // the update continues; EllFormaID and JogcimID are then removed from the
                    // EllFelvetel update, so neither changes on the stored record.
                    if (MyTartEloleg.JogcimID.Length == 0)
                    {
                        string sql_ = "SELECT JogcimID FROM EllJogcim WHERE EllFormaID=@EllFormaID AND Folyositas LIKE 'R'";

                        DataTable dt_ = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, sql_, new[] { sqlParam("@EllFormaID", MyTartEloleg.EllFormaID) }, null, null, MyMasterPage.TextAdmin);
                        if (dt_ != null && dt_.Rows.Count > 0)
                        {
                            MyTartEloleg.JogcimID = dt_.Rows[0][0].ToString();
                        }
                        else
                        {
                            MyMasterPage.setLBLMessage("Az adatbázis nincs megfelelően paraméterezve; Keresse a fejlesztőt!");
                        }
                    }

                    MyUgyAlapAdatok.setControlTable("EllFelvetel");
                    TempTables.SqlData data = MyTartEloleg.getTamogatas();
                    TempTables.SqlData Data = data.union(MyUgyAlapAdatok.getTamogatasPlusData("EllFelvetel"));
                    Data.remove(new string[] { "EllFormaID", "JogcimID" });
                    sqlclause += Data.getSQLUpdate("EllFelvetel", "FelvetelID", MyUgyAlapAdatok.FelvetelID);
                    // Parameter arrays from the request, EllFelvetel and detail parts are merged
                    // into one array for the single batch.
                    parameters = parameters != null ? (parameters.Union(Data.Par)).ToArray() : Data.Par.ToArray();

                    //Pay
                    TempTables.SqlData dat2 = MyUgyAlapAdatok.getTamogatasPlusData("GyHivOtthonTerTam");
                    TempTables.SqlData data2_ = dat2.union(MyTartEloleg.getTamogatasPlusData());
                    parameters = parameters != null ? (parameters.Union(data2_.Par)).ToArray() : data2_.Par.ToArray();
                    // @TorlesFelvetelID carries the current key for the DELETE that follows.
                    parameters = parameters.Concat(new[] { sqlParam("@TorlesFelvetelID", MyUgyAlapAdatok.FelvetelID) }).ToArray();
                    // The detail row is replaced, not updated: it is deleted and inserted again
                    // from the form's values.
                    sqlclause += "DELETE GyHivTartasdijMegelloleg WHERE FelvetelID=@TorlesFelvetelID;" + data2_.getSQLInsert("GyHivTartasdijMegelloleg");


                    if (sqlclause.Trim().Length > 0)
                    {
                        try
                        {
                            // Repayment records are synced before the main batch. When that fails
                            // for a non-admin, InvalidVisszafizetesException skips the batch, the
                            // temp tables and the child copies and shows its message; admins get
                            // the original exception, which this catch does not handle.
                            modifyVisszafizetes(conn, MyUgyAlapAdatok.FelvetelID);
                            // The whole batch runs in one call with all merged parameters.
                            Fuggvenyek.DBFuncs.execSqlcon(conn, sqlclause, parameters, CommandType.Text, MyMasterPage.TextAdmin);

                            // Writes the registered temp tables, including the plus-info ones
                            // added at the top.
                            MyMasterControl.setEditData(conn, true);

                            insertKepviselt(MyUgyAlapAdatok.FelvetelID, (DataTable)Session[Common.TartEloleg.SESSION_KEPVISELTEK], conn, MyTartEloleg.FelvUgyiratszam);

                            MyMasterControl.Edit();
                        }
                        catch (InvalidVisszafizetesException ex)
                        {
                            MyMasterPage.setLBLMessage(ex.Message);
                        }
                    }
                    // PTELL is saved on every update that passed validation, even when the
                    // repayment step failed.
                    GyamHivatal.Common.GyHivPTell.savePTELLStatic(conn, Page, MyUgyAlapAdatok.FelvetelID, true, PtellDataBAsic, InputTextSimpleMegallapitAzon, InputTextSimpleEllatasAzon, InputTextSimpleMegszAzon, MyTartEloleg.IsMegszunt, dtSzunet);
                }

        }
        #endregion
        #endregion

        #region Előírás
        /// <summary>
        /// Cancels the edit of the decision and court panels and clears their text boxes.
        /// </summary>
        protected void EloirasMegse(object sender, EventArgs e)
        {
            MyHatarozatPlus.tempCancel(new Panel[] { MyHatarozatPlus.PanelHatarozat, MyBirosagPlus.PanelBirosag });
            MyHatarozatPlus.clearTextBoxs();
        }

        /// <summary>
        /// Defaults for a new prescription row: the default currency and a month in yyyy.MM form.
        /// The first row takes the month of FolyositasDatum, its first seven characters, so
        /// yyyy.MM.dd becomes yyyy.MM; later rows take the current month.
        /// </summary>
        protected void EloirasUj(object sender, EventArgs e)
        {
            DropDownListPenznemID.SelectedValue = Fuggvenyek.DBFuncs.Settings.getDefaultPenznem();

            if (TempControlEloiras.GridViewtemp.Rows.Count == 0)
            {
                TextBoxDBEloirasDatum.Text = MyTartEloleg.FolyositasDatum.Length > 6 ? MyTartEloleg.FolyositasDatum.Substring(0, 7) : MyTartEloleg.FolyositasDatum;
            }
            else
            {
                TextBoxDBEloirasDatum.Text = DateTime.Now.ToString("yyyy.MM");
            }

            MyHatarozatPlus.tempNew(new Panel[] { MyHatarozatPlus.PanelHatarozat, MyBirosagPlus.PanelBirosag });

            LabelCaptionEloiras.Text = "Megelőlegezett gyermektartásdíj előírásának változása:";
        }

        protected void onEditEloirasTEMP(object sender, EventArgs e)
        {
            // The decision and court panels are loaded for the selected row's FelvetelID and date;
            // the caption then depends on whether the decision panel is visible.
            MyHatarozatPlus.tempLoad(TextBoxDBE_FelvetelID.Text, TextBoxDBEloirasDatum.Text, MyMasterPage, new Panel[] { MyHatarozatPlus.PanelHatarozat, MyBirosagPlus.PanelBirosag });


            if (MyHatarozatPlus.PanelHatarozat.Visible)
            {
                LabelCaptionEloiras.Text = "Megelőlegezett gyermektartásdíj előírásának változása:";
            }
            else
            {
                LabelCaptionEloiras.Text = "A folyósítás előírása:";
            }
        }

        /// <summary>
        /// Validates and saves one prescription row. The short date is completed with a day, then
        /// checked in order: after the latest other prescription, not before the first day of the
        /// payment start month, not after the end date if one is set. The first failed check trims
        /// the date back to yyyy.MM, shows a message and stops; a passing date saves the row, calls
        /// PugyControlBase.AddRowPugy, and saves the decision and court data.
        /// </summary>
        protected void EloirasMent(object sender, EventArgs e)
        {
            if (!Tamogatasok.checkShortDate(TextBoxDBEloirasDatum.Text, MessageControlEloirasDatum, "01"))
                return;

            string EloirasID;
            // An empty ID becomes -1, so a new row is compared with all rows whose ID is not -1.
            if (TextBoxDBEloirasID.Text.ToString() == "") EloirasID = "-1";
            else EloirasID = TextBoxDBEloirasID.Text.ToString();

            // Day completion: a yyyy.MM text in the same month as FolyositasDatum gets that date's
            // day (characters 7 to 9, such as ".15"), any other month gets ".01".
            if (TextBoxDBEloirasDatum.Text.Length < 9)
            {
                if (TextBoxDBEloirasDatum.Text.Substring(0, 7) == MyTartEloleg.FolyositasDatum.Substring(0, 7))
                {
                    TextBoxDBEloirasDatum.Text += MyTartEloleg.FolyositasDatum.Substring(7, 3);
                }
                else
                {
                    TextBoxDBEloirasDatum.Text += ".01";
                }
            }

            // The other rows sorted by date descending, so the first one is the latest
            // prescription.
            DataRow[] rows_ = TempControlEloiras.getDataTable().Select("EloirasID<>" + EloirasID, "EloirasDatum DESC");
            DateTime ELDate;
            if (rows_.Length != 0)
            {
                // The stored text is parsed with DateTime.Parse, so the checks below compare
                // dates, not strings.
                ELDate = DateTime.Parse(rows_[0]["EloirasDatum"].ToString());
            }
            else
            {
                // With no other rows, a fixed early floor date lets any entered date pass the
                // first check.
                ELDate = DateTime.Parse("1900.01.01");
            }
            // Equal dates fail too: a prescription must be strictly later than the latest other
            // one.
            if (ELDate >= DateTime.Parse(TextBoxDBEloirasDatum.Text))
            {
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet kisebb mint a korábi előírás dátuma");
                return;
            }
            else if (DateTime.Parse(MyTartEloleg.FolyositasDatum.Substring(0, 8) + "01") > DateTime.Parse(TextBoxDBEloirasDatum.Text))
            {
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet kisebb mint a Folyósítás dátuma");
                return;
            }
            else if (MyTartEloleg.MegszunesDatuma != "" && DateTime.Parse(MyTartEloleg.MegszunesDatuma) < DateTime.Parse(TextBoxDBEloirasDatum.Text))
            {
                TextBoxDBEloirasDatum.Text = TextBoxDBEloirasDatum.Text.Substring(0, 7);
                MessageControlEloirasDatum.myInitPage(false, "Az 'Előírás dátuma' nem lehet nagyobb mint a megszünés dátuma");
                return;
            }
            else
            {
                // The completed date is kept before tempSave so the same value reaches AddRowPugy
                // and MyHatarozatPlus.tempSave.
                string DateTamop = TextBoxDBEloirasDatum.Text;
                TempControlEloiras.tempSave();
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    if (!(con.State.Equals(ConnectionState.Open)))
                    {
                        con.Open();
                    }
                    // AddRowPugy receives the record's payee and transfer data, both temp
                    // controls, the user and the prescription date.
                    PugyControlBase.AddRowPugy(con, new PugyControl.Pugyadatok(MyTartEloleg.PFelvUgyfelID, MyTartEloleg.PFelvJogiSzemelyID, MyTartEloleg.UtalasTipusID, TextBoxDBE_FelvetelID.Text, MyTartEloleg.JogcimID, TempControlPenzugy, TempControlEloiras, MyTartEloleg.FolyositasDatum, MyTartEloleg.MegszunesDatuma), MyMasterPage.getUser(), DateTime.Parse(DateTamop));
                }
                MyHatarozatPlus.tempSave(TextBoxDBE_FelvetelID.Text, DateTamop, new Panel[] { MyHatarozatPlus.PanelHatarozat, MyBirosagPlus.PanelBirosag });
            }

        }
        protected void EloirasDelete(object sender, EventArgs e)
        {
            // Deletes the decision data keyed by the prescription date and clears the text boxes.
            MyHatarozatPlus.tempDelete(MyHatarozatPlus.EloirasDatum.Text, null);
            MyHatarozatPlus.clearTextBoxs();
        }

        #endregion

        #region Szunet
        /// <summary>
        /// Saves one suspension row. Earlier rows whose SubReady is false are reset to DBNull,
        /// SubReady is checked when ElbirAzonControl has text, and a suspension with a full end
        /// date may last at most six months. The row is written to the temp grid only when
        /// SzunetControlBase.tempSave accepts it.
        /// </summary>
        protected void SzunetelMent(object sender, EventArgs e)
        {
            DataTable dt = TempControlEllSzunet.getDataTable();

            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // Deleted rows are skipped because reading fields of a deleted DataRow throws.
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    if (dr["SubReady"] != DBNull.Value && !((bool)dr["SubReady"]))
                    {
                        // Only false becomes DBNull; true and DBNull stay as they are.
                        dr["SubReady"] = DBNull.Value;
                    }
                }
            }

            SzunetControlBase.SubReady.CheckState = string.IsNullOrWhiteSpace(SzunetControlBase.ElbirAzonControl.Text) ? CheckState.Unchecked : CheckState.Checked;
            SzunetControlBase.saveBefore();
            // The length test lets only a full yyyy.MM.dd end date through; an empty or short end
            // date skips the limit. Start and end are read by fixed positions, so the start must
            // use the same layout.
            if (SzunetControlBase.TextSzunetelesVege.Length > 9)
            {
                DateTime KezdeteD = new DateTime(int.Parse(SzunetControlBase.TextSzunetelesKezdete.Substring(0, 4)), int.Parse(SzunetControlBase.TextSzunetelesKezdete.Substring(5, 2)), int.Parse(SzunetControlBase.TextSzunetelesKezdete.Substring(8, 2)));
                KezdeteD = KezdeteD.AddMonths(6);
                DateTime VegeteD = new DateTime(int.Parse(SzunetControlBase.TextSzunetelesVege.Substring(0, 4)), int.Parse(SzunetControlBase.TextSzunetelesVege.Substring(5, 2)), int.Parse(SzunetControlBase.TextSzunetelesVege.Substring(8, 2)));
                // Start plus six months must not be before the end. Example: a start on day 10 of
                // month 1 gives day 10 of month 7; an end on day 10 of month 7 passes, on day 11
                // it fails.
                if (KezdeteD < VegeteD)
                {
                    MyMasterPage.setLBLMessage("Szüneteltetni maximum 6 hóapig lehet!");
                    return;
                }
            }

            if (SzunetControlBase.tempSave(MyUgyAlapAdatok.FelvetelID, new Panel[] { SzunetControlBase.PanelSzuneteles, SzunetControlBase.PanelElrendelesTipus }))
            {
                TempControlEllSzunet.tempSave();
            }
        }

        protected void onEditSzunetelesTEMP(object sender, EventArgs e)
        {
            SzunetControlBase.tempLoad(MyMasterPage, new Panel[] { SzunetControlBase.PanelSzuneteles, SzunetControlBase.PanelElrendelesTipus });
        }
        protected void SzunetelesDelete(object sender, EventArgs e)
        {
            SzunetControlBase.tempDelete(null);
        }
        private void SzunetelesNew(object sender, ImageClickEventArgs e)
        {
            SzunetControlBase.ElrendelesTipChanged();
        }
        private void OnSzunetSelect(object sender, EventArgs e)
        {
            SzunetControlBase.AfterSelect();
        }
        #endregion

        #region Levonás

        /// <summary>
        /// After a deduction row is selected its dates go through levagDatum, and a deduction with
        /// a target legal person gets the first transfer type selected.
        /// </summary>
        protected void onEditLevonasTEMP(object sender, EventArgs e)
        {
            Tamogatasok.levagDatum(new TextBoxDB[] { LevonasControlBase.TextLevonasKezdete, LevonasControlBase.TextLevonasVege });
            if (LevonasControlBase.TextCelJogiSzemelyID.Text.Length > 0)
            {
                LevonasControlBase.DropDownPugyUtalasTipusID.SelectedIndex = 0;
            }
        }

        protected void LevonasUj(object sender, EventArgs e)
        {
            // A new deduction starts from the payment start date and transfer type of the record.
            LevonasControlBase.OnNewLevonas(MyTartEloleg.FolyositasDatum, MyTartEloleg.UtalasTipusID);
        }

        protected void onDeleteLevonas(object sender, EventArgs e)
        {
            // The temp row is deleted only when checkDeleteLevonas allows it.
            if (LevonasControlBase.checkDeleteLevonas())
            {
                TempControlPugyLevonas.tempDelete();
            }
        }

        /// <summary>
        /// Validates and saves one deduction row: completes the dates, rejects an overlap with
        /// another row of the same jogcím, runs checkLevonas, checks the target's transfer type and
        /// account number, fills a default target legal person and its transfer type, then stores
        /// the short dates and saves. Every failure calls levagDatum on both dates before
        /// returning.
        /// </summary>
        protected void LevonasMent(object sender, EventArgs e)
        {
            // A yyyy.MM start gets day 01 and a yyyy.MM end gets day 28; an empty end stays empty.
            if (LevonasControlBase.TextLevonasKezdete.Text.Length < 8)
            {
                LevonasControlBase.TextLevonasKezdete.Text += ".01";
            }
            if (LevonasControlBase.TextLevonasVege.Text != "" && LevonasControlBase.TextLevonasVege.Text.Length < 8)
            {
                LevonasControlBase.TextLevonasVege.Text += ".28";
            }

            string DateFrom = LevonasControlBase.TextLevonasKezdete.Text;
            string DateTo = LevonasControlBase.TextLevonasVege.Text;
            // An open end is replaced by a far-future date only for the overlap test below; the
            // text box stays empty.
            if (DateTo == "") DateTo = "2999.01.21";
            string Jogcim = LevonasControlBase.DropDownLevonasJogcimID.Value.ToString();
            string ID;

            if (LevonasControlBase.TextLevonasID.Text.ToString() == "")
            {
                ID = "-1";
            }
            else
            {
                ID = LevonasControlBase.TextLevonasID.Text.ToString();
            }

            // Two periods overlap when each starts no later than the other ends; stored rows with
            // no end use a far-future end. Example: a stored row from month 3 with no end overlaps
            // a new row from month 5 to 6 of the same year and jogcím, while a row ending in month
            // 4 does not. The row's own ID is excluded so editing does not collide with itself.
            DataRow[] rows_ = TempControlPugyLevonas.getDataTable().Select("LevonasKezdete<='" + DateTo + "' and isnull(LevonasVege,'2099.01.21')>='" + DateFrom + "' AND LevonasJogcimID=" + Jogcim + " AND LevonasID<>" + ID, null);
            if (rows_.Length != 0)
            {
                LevonasControlBase.MessageLevonasJogcim.myInitPage(false, "Erre az időszakra már van ilyen típusú levonása");
                Tamogatasok.levagDatum(new TextBoxDB[] { LevonasControlBase.TextLevonasKezdete, LevonasControlBase.TextLevonasVege });
                return;
            }
            if (!LevonasControlBase.checkLevonas())
            {
                Tamogatasok.levagDatum(new TextBoxDB[] { LevonasControlBase.TextLevonasKezdete, LevonasControlBase.TextLevonasVege });
                return;
            }

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(con.State.Equals(ConnectionState.Open)))
                {
                    con.Open();
                }

                // With a target client, the selected transfer type is looked up among types with
                // UtalasFajta 5. A FogyasztoiSzam with a type outside that set is rejected; a type
                // inside the set with no FogyasztoiSzam requires the client to have a Szamlaszam.
                if (LevonasControlBase.TextCelUgyfelID.Text != "")
                {
                    string sql2_ = "SELECT * FROM PugyUtalasTipus WHERE PugyUtalasTipusID=@PugyUtalasTipusID AND UtalasFajta=5";
                    DataTable dt_ = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql2_, new[] { sqlParam("@PugyUtalasTipusID", LevonasControlBase.DropDownPugyUtalasTipusID.Value) }, null, null, MyMasterPage.TextAdmin);
                    if (LevonasControlBase.TextFogyasztoiSzam.Text != "")
                    {
                        if (dt_ == null || dt_.Rows.Count == 0)
                        {
                            LevonasControlBase.MessageCelSzemely.myInitPage(false, "Ha kitöltötte a bankszámlát, akkor állítsa be hozzá az utalás típust");
                            Tamogatasok.levagDatum(new TextBoxDB[] { LevonasControlBase.TextLevonasKezdete, LevonasControlBase.TextLevonasVege });
                            return;
                        }
                    }
                    if (LevonasControlBase.TextFogyasztoiSzam.Text == "" && dt_ != null && dt_.Rows.Count > 0)
                    { 

                        string sql3_ = "SELECT * FROM SzeUgyfel WHERE UgyfelID=@UgyfelID ";
                        DataTable dt2_ = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql3_, new[] { sqlParam("@UgyfelID", LevonasControlBase.TextCelUgyfelID.TextId) }, null, null, MyMasterPage.TextAdmin);
                        if (dt2_ != null && dt2_.Rows.Count > 0 && dt2_.Rows[0]["Szamlaszam"].ToString().Length > 0)
                        {

                        }
                        else
                        {
                            LevonasControlBase.MessageCelSzemely.myInitPage(false, "Az ügyfélnek nincs számlaszáma!");
                            Tamogatasok.levagDatum(new TextBoxDB[] { LevonasControlBase.TextLevonasKezdete, LevonasControlBase.TextLevonasVege });
                            return;
                        }
                    }
                }

                if (LevonasControlBase.TextCelUgyfelID.Text == "" && LevonasControlBase.TextCelJogiSzemelyID.Text == "")
                {
                    // With no target at all, the jogcím's default target legal person is loaded;
                    // ISNULL turns a missing one into 0, which is skipped.
                    string sql_ = "SELECT ISNULL(CelJogiSzemelyID,0) CelJogiSzemelyID FROM LevonasJogcim WHERE LevonasJogcimID=@LevonasJogcimID";
                    DataTable dt_ = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql_, new[] { sqlParam("@LevonasJogcimID", LevonasControlBase.DropDownLevonasJogcimID.Value) }, null, null, MyMasterPage.TextAdmin);
                    if (dt_ != null && dt_.Rows.Count > 0)
                    {
                        if (!dt_.Rows[0]["CelJogiSzemelyID"].ToString().Equals("0"))
                        {
                            LevonasControlBase.TextCelJogiSzemelyID.loadData(dt_.Rows[0]["CelJogiSzemelyID"].ToString());

                        }
                    }
                }

                // A target legal person always gets its own transfer type: the dropdown is reset
                // to the first item and then set to the legal person's PugyUtalasTipusID when that
                // is not 0.
                if (LevonasControlBase.TextCelJogiSzemelyID.Text != "")
                {
                    LevonasControlBase.DropDownPugyUtalasTipusID.SelectedIndex = 0;
                    string sql_ = "SELECT ISNULL(PugyUtalasTipusID,0) PugyUtalasTipusID FROM JogiSzemely WHERE JogiSzemelyID=@JogiSzemelyID";
                    int tmp_ = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, sql_, new[] { sqlParam("@JogiSzemelyID", LevonasControlBase.TextCelJogiSzemelyID.TextId) }, "PugyUtalasTipusID");
                    if (tmp_ != 0)
                    {
                        LevonasControlBase.DropDownPugyUtalasTipusID.Value = tmp_.ToString();
                    }
                }
            }

            // The short yyyy.MM forms of the dates go into TextLkezd and TextLveg before saving;
            // TextLveg is left as it is when there is no end date.
            LevonasControlBase.TextLkezd.Text = LevonasControlBase.TextLevonasKezdete.Text.Substring(0, 7);
            if (LevonasControlBase.TextLevonasVege.Text != "")
            {
                LevonasControlBase.TextLveg.Text = LevonasControlBase.TextLevonasVege.Text.Substring(0, 7);
            }

            TempControlPugyLevonas.tempSave();
        }

        #endregion
        /// <summary>
        /// Sets the tooltip of the payment-state image in the eighth cell from its URL: GRAY,
        /// PURPLE and RED each map to a text, and when a URL holds more than one keyword the last
        /// matching check, RED, wins. A row without that cell or control keeps no tooltip, since
        /// any exception is swallowed.
        /// </summary>
        protected void TempControlPenzugy_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                try
                {
                    if (e.Row.Cells[7].Controls[0] is Image)
                    {
                        Image imgTamTip = e.Row.Cells[7].Controls[0] as Image;
                        if (imgTamTip != null)
                        {
                            string url = imgTamTip.ImageUrl;

                            if (url.Contains("GRAY"))
                                imgTamTip.ToolTip = "Részben Fizetve";
                            if (url.Contains("PURPLE"))
                                imgTamTip.ToolTip = "Nincs Fizetve";
                            if (url.Contains("RED"))
                                imgTamTip.ToolTip = "Fizetve";
                        }
                    }
                }
                catch (Exception) { }
            }
        }

        #region Penyugy

        /// <summary>
        /// Loads a selected payment row: only unpaid rows (Fizetve N) keep their save and delete
        /// buttons, and the amount is marked as custom so onPostPenzugyTEMP skips its comparison
        /// with the prescription.
        /// </summary>
        protected void onEditPenzugyTEMP(object sender, EventArgs e)
        {
            PugyControlBase.setVisibleTempPenzugy();
            Tamogatasok.levagDatum(new TextBoxDB[] { PugyControlBase.TextEsedekesDatum });
            bool fizetve_ = PugyControlBase.TextFizetve.Text.Equals("N");
            TempControlPenzugy.ButtonSave.Visible = fizetve_;
            TempControlPenzugy.ButtonDelete.Visible = fizetve_;
            TempControlPenzugy.setLabel();
            PugyControlBase.CheckEgyediOsszeg.Checked = true;
        }

        /// <summary>
        /// Prepares a new payment row as unpaid, with payee and transfer type taken from the
        /// record. Without prescriptions the prescription tab is opened instead. Otherwise the due
        /// month is the payment start month when it lies in the future, else the current month, and
        /// the amount is the latest prescription on or before that month's last day, rounded to
        /// whole units.
        /// </summary>
        protected void onNewPenzugyTEMP(object sender, EventArgs e)
        {
            PugyControlBase.TextEsedekesDatum.ReadOnly = false;
            PugyControlBase.CheckEgyediOsszeg.Checked = false;
            PugyControlBase.TextFizetve.Text = "N";
            PugyControlBase.TextCimzettUgyfelID.Text = MyTartEloleg.PFelvUgyfelID;
            PugyControlBase.TextCimzettJogiSzemelyID.Text = MyTartEloleg.PFelvJogiSzemelyID;
            PugyControlBase.TextPugyUtalasTipusID.Text = MyTartEloleg.UtalasTipusID;
            PugyControlBase.Textteljesites.Text = "Nincs fizetve";

            if (TempControlEloiras.getDataTable() == null || TempControlEloiras.getDataTable().Rows.Count == 0)
            {
                TabContainer2.ActiveTab = TabPanelTempControlEllEloiras;
            }
            else
            {
                try
                {
                    if (MyTartEloleg.FolyositasDatum.ToDate() > DateTime.Now)
                    {
                        PugyControlBase.TextEsedekesDatum.Text = MyTartEloleg.FolyositasDatum;
                    }
                    else
                    {
                        PugyControlBase.TextEsedekesDatum.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true);
                    }
                }
                catch (Exception) { PugyControlBase.TextEsedekesDatum.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true); }

                if (PugyControlBase.TextEsedekesDatum.Text.Length > 6)
                {
                    PugyControlBase.TextEsedekesDatum.Text = PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7);
                }
                int Year = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(0, 4));
                int Month = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(5, 2));
                // The month's last day from DaysInMonth, so a prescription dated on any day of the
                // month counts; in a leap year month 2 gives day 29.
                DateTime d1 = new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month));
                DataRow[] rows_ = TempControlEloiras.getDataTable().Select("EloirasDatum<='" + d1.ToStr(true, false) + "'", "EloirasDatum Desc");
                if (rows_.Length != 0)
                {
                    PugyControlBase.PenznemID.Text = Fuggvenyek.DBFuncs.Settings.getDefaultPenznem();
                    PugyControlBase.TextUtalasOsszeg.Text = rows_[0]["PenzOsszeg"].ToString();
                    if (PugyControlBase.TextUtalasOsszeg.Text.Length > 0)
                    {
                        // decimal.Round rounds half to even: 1234.5 becomes 1234, 1235.5 becomes
                        // 1236.
                        PugyControlBase.TextUtalasOsszeg.Text = decimal.Round(decimal.Parse(PugyControlBase.TextUtalasOsszeg.Text)).ToString();
                    }
                }

                PugyControlBase.setVisibleTempPenzugy();
            }

        }

        /// <summary>
        /// Saves one payment row. The due date is completed as in EloirasMent, then any other row
        /// in the same month is looked up: a paid one blocks the save, an unpaid one is deleted and
        /// replaced. A non-custom amount that differs from the month's prescription after rounding
        /// marks the row as custom. The row gets the purple image, which RowDataBound shows as not
        /// paid.
        /// </summary>
        protected void onPostPenzugyTEMP(object sender, EventArgs e)
        {

            if (!Tamogatasok.checkShortDate(PugyControlBase.TextEsedekesDatum.Text, PugyControlBase.MessageEsedekesDatum, "01"))
                return;
            string Date = PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7);
            // Same completion as in EloirasMent: the day of FolyositasDatum in its own month, day
            // 01 in any other.
            if (PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7) == MyTartEloleg.FolyositasDatum.Substring(0, 7))
            {
                Date += MyTartEloleg.FolyositasDatum.Substring(7, 3);
            }
            else
            {
                Date += ".01";
            }

            PugyControlBase.TextEsedekesDatum.Text = Date;
            int Year = int.Parse(Date.Substring(0, 4));
            int Month = int.Parse(Date.Substring(5, 2));
            DateTime d1 = new DateTime(Year, Month, DateTime.DaysInMonth(Year, Month));

            string id;
            if (PugyControlBase.TextPugyID.Text.ToString() == "") id = "-1";
            else id = PugyControlBase.TextPugyID.Text.ToString();

            // Other rows due between the first and the last day of the same month; the edited row
            // is excluded by its ID, -1 for a new row.
            string filter = "EsedekesDatum >= '" + Date.Substring(0, 7) + ".01' AND EsedekesDatum <='" + d1.ToStr(true, false) + "'  and PugyID<>" + id;

            DataRow[] rows_ = TempControlPenzugy.getDataTable().Select(filter);
            PugyControlBase.TextKep.Text = "~/images_elemek/KSZH_TAMOGATAS_PA_PURPLE.png";
            if (rows_.Length != 0)
            {
                // Any Fizetve value other than N counts as paid.
                string tmp_ = rows_[0]["Fizetve"].ToString();
                if (!tmp_.Equals("N"))
                {
                    PugyControlBase.TextEsedekesDatum.Text = PugyControlBase.TextEsedekesDatum.Text.Substring(0, 7);
                    PugyControlBase.MessageUtalasOsszeg.myInitPage(false, "Erre a hónapra van kifizetett összeg!<br/>Az összeget nem lehet törölni, mert csak olyan hónapot lehet törölni, amely nincs kifizetve!");
                    return;
                }
                // Only the first matching row is removed; the new row then takes its month.
                TempControlPenzugy.getDataTable().Select("pugyid=" + rows_[0]["pugyid"].ToString())[0].Delete();
            }

            if (!PugyControlBase.CheckEgyediOsszeg.Checked)
            {
                int Year_ = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(0, 4));
                int Month_ = int.Parse(PugyControlBase.TextEsedekesDatum.Text.Substring(5, 2));
                DateTime d1_ = new DateTime(Year_, Month_, DateTime.DaysInMonth(Year_, Month_));

                // Latest prescription on or before the month's last day; with none, the amount is
                // not compared.
                DataRow[] rows2_ = TempControlEloiras.getDataTable().Select("EloirasDatum<='" + d1_.ToStr(true, false) + "'", "EloirasDatum DESC");

                if (rows2_.Length != 0)
                {

                    // Both amounts are rounded half to even before comparing, so 1000.4 and 1000
                    // count as equal.
                    decimal tmp1_ = decimal.Round(decimal.Parse(rows2_[0]["PenzOsszeg"].ToString()));
                    decimal tmp2_ = decimal.Round(decimal.Parse(PugyControlBase.TextUtalasOsszeg.Text));
                    if (tmp1_ != tmp2_)
                    {
                        PugyControlBase.CheckEgyediOsszeg.Checked = true;
                    }
                }
            }
            // The due date locks after saving; onNewPenzugyTEMP unlocks it for the next new row.
            PugyControlBase.TextEsedekesDatum.ReadOnly = true;
            TempControlPenzugy.tempSave();
            PugyControlBase.setVisibleTempPenzugy();
        }

        protected void onDeletePenzugyTEMP(object sender, EventArgs e)
        {
            PugyControlBase.setVisibleTempPenzugy();
        }

        protected void onCancelPenzugyTEMP(object sender, EventArgs e)
        {
            PugyControlBase.setVisibleTempPenzugy();
        }

        /// <summary>
        /// Asks PugyControlBase for the amount due in the entered month; a positive result is
        /// rounded into the amount field, zero or less shows a message on the date instead.
        /// </summary>
        protected void OsszegSzamolClick(object sender, EventArgs e)
        {
            if (!Tamogatasok.checkShortDate(PugyControlBase.TextEsedekesDatum.Text, PugyControlBase.MessageEsedekesDatum, "01"))
                return;
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!(con.State.Equals(ConnectionState.Open)))
                {
                    con.Open();
                }

                decimal tmp_ = PugyControlBase.osszegKiSzamol(con, new PugyControl.Pugyadatok(MyTartEloleg.PFelvUgyfelID, MyTartEloleg.PFelvJogiSzemelyID, MyTartEloleg.UtalasTipusID, TextBoxDBE_FelvetelID.Text, MyTartEloleg.JogcimID, TempControlPenzugy, TempControlEloiras, MyTartEloleg.FolyositasDatum, MyTartEloleg.MegszunesDatuma), MyMasterPage.getUser());

                if (tmp_ > 0)
                {

                    PugyControlBase.TextUtalasOsszeg.Text = decimal.Round(tmp_).ToString();
                }
                else
                {
                    PugyControlBase.MessageEsedekesDatum.myInitPage(false, "Erre a hónapra nem jár támogatás");
                }
            }
        }
        #endregion


        #region MyMethods
        /// <summary>
        /// Builds the extra filter. Status values 1 to 5 each add one condition and any other value
        /// adds none; a type index above 0 adds one more, joined with AND. Example: status 4 and
        /// type 2 give "Megszunt=1 AND Folyositas='R' AND EljarasAllapot!='L' AND ElrendelesTip IS
        /// NOT NULL AND ElrendelesTip='T'".
        /// </summary>
        private string plusWhere()
        {
            string plus_where = "";
            if (DropDownListAllapotFeltetel.SelectedValue.Equals("1"))
            {
                plus_where += "ElutIdo IS NOT NULL";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("2"))
            {
                plus_where += "Folyositas='R' AND Megszunt=0 AND dbo.szunetel(Felvetelid,getdate())=0 AND EljarasAllapot!='L'";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("3"))
            {
                plus_where += "dbo.szunetel(Felvetelid,getdate())=1 AND EljarasAllapot!='L'";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("4"))
            {
                plus_where += "Megszunt=1 AND Folyositas='R' AND EljarasAllapot!='L'";
            }
            else if (DropDownListAllapotFeltetel.SelectedValue.Equals("5"))
            {
                plus_where += "EljarasAllapot='L'";
            }

            // The second dropdown is tested by index, so its first item never adds a condition.
            if (DropDownListElrendelesTipusFeltetel.SelectedIndex > 0)
            {
                if (plus_where.Length > 0)
                {
                    plus_where += " AND ";
                }
                if (DropDownListElrendelesTipusFeltetel.SelectedValue.Equals("1"))
                {
                    plus_where += "ElrendelesTip IS NULL";
                }
                else if (DropDownListElrendelesTipusFeltetel.SelectedValue.Equals("2"))
                {
                    plus_where += "ElrendelesTip IS NOT NULL AND ElrendelesTip='T'";
                }
                else if (DropDownListElrendelesTipusFeltetel.SelectedValue.Equals("3"))
                {
                    plus_where += "ElrendelesTip IS NOT NULL AND ElrendelesTip='I'";
                }

            }

            return plus_where;
        }

        /// <summary>
        /// Checks the record against its jogcím before saving. Folyositas E makes the end date
        /// equal the payment start and sets Megszunt; otherwise an ended record with an end date
        /// has that date passed to PugyControl.deletePugyTemp for the payment grid. A jogcím with
        /// Ellkeres set requires at least one deduction row, else the save stops with a message.
        /// </summary>
        private bool BeforePost(SqlConnection con)
        {
            string sql = "SELECT Folyositas,Ellkeres from EllJogcim where JogcimID=@JogcimID";
            DataRow dr = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, sql, new[] { sqlParam("@JogcimID", MyTartEloleg.JogcimID) });

            // "E"-előírás

            string folyositas = dr["Folyositas"].ToString();
            if (folyositas == "E")
            {
                MyTartEloleg.MegszunesDatuma = MyTartEloleg.FolyositasDatum;
                MyTartEloleg.Megszunt.Checked = true;
            }
            else
            {
                if (MyTartEloleg.Megszunt.Checked && MyTartEloleg.MegszunesDatuma.Length > 0)
                {
                    PugyControl.deletePugyTemp(TempControlPenzugy, MyTartEloleg.MegszunesDatuma);
                }
            }

            bool isLevonas;
            {
                DataTable dt_ = TempControlPugyLevonas.getDataTable();
                // A missing deduction table counts as no rows.
                if (dt_ == null) isLevonas = false;
                else isLevonas = dt_.Rows.Count > 0;
            }
            if (Convert.ToBoolean(dr["Ellkeres"])
                && (!isLevonas)
                )
            {
                MyMasterPage.setLBLMessage("A jogcímnél beállított feltétel miatt, összeg bontás megadása kötelező!");
                return false;
            }
            return true;
        }

        private void DisablePanels()
        {
        }
        private void EnablePanels()
        {
        }
        private void OnBackCancel(object sender, ImageClickEventArgs e)
        {
            EnablePanels();
        }
        #endregion

        protected void SelectedIndexChanged2(object sender, EventArgs e)
        {
        }
        private void TamogatasoCopy_Click(object sender, ImageClickEventArgs e)
        {
        }
        /// <summary>
        /// A null value becomes DBNull.Value, so the parameter is sent as SQL NULL; the SQL type is
        /// inferred from the value.
        /// </summary>
        private static SqlParameter sqlParam(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }
        /// <summary>
        /// Returns the selection state of the first item whose value equals id, and false when no
        /// item matches.
        /// </summary>
        private static bool isCheckedKepviselt(CheckBoxList kepviselt,string id)
        {
            foreach (ListItem item in kepviselt.Items)
            {
                if (item.Value.Equals(id))
                {
                    return item.Selected;
                }
            }
            return false;
        }
        /// <summary>
        /// Copies the saved record to the other children checked in MyTartEloleg. For each checked
        /// child in dt, the source EllFelvetel row is copied with KepviseltID set to that child;
        /// then prescriptions, detail rows, payments and deductions of the source are copied to
        /// every record with the same FelvUgyiratszam and modul ID that has no rows in that table
        /// yet. Nothing is written when no child is checked. With PTELL saving checked, records
        /// with that case number recorded today also get a ptell row.
        /// </summary>
        private string insertKepviselt(string FelvetelID, DataTable dt, SqlConnection con, string ugyiratszam)
        {
            string retStr = "";
            if (dt != null && dt.Rows.Count > 0)
            {
                // The case number is inlined into SQL literals, so its apostrophes are doubled.
                string ugyiratszamSql = (ugyiratszam ?? "").Replace("'", "''");

                string sub_sql_cl = "; INSERT INTO EllFelvetel (UgyfelID,KepviseloID,JogiKepviseloID,FelvUgyiratszam,FelvetelDatuma,FolyositasDatum,EllFormaID,JogcimID,UtalasTipusID,UgyintezoID,ModulID,KovFelulVizsg,RogzitoID,PFelvUgyfelID,PFelvJogiSzemelyID,KepviseltID,VisszafizetoID,GyHivKerelemID)";

                foreach (DataRow dr_actual in dt.Rows)
                {
                    // {0} stays the parameter name @FelvetelID, the source record; {1} is the
                    // child's UgyfelID, inlined as KepviseltID.
                    if (isCheckedKepviselt(MyTartEloleg.CheckBoxListKepviseltek, dr_actual["UgyfelID"].ToString()))
                        retStr += sub_sql_cl + string.Format(" SELECT UgyfelID,KepviseloID,JogiKepviseloID,FelvUgyiratszam,FelvetelDatuma,FolyositasDatum,EllFormaID,JogcimID,UtalasTipusID,UgyintezoID,ModulID,KovFelulVizsg,RogzitoID,PFelvUgyfelID,PFelvJogiSzemelyID,{1} AS KepviseltID,VisszafizetoID,GyHivKerelemID FROM EllFelvetel WHERE FelvetelID={0};", "@FelvetelID", dr_actual["UgyfelID"].ToString());
                }
                try
                {
                    if (retStr.Length == 0)
                        return null;
                    // The LEFT JOIN on the source key together with the IS NOT NULL test pairs
                    // every target record with every source row: 3 source prescriptions and 2 new
                    // child records give 6 inserted rows. The NOT IN test skips targets that
                    // already have rows in that table, and the source itself is excluded.
                    retStr += string.Format(" INSERT INTO {2} (FelvetelID,EloirasDatum,PenzOsszeg,PenznemID) (SELECT F.FelvetelID,E.EloirasDatum,E.PenzOsszeg,E.PenznemID FROM EllFelvetel F LEFT OUTER JOIN {2} E ON E.FelvetelID={0} WHERE F.FelvUgyiratszam='{1}' AND F.modulid={3} AND F.FelvetelID NOT IN (SELECT DISTINCT FelvetelID FROM {2}) AND F.FelvetelID NOT IN ({0}) AND E.EloirasDatum IS NOT NULL);", "@FelvetelID", ugyiratszamSql, "EllEloiras", MyMasterPage.getModulID());

                    retStr += string.Format(" INSERT INTO {2} (FelvetelID,BirJogiSzemelyID,BirIteletSzam,BirDatum,BirJogeros,BirOsszeg,MegszJogiSzemelyID,TovJogiSzemelyID,TovOka,JogiSzemelyID,HatTipus,HatTartalma,HatJogeros,Meginditva,EljarasAllapot,NyilvDatum,Ugyiratszam,LezarasDatum,AlapOsszeg,VegIratSzama,VegIratKelte) (SELECT F.FelvetelID,E.BirJogiSzemelyID,E.BirIteletSzam,E.BirDatum,E.BirJogeros,E.BirOsszeg,E.MegszJogiSzemelyID,E.TovJogiSzemelyID,E.TovOka,E.JogiSzemelyID,E.HatTipus,E.HatTartalma,E.HatJogeros,E.Meginditva,E.EljarasAllapot,E.NyilvDatum,E.Ugyiratszam,E.LezarasDatum,E.AlapOsszeg,E.VegIratSzama,E.VegIratKelte FROM EllFelvetel F LEFT OUTER JOIN {2} E ON E.FelvetelID={0} WHERE F.FelvUgyiratszam='{1}' AND F.modulid={3} AND F.FelvetelID NOT IN (SELECT DISTINCT FelvetelID FROM {2}) AND F.FelvetelID NOT IN ({0}) AND E.NyilvDatum IS NOT NULL);", "@FelvetelID", ugyiratszamSql, "GyHivTartasdijMegelloleg", MyMasterPage.getModulID());
                    // Copied payments are always inserted as unpaid, Fizetve N.
                    retStr += string.Format(" INSERT INTO {2} (FelvetelID,UtalasOsszeg,UtalasPenznemID,EsedekesDatum,PugyUtalasTipusID, Fizetve,CimzettUgyfelID,CimzettJogiSzemelyID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam,CimzettSzamlaSzam) (SELECT F.FelvetelID,E.UtalasOsszeg,E.UtalasPenznemID,E.EsedekesDatum,E.PugyUtalasTipusID,'N' AS Fizetve,E.CimzettUgyfelID,E.CimzettJogiSzemelyID,E.CimzettTelepulesID,E.CimzettUtcaID,E.CimzettHazszam,E.CimzettSzamlaSzam FROM EllFelvetel F LEFT OUTER JOIN {2} E ON E.FelvetelID={0} WHERE F.FelvUgyiratszam='{1}' AND F.modulid={3} AND F.FelvetelID NOT IN (SELECT DISTINCT FelvetelID FROM {2}) AND F.FelvetelID NOT IN ({0}) AND E.UtalasOsszeg IS NOT NULL);", "@FelvetelID", ugyiratszamSql, "PugyPenzugy", MyMasterPage.getModulID());
                    retStr += string.Format(" INSERT INTO {2} (FelvetelID,Szazalek,Osszeg,CelJogiSzemelyID,CelUgyfelID,Kifizetes,LevonasJogcimID,LevonasKezdete,LevonasVege,LevonasUtalasa,PugyUtalasTipusID,FogyasztoiSzam) (SELECT F.FelvetelID,E.Szazalek,E.Osszeg,E.CelJogiSzemelyID,E.CelUgyfelID,E.Kifizetes,E.LevonasJogcimID,E.LevonasKezdete,E.LevonasVege,E.LevonasUtalasa,E.PugyUtalasTipusID,E.FogyasztoiSzam FROM EllFelvetel F LEFT OUTER JOIN {2} E ON E.FelvetelID={0} WHERE F.FelvUgyiratszam='{1}' AND F.modulid={3} AND F.FelvetelID NOT IN (SELECT DISTINCT FelvetelID FROM {2}) AND F.FelvetelID NOT IN ({0}) AND E.LevonasJogcimID IS NOT NULL);", "@FelvetelID", ugyiratszamSql, "pugylevonas", MyMasterPage.getModulID());
                    // Substring(1) drops the leading semicolon of the first statement; the whole
                    // batch runs in one call with @FelvetelID bound to the source.
                    Fuggvenyek.DBFuncs.execSqlcon(con, retStr.Substring(1), new[] { sqlParam("@FelvetelID", FelvetelID) }, CommandType.Text, MyMasterPage.TextAdmin);
                }
                catch (Exception ex)
                {
                    if (MyMasterPage.IsAdmin)
                        throw ex;
                    // Non-admin failures become InvalidAnotherChildrenException, which post()
                    // turns into a message.
                    throw new InvalidAnotherChildrenException("A többi gyermek mentése nem sikerült!");
                }
                if (PtellDataBAsic.CheckPTelmentes)
                {
                    // @aktdate is today's date as text in the same CONVERT style as
                    // RogzitesDatuma, so only records recorded today with the same case number and
                    // modul, other than the source, get a ptell row with Ready 0.
                    Fuggvenyek.DBFuncs.execSqlcon(con, string.Format(@"
                    declare @aktdate varchar(102); set @aktdate = convert(varchar(102), getDate(), 102);
                    insert into ptell (FelvetelID, Ready) 
                    select FelvetelID, 0 from EllFelvetel where
                        FelvetelID in 
                        (select F.FelvetelID from EllFelvetel F where F.FelvUgyiratszam like '{1}' and F.modulid={2} and convert(varchar(102), F.RogzitesDatuma, 102) like @aktdate)
                        and FelvetelID <> {0}
                     ", "@FelvetelID", ugyiratszamSql, MyMasterPage.getModulID()), new[] { sqlParam("@FelvetelID", FelvetelID) }, CommandType.Text, MyMasterPage.TextAdmin);

                }
            }
            return null;
        }
        /// <summary>
        /// Keeps the repayment record of the current record in step with the suspension grid. The
        /// repayment record is found through ELL_Visszafizetendo.OldFelvetelID; when there is none
        /// and the grid exists, a new EllFelvetel row with EllFormaID 4000 and a zero prescription
        /// is created first. ModyfyVisszafizetes then writes the month rows and deletes the
        /// repayment record again if nothing was written.
        /// </summary>
        private void modifyVisszafizetes(SqlConnection con, string FelvetelID)
        {

            try
            {
                string resFV;
                // Default currency, used for the zero prescription and the repayment payments.
                string strPenznemID = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, "SELECT PenznemID FROM Penznem WHERE [Default]=1", null, "PenznemID").ToString();

                string sub_sql_ = "SELECT * FROM ELL_Visszafizetendo WHERE OldFelvetelID=@FelvetelID";
                DataTable dt_temp = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sub_sql_, new[] { sqlParam("@FelvetelID", FelvetelID) });

                // No repayment record yet for this record.
                if (dt_temp == null || dt_temp.Rows.Count == 0)
                {
                    DataTable dt = TempControlEllSzunet.getDataTable();
                    // Without a suspension grid there is nothing to repay and no record is
                    // created.
                    if (dt == null)
                        return;

                    var rowsVissza = dt.AsEnumerable().Where(items => !items.RowState.Equals(DataRowState.Deleted) && !items["SzunetVisszaOsszeg"].ToString().Equals("") && Convert.ToInt32(items["SzunetVisszaOsszeg"]) > 0);
                    if(rowsVissza == null) return;
                    // The jogcím of EllFormaID 4000, used for the new record.
                    string jogcimID = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, "SELECT JogcimID FROM EllJogcim WHERE EllFormaID=4000", null, "JogcimID").ToString();

                    //Felvetel beinzertálása!
                    string sub_sql_1 = "INSERT INTO EllFelvetel (UgyfelID,KepviseloID,FelvetelDatuma,FelvUgyiratszam,FolyositasDatum,MegszunesDatuma,MegszUgyiratszam,EllFormaID,JogcimID,UtalasTipusID,UgyintezoID,Megszunt,PFelvUgyfelID,ModulID,RogzitoID) VALUES (@UgyfelID,@UgyfelID,@FolyositasDatum,@FelvUgyiratszam,@FolyositasDatum,@FolyositasDatum,@FelvUgyiratszam,4000,@JogcimID,@UtalasTipusID,@UgyintezoID,1,@UgyfelID,18,@RogzitoID);SELECT @@identity";
                    SqlParameter[] sub_par_1 = new[] {
                        sqlParam("@UgyfelID", MyTartEloleg.UgyfelID),
                        sqlParam("@FolyositasDatum", MyTartEloleg.FolyositasDatum),
                        sqlParam("@FelvUgyiratszam", MyTartEloleg.FelvUgyiratszam ?? ""),
                        sqlParam("@JogcimID", jogcimID),
                        sqlParam("@UtalasTipusID", MyTartEloleg.UtalasTipusID),
                        sqlParam("@UgyintezoID", MyUgyAlapAdatok.UgyintezoID),
                        sqlParam("@RogzitoID", MyMasterPage.getUser()) };
                    // resFV is the new repayment record's FelvetelID.
                    resFV = Fuggvenyek.DBFuncs.getValueFromSqlCon<decimal>(con, sub_sql_1, sub_par_1, "COLUMN1").ToString();

                    //Eloiras beinzertálása!
                    string sub_sql_2 = "INSERT INTO EllEloiras (FelvetelID,EloirasDatum,PenzOsszeg,PenznemID) VALUES (@FelvetelID,@EloirasDatum,0,@PenznemID)";
                    SqlParameter[] sub_par_2 = new[] {
                        sqlParam("@FelvetelID", resFV),
                        sqlParam("@EloirasDatum", MyTartEloleg.FolyositasDatum),
                        sqlParam("@PenznemID", strPenznemID) };
                    Fuggvenyek.DBFuncs.execSqlcon(con, sub_sql_2, sub_par_2, CommandType.Text, MyMasterPage.TextAdmin);
                }
                else
                {
                    // An existing repayment record is reused; only the first match counts.
                    resFV = dt_temp.Rows[0]["FelvetelID"].ToString();
                }
                ModyfyVisszafizetes(con, resFV, strPenznemID, FelvetelID);
            }
            catch (Exception ex)
            {
                // For non-admins any failure becomes InvalidVisszafizetesException, which update()
                // catches.
                if (!MyMasterPage.IsAdmin)
                    throw new InvalidVisszafizetesException("A felfüggesztésnél a visszafizetés összegének rögzítése nem sikerült");
                else
                    throw ex;

            }
        }

        /// <summary>
        /// Writes one ELL_Visszafizetendo entry and its PugyPenzugy payment per suspension month,
        /// keyed by the year and month of Kezdete. updateflag records whether any entry was
        /// inserted or updated, deleteflag whether the grid has deleted rows. When nothing was
        /// inserted or updated in the end, the repayment record itself is deleted.
        /// </summary>
        private void ModyfyVisszafizetes(SqlConnection con, string FelvetelID, string PenznemID, string oldFelvetelID)
        {
            string result = "";

            DataTable dt = TempControlEllSzunet.getDataTable();
            bool updateflag = false;
            bool deleteflag = false;
            string sql_execute_del_vissza = "";

            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        // Deleted rows only set the flag here; their entries are handled by
                        // deleteDeletedSzunetelRow.
                        deleteflag = true;
                        continue;
                    }
                    result = "";
                    SqlParameter[] resultParams = null;
                    // The repayment amount; empty or 0 means no repayment for that month.
                    string Osszeg = dr["SzunetVisszaOsszeg"].ToString();

                    string hatsz = dr["VisszaHatSzam"].ToString().Replace("'", "''");

                    // Dates go into the SQL as quoted literals via Extensions.ToDateFormat, or as
                    // null when empty.
                    string hatdat = dr["VisszaDatum"].ToString().Length > 0 ? "'" + Extensions.ToDateFormat(dr["VisszaDatum"].ToString()) + "'" : "null";
                    string hatjogero = dr["VisszaJogero"].ToString().Length > 0 ? "'" + Extensions.ToDateFormat(dr["VisszaJogero"].ToString()) + "'" : "null";

                    string strSQL = "SELECT TelepulesID,UtcaID,HazSz FROM SzeUgyfelCimView WHERE SzeUgyfelID=@UgyfelID";

                    // The client's address fills the payment's address columns; empty IDs become
                    // the SQL literal null, while the house number is quoted as text.
                    string telepulesId = "null";
                    string utcaId = "null";
                    string hazszam = "null";
               
                    DataTable dt_CimUgyfel= Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strSQL, new[] { sqlParam("@UgyfelID", MyTartEloleg.UgyfelID) });
                    if (dt_CimUgyfel != null && dt_CimUgyfel.Rows.Count > 0)
                    {
                        var row_ = dt_CimUgyfel.Rows[0];
                        telepulesId = row_["TelepulesID"].ToString();
                        utcaId = row_["UtcaID"].ToString();
                        hazszam = row_["HazSz"].ToString();
                    }
                    if (telepulesId.Length == 0) telepulesId = "null";
                    if (utcaId.Length == 0) utcaId = "null";
        
                    string sub_sql_cl = "SELECT Szamlaszam FROM szeugyfel WHERE UgyfelID=@UgyfelID";

                    string Szamlaszam = Fuggvenyek.DBFuncs.getValueFromSqlCon<string>(con, sub_sql_cl, new[] { sqlParam("@UgyfelID", MyTartEloleg.UgyfelID) }, "Szamlaszam");

                    // Year and month of Kezdete are inlined as numbers.
                    string strVonat = $"SELECT * FROM ELL_Visszafizetendo WHERE FelvetelID={FelvetelID} AND EV={Convert.ToDateTime(dr["Kezdete"]).Year} AND Honap={Convert.ToDateTime(dr["Kezdete"]).Month}";

                    DataTable dt_Temp2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, strVonat, null);


                    // No entry for that month yet: a nonzero amount inserts a payment marked F and
                    // an entry of type M that takes the payment's identity through @@identity in
                    // the same batch; an empty or 0 amount is skipped.
                    if (dt_Temp2 == null || dt_Temp2.Rows.Count == 0)
                    {
                        //BEINSERT
                        if (Osszeg.Equals("") || Osszeg.Equals("0"))
                            continue;

                        result = string.Format("INSERT INTO PugyPenzugy (FelvetelID,UtalasOsszeg,UtalasPenznemID,EsedekesDatum,PugyUtalasTipusID,Fizetve,CimzettUgyfelID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam,CimzettSzamlaSzam) VALUES ({0},{1},{2},'{3}',@UtalasTipusID,'F',@UgyfelID,{4},{5},'{6}','{7}');",
                            FelvetelID, dr["SzunetVisszaOsszeg"].ToString(), PenznemID, dr["Kezdete"].ToString(), telepulesId, utcaId, (hazszam ?? "").Replace("'", "''"), (Szamlaszam ?? "").Replace("'", "''"));
                        resultParams = new[] { sqlParam("@UtalasTipusID", MyTartEloleg.UtalasTipusID), sqlParam("@UgyfelID", MyTartEloleg.UgyfelID) };
                        result += string.Format("INSERT INTO ELL_Visszafizetendo (FelvetelID,EV,Honap,Osszeg,Tipus,PugyID,Ugyiratszam,Megjegyzes,OldFelvetelID,NyilvDatum,HatJogeros) VALUES ({0},'{1}','{2}',{3},'M',@@identity,'{4}','{5}',{6},{7},{8});",
                            FelvetelID, Convert.ToDateTime(dr["Kezdete"]).Year, Convert.ToDateTime(dr["Kezdete"]).Month, dr["SzunetVisszaOsszeg"].ToString(), hatsz, "Felfüggesztés esetén", oldFelvetelID, hatdat, hatjogero);
                        updateflag = true;
                    }
                    else
                    {
                        // Existing entry whose amount was cleared to empty or 0: if nothing has
                        // been repaid against it, the entry is deleted and its payment set back to
                        // N; otherwise it falls through to the update.
                        if (Osszeg.Equals("") || Osszeg.Equals("0"))
                        {
                            string subsql_cl_sub = $"SELECT SUM(OSSZEG) AS ossz FROM Ell_visszafizetve VF WHERE VF.VisszafizetendoID={dt_Temp2.Rows[0]["VisszafizetendoID"].ToString()}";
                            DataTable dt_Temp3 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, subsql_cl_sub, null);
                            // SUM returns one row; with no repaid rows its value is NULL, read as
                            // an empty string.
                            if ((new string[] { "", "0" }).Contains(dt_Temp3.Rows[0]["ossz"].ToString()))
                            {
                                result = $"DELETE ELL_Visszafizetendo WHERE PugyID={dt_Temp2.Rows[0]["PugyID"].ToString()};UPDATE PugyPenzugy SET Fizetve='N' WHERE FelvetelID={FelvetelID} AND PugyID={dt_Temp2.Rows[0]["PugyID"].ToString()};";
                                Fuggvenyek.DBFuncs.execSqlcon(con, result, null, CommandType.Text, MyMasterPage.TextAdmin);
                                continue;
                            }
                        }
                        // Updates the month's payment amount and the entry's amount, case number
                        // and dates.
                        result = $"UPDATE PugyPenzugy SET UtalasOsszeg={dr["SzunetVisszaOsszeg"].ToString()} WHERE FelvetelID={FelvetelID} AND YEAR(EsedekesDatum)={Convert.ToDateTime(dr["Kezdete"]).Year} AND MONTH(EsedekesDatum)={Convert.ToDateTime(dr["Kezdete"]).Month};";
                        result +=
                            $"UPDATE ELL_Visszafizetendo SET " +
                            $"Osszeg={dr["SzunetVisszaOsszeg"].ToString()}," +
                            $"Ugyiratszam='{hatsz}'," +
                            $"NyilvDatum={hatdat}," +
                            $"HatJogeros={hatjogero}" +
                            $" WHERE FelvetelID={FelvetelID} AND EV={Convert.ToDateTime(dr["Kezdete"]).Year} AND Honap={Convert.ToDateTime(dr["Kezdete"]).Month}";
                        updateflag = true;
                    }

                    // Runs the batch built for this row; insert batches carry two bound
                    // parameters, update batches none.
                    Fuggvenyek.DBFuncs.execSqlcon(con, result, resultParams, CommandType.Text, MyMasterPage.TextAdmin);
                }

            }
            else
            {
                // Without a suspension grid, entries are removed and payment flags reset for the
                // repayment record's ID; these statements run below together with deleting the
                // record, which this branch always reaches because updateflag stays false.
                sql_execute_del_vissza = $"DELETE ELL_Visszafizetendo WHERE OldFelvetelID={FelvetelID};" +
                    $"UPDATE PugyPenzugy SET Fizetve='N' WHERE FelvetelID={FelvetelID};";
            }
            if (deleteflag)
            {
                // & instead of && makes deleteDeletedSzunetelRow run even when updateflag is
                // already false. Its false result, returned when the stored suspension rows or the
                // remaining grid rows are empty, forces the record delete below: updateflag true
                // and helper false give false, so the repayment record is deleted.
                updateflag = deleteDeletedSzunetelRow(con, FelvetelID, oldFelvetelID) & updateflag;
            }
            if (!updateflag)
            {

                // EllFormaID 4000 limits the delete to records of that form.
                sql_execute_del_vissza = sql_execute_del_vissza + $"DELETE EllFelvetel WHERE FelvetelID={FelvetelID} AND EllFormaID=4000;";
                Fuggvenyek.DBFuncs.execSqlcon(con, sql_execute_del_vissza, null, CommandType.Text, MyMasterPage.TextAdmin);
            }
        }

        /// <summary>
        /// Removes entries for suspension months deleted from the grid. It compares non-deleted
        /// grid rows with the EllSzunet rows stored for the old record: equal counts mean no
        /// change. Otherwise, when both are non-empty, entries for stored months missing from the
        /// grid are deleted; when either is empty, all entries of the repayment record are deleted
        /// and false is returned. Payments without an entry are set back to N in both cases.
        /// </summary>
        private bool deleteDeletedSzunetelRow(SqlConnection con, string FelvetelID, string oldFelvetelID)
        {
            DataTable dt = TempControlEllSzunet.getDataTable();
            var dtable = dt.AsEnumerable().Where(items => !items.RowState.Equals(DataRowState.Deleted));
            string ws = $"SELECT YEAR(Kezdete) AS EV,MONTH(Kezdete) AS HO,FelvetelID AS FID FROM EllSzunet S WHERE FelvetelID={oldFelvetelID}";
            DataTable dtSzunet = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, ws, null);

            // Only counts are compared, so a grid with as many rows as are stored counts as
            // unchanged.
            if (dtable.Count() == dtSzunet.Rows.Count)
                return true;
            else if(dtSzunet != null && dtSzunet.Rows.Count > 0 && !(dtable.Count()==0))
            {
                if (dtable != null && dtable.Count() > 0 )
                {
                    // Stored months with no grid row of the same year and month. Example: stored
                    // months 3 and 4 with only month 3 left in the grid delete only month 4's
                    // entry.
                    var res = dtSzunet.AsEnumerable().Where(items => !dtable.Any(rest =>
                        rest.Field<DateTime>("Kezdete").Year == items.Field<int>("EV") && rest.Field<DateTime>("Kezdete").Month == items.Field<int>("HO")));
                    if (res != null && res.Count() > 0)
                    {
                        foreach (DataRow item in res)
                        {
                            string delwc = $"DELETE ELL_Visszafizetendo WHERE FelvetelID={FelvetelID} AND EV={item["EV"].ToString()} AND Honap={item["HO"].ToString()};";
                            Fuggvenyek.DBFuncs.execSqlcon(con, delwc);
                        }
                        // Payments no longer referenced by any entry are marked unpaid again.
                        string delwcpugy = $"UPDATE PugyPenzugy SET Fizetve='N' WHERE FelvetelID={FelvetelID} AND PugyID NOT IN ( SELECT PugyID FROM ELL_Visszafizetendo WHERE FelvetelID={FelvetelID})";
                        Fuggvenyek.DBFuncs.execSqlcon(con, delwcpugy);
                    }
                }
            }
            else
            {
                string delwc = $"DELETE ELL_Visszafizetendo WHERE FelvetelID={FelvetelID}";
                Fuggvenyek.DBFuncs.execSqlcon(con, delwc);
                string delwcpugy = $"UPDATE PugyPenzugy SET Fizetve='N' WHERE FelvetelID={FelvetelID} AND PugyID NOT IN ( SELECT PugyID FROM ELL_Visszafizetendo WHERE FelvetelID={FelvetelID})";
                Fuggvenyek.DBFuncs.execSqlcon(con, delwcpugy);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Before a record is deleted its repayment record, found through OldFelvetelID, is
        /// cleared: entries deleted, payments set back to N, and the record itself deleted when its
        /// EllFormaID is 4000. Only the first match is used.
        /// </summary>
        private void onDeleteBefore(SqlConnection con, string FelvetelID)
        {
            string sql_cl = "SELECT * FROM ELL_Visszafizetendo WHERE OldFelvetelID=@FelvetelID";
            DataTable dt_Temp2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql_cl, new[] { sqlParam("@FelvetelID", FelvetelID) });
            if (dt_Temp2 != null && dt_Temp2.Rows.Count > 0)
            {
                string FelvetelID_Vissza = dt_Temp2.Rows[0]["FelvetelID"].ToString();
                string result = $"DELETE ELL_Visszafizetendo WHERE OldFelvetelID=@FelvetelID;UPDATE PugyPenzugy SET Fizetve='N' WHERE FelvetelID={FelvetelID_Vissza}; DELETE EllFelvetel WHERE FelvetelID={FelvetelID_Vissza} AND EllFormaID=4000;";
                Fuggvenyek.DBFuncs.execSqlcon(con, result, new[] { sqlParam("@FelvetelID", FelvetelID) }, CommandType.Text, MyMasterPage.TextAdmin);
            }
        }
        /// <summary>
        /// Stores a command that selects the selected record's client as report parameters, then
        /// opens the registration report in a popup; modul IDs 17 and 13 use the GyamHivatal report
        /// page, all others the general one.
        /// </summary>
        protected void PrintRegistrationPage(object sender, EventArgs e)
        {
            //Hívó paraméterek összeállítása
            SqlCommand paramCommand = new SqlCommand();
            paramCommand.CommandText = string.Format("SELECT * FROM SzeUgyfel u WHERE u.UgyfelID=(SELECT UgyfelID FROM EllFelvetel WHERE FElvetelID={0})", MyMasterControl.getSelectedID());
            ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), paramCommand);

            if ((MyMasterPage.getModulID() != 17) && (MyMasterPage.getModulID() != 13))
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this.Page, "../../../pages/WinIKSZ_Szoc/report/UgyfelTorzslap.aspx?MODAL=1", 1000, 670);
            else
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this.Page, "../../../../pages/GyamHivatal/report/GyHivUgyfelTorzslap.aspx?MODAL=1", 1000, 670);
        }

        /// <summary>
        /// Fills the transfer-type dropdowns of the deduction control and MyTartEloleg from one
        /// query of active types, and the deduction jogcím dropdown with active rows of DBTipus 2
        /// or the database's own DBTipus.
        /// </summary>
        private void datasourceCharge(SqlConnection con)
        {
            string sql_pugy = $"SELECT PugyUtalasTipus,PugyUtalasTipusID FROM PugyUtalasTipus WHERE Aktiv=1 ORDER BY PugyUtalasTipus";
            DataTable dt_pugy = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql_pugy, null);
            LevonasControlBase.DropDownPugyUtalasTipusID.loadFromDataTable(dt_pugy, true, "");
            MyTartEloleg.DropDownPugyUtalasTipusID.loadFromDataTable(dt_pugy, true, "");

            string sql_pugy_lev = $@"SELECT LevonasJogcim,LevonasJogcimID FROM LevonasJogcim 
                  WHERE Aktiv=1 AND (DBTipus = 2 OR DBTipus=dbo.getIntDBParam('DBTipus') ) ORDER BY LevonasJogcim";
            DataTable dt_pugy_lev = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql_pugy_lev, null);
            LevonasControlBase.DropDownLevonasJogcimID.loadFromDataTable(dt_pugy_lev, true, "");
        }

        /// <summary>
        /// Thrown by insertKepviselt for non-admin failures and caught in post(), which shows its
        /// message.
        /// </summary>
        public class InvalidAnotherChildrenException : Exception
        {
            public InvalidAnotherChildrenException() { }
            public InvalidAnotherChildrenException(string message) : base(message) { }
        }


        /// <summary>
        /// Thrown by modifyVisszafizetes for non-admin failures and caught in update(), which shows
        /// its message.
        /// </summary>
        public class InvalidVisszafizetesException : Exception
        {
            public InvalidVisszafizetesException() { }
            public InvalidVisszafizetesException(string message) : base(message) { }
        }
    }


}
