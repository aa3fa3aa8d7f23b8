namespace kozszolgalati.pages.UserControls
{
    public partial class InputPairsSimple
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div;

        protected global::System.Web.UI.WebControls.Label LabelCaption;

        protected global::BelneDex.TextBoxInPairs TextBoxInPairsValue;
    }
}
