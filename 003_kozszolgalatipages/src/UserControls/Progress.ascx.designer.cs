namespace kozszolgalati.pages.UserControls
{
    public partial class Progress
    {
        protected global::System.Web.UI.Timer Timer1;

        protected global::System.Web.UI.WebControls.Label Label2;
    }
}
