namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class PGyermekvedelemcimosszesito
    {
        protected global::System.Web.UI.WebControls.Panel PanelMegjeleneto;
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
    }
}
