/*
 * Runs a code-table page for EllMegszuntetesOka records. Each load binds the filter data source to
 * the master page's module and database type. It wires the shared master control's new, edit and
 * post buttons and the grid selection to local handlers, and attaches the PTell lookup popup and
 * the FokaKod control to the detail panel. The handlers call FokaKod first and then the master
 * control: FokaKod saves before an edit or post, reloads on selection and resets on new. Database
 * type 0 or admin rights decide which buttons and inputs are usable, while the PTell controls and
 * the CBFSZH_ID column have their own visibility tests.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using AjaxControlToolkit.HTMLEditor.ToolbarButton;
using Microsoft.Web.Services2.Messaging;
using kozszolgalati.pages.UserControls.SpecialControls;

namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public class MegszunesOkai : System.Web.UI.Page
    {
        /// <summary>
        /// Cast from Page.Master on every load; it supplies the module ID, database type, admin
        /// flag and the toolbar control.
        /// </summary>
        private WebIKSZ MyMasterPage;
        /// <summary>
        /// Shared toolbar control from the master page; its buttons are re-wired to this page's
        /// handlers on each request.
        /// </summary>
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
        protected kozszolgalati.pages.UserControls.InputText InputTextMegszuntetesOka;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine1;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownEllFormaID;
        protected CheckBox CheckBoxAktiv;
        protected CheckBox CheckBoxours;
        protected kozszolgalati.pages.UserControls.BreakLine BreakLine2;
        protected Label LabelPtellID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsPtellID;
        protected kozszolgalati.pages.UserControls.BrowseButton BrowseButtonMegszuntetesOka;
        protected kozszolgalati.pages.UserControls.BreakLine BL1;
        protected kozszolgalati.pages.UserControls.SpecialControls.FokaKod MyFokaKod;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFSZH_ID;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFSZH_KOD;
        protected kozszolgalati.pages.UserControls.Popup PopupPtellKodtar;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ) this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Both filter parameters are set again on every request, postbacks included, so the
            // grid query always uses the current module and database type.
            SzukitoControlMaster.DsMaster.SelectParameters["modulid"].DefaultValue = MyMasterPage.getModulID().ToString();
            SzukitoControlMaster.DsMaster.SelectParameters["DBTipus"].DefaultValue = MyMasterPage.getDBTipus().ToString();

            // The CBFSZH_ID column shows only when the FOKA check passes or the user is an admin.
            SzukitoControlMaster.Grid.SetColumnVisible(
                FokaControl.IsFOKAJogosult(Page) || MyMasterPage.IsAdmin,
                new[] { "CBFSZH_ID" });


            if (!IsPostBack)
            {
                // Returns active forms for the current module, or for every module when the module
                // ID is 15; rows with DBTipus 2 match any database type. For module 4 and database
                // type 0 the filter becomes (F.ModulID=4 OR 4=15) and (DBTipus = 2 OR DBTipus=0).
                string szuroSql = string.Format(
                    @"SELECT F.EllFormaID,F.EllFormaTeljesNev FROM EllForma F 
                        WHERE (F.Aktiv = 1) and (F.ModulID={0} OR {0}=15) and ( DBTipus = 2 OR DBTipus={1}) 
                        ORDER BY F.EllFormaTeljesNev"
                , MyMasterPage.getModulID()
                , MyMasterPage.getDBTipus());


                // The connection is disposed when the block ends, so loadFromSql runs while it is
                // still open.
                using (SqlConnection SQLconn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!SQLconn.State.Equals(System.Data.ConnectionState.Open))
                    {
                        SQLconn.Open();
                    }
                    InputDropDownEllFormaID.loadFromSql(SQLconn, szuroSql);
                }
            }

            SzukitoControlMaster.Grid.SetColumnVisible(
                Fuggvenyek.isPTELLVisible(),
                new[] { "CBPTellKodID" });

            // The popup, browse button, label and ID box follow the same isPTELLVisible test as
            // the CBPTellKodID column.
            Fuggvenyek.Control_Functions.setControlsVisible(
                Fuggvenyek.isPTELLVisible(), new System.Web.UI.Control[]
                {
                    PopupPtellKodtar,
                    BrowseButtonMegszuntetesOka,
                    LabelPtellID,
                    TextBoxInPairsPtellID
                }
            );

            // Editing rights mean database type 0 or admin. Without them new and delete are
            // hidden, the reason text is read-only and CheckBoxours cannot be changed.
            bool allow =
                MyMasterPage.getDBTipus() == 0 || MyMasterPage.IsAdmin;

            MyMasterControl.ButtonNewVisible = allow;
            MyMasterControl.ButtonDeleteVisible = allow;
            InputTextMegszuntetesOka.ReadOnly = !allow;
            CheckBoxours.Enabled = allow;

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

            }

            // Binds grid, filter, tab container and detail panel to EllMegszuntetesOka keyed by
            // M.MegszOkaID; IsPostBack is passed so the master page can tell a first load from a
            // postback.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid,
                SzukitoControlMaster,
                TabContainer2,
                PanelAdatok,
                "EllMegszuntetesOka",
                "M.MegszOkaID",
                SzukitoControlMaster.DsMaster,
                IsPostBack,
                ImageButtonReturn);


            // Handlers are attached on every load because ASP.NET builds a new page object for
            // each request. The master control's disablePostHandler and disableEditHandler are
            // called before this page's OnPost and OnEdit are attached.
            SzukitoControlMaster.Grid.SelectedIndexChanged += OnSelect;
            MyMasterControl.getNewButton().Click += OnNew;
            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += OnPost;

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += OnEdit;

            // Links the browse button, table PTell_Kodtabla with key column ID, the target box
            // TextBoxInPairsPtellID, and the detail and button panels.
            PopupPtellKodtar.myInit(BrowseButtonMegszuntetesOka,
                                   "PTell_Kodtabla",
                                   TextBoxInPairsPtellID,
                                   "ID",
                                   PanelAdatok, MyMasterControl.getPanelBTN());

            /* Főoszt.sztéma */
            MyFokaKod.FokaTable = kozszolgalati.pages.UserControls.SpecialControls.FokaTables.EllMegszuntetesOka;
            // FokaKod gets its target input and panels before init is called.
            MyFokaKod.SaveInputControl = InputTextSimpleFSZH_ID;
            MyFokaKod.MasterPanels = new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() };
            MyFokaKod.init(MyMasterPage);

            // Column 6 is addressed by position, so reordering the grid columns changes which
            // column loses sorting and is hidden for module 13.
            SzukitoControlMaster.Grid.Columns[6].SortExpression = "";
            if (MyMasterPage.getModulID().ToString() == "13")
            {
                SzukitoControlMaster.Grid.Columns[6].Visible = false;
            }
        }

        /// <summary>
        /// If CheckBoxours is checked, the reason, form dropdown and Aktiv box are disabled; if it
        /// is unchecked, they stay enabled. FokaKod then reloads its data.
        /// </summary>
        private void OnSelect(object sender, EventArgs e)
        {
            InputTextMegszuntetesOka.Enabled = InputDropDownEllFormaID.Enabled = CheckBoxAktiv.Enabled = !CheckBoxours.Checked;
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

        /// <summary>
        /// After FokaKod clears its fields, a new record starts with both Aktiv and CheckBoxours
        /// checked.
        /// </summary>
        private void OnNew(object sender, ImageClickEventArgs e)
        {
            MyFokaKod.ResetData();
            CheckBoxAktiv.Checked = true;
            CheckBoxours.Checked = true;
        }
    }
}
