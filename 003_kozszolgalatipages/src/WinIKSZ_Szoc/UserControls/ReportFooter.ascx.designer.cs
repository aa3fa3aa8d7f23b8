namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class ReportFooter
    {
        protected global::System.Web.UI.WebControls.Label LabelCompany;
        protected global::System.Web.UI.WebControls.Label Labelmodul;
        protected global::System.Web.UI.WebControls.Label LabelArticle;
        protected global::System.Web.UI.WebControls.Label LabelWeb;
        protected global::System.Web.UI.WebControls.Label LabelTel;
        protected global::System.Web.UI.WebControls.Label LabelFax;
        protected global::System.Web.UI.WebControls.Label Label1;
    }
}
