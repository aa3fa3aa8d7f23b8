namespace kozszolgalati.pages.Common
{
    public partial class Error
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label LabelError;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton LinkError;
    }
}
