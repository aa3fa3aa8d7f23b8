namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class AdvancedSearchControl
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Panel Panel0;
        protected global::AjaxControlToolkit.TabContainer TabContainerBasic;
        protected global::AjaxControlToolkit.TabPanel TabPanel0;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::AjaxControlToolkit.TabPanel TabPanel2;
        protected global::AjaxControlToolkit.TabPanel TabPanel3;
        protected global::AjaxControlToolkit.TabPanel TabPanel4;
        protected global::AjaxControlToolkit.TabPanel TabPanel5;
        protected global::AjaxControlToolkit.TabPanel TabPanel6;
        protected global::AjaxControlToolkit.TabPanel TabPanel7;
        protected global::AjaxControlToolkit.TabPanel TabPanel8;
        protected global::AjaxControlToolkit.TabPanel TabPanel9;
        protected global::AjaxControlToolkit.TabPanel TabPanel10;
        protected global::AjaxControlToolkit.TabPanel TabPanel11;
        protected global::AjaxControlToolkit.TabPanel TabPanel12;
        protected global::AjaxControlToolkit.TabPanel TabPanel13;
        protected global::AjaxControlToolkit.TabPanel TabPanel14;
        protected global::AjaxControlToolkit.TabPanel TabPanel15;
        protected global::AjaxControlToolkit.TabPanel TabPanel16;
        protected global::AjaxControlToolkit.TabPanel TabPanel17;
        protected global::AjaxControlToolkit.TabPanel TabPanel18;
        protected global::AjaxControlToolkit.TabPanel TabPanel19;
        protected global::AjaxControlToolkit.TabPanel TabPanel20;
    }
}
