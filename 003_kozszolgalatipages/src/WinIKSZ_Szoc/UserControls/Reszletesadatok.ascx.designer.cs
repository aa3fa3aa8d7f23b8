namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class Reszletesadatok
    {
        protected global::AjaxControlToolkit.AlwaysVisibleControlExtender AlwaysVisibleControlExtenderReszletes;
        protected global::System.Web.UI.WebControls.Panel PanelReszletes;
        protected global::AjaxControlToolkit.TabContainer TabContainerBasic;
        protected global::AjaxControlToolkit.TabPanel TabPanel0;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonOk;
        protected global::System.Web.UI.WebControls.Label LbImageButtonOk;
    }
}
