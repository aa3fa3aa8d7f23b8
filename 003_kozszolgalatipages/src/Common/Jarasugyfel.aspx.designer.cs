namespace kozszolgalati.pages.Common
{
    public partial class Jarasugyfel
    {
        protected global::System.Web.UI.WebControls.Panel Paneldatabase;
        protected global::kozszolgalati.pages.UserControls.ChangeDatabase Databases;
        protected global::System.Web.UI.WebControls.Panel PanelSzukitoMezok;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
    }
}
