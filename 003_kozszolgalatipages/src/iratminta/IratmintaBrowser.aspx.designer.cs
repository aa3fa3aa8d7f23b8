namespace kozszolgalati.pages.iratminta
{
    public partial class IratmintaBrowser
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivHyperLinkDownload;

        protected global::System.Web.UI.WebControls.HyperLink HyperLinkDownload;

        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownCsoport;

        protected global::kozszolgalati.pages.UserControls.InputDropDown InputDropDownAllomanyTip;

        protected global::System.Web.UI.WebControls.TextBox TextBoxSearch;

        protected global::System.Web.UI.WebControls.ImageButton ButtonSearch;

        protected global::System.Web.UI.WebControls.ImageButton ButtonSearchCanceling;

        protected global::BelneDex.GraphicalCheckBox GraphicalCheckBoxHistory;

        protected global::System.Web.UI.WebControls.GridView GVIratminta;

        protected global::System.Web.UI.WebControls.SqlDataSource SDIratmintak;

        protected global::System.Web.UI.WebControls.Label LabelError;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBBezaras;
    }
}
