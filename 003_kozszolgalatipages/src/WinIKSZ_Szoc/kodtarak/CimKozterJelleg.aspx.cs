/*
 * Edits the CimKozterJellege code table. New and delete are hidden and the built-in edit handler
 * is swapped for OnEdit. PTELL controls and the CBPTellKodID column are shown only when
 * Fuggvenyek.isPTELLVisible() allows. MyFokaKod loads its data when a grid row is selected and
 * saves it before each edit.
 */
using System;
using System.Data.SqlClient;
using BelneDex;
using kozszolgalati.pages;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{

    public partial class CimKozterJelleg : System.Web.UI.Page
    {

        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;


        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;

            MyMasterControl = MyMasterPage.getMasterControl();
            // Only editing is offered; existing rows cannot be created or deleted here.
            MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonNewVisible = false;

            // Runs on every request, so the PTELL visibility follows isPTELLVisible() each time.
            Fuggvenyek.Control_Functions.setControlsVisible(Fuggvenyek.isPTELLVisible(), LabelPtellID, PopupPtellKozteruletJellege, TextBoxInPairsPtellID, BrowseButtonKozteruletJellege);
            Extensions.SetColumnVisible(
              SzukitoControlMaster.Grid,
              Fuggvenyek.isPTELLVisible(),
               new string[] { "CBPTellKodID" }
            );

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
              "CimKozterJellege", "KozJellegID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(OnSelect);

            // The default edit handler is removed so that OnEdit alone controls the save order.
            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);


            PopupPtellKozteruletJellege.myInit(BrowseButtonKozteruletJellege, "PTell_Kodtabla", TextBoxInPairsPtellID, "ID",
          new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

            // MyFokaKod is told its table, the input it saves into and the panels it works over
            // before init receives the master page.
            MyFokaKod.FokaTable = kozszolgalati.pages.UserControls.SpecialControls.FokaTables.CimKozterJellege;
            MyFokaKod.SaveInputControl = InputTextSimpleFSZH_ID;
            MyFokaKod.MasterPanels = new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() };
            MyFokaKod.init(MyMasterPage);
        }

        private void OnSelect(object sender, EventArgs e)
        {
            MyFokaKod.LoadData();
        }

        /// <summary>
        /// Stamps modify date and user, then saves MyFokaKod before the main record is written by
        /// Edit.
        /// </summary>
        private void OnEdit(object sender, ImageClickEventArgs e)
        {
            InputDateModifyDate.Text = System.DateTime.Now.ToStr(false, true);
            // TextId carries the user ID; the fixed display text only fills the visible half of
            // the pair.
            TextBoxInPairsModifyUserID.TextId = MyMasterPage.getUser();
            ((TextBox)TextBoxInPairsModifyUserID).Text = "ez a mentés miatt van ";
            MyFokaKod.SaveData();
            MyMasterControl.Edit(true, null);
        }


    }
}
