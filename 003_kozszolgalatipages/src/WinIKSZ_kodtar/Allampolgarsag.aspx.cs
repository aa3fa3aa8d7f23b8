/*
 * Edits the SzeAllampolgarsag code table through the shared master grid and detail panel. Only
 * admins see the delete button. The PTELL code popup and its grid column follow isPTELLVisible.
 * The FOKA code column and the MyFokaKod control are shown to FOKA-entitled users and admins.
 * MyFokaKod is bound to its table and save field on every load. It is reset for a new record,
 * reloaded when a row is selected, and saved before the master control edits or posts the record.
 */
using System;
using System.Web.UI.WebControls;
using static kozszolgalati.Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_kodtar
{

    public partial class Allampolgarsag : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            
            MyMasterControl = MyMasterPage.getMasterControl();

            // Deleting is tied directly to the admin flag and is checked on every request.
            MyMasterControl.ButtonDeleteVisible = MyMasterPage.IsAdmin;

            Fuggvenyek.Control_Functions.setControlsVisible(Fuggvenyek.isPTELLVisible(), PopupPtellKodtar, InputPairsButtonPTellKodID);

            SzukitoControlMaster.Grid.SetColumnVisible(Fuggvenyek.isPTELLVisible(), "CHPTellKodID");
            // The column and the MyFokaKod control below use the same condition, so the FOKA code
            // is either shown in both places or in neither.
            SzukitoControlMaster.Grid.SetColumnVisible(kozszolgalati.pages.UserControls.SpecialControls.FokaControl.IsFOKAJogosult(this.Page) || MyMasterPage.IsAdmin, "CHFSZH_ID");
            MyFokaKod.Visible = kozszolgalati.pages.UserControls.SpecialControls.FokaControl.IsFOKAJogosult(this.Page) || MyMasterPage.IsAdmin;
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }


            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok
                                                    , "SzeAllampolgarsag", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            MyMasterControl.getNewButton().Click += onNew;

            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += OnPost;

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += OnEdit;

            // Row selection loads the FOKA data of the chosen record through OnSelect.
            MyMasterControl.getGridView().SelectedIndexChanged += OnSelect;

            PopupPtellKodtar.myInit(InputPairsButtonPTellKodID.GetButton, "PTell_Kodtabla", InputPairsButtonPTellKodID.GetPairs, "ID"
                       , new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

            MyFokaKod.FokaTable = kozszolgalati.pages.UserControls.SpecialControls.FokaTables.SzeAllampolgarsag;
            MyFokaKod.SaveInputControl = InputTextSimpleFSZH_ID;
            MyFokaKod.MasterPanels = new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() };
            // Configured after its table, save field and panels are set, and repeated on every
            // request along with the handlers.
            MyFokaKod.init(MyMasterPage);
        }

        protected void onNew(object sender, System.EventArgs e)
        {
            // A new citizenship starts active, and leftover FOKA data from the previous record is
            // cleared.
            GraphicalCheckBoxAktiv.Checked = true;
            MyFokaKod.ResetData();
        }

        void OnSelect(object sender, EventArgs e)
        {
            MyFokaKod.LoadData();
        }

        void OnEdit(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // FOKA data is saved first, so the master control's edit includes the value that
            // SaveData wrote into its save field.
            MyFokaKod.SaveData();
            MyMasterControl.Edit(true); 
        }

        void OnPost(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            MyFokaKod.SaveData();
            MyMasterControl.Post(true, false); 
        }
    }
}
