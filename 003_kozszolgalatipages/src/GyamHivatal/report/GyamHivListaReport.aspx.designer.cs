namespace kozszolgalati.pages.GyamHivatal.report
{
    public partial class GyamHivListaReport
    {
        protected global::System.Web.UI.WebControls.Label LBRPTSummary;
    }
}
