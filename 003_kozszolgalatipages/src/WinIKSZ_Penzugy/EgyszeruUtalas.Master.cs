/*
 * Builds a filter over payment items and drives the transfer and export steps that use it. The
 * filter covers a due-date range, payment types, supports, their legal titles, split types and,
 * optionally, a branch office. initLeszarmazottData links this master to the outer master
 * (Page.Master.Master) and to the content page's filter control and grid.
 * ButtonDatumAlkalmaz_Click and jogcimfeltolt fill the check-box lists. plusWhere turns the ticked
 * items into a SQL condition for Page_Load, SzukitClick and GetWhereString. Session keys keep the
 * last applied supports and where text, so MegjelenesitesEllenorzese can notice later changes on
 * screen. CreateTranzakcio tags rows and opens a popup, whose Yes runs the insert procedure and No
 * clears the tags; ExcelExport_Click exports the same filtered rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Penzugy
{
    /// <summary>
    /// Other pages read its filter state through public members such as GetWhereString, GetTamList,
    /// Kif_mezo and the check-box getters, and reach its buttons through the get...ImageButton
    /// accessors.
    /// </summary>
    public class EgyszeruUtalas : System.Web.UI.MasterPage
    {


        /// <summary>
        /// Key names for Session and ViewState entries. Page_Load seeds the KellFrissit,
        /// wherestring, KTamogatasok and ProcessID session entries on first load. CreateTranzakcio
        /// reuses the ProcessID and UtTipKod names as ViewState keys.
        /// </summary>
        public static readonly string SESSION_KellFrissit = "Listak_KellFrissit";
        public static readonly string SESSION_wherestring = "wherestring";
        public static readonly string SESSION_Atadaswherestring = "Atadaswherestring";
        public static readonly string SESSION_Groupstring = "Groupstring"; 
        public static readonly string SESSION_Kerekit = "Kerekit";

        public static readonly string SESSION_KTamogatasok = "KTamogatasok";
        public static readonly string SESSION_ProcessID = "ProcessID";
        /// <summary>
        /// Names of the two payable-amount columns. Kif_mezo picks one of them from the rounding
        /// check box, and plusWhere, setgridview and ExcelExport_Click use the result as a column
        /// name.
        /// </summary>
        public static readonly string IDS_PugyCommon_Kifizetendo = "Kifizetendo";
        public static readonly string IDS_PugyCommon_KifizetendoKerek = "KifizetendoKerek";
        /// <summary>
        /// Messages that MegjelenesitesEllenorzese shows when the check that the shown filter still
        /// matches the last refresh fails.
        /// </summary>
        public static readonly string NINCSLEVALOGATOTTtetel = "Nincs leválogatott tétel !";
        public static readonly string FRISSSITESOTAVALTOZOTT = "A legutolsó frissítés óta változtatott a feltételeken!<br />Kérem frissítsen!";
        public static readonly string FRISSSITESOTAVALTOZOTTTAMOGATOSOK = "A legutolsó frissítés óta változtatott a támogatások listáján!";
        public static readonly string FRISSSITESOTAVALTOZOTTNINCSBEALLTIVA = "Nincs kiválasztva támogatás!";

        /// <summary>
        /// ViewState key for the payment type index that CreateTranzakcio stores and
        /// AdatkuldesVeglegesit reads back.
        /// </summary>
        public static string SESSION_UtTipKod = "SESSION_UtTipKod";
        /// <summary>
        /// Indexed by that stored code. AdatkuldesVeglegesit passes the name at that index to the
        /// insert procedure, so the code must lie between 0 and 6.
        /// </summary>
        public static string[] UtTipNev = { "Készpénz", "Posta", "Otp fiók", "OTP terminal", "GIRO", " Reiffeisen bank", "VolksBank" };

        /// <summary>
        /// The outer master two levels up. It is null until initLeszarmazottData assigns it, and
        /// IsKirendeltseg depends on that.
        /// </summary>
        private kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        /// <summary>
        /// Set near the end of initLeszarmazottData and read by setgridview, so setgridview cannot
        /// run before that call.
        /// </summary>
        GridView GridViewlEszarmazott;
        string fiztendoheadertext;
        /// <summary>
        /// Download paths. Instance fields do not survive a postback, so setLinkUzenet and
        /// setLink2Uzenet also put them into Session, and the download handlers read them from
        /// there.
        /// </summary>
        string HPAllomanyDir;
        string HPAllomanyFile;
        string HPAllomany2Dir;
        string HPAllomany2File;

        /// <summary>
        /// Cache of the rounding check box. The Kerekit getter refreshes it from the control on
        /// every read.
        /// </summary>
        bool kerekit;
        string kif_mezo;

        /// <summary>
        /// Filled by initLeszarmazottData. Page_Load, plusWhere and the branch drop-down handler
        /// depend on these, so they need that call first.
        /// </summary>
        SqlDataSource SDSLEszarmazott;
        SzukitoControl SzukitoControlMaster;
        string TBName;

        protected SqlDataSource dsUtalasTipus;
        protected SqlDataSource dsTamogatasok;
        protected SqlDataSource dsJogcimek;
        protected SqlDataSource dsBontas;
        protected Panel PanelFizetesiFeltetelek;
        protected DatumValasztoControl EsedekesDatumValaszto;
        protected ImageButton ButtonDatumAlkalmaz;
        protected InputDropDownSimple InputDropDownSzeKirendeltegID;
        protected Label LabelSorokSzama;
        protected Label LabelUtalasTipusok;
        protected Panel Panel1;
        protected CheckBoxList CheckBoxListUtTip;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlUtTip;
        protected Label LabelTamogatasok;
        protected Panel Panel2;
        protected CheckBoxList CheckBoxListTamogatasok;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlTamogatasok;
        protected ImageButton ImageButtonJogcimfeltolt;
        protected Label LabelJogcimek;
        protected Panel Panel3;
        protected CheckBoxList CheckBoxListJogcimek;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlJogcimek;
        protected Label LabelBontasok;
        protected Panel Panel4;
        protected CheckBoxList CheckBoxListBontasok;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MessageControl MessageControlBontasok;
        protected ImageButton ImageButtonCheck_UtTipAll;
        protected ImageButton ImageButtonCheck_UtTipNone;
        protected ImageButton ImageButton_TamAll;
        protected ImageButton ImageButton_TamNone;
        protected ImageButton ImageButton_JogcimAll;
        protected ImageButton ImageButton_JogcimNone;
        protected ImageButton ImageButton_BontasAll;
        protected ImageButton ImageButton_BontasNone;
        protected ContentPlaceHolder ContentPlaceHolderWinIKSZ2;
        protected Panel PanelJegyzekBeallit;
        protected Label Label1;
        protected ContentPlaceHolder ContentPlaceHolderAllomanyBealitas;
        protected Label LabelCaptionElutasitas;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxEllatasbanReszesul;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxNullasOsszeg;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxSzamozas;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxJogcimenkentBont;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAlairas1;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAlairas2;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAlairas3;
        protected ContentPlaceHolder ContentPlaceHolderPopup;
        protected Label LabelUzenet;
        protected BelneDex.GraphicalCheckBox ChB_Kerekit;
        protected UpdatePanel UpdatePanelExcel;
        protected Panel PanelExcel;
        protected Label LabelAllTip;
        protected DropDownList DropDownListAllTip;
        protected HyperLink hyl;
        protected ImageButton Adatkuldes;
        protected Label AdatkuldesLabel;
        protected ImageButton NyomtatasKep;
        protected Label NyomtatasKepLabel;
        protected ImageButton ImageButton_ExcelExport;
        protected Label LblExcelExportButton;
        protected ModalPopupExtender popupkesz;
        protected Button popupButton;
        protected Panel keszPanel;
        protected Label keszUzenetLabel;
        protected ImageButton HPAllomanyButton;
        protected Label HPAllomanyButtonLabel;
        protected ImageButton HPAllomany2Button;
        protected Label HPAllomany2ButtonLabel;
        protected ImageButton keszOKButton;
        protected Label Label2;
        protected ImageButton keszNOButton;
        protected Label Label3;

        /// <summary>
        /// Read through MyMasterPage, so it is valid only after initLeszarmazottData.
        /// ExcelExport_Click compares it with KSZ_DB_Major.DB_type.inFuture to choose the query and
        /// the last two column captions.
        /// </summary>
        public int Adatbazis_tipusa
        {
            get
            {
                return MyMasterPage.getDBTipus();
            }
        }

        public ImageButton getImageButton_ExcelExport()
        {
            return ImageButton_ExcelExport;
        }

        public Label getLblExcelExportButton()
        {
            return LblExcelExportButton;
        }

        
        public BelneDex.GraphicalCheckBox GetChB_Kerekit()
        {
            return ChB_Kerekit;
        }


        /// <summary>
        /// The getter always reads the check box, so the backing field only mirrors the last read
        /// or write. The setter updates both.
        /// </summary>
        public bool Kerekit
        {
            get
            {
                kerekit = this.ChB_Kerekit.Checked;
                return kerekit;
            }
            set
            {
                kerekit = value;
                ChB_Kerekit.Checked = kerekit;
            }
        }

        
        /// <summary>
        /// Starts from "-1" and appends each ticked value, so the result is never empty and can go
        /// straight into an IN list. For example, ticking values 3 and 5 gives "-1,3,5", and
        /// ticking nothing gives "-1".
        /// </summary>
        public string getBontastipusok()
        {
            string retval = "-1";

            foreach (ListItem it in CheckBoxListBontasok.Items)
                if (it.Selected)
                    retval += "," + it.Value.ToString();

            return retval;
        }

        /// <summary>
        /// Among grid columns whose header equals fiztendoheadertext, only the one whose
        /// SortExpression equals Kif_mezo stays visible. For example, with rounding ticked, the
        /// column sorted by "KifizetendoKerek" shows and the "Kifizetendo" one hides.
        /// </summary>
        public void setgridview()
        {
            for (int index = 0; index < GridViewlEszarmazott.Columns.Count; index++)
            {
                if (GridViewlEszarmazott.Columns[index].HeaderText == fiztendoheadertext)
                {
                    GridViewlEszarmazott.Columns[index].Visible = GridViewlEszarmazott.Columns[index].SortExpression == Kif_mezo;
                }
            }
        }

        public string Kif_mezo
        {
            get
            {
                if (Kerekit)
                {
                    kif_mezo = IDS_PugyCommon_KifizetendoKerek;
                }
                else
                {
                    kif_mezo = IDS_PugyCommon_Kifizetendo;
                }
                return kif_mezo;
            }
        }

        /// <summary>
        /// The guards allow reading or writing only while MyMasterPage is null. Once
        /// initLeszarmazottData has run, any access throws. So set this before that call, because
        /// it decides on first load whether the branch drop-down can appear.
        /// </summary>
        bool isKirendeltseg = false;
        public bool IsKirendeltseg
        {
            get
            {
                if (MyMasterPage != null) throw new Exception();
                return isKirendeltseg;
            }
            set
            {
                if (MyMasterPage != null) throw new Exception();
                isKirendeltseg = value;
            }
        }

        /// <summary>
        /// Shows whether initLeszarmazottData made the branch drop-down visible; that visibility
        /// also enables the join in setKirendeltseg.
        /// </summary>
        public bool IsKirendeltsegTable
        {
            get
            {
                return InputDropDownSzeKirendeltegID.Visible;
            }
        }

        /// <summary>
        /// Page_Load of this master dereferences SzukitoControlMaster, which only this method sets,
        /// so this must run before it. Event handlers added here are attached again on every call,
        /// since dynamically added handlers are not kept across postbacks.
        /// </summary>
        public void initLeszarmazottData(GridView GVLEszarmazott, SzukitoControl SzukitoControlMaster, TabContainer MyTabContainer_Leszarmazott
            , Panel AdatPanel, string TBName, string PK_field, SqlDataSource SDSLEszarmazott, bool IssPostBack, string helpUrl = null, string Fiztendoheadertext = "Fizetendő")
        {
            // The cast throws unless the master above this one is a WinIKSZ.
            MyMasterPage = (kozszolgalati.pages.Szoc.WinIKSZ)Page.Master.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            this.EsedekesDatumValaszto.setDatumFromText("Esedékesség");
            this.EsedekesDatumValaszto.setDatumToText("időszaka");

            MyMasterControl.ButtonNewVisible = false;

            this.SzukitoControlMaster = SzukitoControlMaster;

            this.SDSLEszarmazott = SDSLEszarmazott;
            this.TBName = TBName;
            string Where = "";
            if (!IsPostBack)
            {
                // Placeholder query whose WHERE 1=0 returns no rows, so the grid is empty until a
                // filter is applied. setKirendeltseg's replacements are case-sensitive, and this
                // text has "on" where the pattern has "ON", so no branch join is added to it.
                SDSLEszarmazott.SelectCommand = "SELECT B.PugyBontasID, \r\n                        (SELECT Sz.UgyfelNev+' '+convert(varchar(10),isnull(Sz.SzulIdo,'1900.01.01'),102) \r\n                            FROM SzeUgyfel AS Sz where B.CimzettUgyfelID=Sz.UgyfelID \r\n                            UNION \r\n                         SELECT Sz.Nev FROM JogiSzemely AS Sz where B.CimzettJogiSzemelyID=Sz.JogiSzemelyID\r\n                        ) as CimzettNev, \r\n                        F.FelvUgyiratszam,P.UtalasOsszeg,B.Osszeg,B.EsedekesDatum,Fo.EllFormaTeljesNev,J.JogcimTeljesNev,U.UgyfelNev,U.SzulIdo \r\n                     FROM PugyPenzugyBontas B inner join PugyPenzugy p on B.PugyID=P.PugyID \r\n                     INNER JOIN EllFelvetel F on P.FelvetelID=F.FelvetelID \r\n                     INNER JOIN EllForma FO on F.EllFormaID=FO.EllFormaID \r\n                     INNER JOIN EllJogcim J on F.JogcimID=J.JogcimID \r\n                     INNER JOIN SzeUgyfel U ON F.UgyfelID=U.UgyfelID\r\n                     WHERE 1=0 ";
                EsedekesDatumValaszto.setActualMonth();

                try
                {
                    // The drop-down shows only when branch mode is on and the SzeKirendelteg table
                    // has at least one row. Any exception from the query hides it instead.
                    if (isKirendeltseg)
                    {                        
                        string SQL_Command = "SELECT [ID], [Name] FROM [SzeKirendelteg]";
                        DataTable dt = DBFuncs.getValueFromSql<DataTable>(SQL_Command);
                        InputDropDownSzeKirendeltegID.Visible = dt.Rows.Count > 0;
                    }
                    else
                    {
                        InputDropDownSzeKirendeltegID.Visible = false;
                    }
                }
                catch (Exception)
                {
                    this.InputDropDownSzeKirendeltegID.Visible = false;
                }
            }

            // Runs on every request. The IndexOf check inside keeps the join from being inserted
            // twice when the command already has it.
            this.setKirendeltseg(SDSLEszarmazott);

            if (IsPostBack)
            {
                // The where text is rebuilt and pushed to the outer master's control in three
                // cases: the postback source is unknown, it is the grid, or it is one of the find
                // buttons.
                Control ctrl = Control_Functions.GetPostBackControl(this.Page);

                if ((ctrl == null || ctrl.ID == "GridViewData")
                   || ctrl.ID == "ImageButtonFind"
                    || ctrl.ID == "ImageButtonFindDelete")
                {

                    Where = plusWhere(true);

                    if (Where.Length > 0)
                    {
                        MyMasterPage.getMasterControl().setWhere_plus(Where, "");
                    }
                }
            }

            // Passes this master's IsPostBack, not the content page's, to the outer master's
            // setup.
            MyMasterPage.InitLeszarmazottDataSzukito(GVLEszarmazott, SzukitoControlMaster, MyTabContainer_Leszarmazott, AdatPanel, TBName
               , PK_field, SDSLEszarmazott, IsPostBack, null);

            GridViewlEszarmazott = GVLEszarmazott;
            this.fiztendoheadertext = Fiztendoheadertext;

            // Hides the grid's first column on every request.
            GVLEszarmazott.Columns[0].Visible = false;

            // Both support All and None buttons rerun jogcimfeltolt, so the title list is rebuilt
            // from the new support selection.
            ImageButton_TamAll.Click += new System.Web.UI.ImageClickEventHandler(this.CheckJogcimfeltolt_Click);
            ImageButton_TamNone.Click += new System.Web.UI.ImageClickEventHandler(this.CheckJogcimfeltolt_Click);

            // Yes and No in the confirmation popup that CreateTranzakcio opens.
            keszOKButton.Click += new System.Web.UI.ImageClickEventHandler(AdatkuldesVeglegesit);
            keszNOButton.Click += new System.Web.UI.ImageClickEventHandler(AdatkuldesMegse);

            ImageButton_ExcelExport.Click += new ImageClickEventHandler(ExcelExport_Click);
            keszUzenetLabel.Text = "Most ellenőrizze a létrejött dokumentumokat!<br/>Ha mindent rendben talált, az utalás véglegesítéséhez kattintson az Igen gombra!<br/>Bármilyen probléma esetén kattintson a Nem gombra!<br/>Véglegesíti az utalásokat?";
            // On first load in read-only use, the send button and its label are hidden.
            if (!IsPostBack && KSZH_Future.IsReadOnlyUse(this.Page))
            {
                Adatkuldes.Visible = false;
                Adatkuldes.Enabled = false;
                AdatkuldesLabel.Visible = false;
            }

            this.DropDownListAllTip.AutoPostBack = true;
            DropDownListAllTip.SelectedIndexChanged += DropDownListAllTip_SelectedIndexChanged;

            // A branch change posts back, so DropDownSzeKirendeltegID_SelectedIndexChanged can
            // drop the cached grid data when the join state no longer fits.
            this.InputDropDownSzeKirendeltegID.AutoPostBack = true;
            ((ListControl)InputDropDownSzeKirendeltegID.GetControl).SelectedIndexChanged += DropDownSzeKirendeltegID_SelectedIndexChanged;
        }

        /// <summary>
        /// Drops the filter control's session-cached grid source in two cases. Case one: the first
        /// item (no branch) is chosen while the select still has the branch join. Case two: the
        /// select has no join at all. The cache is kept only when a branch is chosen and the join
        /// is already present.
        /// </summary>
        void DropDownSzeKirendeltegID_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool dropDataSource = false;
            if (this.InputDropDownSzeKirendeltegID.SelectedIndex == 0 && SDSLEszarmazott.SelectCommand.IndexOf("SzeUgyfelKirendelteg") > -1)
            {
                dropDataSource = true;
            } 
            else if (SDSLEszarmazott.SelectCommand.IndexOf("SzeUgyfelKirendelteg") < 0)
            {
                dropDataSource = true;
            }
            if (dropDataSource)
            {
                // The key comes from SzukitoControl.getSESSION_SzukitoGridDataSource using the
                // table name, the filter control ID and whether the page is modal. Setting it to
                // null clears that cached entry.
                this.Session[SzukitoControl.getSESSION_SzukitoGridDataSource(TBName, SzukitoControlMaster.ID, PageAndBrowserFunctions.PageisModal(this.Page))] = null;                
            }
        }

        /// <summary>
        /// Inserts LEFT OUTER JOIN SzeUgyfelKirendelteg g after any of four exact, case-sensitive
        /// FROM or JOIN fragments; a Replace whose fragment is absent changes nothing. It acts only
        /// when the branch drop-down is visible and the text has no join yet. Because the join is
        /// outer, rows without a branch record stay in the result with null g columns.
        /// </summary>
        void setKirendeltseg(SqlDataSource SDSLEszarmazott)
        {
                if (InputDropDownSzeKirendeltegID.Visible && SDSLEszarmazott.SelectCommand.IndexOf("SzeUgyfelKirendelteg") < 0)
                {
                    SDSLEszarmazott.SelectCommand = SDSLEszarmazott.SelectCommand.Replace("FROM PugyTetelekWebViewFirst B", "FROM PugyTetelekWebViewFirst B LEFT OUTER JOIN SzeUgyfelKirendelteg g ON B.UgyfelID=g.ugyfelid");
                    SDSLEszarmazott.SelectCommand = SDSLEszarmazott.SelectCommand.Replace("FROM PugyTetelekViewFirst B", "FROM PugyTetelekViewFirst B LEFT OUTER JOIN SzeUgyfelKirendelteg g ON B.UgyfelID=g.ugyfelid");
                    SDSLEszarmazott.SelectCommand = SDSLEszarmazott.SelectCommand.Replace("FROM PugyTetelekWEBCimletView B", "FROM PugyTetelekWEBCimletView B LEFT OUTER JOIN SzeUgyfelKirendelteg g ON B.UgyfelID=g.ugyfelid");
                    SDSLEszarmazott.SelectCommand = SDSLEszarmazott.SelectCommand.Replace("INNER JOIN EllFelvetel F ON P.FelvetelID=F.FelvetelID", "INNER JOIN EllFelvetel F ON P.FelvetelID=F.FelvetelID LEFT OUTER JOIN SzeUgyfelKirendelteg g ON F.UgyfelID=g.ugyfelid");
                }
        }

        /// <summary>
        /// An SqlCommand overload: a throwaway SqlDataSource carries the command text through the
        /// same replacements, and the result is copied back.
        /// </summary>
        public void setKirendeltseg(System.Data.SqlClient.SqlCommand SDSLEszarmazott)
        {
            SqlDataSource dataSource = new SqlDataSource();
            dataSource.SelectCommand = SDSLEszarmazott.CommandText;
            setKirendeltseg(dataSource);
            SDSLEszarmazott.CommandText = dataSource.SelectCommand;            
        }
        public kozszolgalati.pages.Szoc.WinIKSZ getMyMasterPage()
        {
            return MyMasterPage;
        }
        /// <summary>
        /// On first load it seeds Session: no supports ("-1"), an empty where ("1=0"), refresh
        /// needed, and a ProcessID of "25". On postbacks from the filter controls it rebuilds the
        /// where text into the filter data source's Wheredetail parameter.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Marks both date labels as required.
            Control_Functions.setKotelezo((new Control[] { EsedekesDatumValaszto.getDatumFromLabel(), EsedekesDatumValaszto.getDatumToLabel() }));

            if (!IsPostBack)
            {
                setButtonsProperty();
                SessionFunctions.putSessionStat<string>(Page, SESSION_KTamogatasok, "-1");
                SessionFunctions.putSessionStat<string>(Page, SESSION_wherestring, "1=0");
                SessionFunctions.putSessionStat<bool>(Page, SESSION_KellFrissit, true);
                SessionFunctions.putSessionStat<string>(Page, SESSION_ProcessID, "25");
            }
            else
            {
                // The find button joins the "Szurofelt" validation group on postbacks only.
                SzukitoControlMaster.ButtonFind.ValidationGroup = "Szurofelt";
            }
            // Dynamically added handlers do not survive a postback, so they are attached on every
            // request.
            SzukitoControlMaster.ButtonFind.Click += new System.Web.UI.ImageClickEventHandler(this.SzukitClick);
            SzukitoControlMaster.ButtonFindDelete.Click += new System.Web.UI.ImageClickEventHandler(this.SzukitCancelClick);

            if (IsPostBack)
            {
                Control ctrl = Control_Functions.GetPostBackControl(this.Page);
                if ((ctrl == null || ctrl.ID == "ButtonSzukit")
                   || ctrl.ID == "ButtonSzukitCancel"
                   || ctrl.ID == "ImageButtonFind"
                    || ctrl.ID == "ImageButtonFindDelete"
                    || ctrl.ID == "DropDownListSzukitItemNumber")
                {
                    string Where = plusWhere(true);
                    if (Where.Length > 0)
                    {
                        // plusWhere returns "1=0" when a list has nothing ticked, so an empty
                        // selection gives an empty grid and not an unfiltered one.
                        SzukitoControlMaster.DsMaster.SelectParameters["Wheredetail"].DefaultValue = Where;
                    }
                    else
                    {
                        SzukitoControlMaster.DsMaster.SelectParameters["Wheredetail"].DefaultValue = "1=1";
                    }

                    // The where may contain Kif_mezo, so the matching payable column is switched
                    // visible here as well.
                    setgridview();
                }
            }

            this.DropDownListAllTip.AutoPostBack = true;
            DropDownListAllTip.SelectedIndexChanged += DropDownListAllTip_SelectedIndexChanged;
        }

        /// <summary>
        /// Reloads the payment type, support and split lists for the chosen date range. Payment
        /// types are all ticked. Supports start unticked. For splits, the "Ügyfélnek" item is
        /// ticked, or the first item if it is missing. The title list is not touched here.
        /// </summary>
        protected void ButtonDatumAlkalmaz_Click(object sender, EventArgs e)
        {
            LabelSorokSzama.Text = "";

            CheckBoxListUtTip.Items.Clear();

            // setKirendeltseg must run before plusKirendeltsegWhere, because that method only adds
            // the branch condition when the command already has the SzeUgyfelKirendelteg join. The
            // condition is spliced in right after the "AND B.Fizetve<>'F'" fragment.
            if (InputDropDownSzeKirendeltegID.Visible && InputDropDownSzeKirendeltegID.SelectedIndex > 0)
            {
                setKirendeltseg(dsUtalasTipus);
                dsUtalasTipus.SelectCommand = dsUtalasTipus.SelectCommand.Replace("AND B.Fizetve<>'F'", "AND B.Fizetve<>'F'" + plusKirendeltsegWhere(dsUtalasTipus, true));
            }

            dsUtalasTipus.SelectParameters["datumtol"].DefaultValue = this.EsedekesDatumValaszto.getDatumFromValue();
            dsUtalasTipus.SelectParameters["datumig"].DefaultValue = this.EsedekesDatumValaszto.getDatumToValue();

            // The data source parameters are set before DataBind, so the list reflects the current
            // dates.
            dsUtalasTipus.DataBind();
            CheckBoxListUtTip.DataBind();

            foreach (ListItem it in CheckBoxListUtTip.Items) it.Selected = true;

            CheckBoxListTamogatasok.Items.Clear();
            if (InputDropDownSzeKirendeltegID.Visible && InputDropDownSzeKirendeltegID.SelectedIndex > 0)
            {
                setKirendeltseg(dsTamogatasok);
                dsTamogatasok.SelectCommand = dsTamogatasok.SelectCommand.Replace("AND B.Fizetve<>'F'", "AND B.Fizetve<>'F'" + plusKirendeltsegWhere(dsTamogatasok, true));
            }

            dsTamogatasok.SelectParameters["datumtol"].DefaultValue = this.EsedekesDatumValaszto.getDatumFromValue();
            dsTamogatasok.SelectParameters["datumig"].DefaultValue = this.EsedekesDatumValaszto.getDatumToValue();
            dsTamogatasok.DataBind();
            CheckBoxListTamogatasok.DataBind();

            CheckBoxListBontasok.Items.Clear();
            if (InputDropDownSzeKirendeltegID.Visible && InputDropDownSzeKirendeltegID.SelectedIndex > 0)
            {
                setKirendeltseg(dsBontas);
                dsBontas.SelectCommand = dsBontas.SelectCommand.Replace("AND B.Fizetve<>'F'", "AND B.Fizetve<>'F'" + plusKirendeltsegWhere(dsBontas, true));
            }

            dsBontas.SelectParameters["datumtol"].DefaultValue = this.EsedekesDatumValaszto.getDatumFromValue();
            dsBontas.SelectParameters["datumig"].DefaultValue = this.EsedekesDatumValaszto.getDatumToValue();
            dsBontas.DataBind();
            CheckBoxListBontasok.DataBind();

            // With splits "A", "Ügyfélnek" and "B", only "Ügyfélnek" is ticked. With "A" and "B",
            // "A" is ticked.
            if (CheckBoxListBontasok.Items.Count != 0)
            {
                bool left = false;
                foreach (ListItem it in CheckBoxListBontasok.Items)
                {
                    if (it.Text.Equals("Ügyfélnek"))
                    {
                        it.Selected = true;
                        left = true;
                    }
                }
                if (!left)
                {
                    CheckBoxListBontasok.Items[0].Selected = true;
                }
            }
        }

        protected void CheckJogcimfeltolt_Click(object sender, EventArgs e)
        {
            jogcimfeltolt(true);
        }

        /// <summary>
        /// Joins the ticked support values, drops the leading comma, and stores the result in
        /// Session as the applied support list. For example, values 4 and 9 give "4,9", which then
        /// replaces "(-1)" in dsJogcimek's command as "(4,9)". With nothing ticked it returns
        /// early: the list stays cleared when clear is true, and Session is left unchanged.
        /// plusWhere calls it with clear=false when the title list is empty.
        /// </summary>
        private void jogcimfeltolt(bool clear=true)
        {
            if (clear)
            {
                CheckBoxListJogcimek.Items.Clear();
            }

            string Kutatan = "";
            foreach (ListItem it in CheckBoxListTamogatasok.Items)
                if (it.Selected)
                    Kutatan += "," + it.Value.ToString();

            if (Kutatan == "") return;

            Kutatan = Kutatan.Substring(1);
            this.Session[SESSION_KTamogatasok] = Kutatan;
            Kutatan = "(" + Kutatan + ")";

            // The replacement works only while the "(-1)" placeholder is still in the command
            // text.
            dsJogcimek.SelectCommand = dsJogcimek.SelectCommand.Replace("(-1)", Kutatan);
            if (InputDropDownSzeKirendeltegID.Visible && InputDropDownSzeKirendeltegID.SelectedIndex > 0)
            {
                setKirendeltseg(dsJogcimek);
                dsJogcimek.SelectCommand = dsJogcimek.SelectCommand.Replace("AND B.Fizetve<>'F'", "AND B.Fizetve<>'F'" + plusKirendeltsegWhere(dsJogcimek, true));
            }


            dsJogcimek.SelectParameters["datumtol"].DefaultValue = this.EsedekesDatumValaszto.getDatumFromValue();
            dsJogcimek.SelectParameters["datumig"].DefaultValue = this.EsedekesDatumValaszto.getDatumToValue();
            dsJogcimek.DataBind();
            CheckBoxListJogcimek.DataBind();

            // Every loaded title starts ticked, and the refresh flag is raised because the
            // selection changed.
            foreach (ListItem it in CheckBoxListJogcimek.Items)
            {
                it.Selected = true;
            }

            this.Session[SESSION_KellFrissit] = true;
        }

        protected void Adatkuldes_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the same session where text as SzukitClick and hides both download links. The
        /// filter-control text goes directly after "(B.UtalasDatum is null)", so it must start with
        /// its own connective.
        /// </summary>
        protected void SzukitCancelClick(Object sender, EventArgs e)
        {
            string Where = plusWhere(true);

            string KivString = SzukitoControlMaster.Szukites_Where_Create2();
            if (KivString == "") KivString = "(B.UtalasDatum is null) and " + Where; else KivString = " (B.UtalasDatum is null) " + KivString + " and " + Where;
            this.Session[SESSION_wherestring] = KivString;



            HPAllomanyButton.Visible = false;
            HPAllomanyButtonLabel.Visible = false;
            HPAllomany2Button.Visible = false;
            HPAllomany2ButtonLabel.Visible = false;
            LabelUzenet.Text = "";
        }

        /// <summary>
        /// Stores "(B.UtalasDatum is null) and " plus plusWhere's text in Session;
        /// MegjelenesitesEllenorzese later compares GetWhereString(true) with it. Both download
        /// links and the message are reset.
        /// </summary>
        protected void SzukitClick(Object sender, EventArgs e)
        {
            string Where = plusWhere(true);

            string KivString = SzukitoControlMaster.Szukites_Where_Create2();
            if (KivString == "")
                KivString = "(B.UtalasDatum is null) and " + Where;
            else
                KivString = " (B.UtalasDatum is null) " + KivString + " and " + Where;

            this.Session[SESSION_wherestring] = KivString;



            HPAllomanyButton.Visible = false;
            HPAllomanyButtonLabel.Visible = false;
            HPAllomany2Button.Visible = false;
            HPAllomany2ButtonLabel.Visible = false;
            LabelUzenet.Text = "";

            try
            {
                SqlDataSource dataSource = new SqlDataSource();
                // The count query reads the same view and where text; setKirendeltseg adds the
                // branch join before it runs so the g columns resolve.
                dataSource.SelectCommand = "Select COUNT(*) FROM PugyTetelekWebViewFirst B where " + KivString;
                setKirendeltseg(dataSource);
                int db = DBFuncs.getValueFromSql<int>(dataSource.SelectCommand, null, "COLUMN1", false);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// These All and None handlers only change ticks. The next plusWhere call picks the change
        /// up.
        /// </summary>
        protected void CheckUtTipALLClick(Object sender, ImageClickEventArgs e)
        {
            foreach (ListItem it in CheckBoxListUtTip.Items) it.Selected = true;
        }

        protected void CheckUtTipNone_Click(Object sender, ImageClickEventArgs e)
        {
            CheckBoxListUtTip.ClearSelection();
        }

        protected void CheckTamALL_Click(Object sender, ImageClickEventArgs e)
        {
            foreach (ListItem it in CheckBoxListTamogatasok.Items) it.Selected = true;
        }

        protected void CheckTamNone_Click(Object sender, ImageClickEventArgs e)
        {
            CheckBoxListTamogatasok.ClearSelection();
        }

        protected void CheckJogcimALL_Click(Object sender, ImageClickEventArgs e)
        {
            foreach (ListItem it in CheckBoxListJogcimek.Items) it.Selected = true;
        }

        protected void CheckJogcimNone_Click(Object sender, ImageClickEventArgs e)
        {
            CheckBoxListJogcimek.ClearSelection();
        }

        protected void CheckBontasALL_Click(Object sender, ImageClickEventArgs e)
        {
            foreach (ListItem it in CheckBoxListBontasok.Items) it.Selected = true;
        }

        protected void CheckBontasNone_Click(Object sender, ImageClickEventArgs e)
        {
            CheckBoxListBontasok.ClearSelection();
        }

        /// <summary>
        /// Called only on first load from Page_Load; ImageUrl and ToolTip are carried in view state
        /// after that.
        /// </summary>
        public void setButtonsProperty()
        {
            ImageButtonCheck_UtTipAll.ImageUrl = WinIKSZ.Img_Select_28;
            ImageButtonCheck_UtTipAll.ToolTip = WinIKSZ.Img_Select_chk_TEXT;
            ImageButtonCheck_UtTipNone.ImageUrl = WinIKSZ.Img_Select_none_chk;
            ImageButtonCheck_UtTipNone.ToolTip = WinIKSZ.Img_Select_none_chk_TEXT;

            ImageButton_TamAll.ImageUrl = WinIKSZ.Img_Select_28;
            ImageButton_TamAll.ToolTip = WinIKSZ.Img_Select_chk_TEXT;
            ImageButton_TamNone.ImageUrl = WinIKSZ.Img_Select_none_chk;
            ImageButton_TamNone.ToolTip = WinIKSZ.Img_Select_none_chk_TEXT;

            ImageButton_JogcimAll.ImageUrl = WinIKSZ.Img_Select_28;
            ImageButton_JogcimAll.ToolTip = WinIKSZ.Img_Select_chk_TEXT;
            ImageButton_JogcimNone.ImageUrl = WinIKSZ.Img_Select_none_chk;
            ImageButton_JogcimNone.ToolTip = WinIKSZ.Img_Select_none_chk_TEXT;

            ImageButton_BontasAll.ImageUrl = WinIKSZ.Img_Select_28;
            ImageButton_BontasAll.ToolTip = WinIKSZ.Img_Select_chk_TEXT;
            ImageButton_BontasNone.ImageUrl = WinIKSZ.Img_Select_none_chk;
            ImageButton_BontasNone.ToolTip = WinIKSZ.Img_Select_none_chk_TEXT;
        }


        /// <summary>
        /// Builds the item filter from the due-date range and the ticked payment types, titles and
        /// splits. Single quotes in the dates are doubled. Each list starts as "-1"; if it is still
        /// "-1" after the loop, nothing was ticked, a message shows and "1=0" is returned.
        /// Otherwise Substring(3) removes "-1,". For example, types 2 and 5 give "-1,2,5", then
        /// "2,5", then "B.UtalasTipusID in (2,5)".
        /// </summary>
        string plusWhere(bool kirendeltseg)
        {
            string Where = "B.Esedekesdatum between '" + (this.EsedekesDatumValaszto.getDatumFromValue() ?? "").Replace("'", "''") + "' and '" + (this.EsedekesDatumValaszto.getDatumToValue() ?? "").Replace("'", "''") + "'";

            string plusWhere = "-1";
            foreach (ListItem it in CheckBoxListUtTip.Items)
                if (it.Selected) plusWhere += "," + it.Value.ToString();

            if (plusWhere == "-1")
            {
                MessageControlUtTip.myInitPage(false, "Nem választott ki utalástipust! ", "200", null);
                return "1=0";
            }
            plusWhere = plusWhere.Substring(3);
            Where += " and B.UtalasTipusID in (" + plusWhere + ")";

            plusWhere = "-1";
            // An empty title list is loaded from the ticked supports without clearing. The loaded
            // titles all come in ticked, so the titles check can pass on first use.
            if (CheckBoxListJogcimek.Items.Count == 0)
            {
                jogcimfeltolt(false);
            }

            foreach (ListItem it in CheckBoxListJogcimek.Items)
                if (it.Selected) plusWhere += "," + it.Value.ToString();

            if (plusWhere == "-1")
            {
                MessageControlJogcimek.myInitPage(false, "Nem választott ki jogcímet! ", "200", null);
                return "1=0";
            }
            plusWhere = plusWhere.Substring(3);
            Where += " and B.JogcimID in (" + plusWhere + ")";

            plusWhere = "-1";
            foreach (ListItem it in CheckBoxListBontasok.Items)
                if (it.Selected) plusWhere += "," + it.Value.ToString();

            if (plusWhere == "-1")
            {
                MessageControlBontasok.myInitPage(false, "Nem választott Bontást! ", "200", null);
                return "1=0";
            }
            plusWhere = plusWhere.Substring(3);
            Where += " and B.BontasJogcimID in (" + plusWhere + ")";


            // Unless zero amounts are allowed, rows are kept only when the payable column picked
            // by the rounding box is positive.
            if (!GraphicalCheckBoxNullasOsszeg.Checked)
                Where += " and B." + Kif_mezo + ">0 ";

            // The branch condition is checked against SDSLEszarmazott, so it is added only when
            // that command already has the join.
            return Where + plusKirendeltsegWhere(SDSLEszarmazott, kirendeltseg);
        }
        /// <summary>
        /// Returns text only when three things hold: the flag is set, the given command contains
        /// the SzeUgyfelKirendelteg join, and a real branch (index above 0) is chosen. {1} is the
        /// branch value and {0} the doubled-quote start date. A row matches when its branch ID,
        /// with null taken as -9, equals the choice and the start date falls in Kezdete..vege. A
        /// missing vege counts as '2900.01.01'.
        /// </summary>
        string plusKirendeltsegWhere(SqlDataSource SDSLEszarmazott, bool kirendeltseg)
        {
            string Where = "";
            if (kirendeltseg && (SDSLEszarmazott.SelectCommand.IndexOf("SzeUgyfelKirendelteg") > -1) && (InputDropDownSzeKirendeltegID.Visible && InputDropDownSzeKirendeltegID.SelectedIndex > 0))
            {
                Where += string.Format(" AND ISNULL(SzeKirendeltegID,-9)={1} AND '{0}' BETWEEN Kezdete AND ISNULL(vege,'2900.01.01')", (EsedekesDatumValaszto.getDatumFromValue() ?? "").Replace("'", "''"), InputDropDownSzeKirendeltegID.Value);
            }
            return Where;
        }
        /// <summary>
        /// Only raises the refresh flag; nothing is reloaded here.
        /// </summary>
        protected void TextBoxEsedekes_TextChanged(object sender, EventArgs e)
        {
            this.Session[SESSION_KellFrissit] = true;
        }
        /// <summary>
        /// Tags the rows matched by Wsql with the current user and a process ID. It then opens the
        /// popup whose buttons finish or undo the step. The ID is the current time as ten digits
        /// (month, day, hour, minute, second) and goes into the SQL unquoted. It and the type code
        /// go into ViewState, so Yes or No must come from the same page.
        /// </summary>
        public  void CreateTranzakcio(string Wsql, int UtTip)
        {
            string PocessID = DateTime.Now.ToString("MMddHHmmss");

            this.ViewState[SESSION_ProcessID] = PocessID;
            this.ViewState[SESSION_UtTipKod] = UtTip;

            string SQL3 = "UPDATE PugyPenzugyBontas SET UserID=" + MyMasterPage.getUser() + ", ProcessID=" + PocessID + " WHERE PugyBontasID in (SELECT B.PugyBontasID FROM PugyTetelekWebViewFirst B WHERE " + Wsql + ")";
            // The branch join is added so that a Wsql holding branch conditions on g can resolve
            // inside the subquery.
            if (isKirendeltseg)
            {
                SqlDataSource dataSource = new SqlDataSource();
                dataSource.SelectCommand = SQL3;
                setKirendeltseg(dataSource);
                SQL3 = dataSource.SelectCommand;
            }
            DBFuncs.execSql(SQL3);
            popupkesz.Show();

        }

        /// <summary>
        /// Clears the user and process ID only on rows carrying this user and this page's process
        /// ID. It needs a prior CreateTranzakcio, because a missing ViewState entry makes ToString
        /// throw.
        /// </summary>
        protected void AdatkuldesMegse(object sender, EventArgs e)
        {
            string SQL3 = "UPDATE PugyPenzugyBontas SET UserID=null,ProcessID=null " +
                " WHERE UserID=" + MyMasterPage.getUser() + " AND ProcessID=" + this.ViewState[SESSION_ProcessID].ToString();
            DBFuncs.execSql(SQL3); 
            popupkesz.Hide();
            LabelUzenet.Text = "";
        }

        /// <summary>
        /// A missing or unparsable type code falls back to 0, the first name in UtTipNev. The
        /// procedure then gets the user, the type name, the process ID, today's date formatted
        /// yyyy.MM.dd, and 0.
        /// </summary>
        protected void AdatkuldesVeglegesit(object sender, EventArgs e)
        {
            int UtTipKod = 0;
            try
            {
                UtTipKod = int.Parse(this.ViewState[SESSION_UtTipKod].ToString());
            }
            catch (Exception)
            {

            }
            string SQLV = "";
            SQLV = "EXEC PugyInsertTranzakcio " + MyMasterPage.getUser() + ",'" + UtTipNev[UtTipKod] + "', " + this.ViewState[SESSION_ProcessID].ToString() + ",'" + DateTime.Now.ToString("yyyy.MM.dd") + "', 0";
            DBFuncs.execSql(SQLV); 
            LabelUzenet.Text = "Az utalás befejeződött";
            popupkesz.Hide();

        }

        /// <summary>
        /// Reads the path that setLinkUzenet put in Session; if that never ran, ToString on null
        /// throws. Sends the file as a text/plain attachment, and Response.End stops the request.
        /// </summary>
        protected void HPAllomanyButton_Click(object sender, EventArgs e)
        {
            HPAllomanyDir = this.Session["HPAllomanyDir"].ToString();
            HPAllomanyFile = this.Session["HPAllomanyFile"].ToString();

            Response.ContentType = "text/plain";
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + HPAllomanyFile);
            Response.TransmitFile(Server.MapPath(HPAllomanyDir + HPAllomanyFile));
            Response.End();
        }

        /// <summary>
        /// Same as the first download, using the entries setLink2Uzenet stores.
        /// </summary>
        protected void HPAllomany2Button_Click(object sender, EventArgs e)
        {
            HPAllomany2Dir = this.Session["HPAllomany2Dir"].ToString();
            HPAllomany2File = this.Session["HPAllomany2File"].ToString();

            Response.ContentType = "text/plain";
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + HPAllomany2File);
            Response.TransmitFile(Server.MapPath(HPAllomany2Dir + HPAllomany2File));
            Response.End();
        }

        /// <summary>
        /// Stores the path both in the fields and in Session, because the click that downloads it
        /// comes on a later request. Then shows the first download link.
        /// </summary>
        public void setLinkUzenet(string dir, string file)
        {
            HPAllomanyDir = dir;
            HPAllomanyFile = file;
            this.Session["HPAllomanyDir"] = dir;
            this.Session["HPAllomanyFile"] = file;
            HPAllomanyButton.Visible = true;
            HPAllomanyButtonLabel.Visible = true;
        }

        public void setLink2Uzenet(string dir, string file)
        {
            HPAllomany2Dir = dir;
            HPAllomany2File = file;
            this.Session["HPAllomany2Dir"] = dir;
            this.Session["HPAllomany2File"] = file;
            HPAllomany2Button.Visible = true;
            HPAllomany2ButtonLabel.Visible = true;
        }

        /// <summary>
        /// Hands the work to the outer master through this.Master, which must be a WinIKSZ.
        /// </summary>
        public void SetControlMax(Panel PanelMain, SzukitoControl SzukitoControlMaster, TabContainer TabContainerMaster)
        {
            ((WinIKSZ)this.Master).SetControlMax(PanelMain, SzukitoControlMaster, TabContainerMaster);
        }

        public void setLabelUzenet(string s)
        {
            LabelUzenet.Text = s;
        }

        public bool GetKellEllatasbanReszesulo()
        {
            return GraphicalCheckBoxEllatasbanReszesul.Checked;
        }

        public bool GetNullasOsszeg()
        {
            return GraphicalCheckBoxNullasOsszeg.Checked;
        }

        public bool GetJogcimenkent()
        {
            return GraphicalCheckBoxJogcimenkentBont.Checked;
        }

        /// <summary>
        /// Builds a block of 25 non-breaking spaces. The result starts with one block, and each
        /// ticked signature adds another block plus its text. For example, with 1 and 3 ticked:
        /// block, block, text 1, block, text 3.
        /// </summary>
        public string GetAlairasok()
        {
            string tabs = "";
            for (int i = 0; i < 25; i++) tabs += "&nbsp;";

            string retval = tabs;
            if (GraphicalCheckBoxAlairas1.Checked) retval += tabs + GraphicalCheckBoxAlairas1.Text;
            if (GraphicalCheckBoxAlairas2.Checked) retval += tabs + GraphicalCheckBoxAlairas2.Text;
            if (GraphicalCheckBoxAlairas3.Checked) retval += tabs + GraphicalCheckBoxAlairas3.Text;

            return retval;
        }

        public Panel GetJegyzekPanel()
        {
            return PanelJegyzekBeallit;
        }

        /// <summary>
        /// Same composition as SzukitClick, but the branch condition is off by default.
        /// MegjelenesitesEllenorzese passes true to match the text SzukitClick stores.
        /// </summary>
        public string GetWhereString(bool kirendeltseg = false)
        {
            string KivString = SzukitoControlMaster.Szukites_Where_Create2();
            string Where = plusWhere(kirendeltseg);
            if (KivString == "") KivString = "(B.UtalasDatum is null) and " + Where; else KivString = " (B.UtalasDatum is null) " + KivString + " and " + Where;
            return KivString;
        }

        /// <summary>
        /// Comma list of the ticked support values, with no "-1" and "" when nothing is ticked.
        /// This is the same form jogcimfeltolt stores, so the two compare directly.
        /// </summary>
        public string GetTamList()
        {
            string plusWhere = "";
            foreach (ListItem it in CheckBoxListTamogatasok.Items)
                if (it.Selected) plusWhere += "," + it.Value.ToString();

            if (plusWhere != "") plusWhere = plusWhere.Substring(1);
            return plusWhere;
        }


        /// <summary>
        /// Checks run in order, and the first failure sets its message and returns false. The order
        /// is: supports applied at all, supports unchanged, where text unchanged, then, if a grid
        /// is given, that it has rows. It relies on the Session entries seeded in Page_Load.
        /// GetWhereString can load titles and show list messages as a side effect.
        /// </summary>
        public bool MegjelenesitesEllenorzese(GridView GridViewData = null)
        {
            bool retval = true;

            string SessionTam = this.Session[SESSION_KTamogatasok].ToString();
            string WindowTam = GetTamList();

            // "-1" is Page_Load's seed, meaning jogcimfeltolt has not stored a support list yet.
            if (SessionTam == "-1" || SessionTam == "")
            {
                setLabelUzenet(FRISSSITESOTAVALTOZOTTNINCSBEALLTIVA);
                retval = false;
                return retval;
            }
            setLabelUzenet("");

            if (WindowTam != SessionTam)
            {
                setLabelUzenet(FRISSSITESOTAVALTOZOTTTAMOGATOSOK);
                retval = false;
                return retval;
            }
            setLabelUzenet("");

            SessionTam = this.Session[SESSION_wherestring].ToString();
            // Rebuilt with the branch flag on so it matches the form SzukitClick stored.
            WindowTam = GetWhereString(true);
            if (WindowTam != SessionTam)
            {
                setLabelUzenet(FRISSSITESOTAVALTOZOTT);
                retval = false;
                return retval;
            }
            setLabelUzenet("");
            // Without a grid argument the row check is skipped and only the filter checks count.
            if (GridViewData != null)
            {                
                if (GridViewData.Rows.Count == 0)
                {
                    setLabelUzenet(NINCSLEVALOGATOTTtetel);
                    retval = false;
                    return retval;
                }

                setLabelUzenet("");
            }
            
            return retval;
        }

        public ImageButton getAdatkuldesImageButton()
        {
            return Adatkuldes;
        }

        public ImageButton getkeszOKButtonImageButton()
        {
            return keszOKButton;
        }

        public ImageButton getkeszNOButtonImageButton()
        {
            return keszNOButton;
        }

        public ImageButton getNyomtatasKepImageButton()
        {
            return NyomtatasKep;
        }

        /// <summary>
        /// Returns the Session text stored under "USERRERRORSELECT_VALUE", or "" when that entry is
        /// absent.
        /// </summary>
        private string setsqlcommand()
        {
            object session_tmp = this.Session["USERRERRORSELECT_VALUE"];
            string SQLCommandText = "";
            if (session_tmp != null)
            {
                SQLCommandText = session_tmp.ToString();
            }
            return SQLCommandText;
        }


        /// <summary>
        /// A new export type hides the old download link and clears the outer master's message.
        /// </summary>
        private void DropDownListAllTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            hyl.Visible = false;
            MyMasterPage.setLBLMessage("", false);
        }

        /// <summary>
        /// Exits early with a message when the shown filter no longer matches the last refresh.
        /// Otherwise it selects a fixed set of columns from the filtered rows and writes them to a
        /// per-user file in the chosen format. An InvalidOperationException becomes a message.
        /// </summary>
        private void ExcelExport_Click(object sender, ImageClickEventArgs e)
        {
           
            string WindowTam;
            if (!MegjelenesitesEllenorzese()) return;

            string SessionTam = this.Session[SESSION_KTamogatasok].ToString();
            WindowTam = GetTamList();
            
            SessionTam = this.Session[SESSION_wherestring].ToString();
            WindowTam = GetWhereString();

            // Returns 23 columns, in the same order as oszlopnev below. Here the last two are
            // blank placeholders.
            string SQLCommand = "SELECT \r\n                        B.UgyfelNev as CimzettUgyfelNev, \r\n                        B.CimzettNev,\r\n                        B." + Kif_mezo + " as Kifizetendo,  B.SzulIdo,  (SELECT S.TelepulesNev FROM SzeUgyfel AS U \r\n                              LEFT OUTER JOIN CimTelepules AS S ON U.SzulHely=S.TelepulesID\r\n                              WHERE U.UgyfelID=b.UgyfelID) as SzulHely ,  B.CimzettHazszam,  B.CimzettSzamlaSzam,  B.EsedekesDatum as EsedekesNap,  B.Kozlemeny1,  B.Kozlemeny2,  B.Kozlemeny3,  B.IrSzam,  B.TelepulesNev,  B.UtcaNev,  B.UtalasCim,  B.EllFormaTeljesNev,  B.JogcimTeljesNev,  B.UtalasOsszeg, B.FelvUgyiratSzam,  B.Penznem,  B.adoszam,  ' ',  ' '  FROM PugyTetelekWebViewFirst B ";

            // The inFuture database reads another view and fills the last two columns, which get
            // captions further down.
            if (Adatbazis_tipusa == (int)KSZ_DB_Major.DB_type.inFuture) //InFuture
            {
                SQLCommand = "SELECT  B.UgyfelNev as CimzettUgyfelNev,  B.CimzettNev,  B." + Kif_mezo + " as Kifizetendo,  B.SzulIdo,  (SELECT S.TelepulesNev FROM SzeUgyfel AS U \r\n                                  LEFT OUTER JOIN CimTelepules AS S ON U.SzulHely=S.TelepulesID\r\n                                  WHERE U.UgyfelID=b.UgyfelID) as SzulHely,  B.CimzettHazszam,  B.CimzettSzamlaSzam,  B.EsedekesDatum as EsedekesNap,  B.Kozlemeny1,  B.Kozlemeny2,  B.Kozlemeny3,  B.IrSzam,  B.TelepulesNev,  B.UtcaNev,  B.UtalasCim,  B.EllForma AS EllFormaTeljesNev,  B.Jogcim AS JogcimTeljesNev,  B.UtalasOsszeg, B.FelvUgyiratSzam,  B.Penznem,  B.adoszam,  B.Levonas,  B.Kiegeszitesosszege  FROM PugyTetelekViewFirst B";
            }

            SqlCommand cmd = new SqlCommand();
            cmd.CommandText = SQLCommand;
            setKirendeltseg(cmd);
            SQLCommand = cmd.CommandText;

            string Tipus = "xls";
            // Value "1" means CSV, "3" means xlsx, and "0", "2" or anything else means xls.
            switch (DropDownListAllTip.SelectedValue)
            {
                case "0": Tipus = "xls"; break;
                case "1": Tipus = "Csv"; break;
                case "2": Tipus = "xls"; break;
                case "3": Tipus = "xlsx"; break;
            }
           
            if (SQLCommand != null)
            {
                // The branch condition is applied only when branch mode is on and the drop-down is
                // visible. Rows are ordered by support form, then client name.
                string Where = SQLCommand + " WHERE " + GetWhereString(isKirendeltseg && InputDropDownSzeKirendeltegID.Visible) + " ORDER BY EllFormaTeljesNev,UgyfelNev ";

                // Names are keyed by user ID, so each export by the same user overwrites that
                // user's previous file.
                string tablazatnev = string.Format("tablazat{0}", MyMasterPage.getUser());
                string filename = string.Format(@"tablazat{0}.{1}", MyMasterPage.getUser(), Tipus);
                // The physical path is where the file is saved, and linkfile is its app-relative
                // URL in the same temp directory.
                string allomany = string.Format(@"{0}{1}\{2}", Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, filename);

                string linkfile = string.Format(@"~/{0}/{1}", FileStoreTemp.DIR_TEMP, filename);

                DataTable xlsTable = DBFuncs.getValueFromSql<DataTable>(Where);

                try
                {
                    // With no rows, no file is written and no message is shown.
                    if ((xlsTable != null) && (xlsTable.Rows.Count > 0))
                    {
                        string[] oszlopnev = { "Összeg felvételére jogosult", "Cimzett Név", "Kifizetendő", "Születési idő", "Születési hely", "Cimzett Házszáma", "Címzett számlaszáma", "Esedékes", "Közlemény1", "Közlemény2",
                                               "Közlemény3", "Irányítószám",
                                               "Település", "Utca név", "Utalási cím" , "Ellátás", "Jogcím", "Haviösszeg", "Ügyiratszám", "Pénznem", "Adószám", "", ""};

                        if (Adatbazis_tipusa == (int)KSZ_DB_Major.DB_type.inFuture) //InFuture
                        {
                            oszlopnev[21] = "Levonás";
                            oszlopnev[22] = "Kiegészítés összege";
                        }

                        if ((DropDownListAllTip.Visible && DropDownListAllTip.SelectedValue.Equals("1")))
                        {
                            // 23 entries, one per exported column.
                            ExcelFunctions.CellType[] sst = new ExcelFunctions.CellType[23];
                            ExcelFunctions.exportAndSave( Page, filename, linkfile, allomany, new ExcelFunctions.ExcelInfo(oszlopnev, xlsTable, sst));
                        }
                        else if (DropDownListAllTip.SelectedValue.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(Page, filename, linkfile, allomany, new ExcelFunctions.ExcelInfo(oszlopnev, xlsTable));
                        }
                        else
                        {
                            // Other types go through Sql2Xls, which receives the hyl link control.
                            ExcelFunctions.Sql2Xls(Page, xlsTable, tablazatnev, "." + Tipus, oszlopnev, hyl, 2, "ures");
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    MyMasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }
            }
                
            return;
        }
    }
}
