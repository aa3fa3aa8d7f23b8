/*
 * Sets up a code-table page. Page_Load takes the WebIKSZ master page on every request and hides
 * all of its master control's buttons. It then passes the filter control's grid and data source,
 * the tabs, the data panel and the return button to InitLeszarmazottDataSzukito with the name
 * "CsGyTUgyintezesTipus", and finally sets the data panel's width. This page has no active
 * checkbox field, only the name and short-name inputs.
 */
using BelneDex.GraphicalButtons;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.CSGYJ.Kodtar
{
    public class UgyintezesTipusa : System.Web.UI.Page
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
        protected kozszolgalati.pages.UserControls.InputText InputTextMEGNEVEZES;
        protected kozszolgalati.pages.UserControls.InputText InputTexRovidNev;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast throws if the master is not WebIKSZ. With no master it gives null, and
            // getMasterControl then fails.
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // A kreativ gombokat mindnet láthatatlanná tesszük:
            MyMasterControl.ButtonAllVisible = false;

            // The name string and the key "ID" are the only parts that differ from the sibling
            // pages. IsPostBack is forwarded so the master page handles first-load-only work.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid,
                                        SzukitoControlMaster,
                                        TabContainer2, PanelAdatok,
                                        "CsGyTUgyintezesTipus", "ID",
                                        SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);
        }
    }
}
