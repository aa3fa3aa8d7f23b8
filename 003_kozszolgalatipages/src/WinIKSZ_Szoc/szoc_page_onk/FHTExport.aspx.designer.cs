namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class FHTExport
    {
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton ButtonExport;

        protected global::System.Web.UI.WebControls.Label LabelERR;

        protected global::System.Web.UI.WebControls.HyperLink HLFHTXls;

        protected global::System.Web.UI.WebControls.HyperLink HLRSZSXls;

        protected global::System.Web.UI.WebControls.HyperLink HLLezartFHTXls;

        protected global::System.Web.UI.WebControls.HyperLink HLLezartRSZSXls;
    }
}
