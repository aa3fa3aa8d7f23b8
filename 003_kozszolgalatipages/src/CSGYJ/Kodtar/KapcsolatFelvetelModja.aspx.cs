/*
 * Sets up a code-table page. On every load it gets the WebIKSZ master page and its master control,
 * and switches all of that control's buttons off. It then hands the filter control's grid and data
 * source, the tabs, the data panel and the return button to InitLeszarmazottDataSzukito with the
 * name "CsGyTKapcsolatFelvetel". Finally it sizes the data panel through Control_Functions. The
 * page does no data work of its own.
 */
using BelneDex.GraphicalButtons;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.CSGYJ.Kodtar
{
    public class KapcsolatFelvetelModja : System.Web.UI.Page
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
            // The cast fails with InvalidCastException under any master that is not WebIKSZ. With
            // no master page at all, the null it yields breaks the getMasterControl call.
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // A kreativ gombokat mindnet láthatatlanná tesszük:
            MyMasterControl.ButtonAllVisible = false;

            // This runs on postbacks too. IsPostBack is forwarded so that the master page, not
            // this page, separates the first load from later ones.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid,
                                        SzukitoControlMaster,
                                        TabContainer2, PanelAdatok,
                                        "CsGyTKapcsolatFelvetel", "ID",
                                        SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);
        }
    }
}
