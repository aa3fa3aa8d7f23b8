namespace kozszolgalati.pages.UserControls
{
    public partial class DatumValasztoControl
    {
        protected global::System.Web.UI.UpdatePanel upanel;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DivHosszuLabel;

        protected global::System.Web.UI.WebControls.Label DatumHosszuLabel;

        protected global::System.Web.UI.WebControls.Label DatumFromLabel;

        protected global::System.Web.UI.WebControls.Label LabelSeparate;

        protected global::System.Web.UI.WebControls.Label DatumToLabel;

        protected global::System.Web.UI.WebControls.TextBox DatumFromTextBox;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender DatumFromFilteredTextBoxExtender;

        protected global::AjaxControlToolkit.CalendarExtender DatumFromCalendarExtender;

        protected global::System.Web.UI.WebControls.Label LabelSeparateDateFrom;

        protected global::System.Web.UI.WebControls.Label kotojel;

        protected global::System.Web.UI.WebControls.Label LabelSeparateDateTo;

        protected global::System.Web.UI.WebControls.TextBox DatumToTextBox;

        protected global::AjaxControlToolkit.FilteredTextBoxExtender DatumToFilteredTextBoxExtender;

        protected global::AjaxControlToolkit.CalendarExtender DatumToCalendarExtender;

        protected global::System.Web.UI.WebControls.Image image;

        protected global::System.Web.UI.WebControls.Panel panel;

        protected global::System.Web.UI.WebControls.RadioButtonList rbl;

        protected global::AjaxControlToolkit.PopupControlExtender popup;
    }
}
