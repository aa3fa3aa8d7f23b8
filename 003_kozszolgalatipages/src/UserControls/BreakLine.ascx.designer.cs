namespace kozszolgalati.pages.UserControls
{
    public partial class BreakLine
    {
        protected global::System.Web.UI.WebControls.Literal LiteralBasic;
    }
}
