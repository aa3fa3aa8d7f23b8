using System.Web.UI.WebControls;
using AjaxControlToolkit;

namespace kozszolgalati.pages.UserControls
{
    public partial class DateYearAndMonthControl
    {
        protected Label LabelEv;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderEv;
        protected RangeValidator RangeValidatorYear;
        protected RequiredFieldValidator RequiredFieldValidatorYear;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderYear;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderYear1;
        protected TextBox TextBoxYear;
        protected Label LabelMonth;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderMonth;
        protected RangeValidator RangeValidatorMonth;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderMonth;
        protected RequiredFieldValidator RequiredFieldValidatorMonth;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderMonth1;
        protected TextBox TextBoxMonth;
    }
}
