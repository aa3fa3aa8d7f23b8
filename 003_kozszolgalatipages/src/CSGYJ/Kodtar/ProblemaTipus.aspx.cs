/*
 * Sets up a code-table page. On each request Page_Load gets the WebIKSZ master page, turns off all
 * buttons of its master control, and passes the filter control's grid and data source, the tabs,
 * the data panel and the return button to InitLeszarmazottDataSzukito under the name
 * "CsGyTCssProblemaTipus". It then sets the data panel's width. All real setup happens in the
 * master page and the Control_Functions helper, not here.
 */
using BelneDex.GraphicalButtons;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.CSGYJ.Kodtar
{
    public class ProblemaTipus : System.Web.UI.Page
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
            // The cast throws InvalidCastException if the master is not WebIKSZ. If there is no
            // master, the null result makes getMasterControl fail.
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // A kreativ gombokat mindnet láthatatlanná tesszük:
            MyMasterControl.ButtonAllVisible = false;

            // The grid and data source are taken from SzukitoControlMaster, and IsPostBack is
            // forwarded, so the master page handles any difference between the first load and a
            // postback.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid,
                                        SzukitoControlMaster,
                                        TabContainer2, PanelAdatok,
                                        "CsGyTCssProblemaTipus", "ID",
                                        SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);
        }
    }
}
