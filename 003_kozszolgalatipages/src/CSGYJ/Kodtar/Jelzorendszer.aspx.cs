/*
 * Sets up a code-table page. On every request, Page_Load takes the WebIKSZ master page and hides
 * every button on the master control. It then passes the filter control's grid and data source,
 * the tab container, the data panel and the return button to the master's
 * InitLeszarmazottDataSzukito, under the name "CsGyTJelzoRendszer". Last, it sets the data panel's
 * width. The master page and a shared helper do all of the setup work.
 */
using BelneDex.GraphicalButtons;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.CSGYJ.Kodtar
{
    public class Jelzorendszer : System.Web.UI.Page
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
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;

        protected void Page_Load(object sender, EventArgs e)
        {
            // This is a direct cast, so it throws InvalidCastException if the page runs under
            // another master type. With no master it yields null, and the next line then fails.
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // A kreativ gombokat mindnet láthatatlanná tesszük:
            MyMasterControl.ButtonAllVisible = false;

            // The grid and data source come from SzukitoControlMaster, not from the page's
            // GridViewData and dsMaster fields. IsPostBack is passed through, so the master
            // decides any first-load-only work.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid,
                                        SzukitoControlMaster,
                                        TabContainer2, PanelAdatok,
                                        "CsGyTJelzoRendszer", "ID",
                                        SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);
        }
    }
}
