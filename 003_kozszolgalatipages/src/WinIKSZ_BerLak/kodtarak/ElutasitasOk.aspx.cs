/*
 * Sets up a code-table page for BerLakElutasitasOk on the WebIKSZ master. The new and delete
 * buttons are hidden. On every request the master wires the filter grid, the tab container and the
 * detail panel keyed on ID, and control sizing is applied on the first request only.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class ElutasitasOk : System.Web.UI.Page
    {

        WebIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;

            MyMasterControl = MyMasterPage.getMasterControl();

            MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonNewVisible = false;

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "BerLakElutasitasOk", "ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

        }

    }
}
