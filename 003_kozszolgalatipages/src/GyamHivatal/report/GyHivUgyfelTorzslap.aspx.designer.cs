namespace kozszolgalati.pages.GyamHivatal.report
{
    public partial class GyHivUgyfelTorzslap
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivGombokPR;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonPrintInPreView;

        protected global::System.Web.UI.WebControls.Label LabelPrintInPreView;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivGombokBack;

        protected global::System.Web.UI.WebControls.ImageButton ImageButtonBack;

        protected global::System.Web.UI.WebControls.Label LabelBack;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ReportHeader ReportHeaderOne;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl foot_text;

        protected global::kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ReportFooter ReportFooterOne;
    }
}
