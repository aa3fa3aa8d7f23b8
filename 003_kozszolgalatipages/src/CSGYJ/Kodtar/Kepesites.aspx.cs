/*
 * Sets up a code-table page. Page_Load casts the master to WebIKSZ and hides all of its master
 * control's buttons. It then calls InitLeszarmazottDataSzukito with the filter control's grid and
 * data source, the tab container, the data panel, the return button and the name "CSSKepesites".
 * Last, it sets the data panel's width. The page has a description input,
 * InputTexKepesitesLeirasa, where its sibling pages have a short-name input.
 */
using BelneDex.GraphicalButtons;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.CSGYJ.Kodtar
{
    public class Kepesites : System.Web.UI.Page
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
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;
        protected kozszolgalati.pages.UserControls.InputText InputTexKepesitesLeirasa;

        protected void Page_Load(object sender, EventArgs e)
        {
            // This is a direct cast: a master of another type throws here, and a missing master
            // gives null, which fails on the following line.
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // A kreativ gombokat mindnet láthatatlanná tesszük:
            MyMasterControl.ButtonAllVisible = false;

            // PanelAdatok goes both into this call and into the width helper below. The key string
            // passed is "ID".
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid,
                                        SzukitoControlMaster,
                                        TabContainer2, PanelAdatok,
                                        "CSSKepesites", "ID",
                                        SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);
        }
    }
}
