/*
 * Code-table page for EllSzunetOka records keyed by QUERY.SzunetOkaID. It has a statistical
 * classification dropdown, a form dropdown, a PTell lookup popup and a FokaKod control. The static
 * BesorolasElements table fills the dropdown and, through toView, the $1 placeholder in the grid's
 * select command. On each request the filter takes the module bit and the database type. The popup
 * URL and caption switch on module 17, and new, delete and reason editing are limited to admins.
 * Toolbar handlers call FokaKod before the master control's edit and post.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit.HTMLEditor.ToolbarButton;
using Microsoft.Web.Services2.Messaging;
using kozszolgalati.pages.UserControls.SpecialControls;
using System.Data.SqlClient;

namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public class SzunetelesOkai : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected kozszolgalati.pages.UserControls.InputText InputTextSzunetOka;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownEllFormaID;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownStatBesorolas;
        protected Label LabelPtellID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsPtellID;
        protected kozszolgalati.pages.UserControls.BrowseButton BrowseButtonSzunetOka;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected kozszolgalati.pages.UserControls.SpecialControls.FokaKod MyFokaKod;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFSZH_ID;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFSZH_KOD;
        protected BelneDex.TextBoxDB TextBoxDBModul;
        protected kozszolgalati.pages.UserControls.Popup PopupPtellKodtar;

        /// <summary>
        /// Each row pairs a display text with a one-letter code, and the first row is a blank
        /// choice. The same table feeds the dropdown and the grid query.
        /// </summary>
        static readonly string[,] BesorolasElements = {
            {" ", ""},
            {"Közfoglalkoztatásban részt vett", "C"},
            {"Munkaerő-piaci programban részt vett", "P"},
            {"Képzésben részt vett", "K"},
            {"Keresőtevékenységben részt vett", "S"},
            {"Közérdekű önkéntes tevékenységben részt vett", "O"},
            {"Szociális szövetkezet termelésében való közreműködés", "Q"}
        }; 

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                // The classification list comes from the static table rather than the database.
                InputDropDownStatBesorolas.loadFromArray(BesorolasElements, false, "");

                // Module 15 lists active forms of every module; any other module lists only its
                // own forms. Either way, rows with DBTipus 2 or with the current database type are
                // included.
                string szuroSql = string.Format(
                    @"SELECT F.EllFormaID,F.EllFormaTeljesNev FROM EllForma F 
                        WHERE (F.Aktiv = 1) and (F.ModulID={0} OR {0}=15) and ( DBTipus = 2 OR DBTipus={1}) 
                        ORDER BY F.EllFormaTeljesNev"
                , MyMasterPage.getModulID()
                , MyMasterPage.getDBTipus());


                using (SqlConnection SQLconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!SQLconn.State.Equals(System.Data.ConnectionState.Open))
                    {
                        SQLconn.Open();
                    }
                    InputDropDownEllFormaID.loadFromSql(SQLconn, szuroSql);
                }
            }

            // Each $1 in the select command becomes the view text that toView builds from
            // BesorolasElements with columns id and nev.
            SzukitoControlMaster.DsMaster.SelectCommand = SzukitoControlMaster.DsMaster.SelectCommand.
                Replace("$1",
                    Fuggvenyek.DBFuncs.toView(BesorolasElements, "id", "nev"));


            // modulid takes WebIKSZ.GetModulBit() here, not getModulID() as the form dropdown
            // query does; OnNew stores the same bit in TextBoxDBModul.
            SzukitoControlMaster.DsMaster.SelectParameters["modulid"].DefaultValue = WebIKSZ.GetModulBit().ToString();
            SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = MyMasterPage.getDBTipus().ToString();

            // Sizing, the CHPTellKodID column and the PTell controls are set only on the first
            // request. Unlike the other pages, SetControlMax here also receives the filter
            // control.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainer2);

                SzukitoControlMaster.Grid.SetColumnVisible(
                Fuggvenyek.isPTELLVisible(),
                new[] { "CHPTellKodID" });

                Fuggvenyek.Control_Functions.setControlsVisible(
                Fuggvenyek.isPTELLVisible(), new System.Web.UI.Control[]
                {
                        LabelPtellID,
                        PopupPtellKodtar,
                        TextBoxInPairsPtellID,
                        BrowseButtonSzunetOka
                }
            );
            }
            // Module 17 opens the PtellKodAdatok lookup with type FELFUGGESZTES_OKA; any other
            // module uses SZUNETELTETES_OKA. The caption follows the same test, so module 17 shows
            // Felfüggesztés oka.
            PopupPtellKodtar.Url = "../../../pages/WinIKSZ_kodtar/PtellKodAdatok.aspx?MODAL=1&szotarTipus=" + (MyMasterPage.getModulID() == 17 ? "FELFUGGESZTES_OKA" : "SZUNETELTETES_OKA");
            PopupPtellKodtar.Caption = (MyMasterPage.getModulID() == 17 ? "Felfüggesztés" : "Szünetelés") + " oka";

            // New, delete and reason editing depend on admin rights alone; MegszunesOkai also
            // allows database type 0.
            MyMasterControl.ButtonNewVisible = MyMasterPage.IsAdmin;
            MyMasterControl.ButtonDeleteVisible = MyMasterPage.IsAdmin;
            InputTextSzunetOka.ReadOnly = !MyMasterPage.IsAdmin;

            // Bound on every request to EllSzunetOka keyed by QUERY.SzunetOkaID, after the data
            // source parameters above are set.
            MyMasterPage.InitLeszarmazottDataSzukito(
                SzukitoControlMaster.Grid,
                SzukitoControlMaster,
                TabContainer2,
                PanelAdatok,
                "EllSzunetOka",
                "QUERY.SzunetOkaID",
                SzukitoControlMaster.DsMaster,
                IsPostBack,
                ImageButtonReturn);

            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);

            // Handlers are attached again on each request. The master control's post and edit
            // handlers get their disable calls before this page's OnPost and OnEdit are attached.
            MyMasterControl.getNewButton().Click += OnNew;

            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelect;
            MyMasterControl.disablePostHandler();

            MyMasterControl.getPostButton().Click += OnPost;

            MyMasterControl.disableEditHandler();

            MyMasterControl.getEditButton().Click += OnEdit;

            MyMasterControl.addPlusCloseButton(Request);


            // Links the browse button, table PTell_Kodtabla with key column ID, the target ID box,
            // and the detail and button panels.
            PopupPtellKodtar.myInit(BrowseButtonSzunetOka,
                                   "PTell_Kodtabla",
                                   TextBoxInPairsPtellID,
                                   "ID",
                                   PanelAdatok, MyMasterControl.getPanelBTN());

            /* Főoszt.sztéma */
            MyFokaKod.FokaTable = kozszolgalati.pages.UserControls.SpecialControls.FokaTables.EllSzunetOka;
            // FokaKod gets its target input and panels before init is called.
            MyFokaKod.SaveInputControl = InputTextSimpleFSZH_ID;
            MyFokaKod.MasterPanels = new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() };
            MyFokaKod.init(MyMasterPage);


            // New and delete visibility are set to the admin test once more at the end of the
            // load.
            MyMasterControl.ButtonNewVisible = MyMasterPage.IsAdmin;
            MyMasterControl.ButtonDeleteVisible = MyMasterPage.IsAdmin;

        }

        /// <summary>
        /// A new record gets the current module bit in TextBoxDBModul, the same value used for the
        /// modulid filter, and FokaKod clears its data.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            ((TextBox)TextBoxDBModul).Text = WebIKSZ.GetModulBit().ToString();
            MyFokaKod.ResetData();
        }

        /// <summary>
        /// Selection only reloads FokaKod; unlike MegszunesOkai, no inputs are enabled or disabled
        /// here.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            MyFokaKod.LoadData();
        }

        /// <summary>
        /// FokaKod saves before the master control enters edit mode.
        /// </summary>
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            MyFokaKod.SaveData();
            MyMasterControl.Edit(true, null);
        }

        /// <summary>
        /// FokaKod saves before the master control posts the record.
        /// </summary>
        private void OnPost(object sender, ImageClickEventArgs e)
        {
            MyFokaKod.SaveData();
            MyMasterControl.Post();
        }
    }
}
