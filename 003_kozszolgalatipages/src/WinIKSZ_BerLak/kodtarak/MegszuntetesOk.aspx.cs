/*
 * Code-table page for BerLakMegszuntetesOk rows keyed by ID; InitLeszarmazottDataSzukito wires the
 * grid, filter, TabContainer2 and PanelAdatok, and the page adds no handlers of its own.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_BerLak.kodtarak
{
    public partial class MegszuntetesOk : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonNewVisible = false;//új gomb nem kell
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "BerLakMegszuntetesOk", "ID", SzukitoControlMaster.DsMaster, this.IsPostBack, ImageButtonReturn);
                
            #region  Init Page
            if (!IsPostBack)
            {
                // Unlike LevonasOka, the tab container is passed here so it is maximized along
                // with PanelKodtarak on the first load.
                MyMasterPage.SetControlMax(this.PanelKodtarak, null, TabContainer2);
                
            }
            #endregion
        }
    }
}
