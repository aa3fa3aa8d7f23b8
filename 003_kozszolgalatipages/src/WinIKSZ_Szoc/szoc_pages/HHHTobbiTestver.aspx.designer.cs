namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    public partial class HHHTobbiTestver
    {
        protected global::System.Web.UI.WebControls.Panel PanelHHH;
        protected global::System.Web.UI.WebControls.Panel PanelAdatMegjelenito;
        protected global::System.Web.UI.WebControls.GridView GridViewData;
        protected global::System.Web.UI.WebControls.SqlDataSource dsMaster;
        protected global::System.Web.UI.WebControls.Panel PanelReszletesAdatMegjelenito;
        protected global::AjaxControlToolkit.TabContainer TabContainer2;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.Panel PanelAdatok;
        protected global::System.Web.UI.WebControls.CheckBoxList CheckBoxListTobbiTestver;
        protected global::System.Web.UI.WebControls.ImageButton IMGbtnMentes;
        protected global::System.Web.UI.WebControls.ImageButton IMGBTNVissza;
    }
}
