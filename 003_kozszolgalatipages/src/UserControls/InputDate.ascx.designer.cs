namespace kozszolgalati.pages.UserControls
{
    public partial class InputDate
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Adatok;
        protected global::System.Web.UI.WebControls.Label LabelDatum;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldDatum;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderDatum;
        protected global::System.Web.UI.WebControls.CompareValidator CompareValidatorDatum;
        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderDatum2;
        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderDatum;
        protected global::BelneDex.TextBoxDB TextBoxDBDatum;
    }
}
