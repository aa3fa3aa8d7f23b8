/*
 * Drives a date text box with a calendar popup, a caption label, a required-field validator and
 * its callout. Several settings, such as width, field, table, Kotelezo, grid visibility and
 * validation group, are kept both in local fields and on the text box. Required goes through the
 * private Must setter, which builds the validator message from the label text, so Label has to be
 * set first. The date properties read Text as a year-month value: Date and DateFirstDay point to
 * the first day of the typed month, and DateLastDay to its last day.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;

namespace kozszolgalati.pages.UserControls
{
    public partial class InputShortDate : System.Web.UI.UserControl, IInputControls
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #region Propertys
        /// <summary>
        /// Cached copy of the last width assigned through TextWidth. The getter returns this copy,
        /// not the text box's actual width, so 0 means it was never set here.
        /// </summary>
        private int textWidth = 0;
        public int TextWidth
        {
            get
            {
                return textWidth;
            }

            set
            {
                textWidth = value;
                TextBoxDBDatum.Width = value;
            }
        }



        public String Label
        {
            get
            {
                return LabelDatum.Text;
            }

            set
            {
                LabelDatum.Text = value;
            }
        }


        /// <summary>
        /// Write "$" where a line break is wanted: "A$B" is stored as "A&lt;br/&gt;B". The getter
        /// returns the converted text, not the original.
        /// </summary>
        public String LabelDateWithBR
        {
            get
            {
                return Label;
            }

            set
            {
                Label = value.Replace("$", "<br/>");
            }
        }

        public String LabelDate
        {
            get
            {
                return LabelDatum.Text;
            }

            set
            {
                LabelDatum.Text = value;

            }
        }

        bool must = false;
        /// <summary>
        /// Set Label before Required = true. The error message is built from the label at that
        /// moment, and an empty label throws only after the message and the label's required
        /// styling have already been applied, and before the validators are enabled. Required =
        /// false also clears any entered date.
        /// </summary>
        private bool Must
        {
            get
            {
                return must;
            }

            set
            {
                must = value;

                if (value) {
                    RequiredFieldDatum.ErrorMessage = string.Format("A(z) '{0}' mező kitöltése kötelező", LabelDatum.Text);
                    Fuggvenyek.Control_Functions.setKotelezo(LabelDatum);

                    if (LabelDatum.Text.Length == 0)
                        throw new Exception(string.Format("Előbb add meg az \"{0}\" kontrolhoz tartozó megnevezést;", this.ID));
                }
                else {
                    Fuggvenyek.Control_Functions.setOpcionalis(LabelDatum);
                    TextBoxDBDatum.Text = "";
                }


                RequiredFieldDatum.Enabled = value;
                ValidatorCalloutExtenderDatum.Enabled = value;
            }
        }

        public bool Required
        {
            get
            {
                return Must;
            }

            set
            {
                Must = value;
            }
        }

        /// <summary>
        /// Read-only mode shows the read-only colour and gives the border that same colour, so the
        /// box looks borderless; the calendar popup is disabled so no date can be picked. Leaving
        /// read-only mode restores a white background and Color.Empty, the default border.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return TextBoxDBDatum.ReadOnly;
            }

            set
            {
                TextBoxDBDatum.ReadOnly = value;
                TextBoxDBDatum.BackColor = (value ? System.Drawing.Color.FromName(Fuggvenyek.Control_Functions.COLOR_READONLY) : System.Drawing.Color.White);

                CalendarExtenderEloirasDatum.Enabled = !value;
                if (value) {
                    TextBoxDBDatum.BorderColor = TextBoxDBDatum.BackColor;
                }
                else {
                    TextBoxDBDatum.BorderColor = System.Drawing.Color.Empty;
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return GetTextBoxDB.Enabled;
            }

            set
            {
                GetTextBoxDB.Enabled = value;
            }
        }

        string validationGroup;
        /// <summary>
        /// Setting the group moves both the text box and the required validator into it, so they
        /// validate together.
        /// </summary>
        public string ValidationGroup
        {
            get
            {
                return validationGroup;
            }

            set
            {
                validationGroup = value;
                this.TextBoxDBDatum.ValidationGroup = value;
                RequiredFieldDatum.ValidationGroup = value;
            }
        }

        /// <summary>
        /// Only true has an effect: it routes through ValidationGroup. Assigning false leaves the
        /// current group in place. The getter is true only while the group is exactly that name.
        /// </summary>
        public bool InsAlapData
        {
            get
            {
                return "InsAlapData".Equals(ValidationGroup);
            }

            set
            {
                if (value)
                    ValidationGroup = "InsAlapData";
            }
        }

        /// <summary>
        /// Field, Kotelezo, Table and GridVisible each keep their own backing field, and their
        /// getters return that copy. A value set directly on GetTextBoxDB is therefore not seen by
        /// these getters.
        /// </summary>
        string field;
        public string Field
        {
            get
            {
                return this.field;
            }

            set
            {
                this.field = value;
                TextBoxDBDatum.Field = value;
            }
        }

        public bool RogzitoID { get { return false; } }
        /// <summary>
        /// Starts at 1 in this control; the value reaches the text box only when it is assigned.
        /// </summary>
        int kotelezo = 1;
        public int Kotelezo
        {
            get
            {
                return this.kotelezo;
            }

            set
            {
                kotelezo = value;
                TextBoxDBDatum.Kotelezo = value;
            }
        }
        bool nullproperty = true;
        public bool NullProperty
        {
            get
            {
                return this.nullproperty;
            }

            set
            {
                nullproperty = true;
                TextBoxDBDatum.NullProperty = true;
            }
        }

        string table;
        public string Table
        {
            get
            {
                return table;
            }

            set
            {
                this.table = value;
                TextBoxDBDatum.Table = value;
            }
        }

        /// <summary>
        /// 70 is the default width in pixels. Assigning true sets it, and false leaves the current
        /// width alone. The getter is true whenever TextWidth is exactly 70, however it got there.
        /// </summary>
        public bool DefaultWidth
        {
            get
            {
                return (TextWidth == 70) ? true : false;
            }

            set
            {
                if (value) {
                    TextWidth = 70;
                }
            }
        }

        public TextBoxDB GetTextBoxDB
        {
            get
            {
                return TextBoxDBDatum;
            }
        }

        bool gridVisible;
        public bool GridVisible
        {
            get
            {
                return this.gridVisible;
            }

            set
            {
                this.gridVisible = value;
                TextBoxDBDatum.GridVisible = value;
            }
        }

        public bool LabelKotelezo
        {
            set
            {
                if (value)
                    Fuggvenyek.Control_Functions.setKotelezo(LabelDatum);
                else
                    Fuggvenyek.Control_Functions.setOpcionalis(LabelDatum);
            }
        }

        public string Text
        {
            get
            {
                return TextBoxDBDatum.Text;
            }

            set
            {
                TextBoxDBDatum.Text = value;

            }
        }
        #endregion

        #region DateBox
        /// <summary>
        /// The getter parses DateFirstDay, so the day is always the first of the month, and whether
        /// parsing succeeds depends on the current culture. The setter writes value.ToStr(true)
        /// into Text.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return DateTime.Parse(DateFirstDay);
            }

            set
            {
                Text = value.ToStr(true);
            }
        }

        /// <summary>
        /// Text must be at least seven characters long, or Substring throws. The first seven
        /// characters are kept, which are the year and month when Text is in yyyy.MM form, and
        /// ".01" is appended, so any typed day is dropped.
        /// </summary>
        public string DateFirstDay
        {
            get
            {
                return Text.Substring(0, 7) + ".01";
            }
        }
        /// <summary>
        /// Converts the first-day string with ToDate, moves it with ToLastDay and formats it back
        /// with ToStr(true). It therefore carries the same seven-character requirement as
        /// DateFirstDay.
        /// </summary>
        public string DateLastDay
        {
            get
            {
                return DateFirstDay.ToDate().ToLastDay().ToStr(true);
            }
        }
        #endregion

        #region DataFormatString

        public string DataFormatString
        {
            get
            {
                return TextBoxDBDatum.DataFormatString;
            }
            set
            {
                TextBoxDBDatum.DataFormatString = value;
            }
        }

        /// <summary>
        /// Only true applies the yyyy.MM.dd display pattern; false keeps whatever format is already
        /// set.
        /// </summary>
        public bool DefaultDataFormatString
        {
            get
            {
                return true;
            }
            set
            {
                if (value) {

                    TextBoxDBDatum.DataFormatString = "{0:yyyy.MM.dd}";
                }
            }
        }
        #endregion

        #region GridCaption
        /// <summary>
        /// An empty value means no override, so TempGridCaption falls back to the current Label.
        /// </summary>
        string FTempGridCaption = string.Empty;

        /// <summary>
        /// Assigning "*" copies the label as it stands at that moment, whereas leaving the caption
        /// empty follows later label changes. A null assignment throws on value.Equals.
        /// </summary>
        public string TempGridCaption
        {
            get
            {
                return string.IsNullOrEmpty(FTempGridCaption) ? Label : FTempGridCaption;
            }

            set
            {
                FTempGridCaption = !value.Equals("*") ? value : Label;
            }
        }
        #endregion GridCaption

        /// <summary>
        /// Whitespace-only text counts as not filled.
        /// </summary>
        public bool IsFilled
        {
            get
            {
                return !string.IsNullOrWhiteSpace(Text);
            }
        }


        public RequiredFieldValidator GetRequiredFieldValidator
        {
            get
            {
                return RequiredFieldDatum;
            }
        }

        /// <summary>
        /// Write-only; the same tooltip goes on both the label and the text box.
        /// </summary>
        public string ToolTip {
            set {
                LabelDatum.ToolTip = TextBoxDBDatum.ToolTip = value;
            }
        }


        public override string ToString()
        {
            return TextBoxDBDatum.Text;
        }

        /// <summary>
        /// Only clears the text; validator state, label styling and read-only state are unchanged.
        /// </summary>
        public void reset()
        {
            Text = string.Empty;
        }

    }
}
