namespace kozszolgalati.pages.admin
{
    public partial class ContentEditor1
    {
        protected global::AjaxControlToolkit.TabContainer TabContainer1;
        protected global::AjaxControlToolkit.TabPanel TabPanel1;
        protected global::System.Web.UI.WebControls.TreeView SiteMapTreeView;
        protected global::System.Web.UI.WebControls.XmlDataSource XmlDataSource;
        protected global::System.Web.UI.WebControls.Button BTNTovabb;
        protected global::AjaxControlToolkit.TabPanel TabPanel2;
        protected global::AjaxControlToolkit.HTMLEditor.Editor Editor1;
        protected global::System.Web.UI.WebControls.Button BTNBack;
        protected global::System.Web.UI.WebControls.Button BTNMent;
    }
}
