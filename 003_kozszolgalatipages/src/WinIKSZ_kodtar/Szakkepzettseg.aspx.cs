/*
 * Code-table page for SzeSzakkepzettseg records keyed by ID. It takes the master page and its
 * toolbar control and sizes the panels on the first request. It then binds grid, filter and detail
 * panel through InitLeszarmazottDataSzukito and sets the detail panel width.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit.HTMLEditor.ToolbarButton;
using Microsoft.Web.Services2.Messaging;
using System.Data.SqlClient;


namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public class Szakkepzettseg : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected kozszolgalati.pages.UserControls.InputText InputTextMEGNEVEZES;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }

            // Runs on every request, postbacks included; IsPostBack is passed so the master page
            // can tell first loads apart.
            MyMasterPage.InitLeszarmazottDataSzukito(
                SzukitoControlMaster.Grid,
                SzukitoControlMaster,
                TabContainer2,
                PanelAdatok,
                "SzeSzakkepzettseg",
                "ID",
                SzukitoControlMaster.DsMaster,
                IsPostBack,
                ImageButtonReturn);

            // The width is applied after binding, on each request.
            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);
        }

    }
}
