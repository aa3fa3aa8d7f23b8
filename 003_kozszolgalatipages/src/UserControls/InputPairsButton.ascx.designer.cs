namespace kozszolgalati.pages.UserControls
{
    public partial class InputPairsButton
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div;

        protected global::System.Web.UI.WebControls.Label LabelCaption;

        protected global::BelneDex.TextBoxInPairs TextBoxInPairsValue;

        protected global::kozszolgalati.pages.UserControls.BrowseButton BrowseButtonBasic;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorBasic;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderBasic;
    }
}
