namespace kozszolgalati.pages.UserControls
{
    public partial class InputPairsButtonSimple
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div;

        protected global::System.Web.UI.WebControls.Label LabelCaption;

        protected global::BelneDex.TextBoxInPairs TextBoxInPairsValue;

        protected BrowseButton BrowseButtonBasic;
    }
}
