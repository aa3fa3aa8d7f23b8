/*
 * Wires the list page for table "SzeMaganNyugdijP", keyed by T.ID, to the WinIKSZ master page on
 * every load. It then has setPanelAdatokWidth size PanelAdatok.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.Szoc;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class NyugdijPenztar : System.Web.UI.Page
    {
        #region Declaration
        private WinIKSZ MyMasterPage;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "SzeMaganNyugdijP", "T.ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(this.PanelAdatok);
        }
    }
}
