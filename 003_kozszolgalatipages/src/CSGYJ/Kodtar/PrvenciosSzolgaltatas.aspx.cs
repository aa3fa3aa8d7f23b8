/*
 * Sets up a code-table page. On every request Page_Load casts the master to WebIKSZ and reads its
 * master control. It then passes the filter control's grid and data source, the tab container, the
 * data panel and the return button to InitLeszarmazottDataSzukito under the name "CsGyCsoport",
 * and sets the data panel's width. Unlike its sibling pages, it leaves the master control's
 * buttons as they are. InputDropDownFocsoport is declared but not filled here.
 */
using BelneDex.GraphicalButtons;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.CSGYJ.Kodtar
{
    public class PrvenciosSzolgaltatas : System.Web.UI.Page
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
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownFocsoport;

        protected void Page_Load(object sender, EventArgs e)
        {
            // A master of another type throws InvalidCastException here. A missing master yields
            // null, which fails on the next line.
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // MyMasterControl is fetched but not changed, so its buttons keep whatever visibility
            // the master gives them.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid,
                                        SzukitoControlMaster,
                                        TabContainer2, PanelAdatok,
                                        "CsGyCsoport", "ID",
                                        SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);
        }
    }
}
