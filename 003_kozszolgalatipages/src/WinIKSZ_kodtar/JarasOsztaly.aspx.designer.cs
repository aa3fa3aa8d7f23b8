namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class JarasOsztaly
    {
        protected global::System.Web.UI.WebControls.TextBox TextBoxJarasOsztaly;
        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ILBSave;
        protected global::System.Web.UI.WebControls.Label LBLInfo;
    }
}
