/*
 * Binds the page to its WebIKSZ master on every load, postbacks included. The master wires the
 * filter control's grid, data source, tab container, detail panel and return button to the
 * "GyamGyermJolsz" source keyed by "ID". Two popups are then attached to the settlement and street
 * browse buttons and their paired text boxes.
 */
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.Gyamugy
{
    public partial class GyamGyermekjolsz : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private MasterControl MyMasterControl;
        protected void Page_Load(object sender, EventArgs e)
        {
          // The cast throws if the page runs under a master of another type.
          MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.InitLeszarmazottDataSzukito(this.SzukitoControlMaster.Grid, this.SzukitoControlMaster, this.TabContainer2, this.PanelAdatok, "GyamGyermJolsz", "ID", this.SzukitoControlMaster.DsMaster, IsPostBack, this.ImageButtonReturn);

            PopupCimHely.myInit(this.BrowseButtonCimHely, "CimTelepules", this.TextBoxInPairstelepulesid, (string)null, new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });
            PopupUtca.myInit(this.BrowseButtonUtca, "CimUtca", this.TextBoxInPairsutcaid, (string)null, new Panel[] { PanelAdatok, MyMasterControl.getPanelBTN() });

        }
    }
}
