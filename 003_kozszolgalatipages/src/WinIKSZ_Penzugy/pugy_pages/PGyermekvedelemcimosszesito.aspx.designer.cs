namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class PGyermekvedelemcimosszesito
    {
        protected global::kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonReturn;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::System.Web.UI.WebControls.Panel PanelMegjeleneto;
    }
}
