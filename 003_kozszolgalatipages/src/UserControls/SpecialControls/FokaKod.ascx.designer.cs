namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class FokaKod
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivFokaKod;
        protected global::System.Web.UI.WebControls.Label LabelFokaKod;
        protected global::BelneDex.TextBoxInPairs TextBoxInPairsFokaKod;
        protected BrowseButton BrowseButtonFokaKod;
        protected Popup PopupIrszam;
    }
}
