using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

namespace kozszolgalati.pages.UserControls
{
    public partial class DateYearAndMonthTwoControls
    {
        protected HtmlGenericControl Div1;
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
        protected Label LabelSeparate;
        protected Label LabelYearSecond;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderYearSecond;
        protected RangeValidator RangeValidatorYearSecond;
        protected RequiredFieldValidator RequiredFieldValidatorYearSecond;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderYearSecond1;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderYearSecond2;
        protected TextBox TextBoxYearSecond;
        protected Label LabelMonthSecond;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderMonthSecond;
        protected RangeValidator RangeValidatorMonthSecond;
        protected RequiredFieldValidator RequiredFieldValidatorMonthSecond;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderMonthSecond1;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderMonthSecond2;
        protected TextBox TextBoxMonthSecond;
    }
}
