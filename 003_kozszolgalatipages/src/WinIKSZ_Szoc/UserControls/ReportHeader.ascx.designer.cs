namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class ReportHeader
    {
        protected global::System.Web.UI.WebControls.Label LabelKibocsajto;
        protected global::System.Web.UI.WebControls.Label LabelDate;
    }
}
