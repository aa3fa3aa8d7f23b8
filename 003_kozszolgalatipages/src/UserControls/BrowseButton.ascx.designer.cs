namespace kozszolgalati.pages.UserControls
{
    public partial class BrowseButton
    {
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonDelete;
        protected global::System.Web.UI.WebControls.ImageButton ImageButtonBrowse;
    }
}
