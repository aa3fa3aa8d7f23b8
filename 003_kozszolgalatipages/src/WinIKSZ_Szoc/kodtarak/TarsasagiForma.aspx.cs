/*
 * Sets up a single-grid code-table page for the TarsasagiForma table keyed by T.TarsasagiFormaID.
 * Page_Load calls setVisibleAllButton with every flag false, then shows the Cancel button again.
 * It sizes the panels only on first load, but rebinds the grid on every request.
 */
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class TarsasagiForma : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        MasterControl MyMasterControl;
        protected void Page_Load(object sender, EventArgs e)
        {
            
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterControl.setVisibleAllButton(false, false, false);
            MyMasterControl.ButtonCancelVisible = true;
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
            // This runs on postbacks too, so the filter grid, its data source and the return
            // button are wired to the master page on each request.
            MyMasterPage.InitLeszarmazottDataSzukito
                (SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "TarsasagiForma",
                "T.TarsasagiFormaID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
        }
    }
}
