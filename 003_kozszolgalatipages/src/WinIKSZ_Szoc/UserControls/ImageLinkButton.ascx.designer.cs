namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class ImageLinkButton
    {
        protected global::System.Web.UI.WebControls.Panel CPanel;
        protected global::System.Web.UI.WebControls.ImageButton CImageButton;
        protected global::System.Web.UI.WebControls.LinkButton CLinkButton;
    }
}
