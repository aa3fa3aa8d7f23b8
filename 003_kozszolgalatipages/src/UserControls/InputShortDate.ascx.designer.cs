namespace kozszolgalati.pages.UserControls
{
    public partial class InputShortDate
    {
        protected global::System.Web.UI.WebControls.Label LabelDatum;

        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldDatum;

        protected global::AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderDatum;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderEloirasDatum;

        protected global::BelneDex.TextBoxDB TextBoxDBDatum;

        protected global::AjaxControlToolkit.CalendarExtender CalendarExtenderEloirasDatum;
    }
}
