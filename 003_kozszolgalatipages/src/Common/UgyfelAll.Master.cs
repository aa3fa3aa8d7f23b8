/*
 * Runs a client-record screen as a nested master page. It filters the client grid, loads the
 * selected record into data panels, checks and saves it, and opens printed reports. Page_Init
 * takes the outer WinIKSZ master and its MasterControl, which supplies the buttons and the generic
 * Post, Edit and SelectedIndex operations. init builds the list filter from the type flags,
 * attaches every handler and registers the address TempControl. Callers register panels through
 * setDataPanels, setExtendedPanels and TempInitTabPanelN, the last only after init has reset
 * LezarandoPanels. A save runs the BeforePost checks, then MasterControl, then the office,
 * SzeUgyfelPlus and spouse updates.
 */
using kozszolgalati.Classes;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using BelneDex;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

namespace kozszolgalati.pages.Common
{
    public partial class UgyfelAll : MasterPage
    {
        /// <summary>
        /// The outer master, cast in Page_Init. It is null before that event, yet Page_Load
        /// (through KepviseloKotelezo), Modul and GetRogzitoID all read it.
        /// </summary>
        private WinIKSZ MyMasterPage;
        /// <summary>
        /// Obtained from the outer master in Page_Init. It supplies the selected and newly posted
        /// IDs, the toolbar buttons, the modal state and the generic load and save calls that this
        /// class wraps.
        /// </summary>
        private MasterControl MyMasterControl;
        /// <summary>
        /// Set from outside. When true, edit() returns before saving, and the return, cancel and
        /// edit handlers leave LBLMessage unchanged instead of clearing it.
        /// </summary>
        public bool IsMasterError { get; set; }
        /// <summary>
        /// Panels that DisablePanels makes read-only and EnablePanels restores. setDataPanels and
        /// setExtendedPanels grow it, init replaces it with the address panel, and TempInit appends
        /// each tab panel, so it must not be null when TempInit runs.
        /// </summary>
        private Panel[] LezarandoPanels = null;
        /// <summary>
        /// Holds only the second argument of the most recent setDataPanels or setExtendedPanels
        /// call, because each call overwrites it. onNew resets these controls to their defaults
        /// together with the basic panels.
        /// </summary>
        private Panel[] OtherPanels = null;
        /// <summary>
        /// Grows with each setDataPanels call. getPanels adds the fixed panel set to it, and the
        /// result is what MasterControl posts, edits, loads and resets.
        /// </summary>
        private Panel[] BasicPanels = null;
        /// <summary>
        /// Grows with each setExtendedPanels call. These panels are saved separately into
        /// SzeUgyfelPlus by InsertSzeUgyfelPlus and loaded by loadExtendedUgyfel. While it is null,
        /// both steps are skipped.
        /// </summary>
        private Panel[] ExtendedPanels = null;
        /// <summary>
        /// Base list condition read by init. It must be set through PlusWhere before init runs, and
        /// null is treated as "1=1".
        /// </summary>
        private string plusWhere;

        /// <summary>
        /// While true, every save first runs the duplicate-client check in UgyfelEllenOrzes. The
        /// confirm button sets it false and copies that into ViewState so the next postback skips
        /// the check. onPost and onEdit drop the ViewState key, so later requests start again from
        /// true.
        /// </summary>
        private bool ugyfelConfirmByUser = true;

        /// <summary>
        /// Caches the module ID as a string for the lifetime of this request's instance.
        /// </summary>
        private string Modul_ = null;

        #region static ids
        // Use this PARS for change view
        public static readonly string PARS_TIPUSID = "PARS_TIPUSID";
        #endregion

        #region static texts
        /// <summary>
        /// Lists active JogiSzemely rows whose name contains any of the listed fragments. It fills
        /// DropDownListDBIskola in Page_Load and feeds the institution lookup popup in init.
        /// </summary>
        private static readonly string IntezmenySQL = "SELECT  JogiSzemelyID, Nev FROM JogiSzemely WHERE Aktiv = 1 AND  (Nev LIKE '%gim%' OR Nev LIKE '%ölcs%' OR Nev LIKE '%isk%' OR Nev LIKE '%vod%' OR Nev LIKE '%alapít%' OR Nev LIKE '%gond%'OR Nev LIKE '%gyer%' OR Nev LIKE '%csal%' OR Nev LIKE '%házi%' OR Nev LIKE '%okta%' OR Nev LIKE '%egyet%' OR Nev LIKE '%egyet%' OR Nev LIKE '%főisk%' OR Nev LIKE '%szakköz%' OR Nev LIKE '%szakmun%' OR Nev LIKE '%szak%'  OR Nev LIKE '%tech%' OR Nev LIKE '%tek%' OR Nev LIKE '%tagint%')";
        /// <summary>
        /// Key column returned by IntezmenySQL, used as the value field of the institution list.
        /// </summary>
        private static readonly string IntezmenyPK = "JogiSzemelyID";

        /// <summary>
        /// The placeholder receives the module bit, and the bitwise AND keeps address types whose
        /// Modul mask shares that bit. For example, with bit 4, a Modul of 6 gives 6 &amp; 4 = 4
        /// and is kept, while a Modul of 3 gives 0 and is dropped. dataSourceCharge(con) loads the
        /// result into both address-type dropdowns.
        /// </summary>
        private static readonly string SQL_CIMTIPUS_ALL2 = @"
                SELECT T.ID, T.Megnevezes
                FROM CimTipus T
                WHERE
                    (Modul & {0}) != 0
                ORDER BY ID
            ";
        #endregion

        #region static variables
        /// <summary>
        /// Holds the new ID after onPost, or the edited record's ID taken before saving in onEdit,
        /// so code running later in the request can tell which client was written.
        /// </summary>
        public string UgyfelIDAfterEditPost = "";
        /// <summary>
        /// Key under which the default citizenship is kept in the server-side store. It is scoped
        /// by module ID so each module keeps its own value.
        /// </summary>
        private string S_DEFAULTALLAMOLGARSAG = "DefaultAllamolgarsag";
        /// <summary>
        /// Filled only on the first request by dataSourceCharge(con) and then stored by init. The
        /// master instance is rebuilt on every request, so onNew reads it back from the store
        /// instead of relying on this field.
        /// </summary>
        private Allampolgarsag default_allamolgarsag = null;
        #endregion

        /// <summary>
        /// An ID and display-name pair for a citizenship. It is stored whole in the server store so
        /// onNew can prefill both parts of the citizenship selector.
        /// </summary>
        class Allampolgarsag
        {
            private string id;
            private string megnevezes;

            public string ID { get => id; set => id = value; }
            public string Megnevezes { get => megnevezes; set => megnevezes = value; }
        };

        /// <summary>
        /// Builds the panel set used by the generic load, save and reset calls. It starts from
        /// thirteen fixed panels, appends panelchild when one is given, and drops null entries.
        /// When visible is true, hidden panels are dropped too, except PanelkepviseloA, which is
        /// kept whatever its visibility. An empty result becomes null rather than an empty array.
        /// </summary>
        private Panel[] getPanels(Panel[] panelchild, bool visible = true)
        {
            Panel[] _return = null;
            _return =
                        new Panel[]{
                                               this.PanelAdatok
                                               ,this.PanelTAJSzam
                                               ,this.PanelAllampolgarsag
                                               ,this.Penzugyi_Adatok
                                               ,this.PanelkepviseloA
                                               ,this.PanelCsaladiAllapot
                                               ,this.PanelCsaladiAdatok
                                               ,this.PanelAktiv
                                               ,this.PanelGazdAktiv
                                               ,this.PanelVegzettseg
                                               ,this.PanelGazdAktivM
                                               ,this.PanelExtraNev
                                               ,this.PanelGondnokStat
                                           };
            // Appending here lets extra panels registered by callers take part in the same
            // operations as the fixed set.
            if (panelchild != null)
            {
                _return = _return.Concat(panelchild).ToArray();
            }
            // PanelkepviseloA is matched by ID so that its fields are still posted and loaded
            // while it is hidden. For example, with visible true and only PanelAdatok and a hidden
            // PanelkepviseloA present, both are returned. Because every other panel is
            // dereferenced here, a null this.PanelkepviseloA would throw as soon as any other
            // panel is present.
            var p = _return.Where(pan => pan != null && (((visible ? pan.Visible : true) || pan.ID.Equals(this.PanelkepviseloA.ID))));
            // Checking Count tells the caller "nothing applies" through null rather than an empty
            // array.
            if (p != null && p.Count() > 0)
            {
                return p.ToArray();
            }
            else
            {
                return null;
            }
        }

        public InputTextSimple GetElozoVezNev
        {
            get { return this.InputTextSimpleElozoVezNev; }
        }

        public InputTextSimple GetElozoUtoNev
        {
            get { return this.InputTextSimpleElozoUtoNev; }
        }

        public InputDropDown GetCsaladiAllapot
        {
            get { return this.InputDropDownCsalAllapot; }
        }

        public string TabPanel2ID
        {
            get { return TabPanel2.ID; }
        }

        public InputDropDown GetInputDropDownTipusID { get { return this.InputDropDownTipusID; } }

        public InputDropDown GetKozepfokuOktInputDropDown
        {
            get { return KozepfokuOktInputDropDown; }
        }

        public InputDropDown GetFelsofokuOktInputDropDown
        {
            get { return FelsofokuOktInputDropDown; }
        }

        public DropDownListDB GetDropDownListDBIskola
        {
            get { return DropDownListDBIskola; }
        }

        public Label GetLabelIskola
        {
            get { return LabelIskola; }
        }

        public BrowseButton GetBrowseButtonIntezmeny
        {
            get { return BrowseButtonIntezmeny; }
        }

        public MasterControl MasterControl { get { return MyMasterControl; } }

        public WinIKSZ MasterPage { get { return MyMasterPage; } }

        /// <summary>
        /// Administrators may enter the recording user in TextBoxDBRogzitoIDA. For everyone else
        /// the logged-in user from the outer master is returned.
        /// </summary>
        public string GetRogzitoID
        {
            get
            {
                return WinIKSZ.IsAdminStatic(this.Page) ? this.TextBoxDBRogzitoIDA.Text : MyMasterPage.getUser();
            }
        }
        /// <summary>
        /// Lazy, because MyMasterPage exists only after Page_Init. post compares this value with
        /// "4" and PrintRegistrationPage compares it with "17".
        /// </summary>
        public string Modul
        {
            get
            {
                return Modul_ ?? (Modul_ = MyMasterPage.getModulID().ToString());
            }
        }
        /// <summary>
        /// The type flags steer which list filters, hidden grid columns and hidden panels init
        /// applies. Pages may preset them through the public properties, but init recomputes most
        /// of them from PARS_TIPUSID unless the tenant flag is set or the type is "J".
        /// </summary>
        private bool boolmindenszemely = false;
        private bool boolIntezmenyDolgozo = false;
        private bool boolkepviselo = false;
        private bool boolcsalados = false;
        private bool boolkepzeltszemely = false;
        private bool boolgyermek = false;
        private bool boolfelnott = false;
        private bool boolgyamsag = false;
        private bool boolapolt = false;
        private bool boolgondnok = false;
        private bool boolanyakonyvv = false;
        private bool boolOrvos_ = false;
        private bool boolVedono_ = false;
        private bool boolBerlo_ = false;
        /// <summary>
        /// Only read by init. Together with the tenant flag it hides the economic-activity and
        /// financial panels on the first request.
        /// </summary>
        private bool CSGYJ_ = false;

        /// <summary>
        /// Must be set before init. init uses it as the start of the list condition, which also
        /// ends up in the PlusszFelt select parameter.
        /// </summary>
        public string PlusWhere { get { return this.plusWhere; } set { this.plusWhere = value; } }

        public Panel GetPanelGazdAktivM { get { return this.PanelGazdAktivM; } }
        /// <summary>
        /// The setter lets a page swap the data source before init edits its SelectCommand and
        /// PlusszFelt parameter.
        /// </summary>
        public SqlDataSource GetdsMaster { get { return this.dsMaster; } set { this.dsMaster = value; } }

        public Panel GetPenzugyiAdatokPanel { get { return this.Penzugyi_Adatok; } }

        public GraphicalCheckBox GetGraphicalCheckBoxSzlaCheck { get { return this.GraphicalCheckBoxSzlaCheck; } }

        /// <summary>
        /// Kept in ViewState so it survives postbacks, and a missing key reads as false.
        /// csaladiAllapotBeallit uses it to choose between linking spouses and unlinking them.
        /// </summary>
        public bool Rontott
        {
            get { return ViewState["Rontott"] != null && (bool)ViewState["Rontott"]; }
            set { ViewState["Rontott"] = value; }
        }

        public GraphicalCheckBox GetGraphicalCheckBoxRontott { get { return this.GraphicalCheckBoxRontott; } }

        public InputText GetInputTextTAJSzam { get { return InputTextTAJSzam; } }

        /// <summary>
        /// The bool properties below expose the type flags. Values set before init survive only
        /// where init's type logic leaves that flag alone; for example, BoolMindenSzemely is set to
        /// true only when no type is given, and it is never cleared.
        /// </summary>
        public bool BoolMindenSzemely
        {
            get { return this.boolmindenszemely; }
            set { this.boolmindenszemely = value; }
        }
        public bool BoolIntezmenyDolgozo
        {
            get { return this.boolIntezmenyDolgozo; }
            set { this.boolIntezmenyDolgozo = value; }
        }
        public bool BoolKepviselo
        {
            get { return this.boolkepviselo; }
            set { this.boolkepviselo = value; }
        }
        public bool boolCsalados
        {
            get { return this.boolcsalados; }
            set { this.boolcsalados = value; }
        }
        public bool BoolKepzeltSzemely
        {
            get { return this.boolkepzeltszemely; }
            set { this.boolkepzeltszemely = value; }
        }
        public bool BoolGyermek
        {
            get { return this.boolgyermek; }
            set { this.boolgyermek = value; }
        }
        public bool BoolFelnott
        {
            get { return this.boolfelnott; }
            set { this.boolfelnott = value; }
        }
        public bool BoolGyamsag
        {
            get { return this.boolgyamsag; }
            set { this.boolgyamsag = value; }
        }
        public bool BoolApolt
        {
            get { return this.boolapolt; }
            set { this.boolapolt = value; }
        }
        public bool BoolGondnok
        {
            get { return this.boolgondnok; }
            set { this.boolgondnok = value; }
        }
        public bool BoolAnyakonyvV
        {
            get { return this.boolanyakonyvv; }
            set { this.boolanyakonyvv = value; }
        }
        public bool boolOrvos
        {
            get { return this.boolOrvos_; }
            set { this.boolOrvos_ = value; }
        }
        public bool boolVedono
        {
            get { return this.boolVedono_; }
            set { this.boolVedono_ = value; }
        }
        public bool boolBerlo
        {
            get { return this.boolBerlo_; }
            set { this.boolBerlo_ = value; }
        }
        public bool CSGYJ
        {
            get { return this.CSGYJ_; }
            set { this.CSGYJ_ = value; }
        }

        public GridView GridViewDatas { get { return this.GridViewData; } }

        public TabContainer TabContainerMain { get { return this.TabContainer2; } }

        public Panel PanelCsaladiAdat { get { return this.PanelCsaladiAdatok; } }

        public Panel PanelTAJ { get { return this.PanelTAJSzam; } }

        public Panel PanelKodtar { get { return this.PanelKodtarak; } }

        /// <summary>
        /// TextId of the first representative selector, which is the client ID chosen in the lookup
        /// popup rather than the displayed name.
        /// </summary>
        public string KepviseloID { get { return this.TextBoxInPairsKepviseloID1.TextId; } }

        public Panel PanelCsaladiAll { get { return this.PanelCsaladiAllapot; } }

        public string GraphicalCheckBoxElsodlegesText { get { return this.GraphicalCheckBoxElsodleges.Text; } set { this.GraphicalCheckBoxElsodleges.Text = value; } }

        public Panel Paneladatok { get { return this.PanelAdatok; } }

        public Panel PanelPenzugyiAdatok { get { return this.Penzugyi_Adatok; } }

        public Panel PanelExtraNevek { get { return this.PanelExtraNev; } }

        public Panel PanelGazdasAktiv { get { return this.PanelGazdAktivM; } }

        public Panel PanelGondnokStati { get { return this.PanelGondnokStat; } }

        public Panel PanelAktivitas { get { return this.PanelAktiv; } }

        public GraphicalCheckBox CheckBoxHajlektalan { get { return this.GraphicalCheckBoxHajlektalan; } }


        /// <summary>
        /// TempInit enables a tab on the first request. These properties let a page change that
        /// afterwards, for example after checking rights.
        /// </summary>
        public bool TabPanel2Enabled
        {
            get { return this.TabPanel2.Enabled; }
            set { this.TabPanel2.Enabled = value; }
        }
        public bool TabPanel3Enabled
        {
            get { return this.TabPanel3.Enabled; }
            set { this.TabPanel3.Enabled = value; }
        }
        public bool TabPanel4Enabled
        {
            get { return this.TabPanel4.Enabled; }
            set { this.TabPanel4.Enabled = value; }
        }

        public TabPanel GetTab2H3H { get { return this.TabPanel4; } }
        public TabPanel GetTabKartya { get { return this.TabPanel5; } }

        public Panel GetPanelkepviseloA { get { return this.PanelkepviseloA; } }
        public Panel GetPanelkepviseloB { get { return this.PanelkepviseloB; } }
        public Panel GetPanelCsaladiAdatok { get { return this.PanelCsaladiAdatok; } }

        public bool TabPanel5Enabled
        {
            get { return this.TabPanel5.Enabled; }
            set { this.TabPanel5.Enabled = value; }
        }

        public bool TabPanel6Enabled
        {
            get { return this.TabPanel6.Enabled; }
            set { this.TabPanel6.Enabled = value; }
        }
        public bool TabPanel7Enabled
        {
            get { return this.TabPanel7.Enabled; }
            set { this.TabPanel7.Enabled = value; }
        }


        public InputDate SzulIdoInputDate
        {
            get { return this.InputDateSzulIdo; }
        }

        public bool TabPanel8Enabled
        {
            get { return this.TabPanel8.Enabled; }
            set { this.TabPanel8.Enabled = value; }
        }

        public bool TabPanel9Enabled
        {
            get { return this.TabPanel9.Enabled; }
            set { this.TabPanel9.Enabled = value; }
        }

        public string TabPanel5HeaderText { get { return this.LabelTabPanel5Head.Text; } set { this.LabelTabPanel5Head.Text = value; } }
        /// <summary>
        /// Must be called before init. init checks this flag when it decides whether to attach
        /// onEdit to MasterControl's edit button, and MasterControl's own edit handler is disabled
        /// in either case.
        /// </summary>
        public void disableEditHandler()
        {
            this.disableedithandler = true;
        }

        /// <summary>
        /// Must be called before init. It keeps onPost off the post button, so the page has to
        /// attach its own save logic.
        /// </summary>
        public void disablePostHandler()
        {
            this.disableposthandler = true;
        }
        public void disablePanelKepviseloAHandler()
        {
            Fuggvenyek.Control_Functions.setControlsVisible(false, new Control[] { this.PanelkepviseloA });
        }
        public void disablePanelKepviseloBHandler()
        {
            Fuggvenyek.Control_Functions.setControlsVisible(false, new Control[] { this.PanelkepviseloB });
        }
        public void enablePanelKepviseloBHandler()
        {
            Fuggvenyek.Control_Functions.setControlsVisible(true, new Control[] { this.PanelkepviseloB });
        }
        public void disablePanelCsaladiAdatokHandler()
        {
            Fuggvenyek.Control_Functions.setControlsVisible(false, new Control[] { this.PanelCsaladiAdatok });
        }

        /// <summary>
        /// With the default true it hides the mother's-name fields, the birth place and its lookup
        /// button, the birth date and PanelExtraNev; false shows them again.
        /// </summary>
        public void disableAnyjaNeveSzulIdoHely(bool b = true)
        {
            Fuggvenyek.Control_Functions.setControlsVisible(!b, this.PanelExtraNev, this.LabelAnyjaVezNev, this.TextBoxAnyjaVezNev, this.LabelAnyjaUtoNev, this.TextBoxAnyjaUtoNev, this.Label_SzulHely, this.TextBoxInPairsSzulHely, this.InputDateSzulIdo, this.BrowseButtonSzulHelyBrowse);
        }

        /// <summary>
        /// Raw text of the birth-date box, unparsed, so an empty string means no date was entered.
        /// </summary>
        public string TextSzulIdo { get { return this.InputDateSzulIdo.GetTextBoxDB.Text; } }

        private bool disableedithandler = false;
        private bool disableposthandler = false;

        /// <summary>
        /// Accumulates panels across calls. DataPanels are appended to BasicPanels; both arguments,
        /// DataPanels first, are appended to LezarandoPanels; OtherPanels is replaced. Example: (A,
        /// B) on empty state gives Basic [A], Lezarando [A, B], Other [B]; then (C, null) gives
        /// Basic [A, C], Lezarando [A, B, C], Other null. init later resets LezarandoPanels, so
        /// calls made before init only keep their effect on BasicPanels and OtherPanels.
        /// </summary>
        public void setDataPanels(Panel[] DataPanels, Panel[] LezarandoPanels)
        {
            // The parameter LezarandoPanels shadows the field, so "this." marks the field
            // throughout. A null DataPanels leaves BasicPanels unchanged.
            if (this.BasicPanels == null)
            {
                this.BasicPanels = DataPanels;
            }
            else
            {
                if (DataPanels != null)
                {
                    this.BasicPanels = BasicPanels.Concat(DataPanels).ToArray();
                }
            }

            // Overwritten on every call, so onNew only resets the second argument of the last
            // call.
            this.OtherPanels = LezarandoPanels;
            // The first contribution becomes the array itself; later contributions are
            // concatenated. Concat needs non-null operands, which is why every branch tests for
            // null first.
            if (this.LezarandoPanels == null)
            {
                if (DataPanels == null)
                {
                    this.LezarandoPanels = LezarandoPanels;
                }
                else
                {
                    this.LezarandoPanels = DataPanels;
                    if (LezarandoPanels != null)
                    {
                        this.LezarandoPanels = this.LezarandoPanels.Concat(LezarandoPanels).ToArray();
                    }
                }
            }
            else
            {
                if (DataPanels != null)
                {
                    this.LezarandoPanels = this.LezarandoPanels.Concat(DataPanels).ToArray();
                }
                if (LezarandoPanels != null)
                {
                    this.LezarandoPanels = this.LezarandoPanels.Concat(LezarandoPanels).ToArray();
                }
            }
        }

        /// <summary>
        /// Works the same way as setDataPanels, but grows ExtendedPanels. These panels also go into
        /// LezarandoPanels, so they are locked with the record. They are kept out of
        /// MasterControl's Post and Edit; InsertSzeUgyfelPlus saves them instead.
        /// </summary>
        public void setExtendedPanels(Panel[] DataPanels, Panel[] LezarandoPanels)
        {
            if (this.ExtendedPanels == null)
            {
                this.ExtendedPanels = DataPanels;
            }
            else
            {
                if (DataPanels != null)
                {
                    this.ExtendedPanels = ExtendedPanels.Concat(DataPanels).ToArray();
                }
            }

            this.OtherPanels = LezarandoPanels;
            if (this.LezarandoPanels == null)
            {
                if (DataPanels == null)
                {
                    this.LezarandoPanels = LezarandoPanels;
                }
                else
                {
                    this.LezarandoPanels = DataPanels;
                    if (LezarandoPanels != null)
                    {
                        this.LezarandoPanels = this.LezarandoPanels.Concat(LezarandoPanels).ToArray();
                    }
                }
            }
            else
            {
                if (DataPanels != null)
                {
                    this.LezarandoPanels = this.LezarandoPanels.Concat(DataPanels).ToArray();
                }
                if (LezarandoPanels != null)
                {
                    this.LezarandoPanels = this.LezarandoPanels.Concat(LezarandoPanels).ToArray();
                }
            }
        }

        /// <summary>
        /// Runs before Page_Load, so both fields are ready for KepviseloKotelezo and Modul. The
        /// cast throws InvalidCastException if the outer master is not a WinIKSZ.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)(this.Master);
            MyMasterControl = MyMasterPage.getMasterControl();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The log link is shown only to users in the Admin role. PreRender fills its URL once
            // a record is selected.
            this.hLogView.Visible = HttpContext.Current.User.IsInRole("Admin");

            // The chained assignment sets Required and then Visible to true on every load.
            // PreRender enforces the same again after the event handlers have run.
            this.InputDropDownCsalAllapot.Visible = this.InputDropDownCsalAllapot.Required = true;

            // The full list of six activity categories shown before the active or inactive
            // checkbox narrows it in GraphicalCheckBoxGazdAktiv_CheckedChanged.
            string sql = @"SELECT id,nev FROM SzeGazdAktBesorolas WHERE nev in ('foglalkoztatott', 'munkanélküli','inaktív (nyugdíjas)', 'inaktív', 'eltartott 0-14 éves korú gyermek', 'inaktív 15 éves vagy idősebb tanuló') ORDER BY nev";
            string szoveg = "GazdAktBesorolas";

            // Both lists are filled only on the first request; their items come back from view
            // state on postbacks.
            if (!IsPostBack)
            {
                Fuggvenyek.Control_Functions.fillControl(DropDownListGazdAktBesorolas, sql, szoveg, string.Empty, true);
                Fuggvenyek.Control_Functions.fillControl(DropDownListDBIskola, IntezmenySQL, IntezmenyPK, string.Empty, true);
            }
            // Re-evaluated on every load so the validators follow the database type before
            // postback validation happens.
            this.KepviseloKotelezo();
            // A missing key leaves the field at its default of true, so the duplicate check runs.
            if (ViewState["UgyfelConfirmByUser"] != null) this.ugyfelConfirmByUser = (bool)ViewState["UgyfelConfirmByUser"];
        }

        /// <summary>
        /// Makes the parcel number and the detailed house-number parts exclude each other. Any
        /// filled part disables the parcel box, and a filled parcel number disables all five parts.
        /// For example, HazSz "12" with an empty parcel number disables only the parcel box; if
        /// both are filled, every box is disabled.
        /// </summary>
        public void SetEnabledCimBoxok()
        {
            if (TextBoxDBHazSz.Text != "" || TextBoxDBEpulet.Text != "" || TextBoxDBEmelet.Text != "" || TextBoxDBLepcsoHaz.Text != "" || TextBoxDBAjto.Text != "")
            {
                this.TextBoxDBHelyrajziszam.Enabled = false;
            }
            else
            {
                this.TextBoxDBHelyrajziszam.Enabled = true;
            }
            if (this.TextBoxDBHelyrajziszam.Text != "")
            {
                this.TextBoxDBHazSz.Enabled = false;
                this.TextBoxDBEpulet.Enabled = false;
                this.TextBoxDBLepcsoHaz.Enabled = false;
                this.TextBoxDBEmelet.Enabled = false;
                this.TextBoxDBAjto.Enabled = false;
            }
            else
            {
                this.TextBoxDBHazSz.Enabled = true;
                this.TextBoxDBEpulet.Enabled = true;
                this.TextBoxDBLepcsoHaz.Enabled = true;
                this.TextBoxDBEmelet.Enabled = true;
                this.TextBoxDBAjto.Enabled = true;
            }

        }

        private void CimTextChange(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any citizenship text other than exactly "magyar" (a case-sensitive comparison) shows the
        /// residence-title list and makes it required. Otherwise the list is hidden, no longer
        /// required and reset to its first item, so no stale value is saved.
        /// </summary>
        public void MoTartozkodasJogcimVis()
        {
            if (this.TextBoxInPairsAllampolgarsagID.Text != "magyar")
            {
                this.InputDropDownMoTartozkodasJogcimID.Visible = true;
                this.InputDropDownMoTartozkodasJogcimID.Required = true;
            }
            else
            {
                this.InputDropDownMoTartozkodasJogcimID.Visible = false;
                this.InputDropDownMoTartozkodasJogcimID.Required = false;
                this.InputDropDownMoTartozkodasJogcimID.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// For database type 1 the representative is optional: both validators are off and the
        /// label is black. For every other type both validators are on and the label is red to mark
        /// the field as required.
        /// </summary>
        public void KepviseloKotelezo()
        {
            if (MyMasterPage.getDBTipus() == 1)
            {
                this.RequiredFieldValidatorKepviseloID.Enabled = false;
                this.RequiredFieldValidatorPopupKepviseloID.Enabled = false;
                this.LabelKepviseloID.ForeColor = Color.Black;
            }
            else
            {
                this.RequiredFieldValidatorKepviseloID.Enabled = true;
                this.RequiredFieldValidatorPopupKepviseloID.Enabled = true;
                this.LabelKepviseloID.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Only module 13 shows the institution list and its lookup button; every other module
        /// hides both.
        /// </summary>
        public void IntezmenyVis()
        {
            if (MyMasterPage.getModulID() == 13)
            {
                this.DropDownListDBIskola.Visible = true;
                this.BrowseButtonIntezmeny.Visible = true;
            }
            else
            {
                this.DropDownListDBIskola.Visible = false;
                this.BrowseButtonIntezmeny.Visible = false;
            }
        }

        public void AdoazonVisibility()
        {
        }
       
        /// <summary>
        /// Runs after all event handlers, so what it sets wins for rendering. It fills the log
        /// link, repeats the modal representative handling, and forces the family-status panel and
        /// its list to be visible and required whatever the handlers did.
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            List<Log.LogFieldModel> log = Log.GetPageLogFieldModel();
            if (log != null && log.Count > 0)
            {
                // The log URL is built only when log field models exist and a record is selected.
                // It joins the first model's prefix with the selected ID into the MultiForignKey
                // parameter.
                if (MyMasterControl.getSelectedID() != null && MyMasterControl.getSelectedID() != "")
                {
                    hLogView.NavigateUrl = @"~/pages/LogData/LogView.aspx?MultiForignKey=" + log[0].MultiElotag + MyMasterControl.getSelectedID();
                }
            }
            // Repeats init's modal representative branch at render time, so the "Gyermek" option
            // stays removed and the stored UgyfelWhere parameter stays cleared after postback
            // handlers.
            if (MyMasterControl.isModal())
            {
                Fuggvenyek.Control_Functions.setControlsVisible(true, PanelCsaladiAdatok);
                if (boolkepviselo && !boolgyermek)
                {
                    this.InputDropDownTipusID.Remove("Gyermek");
                    Classes.ServerVariables.Store.clearLocalParams(Page, "UgyfelWhere", WebIKSZ.getModulIDStat().ToString());
                }
            }
            this.PanelCsaladiAllapot.Visible = this.InputDropDownCsalAllapot.Visible = this.InputDropDownCsalAllapot.Required = true;
            this.imgLogView.Visible = false;
        }


        /// <summary>
        /// Configures the list and edit screen on every request. On the first request it also
        /// creates the office tables when missing, fills lookup lists and stores the type
        /// parameter. On every request it rebuilds the filter SQL, registers the address
        /// TempControl, attaches all handlers and adds filter and report controls. It relies on the
        /// fields set in Page_Init, and it reads PlusWhere, the disable flags and the tenant flag,
        /// so those must be set first.
        /// </summary>
        public void init()
        {
            if (!IsPostBack)
            {
                // Runs once, before any list is filled: the outer master sizes the lookup panel,
                // the filter control and the tab container together.
                MyMasterPage.SetControlMax(this.PanelKodtarak, this.SzukitoControlMaster, this.TabContainer2);
                dataSourceCharge();

                // A single connection serves both table creations and the list loading that
                // follows.
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                        con.Open();

                    // Creates the office table only when dbo.tableExists reports it missing. The
                    // statement runs on the first request of every page that uses this master.
                    Fuggvenyek.DBFuncs.execSqlcon(con,@"IF (dbo.tableExists('SzeKirendelteg') = 0) 
                            CREATE TABLE [dbo].[SzeKirendelteg] (
                                [ID] int IDENTITY(1, 1) NOT NULL,
                                [Name] varchar(150) COLLATE Hungarian_CI_AS NOT NULL,
                                PRIMARY KEY CLUSTERED ([ID])
                            )
                            ON [PRIMARY];", null, CommandType.Text, WinIKSZ.TextAdminStatic(this.Page));

                    // Must run after the office table exists, because its foreign key references
                    // it. ON DELETE CASCADE on UgyfelID removes a client's office links when the
                    // client row is deleted; NO ACTION on the office key means an office that
                    // still has links cannot be deleted.
                    Fuggvenyek.DBFuncs.execSqlcon(con, @"IF (dbo.tableExists('SzeUgyfelKirendelteg') = 0) 
                            CREATE TABLE [dbo].[SzeUgyfelKirendelteg] (
                              [ID] int IDENTITY(1, 1) NOT NULL ,
                              [UgyfelID] int NOT NULL,
                              [SzeKirendeltegID] int NOT NULL,
                              [Kezdete] datetime NOT NULL,
                              [Vege] datetime NULL,
                              PRIMARY KEY CLUSTERED ([ID]),
                              CONSTRAINT [FK_SzeUgyfelKirendelteg_SzeKirendeltsegID] FOREIGN KEY ([SzeKirendeltegID]) 
                              REFERENCES [dbo].[SzeKirendelteg] ([ID]) 
                              ON UPDATE NO ACTION
                              ON DELETE NO ACTION,
                              CONSTRAINT [FK_SzeUgyfelKirendelteg_UgyfelID] FOREIGN KEY ([UgyfelID]) 
                              REFERENCES [dbo].[SzeUgyfel] ([UgyfelID]) 
                              ON UPDATE NO ACTION
                              ON DELETE CASCADE
                            )
                            ON [PRIMARY];", null, CommandType.Text, WinIKSZ.TextAdminStatic(this.Page));
                    // Loads the lookup lists on the same connection. It runs after the table
                    // creations because it selects from szeKirendelteg.
                    this.dataSourceCharge(con);
                }
            }

            // The phone and fax filters allow digits plus "/", "(", ")" and space; the e-mail box
            // gets its own character filter.
            Constans.NUMBER_PARTS(this.TextBoxTelefon_FilteredTextBoxExtender, @"/() ");
            Constans.NUMBER_PARTS(this.TextBoxMobil_FilteredTextBoxExtender, @"/() ");
            Constans.NUMBER_PARTS(this.TextBoxFax_FilteredTextBoxExtender, @"/() ");
            Constans.EMAIL(this.TextBoxEMail_FilteredTextBoxExtender);

            // Also refills when the title list comes back empty on a postback, so the
            // representative selectors never render without items.
            if (!IsPostBack || this.DropDownListKepviselo1Titulus.Items.Count == 0)
            {
                Fuggvenyek.Control_Functions.fillControlWithArray2(this.DropDownListKepviselo1Titulus, kozszolgalati.pages.GyamHivatal.Common.ListaData.Common.Kepviselo.KepviseloTitulusok, false, false, "");
                Fuggvenyek.Control_Functions.fillControlWithArray2(this.DropDownListKepviselo2Titulus, kozszolgalati.pages.GyamHivatal.Common.ListaData.Common.Kepviselo.KepviseloTitulusok, false, false, "");
                Fuggvenyek.Control_Functions.fillControlWithArray2(this.DropDownListStatGondnokTipusa, kozszolgalati.pages.GyamHivatal.Common.ListaData.Common.GondnokJogviszonya, false, false, "");
                this.InputDropDownKirendeltsegFelt.SelectedIndex = 0;
            }

            if (!IsPostBack)
            {
                try
                {
                    // The office filter, its panel and its enabled state are turned on only when
                    // the list holds more than two items; with exactly two all three are false. If
                    // binding throws, the panel and the filter are hidden.
                    InputDropDownKirendeltsegFelt.DataBind();
                    PanelKirendeltseg.Visible = this.InputDropDownKirendeltsegFelt.Visible = this.InputDropDownKirendeltsegFelt.Enabled = InputDropDownKirendeltsegFelt.Items.Count > 2;
                }
                catch (Exception) { PanelKirendeltseg.Visible = this.InputDropDownKirendeltsegFelt.Visible = false; }
            }
            // Reapplied on every request because the colour is not tied to the first-load block.
            MasterControl.ControlFunctions.DesignFunctions.setPanelColor(PanelKirendeltseg, true);

            // The type is copied only on the first request. Later postbacks read it from ViewState
            // even when the parameter is absent, and a missing parameter is stored as an empty
            // string, not null.
            if (!IsPostBack)
            {
                if (Page.Request.Params[PARS_TIPUSID] != null)
                    ViewState[PARS_TIPUSID] = Page.Request.Params[PARS_TIPUSID].ToString();
                else
                    ViewState[PARS_TIPUSID] = string.Empty;
            }
            // With no type and no tenant flag, nine flags are set true; the gondnok, orvos and
            // vedono flags are left untouched.
            if (!boolBerlo_ && (ViewState[PARS_TIPUSID] == null || ViewState[PARS_TIPUSID].ToString().Equals(string.Empty)))
            {
                boolmindenszemely = true;
                boolgyermek = true;
                boolIntezmenyDolgozo = true;
                boolfelnott = true;
                boolapolt = true;
                boolgyamsag = true;
                boolkepviselo = true;
                boolcsalados = true;
                boolanyakonyvv = true;
            }
            else
            {
                // Type "J" outside tenant mode keeps whatever flags were preset. With the tenant
                // flag set, even "J" falls through to the recalculation below.
                if (!boolBerlo_ && "J".Equals(ViewState[PARS_TIPUSID].ToString()))
                {

                }
                else
                {
                    // Each flag is recomputed from the type letter. For example, "B" sets the
                    // institution-worker and gyamsag flags, "A" sets the institution-worker and
                    // gondnok flags, "K" sets the institution-worker and kepviselo flags, and "L"
                    // sets only gyermek. In tenant mode an empty type makes every flag here false.
                    if (ViewState[PARS_TIPUSID] != null)
                    {
                        boolgyermek = ViewState[PARS_TIPUSID].ToString().Equals("L");
                        boolIntezmenyDolgozo = new string[] { "A", "B", "C", "D", "G", "F", "E", "H", "K", "O", "P", "Q" }.Contains(ViewState[PARS_TIPUSID].ToString());
                        boolkepviselo = new string[] { "K" }.Contains(ViewState[PARS_TIPUSID].ToString());
                        boolcsalados = new string[] { "X" }.Contains(ViewState[PARS_TIPUSID].ToString());
                        boolfelnott = ViewState[PARS_TIPUSID].ToString().Equals("M");
                        boolapolt = ViewState[PARS_TIPUSID].ToString().Equals("N");
                        boolgondnok = ViewState[PARS_TIPUSID].ToString().Equals("A");
                        boolgyamsag = new string[] { "B", "F", "M", "Q" }.Contains(ViewState[PARS_TIPUSID].ToString());
                        boolanyakonyvv = ViewState[PARS_TIPUSID].ToString().Equals("E");
                        boolOrvos_ = ViewState[PARS_TIPUSID].ToString().Equals("P");
                        boolVedono_ = ViewState[PARS_TIPUSID].ToString().Equals("O");
                    }
                }
            }

            Fuggvenyek.Control_Functions.setKotelezo(LabelNeme);

            MyMasterControl.ButtonPrintVisible = true;

            // The filter starts from PlusWhere or "1=1". Each later condition is appended with "
            // AND ", for example "1=1 AND u.Aktiv=1 AND u.Rontott = 0".
            string where = plusWhere == null ? "1=1" : plusWhere;

            // Index 0 lists active clients and index 1 inactive ones; any other index adds no
            // activity condition.
            if (this.DropDownListUgyfelAllapota.SelectedIndex == 0)
            {
                where += " AND u.Aktiv=1";
            }
            else
                if (this.DropDownListUgyfelAllapota.SelectedIndex == 1)
            {
                where += " AND u.Aktiv=0";
            }
            // The list shows either spoiled records only or non-spoiled records only, never both
            // together.
            if (this.GraphicalCheckBoxCsakRontott.Checked)
                where += " AND u.Rontott = 1";
            else
                where += " AND u.Rontott = 0";

            // A chosen office limits the list to clients linked to it. The "Besorolatlan" item
            // instead lists clients with no office link at all. An empty value adds nothing.
            if (this.InputDropDownKirendeltsegFelt.Visible)
            {
                if (!string.IsNullOrEmpty(this.InputDropDownKirendeltsegFelt.Value) && !InputDropDownKirendeltsegFelt.Item.Text.Equals("Besorolatlan"))
                {
                    where += string.Format("{0}u.UgyfelID IN (SELECT UgyfelID FROM SzeUgyfelKirendelteg WHERE SzeKirendeltegID={1})", where.Length > 0 ? " AND " : "", this.InputDropDownKirendeltsegFelt.Value);
                }
                else if (InputDropDownKirendeltsegFelt.Item.Text.Equals("Besorolatlan"))
                {
                    where += string.Format("{0}u.UgyfelID NOT IN (SELECT UgyfelID FROM SzeUgyfelKirendelteg)", where.Length > 0 ? " AND " : "");
                }
            }

            // In a modal lookup, representative mode without the child flag keeps only type K
            // clients and removes the "Gyermek" option. Family mode without the representative
            // flag hides clients who are current members living together with a family
            // (CsaladdalEgyuttEl = 1, TagsagVege still open).
            if (MyMasterControl.isModal())
            {
                Fuggvenyek.Control_Functions.setControlsVisible(true, PanelCsaladiAdatok);
                if (boolkepviselo && !boolgyermek)
                {
                    this.InputDropDownTipusID.Remove("Gyermek");
                    where += " AND u.TipusID='K' ";
                    Classes.ServerVariables.Store.clearLocalParams(Page, "UgyfelWhere", WebIKSZ.getModulIDStat().ToString());
                }
                else
                    if (boolcsalados && !boolkepviselo) //Csak Csaladban szereplo ugyfelek
                {
                    where += " AND u.UgyfelID NOT IN(SELECT DISTINCT ISNULL(UgyfelID, -1) FROM SzeCsaladTag WHERE CsaladdalEgyuttEl = 1 AND TagsagVege IS NULL)";
                }
            }

            // A stored UgyfelWhere condition is applied only in modal mode. It is spliced directly
            // after the W_WHERE marker as " condition AND ", so it is chained in front of whatever
            // followed the marker.
            string wherepar = Classes.ServerVariables.Store.getLocalParams<string>(Page, "UgyfelWhere", WebIKSZ.getModulIDStat().ToString());
            if (wherepar != null && MyMasterControl.isModal())
            {
                this.dsMaster.SelectCommand = this.dsMaster.SelectCommand.Replace(WinIKSZ.W_WHERE, WinIKSZ.W_WHERE + string.Format(" {1}{0}", where.Length > 0 ? " AND " : "", wherepar));
            }

            if (where.Length > 0)
            {
                // Hands the same filter to MasterControl, which the print handlers read back
                // through getWhere_plus.
                MyMasterControl.setWhere_plus(where, "");
            }

            // Adulthood is taken from NagykoruvaValas when it is set, otherwise from the birth
            // date plus 18 years. For example, a client who turned 18 yesterday with no
            // NagykoruvaValas passes the adult filter and fails the child filter. Clients with no
            // birth date match neither filter.
            if (BoolFelnott && !BoolMindenSzemely)
            {
                dsMaster.SelectCommand = dsMaster.SelectCommand.Replace(WinIKSZ.W_WHERE,
                                        WinIKSZ.W_WHERE + " szulido IS NOT NULL AND ISNULL(NagykoruvaValas,DATEADD(yy, 18, szulido))<GETDATE() AND ");
            }
            if (BoolGyermek && !BoolMindenSzemely)
            {
                dsMaster.SelectCommand = dsMaster.SelectCommand.Replace(WinIKSZ.W_WHERE, WinIKSZ.W_WHERE + " (szulido IS NOT NULL AND ISNULL(NagykoruvaValas,DATEADD(yy, 18, szulido))>=GETDATE()) AND ");
            }
            // SavedTYPE is empty for K, L, M, N and a missing type. Any other letter except "X"
            // becomes an exact TipusID condition with its quotes doubled; for example "B" inserts
            // " (u.TipusID='B') AND ".
            if (!string.IsNullOrEmpty(this.SavedTYPE()))
            {
                if (!(new string[] { "X" }).Contains(ViewState[PARS_TIPUSID].ToString()))
                {
                    this.dsMaster.SelectCommand = this.dsMaster.SelectCommand.Replace(WinIKSZ.W_WHERE,
                                    WinIKSZ.W_WHERE + string.Format(" (u.TipusID='{0}') AND ", SavedTYPE().Replace("'", "''")));
                }
            }

            // PlusszFelt receives the whole filter. The empty case cannot arise here, because the
            // activity condition always adds text, but "1=1" keeps the parameter valid.
            if (where.Length > 0)
            {
                this.dsMaster.SelectParameters["PlusszFelt"].DefaultValue = where;
            }
            else
            {
                this.dsMaster.SelectParameters["PlusszFelt"].DefaultValue = "1=1";
            }
            // Grid columns are hidden only on the first request, and their hidden state then
            // persists across postbacks. Institution-worker mode hides TAJSzam unless it is the
            // representative or all-persons mode.
            if (!this.IsPostBack)
            {
                if (BoolIntezmenyDolgozo && !BoolKepviselo && !BoolMindenSzemely)
                {
                    this.GridViewData.SetColumnHidden("TAJSzam");
                }
            }

            if (!this.IsPostBack)
            {
                if ((BoolIntezmenyDolgozo || BoolKepviselo || boolBerlo_) && !BoolMindenSzemely)
                {
                    this.GridViewDatas.SetColumnHidden("Adoszam");
                }
            }

            if (!this.IsPostBack)
            {
                // In registrar, doctor or nurse mode, personal columns are hidden; in tenant mode
                // only TAJSzam and Helyrajziszam are. All-persons mode overrides both.
                if ((BoolAnyakonyvV || boolOrvos || boolVedono) && !BoolMindenSzemely)
                {
                    this.GridViewDatas.SetColumnHidden("SzulIdo", "AnyjaNeve", "TAJSzam", "Helyrajziszam");
                }
                if (boolBerlo_ && !BoolMindenSzemely)
                {
                    this.GridViewDatas.SetColumnHidden("TAJSzam", "Helyrajziszam");
                }
            }


            // The Children parameter, on every request, restricts the list to clients who appear
            // in a family with the "gyermek" relation. It is appended after the PlusszFelt value
            // set above.
            if (this.Request.Params["Children"] != null)
            { //gyermek tipusok adat kiválaszásához
                this.dsMaster.SelectParameters["PlusszFelt"].DefaultValue +=
                    @"
                            and
                            (u.UgyfelID in (
                            select cs.UgyfelID from SzeCsaladTag cs
                            inner JOIN SzeRokoniAg r on r.ID=cs.RokoniAgID
                             where r.MEGNEVEZES like 'gyermek'
                            ))
                        ";
            }

            // Connects the grid, the filter control, the tab container, the data panel and
            // dsMaster on the SzeUgyfel table keyed by u.UgyfelID, after the SQL edits above are
            // finished.
            MyMasterPage.InitLeszarmazottDataSzukito(this.GridViewData, this.SzukitoControlMaster, this.TabContainer2, this.PanelAdatok, "SzeUgyfel", "u.UgyfelID", this.dsMaster, this.IsPostBack, this.ImageButtonReturn);

            // Saves the default citizenship on the first request so that onNew, which runs on a
            // later postback, can read it back.
            if (!this.IsPostBack)
            {
                if (this.default_allamolgarsag != null)
                {
                    ServerVariables.Store.storeLocalParams<Allampolgarsag>(this.Page, this.S_DEFAULTALLAMOLGARSAG, MyMasterPage.getModulID().ToString(), this.default_allamolgarsag);
                }
            }


            // Replaced on every request with the address panel alone. TempInit calls made after
            // init append to this array; panels given earlier to setDataPanels or
            // setExtendedPanels are no longer in it.
            this.LezarandoPanels = new Panel[]{
                this.TempControlokCim
            };
            // The address TempControl treats CimTipusID as unique per client and follows Lezarva
            // for locking. It is registered under its tab's ID so MasterControl saves SzeUgyfelCim
            // rows keyed by UgyfelID and CimID.
            bool _mod = MasterPage.getMasterControl().isModal();
            this.TempControlCim_InUgyfel.initPage(this.TempControlokCim, MasterPage, _mod, new List<string>() { "CimTipusID" }, null, this.Lezarva, null);
            this.MyMasterControl.putListTempTable(new TempOperation("TabPanelTempControlSzeUgyfelCim", this.TempControlCim_InUgyfel, this.dsArticle, "SzeUgyfelCim", "UgyfelID", "CimID", this.MasterPage, _mod));

            // ASP.NET does not keep event subscriptions between requests, so every handler below
            // is attached again on each request.
            this.GridViewData.SelectedIndexChanged +=SelectedIndexChanged;
            // Switches off MasterControl's own save handler so only onPost runs. If
            // disablePostHandler was called, neither runs and the page must supply one.
            MyMasterControl.disablePostHandler();
            if (!this.disableposthandler)
            {
                MyMasterControl.getPostButton().Click += new ImageClickEventHandler(this.onPost);
            }
            // Switches off MasterControl's own edit handler in the same way; onEdit is attached
            // unless disableEditHandler was called.
            MyMasterControl.disableEditHandler();
            if (!this.disableedithandler)
            {
                MyMasterControl.getEditButton().Click += new ImageClickEventHandler(this.onEdit);
            }
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(onNew);
            MyMasterControl.getBackButton().Click += OnBack;
            MyMasterControl.getCancelButton().Click += OnCancel;
            this.ImageButtonReturn.Click += this.OnReturnBack;
            MyMasterControl.getPrintButton().Click += this.onPrint;
            MyMasterControl.setLblPrint_BackButton("Ügyfél lista");
            this.SzukitoControlMaster.ButtonFindDelete.Click += this.ButtonFindDelete_Click;

            // The confirm button of the duplicate-client popup turns off the check for the next
            // save.
            this.img_ButtonYES.Click += this.img_ButtonYES_Click;

            this.GraphicalCheckBoxRontott.CheckedChanged += this.GraphicalCheckBoxRontott_CheckedChanged;
            this.InputDropDownCimTipusID.GetControl.SelectedIndexChanged += this.DropDownListCimTipusID_SelectedIndexChanged;

            // Institution-worker mode without all-persons hides the family, TAJ, citizenship and
            // family-status panels on the first request, and the birth date is no longer required.
            if (!IsPostBack && boolIntezmenyDolgozo && !boolmindenszemely)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(false, PanelCsaladiAdatok, PanelTAJSzam, PanelAllampolgarsag, PanelCsaladiAllapot);
                setMustBirthDay(false);
            }

            // Tenant mode hides the family and TAJ panels and the spouse selector, and drops the
            // birth-date requirement.
            if (!IsPostBack && boolBerlo_)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(false, PanelCsaladiAdatok, PanelTAJSzam, InputPairsButtonHazastarsElettarsID);
                setMustBirthDay(false);
            }
            if (!IsPostBack && (boolgyermek || boolIntezmenyDolgozo || boolkepviselo) && !boolmindenszemely)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(false, CheckBoxHajlektalan);
            }

            if (!IsPostBack && (boolIntezmenyDolgozo || boolkepviselo || boolBerlo_) && !boolmindenszemely)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(false, PanelVegzettseg);
            }


            // Both tenant mode and CSGYJ hide the economic-activity and financial panels on the
            // first request.
            if (!IsPostBack && (boolBerlo_ || CSGYJ_))
            {
                Fuggvenyek.Control_Functions.setControlsVisible(false, PanelGazdAktivM, Penzugyi_Adatok);
            }

            // Adds the activity, office and spoiled-only filters to the filter control so they
            // travel with its search panel.
            Control[] btn = new Control[]{
                this.LabelUgyfelAllapota
                ,this.DropDownListUgyfelAllapota
                ,this.InputDropDownKirendeltsegFelt
                ,GraphicalCheckBoxCsakRontott
            };
            this.MyMasterControl.addPlusControls(btn, this.SzukitoControlMaster, false, true);
            // The address-list and registration-sheet buttons appear only in all-persons, child or
            // adult mode. Each click runs the report, then OnplussVis, then onKirendeltsegVisible,
            // in the order attached.
            if (boolmindenszemely || boolgyermek || boolfelnott)
            {
                Control[] btn1 = this.MyMasterControl.buttonAddfirst("BrowseControlCimlistaBrowse", "~/images_elemek/STR_REPORT_ADRESS.gif", "Címlista");
                ((ImageButton)btn1[0]).Click += PrintAddressList;
                ((ImageButton)btn1[0]).Click += this.MyMasterControl.OnplussVis;
                ((ImageButton)btn1[0]).Click += onKirendeltsegVisible;
                this.MyMasterControl.addPlusControls(btn1, this.MyMasterControl.getNewButton(), true, true);

                Control[] btn2 = this.MyMasterControl.buttonAddfirst("BrowseControlRegistrationBrowse", "~/images_elemek/KSZH_TORZSLAP_28x28.png", "Törzslap");
                ((ImageButton)btn2[0]).Click += PrintRegistrationPage;
                ((ImageButton)btn2[0]).Click += this.MyMasterControl.OnplussVis;
                ((ImageButton)btn2[0]).Click += onKirendeltsegVisible;
                this.MyMasterControl.addPlusControls(btn2, this.MyMasterControl.getEditButton(), true, true);

                // Module 17 gets no multi-sheet report button.
                if (WinIKSZ.getModulIDStat() != 17)
                {
                    Control[] btn3 = this.MyMasterControl.buttonAddfirst("BrowseControlRegistrationsBrowse", "~/images_elemek/KSZH_TORZSLAP_28x28.png", "Törzslapok");
                    ((ImageButton)btn3[0]).Click += PrintRegistrationPages;
                    ((ImageButton)btn3[0]).Click += this.MyMasterControl.OnplussVis;
                    ((ImageButton)btn3[0]).Click += onKirendeltsegVisible;
                    this.MyMasterControl.addPlusControls(btn3, this.MyMasterControl.getNewButton(), true, true);
                }
            }
            // Applies the office-filter visibility rule whenever MasterControl toggles its extra
            // controls, for both directions.
            MyMasterControl.addEventVisiblePluss(this.onKirendeltsegVisible, this.onKirendeltsegVisible);

            // Each lookup popup binds a browse button to a source table, a target pair box and a
            // key column. The panels passed are the ones the popup works with; the institution
            // popup uses IntezmenySQL and fills the list directly.
            this.PopupSzulHely.myInit(this.BrowseButtonSzulHelyBrowse, "CimTelepules", this.TextBoxInPairsSzulHely, "TelepulesID", new Panel[] { PanelAdatok, this.MyMasterControl.getPanelBTN() });
            PopupAllampolgarsag.myInit(this.BrowseButtonAllampolgarsag, "SzeAllampolgarsag", this.TextBoxInPairsAllampolgarsagID, "ID", new Panel[] { PanelAdatok, this.MyMasterControl.getPanelBTN() });
            PopupKepviseloID1.myInit(this.BrowseButtonKepviseloID1, "SzeUgyfel", this.TextBoxInPairsKepviseloID1, "u.Ugyfelid", new Panel[] { PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupKepviseloID2.myInit(this.BrowseButtonKepviseloID2, "SzeUgyfel", this.TextBoxInPairsKepviseloID2, "u.Ugyfelid", new Panel[] { PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupCimHely.myInit(this.InputPairsButtonTelepulesNev.GetButton, "CimTelepules", this.InputPairsButtonTelepulesNev.GetPairs, "TelepulesID", new Panel[] { TempControlokCim, this.MyMasterControl.getPanelBTN(), this.MyMasterControl.getPanelBTN() });
            this.PopupUtca.myInit(this.InputPairsButtonUtcaNev.GetButton, "CimUtca", this.InputPairsButtonUtcaNev.GetPairs, "UtcaID", new Panel[] { TempControlokCim, this.MyMasterControl.getPanelBTN() });
            this.PopupHazasTars.myInit(this.InputPairsButtonHazastarsElettarsID.GetButton, "SzeUgyfel", this.InputPairsButtonHazastarsElettarsID.GetPairs, "u.Ugyfelid", new Panel[] { PanelAdatok, this.MyMasterControl.getPanelBTN() });
            this.PopupIntezmeny.myInitD2<DropDownListDB>(this.BrowseButtonIntezmeny, "JogiSzemely", this.DropDownListDBIskola, IntezmenySQL, IntezmenyPK, new Panel[] { this.MyMasterControl.getPanelBTN() });

            // These controls post back immediately so their handlers can update dependent fields
            // before the record is saved.
            GraphicalCheckBoxAktiv.AutoPostBack = true;
            GraphicalCheckBoxAktiv.CheckedChanged += GraphicalCheckBoxAktiv_CheckedChanged;
            GraphicalCheckBoxGazdAktiv.AutoPostBack = true;
            GraphicalCheckBoxGazdAktiv.CheckedChanged += GraphicalCheckBoxGazdAktiv_CheckedChanged;
            DropDownListGazdAktBesorolas.AutoPostBack = true;
            DropDownListGazdAktBesorolas.SelectedIndexChanged += DropDownListGazdAktBesorolas_SelectedIndexChanged;
            DropDownListUtalasiCimTipus.AutoPostBack = true;
            DropDownListUtalasiCimTipus.SelectedIndexChanged += DropDownListUtalasiCimTipus_SelectedIndexChanged;

            GraphicalCheckBoxNincsTAJ.AutoPostBack = true;
            GraphicalCheckBoxNincsTAJ.CheckedChanged += GraphicalCheckBoxNincsTAJ_CheckedChanged;

            GraphicalCheckBoxTAJNemKell.AutoPostBack = true;
            GraphicalCheckBoxTAJNemKell.CheckedChanged += this.GraphicalCheckBoxTAJNemKell_CheckedChanged;

            GraphicalCheckBoxNemAzonosTAJ.AutoPostBack = true;
            GraphicalCheckBoxNemAzonosTAJ.CheckedChanged += GraphicalCheckBoxNemAzonosTAJ_CheckedChanged;

            this.InputDropDownCsalAllapot.AutoPostBack = true;
            this.InputDropDownCsalAllapot.GetControl.SelectedIndexChanged += this.CsaladiAllapotSelectedIndexChanged;

            // Turns off the address control's own save so that onPostCim can check the street and
            // compose the house number before calling tempSave.
            this.TempControlCim_InUgyfel.disableSaveHandler();

            this.TempControlCim_InUgyfel.ButtonSave.Click += this.onPostCim;
            this.TempControlCim_InUgyfel.ButtonAdd.Click += this.OnNewCim;
            this.TempControlCim_InUgyfel.GridViewtemp.SelectedIndexChanged += this.OnSelectCim;


            // A modal page opened straight into editing loads the selected record on its first
            // request, without waiting for a grid click.
            if (!this.IsPostBack && this.MyMasterControl.isModal() && MyMasterControl.isSzerkesztesFirst())
            {
                this.SelectedIndexChanged(null, null);
            }
            // The spoiled-only filter and the spouse selector are hidden in modal lookups.
            if (this.MyMasterControl.isModal())
            {
                this.GraphicalCheckBoxCsakRontott.Visible = false;
                this.InputPairsButtonHazastarsElettarsID.Visible = false;
            }
            // Deleting is never offered from this screen; clients are marked spoiled instead.
            this.MyMasterControl.setVisibleDelete(false);
        }

        /// <summary>
        /// Acts only when a record is selected. The second representative panel is shown exactly
        /// when its selector holds an ID, so an empty slot stays hidden.
        /// </summary>
        public void KepviseloSetVis()
        {
            string selectedID = string.Empty;
            if ((MyMasterControl.getSelectedID() as object) != null)
            {
                selectedID = MyMasterControl.getSelectedID().ToString();
            }
            if (selectedID != "")
            {
                if (this.TextBoxInPairsKepviseloID2.TextId == "")
                {
                    this.PanelkepviseloB.Visible = false;
                }
                else
                {
                    this.PanelkepviseloB.Visible = true;
                }
            }
        }

        /// <summary>
        /// Makes every data panel read-only for a spoiled record, disables the address buttons and
        /// hides edit and save, so no further change can be made through this screen.
        /// </summary>
        public void SetRontott()
        {
            Panel[] btn = new Panel[]{ PanelReszletesAdatMegjelenito,
                                              PanelAdatok,
                                              PanelExtraNev,
                                              PanelAktiv,
                                              PanelGondnokStat,
                                              PanelAllampolgarsag,
                                              PanelCsaladiAllapot,
                                              PanelTAJSzam,
                                              PanelVegzettseg,
                                              PanelGazdAktivM,
                                              PanelGazdAktiv,
                                              PanelCsaladiAdatok,
                                              PanelkepviseloA,
                                              Penzugyi_Adatok,
                                              PanelUtalasiCimTipus
                                              };
            Fuggvenyek.RontottAllpot(btn, true);
            TempControlCim_InUgyfel.setButtonsEnabledProperty(false);
            MyMasterControl.setVisibleEdit(false);
            MyMasterControl.setVisiblePost(false);
        }

        private void CsaladiAllapotSelectedIndexChanged(object sender, EventArgs e)
        {
            this.CsaladiAllapotSelectedIndex_Changed();
        }

        /// <summary>
        /// A MODAL query parameter always hides the spouse selector. Otherwise it is shown when the
        /// lower-cased family status contains "házastárs" or "élettárs", and it is required only in
        /// module 13; any other status hides it and removes the requirement.
        /// </summary>
        private void CsaladiAllapotSelectedIndex_Changed()
        {
            string urlModal = this.Page.Request.QueryString["MODAL"];
            if (urlModal != null)
            {
                this.InputPairsButtonHazastarsElettarsID.Visible = false;
            }
            else
            {

                if (InputDropDownCsalAllapot.Text.ToLower().IndexOf("házastárs") > -1 ||
                    InputDropDownCsalAllapot.Text.ToLower().IndexOf("élettárs") > -1)
                {
                    if (MyMasterPage.getModulID() == 13)
                    {
                        this.InputPairsButtonHazastarsElettarsID.Visible = true;
                        this.InputPairsButtonHazastarsElettarsID.Required = true;
                    }
                    else
                    {
                        this.InputPairsButtonHazastarsElettarsID.Visible = true;
                        this.InputPairsButtonHazastarsElettarsID.Required = false;
                    }
                }
                else
                {
                    this.InputPairsButtonHazastarsElettarsID.Visible = false;
                    this.InputPairsButtonHazastarsElettarsID.Required = false;
                }
            }
        }


        #region TempInit

        /// <summary>
        /// Each TempInitTabPanelN binds tab N and its header label to TempInit, with UgyfelID as
        /// the default foreign key.
        /// </summary>
        public void TempInitTabPanel2(string caption, TempControl tempc, Panel panelc, SqlDataSource source, string data_table_name, string temp_id, string forign_key = null, List<string> UniqueField = null)
        {
            TempInit(caption, this.LabelTabPanel2Head, this.TabPanel2, tempc, panelc, source, data_table_name, temp_id, forign_key ?? "UgyfelID",UniqueField);
        }

        public void TempInitTabPanel3(string caption, TempControl tempc, Panel panelc, SqlDataSource source, string data_table_name, string temp_id, string forign_key = null, List<string> UniqueField = null)
        {
            TempInit(caption, this.LabelTabPanel3Head, this.TabPanel3, tempc, panelc, source, data_table_name, temp_id, forign_key ?? "UgyfelID", UniqueField);
        }

        public void TempInitTabPanel4(string caption, TempControl tempc, Panel panelc, SqlDataSource source, string data_table_name, string temp_id, string forign_key = null, List<string> UniqueField = null)
        {
            TempInit(caption, this.LabelTabPanel4Head, this.TabPanel4, tempc, panelc, source, data_table_name, temp_id, forign_key ?? "UgyfelID", UniqueField);
        }

        public void TempInitTabPanel5(string caption, TempControl tempc, Panel panelc, SqlDataSource source, string data_table_name, string temp_id, string forign_key = null, List<string> UniqueField = null)
        {
            TempInit(caption, this.LabelTabPanel5Head, this.TabPanel5, tempc, panelc, source, data_table_name, temp_id, forign_key ?? "UgyfelID", UniqueField);
        }

        public void TempInitTabPanel6(string caption, TempControl tempc, Panel panelc, SqlDataSource source, string data_table_name, string temp_id, string forign_key = null, List<string> UniqueField = null)
        {
            TempInit(caption, this.LabelTabPanel6Head, this.TabPanel6, tempc, panelc, source, data_table_name, temp_id, forign_key ?? "UgyfelID", UniqueField);
        }

        public void TempInitTabPanel7(string caption, TempControl tempc, Panel panelc, SqlDataSource source, string data_table_name, string temp_id, string forign_key = null, List<string> UniqueField = null)
        {
            TempInit(caption, this.LabelTabPanel7Head, this.TabPanel7, tempc, panelc, source, data_table_name, temp_id, forign_key ?? "UgyfelID", UniqueField);
        }

        public void TempInitTabPanel8(string caption, TempControl tempc, Panel panelc, SqlDataSource source, string data_table_name, string temp_id, string forign_key = null, List<string> UniqueField = null)
        {
            TempInit(caption, this.LabelTabPanel8Head, this.TabPanel8, tempc, panelc, source, data_table_name, temp_id, forign_key ?? "UgyfelID", UniqueField);
        }

        public void TempInitTabPanel9(string caption, TempControl tempc, Panel panelc, SqlDataSource source, string data_table_name, string temp_id, string forign_key = null, List<string> UniqueField = null)
        {
            TempInit(caption, this.LabelTabPanel9Head, this.TabPanel9, tempc, panelc, source, data_table_name, temp_id, forign_key ?? "UgyfelID", UniqueField);
        }

        /// <summary>
        /// On the first request it enables the tab and sets its caption. When a TempControl is
        /// given, it initialises the control with locking tied to Lezarva and registers it with
        /// MasterControl under the tab's ID, so the grid rows are saved with the record. The panel
        /// is always added to LezarandoPanels, which must already be non-null (Concat throws
        /// otherwise), so calls belong after init.
        /// </summary>
        private void TempInit(string caption, Label labelhead, TabPanel tabpanel, TempControl tempc, Panel panelc, SqlDataSource source, string data_table_name, string temp_id, string forign_key = null, List<string> UniqueField = null)
        {
            if (!IsPostBack)
            {
                tabpanel.Enabled = true;
                labelhead.Text = caption;
            }
            if (tempc != null)
            {
                bool _mod = MasterPage.getMasterControl().isModal();
                tempc.initPage(panelc, MasterPage, _mod, UniqueField, null, this.Lezarva,null);
                this.MyMasterControl.putListTempTable(new TempOperation(tabpanel.ID, tempc, source, data_table_name, forign_key, temp_id, this.MasterPage, _mod));
            }
            this.LezarandoPanels = this.LezarandoPanels.Concat(new Panel[] { panelc }).ToArray();
        }
        #endregion

        /// <summary>
        /// The inactivity date and the termination reason can be edited only while the client is
        /// inactive. Re-activating clears both, so an active record never keeps an end date.
        /// </summary>
        private void GraphicalCheckBoxAktiv_CheckedChanged(object sender, EventArgs e)
        {
            this.InputDateInaktivDatum.Enabled = !GraphicalCheckBoxAktiv.Checked;
            DropDownListMegszunesJogcim.Enabled = !GraphicalCheckBoxAktiv.Checked;
            if (!DropDownListMegszunesJogcim.Enabled)
            {
                DropDownListMegszunesJogcim.SelectedIndex = 0;
                InputDateInaktivDatum.Text = "";
            }
        }

        /// <summary>
        /// Choosing "Lakcím Nélküli" fills the street with a placeholder so the address can be
        /// saved without a real street. It reuses the first street named "-" or whose public-space
        /// name contains "ismeretlen"; failing that, it creates a blank public-space kind if
        /// needed, then a "-" street. Errors are rethrown only for administrators; other users get
        /// no message.
        /// </summary>
        private void DropDownListCimTipusID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InputDropDownCimTipusID.Text.Equals("Lakcím Nélküli"))
            {
                try
                {
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                    {
                        if (!con.State.Equals(ConnectionState.Open))
                            con.Open();

                        DataTable reader = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, @"SELECT TOP 1 utcaid FROM CimUtca WHERE KozteruletNev LIKE '%ismeretlen%' OR UtcaNev = '-'");

                        if (reader != null && reader.Rows.Count > 0)
                        {
                            InputPairsButtonUtcaNev.GetPairs.loadData(reader.Rows[0][0].ToString());
                        }
                        else
                        {
                            string kateg = "";

                            // The new street needs a public-space kind, so an existing blank one
                            // is reused before inserting another.
                            DataTable KategDataReader = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, @"SELECT TOP 1 KozJellegID FROM CimKozterJellege WHERE LEN(LTRIM(Megnevezes))=0");

                            if (KategDataReader != null && KategDataReader.Rows.Count > 0)
                            {
                                kateg = KategDataReader.Rows[0][0].ToString();
                            }
                            else
                            {
                                string insertUtcaJellegQuery = @"INSERT INTO CimKozterJellege (Megnevezes) VALUES ('')";
                                Fuggvenyek.DBFuncs.execSqlcon(con, insertUtcaJellegQuery);
                                kateg = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, "SELECT TOP 1 KozJellegID FROM CimKozterJellege WHERE LEN(LTRIM(Megnevezes))=0", null, "KozJellegID", false).ToString();
                            }

                            string insertUtcaQuery = string.Format(@"INSERT INTO CimUtca (UtcaNev,JellegID,KozteruletNev) VALUES ('-',{0},'-')", kateg);
                            Fuggvenyek.DBFuncs.execSqlcon(con, insertUtcaQuery);
                            // The new street's ID is read back by its "-" name, then loaded into
                            // the street selector on the same connection.
                            string utcaID = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, "SELECT TOP 1 UtcaID FROM CimUtca WHERE UtcaNev = '-'", null, "UtcaID", false).ToString();
                            InputPairsButtonUtcaNev.GetPairs.loadData(con, utcaID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (MyMasterPage.IsAdmin)
                    {
                        throw ex;
                    }
                }
            }

            // Runs for every address type, so choosing another type shows the street and
            // house-number boxes again.
            DropDownListCimTipusInit();
            this.SetCimKezdeteVegeVisible();
        }

        /// <summary>
        /// Start and end dates apply only to address type value "1", and never in tenant mode. Any
        /// exception, such as an empty selection, leaves the visibility unchanged.
        /// </summary>
        private void SetCimKezdeteVegeVisible()
        {
            try
            {
                bool visible = this.InputDropDownCimTipusID.Value.Equals("1") && !boolBerlo_;
                Fuggvenyek.Control_Functions.setControlsVisible(visible, LabelCimKezdeteVege, InputDateKezdete, InputDateVege, LCCimKezdVeg, Kozig1);
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// For "Lakcím Nélküli" the street and house-number boxes are hidden, and both house-number
        /// fields get a single space instead of staying empty.
        /// </summary>
        private void DropDownListCimTipusInit()
        {
            bool isLakcimNelkuli = InputDropDownCimTipusID.Text.Equals("Lakcím Nélküli");
            Fuggvenyek.Control_Functions.setControlsVisible(!isLakcimNelkuli, InputPairsButtonUtcaNev, LabelHazSz, TextBoxDBHazSz, LabelEpulet, TextBoxDBEpulet, LabelLepcsoHaz, TextBoxDBLepcsoHaz, LabelEmelet, TextBoxDBEmelet, LabelAjto, TextBoxDBAjto);
            if (isLakcimNelkuli)
            {
                this.TextBoxDBHazSz.Text = " ";
                this.TextBoxDBHazszam.Text = " ";

            }
        }

        /// <summary>
        /// The free-text box and its label appear only for the category whose value is "10".
        /// </summary>
        private void DropDownListGazdAktBesorolas_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TextBoxGazdAktEgyeb.Visible = DropDownListGazdAktBesorolas.SelectedValue != null && DropDownListGazdAktBesorolas.SelectedValue == 10.ToString();
            this.LabelGazdAktEgyeb.Visible = this.TextBoxGazdAktEgyeb.Visible;
        }

        private void DropDownListUtalasiCimTipus_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.repairutalasicim();
        }

        /// <summary>
        /// Rebuilds the transfer-address text from the first address row of the chosen type:
        /// "settlement, street" followed by the parcel number, or by HazSz when no parcel number is
        /// stored. For example, "Town, Main 12". Index 0 or an empty table leaves the text empty.
        /// </summary>
        private void repairutalasicim()
        {
            this.TextBoxDBUtalasiCim.Text = "";
            if (DropDownListUtalasiCimTipus.SelectedValue.Length > 0)
            {
                DataTable dt = this.TempControlCim_InUgyfel.getDataTable();
                if (dt != null && dt.Rows.Count > 0 && this.DropDownListUtalasiCimTipus.SelectedIndex != 0)
                {
                    DataRow[] stat = dt.Select(string.Format("CimTipusID={0}", this.DropDownListUtalasiCimTipus.SelectedValue));
                    if (stat != null && stat.Length > 0)
                    {
                        this.TextBoxDBUtalasiCim.Text = stat[0]["TelepulesNev"].ToString() + @", " + stat[0]["UtcaNev"].ToString();
                        if (stat[0]["Helyrajziszam"].ToString() != "")
                        {
                            this.TextBoxDBUtalasiCim.Text += @" " + stat[0]["Helyrajziszam"].ToString();
                        }
                        else
                        {
                            this.TextBoxDBUtalasiCim.Text += @" " + stat[0]["HazSz"].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marking the TAJ number as foreign clears the "no TAJ" box.
        /// </summary>
        protected void GraphicalCheckBoxTAJKulfoldi_Changed(object sender, EventArgs e)
        {
            if (this.GraphicalCheckBoxTAJKulfoldi.Checked)
            { this.GraphicalCheckBoxNincsTAJ.Checked = false; }
        }

        /// <summary>
        /// Ticking "Rontott" shows a warning in MasterControl's update message, and the choice is
        /// copied into ViewState for csaladiAllapotBeallit.
        /// </summary>
        private void GraphicalCheckBoxRontott_CheckedChanged(object sender, EventArgs e)
        {
            this.MyMasterControl.LabelUpdateMessage = GraphicalCheckBoxRontott.Checked ?
                    "<br><font size='3' color='red'><b>Figyelem!</b></font><br>A <b>\"Rontott\"</b> állapot visszavonására nincs lehetőség!<br>"
                : "";
            this.Rontott = GraphicalCheckBoxRontott.Checked;
        }

        #region UgyfelCime
        /// <summary>
        /// Checks and saves the address being edited into the temp grid. In gondnok, registrar,
        /// doctor and nurse modes a house number is required; a street is required unless the
        /// number-type list is past its first item. Without a parcel number the combined house
        /// number is built from its parts and cut to 40 characters before tempSave. The transfer
        /// address is then refreshed.
        /// </summary>
        private void onPostCim(object sender, EventArgs e)
        {
            if ((BoolGondnok || BoolAnyakonyvV || boolOrvos || boolVedono) && !boolmindenszemely &&
                    string.IsNullOrWhiteSpace(this.TextBoxDBHazSz.Text))
            {
                this.MyMasterPage.setLBLMessage("A házszám kitöltése kötelező", false);
                return;
            }

            // updateColumn sets Elsodleges to 0 before a new primary address is saved.
            if (this.GraphicalCheckBoxElsodleges.Checked)
            {
                this.TempControlCim_InUgyfel.disableSaveHandler();
                this.TempControlCim_InUgyfel.updateColumn<int>("Elsodleges", 0);
            }

            if (this.InputPairsButtonUtcaNev.Text == "" && this.DropDownListDBHSZvHRSZ.SelectedIndex == 0)
            {
                this.MyMasterPage.setLBLMessage("Az utca kiválasztása kötelező!", false);
                return;
            }

            // For example, HazSz "12", Epulet "B", LepcsoHaz "", Emelet "3", Ajto "7" give "12 B
            // ép. 3 em. 7 ajtó.".
            if (this.TextBoxDBHelyrajziszam.Text == "")
            {
                this.TextBoxDBHazszam.Text = hazSzamIllesztHrszNelkul(this.TextBoxDBHazSz.Text, this.TextBoxDBEpulet.Text, this.TextBoxDBLepcsoHaz.Text, this.TextBoxDBEmelet.Text, this.TextBoxDBAjto.Text);
            }
            // Keeps the combined house number within 40 characters.
            if (this.TextBoxDBHazszam.Text.Length > 40)
            {
                this.TextBoxDBHazszam.Text = this.TextBoxDBHazszam.Text.Substring(0, 40);
            }

            this.TempControlCim_InUgyfel.tempSave();
            this.repairutalasicim();
        }

        /// <summary>
        /// New address rows default to type "1" and to the settlement of the address row with the
        /// highest CimID across all clients, if any exists.
        /// </summary>
        private void OnNewCim(object sender, ImageClickEventArgs e)
        {
            InputDropDownCimTipusID.Value = 1.ToString();
            SetCimKezdeteVegeVisible();

            string sql = @"SELECT TOP 1 TelepulesID FROM SzeUgyfelCim ORDER BY CimID DESC";
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                DataTable reader = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, null, null, null, WinIKSZ.TextAdminStatic(this.Page));

                if (reader != null && reader.Rows.Count > 0)
                {
                    InputPairsButtonTelepulesNev.GetPairs.loadData(con, reader.Rows[0]["TelepulesID"].ToString());
                }
            }
        }

        private void OnSelectCim(object sender, EventArgs e)
        {
            this.SetCimKezdeteVegeVisible();
        }
        #endregion

        #region static functions
        /// <summary>
        /// Joins the address parts with spaces, trimming trailing spaces from each, and adds an
        /// abbreviation unless the part already contains one, compared in upper case. A floor
        /// containing "FSZ" gets no "em.". For example, ("3", "", "", "fszt", "2", "1234/5") gives
        /// "3 fszt 2 ajtó. 1234/5 hrsz.". HazSz is used untrimmed, and null arguments throw.
        /// </summary>
        public static string hazSzamIlleszt(string HazSz, string Epulet, string LepcsoHaz, string Emelet, string Ajto, string HelyrajziSzam)
        {
            string vissza = HazSz;
            if (Epulet.TrimEnd(' ').Length > 0)
            {
                vissza += " " + Epulet.TrimEnd(' ');
                if (Epulet.ToUpper().IndexOf("ÉP") < 0)
                {
                    vissza += " ép.";
                }
            }
            if (LepcsoHaz.TrimEnd(' ').Length > 0)
            {
                vissza += " " + LepcsoHaz.TrimEnd(' ');
                if (LepcsoHaz.ToUpper().IndexOf("LPH") < 0)
                {
                    vissza += " lph.";
                }
            }
            if (Emelet.TrimEnd(' ').Length > 0)
            {
                vissza += " " + Emelet.TrimEnd(' ');
                if ((Emelet.ToUpper().IndexOf("EM") < 0) && (Emelet.ToUpper().IndexOf("FSZ") < 0))
                {
                    vissza += " em.";
                }
            }
            if (Ajto.TrimEnd(' ').Length > 0)
            {
                vissza += " " + Ajto.TrimEnd(' ');
                if (Ajto.ToUpper().IndexOf("AJTÓ") < 0)
                {
                    vissza += " ajtó.";
                }
            }
            if (HelyrajziSzam.TrimEnd(' ').Length > 0)
            {
                vissza += " " + HelyrajziSzam.TrimEnd(' ');
                if (HelyrajziSzam.ToUpper().IndexOf("HRSZ") < 0)
                {
                    vissza += " hrsz.";
                }
            }
            return vissza;
        }
        /// <summary>
        /// Same joining rules without the parcel number. onPostCim uses it when no parcel number is
        /// entered.
        /// </summary>
        public static string hazSzamIllesztHrszNelkul(string HazSz, string Epulet, string LepcsoHaz, string Emelet, string Ajto)
        {
            string vissza = HazSz;
            if (Epulet.TrimEnd(' ').Length > 0)
            {
                vissza += " " + Epulet.TrimEnd(' ');
                if (Epulet.ToUpper().IndexOf("ÉP") < 0)
                {
                    vissza += " ép.";
                }
            }
            if (LepcsoHaz.TrimEnd(' ').Length > 0)
            {
                vissza += " " + LepcsoHaz.TrimEnd(' ');
                if (LepcsoHaz.ToUpper().IndexOf("LPH") < 0)
                {
                    vissza += " lph.";
                }
            }
            if (Emelet.TrimEnd(' ').Length > 0)
            {
                vissza += " " + Emelet.TrimEnd(' ');
                if ((Emelet.ToUpper().IndexOf("EM") < 0) && (Emelet.ToUpper().IndexOf("FSZ") < 0))
                {
                    vissza += " em.";
                }
            }
            if (Ajto.TrimEnd(' ').Length > 0)
            {
                vissza += " " + Ajto.TrimEnd(' ');
                if (Ajto.ToUpper().IndexOf("AJTÓ") < 0)
                {
                    vissza += " ajtó.";
                }
            }
            return vissza;
        }


        #endregion


        /// <summary>
        /// Any termination reason other than the first item forces the client to inactive before
        /// saving.
        /// </summary>
        private void DefaultInaktivByMegszunesJogcim()
        {
            if (DropDownListMegszunesJogcim.SelectedIndex != 0)
            {
                GraphicalCheckBoxAktiv.CheckState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Trims the client's and mother's names and the maiden names, then applies the Capitalize
        /// extension before saving.
        /// </summary>
        private void repairName()
        {
            InputTextVez_Nev.Text = InputTextVez_Nev.Text.Trim().Capitalize();
            InputTextUto_Nev.Text = InputTextUto_Nev.Text.Trim().Capitalize();
            TextBoxAnyjaVezNev.Text = TextBoxAnyjaVezNev.Text.Trim().Capitalize();
            TextBoxAnyjaUtoNev.Text = TextBoxAnyjaUtoNev.Text.Trim().Capitalize();
            InputTextLeanyKoriVezNev.Text = InputTextLeanyKoriVezNev.Text.Trim().Capitalize();
            InputTextLeanykoriUtoNev.Text = InputTextLeanykoriUtoNev.Text.Trim().Capitalize();
        }

        /// <summary>
        /// Splits the stored number into 8-digit groups after removing hyphens. For example, 16
        /// characters "1234567812345678" give two groups and an empty third; 24 characters give
        /// three groups. For lengths 16 to 23 only the first 16 characters are shown, and numbers
        /// shorter than 16 leave all groups empty.
        /// </summary>
        private void repairSzamlaszam()
        {
            this.TextBoxDBSzla1.Text = this.TextBoxDBSzla2.Text = this.TextBoxDBSzla3.Text = "";
            if (this.TextBoxDBSzamlaszam.Text.Length > 0)
            {
                this.TextBoxDBSzamlaszam.Text = this.TextBoxDBSzamlaszam.Text.Replace("-", "");
            }
            if (this.TextBoxDBSzamlaszam.Text.Length > 15)
            {
                this.TextBoxDBSzla1.Text = this.TextBoxDBSzamlaszam.Text.Substring(0, 8);
                this.TextBoxDBSzla2.Text = this.TextBoxDBSzamlaszam.Text.Substring(8, 8);
            }
            if (this.TextBoxDBSzamlaszam.Text.Length > 23)
            {
                this.TextBoxDBSzla3.Text = this.TextBoxDBSzamlaszam.Text.Substring(16, 8);
            }
        }

        /// <summary>
        /// Writes the three groups back into the single stored field so that Post and Edit save one
        /// value.
        /// </summary>
        private void concatBankAccount()
        {
            this.TextBoxDBSzamlaszam.Text = this.TextBoxDBSzla1.Text + this.TextBoxDBSzla2.Text + this.TextBoxDBSzla3.Text;
        }

        /// <summary>
        /// Types K, L, M and N, and a missing type, return empty; any other stored letter is
        /// returned. For example, "B" gives "B" and "L" gives "".
        /// </summary>
        private string SavedTYPE()
        {
            if (ViewState[PARS_TIPUSID] != null)
            {
                if (!(new string[] { "K", "L", "M", "N" }).Contains(ViewState[PARS_TIPUSID].ToString()))
                {
                    return ViewState[PARS_TIPUSID].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// For a selected client whose stored category is named GYES or GYED, the box is forced to
        /// checked. The list is then refilled with the active or inactive categories, and the
        /// stored category is selected, or mapped to an item present in the new list. Without a
        /// selection, or on any error, the first item is selected.
        /// </summary>
        private void GraphicalCheckBoxGazdAktiv_CheckedChanged(object sender, EventArgs e)
        {
            string sqlSzerkesztes = @"SELECT id,nev FROM SzeGazdAktBesorolas WHERE nev in ('foglalkoztatott', 'munkanélküli') ORDER BY nev";
            string sqlSzerkesztesNem = @"SELECT id,nev FROM SzeGazdAktBesorolas WHERE nev in ('inaktív (nyugdíjas)', 'inaktív', 'eltartott 0-14 éves korú gyermek', 'inaktív 15 éves vagy idősebb tanuló') ORDER BY nev";
            string szoveg = "GazdAktBesorolas";

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!(con.State == ConnectionState.Open))
                    con.Open();
                try
                {
                    if (MyMasterControl.getSelectedID().ToString() != "")
                    {
                        string sqlCom = string.Format(@"SELECT   GazdAktBesorolas FROM SzeUgyfel WHERE UgyfelID={0} ", MyMasterControl.getSelectedID());
                        string data = string.Empty;
                        string gazdID = string.Empty;
                        DataRowCollection dr = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCom, null, null, true);
                        foreach (DataRow item in dr)
                        {
                            data = item[0].ToString();
                        }

                        sqlCom = string.Format(@" SELECT id,nev FROM SzeGazdAktBesorolas WHERE id={0} ", data);
                        DataRowCollection dr1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCom, null, null, true);
                        foreach (DataRow item in dr1)
                        {
                            gazdID = item[1].ToString();
                        }

                        if (gazdID == "GYES" || gazdID == "GYED")
                        {
                            this.GraphicalCheckBoxGazdAktiv.Checked = true;
                        }
                    }
                }
                catch
                {
                }
            }

            // For a stored GYES or GYED category, which is not in the active list,
            // "foglalkoztatott" is selected instead.
            if (GraphicalCheckBoxGazdAktiv.Checked)
            {
                Fuggvenyek.Control_Functions.fillControl(DropDownListGazdAktBesorolas, sqlSzerkesztes, szoveg, string.Empty, true);

                string ugyfelaktivitas = string.Empty;
                string ugyfelaktivitasid = string.Empty;
                string jogviszony = string.Empty;

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!(con.State == ConnectionState.Open))
                        con.Open();
                    try
                    {
                        if (MyMasterControl.getSelectedID().ToString() != "")
                        {
                            string sqlCom = string.Format(@"SELECT   GazdAktBesorolas FROM SzeUgyfel WHERE UgyfelID={0} ", MyMasterControl.getSelectedID());
                            DataRowCollection dr = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCom, null, null, true);
                            foreach (DataRow item in dr)
                            {
                                ugyfelaktivitas = item[0].ToString();
                            }

                            sqlCom = string.Format(@" SELECT id,nev FROM SzeGazdAktBesorolas WHERE id={0} ", ugyfelaktivitas);
                            DataRowCollection dr1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCom, null, null, true);
                            foreach (DataRow item in dr1)
                            {
                                ugyfelaktivitasid = item[1].ToString();
                            }

                            if (ugyfelaktivitasid.Equals("GYES") || ugyfelaktivitasid.Equals("GYED"))
                            {
                                sqlCom = string.Format(@" SELECT id,nev FROM SzeGazdAktBesorolas WHERE nev='{0}' ", "foglalkoztatott");
                                DataRowCollection drn = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCom, null, null, true);
                                foreach (DataRow item in drn)
                                {
                                    ugyfelaktivitas = item[0].ToString();
                                }
                                DropDownListGazdAktBesorolas.SelectedValue = ugyfelaktivitas;
                            }
                            else
                            {
                                DropDownListGazdAktBesorolas.SelectedValue = ugyfelaktivitas;
                            }
                        }
                        else
                        {
							DropDownListGazdAktBesorolas.SelectedIndex = 0;
						}
                    }
                    catch
                    {
						DropDownListGazdAktBesorolas.SelectedIndex = 0;
					}
                }
            }
            else
            {
                // Older inactive categories are mapped to current ones: "aktív koron aluli
                // személy" to the 0-14 dependent, the school-attending one to the 15+ student, and
                // four others to "inaktív". Any other value is selected as stored.
                Fuggvenyek.Control_Functions.fillControl(DropDownListGazdAktBesorolas, sqlSzerkesztesNem, szoveg, string.Empty, true);

                string ugyfelaktivitas = string.Empty;
                string ugyfelaktivitasid = string.Empty;
                string jogviszony = string.Empty;

                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!(con.State == ConnectionState.Open))
                        con.Open();
                    try
                    {
                        if (MyMasterControl.getSelectedID().ToString() != "")
                        {
                            string sqlCom = string.Format(@"SELECT   GazdAktBesorolas FROM SzeUgyfel WHERE UgyfelID={0} ", MyMasterControl.getSelectedID());
                            DataRowCollection dr = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCom, null, null, true);
                            foreach (DataRow item in dr)
                            {
                                ugyfelaktivitas = item[0].ToString();
                            }

                            sqlCom = string.Format(@" SELECT id,nev FROM SzeGazdAktBesorolas WHERE id={0} ", ugyfelaktivitas);
                            DataRowCollection dr1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCom, null, null, true);
                            foreach (DataRow item in dr1)
                            {
                                ugyfelaktivitasid = item[1].ToString();
                            }
                            if (ugyfelaktivitasid.Equals("aktív koron aluli személy"))
                            {
                                sqlCom = string.Format(@" SELECT id,nev FROM SzeGazdAktBesorolas WHERE nev='{0}' ", "eltartott 0-14 éves korú gyermek");
                                DataRowCollection drn = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCom, null, null, true);
                                foreach (DataRow item in drn)
                                {
                                    ugyfelaktivitas = item[0].ToString();
                                }
                                DropDownListGazdAktBesorolas.SelectedValue = ugyfelaktivitas;
                            }
                            else if (ugyfelaktivitasid.Equals("aktív korhatár feletti, de oktatási intézménybe járó"))
                            {
                                sqlCom = string.Format(@" SELECT id,nev FROM SzeGazdAktBesorolas WHERE nev='{0}' ", "inaktív 15 éves vagy idősebb tanuló");
                                DataRowCollection drn = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCom, null, null, true);
                                foreach (DataRow item in drn)
                                {
                                    ugyfelaktivitas = item[0].ToString();
                                }
                                DropDownListGazdAktBesorolas.SelectedValue = ugyfelaktivitas;
                            }
                            else if (ugyfelaktivitasid.Equals("egyéb okból inaktív személy") ||
                                        ugyfelaktivitasid.Equals("egészségkárosodott") ||
                                        ugyfelaktivitasid.Equals("háztartási kötelezettségét teljesítő személy") ||
                                        ugyfelaktivitasid.Equals("rokkant")) 
                            {
                                sqlCom = string.Format(@" SELECT id,nev FROM SzeGazdAktBesorolas WHERE nev='{0}' ", "inaktív");
                                DataRowCollection drn = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, sqlCom, null, null, true);
                                foreach (DataRow item in drn)
                                {
                                    ugyfelaktivitas = item[0].ToString();
                                }
                                DropDownListGazdAktBesorolas.SelectedValue = ugyfelaktivitas;
                            }
                            else
                            {
                                DropDownListGazdAktBesorolas.SelectedValue = ugyfelaktivitas;
                            }
                        }
                        else
						{
							DropDownListGazdAktBesorolas.SelectedIndex = 0;
						}
                    }
                    catch
					{
						DropDownListGazdAktBesorolas.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Ticking this box is undone at once, so the box always ends unchecked after this handler.
        /// </summary>
        private void GraphicalCheckBoxNincsTAJ_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxNincsTAJ.Checked)
            {
                this.GraphicalCheckBoxNincsTAJ.Checked = false;
            }
        }

        /// <summary>
        /// The TAJ number is required unless "not needed" is ticked. Ticking it clears the number
        /// and the "not identical" box and sets "no TAJ". Unticking it with an empty number reloads
        /// the stored TAJ of the selected client, ignoring any error.
        /// </summary>
        private void GraphicalCheckBoxTAJNemKell_CheckedChanged(object sender, EventArgs e)
        {
            InputTextTAJSzam.Required = !GraphicalCheckBoxTAJNemKell.Checked;
            if (GraphicalCheckBoxTAJNemKell.Checked)
            {
                this.GraphicalCheckBoxNincsTAJ.Checked = true;
                this.GraphicalCheckBoxNemAzonosTAJ.Checked = false;
                this.InputTextTAJSzam.Text = "";
            }

            if (InputTextTAJSzam.Text == "" && !GraphicalCheckBoxTAJNemKell.Checked)
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                        con.Open();

                    if (MyMasterControl.getSelectedID() as Object != null)
                    {
                        try
                        {
                            DataTable reader = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(
                        @"
                        SELECT TAJSzam FROM SzeUgyfel WHERE 
                        UgyfelID={0}
                        ORDER BY 1", MyMasterControl.getSelectedID()));
                            this.InputTextTAJSzam.Text = reader.Rows[0][0].ToString();

                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// "Not identical" excludes "not needed" and makes the TAJ number required again.
        /// </summary>
        private void GraphicalCheckBoxNemAzonosTAJ_CheckedChanged(object sender, EventArgs e)
        {
            if (GraphicalCheckBoxNemAzonosTAJ.Checked)
            {
                this.GraphicalCheckBoxTAJNemKell.Checked = false;
                this.InputTextTAJSzam.Required = true;
            }
        }

        /// <summary>
        /// Acts only for a closed record (see Lezarva). It disables all lock panels, hidden ones
        /// included (visible false in getPanels), and keeps the list returned by DisabledDataPanels
        /// in Session so EnablePanels can restore exactly those controls.
        /// </summary>
        public void DisablePanels()
        {
            if (!this.Lezarva) return;
            this.Session[Fuggvenyek.Constants.VIEWS_CTRLSET] = Fuggvenyek.Control_Functions.DisabledDataPanels(getPanels(LezarandoPanels, false), false);
            this.MyMasterControl.setLezartRec();
        }
        /// <summary>
        /// Does nothing unless DisablePanels stored a list. The Session entry is cleared
        /// afterwards, so a second call does nothing.
        /// </summary>
        public void EnablePanels()
        {
            if (this.Session[Fuggvenyek.Constants.VIEWS_CTRLSET] == null) return;
            Fuggvenyek.Control_Functions.EnabledDataPanels(
                (List<string>)this.Session[Fuggvenyek.Constants.VIEWS_CTRLSET],
                getPanels(LezarandoPanels, false),
                false
            );
            this.Session[Fuggvenyek.Constants.VIEWS_CTRLSET] = null;
        }
        /// <summary>
        /// A record counts as closed when it is inactive and its termination reason value is "H" or
        /// "O". Lock and temp controls read this to become read-only.
        /// </summary>
        public bool Lezarva
        {
            get
            {
                return GraphicalCheckBoxAktiv.CheckState == CheckState.Unchecked &&
                    new string[] { "H", "O" }.Contains(DropDownListMegszunesJogcim.SelectedItem.Value);
            }
        }

        #region Base EVENTS
        /// <summary>
        /// After the save, the confirm flag is dropped so the next save checks for duplicates
        /// again, and the new ID is recorded.
        /// </summary>
        protected void onPost(object sender, EventArgs e)
        {
            post();
            ViewState.Remove("UgyfelConfirmByUser");
            this.UgyfelIDAfterEditPost = MyMasterControl.getPostedNewID();
        }

        /// <summary>
        /// The ID is taken before edit() runs, because edit may close the window. The message is
        /// cleared only when the master reports no error.
        /// </summary>
        protected void onEdit(object sender, EventArgs e)
        {
            this.UgyfelIDAfterEditPost = MyMasterControl.getSelectedID();
            edit();
            ViewState.Remove("UgyfelConfirmByUser");
            if (!IsMasterError)
            {
                this.LBLMessage.Text = "";
            }
        }

        /// <summary>
        /// All three navigation handlers clear the message unless there is an error, restore panels
        /// locked by DisablePanels, and close the window when the page was opened straight into
        /// editing.
        /// </summary>
        private void OnReturnBack(object sender, ImageClickEventArgs e)
        {
            if (!IsMasterError)
            {
                this.LBLMessage.Text = "";
            }
            EnablePanels();
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this.Page);
            }
        }

        private void OnCancel(object sender, ImageClickEventArgs e)
        {
            if (!IsMasterError)
            {
                this.LBLMessage.Text = "";
            }
            EnablePanels();
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this.Page);
            }
        }

        private void OnBack(object sender, ImageClickEventArgs e)
        {
            if (!IsMasterError)
            {
                this.LBLMessage.Text = "";
            }
            EnablePanels();
            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this.Page);
            }
        }

        /// <summary>
        /// Prepares an empty record. It resets the basic, other and extended panels, sets defaults
        /// (active, TAJ required, economic activity checked), runs the dependent handlers so
        /// related fields follow, prefills the citizenship from the store and the registration
        /// number, preselects the saved type and reloads the residence-title list.
        /// </summary>
        protected void onNew(object sender, EventArgs e)
        {

            Classes.Controls_Muveletek.ControlDefault(getPanels(BasicPanels, true));
            Classes.Controls_Muveletek.ControlDefault(OtherPanels);
            if (ExtendedPanels != null)
            { Classes.Controls_Muveletek.ControlDefault(ExtendedPanels); }

            TextBoxDBRogzitoIDA.Text = MyMasterPage.getUser();
            this.GraphicalCheckBoxAktiv.Checked = true;
            this.GraphicalCheckBoxHajlektalan.Checked = false;
            this.GraphicalCheckBoxElsodleges.Checked = false;
            this.InputTextTAJSzam.Required = true;
            this.GraphicalCheckBoxTAJNemKell.Checked = false;
            this.GraphicalCheckBoxNemAzonosTAJ.Checked = false;
            // The handlers are called directly so the inactivity fields and the activity list
            // follow the new checkbox values within this same request.
            this.GraphicalCheckBoxGazdAktiv.CheckState = CheckState.Checked;
            GraphicalCheckBoxAktiv_CheckedChanged(sender, e);
            GraphicalCheckBoxGazdAktiv_CheckedChanged(sender, e);
            this.LabelGazdAktEgyeb.Visible = this.TextBoxGazdAktEgyeb.Visible = false;
            this.DropDownListUtalasiCimTipus.SelectedIndex = 0;
            repairutalasicim();

            DropDownListCimTipusInit();

            this.default_allamolgarsag = ServerVariables.Store.getLocalParams<Allampolgarsag>(this.Page, S_DEFAULTALLAMOLGARSAG, MyMasterPage.getModulID().ToString());
            if (this.default_allamolgarsag != null)
            {
                this.TextBoxInPairsAllampolgarsagID.TextId = default_allamolgarsag.ID;
                this.TextBoxInPairsAllampolgarsagID.Text = default_allamolgarsag.Megnevezes;
            }
            // The registration number is "1" followed by the region's telephone code, and any
            // result that is not six characters becomes "100000". For example, code "23456" gives
            // "123456".
            string jsz = "1";
            jsz += reg.Reg.getCurrentReg(Page).getTelKod();
            if (jsz.Length != 6)
            {
                jsz = "100000";
            }

            this.TextBoxDBUgyfelNev.Text = "Nev";
            this.TextBoxDBTorzsszam.Text = jsz;

            try
            {
                // The value can fail to match the list, for example for an empty type; any
                // exception is ignored and the reset selection stays.
                this.InputDropDownTipusID.Value = this.SavedTYPE();
            }
            catch (Exception) { }
            this.CsaladiAllapotSelectedIndex_Changed();
            SetVisibilitiesByTipusID();

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();
                LoadInputDropDownMoTartozkodasJogcimID(con, "");
            }

        }

        /// <summary>
        /// Saves a new client. Sex must be chosen first; then the BeforePost checks, the duplicate
        /// check and MasterControl.Post run. Module "4" generates a registration number from the
        /// new ID and the current time. The office link and the extended data are saved, any
        /// failure message is shown, and spouse links are set from the family status.
        /// </summary>
        public void post()
        {
            if (this.DropDownListNeme.SelectedIndex == 0)
            {
                this.MessageControlNeme.myInitPage(false, "A 'Neme' mező kitöltése kötelező ", "640");
            }
            else
            {

                if (!BeforePost(false))
                {
                    return;
                }
                // The office selector's visibility before saving decides whether an office link is
                // written.
                bool kirendScsak = this.InputDropDownKirendeltseg.Visible;
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                        con.Open();

                    if (this.ugyfelConfirmByUser && !this.UgyfelEllenOrzes(con))
                    {
                        return;
                    }

                    MyMasterControl.Post(con, true, false,
                        getPanels(BasicPanels, true)
                        , false
                        );
                    if (this.Modul.Equals(4.ToString()))
                    {
                        Fuggvenyek.DBFuncs.execSqlcon(con, string.Format("EXEC genHSNYTorzsszam {0},'{1}';", MyMasterControl.PostedNewId, DateTime.Now.ToStr(true, false)));
                    }
                    string msg = null;
                    if (kirendScsak)
                    {
                        msg = InsertKirendeltseg(con, MyMasterControl.PostedNewId);
                    }
                    // InsertKirendeltseg returns null on success, so an office error is kept and
                    // any extended-data error is appended to it.
                    if (msg == null)
                    {
                        msg = InsertSzeUgyfelPlus(con, MyMasterControl.PostedNewId);
                    }
                    else
                    {
                        msg += InsertSzeUgyfelPlus(con, MyMasterControl.PostedNewId);
                    }
                    if ((msg ?? "").Length > 0)
                    {
                        this.MyMasterPage.setLBLMessage(msg, true);
                    }
                    this.csaladiAllapotBeallit(con, this.InputDropDownCsalAllapot.Text.ToLower().Equals("egyedülálló"), MyMasterControl.PostedNewId);
                }
            }
        }
        /// <summary>
        /// Saves the selected client when no master error is set. It stamps the modify date and
        /// user, runs the same checks and follow-up writes as post but through MasterControl.Edit
        /// on the selected ID, and closes the window when the page was opened straight into
        /// editing.
        /// </summary>
        public void edit()
        {
            if (IsMasterError)
            {
                return;
            }

            // The modifier ID carries the current user, while the display text gets a fixed
            // non-empty string.
            this.InputDateModifyDate.Text = DateTime.Now.ToStr(false, true);
            TextBoxInPairsModifyUserID.TextId = MyMasterPage.getUser();
            TextBoxInPairsModifyUserID.Text = "ez a mentés miatt van ";

            if (!BeforePost(true))
            {
                return;
            }
            bool kirendScsak = this.InputDropDownKirendeltseg.Visible;
            string selectedID = MyMasterControl.getSelectedID();
            // With no selection nothing is saved, but the window-closing step below still runs.
            if (!string.IsNullOrEmpty(selectedID))
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                        con.Open();

                    if (this.ugyfelConfirmByUser && !this.UgyfelEllenOrzes(con))
                    {
                        return;
                    }

                    MyMasterControl.Edit(con, true, null, false, getPanels(BasicPanels, true), false);
                    string msg = null;
                    if (kirendScsak)
                    {
                        msg = InsertKirendeltseg(con, selectedID);
                    }
                    if (msg == null)
                    {
                        msg = InsertSzeUgyfelPlus(con, selectedID);
                    }
                    else
                    {
                        msg += InsertSzeUgyfelPlus(con, selectedID);
                    }
                    if ((msg ?? "").Length > 0)
                    {
                        this.MyMasterPage.setLBLMessage(msg, true);
                    }
                    this.csaladiAllapotBeallit(con, this.InputDropDownCsalAllapot.Text.ToLower().Equals("egyedülálló"), selectedID);
                }
            }

            if (MyMasterControl.isSzerkesztesFirstWhenPageLoad())
            {
                Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this.Page);
            }
        }

        /// <summary>
        /// Keeps spouse links symmetric. For a non-spoiled record that is not single and has a
        /// spouse, the spouse is linked back and given the first family status matching
        /// "házastárs…élettárs"; for example, client 10 with spouse 20 sets 20's spouse to 10. For
        /// a spoiled record, any client pointing at it has both links cleared and gets the first
        /// "egyedülálló" status. Errors return false.
        /// </summary>
        private bool csaladiAllapotBeallit(SqlConnection con, bool isEgyedulAllo, string ugyfelID)
        {
            try
            {
                DataRow dr = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, string.Format(@"SELECT HazastarsElettarsID, UgyfelID, CsaladiAllapot, CsalAllapot FROM dbo.SzeUgyfel WHERE UgyfelID = {0};", ugyfelID), null, "COLUMN1", false);
                string setterQuery = string.Empty;

                if (!Rontott)
                {
                    if (dr != null)
                    {
                        if (!isEgyedulAllo && !dr.IsNull("HazastarsElettarsID"))
                        {
                            setterQuery = string.Format(@"UPDATE dbo.SzeUgyfel SET HazastarsElettarsID = {0} WHERE UgyfelID = {1};
                                          UPDATE dbo.SzeUgyfel SET HazastarsElettarsID = {1}, CsaladiAllapot = (SELECT TOP 1 ID FROM dbo.SzeCsalAllapot WHERE MEGNEVEZES LIKE '%házastárs%élettárs%' ORDER BY ID),
                                          CsalAllapot = (SELECT TOP 1 ID FROM dbo.SzeCsalAllapot WHERE MEGNEVEZES LIKE '%házastárs%élettárs%' ORDER BY ID) WHERE UgyfelID = {0};", dr["HazastarsElettarsID"].ToString(), dr["UgyfelID"].ToString());
                        }
                        if (setterQuery.Length > 0)
                        {
                            Fuggvenyek.DBFuncs.execSqlcon(con, setterQuery, this.Page);
                        }
                    }

                    return true;
                }

                // This step is reached only for spoiled records; isEgyedulAllo is not used on this
                // path.
                dr = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, string.Format(@"SELECT UgyfelID FROM dbo.SzeUgyfel WHERE HazastarsElettarsID = {0};", ugyfelID), null, "COLUMN1", false);

                if (dr != null)
                {
                    if (!dr.IsNull("UgyfelID"))
                    {
                        setterQuery = string.Format(@"UPDATE dbo.SzeUgyfel SET HazastarsElettarsID = null WHERE UgyfelID = {1};
                                          UPDATE dbo.SzeUgyfel SET HazastarsElettarsID = null, CsaladiAllapot = (SELECT TOP 1 ID FROM dbo.SzeCsalAllapot WHERE MEGNEVEZES LIKE '%egyedülálló%' ORDER BY ID),
                                          CsalAllapot = (SELECT TOP 1 ID FROM dbo.SzeCsalAllapot WHERE MEGNEVEZES LIKE '%egyedülálló%' ORDER BY ID) WHERE UgyfelID = {0};", dr["UgyfelID"].ToString(), ugyfelID);
                    }
                    if (setterQuery.Length > 0)
                    {
                        Fuggvenyek.DBFuncs.execSqlcon(con, setterQuery, this.Page);
                    }
                }
            }
            catch (Exception ex) { return false; }

            return true;
        }

        /// <summary>
        /// Runs the checks in order and stops at the first failure: the duplicate check when
        /// enabled, addresses, bank account, TAJ, child-representative address and distinct
        /// representatives. After they pass it applies the inactivity default and tidies the names.
        /// </summary>
        private bool BeforePost(bool IsUpdate)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                if (this.ugyfelConfirmByUser && !this.UgyfelEllenOrzes(con))
                {
                    return false;
                }
            }
            if (!cimEll())
            {
                return false;
            }
            if (!SzlaEll())
            {
                return false;
            }
            if (!tajEll())
            {
                return false;
            }
            if (!CsalcimEll())
            {
                return false;
            }
            if (!ValidateKepviselok())
            {
                return false;
            }

            this.DefaultInaktivByMegszunesJogcim();
            this.repairName();

            // A bank account saved without the checksum check leaves a direct log entry in the
            // server store against SzeUgyfel.
            if (!GraphicalCheckBoxSzlaCheck.Checked && this.TextBoxDBSzamlaszam.Text.Length > 0)
            {
                Hashtable SzamlaMessage = new Hashtable();
                SzamlaMessage.Add("SzamlaEllenorzes", "Az ügyintéző nem kért számlaellenőrzést!");
                Classes.ServerVariables.Store.StoreLogDirectMessage(Page, "SzeUgyfel", WebIKSZ.getModulIDStat().ToString(), SzamlaMessage);
            }

            return true;
        }

        /// <summary>
        /// Loads the selected client into the panels on one connection and then refreshes
        /// everything that depends on the loaded values. The residence-title list is reloaded
        /// according to the current title and its value restored; the address grid, bank groups,
        /// transfer address, checkbox-dependent fields, office, extended data and type visibility
        /// follow. The page's ConnAtadas callback then gets the same open connection.
        /// </summary>
        private void SelectedIndexChanged(object sender, EventArgs e)
        {

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                MyMasterControl.SelectedIndex(con, getPanels(BasicPanels, true));

                // The displayed text chooses which title list to load, and the value saved
                // beforehand is put back afterwards, because reloading resets the selection.
                string moValue = this.InputDropDownMoTartozkodasJogcimID.Item.Text;
                string moItemText = this.InputDropDownMoTartozkodasJogcimID.Value;
                LoadInputDropDownMoTartozkodasJogcimID(con, moValue);
                this.InputDropDownMoTartozkodasJogcimID.Value = moItemText;

                TempControl.TempControlGridInitManual(con, this.MasterPage, this.TabPanelTempControlSzeUgyfelCim, null);

                this.repairSzamlaszam();
                this.repairutalasicim();

                // Fixed placeholder values are written into the name and registration boxes after
                // loading.
                this.TextBoxDBUgyfelNev.Text = "Nev";
                this.TextBoxDBTorzsszam.Text = "Szam";
                DropDownListCimTipusInit();
                GraphicalCheckBoxAktiv_CheckedChanged(sender, e);
                GraphicalCheckBoxGazdAktiv_CheckedChanged(sender, e);
                DropDownListGazdAktBesorolas_SelectedIndexChanged(sender, e);
                GraphicalCheckBoxTAJNemKell_CheckedChanged(sender, e);
                GraphicalCheckBoxNemAzonosTAJ_CheckedChanged(sender, e);

                TextBoxDBRogzitoIDA.Text = MyMasterPage.getUser();
                this.loadKirendeltseg(con);
                this.loadExtendedUgyfel(con);
                this.CsaladiAllapotSelectedIndex_Changed();
                SetVisibilitiesByTipusID();

                if (myConnAtadas != null)
                    myConnAtadas(con);
            }
            // Copies the loaded spoiled state into ViewState for the next save.
            this.Rontott = GraphicalCheckBoxRontott.Checked;
        }

        /// <summary>
        /// Tab 4 is shown only for types "L" and "J"; the emptiness check matters because
        /// "LJ".Contains("") is true. Outside module 17, the first representative panel and the
        /// family panel are shown only for type "L".
        /// </summary>
        private void SetVisibilitiesByTipusID()
        {
            this.GetTab2H3H.Visible = !InputDropDownTipusID.IsEmpty && "LJ".Contains(InputDropDownTipusID.Value);
            if (WinIKSZ.getModulIDStat() != 17)
                PanelkepviseloA.Visible = (PanelCsaladiAdatok.Visible = InputDropDownTipusID.Value.Equals("L"));
        }

        /// <summary>
        /// Clears the office filter and the spoiled flag, then redirects to the same URL. The
        /// result is a fresh GET, so init's first-request setup runs again.
        /// </summary>
        private void ButtonFindDelete_Click(object sender, ImageClickEventArgs e)
        {
            this.InputDropDownKirendeltsegFelt.SelectedIndex = 0;
            this.Rontott = false;
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// The user confirmed the duplicate warning, so the popup closes and the next save skips
        /// the duplicate check.
        /// </summary>
        protected void img_ButtonYES_Click(object sender, ImageClickEventArgs e)
        {
            this.ModalPopupExtenderMaster_Button.Hide();
            this.ugyfelConfirmByUser = false;
            ViewState["UgyfelConfirmByUser"] = false;
        }
        #endregion

        #region kirendeltsegFunctions
        /// <summary>
        /// Keeps the office filter visible only while it is also enabled, so a disabled filter (for
        /// example, too few offices) never reappears.
        /// </summary>
        public void onKirendeltsegVisible(object sender, EventArgs e)
        {
            this.InputDropDownKirendeltsegFelt.Visible = this.InputDropDownKirendeltsegFelt.Visible && this.InputDropDownKirendeltsegFelt.Enabled;
        }

        /// <summary>
        /// With nothing selected it returns null and leaves the links unchanged. Otherwise it
        /// deletes all of the client's office links and inserts one from the admission date, or a
        /// fixed default date when that is empty, to a fixed far-future end date. It returns null
        /// on success, or a message, with exception details for administrators.
        /// </summary>
        private string InsertKirendeltseg(SqlConnection con, string UgyfelID)
        {
            string result = null;
            string updateCommand = "";
            string felvDatum = this.InputDateFelvetelDatuma.Text;
            if (felvDatum.Length == 0)
                felvDatum = "2014.01.01";

            if (this.InputDropDownKirendeltseg.GetControl.SelectedIndex > 0)
            {
                updateCommand = string.Format(
                    @"DELETE SzeUgyfelKirendelteg WHERE UgyfelID={0};
                    INSERT INTO SzeUgyfelKirendelteg (UgyfelID,SzeKirendeltegID,Kezdete,Vege) VALUES ({0},{1},'{2}','2099.12.31')"
                    , UgyfelID, this.InputDropDownKirendeltseg.Value, felvDatum.Replace("'", "''"));
            }
            else
            {
                return null;
            }
            try
            {
                Fuggvenyek.DBFuncs.execSqlcon(con, updateCommand, this.Page);
            }
            catch (Exception ex)
            {
                result = string.Format("A kirendeltség mentése sikertelen{0}", MyMasterPage.IsAdmin ? "<br/>" + ex.Message : ""); ;
            }
            return result;
        }

        /// <summary>
        /// Returns "" when there are no extended panels. Otherwise it adds a temporary panel
        /// holding a text box bound to SzeUgyfelPlus.UgyfelID, so the key is inserted with the
        /// extended fields, and saves after deleting the client's existing row. It returns null on
        /// success, or "" or "&lt;br/&gt;message" on failure.
        /// </summary>
        private string InsertSzeUgyfelPlus(SqlConnection con, string UgyfelID)
        {
            if (this.ExtendedPanels == null)
            { return ""; }

            Panel p = new Panel();
            System.Web.UI.WebControls.TextBox UgyfelIDTextBox = new BelneDex.TextBoxDB
            {
                ID = "TextBoxDBPlus",
                Text = UgyfelID,
                Field = "UgyfelID",
                Kotelezo = 1,
                NullProperty = true,
                Table = "SzeUgyfelPlus"
            };
            p.Controls.Add(UgyfelIDTextBox);

            Panel[] operc = this.ExtendedPanels.Concat(new Panel[] { p }).ToArray();

            string result = null;
            try
            {
                string deleteCommand = string.Format("DELETE SzeUgyfelPlus WHERE UgyfelID={0};", UgyfelID);
                DataBase_Func.InsertDBPlus(con, this.Page, "SzeUgyfelPlus", new[] { deleteCommand }, false, operc);
            }
            catch (Exception ex)
            {
                result = (MyMasterPage.IsAdmin ? "<br/>" + ex.Message : "") ?? "";
            }
            return result;
        }

        /// <summary>
        /// Acts only when the office panel is visible, binding the list first if it has fewer than
        /// two items. The first link row sets the office and the admission date, in SQL style 102
        /// (yyyy.mm.dd); with no row the first item is selected, and errors are ignored.
        /// </summary>
        private void loadKirendeltseg(SqlConnection con)
        {
            if (this.PanelKirendeltseg.Visible)
            {
                if (this.InputDropDownKirendeltseg.GetControl.Items.Count < 2)
                {
                    this.InputDropDownKirendeltseg.GetControl.DataBind();
                }
                string selectCommand = string.Format(
                    "SELECT SzeKirendeltegID,convert(VARCHAR(10),Kezdete,102) AS Kezdete FROM SzeUgyfelKirendelteg WHERE UgyfelID={0}"
                    , MyMasterControl.getSelectedID());

                try
                {
                    DataTable reader = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, selectCommand);

                    if (reader != null && reader.Rows.Count > 0)
                    {
                        this.InputDropDownKirendeltseg.Value = reader.Rows[0][0].ToString();
                        this.InputDateFelvetelDatuma.Text = reader.Rows[0][1].ToString();
                    }
                    else
                    {
                        this.InputDropDownKirendeltseg.GetControl.SelectedIndex = 0;
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Always resets the extended panels first, so no values remain from the previous client.
        /// Data is loaded only while the first extended panel is visible. Non-admin users pass
        /// their user name to the loader.
        /// </summary>
        private void loadExtendedUgyfel(SqlConnection con)
        {
            if (this.ExtendedPanels != null)
            {
                Classes.Controls_Muveletek.ControlDefault(ExtendedPanels);
            }
            else
            {
                return;
            }
            if (this.ExtendedPanels[0].Visible)
            {
                if (this.InputDropDownKirendeltseg.GetControl.Items.Count < 2)
                {
                    this.InputDropDownKirendeltseg.GetControl.DataBind();
                }
                string selectCommand = string.Format(
                    @"SELECT BerLakImportAzon,MunkaViszonyKezdete,KikForAzon FROM SzeUgyfelPlus WHERE UgyfelID={0}"
                    , MyMasterControl.getSelectedID());

                try
                {
                    DataBase_Func.Select_LoadContent_Controls(con, this.ExtendedPanels, selectCommand, WinIKSZ.IsAdminStatic(MyMasterPage.MyPage) ? null : MyMasterPage.getUser(), MyMasterPage, "SzeUgyfelPlus");
                }
                catch (Exception ex)
                {
                }
            }
        }
        #endregion
        /// <summary>
        /// At least one address row must be primary. A chosen transfer-address type must match an
        /// existing address row. When both the account and transfer fields are visible, one of them
        /// must be given.
        /// </summary>
        private bool cimEll()
        {
            DataTable dt = this.TempControlCim_InUgyfel.getDataTable();
            bool elsod = Fuggvenyek.DBFuncs.isItemInDataTable(dt, "Elsodleges", "true");
            if (!elsod)
            {
                MyMasterPage.setLBLMessage("A mező kitöltése kötelező: '" + this.GraphicalCheckBoxElsodleges.Text + "'!", false);
                return false;
            }
            if (dt != null && dt.Rows.Count > 0 && this.DropDownListUtalasiCimTipus.SelectedIndex != 0)
            {
                DataRow[] stat = dt.Select(string.Format("CimTipusID={0}", this.DropDownListUtalasiCimTipus.SelectedValue));
                if (stat == null || stat.Length == 0)
                {
                    MyMasterPage.setLBLMessage("Az utalási címnek létező címnek kell lennie!", false);
                    return false;
                }
            }
            if (this.TextBoxDBSzla1.Visible && this.DropDownListUtalasiCimTipus.Visible && this.TextBoxDBSzla1.Text.Length == 0 && this.DropDownListUtalasiCimTipus.SelectedIndex == 0)
            {
                MyMasterPage.setLBLMessage("Az utalási címnek vagy a számlaszámnak lennie kell!", false);
                return false;
            }
            return elsod;
        }
        /// <summary>
        /// Applies only when the type list is on index 2. A representative must then be chosen, and
        /// the child's primary address in the temp grid is compared field by field, by column
        /// position, with the representative's primary address from the database. If the
        /// representative has no primary address the loop never runs and the check passes.
        /// </summary>
        private bool CsalcimEll()
        {
            string vezetoVaros = string.Empty;
            string vezetoUtca = string.Empty;
            string vezetoHrsz = string.Empty;

            //CSaladcim - gyerekcim aktualizalas
            if (this.InputDropDownTipusID.SelectedIndex == 2
                && this.TextBoxInPairsKepviseloID1.Text == "")
            {
                this.MyMasterPage.setLBLMessage("A Gyermekhez nincs Képviselő hozzárendelve!", false);
                return false;
            }

            if (this.InputDropDownTipusID.SelectedIndex == 2)
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!(con.State == ConnectionState.Open))
                        con.Open();

                    string vezetoUgyfelID = this.TextBoxInPairsKepviseloID1.TextId;
                    string szeUgyfelCimCommand =
                    @"SELECT TOP 1 SzUC.TelepulesID, UtcaID, HazSz, Helyrajziszam, Elsodleges, CT.TelepulesNev, HSZvHRSZ 
                        FROM SzeUgyfelCim  SzUC
                        LEFT OUTER JOIN CimTelepules CT ON SzUC.TelepulesID = CT.TelepulesID
                        WHERE Elsodleges = 1
                        AND UgyfelID = @UgyfelID";
                    SqlParameter[] ugyfelCimParameters = new SqlParameter[] {
                        new SqlParameter("@UgyfelID", (object)vezetoUgyfelID ?? DBNull.Value)
                    };
                    DataRowCollection ugyfelCimReader = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, szeUgyfelCimCommand, ugyfelCimParameters, null, true);

                    DataTable TempControlTable = this.TempControlCim_InUgyfel.getDataTable();

                    string TelepulesNev = string.Empty;
                    string utcaNeve = string.Empty;
                    string _HSZvHRSZ = string.Empty;
                    string utcaIsmernetlenNev = string.Empty;
                    string helyNev = string.Empty;
                    string uthelyTelepulesnev = string.Empty;
                    string _Helyrajziszam = string.Empty;
                    int Elsodleges = 0;
                    foreach (DataRow ugyfelCim in ugyfelCimReader)
                    {
                        #region assignment
                        // Every row whose column 5 reads "True" overwrites the compared values, so
                        // the last such row wins. Rows that throw, for example when column 3 is
                        // not an int, are skipped.
                        for (int i = 0; i < TempControlTable.Rows.Count; i++)
                        {
                            try
                            {
                                string tempValue = TempControlTable.Rows[i][5].ToString();
                                if (TempControlTable.Rows[i][5].ToString() == "True")
                                {
                                    string szeUgyfelCsaladCimCommand = string.Format(
                                        @"SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID = {0}"
                                        , TempControlTable.Rows[i][2].ToString());
                                    DataRowCollection ugyfelCsaladCimReader = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, szeUgyfelCsaladCimCommand, null, null, true);
                                    foreach (DataRow item in ugyfelCsaladCimReader)
                                    {
                                        uthelyTelepulesnev = item[0].ToString();
                                    }
                                    TelepulesNev = TempControlTable.Rows[i][6].ToString();
                                    utcaNeve = TempControlTable.Rows[i][7].ToString();
                                    _HSZvHRSZ = TempControlTable.Rows[i][8].ToString();
                                    helyNev = TempControlTable.Rows[i][9].ToString();
                                    utcaIsmernetlenNev = TempControlTable.Rows[i][10].ToString();
                                    _Helyrajziszam = TempControlTable.Rows[i][11].ToString();
                                    Elsodleges = (int)TempControlTable.Rows[i][3];
                                }
                            }
                            catch
                            { }
                        }
                        #endregion
                        vezetoVaros = ugyfelCim[5].ToString(); //Telepulesnev
                        vezetoUtca = ugyfelCim[2].ToString();
                        vezetoHrsz = ugyfelCim[6].ToString();
                        vezetoHrsz = ugyfelCim[3].ToString();

                        TelepulesNev = TelepulesNev.Replace(".", "");
                        vezetoUtca = vezetoUtca.Replace(".", "");
                        TelepulesNev = TelepulesNev.Replace(" ", "");
                        vezetoUtca = vezetoUtca.Replace(" ", "");

                        if (Elsodleges == 0)
                        {
                            if (uthelyTelepulesnev == vezetoVaros && TelepulesNev == vezetoUtca)
                            {
                                return true;
                            }
                            else
                            {
                                this.MyMasterPage.setLBLMessage("A Gyermek lakhelye nem egyezik meg a Képviselő lakhelyével!", false);
                                return false;
                            }
                        }
                        else
                        {
                            if (uthelyTelepulesnev == vezetoVaros && _Helyrajziszam.ToString() == vezetoHrsz.ToString())
                            {
                                return true;
                            }
                            else
                            {
                                this.MyMasterPage.setLBLMessage("A Gyermek lakhelye nem egyezik meg a Képviselő lakhelyével!", false);
                                return false;
                            }
                        }
                    }

                }
            }
            else
            {
                return true;
            }
            return true;
        }

        /// <summary>
        /// The three groups together must be empty or 16 or 24 characters, and any non-empty group
        /// must have at least 8. For example, "12345678" + "12345678" + "" passes the length rules.
        /// The checksum message blocks saving only when the check box is ticked. On success the
        /// groups are joined back into one field.
        /// </summary>
        private bool SzlaEll()
        {
            string data = this.TextBoxDBSzla1.Text + this.TextBoxDBSzla2.Text + this.TextBoxDBSzla3.Text;
            if (data.Length == 0)
            {
                this.concatBankAccount();
                return true;
            }

            if (data.Length != 16 && data.Length != 24)
            {
                this.MyMasterPage.setLBLMessage("A számlaszámnak 16 vagy 24 számjegyűnek kell lennie!", false);
                return false;
            }

            if (this.TextBoxDBSzla1.Text.Length > 0 && this.TextBoxDBSzla1.Text.Length < 8)
            {
                this.MyMasterPage.setLBLMessage("A számlaszám számjegyei csak 8-as csoportokban szerepelhetnek!", false);
                return false;
            }
            if (this.TextBoxDBSzla2.Text.Length > 0 && this.TextBoxDBSzla2.Text.Length < 8)
            {
                this.MyMasterPage.setLBLMessage("A számlaszám számjegyei csak 8-as csoportokban szerepelhetnek!", false);
                return false;
            }
            if (this.TextBoxDBSzla3.Text.Length > 0 && this.TextBoxDBSzla3.Text.Length < 8)
            {
                this.MyMasterPage.setLBLMessage("A számlaszám számjegyei csak 8-as csoportokban szerepelhetnek!", false);
                return false;
            }
            string msg = Fuggvenyek.StringFunctions.EllenorzoFuggvenyek.szlaEllString(data);

            if (this.GraphicalCheckBoxSzlaCheck.Checked && msg != null)
            {
                this.MyMasterPage.setLBLMessage(msg, false);
                return false;
            }
            this.concatBankAccount();
            return true;
        }

        /// <summary>
        /// Passes while the TAJ panel is hidden or "not needed" is ticked. An empty number only
        /// raises a browser alert and the save goes on; a filled number must pass tajEllString.
        /// </summary>
        private bool tajEll()
        {
            if (!PanelTAJSzam.Visible)
            {
                return true;
            }
            if (this.InputTextTAJSzam.Text.Equals("") && !GraphicalCheckBoxTAJNemKell.Checked)
            {
                string message = "Nincs kitöltve a TAJ szám!";
                Page.ClientScript.RegisterStartupScript(GetType(), "myalert", "alert('" + message + "');", true);
            }
            else
            {
                if (GraphicalCheckBoxTAJNemKell.Checked)
                {
                    return true;
                }
                string msg = Fuggvenyek.StringFunctions.EllenorzoFuggvenyek.tajEllString(this.InputTextTAJSzam.Text);
                if (msg != null)
                {
                    this.MyMasterPage.setLBLMessage(msg, false);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Counts other non-spoiled clients whose TAJ, full name and birth date match through LIKE,
        /// leaving out the selected record (or a fixed ID when none is selected). Saving is blocked
        /// only in modal mode when more than one match is found; the confirm popup is then shown.
        /// For example, one match passes and two matches in a modal window show the popup.
        /// </summary>
        private bool UgyfelEllenOrzes(SqlConnection con)
        {
            SqlParameter[] queryParameters = new SqlParameter[] { 
                new SqlParameter("@TajSzam", System.Data.SqlDbType.VarChar,-1)
                ,new SqlParameter("@UgyfelNev", System.Data.SqlDbType.VarChar,200)
                ,new SqlParameter("@SzulIdo", System.Data.SqlDbType.VarChar,-1) 
                ,new SqlParameter("@UgyfelID", System.Data.SqlDbType.VarChar,-1)
            };
            queryParameters[0].Value = this.InputTextTAJSzam.Text;
            queryParameters[1].Value = this.InputTextVez_Nev.Text + " " + this.InputTextUto_Nev.Text;
            queryParameters[2].Value = this.InputDateSzulIdo.IsFilled ? this.InputDateSzulIdo.Text : string.Empty;
            queryParameters[3].Value = MyMasterControl.getSelectedID() as object == null ? "-112" : MyMasterControl.getSelectedID();


            DataTable count = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con,
                        @"SELECT COUNT(*) FROM SzeUgyfel AS U 
                WHERE U.Rontott = 0 AND U.TAJSzam LIKE @TajSzam AND U.UgyfelNev LIKE @UgyfelNev AND U.SzulIdo = @SzulIdo AND U.UgyfelID <> @UgyfelID",
            queryParameters);

            if (int.Parse(count.Rows[0][0].ToString()) > 0)
            {
                if (this.MyMasterControl.isModal())
                {
                    if (int.Parse(count.Rows[0][0].ToString()) > 1)
                    {
                        this.ModalPopupExtenderMaster_Button.Show();
                        this.plUgyfelConfirm.Enabled = true;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Applies only when the family and both representative panels are visible and both names
        /// are filled; the two representatives must then be different clients.
        /// </summary>
        private bool ValidateKepviselok()
        {
            if (!this.PanelCsaladiAdatok.Visible || this.PanelkepviseloA.Visible == false || !this.PanelkepviseloB.Visible)
            {
                return true;
            }
            if (TextBoxInPairsKepviseloID2.Text.Equals(string.Empty) || TextBoxInPairsKepviseloID1.Text.Equals(string.Empty))
            {
                return true;
            }
            if (TextBoxInPairsKepviseloID1.TextId.Equals(TextBoxInPairsKepviseloID2.TextId))
            {
                MyMasterPage.setLBLMessage("Nem lehet azonos a két képviselő.",false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Before a record is marked spoiled, it first updates spouse links and then checks for
        /// related rows. It returns the first count query template, still containing {0}, whose
        /// count is above 0, which names the blocking table; "" means nothing references the
        /// client. The shared list always runs; then list 2 runs when adatbazis is 0, otherwise
        /// list 3.
        /// </summary>
        public string CheckUgyfelBeforeRontott(int adatbazis, string selectedID)
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open)) con.Open();

                csaladiAllapotBeallit(con, new string[] { "hajadon", "nőtlen", "özvegy", "egyedülálló", "elvált" }.Contains(InputDropDownCsalAllapot.Text), selectedID);

                List<string> ugyfelControl1 = new List<string>(){
                 "SELECT COUNT(*) FROM Ell_visszafizetve WHERE UgyfelID = {0}"
                ,"SELECT COUNT(*) FROM PTREllatas WHERE UgyfelID = {0}"
                ,"SELECT COUNT(*) FROM PtrRelacio WHERE UgyfelID = {0}"
                ,"SELECT COUNT(*) FROM PugyPenzugy WHERE CimzettUgyfelID = {0}"
                ,"SELECT COUNT(*) FROM PugyLevonas WHERE CelUgyfelID = {0}"
                ,"SELECT COUNT(*) FROM SzeCsaladTag WHERE UgyfelID = {0}"
                ,"SELECT COUNT(*) FROM SzeIngatlanCim WHERE UgyfelID = {0}"
                ,"SELECT COUNT(*) FROM SzeTag WHERE TagID = {0}"
                ,"SELECT COUNT(*) FROM SzeUgyfelJovedelem WHERE UgyfelID = {0}"
                ,"SELECT COUNT(*) FROM SzeUgyfelKirendelteg WHERE UgyfelID = {0}"
                ,"SELECT COUNT(*) FROM SzeUgyfelSzakkepzettseg WHERE UgyfelID = {0}"
                ,"SELECT COUNT(*) FROM SzeVeszUgyfel WHERE UgyfelID = {0}"
                };
                List<string> ugyfelControl2 = new List<string>(){
                 "SELECT COUNT(*) FROM EllLftUgyfelParam WHERE TagID = {0}"
                ,"SELECT COUNT(*) FROM GYVSzunideiEtkeztetes WHERE UgyfelID = {0}"
                ,"SELECT COUNT(*) FROM EllKerelem WHERE (UgyfelID = {0} OR KerelmezoID = {0})"
                ,"SELECT COUNT(*) FROM EllFelvetel WHERE (UgyfelID = {0} OR PFelvUgyfelID = {0} OR KepviseloID = {0} OR Apolt_ID = {0})"
                ,"SELECT COUNT(*) FROM GyamIntezkedes WHERE (SzeUgyfelID = {0} OR KepviseloID = {0} OR Elhelyezes_UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM SzeUgyfel WHERE (Eltartasra_Kotelezett = {0}  OR HazastarsElettarsID = {0} OR Kepviselo2 = {0} )"
                };
                List<string> ugyfelControl3 = new List<string>(){
                "SELECT COUNT(*) FROM EllFelvetel WHERE (UgyfelID = {0} OR PFelvUgyfelID = {0} OR KepviseloID = {0} OR Apolt_ID = {0} OR KepviseltID = {0} OR VisszafizetoID = {0} )"
                ,"SELECT COUNT(*) FROM EllKerelem WHERE (UgyfelID = {0} OR KerelmezoID = {0} OR ApoltID = {0})"
                ,"SELECT COUNT(*) FROM EllRSZSUgyfelParam WHERE UgyfelID = {0}"
                ,"SELECT COUNT(*) FROM GyamIntezkedes WHERE (Elhelyezes_UgyfelID = {0} OR Kepviselo1 = {0} OR Kepviselo2 = {0} OR KepviseloID = {0} OR SzeUgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyamKezdemenyezes WHERE (KerelmezoID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivAllampValt WHERE (UgyfelID = {0} OR Kepviselo1ID = {0} OR Kepviselo2ID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivBuntetoEljarasok WHERE (GyermekID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivCsaladiPotlekSzamadas WHERE (SzamaEsetiGID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivCsaladiPotTermMain WHERE (EsetiGID = {0} OR Kepviselo1ID = {0} OR Kepviselo2ID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivCsaladTag WHERE (UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivCsalBelEr WHERE (BantalmazoID = {0} OR Kepviselo1ID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivCsalFogMain WHERE (CsalFogadoID = {0} OR Kepviselo1ID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivCsalJogallasMain WHERE (C_EsetiGID = {0} OR D_EsetiGID = {0} OR E_EsetiGID = {0} OR Kepviselo1ID = {0} OR MehmagAnya = {0} OR MehmagApa = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivCselKepNemEriTamttDonHozlMain WHERE (Kepviselo1ID = {0} OR Segito2ID = {0} OR SegitoID = {0} OR SegitsegreSzoruloID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivEletpKjMain WHERE (Kepviselo1ID = {0} OR Kepviselo2ID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivElovezetes WHERE (ElovezUgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivGondnoksagGondnKirend WHERE (GKirGondnokID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivGondnoksagMain WHERE (Kepviselo1ID = {0} OR TobbesGondnokID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivGyamGondAlattMain WHERE (HGyamID = {0} OR Kepviselo1ID = {0} OR Kepviselo2ID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyhivGyamKirendeles WHERE (GyermekID = {0} OR KepviseloID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivGyermekFoglalkEngMain WHERE (Kepviselo1ID = {0} OR Kepviselo2ID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivGyermekSzemSzabKorl WHERE (Kepviselo1ID = {0} OR Kepviselo2ID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivHazKotEng WHERE (AnyaKonyvVezetoID = {0} OR Ugyfel2ID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivIdeiglHatElhMain WHERE (Gondozas_TermSzemelyID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivIdeiglHatElhMegv WHERE (MUgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivIgazolatlanJelzesek WHERE (UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivIskolaztatasiSzunetMain WHERE (EsetiGID = {0} OR Kepviselo1ID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivJognyilCselkepKorlaGondnJavasolt WHERE (GondJavGondnokID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivJognyilCselkepKorlaMain WHERE (JogNyilAdoID = {0} OR Kepviselo1ID = {0} OR UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivkkVagyoniErtekuJog WHERE (JogNyilAdoEGyamID3 = {0} OR JogNyilAdoGondnok3 = {0} OR JogNyilAdoHGyamID3 = {0} )"
                ,"SELECT COUNT(*) FROM GyHivKkVagyoniIngatlan WHERE (JogNyilAdoEGyamID2 = {0} OR JogNyilAdoGondnok2 = {0} OR JogNyilAdoHGyamID2 = {0} )"
                ,"SELECT COUNT(*) FROM GyHivKkVagyoniIngosag WHERE (JogNyilAdoEGyamID = {0} OR JogNyilAdoGondnok = {0} OR JogNyilAdoHGyamID = {0} )"
                ,"SELECT COUNT(*) FROM GyHivKkVagyoniMain WHERE (Kepviselo1ID = {0} OR UgyfelID = {0} OR VagyonKezeloID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivNevelesbeVettMain WHERE (Kepviselo1ID = {0} OR MPPartfogoID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivNevezettGyamMain WHERE (GyamsKizartID = {0} OR GyermekID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivNevFelugyeletMain WHERE (Kepviselo1ID = {0} OR Kepviselo2ID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivNevValt WHERE (Kepviselo1ID = {0} OR Kepviselo2ID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivNevVetMPFelulv WHERE (FelulvMPPartfogoID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivOrokbefFelbontasMain WHERE (Orokbefogado1ID = {0} OR Orokbefogado2ID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivOrokbefGyerOrokbefNyilvMain WHERE (EsetiGID = {0} OR GondozoID = {0} OR Kepviselo1ID = {0} OR Kepviselo2ID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivOrokbefMegismeres WHERE (Kepviselo1ID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyhivOrokbefogadas WHERE (AnyaID = {0} OR ApaID = {0} OR KepviseloID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyhivOrokbefogadasElott WHERE (UgyfelID = {0} OR UgyfelTarsID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivOtthonTerTam WHERE (UtogondozoID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivSzuloiFelugyeletMain WHERE (Kepviselo1ID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivSzuloiHazElhagyasMain WHERE (BefogadoID = {0} OR Kepviselo1ID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivSzuloiKapcsolatt WHERE (KapcstJogosultID = {0} OR Kepviselo1ID = {0} OR Kepviselo2ID = {0} OR KozvEKozvID = {0} OR PanaszTevo = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivTamttDonHozlFelulv WHERE (FelulvFelmentettID = {0} OR FelulvSegitoID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivTerhessegetEltitkoloValsaghelyzetbenLevoVarandosAnyaEsSzuletendoGyermekeMain WHERE (Kepviselo1ID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivUtoGGondozasMain WHERE (Kepviselo1ID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivUtogondozoiMain WHERE (ElhelyezesTermID = {0} OR GondnokID = {0} OR Kepviselo1ID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivVedelembeVetelMain WHERE (CsaladGondozoID = {0} OR GyermekOrvosID = {0} OR Kepviselo1ID = {0} OR Kepviselo2ID = {0} OR MPPartfogoID = {0} OR UgyfelID = {0} OR VedonoID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivVedVetMPFelulv WHERE (FelulvMPPartfogoID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivVeglKulfTavMain WHERE (JogNyilatkTevoID = {0} OR Kepviselo1ID = {0} OR UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GyHivVeszUgyfelMain WHERE (UgyfelID= {0} )"
                ,"SELECT COUNT(*) FROM GYJVedelembeVett WHERE (Ugyfelid= {0} )"
                ,"SELECT COUNT(*) FROM JogiSzemely WHERE (VezetoID = {0} )"
                ,"SELECT COUNT(*) FROM SzeUgyfel WHERE ( Eltartasra_Kotelezett = {0} OR HazastarsElettarsID = {0} OR Kepviselo2 = {0} OR KepviseloID = {0} )"
                ,"SELECT COUNT(*) FROM SzeUgyfelJov WHERE (UgyfelID = {0} )"
                ,"SELECT COUNT(*) FROM GyamSzemelyek WHERE SzeUgyfelID = {0}"
                };
                int count = 0;
                foreach (string item in ugyfelControl1)
                {
                    count = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, string.Format(item, selectedID), null, "COLUMN1", false);
                    if (count > 0)
                    {
                        return item;
                    }
                }
                if (adatbazis == 0)
                {
                    foreach (string item in ugyfelControl2)
                    {
                        count = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, string.Format(item, selectedID), null, "COLUMN1", false);
                        if (count > 0)
                        {
                            return item;
                        }
                    }
                }
                else
                {
                    foreach (string item in ugyfelControl3)
                    {
                        count = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, string.Format(item, selectedID), null, "COLUMN1", false);
                        if (count > 0)
                        {
                            return item;
                        }
                    }
                }
            }
            return "";
        }

        #region PrintFunctions
        /// <summary>
        /// Stores a command that selects the chosen client for the report page, then opens the
        /// registration sheet. Module "17" opens its own sheet under another path.
        /// </summary>
        protected void PrintRegistrationPage(object sender, EventArgs e)
        {
            SqlCommand currentPrintCommand = new SqlCommand();
            currentPrintCommand.CommandText = string.Format("SELECT * FROM SzeUgyfel u WHERE u.UgyfelID={0}", MyMasterControl.getSelectedID());
            ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), currentPrintCommand);
            if (Modul != "17")
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(
                    this.Page,
                    "../../../pages/WinIKSZ_Szoc/report/UgyfelTorzslap.aspx?MODAL=1",
                    1000, 670, '1', '0', '0');
            }
            else
            {
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(
                    this.Page,
                    "../../../../pages/GyamHivatal/report/GyHivUgyfelTorzslap.aspx?MODAL=1",
                    1000, 670, '1', '0', '0');

            }
        }

        /// <summary>
        /// Does nothing until the filter has stored its data source in Session. It rebuilds the
        /// filtered query, keeps text from "u.UgyfelID" up to ORDER BY and prefixes "SELECT", so
        /// the report gets a list that starts with the IDs. Both markers must be present. More than
        /// 250 rows are refused.
        /// </summary>
        protected void PrintRegistrationPages(object sender, EventArgs e)
        {
            if (Session[SzukitoControl.getSESSION_SzukitoGridDataSource("SzeUgyfel", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(this.Page))] == null)
            {

            }
            else
            {
                SqlCommand sqlCom = this.SzukitoControlMaster.Szukites_Panel_SQL_Create(GridViewData, (SqlDataSource)Session[SzukitoControl.getSESSION_SzukitoGridDataSource("SzeUgyfel", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(this.Page))], false, MyMasterControl.getWhere_plus());
                int firstIndOfUId = sqlCom.CommandText.IndexOf("u.UgyfelID");
                sqlCom.CommandText = "SELECT " + sqlCom.CommandText.Substring(firstIndOfUId, sqlCom.CommandText.IndexOf("ORDER BY") - firstIndOfUId);
                SqlParameter[] paramArray = null;
                if (sqlCom.Parameters != null && sqlCom.Parameters.Count > 0)
                {
                    paramArray = Fuggvenyek.DBFuncs.copyParam(sqlCom.Parameters);
                }
                DataTable ugyfelReaders = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sqlCom.CommandText, paramArray, null, null, null, 300000);
                if (ugyfelReaders != null && ugyfelReaders.Rows.Count > 250)
                {
                    MyMasterPage.setLBLMessage("Túl sok ügyfél, kérem szűkítsen", false);
                    return;
                }

                ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), sqlCom);
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(
                    this.Page,
                    "../../../../pages/WinIKSZ_Szoc/report/UgyfelTorzslap.aspx?MODAL=1",
                    1000, 670, '1', '0', '0');
            }
        }

        /// <summary>
        /// Uses the filtered query without its ORDER BY. Up to 1000 clients may be printed, with a
        /// long command timeout for the count.
        /// </summary>
        protected void PrintAddressList(object sender, EventArgs e)
        {
            if (Session[SzukitoControl.getSESSION_SzukitoGridDataSource("SzeUgyfel", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(this.Page))] == null)
            {

            }
            else
            {
                SqlCommand sqlCom = this.SzukitoControlMaster.Szukites_Panel_SQL_Create(GridViewData, (SqlDataSource)Session[SzukitoControl.getSESSION_SzukitoGridDataSource("SzeUgyfel", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(this.Page))], false, MyMasterControl.getWhere_plus());
                sqlCom.CommandText = sqlCom.CommandText.Substring(0, sqlCom.CommandText.IndexOf("ORDER BY"));

                SqlParameter[] paramArray = null;
                if (sqlCom.Parameters != null && sqlCom.Parameters.Count > 0)
                {
                    paramArray = Fuggvenyek.DBFuncs.copyParam(sqlCom.Parameters);
                }
                DataTable ugyfelReaders = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sqlCom.CommandText, paramArray, null, null, null, 300000);
                if (ugyfelReaders != null && ugyfelReaders.Rows.Count > 1000)
                {
                    MyMasterPage.setLBLMessage("Túl sok ügyfél, kérem szűkítsen", false);
                    return;
                }

                ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), sqlCom);
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(
                    this.Page,
                    "../../../../pages/WinIKSZ_Szoc/report/ugyfelcimreport.aspx?MODAL=1",
                    1000, 670, '1', '0', '0', true);
            }
        }

        /// <summary>
        /// Prints the full filtered list with no row limit; it also needs the stored filter data
        /// source and an ORDER BY in the query.
        /// </summary>
        protected void onPrint(object sender, EventArgs e)
        {
            if (Session[SzukitoControl.getSESSION_SzukitoGridDataSource("SzeUgyfel", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(this.Page))] == null)
            {

            }
            else
            {
                SqlCommand sqlCom = this.SzukitoControlMaster.Szukites_Panel_SQL_Create(GridViewData, (SqlDataSource)Session[SzukitoControl.getSESSION_SzukitoGridDataSource("SzeUgyfel", SzukitoControlMaster.ID, Fuggvenyek.PageAndBrowserFunctions.PageisModal(this.Page))], false, MyMasterControl.getWhere_plus());
                sqlCom.CommandText = sqlCom.CommandText.Substring(0, sqlCom.CommandText.IndexOf("ORDER BY"));
                ServerVariables.Store.storeReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString(), sqlCom);
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(
                    this.Page,
                    "../../../pages/WinIKSZ_Szoc/report/ugyfelekreport.aspx?MODAL=1",
                    1000, 670, '1', '0', '0', true);
            }
        }
        #endregion

        /// <summary>
        /// Splits the stack trace on the localized markers "a következő helyen:" and "hely:" and
        /// rebuilds it with alternating prefixes and line breaks. The label shows the given message
        /// or a default text.
        /// </summary>
        public void SetExceptionLabel(Exception ex, string message = null)
        {
            string exceptionMessage = "";

            string[] stackStringMessage = ex.StackTrace.Split(new string[] { "a következő helyen:", "hely:" }, StringSplitOptions.None);
            if (stackStringMessage != null && stackStringMessage.Length > 1)
            {
                bool first = true;

                foreach (string exceptionRow in stackStringMessage)
                {
                    if (!string.IsNullOrEmpty(exceptionRow.Trim()))
                    {
                        exceptionMessage += (first ? "a következő helyen: " : "hely:") + "<br/>" + exceptionRow + "<br/>";
                        first = !first;
                    }
                }
            }
            else
            {
                exceptionMessage = ex.StackTrace;
            }

            this.setLBLMessage(string.Format("{0}", message ?? "A művelet közben hiba történt!"));
        }

        public void setMustBirthplace()
        {
            this.RequiredFieldValidatorSzulHe.Enabled = true;
            this.ValidatorCalloutExtenderSzulHe.Enabled = true;
            Fuggvenyek.Control_Functions.setKotelezo(this.Label_SzulHely);
        }
        /// <summary>
        /// With the default true the birth date becomes mandatory; institution-worker and tenant
        /// modes pass false.
        /// </summary>
        public void setMustBirthDay(bool must = true)
        {
            this.InputDateSzulIdo.Must = must;
        }

        /// <summary>
        /// With plus true the new text is appended after a line break instead of replacing the
        /// label's text.
        /// </summary>
        public void setLBLMessage(string LBLMessage, bool plus = false)
        {
            this.LBLMessage.Text = (plus == true ? this.LBLMessage.Text + "<br/>" : "") + LBLMessage;
            this.LBLMessage.Visible = true;
        }

        /// <summary>
        /// For database type 1 the type list is hidden and filled with a blank item and the 15
        /// letters of the string. Type 0 shows it and makes it required. The three named types are
        /// then loaded through loadFromArray. Module 13 makes both education lists visible and
        /// required; both get Igen/Nem.
        /// </summary>
        private void dataSourceCharge()
        {
            if (MyMasterPage.getDBTipus() == 1)
            {
                InputDropDownTipusID.Visible = false;
                this.InputDropDownTipusID.Items.Add(new ListItem(string.Empty, string.Empty));
                string str = "ABCDEFGHJKLMOPQ";
                foreach (char c in str)
                {
                    this.InputDropDownTipusID.Items.Add(new ListItem(c + string.Empty, c + string.Empty));
                }
            }
            if (MyMasterPage.getDBTipus() == 0)
            {
                InputDropDownTipusID.Visible = true;
                InputDropDownTipusID.Required = true;
            }

            InputDropDownTipusID.loadFromArray(new string[,] { { "Képviselő", "K" }, { "Gyermek", "L" }, { "Egyéb", "J" } });

            if (MyMasterPage.getModulID().ToString() == 13.ToString())
            {
                KozepfokuOktInputDropDown.Visible = true;
                KozepfokuOktInputDropDown.Required = true;
                FelsofokuOktInputDropDown.Visible = true;
                FelsofokuOktInputDropDown.Required = true;
            }

            KozepfokuOktInputDropDown.loadFromArray(new string[,] {
                    { "Igen", "1" },
                    { "Nem", "0" }
            });

            FelsofokuOktInputDropDown.loadFromArray(new string[,] {
                    { "Igen", "1" },
                    { "Nem", "0" }
            });
        }

        /// <summary>
        /// An existing record whose title is "letelepedett", "bevándorolt" or "Nem Aktív elem" gets
        /// the eight-item list, so its saved value stays selectable. Other existing records and new
        /// records get the six current titles.
        /// </summary>
        private void LoadInputDropDownMoTartozkodasJogcimID(SqlConnection con, string JogcimString)
        {
            string selectedID = string.Empty;
            if (MyMasterControl.getSelectedID() as Object != null)
            {
                selectedID = MyMasterControl.getSelectedID().ToString();
            }
            if (selectedID != "")
            {
                if (JogcimString != "letelepedett" && JogcimString != "bevándorolt" && JogcimString != "Nem Aktív elem")
                {
                    DataTable reader = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                        con, string.Format(@"
                    SELECT MEGNEVEZES, ID FROM SzeMoTartozkodasJogcim WHERE 
                        MEGNEVEZES in (
                            'huzamos tartózkodási jogosultsággal rendelkező'
                            ,'menekült'
                            ,'oltalmazott'
                            ,'hontalan'
                            ,'szabad mozgás és tartózkodás jogával rendelkező'
                            ,'eu kék kártyával rendelkező'
                        )
                    ORDER BY 1", WinIKSZ.GetModulBit().ToString())
                    );
                    this.InputDropDownMoTartozkodasJogcimID.loadFromDataTable(reader);
                }
                else
                {
                    DataTable reader = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                        con, string.Format(@"
                    SELECT MEGNEVEZES, ID FROM SzeMoTartozkodasJogcim WHERE 
                        MEGNEVEZES in (
                            'bevándorolt'
                            ,'huzamos tartózkodási jogosultsággal rendelkező'
                            ,'menekült'
                            ,'oltalmazott'
                            ,'hontalan'
                            ,'letelepedett'
                            ,'szabad mozgás és tartózkodás jogával rendelkező'
                            ,'eu kék kártyával rendelkező'
                        )
                    ORDER BY 1", WinIKSZ.GetModulBit().ToString())
                    );
                    this.InputDropDownMoTartozkodasJogcimID.loadFromDataTable(reader);
                }
            }
            else
            {
                DataTable reader = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                            con, string.Format(@"
                    SELECT MEGNEVEZES, ID FROM SzeMoTartozkodasJogcim WHERE 
                        MEGNEVEZES in (
                            'huzamos tartózkodási jogosultsággal rendelkező'
                            ,'menekült'
                            ,'oltalmazott'
                            ,'hontalan'
                            ,'szabad mozgás és tartózkodás jogával rendelkező'
                            ,'eu kék kártyával rendelkező'
                        )
                    ORDER BY 1", WinIKSZ.GetModulBit().ToString())
                        );
                this.InputDropDownMoTartozkodasJogcimID.loadFromDataTable(reader);
            }
        }

        /// <summary>
        /// Loads the lookup lists on the open connection during the first request: titles, all
        /// eight residence titles, two lower-cased family statuses, selected education levels,
        /// module address types for both address lists, offices for both office lists, and the
        /// first citizenship starting with "Magyar" as the default for new clients.
        /// </summary>
        private void dataSourceCharge(SqlConnection con)
        {
            DataTable titulusok = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT MEGNEVEZES,ID FROM SzeTitulus ORDER BY MEGNEVEZES");
            this.InputDropDownTitulus.loadFromDataTable(titulusok);
            DataTable allampolgarsagok = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(@"
                        SELECT MEGNEVEZES, ID FROM SzeMoTartozkodasJogcim WHERE 
                            MEGNEVEZES in (
                                'huzamos tartózkodási jogosultsággal rendelkező'
                                ,'bevándorolt'
                                ,'menekült'
                                ,'oltalmazott'
                                ,'hontalan'
                                ,'letelepedett'
                                ,'szabad mozgás és tartózkodás jogával rendelkező'
                                ,'eu kék kártyával rendelkező'
                            )
                        ORDER BY 1", WinIKSZ.GetModulBit().ToString()));
            this.InputDropDownMoTartozkodasJogcimID.loadFromDataTable(allampolgarsagok);

            // The family-status list is loaded with only the single and the spouse/partner
            // statuses, the same two that csaladiAllapotBeallit assigns.
            this.InputDropDownCsalAllapot.Required = this.InputDropDownCsalAllapot.Visible = true;
            this.InputDropDownCsalAllapot.loadFromDataTable(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, @"
                SELECT DISTINCT lower(megnevezes) megnevezes, id FROM szecsalallapot
                WHERE MEGNEVEZES LIKE 'egyedülálló' OR MEGNEVEZES LIKE '%házastárs%élettárs%' "));

            this.InputDropDownVegzettsegID.loadFromDataTable(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>
                    (con, @"
                        SELECT LOWER(MEGNEVEZES) MEGNEVEZES, id 
                        FROM SzeVegzettseg 
                          WHERE Ours is not null AND MEGNEVEZES IN('Általános iskola nyolc osztálya','Általános iskola nyolc osztályánál kevesebb','érettségire épülő befejezett OKJ iskola','befejezett szakközépiskola','befejezett gimnázium','befejezett szakmunkásképző iskola, szakiskola','felsőfokú iskola (főiskola, egyetem)') ORDER BY Megnevezes"));
            string utalasiCimTipusCommand = string.Format(SQL_CIMTIPUS_ALL2, WinIKSZ.GetModulBit().ToString());
            Fuggvenyek.Control_Functions.fillControl(con, this.DropDownListUtalasiCimTipus, utalasiCimTipusCommand, "ID", string.Empty, true);
            this.InputDropDownCimTipusID.loadFromSql(con, utalasiCimTipusCommand);

            DataTable kirendeltsegek = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, string.Format(
                "SELECT DISTINCT Name,ID FROM szeKirendelteg WHERE (1=1) ORDER BY Name"
                , WinIKSZ.GetModulBit().ToString()));

            this.InputDropDownKirendeltseg.loadFromDataTable(kirendeltsegek);
            this.InputDropDownKirendeltsegFelt.loadFromDataTable(kirendeltsegek);

            DataTable def_allamolgarsag = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, "SELECT ID,MEGNEVEZES FROM SzeAllampolgarsag WHERE MEGNEVEZES Like 'Magyar%'");

            if (def_allamolgarsag != null && def_allamolgarsag.Rows.Count > 0)
            {
                this.default_allamolgarsag = new Allampolgarsag()
                {
                    ID = def_allamolgarsag.Rows[0]["ID"].ToString(),
                    Megnevezes = def_allamolgarsag.Rows[0]["MEGNEVEZES"].ToString()
                };
            }
        }


        #region CompletEventHandling
        /// <summary>
        /// Callback that SelectedIndexChanged calls with its open connection after loading a
        /// record. A null value is skipped.
        /// </summary>
        private MasterControl.PlusEventCon myConnAtadas;

        /// <summary>
        /// Lets a page attach its own loading step to record selection so it can reuse the same
        /// connection.
        /// </summary>
        public MasterControl.PlusEventCon ConnAtadas
        {
            get
            {
                return myConnAtadas;
            }
            set
            {
                myConnAtadas = value;
            }
        }
        #endregion
    }
}
