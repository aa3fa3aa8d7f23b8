namespace kozszolgalati.pages.Common.common_pages
{
    public partial class Help
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal LiteralHelp;
    }
}
