namespace kozszolgalati.pages.WinIKSZ_Penzugy.report
{
    public partial class JarasEgyszeruRpt
    {
        protected global::System.Web.UI.WebControls.Label Labelsummary;

        protected global::System.Web.UI.WebControls.Label LabelSummary2;

        protected global::System.Web.UI.WebControls.Label Labelalairasok;

        protected global::System.Web.UI.WebControls.Literal LiteralHivatalVezeto;
    }
}
