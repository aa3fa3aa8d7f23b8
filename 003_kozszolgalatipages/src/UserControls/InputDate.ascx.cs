/*
 * A reusable date-entry user control built from a label, a data-bound text box, a calendar popup
 * extender, a required-field validator with a callout, and a compare validator. Most properties
 * pass their value straight to one of these child controls. Some also keep a copy in a private
 * field, and their getter returns that copy rather than reading the child back. Required and
 * ReadOnly each change several children together. Set the label text before turning Required on,
 * because the setter reads it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;

namespace kozszolgalati.pages.UserControls
{
    public partial class InputDate : System.Web.UI.UserControl, IInputControls
    {
        #region IInputControls Members
        /// <summary>
        /// Holds the last width assigned through TextWidth. DefaultWidth compares this value, not
        /// the text box's actual width.
        /// </summary>
        private int textWidth;
        private string validationGroup;
        private string field;
        private string table;
        private bool gridVisible;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public bool StyleNoMarginTop
        {
            set
            {
                if (value)
                {
                    // This replaces the whole style attribute of the container. Setting false does
                    // nothing, so an earlier margin override stays in place.
                    InputDateDiv.Attributes["style"] = String.Format("margin-top:0px;");
                }
            }
        }
        public HtmlControl InputDateDiv
        {
            get { return Adatok; }
        }
        public int TextWidth
        {
            get { return textWidth; }
            set
            {
                textWidth = value;
                TextBoxDBDatum.Width = value;
            }
        }
        public string LabelDate
        {
            get { return LabelDatum.Text; }
            set { LabelDatum.Text = value; }
        }
        [Obsolete("Használd a Label-t")]
        public string LabelText
        {
            get
            { return LabelDatum.Text; }
            set { LabelDatum.Text = value; }
        }
        public string Label
        {
            get
            { return LabelDatum.Text; }
            set { LabelDatum.Text = value; }
        }
        public string LabelDateWithBR
        {
            get { return LabelDate; }
            // Each "$" becomes a line break, so "A$B" is stored as "A<br/>B". The getter returns
            // the converted text.
            set { LabelDate = value.Replace("$", "<br/>"); }
        }
        private bool oraPerc = false;
        public bool OraPerc
        {
            get { return oraPerc; }
            set { oraPerc = value; }
        }
        private bool datumLabelColor = false;
        public bool DatumLabelColor
        {
            get { return datumLabelColor; }
            set
            {
                datumLabelColor = value;
                if (value)
                {
                    Fuggvenyek.Control_Functions.setNemKotelezo(LabelDatum);
                }
                else
                {
                    Fuggvenyek.Control_Functions.setOpcionalis(LabelDatum);
                }
            }
        }
        public bool DatumLabelRed
        {
            get { return datumLabelColor; }
            set
            {
                if (value)
                {
                    LabelDatum.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    LabelDatum.ForeColor = System.Drawing.Color.Black;
                }
            }
        }
        private bool must = false;
        [Obsolete("A must egy segédige, önmagában semmit nem jelent, csak kötöszóval van értelme (pl:must delete,must fill,must go), helyette ezt használd: Required!")]
        public bool Must
        {
            get { return must; }
            set
            {
                must = value;
                if (value)
                {
                    // The message copies the label text as it is now, so renaming the label later
                    // does not update it.
                    RequiredFieldDatum.ErrorMessage = String.Format("A(z) '{0}' mező kitöltése kötelező", LabelDatum.Text);
                    Fuggvenyek.Control_Functions.setKotelezo(LabelDatum);
                    // The exception comes after the field and label styling have already changed,
                    // but before the validator and callout are enabled below. The control can be
                    // left half-switched.
                    if (LabelDatum.Text.Length == 0)
                    {
                        throw new Exception(String.Format("Előbb add meg az \"{0}\" kontrolhoz tartozó megnevezést;", this.ID));
                    }
                }
                else
                {
                    Fuggvenyek.Control_Functions.setOpcionalis(LabelDatum);
                    // Making the field optional also clears any date already entered.
                    TextBoxDBDatum.Text = "";
                }
                // The validator and its callout are switched together, so the popup only appears
                // while the check is active.
                RequiredFieldDatum.Enabled = value;
                ValidatorCalloutExtenderDatum.Enabled = value;
            }
        }
        public bool Required
        {
            // This is the non-obsolete alias. It runs exactly the same setter as Must.
            get { return this.Must; }
            set { this.Must = value; }
        }
        public bool ReadOnly
        {
            get { return TextBoxDBDatum.ReadOnly; }
            set
            {
                TextBoxDBDatum.ReadOnly = value;
                // Read-only uses the named colour from COLOR_READONLY. Editable uses white.
                TextBoxDBDatum.BackColor = value ? System.Drawing.Color.FromName(Fuggvenyek.Control_Functions.COLOR_READONLY) : System.Drawing.Color.White;
                // The calendar popup is disabled so a read-only value cannot be changed through
                // it.
                CalendarExtenderDatum.Enabled = !value;
                if (value)
                {
                    // Matching the border to the background makes the box look borderless.
                    // Color.Empty below restores the default border.
                    TextBoxDBDatum.BorderColor = TextBoxDBDatum.BackColor;
                }
                else
                {
                    TextBoxDBDatum.BorderColor = System.Drawing.Color.Empty;
                }
            }
        }
        public bool Enabled
        {
            get { return this.GetTextBoxDB.Enabled; }
            set { this.GetTextBoxDB.Enabled = value; }
        }
        public string ValidationGroup
        {
            get { return validationGroup; }
            set
            {
                // The text box and both validators receive the same group, so one button in that
                // group validates them together.
                validationGroup = value;
                TextBoxDBDatum.ValidationGroup = value;
                CompareValidatorDatum.ValidationGroup = value;
                RequiredFieldDatum.ValidationGroup = value;
            }
        }
        /// <summary>
        /// Setting true assigns the literal group name. Setting false leaves the current group
        /// unchanged.
        /// </summary>
        public bool InsAlapData { get { return "InsAlapData".Equals(ValidationGroup); } set { if (value) ValidationGroup = "InsAlapData"; } }
        public string Field
        {
            get
            {
                return field;
            }
            set
            {
                field = value;
                TextBoxDBDatum.Field = value;
            }
        }
        public bool RogzitoID { get { return false; } }

        private int kotelezo = 1;
        public int Kotelezo
        {
            get
            {
                return kotelezo;
            }
            set
            {
                kotelezo = value;
                TextBoxDBDatum.Kotelezo = value;
            }
        }

        private bool nullproperty = true;
        public bool NullProperty
        {
            get
            {
                return nullproperty;
            }
            set
            {
                nullproperty = true;
                TextBoxDBDatum.NullProperty = true;
            }
        }
        public string Table
        {
            get
            {
                return table;
            }
            set
            {
                table = value;
                TextBoxDBDatum.Table = value;
            }
        }
        /// <summary>
        /// Setting true forces a width of 70 and false is ignored. The getter is true only when the
        /// last width set was 70.
        /// </summary>
        public bool DefaultWidth { get { return TextWidth == 70 ? true : false; } set { if (value) { TextWidth = 70; } } }
        public int CalcField
        {
            get { return 0; }
            set
            {
                // The field name is cut out of the control ID by dropping its first 9 characters
                // and its last value characters. For an ID of 15 characters, a value of 0 keeps
                // characters 9 to 14, and a value of 2 keeps characters 9 to 12. An ID shorter
                // than 9 plus value makes Substring throw ArgumentOutOfRangeException. The getter
                // always returns 0.
                TextBoxDBDatum.Field = this.ID.Substring(9, this.ID.Length - 9 - value);
            }
        }
        public TextBoxDB GetTextBoxDB
        {
            get { return TextBoxDBDatum; }
        }
        public CompareValidator GetCompareValidatorDatum
        {
            get { return this.CompareValidatorDatum; }
        }
        public CalendarExtender GetCalendarExtender
        {
            get { return CalendarExtenderDatum; }
        }
        public Label getLabel()
        {
            return LabelDatum;
        }
        public bool GridVisible
        {
            get { return gridVisible; }
            set
            {
                gridVisible = value;
                TextBoxDBDatum.GridVisible = value;
            }
        }
        public bool LabelKotelezo { set { if (value) Fuggvenyek.Control_Functions.setKotelezo(LabelDatum); else Fuggvenyek.Control_Functions.setOpcionalis(LabelDatum); } }
        public string Text { get { return TextBoxDBDatum.Text; } set { TextBoxDBDatum.Text = value; } }
        /// <summary>
        /// Date is not stored separately. It converts to and from Text through the ToDate and ToStr
        /// extension methods.
        /// </summary>
        public DateTime Date { get { return Text.ToDate(); } set { Text = value.ToStr(true); } }

        public string DataFormatString
        {
            get { return TextBoxDBDatum.DataFormatString; }
            set { TextBoxDBDatum.DataFormatString = value; }
        }

        public bool DefaultDataFormatString
        {
            get { return true; }
            set
            {
                if (value)
                {
                    // This gives a dotted year.month.day pattern with a four-digit year and
                    // two-digit month and day. Setting false keeps the current format, and the
                    // getter always reports true.
                    TextBoxDBDatum.DataFormatString = "{0:yyyy.MM.dd}";
                }
            }
        }

        private string FTempGridCaption = String.Empty;
        public string TempGridCaption
        {
            // An empty stored caption falls back to the current label text, so the caption follows
            // the label until one is set.
            get { return String.IsNullOrEmpty(FTempGridCaption) ? this.LabelDate : FTempGridCaption; }
            // "*" stores a snapshot of the label text as it is now. Any other value is stored as
            // given. A null value throws when Equals is called on it.
            set { FTempGridCaption = !value.Equals("*") ? value : this.LabelDate; }
        }

        /// <summary>
        /// Text made only of whitespace counts as not filled, matching IsEmpty below.
        /// </summary>
        public bool IsFilled { get { return !string.IsNullOrWhiteSpace(this.Text); } }
        public bool IsEmpty { get { return string.IsNullOrWhiteSpace(this.Text); } }
        public RequiredFieldValidator GetRequiredFieldValidator
        {
            get { return this.RequiredFieldDatum; }
        }
        public string ToolTip
        {
            // The label and the text box get the same tooltip, so hovering over either one shows
            // it.
            set { this.LabelDatum.ToolTip = this.TextBoxDBDatum.ToolTip = value; }
        }

        public bool EnabledCompareValidator { get { return GetCompareValidatorDatum.Enabled; } set { GetCompareValidatorDatum.Enabled = value; } }
        #endregion

        public override string ToString()
        {
            return this.TextBoxDBDatum.Text;
        }
        /// <summary>
        /// Only the text is cleared. Required, read-only, validator and styling states stay as they
        /// are.
        /// </summary>
        public void reset()
        {
            this.Text = string.Empty;
        }
    }
}
