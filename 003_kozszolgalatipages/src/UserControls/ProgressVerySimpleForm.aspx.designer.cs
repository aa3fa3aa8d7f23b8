namespace kozszolgalati.pages.UserControls
{
    public partial class ProgressVerySimpleForm
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::kozszolgalati.pages.UserControls.ProgressBarVerySimple PBar;
    }
}
