namespace kozszolgalati.pages.UserControls
{
    public partial class ProgressBarVerySimple
    {
        protected global::System.Web.UI.Timer Timer1;

        protected global::System.Web.UI.WebControls.Literal Lit;
    }
}
