// Stand-in for the AjaxControlToolkit library: written from what the project's code calls.
// These extenders only add client behaviour to their target; here they keep their settings
// and leave the target as it is, so the page works without the toolkit's scripts.
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>Which characters a FilteredTextBoxExtender lets through.</summary>
    [System.Flags]
    public enum FilterTypes
    {
        Custom = 1,
        Numbers = 2,
        UppercaseLetters = 4,
        LowercaseLetters = 8
    }

    /// <summary>Whether the Custom characters are the allowed or the refused ones.</summary>
    public enum FilterModes
    {
        ValidChars = 1,
        InvalidChars = 2
    }

    /// <summary>Limits the characters typed into its target text box.</summary>
    public class FilteredTextBoxExtender : ExtenderControlBase
    {
        [DefaultValue(FilterTypes.Custom)]
        public FilterTypes FilterType
        {
            get { object o = ViewState["FilterType"]; return o == null ? FilterTypes.Custom : (FilterTypes)o; }
            set { ViewState["FilterType"] = value; }
        }

        [DefaultValue(FilterModes.ValidChars)]
        public FilterModes FilterMode
        {
            get { object o = ViewState["FilterMode"]; return o == null ? FilterModes.ValidChars : (FilterModes)o; }
            set { ViewState["FilterMode"] = value; }
        }

        [DefaultValue("")]
        public string ValidChars
        {
            get { return (string)ViewState["ValidChars"] ?? string.Empty; }
            set { ViewState["ValidChars"] = value; }
        }
    }

    /// <summary>Shows a validator's message in a callout beside the invalid field.</summary>
    public class ValidatorCalloutExtender : ExtenderControlBase
    {
        public Unit Width
        {
            get { object o = ViewState["Width"]; return o == null ? Unit.Empty : (Unit)o; }
            set { ViewState["Width"] = value; }
        }

        [DefaultValue("")]
        public string WarningIconImageUrl
        {
            get { return (string)ViewState["WarningIconImageUrl"] ?? string.Empty; }
            set { ViewState["WarningIconImageUrl"] = value; }
        }
    }

    /// <summary>Offers a calendar for its target text box, in the given date format.</summary>
    public class CalendarExtender : ExtenderControlBase
    {
        [DefaultValue("d")]
        public string Format
        {
            get { return (string)ViewState["Format"] ?? "d"; }
            set { ViewState["Format"] = value; }
        }

        [DefaultValue("")]
        public string DaysModeTitleFormat
        {
            get { return (string)ViewState["DaysModeTitleFormat"] ?? string.Empty; }
            set { ViewState["DaysModeTitleFormat"] = value; }
        }

        [DefaultValue("")]
        public string TodaysDateFormat
        {
            get { return (string)ViewState["TodaysDateFormat"] ?? string.Empty; }
            set { ViewState["TodaysDateFormat"] = value; }
        }
    }

    /// <summary>Up and down buttons beside a numeric text box.</summary>
    public class NumericUpDownExtender : ExtenderControlBase
    {
    }

    /// <summary>Shows a check box as two images.</summary>
    public class ToggleButtonExtender : ExtenderControlBase
    {
    }

    /// <summary>Asks for a confirmation before its target button posts back.</summary>
    public class ConfirmButtonExtender : ExtenderControlBase
    {
    }
}
