using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;

namespace kozszolgalati.pages.UserControls
{
    public partial class DatumIdoValasztoControl
    {
        protected UpdatePanel upanel;
        protected Label DatumFromLabel;
        protected TextBox DatumFromTextBox;
        protected FilteredTextBoxExtender DatumFromFilteredTextBoxExtender;
        protected CalendarExtender DatumFromCalendarExtender;
        protected Label DatumIdoFromLabel;
        protected TextBox DatumIdoFromTextBox;
        protected Panel DatumIdoFromPanel;
        protected TextBox DatumIdoFromTextBoxHH;
        protected NumericUpDownExtender NumericUpDownExtender1;
        protected TextBox DatumIdoFromTextBoxMM;
        protected NumericUpDownExtender NumericUpDownExtender2;
        protected TextBox DatumIdoFromTextBoxSS;
        protected NumericUpDownExtender NumericUpDownExtender3;
        protected ImageButton DatumIdoFromImageButton;
        protected PopupControlExtender DatumIdoFromPopupControlExtender;
        protected Label kotojel;
        protected Label DatumToLabel;
        protected TextBox DatumToTextBox;
        protected FilteredTextBoxExtender DatumToFilteredTextBoxExtender;
        protected CalendarExtender DatumToCalendarExtender;
        protected Label DatumIdoToLabel;
        protected TextBox DatumIdoToTextBox;
        protected Panel DatumIdoToPanel;
        protected TextBox DatumIdoToTextBoxHH;
        protected NumericUpDownExtender NumericUpDownExtender4;
        protected TextBox DatumIdoToTextBoxMM;
        protected NumericUpDownExtender NumericUpDownExtender5;
        protected TextBox DatumIdoToTextBoxSS;
        protected NumericUpDownExtender NumericUpDownExtender6;
        protected ImageButton DatumIdoToImageButton;
        protected PopupControlExtender DatumIdoToPopupControlExtender;
        protected Image image;
        protected Panel panel;
        protected RadioButtonList rbl;
        protected PopupControlExtender popup;
    }
}
