namespace kozszolgalati.pages.UserControls
{
    public partial class InputText
    {
        protected global::System.Web.UI.WebControls.Panel PanelText;

        protected global::System.Web.UI.WebControls.Label LBText;

        protected global::BelneDex.TextBoxDB TBText;

        protected global::System.Web.UI.WebControls.Label LabelUnit;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator ValText;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCText;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender FENumText;

        protected global::System.Web.UI.WebControls.RangeValidator RVNumText;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender VCRange;
    }
}
