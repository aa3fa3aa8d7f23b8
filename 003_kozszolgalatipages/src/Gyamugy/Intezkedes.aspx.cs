/*
 * Drives an ASP.NET Web Forms page that lists GyamIntezkedes records in a grid and edits one
 * record at a time through the master page's MasterControl. Page_Load runs on every request and
 * wires the browse pop-ups, the toolbar buttons and the dropdown events. The master control then
 * raises OnNew, OnPost, OnEdit, OnCancel, OnBack or GridViewData_SelectedIndexChanged. Whenever
 * the selected EllForma changes, changeEllForma recomputes the visibility that depends on it and
 * refills the EllJogcim list. The termination state is shared between requests through the
 * SESSION_MEGSZUNTET session flag and the VIEWS_OLDDONTES view-state entry. Defaults for new
 * records go through SerializeSettings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace kozszolgalati.pages.Gyamugy
{
    /// <summary>
    /// Implements Classes.ISettings through SerializeSettings, which the handlers call with READ or
    /// WRITE to load or store defaults for the EllForma and Dolgozo dropdowns. The page depends on
    /// its master being Szoc.WinIKSZ: Page_Load casts Page.Master to that type, so any other master
    /// page throws InvalidCastException.
    /// </summary>
    public class Intezkedes : System.Web.UI.Page, Classes.ISettings
    {


        #region private readonly
        /// <summary>
        /// Session key for the termination flag that IsMegszuntetve reads. OnMegszuntetes writes
        /// "1", and so does record selection when the loaded decision is "4". OnMegszVisszavon,
        /// OnNew and selecting a record with any other decision write "0". Page_Load reads it on
        /// later postbacks to keep the termination fields shown or hidden.
        /// </summary>
        public readonly string SESSION_MEGSZUNTET = "SESSION_MEGSZUNTET";
        /// <summary>
        /// View-state key for the decision value in force before the user pressed termination or
        /// placement. GridViewData_SelectedIndexChanged stores the loaded record's decision here
        /// and OnNew stores "1". OnMegszVisszavon and OnVisszavonas read it back to restore
        /// DropDownListDBGyamDontesID.
        /// </summary>
        readonly string VIEWS_OLDDONTES = "VIEWS_OLDDONTES";
        /// <summary>
        /// These two EllForma values are compared with DropDownListEllFormaID.SelectedValue. When
        /// either one is selected, DIV_EsetiJogallas is shown; otherwise it is hidden. OnNew,
        /// changeEllForma and record selection all apply this same test.
        /// </summary>
        public readonly string ID_OVODAZTATASI_FELFUGG = "16006";
        public readonly string ID_OVODAZTATASI_SZUNET = "16007";
        /// <summary>
        /// Lower-case prefixes matched with StartsWith against the lower-cased text of the selected
        /// EllForma item. NAME_VEDVET shows DIV_VedVet. NAME_IDELH, NAME_IDELH2 and NAME_ATMG show
        /// the placement section through setElhelyezesVisible. NAME_ISK switches the termination
        /// labels in changeEllForma. StartsWith(string) compares using the current culture.
        /// </summary>
        public readonly string NAME_VEDVET = "védelembe";
        public readonly string NAME_IDELH = "ideiglenes hatályú elh";
        public readonly string NAME_IDELH2 = "ideiglenes elh";
        public readonly string NAME_ATMG = "átmeneti gond";
        public readonly string NAME_ISK = "iskoláztatási";
        /// <summary>
        /// Registry keys passed to Fuggvenyek.Registry by SerializeSettings. KEY_CLASS is the owner
        /// argument; the two paths hold the last EllForma and Dolgozo selections, which OnNew
        /// preselects.
        /// </summary>
        readonly string KEY_CLASS = "Intezkedes";
        readonly string KEY_INTEZKEDES = "settings/defaults/intezkedes";
            readonly string KEY_DOLGOZO = "settings/defaults/dolgozo";
        #endregion

        #region nonstatic properties
        /// <summary>
        /// True only when the session entry under SESSION_MEGSZUNTET equals "1"; a missing entry
        /// (null) or "0" reads as not terminated. It passes MyMasterPage to the session helper, so
        /// it only makes sense once Page_Load has assigned that field.
        /// </summary>
        private bool IsMegszuntetve { get {
                var ret = Fuggvenyek.SessionFunctions.getStatSessionOnPage<string>(this.MyMasterPage, this.SESSION_MEGSZUNTET);
                return ret != null && ret == "1";
            } 
             }
        #endregion
        /// <summary>
        /// The master page and its master control are assigned at the start of Page_Load, and the
        /// event handlers use them afterwards. They are null until Page_Load has run.
        /// </summary>
        kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Print-on-save checkbox created by CheckBoxAddfirst in Page_Load. OnNew and record
        /// selection show it; OnPost, OnEdit, OnBack and OnCancel hide it. When it is ticked,
        /// OnPost and OnEdit open the document browser for the saved record. Every use checks it
        /// for null first.
        /// </summary>
        System.Web.UI.WebControls.CheckBox CTRLPrintFirstOccasion;

        #region controls
        protected System.Web.UI.WebControls.Panel PanelKodtarak;
        protected System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected System.Web.UI.WebControls.GridView GridViewData;
        protected System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected System.Web.UI.WebControls.Panel PanelAdatok;
        protected System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected System.Web.UI.WebControls.Label LiteralKezdemenyezesID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKezdemenyezesID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlKezdemenyezesIDBrowse;
        protected System.Web.UI.WebControls.Label LabelSzeUgyfelID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsSzeUgyfelID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlSzeUgyfelIDBrowse;
        protected System.Web.UI.WebControls.RequiredFieldValidator ValSzeUgyfelID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender1;
        protected System.Web.UI.WebControls.Literal Literal2;
        protected BelneDex.TextBoxInPairs TextBoxInPairsAdatok1;
        protected System.Web.UI.WebControls.Literal Liter;
        protected BelneDex.TextBoxInPairs TextBoxInPairsAdatok2;
        protected System.Web.UI.WebControls.Label LabelKezdemenyezo;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKepviseloID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlKepviseloIDBrowse;
        protected System.Web.UI.WebControls.Literal Lit1;
        protected BelneDex.TextBoxInPairs TextBoxInPairsJogiSzemelyID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlJogiSzemelyIDBrowse;
        protected System.Web.UI.WebControls.Literal Lit2;
        protected BelneDex.TextBoxInPairs TextBoxInPairsJogiSzemelyID2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DIVKepviselok;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKepviselo1;
        protected System.Web.UI.WebControls.RadioButtonList RBKepviselo;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlKepviselo1Browse;
        protected BelneDex.TextBoxInPairs TextBoxInPairsKepviselo2;
        protected System.Web.UI.WebControls.RadioButtonList RBKepviselo2;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlKepviselo2Browse;
        protected BelneDex.TextBoxDB TextBoxDBKepviselo1;
        protected BelneDex.TextBoxDB TextBoxDBKepviselo2;
        protected BelneDex.TextBoxDB TextBoxDBKepviselo1Titulus;
        protected BelneDex.TextBoxDB TextBoxDBKepviselo2Titulus;
        protected System.Web.UI.WebControls.Label LabelHatarozatszam;
        protected BelneDex.TextBoxDB TextBoxDBHatarozatszam;
        protected System.Web.UI.WebControls.RequiredFieldValidator ValHatarozatszam;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender2;
        protected System.Web.UI.WebControls.Label LabelMegallapit;
        protected BelneDex.TextBoxDB TextBoxDBKezdete;
        protected AjaxControlToolkit.CalendarExtender CalendarExtenderTextBoxDBKezdete;
        protected System.Web.UI.WebControls.RequiredFieldValidator ValKezdete;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender3;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender7;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
        protected System.Web.UI.WebControls.SqlDataSource SqlDataSource_DropDownListEllFormaID;
        protected System.Web.UI.WebControls.Label LabelEllFormaID;
        protected System.Web.UI.WebControls.DropDownList DropDownListEllFormaID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlEllFormaIDBrowse;
        protected System.Web.UI.WebControls.RequiredFieldValidator ValEllForma;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender4;
        protected BelneDex.TextBoxDB TextBoxDBEllJogcimID;
        protected System.Web.UI.WebControls.Label LabelEllJogcimID;
        protected BelneDex.DropDownListDB DropDownListDBEllJogcimID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlJogcimIDBrowse;
        protected System.Web.UI.WebControls.RequiredFieldValidator ValEllJogcimID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender5;
        protected System.Web.UI.WebControls.Label LabelDontes;
        protected BelneDex.DropDownListDB DropDownListDBGyamDontesID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton BElhelyezve;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton BVisszavonas;
        protected System.Web.UI.WebControls.Literal Literal9;
        protected BelneDex.TextBoxDB TextBoxDBJogeroreEmelkedesDatuma;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender4;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender9;
        protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
        protected System.Web.UI.WebControls.SqlDataSource SqlDataSource_DropDownListDBDolgozoID;
        protected System.Web.UI.WebControls.Label LabelUgyint;
        protected BelneDex.DropDownListDB DropDownListDBDolgozoID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlDolgozoIDBrowse;
        protected System.Web.UI.WebControls.RequiredFieldValidator ValDolgozoID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtender6;
        protected System.Web.UI.WebControls.SqlDataSource SqlDataSource_DropDownListDBGyamHivatasosID;
        protected BelneDex.DropDownListDB DropDownListDBGyamHivatasosID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlGyamHivatasosIDBrowse;
        protected System.Web.UI.WebControls.SqlDataSource SqlDataSource_DropDownListDBGyamEsetiID;
        protected BelneDex.DropDownListDB DropDownListDBGyamEsetiID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlGyamEsetiIDBrowse;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DIV_EsetiJogallas;
        protected System.Web.UI.WebControls.DropDownList DropDownListEsetiGJogallasID;
        protected BelneDex.TextBoxDB TextBoxDBEsetiGJogallasID;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAdatMegjelent;
        protected BelneDex.TextBoxDB TextBoxDBAdatDatuma;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender_TextBoxDBAdatDatuma;
        protected System.Web.UI.WebControls.Literal Literal5;
        protected BelneDex.TextBoxDB TextBoxDBKovFelulvizsg;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender3;
        protected BelneDex.TextBoxDB TextBoxDBRogzitoID;
        protected BelneDex.TextBoxDB TextBoxDBRogzitesDatuma;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DIV_ELHELYEZES;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Literal LiteralElh1;
        protected BelneDex.TextBoxInPairs TextBoxInPairsElhelyezes_UgyfelID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlElhelyezes_UgyfelIDBrowse;
        protected System.Web.UI.WebControls.Literal LiteralElh2;
        protected BelneDex.TextBoxInPairs TextBoxInPairsElhelyezes_JogiSzemelyID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlElhelyezes_JogiSzemelyIDBrowse;
        protected System.Web.UI.WebControls.SqlDataSource SqlDataSource_CheckBoxListVedelemVetel;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DIV_VedVet;
        protected System.Web.UI.WebControls.Label LabelVedVet;
        protected System.Web.UI.WebControls.CheckBoxList CheckBoxListVedelemVetel;
        protected System.Web.UI.WebControls.Label LabelMegsz;
        protected System.Web.UI.WebControls.Button ButtonMegsz;
        protected System.Web.UI.WebControls.Button ButtonMegszVisszavon;
        protected System.Web.UI.WebControls.Label LabelVege;
        protected BelneDex.TextBoxDB TextBoxDBVege;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender1;
        protected System.Web.UI.WebControls.Literal LiteralMegszHatarozatszam;
        protected BelneDex.TextBoxDB TextBoxDBMegszHatarozatszam;
        protected System.Web.UI.WebControls.SqlDataSource DsEllMegszuntetesOkaID;
        protected System.Web.UI.WebControls.Literal LiteralEllMegszuntetesOkaID;
        protected BelneDex.DropDownListDB DropDownListDBEllMegszuntetesOkaID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlEllMegszuntetesOkaIDBrowse;
        protected System.Web.UI.WebControls.SqlDataSource SDEgeszsegiAllapot;
        protected BelneDex.DropDownListDB DropDownListDBEgeszsegAllapotID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlEgeszsegAllapotIDBrowse;
        protected System.Web.UI.WebControls.SqlDataSource SDCselekvokepe;
        protected BelneDex.DropDownListDB DropDownListDBCselekvokepesID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlCselekvokepesIDBrowse;
        protected System.Web.UI.WebControls.Label LabelEgeszsegiAllapotLeiras;
        protected System.Web.UI.WebControls.TextBox TextBoxEgeszsegiAllapotLeiras;
        protected System.Web.UI.WebControls.SqlDataSource SDTanulmany;
        protected System.Web.UI.WebControls.Literal Literal8;
        protected BelneDex.DropDownListDB DropDownListDBTanulmanyID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlTanulmanyIDBrowse;
        protected System.Web.UI.WebControls.TextBox Elomenetel;
        protected System.Web.UI.WebControls.SqlDataSource dsCsaladgondozo;
        protected System.Web.UI.WebControls.DropDownList DropDownListCsaladGondozoID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlCsaladGondozoIDBrowse;
        protected System.Web.UI.WebControls.Label Label2;
        protected BelneDex.TextBoxDB TextBoxDBIndoklas;
        protected System.Web.UI.WebControls.Label Label4;
        protected BelneDex.TextBoxDB TextBoxDBMegjegyzes;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlGyamFelulvizs;
        protected System.Web.UI.WebControls.Literal Tab1;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlFelulvizsgalat;
        protected System.Web.UI.WebControls.SqlDataSource dsArticle;
        protected System.Web.UI.WebControls.Panel PanelFelulv;
        protected System.Web.UI.WebControls.Label Labeldatum;
        protected BelneDex.TextBoxDB TextBoxDBdatum;
        protected AjaxControlToolkit.CalendarExtender CalendarExtender2;
        protected System.Web.UI.WebControls.Label Labelhszam;
        protected BelneDex.TextBoxDB TextBoxDBhszam;
        protected System.Web.UI.WebControls.SqlDataSource SqlDataSource_DropDownListDBGyamJogorvoslatID;
        protected System.Web.UI.WebControls.SqlDataSource SDEredmenyesMegtam;
        protected System.Web.UI.WebControls.Label LabelJogorvoslatID;
        protected BelneDex.DropDownListDB DropDownListDBJogorvoslatID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlJogorvoslatIDBrowse;
        protected System.Web.UI.WebControls.Label LabelJogorvoslatEredmID;
        protected BelneDex.DropDownListDB DropDownListDBJogorvoslatEredmID;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlJogorvoslatEredmIDBrowse;
        protected AjaxControlToolkit.TabPanel TabPanelTempControlEgyebResztvevok;
        protected System.Web.UI.WebControls.Literal Literal3;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.TempControl TempControlEgyebResztvevok;
        protected System.Web.UI.WebControls.SqlDataSource dsEgyebResztvevok;
        protected System.Web.UI.WebControls.Panel PanelTempControlEgyebResztvevok;
        protected System.Web.UI.WebControls.Label LabelResztvevoUgyfelNev;
        protected BelneDex.TextBoxInPairs TextBoxInPairsResztvevoUgyfelNev;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlResztvevoUgyfelBrowse;
        protected System.Web.UI.WebControls.Label LabelRJogiSzemely;
        protected BelneDex.TextBoxInPairs TextBoxInPairsRJogiSzemely;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlResztvevoJogiSzemelyBrowse;
        protected System.Web.UI.WebControls.Label LabelJogallas;
        protected BelneDex.TextBoxInPairs TextBoxInPairsJogallas;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlResztvevoJogallasBrowse;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DIV_TOBB_PURGYE;
        protected BelneDex.TextBoxInPairs TextBoxInPairsPURGYE1;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.BrowseControl BrowseControlPURGYE1;
        protected System.Web.UI.WebControls.Button BtnTorles;
        protected System.Web.UI.WebControls.ListBox LBTobbGyermek;
        protected System.Web.UI.WebControls.Button BTNClone;
        #endregion


        #region eventhandler


        /// <summary>
        /// Runs on every request, postbacks included, because Web Forms does not keep event
        /// subscriptions between requests. Every Click and SelectedIndexChanged handler that the
        /// toolbar, the browse buttons and the dropdowns need must be re-attached here, before the
        /// postback-event stage; otherwise the user's click finds no handler.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Chained assignment: the cast master page is stored in MyMasterPage, and the result
            // of its getMasterControl() is stored in MyMasterControl, in a single expression.
            MyMasterControl = (MyMasterPage = (Szoc.WinIKSZ)this.Page.Master).getMasterControl();
            // Each browse control is told which controls to fill after a pick. The client browse
            // fills the client pair together with TextBoxInPairsAdatok1 and TextBoxInPairsAdatok2,
            // and the legal-person browse fills both JogiSzemely pairs. The browses set up below
            // each fill one pair.
            BrowseControlSzeUgyfelIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsSzeUgyfelID, TextBoxInPairsAdatok1, TextBoxInPairsAdatok2 });
            BrowseControlKezdemenyezesIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsKezdemenyezesID });
            BrowseControlKepviseloIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsKepviseloID });
            BrowseControlJogiSzemelyIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsJogiSzemelyID, TextBoxInPairsJogiSzemelyID2 });
            BrowseControlElhelyezes_UgyfelIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsElhelyezes_UgyfelID });
            BrowseControlElhelyezes_JogiSzemelyIDBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsElhelyezes_JogiSzemelyID });
            BrowseControlResztvevoUgyfelBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsResztvevoUgyfelNev });
            BrowseControlResztvevoJogiSzemelyBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsRJogiSzemely });
            BrowseControlResztvevoJogallasBrowse.setTargetMyControl(new System.Web.UI.Control[] { TextBoxInPairsJogallas });

            // Binds the filter grid, the tab container and the detail panel to the GyamIntezkedes
            // table, keyed by IntezkedesID. IsPostBack and the return button are passed along too.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyamIntezkedes", "IntezkedesID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // The modal flag goes to both TempControl registrations below, so the detail tables
            // initialise in the same mode as the page.
            var modal = MyMasterPage.getMasterControl().isModal();

            #region Temp felulvizsg
            // Registers the two child tables edited through TempControl: GyamFelulvizs rows keyed
            // by ID and GyamSzemelyek rows keyed by SzemelyekID, both linked to the parent through
            // IntezkedesID. The first TempOperation argument matches the name of the tab panel
            // that hosts each control.
            TempControlFelulvizsgalat.initPage(PanelFelulv, this.MyMasterPage, modal);
            MyMasterControl.putListTempTable(new Classes.TempOperation("TabPanelTempControlGyamFelulvizs", TempControlFelulvizsgalat, dsArticle, "GyamFelulvizs", "IntezkedesID", "ID", this.MyMasterPage, modal));
            #endregion
            #region Temp egyebresztvevo
            TempControlEgyebResztvevok.initPage(PanelTempControlEgyebResztvevok, this.MyMasterPage, modal);
            MyMasterControl.putListTempTable(new Classes.TempOperation("TabPanelTempControlEgyebResztvevok", TempControlEgyebResztvevok, dsEgyebResztvevok, "GyamSzemelyek", "IntezkedesID","SzemelyekID", this.MyMasterPage, modal));
            #endregion

            //MyMasterControl - set main events
            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(GridViewData_SelectedIndexChanged);
            // On both the edit and the post button, the disable call comes first and the page's
            // own handler second. OnEdit and OnPost then call MyMasterControl.Edit(true) and
            // Post(true) themselves, after copying the UI values into the TextBoxDB fields.
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);

            // A second handler on the post button. Click handlers run in the order they were
            // subscribed, so on the same click OnAfterPost runs after OnPost and can read the new
            // id from getPostedNewID().
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnAfterPost);
            MyMasterControl.getCancelButton().Click += new ImageClickEventHandler(OnCancel);
            MyMasterControl.getBackButton().Click += new ImageClickEventHandler(OnBack);
            #region BrowseButtons
            // Each browse image button opens a pop-up selection page. Its handler receives a
            // string back from browseWindow and treats an empty string as nothing to apply.
            this.BrowseControlEllFormaIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.BrowseEllForma);
            this.BrowseControlJogcimIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.BrowseJogcim);
            this.BrowseControlKezdemenyezesIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.KezdemenyezesBrowse);
            this.BrowseControlSzeUgyfelIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.UgyfelBrowse);
            this.BrowseControlKepviselo1Browse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.BrowseKepviselo1);
            this.BrowseControlKepviselo2Browse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.BrowseKepviselo2);
            this.BrowseControlKepviseloIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.KepviseloBrowse);
            this.BrowseControlJogiSzemelyIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.JogiSzemelyBrowse);
            this.BrowseControlJogorvoslatIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.JogorvoslatBrowse);
            this.BrowseControlJogorvoslatEredmIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.EredmenyesMegtamadasBrowse);
            this.BrowseControlDolgozoIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.DolgozoBrowse);
            this.BrowseControlElhelyezes_UgyfelIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.ElhUgyfelBrowse);
            this.BrowseControlElhelyezes_JogiSzemelyIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.ElhJogiBrowse);
            this.BrowseControlGyamEsetiIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.GyamEsetiBrowse);
            this.BrowseControlGyamHivatasosIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.GyamHivatasosBrowse);
            this.BrowseControlEllMegszuntetesOkaIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.MegszuntetesBrowse);
            this.BrowseControlResztvevoUgyfelBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.ResztvevoUgyfelBrowse);
            this.BrowseControlResztvevoJogallasBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.ResztvevoJogallasBrowse);
            this.BrowseControlResztvevoJogiSzemelyBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.ResztvevoJogiBrowse);
            this.BrowseControlCsaladGondozoIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.GondozoBrowse);
            this.BrowseControlEgeszsegAllapotIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.OnEgeszsegAllapot);
            this.BrowseControlCselekvokepesIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.OnCselekvoKepes);
            this.BrowseControlTanulmanyIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(this.OnTanulmany);
            this.BrowseControlPURGYE1.getImageButtonBrowse().Click += new ImageClickEventHandler(this.OnTobbKepviselt);

            #endregion
            // On a postback caused by the EllForma dropdown, changeEllForma runs twice. It runs
            // here during Load, so the EllJogcim list is refilled early in the request. The
            // SelectedIndexChanged handler attached just above calls it again at the event stage.
            DropDownListEllFormaID.SelectedIndexChanged += new EventHandler(DropDownListEllFormaID_SelectedIndexChanged);
            if (Fuggvenyek.Control_Functions.GetPostBackControl(this.Page) == DropDownListEllFormaID)
            {
                this.changeEllForma(null, null);
            }
            ButtonMegsz.Click += new EventHandler(OnMegszuntetes);
            ButtonMegszVisszavon.Click += new EventHandler(OnMegszVisszavon);
            BElhelyezve.setEvent(new EventHandler(OnElhelyezes));
            BVisszavonas.setEvent(new EventHandler(OnVisszavonas));

            BtnTorles.Click += new EventHandler(OnTobbKepviseltTorles);
            BTNClone.Click += new EventHandler(OnClone);
            // szinez is registered for the master control's grid events and is also called
            // directly here, so the grid rows are coloured on this request as well.
            MyMasterControl.addToAllEvents(new ImageClickEventHandler(this.szinez), new GridViewSortEventHandler(szinez), null);
            szinez(null, null);
            // buttonAddfirst returns controls whose first element is the ImageButton that gets the
            // click handler. The print button calls onPrintIratminta and the AddNewChildren button
            // calls OnAddNewChildren. addPlusControls places both sets in the toolbar next to the
            // back button.
            var x = MyMasterPage.getMasterControl().buttonAddfirst("BrowseIratminta", Szoc.WinIKSZ.Img_Iratminta, "Határozat nyomtatás");
            ((System.Web.UI.WebControls.ImageButton)x[0]).Click += onPrintIratminta;
            MyMasterControl.addPlusControls(x, MyMasterControl.getBackButton(), false, true);

            var y = MyMasterPage.getMasterControl().buttonAddfirst("AddNewChildren", Szoc.WinIKSZ.Img_Iratminta, "Felvitel a többi gyermeknek");
            ((System.Web.UI.WebControls.ImageButton)y[0]).Click += OnAddNewChildren;
            MyMasterControl.addPlusControls(y, MyMasterControl.getBackButton(), false, true);


            this.CTRLPrintFirstOccasion = MyMasterControl.CheckBoxAddfirst("CBPrintFirstOccasion", "Határozat nyomtatása", false,false);

            // On the first request both added button sets start hidden. On postbacks this block is
            // skipped, so their Visible state is left as it was.
            if (!IsPostBack)
            {
                x[0].Visible = false; ;
                x[1].Visible = false;
                y[0].Visible = false;
                y[1].Visible = false;
            }
            MyMasterControl.addEventVisiblePluss(null, null);
            // While the grid is hidden, the detail form is on screen. The termination fields and
            // buttons are then synced with the session flag, which survives the postback while
            // these control states are set again on each request.
            if (!SzukitoControlMaster.Grid.Visible)
            {
                Fuggvenyek.Control_Functions.setControlsVisible(this.IsMegszuntetve, TextBoxDBMegszHatarozatszam, DropDownListDBEllMegszuntetesOkaID);
                // The chained assignment keeps the two buttons opposite. When terminated,
                // ButtonMegsz is disabled and ButtonMegszVisszavon is enabled; when not terminated
                // it is the reverse.
                ButtonMegszVisszavon.Enabled = !(ButtonMegsz.Enabled = !this.IsMegszuntetve);

            }
            Fuggvenyek.Control_Functions.setKotelezo(LiteralKezdemenyezesID, LabelSzeUgyfelID, LabelKezdemenyezo, LabelHatarozatszam, LabelEllFormaID, LabelEllJogcimID, LabelDontes, LabelUgyint);
        }
        /// <summary>
        /// Puts the form into the terminated state without saving anything. The flag goes into the
        /// session, the decision dropdown gets "4", the end date becomes now via Extensions.ToStr,
        /// and the termination resolution number starts as a copy of TextBoxDBHatarozatszam. The
        /// database is only written when the user posts or edits; OnMegszVisszavon reverses these
        /// changes before that.
        /// </summary>
        private void OnMegszuntetes(object sender, EventArgs e)
        {
            ButtonMegsz.Enabled = false;
            Fuggvenyek.Control_Functions.setControlsVisible(true, TextBoxDBMegszHatarozatszam, DropDownListDBEllMegszuntetesOkaID);
            Fuggvenyek.SessionFunctions.putStatSessionOnPage<string>(this.Page, this.SESSION_MEGSZUNTET, "1");
            // The decision list has already been bound, so assigning a value it does not contain
            // makes SelectedValue throw ArgumentOutOfRangeException. The item "4" therefore has to
            // be among the decisions.
            this.DropDownListDBGyamDontesID.SelectedValue = "4";
            this.TextBoxDBVege.Text = Extensions.ToStr(DateTime.Now);
            this.TextBoxDBMegszHatarozatszam.Text = this.TextBoxDBHatarozatszam.Text;
            this.DropDownListDBEllMegszuntetesOkaID.SelectedIndex = 0;
            ButtonMegszVisszavon.Enabled = true;
        }
        /// <summary>
        /// Undoes OnMegszuntetes before saving. It hides the termination fields, sets the flag to
        /// "0", clears the resolution number, the reason and the end date, and swaps the buttons
        /// back. The decision it restores comes from VIEWS_OLDDONTES, which record selection or
        /// OnNew must have filled earlier in this view state.
        /// </summary>
        private void OnMegszVisszavon(object sender, EventArgs e)
        {
            ButtonMegszVisszavon.Enabled = false;
            Fuggvenyek.Control_Functions.setControlsVisible(false, TextBoxDBMegszHatarozatszam, DropDownListDBEllMegszuntetesOkaID);
            Fuggvenyek.SessionFunctions.putStatSessionOnPage<string>(this.Page, this.SESSION_MEGSZUNTET, "0");
            this.TextBoxDBMegszHatarozatszam.Text = string.Empty;
            this.DropDownListDBEllMegszuntetesOkaID.SelectedIndex = 0;
            this.TextBoxDBVege.Text = string.Empty;
            // The decision before the termination comes back; a measure loaded as terminated ("4")
            // goes back to decision 1.
            this.DropDownListDBGyamDontesID.SelectedValue = "4".Equals(this.ViewState[VIEWS_OLDDONTES]) ? (1).ToString() : this.ViewState[VIEWS_OLDDONTES].ToString();
            ButtonMegsz.Enabled = true;
        }
        /// <summary>
        /// Opens the document-template browser for the record selected in the master control,
        /// passing the client, EllForma and worker ids. Each is converted with int.Parse, so an
        /// empty value throws FormatException. For example, a client TextId of "" fails before any
        /// window opens.
        /// </summary>
        protected void onPrintIratminta(object sender, EventArgs e)
        {
            kozszolgalati.pages.iratminta.IratmintaBrowser.callIratmintaBrowser(this.Page, int.Parse(TextBoxInPairsSzeUgyfelID.TextId), int.Parse(DropDownListEllFormaID.SelectedValue), null, null, int.Parse(this.DropDownListDBDolgozoID.SelectedValue), this.MyMasterControl.getSelectedIDInt32(), null, null);

        }
        /// <summary>
        /// Switches the decision dropdown by position, to the third item (index 2), not by value,
        /// so the result depends on the item order of DropDownListDBGyamDontesID. The placement
        /// button is then swapped for BVisszavonas, which undoes this choice.
        /// </summary>
        private void OnElhelyezes(object o, EventArgs a)
        {
            DropDownListDBGyamDontesID.SelectedIndex = 2;
            this.BVisszavonas.Visible = true;
            this.BElhelyezve.Visible = false;
        }
        /// <summary>
        /// Restores the decision saved under VIEWS_OLDDONTES: the loaded record's decision after a
        /// grid selection, or "1" after OnNew. Both buttons swap back, so placement can be chosen
        /// again.
        /// </summary>
        private void OnVisszavonas(object o, EventArgs a)
        {
            this.DropDownListDBGyamDontesID.SelectedValue = this.ViewState[VIEWS_OLDDONTES].ToString();
            this.BVisszavonas.Visible = false;
            this.BElhelyezve.Visible = true;
        }
        /// <summary>
        /// Only shows the block for copying this record to further children. OnTobbKepviselt
        /// collects the children and OnClone writes them.
        /// </summary>
        private void OnAddNewChildren(object sender, ImageClickEventArgs e)
        {
            DIV_TOBB_PURGYE.Visible = true;
        }

        /// <summary>
        /// Opens the EllForma code-table page in a 1000×670 window. When an id comes back, it is
        /// selected in DropDownListEllFormaID.
        /// </summary>
        private void BrowseEllForma(object sender, ImageClickEventArgs e)
        {

            string qs = this.BrowseControlEllFormaIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map("pages/WinIKSZ_Szoc/kodtarak/Ellatas.aspx?MODAL=1"),
                PanelAdatok, "EllForma",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (!qs.Equals(string.Empty))
            {
                DropDownListEllFormaID.SelectedValue = qs;

            }
        }
        /// <summary>
        /// Passes the current EllForma to TamogatasJogcimSzoc.aspx as the ELLATAS query parameter.
        /// changeEllForma is called before the returned id is selected because it reloads
        /// DropDownListDBEllJogcimID from EllJogcim. Without that reload, an id missing from the
        /// current items would make SelectedValue throw.
        /// </summary>
        private void BrowseJogcim(object sender, ImageClickEventArgs e)
        {
            var par = new Hashtable();
            par["MODAL"] = "1";
            par["ELLATAS"] = DropDownListEllFormaID.SelectedValue;
            string qs = this.BrowseControlJogcimIDBrowse.browseWindow(this, sender,
                        Fuggvenyek.StringFunctions.getMappedPath(Fuggvenyek.PageAndBrowserFunctions.Map("pages/WinIKSZ_Szoc/kodtarak"), "TamogatasJogcimSzoc.aspx", par),
                PanelAdatok, "EllJogcim",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (!qs.Equals(string.Empty))
            {
                this.changeEllForma(null, null);
                DropDownListDBEllJogcimID.SelectedValue = qs;
            }
        }
        /// <summary>
        /// Picks a GyamKezdemenyezes record and copies its fields into this form. A browse-mode
        /// click stops right after the pop-up. Otherwise the chosen KerelemID is read back from the
        /// pair control, must parse as an int, and one row is queried.
        /// </summary>
        private void KezdemenyezesBrowse(object sender, ImageClickEventArgs e)
        {
            bool BROWSEBUTTON = BrowseControlKezdemenyezesIDBrowse.isBrowseMode(sender);
            // The static SzukitesFirstSt call gets the pair and the column T.KerelemID before
            // browseWindow opens. UgyfelBrowse, KepviseloBrowse and JogiSzemelyBrowse follow the
            // same order with their own columns.
            WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(this, TextBoxInPairsKezdemenyezesID, "T.KerelemID", "");
            string qs = this.BrowseControlKezdemenyezesIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map("pages/Gyamugy/Kezdemenyezes.aspx?MODAL=1"),
                PanelAdatok, "GyamKezdemenyezes", TextBoxInPairsKezdemenyezesID,
                null, null, MyMasterControl.getPanelBTN(), false, true, 1015, 700);
            if (BROWSEBUTTON) return;    // siletlen browse
            if (TextBoxInPairsKezdemenyezesID.TextId.Equals(string.Empty)) return; // nincsen id --> nincsen adat
            int kerelemId;
            // A TextId that does not parse as an integer ends the handler here, so only an int
            // value reaches the query text below.
            if (!int.TryParse(TextBoxInPairsKezdemenyezesID.TextId, out kerelemId)) return;

            // These column names appear both in the query text and as row indexers, so renaming a
            // column means changing only its string here.
            string dtValue = "ugyfelid";
            string jsnValue = "JogiSzemelyID";
            string ftvValue = "KerelmezoID";
            string forma = "EllFormaID";
            string jcKod = "JogcimID";
            string uiSzam = "Ugyiratszam";
            string datumKz = "AllapotDatum";
            //#35023
            string kepviseloKod = "Kepviselo1";
            string kepviseloKod2 = "Kepviselo2";
            string kepviseloTitulus = "Kepviselo1Titulus";
            string kepviseloTitulus2 = "Kepviselo2Titulus";

            // The placeholders map as follows: {0} is kerelemId; {1}..{6} are ugyfelid,
            // KerelmezoID, JogiSzemelyID, EllFormaID, JogcimID and Ugyiratszam; {7} is
            // AllapotDatum; {8}..{11} are the four representative columns. AllapotDatum goes
            // through dbo.LongYearMonthDay2 and is aliased back to its own name, so
            // adatok[0][datumKz] still finds it. For kerelemId 42 the filter reads
            // isnull(KerelemID,-9999)=42.
            var adatok = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(
              string.Format("select {1},{2},{3},{4},{5},{6},dbo.LongYearMonthDay2({7}) {7},{8},{9},{10},{11}  from GyamKezdemenyezes where isnull(KerelemID,-9999)={0}",
              kerelemId, dtValue, ftvValue, jsnValue, forma, jcKod, uiSzam, datumKz, kepviseloKod, kepviseloKod2, kepviseloTitulus, kepviseloTitulus2), null, null, true);
            // A null result or an empty row collection leaves the form untouched. Only the first
            // row, adatok[0], is read below.
            if (adatok == null || adatok.Count == 0) return;

            TextBoxInPairsSzeUgyfelID.loadData(adatok[0][dtValue].ToString());

            // The resolution number is cleared first, so a row without an Ugyiratszam leaves the
            // field blank instead of keeping the previously shown number.
            this.TextBoxDBHatarozatszam.Text = string.Empty;
            if ((((adatok[0])[uiSzam]) != null) && (!((adatok[0][uiSzam]).Equals(string.Empty)))) this.TextBoxDBHatarozatszam.Text = (adatok[0])[uiSzam].ToString();
            this.TextBoxDBKezdete.Text = adatok[0][datumKz].ToString();
            // JogiSzemelyID and KerelmezoID exclude each other in the form. A non-empty legal
            // person clears the representative pair and fills both legal-person pairs; a non-empty
            // KerelmezoID clears them and fills the representative pair. When both columns hold
            // values, the second block runs last, so KerelmezoID wins.
            if (!adatok[0][jsnValue].ToString().Equals(string.Empty))
            {
                this.TextBoxInPairsKepviseloID.resetData();
                this.TextBoxInPairsJogiSzemelyID.loadData(adatok[0][jsnValue].ToString());
                this.TextBoxInPairsJogiSzemelyID2.loadData(adatok[0][jsnValue].ToString());
            }
            if (!adatok[0][ftvValue].ToString().Equals(string.Empty))
            {
                this.TextBoxInPairsJogiSzemelyID.resetData();
                this.TextBoxInPairsJogiSzemelyID2.resetData();
                this.TextBoxInPairsKepviseloID.loadData(adatok[0][ftvValue].ToString());
            }
            if (!adatok[0][forma].ToString().Equals(string.Empty))
            {
                Fuggvenyek.Control_Functions.refreshDropDownListAndSelect(DropDownListEllFormaID, adatok[0][forma].ToString(), false);
            }
            if (!adatok[0][jcKod].ToString().Equals(string.Empty))
            {
                // TextBoxDBEllJogcimID is set before changeEllForma because that method refills
                // DropDownListDBEllJogcimID and passes TextBoxDBEllJogcimID.Text as the value to
                // select.
                TextBoxDBEllJogcimID.Text = adatok[0][jcKod].ToString();
                changeEllForma(null, null);
            }
            //#35023
            if (!adatok[0][kepviseloKod].ToString().Equals(string.Empty))
            {
                // If loadData cannot load a representative id, resetData leaves the pair empty and
                // the copy carries on. The title blocks below likewise ignore values the radio
                // lists do not contain, because setting SelectedValue to a missing value throws.
                try 
                { 
                    TextBoxInPairsKepviselo1.loadData(adatok[0][kepviseloKod].ToString()); 
                }
                catch (Exception) 
                { 
                    TextBoxInPairsKepviselo1.resetData(); 
                }
            }
            if (!adatok[0][kepviseloKod2].ToString().Equals(string.Empty))
            {
                try
                {
                    TextBoxInPairsKepviselo2.loadData(adatok[0][kepviseloKod2].ToString());
                }
                catch (Exception)
                {
                    TextBoxInPairsKepviselo2.resetData();
                }
            }
            if (!adatok[0][kepviseloTitulus].ToString().Equals(string.Empty))
            {
                try 
                { 
                    RBKepviselo.SelectedValue = adatok[0][kepviseloTitulus].ToString(); 
                    TextBoxDBKepviselo1Titulus.Text = adatok[0][kepviseloTitulus].ToString(); 
                }
                catch (Exception) { }
            }
            if (!adatok[0][kepviseloTitulus2].ToString().Equals(string.Empty))
            {
                try
                {
                    RBKepviselo2.SelectedValue = adatok[0][kepviseloTitulus2].ToString();
                    TextBoxDBKepviselo2Titulus.Text = adatok[0][kepviseloTitulus2].ToString();
                }
                catch (Exception) { }
            }
                    
                
            
        }
        /// <summary>
        /// Only after a real pick, not a browse-mode click, do the two data pairs follow the
        /// client. An empty client text resets both pairs; otherwise both load the client's id.
        /// Record selection reloads the same pairs from the database.
        /// </summary>
        private void UgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            bool BROWSEBUTTON = BrowseControlSzeUgyfelIDBrowse.isBrowseMode(sender);
            WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(
                this, TextBoxInPairsSzeUgyfelID, "U.UgyfelID", "");
            string qs = this.BrowseControlSzeUgyfelIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map(PAGE_UGYFEL),
                PanelAdatok, "SzeUgyfel", TextBoxInPairsSzeUgyfelID,
                null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (BROWSEBUTTON) return;
            if (TextBoxInPairsSzeUgyfelID.Text.Equals(string.Empty))
            {
                this.TextBoxInPairsAdatok1.resetData();
                this.TextBoxInPairsAdatok2.resetData();
            }
            else
            {
                this.TextBoxInPairsAdatok1.loadData(TextBoxInPairsSzeUgyfelID.TextId);
                this.TextBoxInPairsAdatok2.loadData(TextBoxInPairsSzeUgyfelID.TextId);
            }
        }
        /// <summary>
        /// Choosing a representative client clears both legal-person pairs, matching the
        /// exclusivity that KezdemenyezesBrowse applies. An empty choice changes nothing.
        /// </summary>
        private void KepviseloBrowse(object sender, ImageClickEventArgs e)
        {
            bool BROWSEBUTTON = BrowseControlKepviseloIDBrowse.isBrowseMode(sender);
            WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(
                this, TextBoxInPairsKepviseloID, "U.UgyfelID", "");
            string qs = this.BrowseControlKepviseloIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map(PAGE_UGYFEL),
                PanelAdatok, "SzeUgyfel", TextBoxInPairsKepviseloID,
                null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (BROWSEBUTTON) return;
            if (TextBoxInPairsKepviseloID.Text.Equals(string.Empty))
            { }
            else
            {
                this.TextBoxInPairsJogiSzemelyID.resetData();
                this.TextBoxInPairsJogiSzemelyID2.resetData();
            }
        }

        /// <summary>
        /// Mirrors KepviseloBrowse. A picked legal person is copied into
        /// TextBoxInPairsJogiSzemelyID2 and clears the representative client; an empty pick resets
        /// the second pair.
        /// </summary>
        private void JogiSzemelyBrowse(object sender, ImageClickEventArgs e)
        {
            bool BROWSEBUTTON = BrowseControlJogiSzemelyIDBrowse.isBrowseMode(sender);
            WinIKSZ_Szoc.UserControls.MasterControl.SzukitesFirstSt(
                this, TextBoxInPairsJogiSzemelyID, "jsz.JogiSzemelyID", "");

            string qs = this.BrowseControlJogiSzemelyIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map(PAGE_JOGI),
                PanelAdatok, "JogiSzemely", TextBoxInPairsJogiSzemelyID,
                null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (BROWSEBUTTON) return;
            if (TextBoxInPairsJogiSzemelyID.Text.Equals(string.Empty))
                this.TextBoxInPairsJogiSzemelyID2.resetData();
            else
            {
                this.TextBoxInPairsJogiSzemelyID2.loadData(TextBoxInPairsJogiSzemelyID.TextId);
                this.TextBoxInPairsKepviseloID.resetData();
            }
                
        }

        


        /// <summary>
        /// The code-table pickers from here on share one pattern. KodTablak.aspx is opened with the
        /// table name; an empty result returns, and otherwise the id goes to
        /// refreshDropDownListAndSelect together with the matching dropdown.
        /// </summary>
        private void JogorvoslatBrowse(object sender, ImageClickEventArgs e)
        {
            string qs = this.BrowseControlJogorvoslatIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map("pages/Common/KodTablak.aspx?table=GyamJogorvoslat&tipus=x&MODAL=1"),
                PanelAdatok, "GyamJogorvoslat",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (qs.Equals(string.Empty)) return;
            Fuggvenyek.Control_Functions.refreshDropDownListAndSelect(this.DropDownListDBJogorvoslatID, qs, true);
        }

        private void EredmenyesMegtamadasBrowse(object sender, ImageClickEventArgs e)
        {
            string qs = this.BrowseControlJogorvoslatEredmIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map("pages/Common/KodTablak.aspx?table=GyamEredmenyesMegtamadas&tipus=x&MODAL=1"),
                PanelAdatok, "GyamEredmenyesMegtamadas",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (qs.Equals(string.Empty)) return;
            Fuggvenyek.Control_Functions.refreshDropDownListAndSelect(this.DropDownListDBJogorvoslatEredmID, qs, true);
        }
        private void OnCselekvoKepes(object sender, ImageClickEventArgs e)
        {
            string qs = this.BrowseControlCselekvokepesIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map("pages/Common/KodTablak.aspx?table=SzeCselekvokepesseg&tipus=x&MODAL=1"),
                PanelAdatok, "SzeCselekvokepesseg",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (qs.Equals(string.Empty)) return;
            Fuggvenyek.Control_Functions.refreshDropDownListAndSelect(this.DropDownListDBCselekvokepesID, qs, true);
        }
        /// <summary>
        /// DolgozoBrowse, GyamEsetiBrowse, GyamHivatasosBrowse and GondozoBrowse open the same
        /// Ugyintezo.aspx page. They differ only in the tipusid value in the Hashtable and in the
        /// dropdown they update.
        /// </summary>
        private void DolgozoBrowse(object sender, ImageClickEventArgs e)
        {
            var par = new Hashtable();
            par["MODAL"] = "1";
            par["tipusid"] = "1";
            string qs = this.BrowseControlDolgozoIDBrowse.browseWindow(this, sender,
                Fuggvenyek.StringFunctions.getMappedPath(Fuggvenyek.PageAndBrowserFunctions.Map("pages/WinIKSZ_kodtar"),"Ugyintezo.aspx",par),
                PanelAdatok, "Dolgozo",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (qs.Equals(string.Empty)) return;
            Fuggvenyek.Control_Functions.refreshDropDownListAndSelect(this.DropDownListDBDolgozoID, qs, false);
        }
        /// <summary>
        /// The placement client and the placement legal person exclude each other. A pick reloads
        /// this pair from its own TextId and clears the legal-person pair, while an empty text
        /// resets this pair. ElhJogiBrowse does the reverse. Neither handler calls SzukitesFirstSt.
        /// </summary>
        private void ElhUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            bool BROWSEBUTTON = BrowseControlElhelyezes_UgyfelIDBrowse.isBrowseMode(sender);
            string qs = this.BrowseControlElhelyezes_UgyfelIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map(PAGE_UGYFEL),
                PanelAdatok, "SzeUgyfel", TextBoxInPairsElhelyezes_UgyfelID,
                null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (BROWSEBUTTON) return;
            if (TextBoxInPairsElhelyezes_UgyfelID.Text.Equals(string.Empty))
                this.TextBoxInPairsElhelyezes_UgyfelID.resetData();
            else
            {
                this.TextBoxInPairsElhelyezes_UgyfelID.loadData(TextBoxInPairsElhelyezes_UgyfelID.TextId);
                this.TextBoxInPairsElhelyezes_JogiSzemelyID.resetData();
            }
        }
        private void ElhJogiBrowse(object sender, ImageClickEventArgs e)
        {
            bool BROWSEBUTTON = BrowseControlElhelyezes_JogiSzemelyIDBrowse.isBrowseMode(sender);
            string qs = this.BrowseControlElhelyezes_JogiSzemelyIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map(PAGE_JOGI),
                PanelAdatok, "JogiSzemely", TextBoxInPairsElhelyezes_JogiSzemelyID,
                null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (BROWSEBUTTON) return;
            
            if (TextBoxInPairsElhelyezes_JogiSzemelyID.Text.Equals(string.Empty))
                this.TextBoxInPairsElhelyezes_JogiSzemelyID.resetData();
            else
            {
                this.TextBoxInPairsElhelyezes_JogiSzemelyID.loadData(TextBoxInPairsElhelyezes_JogiSzemelyID.TextId);
                this.TextBoxInPairsElhelyezes_UgyfelID.resetData();
            }
        }
        private void GyamEsetiBrowse(object sender, ImageClickEventArgs e)
        {
            Hashtable par = new Hashtable();
            par["MODAL"] = "1";
            par["tipusid"] = "9";
            string qs = this.BrowseControlGyamEsetiIDBrowse.browseWindow(this, sender,
                Fuggvenyek.StringFunctions.getMappedPath(Fuggvenyek.PageAndBrowserFunctions.Map("pages/WinIKSZ_kodtar"), "Ugyintezo.aspx", par),
                PanelAdatok, "Dolgozo",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (qs.Equals(string.Empty)) return;
            Fuggvenyek.Control_Functions.refreshDropDownListAndSelect(this.DropDownListDBGyamEsetiID, qs, true);
        }
        private void GyamHivatasosBrowse(object sender, ImageClickEventArgs e)
        {
            Hashtable par = new Hashtable();
            par["MODAL"] = "1";
            par["tipusid"] = "8";
            string qs = this.BrowseControlGyamHivatasosIDBrowse.browseWindow(this, sender,
               Fuggvenyek.StringFunctions.getMappedPath(Fuggvenyek.PageAndBrowserFunctions.Map("pages/WinIKSZ_kodtar"), "Ugyintezo.aspx", par),
                PanelAdatok, "Dolgozo",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (qs.Equals(string.Empty)) return;
            Fuggvenyek.Control_Functions.refreshDropDownListAndSelect(this.DropDownListDBGyamHivatasosID, qs, true);
        }
        private void MegszuntetesBrowse(object sender, ImageClickEventArgs e)
        {
            string qs = this.BrowseControlEllMegszuntetesOkaIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map("~/pages/WinIKSZ_kodtar/MegszunesOkai.aspx?MODAL=1"),
                PanelAdatok, "EllMegszuntetesOka",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (qs.Equals(string.Empty)) return;
            Fuggvenyek.Control_Functions.refreshDropDownListAndSelect(this.DropDownListDBEllMegszuntetesOkaID, qs, true);
        }

        /// <summary>
        /// These Resztvevo browses are given no target pair, so the returned id is loaded into the
        /// pair here. The client and legal-person Resztvevo pairs clear each other, while the
        /// Jogallas pair is independent.
        /// </summary>
        private void ResztvevoUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            string qs = this.BrowseControlResztvevoUgyfelBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map(PAGE_UGYFEL),
                PanelAdatok, "SzeUgyfel",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (qs.Equals(string.Empty)) return;
            this.TextBoxInPairsResztvevoUgyfelNev.loadData(qs);
            this.TextBoxInPairsRJogiSzemely.resetData();
        }
        private void ResztvevoJogallasBrowse(object sender, ImageClickEventArgs e)
        {
            string qs = this.BrowseControlResztvevoJogallasBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map("pages/Common/KodTablak.aspx?table=EllJogallas&tipus=x&MODAL=1"),
                PanelAdatok, "EllJogallas",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (qs.Equals(string.Empty)) return;
            this.TextBoxInPairsJogallas.loadData(qs);
        }

        private void ResztvevoJogiBrowse(object sender, ImageClickEventArgs e)
        {
            string qs = this.BrowseControlResztvevoJogiSzemelyBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map(PAGE_JOGI),
                PanelAdatok, "JogiSzemely",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (qs.Equals(string.Empty)) return;
            this.TextBoxInPairsRJogiSzemely.loadData(qs);
            this.TextBoxInPairsResztvevoUgyfelNev.resetData();
        }

        /// <summary>
        /// DataBind runs before the selection so the list reflects the current contents of its data
        /// source, including any worker added in the pop-up. A returned id that is still absent
        /// makes SelectedValue throw.
        /// </summary>
        private void GondozoBrowse(object sender, ImageClickEventArgs e)
        {
            var par = new Hashtable();
            par["MODAL"] = "1";
            par["tipusid"] = "5";
            string qs = this.BrowseControlCsaladGondozoIDBrowse.browseWindow(this, sender,
                Fuggvenyek.StringFunctions.getMappedPath(Fuggvenyek.PageAndBrowserFunctions.Map("pages/WinIKSZ_kodtar"), "Ugyintezo.aspx", par),
                PanelAdatok, "Dolgozo",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (qs.Equals(string.Empty)) return;
            DropDownListCsaladGondozoID.DataBind();
            this.DropDownListCsaladGondozoID.SelectedValue = qs;
        }
        /// <summary>
        /// Opens the client page with CSAKFELNOTT=1 (PAGE_UGYFEL_FELNOTT). Unlike most pickers, an
        /// empty returned string resets the pair, clearing any representative loaded earlier.
        /// BrowseKepviselo2 behaves the same way for the second pair.
        /// </summary>
        private void BrowseKepviselo1(object sender, ImageClickEventArgs e)
        {
            string qs = this.BrowseControlKepviselo1Browse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map(PAGE_UGYFEL_FELNOTT),
                PanelAdatok, "SzeUgyfel",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (!qs.Equals(string.Empty))
            {
                this.TextBoxInPairsKepviselo1.loadData(qs);
            }
            else
            {
                this.TextBoxInPairsKepviselo1.resetData();
            }
        }
        private void BrowseKepviselo2(object sender, ImageClickEventArgs e)
        {
            string qs = this.BrowseControlKepviselo2Browse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map(PAGE_UGYFEL_FELNOTT),
                PanelAdatok, "SzeUgyfel",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (!qs.Equals(string.Empty))
            {
                this.TextBoxInPairsKepviselo2.loadData(qs);
            }
            else
            {
                this.TextBoxInPairsKepviselo2.resetData();
            }
        }
        /// <summary>
        /// The dropdown and the returned id are handed to regenListControl; an empty result leaves
        /// the dropdown as it is. OnTanulmany works the same way for DropDownListDBTanulmanyID.
        /// </summary>
        private void OnEgeszsegAllapot(object sender, ImageClickEventArgs e)
        {
            string qs = this.BrowseControlEgeszsegAllapotIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map("pages/Common/KodTablak.aspx?table=SzeEgeszsegiAllapot&tipus=x&MODAL=1"),
                PanelAdatok, "SzeEgeszsegiAllapot",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (!qs.Equals(string.Empty))
            {
                Fuggvenyek.Control_Functions.regenListControl(this.DropDownListDBEgeszsegAllapotID, qs);
            }
        }
        private void OnTanulmany(object sender, ImageClickEventArgs e)
        {
            string qs = this.BrowseControlTanulmanyIDBrowse.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map("pages/Common/KodTablak.aspx?table=SzeTanulmanyiEredmeny&tipus=x&MODAL=1"),
                PanelAdatok, "SzeTanulmanyiEredmeny",
                null, null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (!qs.Equals(string.Empty))
            {
                Fuggvenyek.Control_Functions.regenListControl(this.DropDownListDBTanulmanyID, qs);
            }
        }
        /// <summary>
        /// Adds the picked child to LBTobbGyermek, using the pair's text as the label and its
        /// TextId as the value, then selects it. Duplicates are not filtered: picking the same
        /// child twice adds two items, and OnClone then runs once per item.
        /// </summary>
        private void OnTobbKepviselt(object sender, ImageClickEventArgs e)
        {
            bool BROWSEBUTTON = BrowseControlPURGYE1.isBrowseMode(sender);
            string qs = this.BrowseControlPURGYE1.browseWindow(this, sender,
                Fuggvenyek.PageAndBrowserFunctions.Map(PAGE_UGYFEL),
                PanelAdatok, "SzeUgyfel", TextBoxInPairsPURGYE1,
                null, null, MyMasterControl.getPanelBTN(), false, true, 1000, 670);
            if (!BROWSEBUTTON)
            {
                LBTobbGyermek.Items.Add(new ListItem(TextBoxInPairsPURGYE1.Text, TextBoxInPairsPURGYE1.TextId));
                LBTobbGyermek.SelectedValue = TextBoxInPairsPURGYE1.TextId;
            }
        }
        /// <summary>
        /// Removes the highlighted child. Each newly added child is selected, so unless the user
        /// selects another one, the last child added is the one removed.
        /// </summary>
        private void OnTobbKepviseltTorles(object sender, EventArgs e)
        {
            LBTobbGyermek.Items.Remove(LBTobbGyermek.SelectedItem);
        }
        /// <summary>
        /// Runs GyamIntezkedesClone once per child in the list, copying the record whose id is the
        /// grid's SelectedValue to that child; the output id is discarded. On success a message is
        /// shown and the list and its block are cleared. An exception from any call stops the loop
        /// and shows its message. The list is then left intact, and clones already made stay in
        /// place.
        /// </summary>
        private void OnClone(object sender, EventArgs e)
        {
            try
            {
                foreach (ListItem item in LBTobbGyermek.Items)
                {
                    string opidout;
                    kozszolgalati.pages.Common.StoredProcedures.GyamIntezkedesClone.Exec(
                        this.SzukitoControlMaster.Grid.SelectedValue.ToString(), item.Value, out opidout);
                }
                MyMasterPage.setLBLMessage("A felvitel a többi gyermeknek kész!", false);
                DIV_TOBB_PURGYE.Visible = false;
                LBTobbGyermek.Items.Clear();
            }
            catch (Exception ex)
            {
                MyMasterPage.setLBLMessage(ex.Message,false);
            }
        }
        /// <summary>
        /// Prepares the form for a new record. SerializeSettings READ/NEW runs first, so the stored
        /// default EllForma is selected before the visibility tests and changeEllForma read it.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            SerializeSettings(Classes.Irany.READ, Classes.Method.NEW);
            this.DIV_EsetiJogallas.Visible = DropDownListEllFormaID.SelectedValue==ID_OVODAZTATASI_FELFUGG || DropDownListEllFormaID.SelectedValue==ID_OVODAZTATASI_SZUNET;
            string ev = DropDownListEllFormaID.SelectedItem.Text.ToLower();
            try
            {
                this.DIV_VedVet.Visible = ev.StartsWith(NAME_VEDVET);
            }
            catch (Exception ) { this.DIV_VedVet.Visible = true; }
            setElhelyezesVisible(ev.StartsWith(NAME_IDELH) || ev.StartsWith(NAME_ATMG) || ev.StartsWith(NAME_IDELH2));
            
            //#39345
            Fuggvenyek.Control_Functions.fillControl(DropDownListEsetiGJogallasID,
                "select ID,Megnevezes from GyamEsetiGondnokJogallasa order by 2", "ID", string.Empty, true);

            Fuggvenyek.SessionFunctions.putStatSessionOnPage<string>(this.Page, this.SESSION_MEGSZUNTET, "0");
            changeEllForma(sender, e);
            this.FillCheckList(string.Empty);
            Fuggvenyek.SessionFunctions.putStatSessionOnPage<string>(this.Page, this.SESSION_MEGSZUNTET, "0");
            Fuggvenyek.Control_Functions.setControlsVisible(false, TextBoxDBMegszHatarozatszam, DropDownListDBEllMegszuntetesOkaID);
            // A new record has no earlier decision, so "1" is stored as the value that
            // OnVisszavonas and OnMegszVisszavon will restore.
            ViewState[VIEWS_OLDDONTES] = (1).ToString();
            BVisszavonas.Visible = false;
            RBKepviselo.SelectedValue = string.Empty;
            RBKepviselo2.SelectedValue = string.Empty;
            TextBoxInPairsKepviselo1.resetData();
            TextBoxInPairsKepviselo2.resetData();
            DropDownListEsetiGJogallasID.SelectedValue = string.Empty;
            if (CTRLPrintFirstOccasion != null)
                CTRLPrintFirstOccasion.Visible = true;
        }
        /// <summary>
        /// Before the master control saves, values that exist only in the UI are copied into
        /// TextBoxDB fields: the recording user, the timestamp, EllJogcim, both representative ids
        /// and titles, and EsetiGJogallas. A missing legal person also clears the second
        /// legal-person pair. After Post(true), the CheckBoxListVedelemVetel ticks are written to
        /// GyamVeszOkai under the new id.
        /// </summary>
        private void OnPost(object sender, ImageClickEventArgs e)
        {
            SerializeSettings(Classes.Irany.WRITE, Classes.Method.POST);
            TextBoxDBRogzitoID.Text = MyMasterPage.getUser();
            this.TextBoxDBRogzitesDatuma.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.getDateTimeForm(DateTime.Now);
            TextBoxDBEllJogcimID.Text = this.DropDownListDBEllJogcimID.SelectedValue;
            TextBoxDBKepviselo1.Text = TextBoxInPairsKepviselo1.TextId;
            TextBoxDBKepviselo2.Text = TextBoxInPairsKepviselo2.TextId;
            if (TextBoxInPairsJogiSzemelyID.TextId.Equals(string.Empty)) TextBoxInPairsJogiSzemelyID2.resetData();
            TextBoxDBKepviselo1Titulus.Text = RBKepviselo.SelectedValue;
            TextBoxDBKepviselo2Titulus.Text = RBKepviselo2.SelectedValue;
            TextBoxDBEsetiGJogallasID.Text = DropDownListEsetiGJogallasID.SelectedValue;
            
            // Runs after the copies above, so the TextBoxDB fields already hold the current UI
            // values when Post(true) executes.
            MyMasterControl.Post(true);
            var op = Fuggvenyek.Control_Functions.getSqlFromCheckBoxList(CheckBoxListVedelemVetel, "GyamVeszOkai", "VeszID", "VeszOkaID", MyMasterControl.getPostedNewID());
            Fuggvenyek.DBFuncs.execSql(op);
            // The template browser opens only if the print box is ticked and Post produced a
            // non-empty new id. The id is parsed with int.Parse, so "1234" becomes 1234, and any
            // value that is not a number would throw.
            if (CTRLPrintFirstOccasion != null && CTRLPrintFirstOccasion.Checked && !string.IsNullOrEmpty(MyMasterControl.getPostedNewID()))
                kozszolgalati.pages.iratminta.IratmintaBrowser.callIratmintaBrowser(this.Page, int.Parse(TextBoxInPairsSzeUgyfelID.TextId),
                int.Parse(DropDownListEllFormaID.SelectedValue), null, null, int.Parse(this.DropDownListDBDolgozoID.SelectedValue), int.Parse(MyMasterControl.getPostedNewID()));
            if (CTRLPrintFirstOccasion != null)
                CTRLPrintFirstOccasion.Visible = false;
        }
        /// <summary>
        /// Runs after OnPost on the same click. It builds the GyamVeszOkai statement from
        /// CheckBoxListVedelemVetel for the posted id and executes it. With no posted id (null or
        /// empty), it returns without doing anything.
        /// </summary>
        private void OnAfterPost(object sender, ImageClickEventArgs e)
        {
            
            string iidnew = MyMasterControl.getPostedNewID();
            if (iidnew == null || iidnew.Equals(string.Empty)) return;
            string op =
            Fuggvenyek.Control_Functions.getSqlFromCheckBoxList(
                CheckBoxListVedelemVetel, "GyamVeszOkai", "VeszID", "VeszOkaID", iidnew);
            Fuggvenyek.DBFuncs.execSql(op);
        }
        /// <summary>
        /// Does the same copying as OnPost, but for an existing record, and also closes the
        /// multi-child block. The GyamVeszOkai statement is built from the selected id before
        /// Edit(true) and executed after it.
        /// </summary>
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            SerializeSettings(Classes.Irany.WRITE, Classes.Method.EDIT);
            DIV_TOBB_PURGYE.Visible = false;
            LBTobbGyermek.Items.Clear();
            TextBoxDBRogzitoID.Text = MyMasterPage.getUser();
            TextBoxDBEllJogcimID.Text = DropDownListDBEllJogcimID.SelectedValue;
            TextBoxDBKepviselo1.Text = TextBoxInPairsKepviselo1.TextId;
            TextBoxDBKepviselo2.Text = TextBoxInPairsKepviselo2.TextId;
            TextBoxDBEsetiGJogallasID.Text = DropDownListEsetiGJogallasID.SelectedValue;
            string idedit = MyMasterControl.getSelectedID();
            var op = Fuggvenyek.Control_Functions.getSqlFromCheckBoxList(
                CheckBoxListVedelemVetel, "GyamVeszOkai", "VeszID", "VeszOkaID", idedit);
            TextBoxDBKepviselo1Titulus.Text = RBKepviselo.SelectedValue;
            TextBoxDBKepviselo2Titulus.Text = RBKepviselo2.SelectedValue;
            MyMasterControl.Edit(true);
            Fuggvenyek.DBFuncs.execSql(op);
            if (CTRLPrintFirstOccasion != null && CTRLPrintFirstOccasion.Checked && !string.IsNullOrEmpty(idedit))
                kozszolgalati.pages.iratminta.IratmintaBrowser.callIratmintaBrowser(this.Page, int.Parse(TextBoxInPairsSzeUgyfelID.TextId),
                int.Parse(DropDownListEllFormaID.SelectedValue), null, null, int.Parse(this.DropDownListDBDolgozoID.SelectedValue), int.Parse(idedit));
            if (CTRLPrintFirstOccasion != null)
                CTRLPrintFirstOccasion.Visible = false;
        }

        /// <summary>
        /// Leaving the detail view discards any children queued for OnClone and hides the print
        /// checkbox.
        /// </summary>
        private void OnBack(object sender, ImageClickEventArgs e)
        {
            DIV_TOBB_PURGYE.Visible = false;
            LBTobbGyermek.Items.Clear();
            if (CTRLPrintFirstOccasion != null)
                CTRLPrintFirstOccasion.Visible = false;
        }
        /// <summary>
        /// Loads the selected record into the controls that exist only in the UI. SerializeSettings
        /// WRITE/SELECT stores nothing, because it only writes for EDIT and POST. The
        /// representative pairs and EsetiGJogallas are rebuilt from their TextBoxDB fields; values
        /// that fail to load fall back to empty.
        /// </summary>
        private void GridViewData_SelectedIndexChanged(object sender, EventArgs e)
        {
            SerializeSettings(Classes.Irany.WRITE, Classes.Method.SELECT);
            changeEllForma(sender, e);
            this.FillCheckList(this.SzukitoControlMaster.Grid.SelectedValue.ToString());
            //#37381
            this.DIV_EsetiJogallas.Visible = DropDownListEllFormaID.SelectedValue == ID_OVODAZTATASI_FELFUGG || DropDownListEllFormaID.SelectedValue == ID_OVODAZTATASI_SZUNET;
            //#39345
            Fuggvenyek.Control_Functions.fillControl(DropDownListEsetiGJogallasID,
                "select ID,Megnevezes from GyamEsetiGondnokJogallasa order by 2", "ID", string.Empty, true);
            try
            {
                TextBoxInPairsKepviselo1.loadData(this.TextBoxDBKepviselo1.Text);
            }
            catch (Exception) { this.TextBoxInPairsKepviselo1.resetData(); }
            try
            {
                TextBoxInPairsKepviselo2.loadData(this.TextBoxDBKepviselo2.Text);
            }
            catch (Exception) { this.TextBoxInPairsKepviselo2.resetData(); }
            //#39345
            try
            {
                DropDownListEsetiGJogallasID.SelectedValue = this.TextBoxDBEsetiGJogallasID.Text;
            }
            catch (Exception) { DropDownListEsetiGJogallasID.SelectedValue = string.Empty; }
            // A stored decision of "4" puts the form straight into the terminated state: flag "1",
            // fields shown, ButtonMegsz disabled and undo enabled. Any other decision clears that
            // state.
            if (this.DropDownListDBGyamDontesID.SelectedValue.Equals("4"))
            {
                Fuggvenyek.SessionFunctions.putStatSessionOnPage<string>(this.Page, this.SESSION_MEGSZUNTET, "1");
                Fuggvenyek.Control_Functions.setControlsVisible(true, TextBoxDBMegszHatarozatszam, DropDownListDBEllMegszuntetesOkaID);
                ButtonMegszVisszavon.Enabled = !(ButtonMegsz.Enabled = false);
            }
            else
            {
                Fuggvenyek.SessionFunctions.putStatSessionOnPage<string>(this.Page, this.SESSION_MEGSZUNTET, "0");
                Fuggvenyek.Control_Functions.setControlsVisible(false, TextBoxDBMegszHatarozatszam, DropDownListDBEllMegszuntetesOkaID);
                ButtonMegszVisszavon.Enabled = !(ButtonMegsz.Enabled = true);
            }
            szinez(null, null);
            // The decision as loaded is saved for OnVisszavonas and OnMegszVisszavon. The
            // termination block above has already run at this point, so a terminated record stores
            // "4".
            this.ViewState[VIEWS_OLDDONTES] = this.DropDownListDBGyamDontesID.SelectedItem.Value;
            this.BVisszavonas.Visible = false;

            // The client id is read from gyamintezkedes for the selected IntezkedesID and used to
            // reload both data pairs. The int result is turned into text, so 57 becomes "57".
            string id = Fuggvenyek.DBFuncs.getValueFromSql<int>(
                "select szeugyfelid from gyamintezkedes where IntezkedesID=" + this.SzukitoControlMaster.Grid.SelectedValue?.ToString(), null, "szeugyfelid", false).ToString();
            TextBoxInPairsAdatok1.loadData(id);
            TextBoxInPairsAdatok2.loadData(id);
            if (!TextBoxInPairsJogiSzemelyID.Text.Equals(string.Empty)) 
            {
                TextBoxInPairsJogiSzemelyID2.loadData(TextBoxInPairsJogiSzemelyID.TextId);
            }
            RBKepviselo.SelectedValue = TextBoxDBKepviselo1Titulus.Text;
            RBKepviselo2.SelectedValue = TextBoxDBKepviselo2Titulus.Text;
            if (CTRLPrintFirstOccasion != null)
                this.CTRLPrintFirstOccasion.Visible = true;
            // Repeats the prefix tests of changeEllForma now that the record's values are in
            // place.
            string eEllTip = DropDownListEllFormaID.SelectedItem.Text.ToLower();

            DIV_VedVet.Visible = eEllTip.StartsWith(NAME_VEDVET);

            setElhelyezesVisible(eEllTip.StartsWith(NAME_IDELH) || eEllTip.StartsWith(NAME_ATMG) || eEllTip.StartsWith(NAME_IDELH2));
        }
        /// <summary>
        /// Only hides the print checkbox.
        /// </summary>
        private void OnCancel(object sender, ImageClickEventArgs e)
        {
            if (CTRLPrintFirstOccasion != null)
                CTRLPrintFirstOccasion.Visible = false;
        }
        #endregion


        #region ellforma

        private void DropDownListEllFormaID_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.changeEllForma(null, null);
        }

        /// <summary>
        /// DataBind first loads the option items. fillCheckBoxList then ticks the rows that
        /// GyamVeszOkai returns for VeszID equal to id. OnNew passes an empty id, and record
        /// selection passes the grid's SelectedValue.
        /// </summary>
        private void FillCheckList(string id)
        {
            CheckBoxListVedelemVetel.DataBind();
            Fuggvenyek.Control_Functions.fillCheckBoxList(CheckBoxListVedelemVetel, "select VeszOkaID from GyamVeszOkai where VeszID={0}", id);
        }
        #endregion




        /// <summary>
        /// Colours the grid by its Dontes column using four patterns: Megsz in red, and Meg, Eng
        /// and Elh in blue. It is public and takes EventArgs, so the same method can serve as both
        /// the image-click handler and the sort handler registered in Page_Load.
        /// </summary>
        public void szinez(object sender, EventArgs e)
        {
            Fuggvenyek.Design.fillColorOnPattern(this.SzukitoControlMaster.Grid, "Dontes",
            new Fuggvenyek.Design.ColorWithPattern("Megsz", null, Color.Red),
            new Fuggvenyek.Design.ColorWithPattern("Meg", null, Color.Blue),
            new Fuggvenyek.Design.ColorWithPattern("Eng", null, Color.Blue),
            new Fuggvenyek.Design.ColorWithPattern("Elh", null, Color.Blue));
        }
        #region ddllfogcim
        /// <summary>
        /// Recomputes everything that depends on the selected EllForma. The EllJogcim list is
        /// refilled only when the data source has a connection string and a form is selected, and
        /// the value in TextBoxDBEllJogcimID is passed as the one to select. Visibility then
        /// follows the lower-cased item text.
        /// </summary>
        public void changeEllForma(object sender, EventArgs e)
        {
            if (SqlDataSource_DropDownListEllFormaID.ConnectionString != string.Empty && DropDownListEllFormaID.SelectedValue.ToString() != string.Empty)
            {

                Fuggvenyek.Control_Functions.fillControl(DropDownListDBEllJogcimID,
                    "select JogcimID, Jogcim from EllJogcim where EllFormaID={0} order by 2", this.DropDownListEllFormaID.SelectedValue.ToString(),
                    this.TextBoxDBEllJogcimID.Text, true);
            }
            string ev;
            // A missing SelectedItem throws inside the try and leaves ev empty, so no prefix
            // matches. DIV_VedVet and the placement section are then hidden, and the Megszüntetés
            // texts are used.
            try { ev = DropDownListEllFormaID.SelectedItem.Text.ToLower(); }
            catch (Exception ) { ev = string.Empty; }
            DIV_VedVet.Visible = ev.StartsWith(NAME_VEDVET);
            try
            {
                this.DIV_EsetiJogallas.Visible = (DropDownListEllFormaID.SelectedValue == ID_OVODAZTATASI_FELFUGG || DropDownListEllFormaID.SelectedValue == ID_OVODAZTATASI_SZUNET);
            }
            catch (Exception) { this.DIV_EsetiJogallas.Visible = false; }
            setElhelyezesVisible(ev.StartsWith(NAME_IDELH) || ev.StartsWith(NAME_ATMG) || ev.StartsWith(NAME_IDELH2));
            // When the lower-cased text starts with NAME_ISK, the five termination texts switch to
            // the Felfüggesztés set; every other form gets the Megszüntetés set.
            if (ev.StartsWith(NAME_ISK))
            {
                LabelMegsz.Text = "Felfüggesztés vége";
                ButtonMegsz.Text = "Felfüggesztés megszüntetése";
                LabelVege.Text = "Felfüggesztés vége";
                LiteralMegszHatarozatszam.Text = "Felfügg. vége határozatszám";
                LiteralEllMegszuntetesOkaID.Text = "Felfüggesztés megszünésének oka";
            }
            else
            {
                LabelMegsz.Text = "Megszüntetés";
                ButtonMegsz.Text = "Megszüntetés";
                LabelVege.Text = "Megszüntetés időpontja";
                LiteralMegszHatarozatszam.Text = "Megszüntetés határozatszáma";
                LiteralEllMegszuntetesOkaID.Text = "Megszüntetés oka";
            }
        }
        #endregion
        #region Classes.ISettings Members
        /// <summary>
        /// READ with NEW rebinds each dropdown and selects its stored default; WRITE with EDIT or
        /// POST stores the current selections. Every other combination does nothing. Each step has
        /// its own empty catch, so a stored value missing from the list, which makes SelectedValue
        /// throw ArgumentOutOfRangeException, or a failing registry call affects only that one
        /// setting.
        /// </summary>
        public void SerializeSettings(Classes.Irany irany, Classes.Method method)
        {
            if (irany == Classes.Irany.READ)
            {
                if (method == Classes.Method.NEW)
                {
                    try
                    {
                        this.DropDownListEllFormaID.DataBind();
                        // An empty stored value keeps whatever selection the list has after
                        // DataBind.
                        string newActionSettingsEllFomaID = Fuggvenyek.Registry.getValue(this.Page, KEY_CLASS, KEY_INTEZKEDES);
                        if (!newActionSettingsEllFomaID.Equals(string.Empty)) this.DropDownListEllFormaID.SelectedValue = newActionSettingsEllFomaID;
                    }
                    catch (Exception) { }
                    try
                    {
                        this.DropDownListDBDolgozoID.DataBind();
                        string newActionSettingsDolgozo = Fuggvenyek.Registry.getValue(this.Page, KEY_CLASS, KEY_DOLGOZO);
                        if (!newActionSettingsDolgozo.Equals(string.Empty)) this.DropDownListDBDolgozoID.SelectedValue = newActionSettingsDolgozo;
                    }
                    catch (Exception) { }
                }
            }
            else if (irany == Classes.Irany.WRITE)
            {
                if (method == Classes.Method.EDIT || method == Classes.Method.POST)
                {
                    try
                    {
                        Fuggvenyek.Registry.setValue(this.Page, KEY_CLASS, KEY_INTEZKEDES, this.DropDownListEllFormaID.SelectedValue.ToString());
                    }
                    catch (Exception) { }

                    try
                    {
                        Fuggvenyek.Registry.setValue(this.Page, KEY_CLASS, KEY_DOLGOZO, this.DropDownListDBDolgozoID.SelectedValue.ToString());
                    }
                    catch (Exception) { }
                }
            }
        }
        #endregion

        /// <summary>
        /// Shows or hides the whole placement section: both literals, both pairs, both browse
        /// buttons and DIV_ELHELYEZES are set together so they stay in step.
        /// </summary>
        private void setElhelyezesVisible(bool b)
        {
            LiteralElh1.Visible = b;
            LiteralElh2.Visible = b;
            TextBoxInPairsElhelyezes_UgyfelID.Visible = b;
            TextBoxInPairsElhelyezes_JogiSzemelyID.Visible = b;
            BrowseControlElhelyezes_UgyfelIDBrowse.Visible = b;
            BrowseControlElhelyezes_JogiSzemelyIDBrowse.Visible = b;
            DIV_ELHELYEZES.Visible = b;
        }


        /// <summary>
        /// Pop-up page paths that the browse handlers pass to Map. PAGE_UGYFEL serves the client
        /// pickers. PAGE_UGYFEL_FELNOTT adds CSAKFELNOTT=1 and is used by the two Kepviselo
        /// pickers. PAGE_JOGI serves the legal-person pickers.
        /// </summary>
        public static readonly string PAGE_UGYFEL = "pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1";
        public static readonly string PAGE_UGYFEL_FELNOTT = "pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1&CSAKFELNOTT=1";
        public static readonly string PAGE_JOGI = "pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?MODAL=1";


    }
}
