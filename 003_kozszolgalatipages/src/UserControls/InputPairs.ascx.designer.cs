namespace kozszolgalati.pages.UserControls
{
    public partial class InputPairs
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl div;

        protected global::System.Web.UI.WebControls.Label LabelCaption;

        protected global::BelneDex.TextBoxInPairs TextBoxInPairsValue;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorBasic;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderBasic;
    }
}
