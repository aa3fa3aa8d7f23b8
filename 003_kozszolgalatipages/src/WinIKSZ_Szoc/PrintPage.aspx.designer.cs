namespace kozszolgalati.pages.WinIKSZ_Szoc {
    public partial class PrintPage {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Contents;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivGombokPR;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPrintInPreView;
        protected global::System.Web.UI.WebControls.Label LabelPrintInPreView;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivGombokBack;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonBack;
        protected global::System.Web.UI.WebControls.Label LabelBack;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Printing;
    }
}
