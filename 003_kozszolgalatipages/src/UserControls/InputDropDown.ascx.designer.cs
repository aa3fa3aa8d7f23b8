namespace kozszolgalati.pages.UserControls
{
    public partial class InputDropDown
    {
        protected global::System.Web.UI.WebControls.Label LabelCaption;

        protected global::BelneDex.DropDownListDB DropDownListValue;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator Val;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender VEVal;
    }
}
