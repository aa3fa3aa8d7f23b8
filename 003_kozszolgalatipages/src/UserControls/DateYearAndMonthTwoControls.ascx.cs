/*
 * Collects two year-and-month pairs, the first in TextBoxYear/TextBoxMonth and the second in the
 * "Second" text boxes, each with its own validators. Page_Init adds a script manager when the page
 * has none, and Page_Load fills any of the four defaults still at zero with the current year or
 * month on the first request. Each Default setter clamps its value into the range of its own
 * RangeValidator before writing it to the text box. Year, Month, YearTwo and MonthTwo parse the
 * current text, and firstIsSmallererOrEquals compares the two pairs through them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.UserControls
{
    public partial class DateYearAndMonthTwoControls : System.Web.UI.UserControl
    {
        /// <summary>
        /// The four defaults start at zero, which Page_Load treats as not set; the two pairs are
        /// independent, so only one of them can be preset.
        /// </summary>
        private int defaultYear;
        private int defaultMonth;
        private int defaultYearTwo;
        private int defaultMonthTwo;

        private string defaultYearLabel;

        private string defaultMonthLabel;

        private string defaultYearLabelTwo;
        private string defaultMonthLabelTwo;

        protected void Page_Init(object sender, EventArgs e)
        {
            // The toolkit extenders need a script manager, so this control adds one only when the
            // page has none.
            ScriptManager scriptManager = ScriptManager.GetCurrent(this.Page);

            if (scriptManager == null)
            {
                AjaxControlToolkit.ToolkitScriptManager scr;
                scr = new AjaxControlToolkit.ToolkitScriptManager();
                scr.ID = "scriptHandler";
                scr.EnablePartialRendering = true;
                this.Controls.Add(scr);
            }
            DataBind();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first request applies the defaults; postbacks keep the posted text box
            // values.
            if (!IsPostBack)
            {
                if (defaultYear == 0)
                {
                    this.DefaultYear = DateTime.Now.Year;
                }
                if (defaultMonth == 0)
                {
                    this.DefaultMonth = DateTime.Now.Month;
                }
                // The second pair defaults to the same current year and month, so on first load
                // the two pairs start equal and firstIsSmallererOrEquals returns true.
                if (defaultYearTwo == 0)
                {
                    this.DefaultYearTwo = DateTime.Now.Year;
                }
                if (defaultMonthTwo == 0)
                {
                    this.DefaultMonthTwo = DateTime.Now.Month;
                }

            }
        }
        public int DefaultYear
        {
            get
            {
                return defaultYear;
            }
            set
            {


                // Clamps into RangeValidatorYear's bounds: with 2000 to 2030, a value of 1990
                // stores 2000. int.Parse throws if a bound is not an integer string.
                if (int.Parse(this.RangeValidatorYear.MinimumValue) > value)
                {
                    defaultYear = int.Parse(this.RangeValidatorYear.MinimumValue);
                }
                else if (int.Parse(this.RangeValidatorYear.MaximumValue) < value)
                {
                    defaultYear = int.Parse(this.RangeValidatorYear.MaximumValue);
                }
                else
                {
                    defaultYear = value;
                }

                // Writing the text box on every set overwrites user input with the clamped value.
                this.TextBoxYear.Text = defaultYear.ToString();
            }
        }

        public int DefaultMonth
        {
            get
            {
                return defaultMonth;
            }
            set
            {
                if (int.Parse(this.RangeValidatorMonth.MinimumValue) > value)
                {
                    defaultMonth = int.Parse(this.RangeValidatorMonth.MinimumValue);
                }
                else if (int.Parse(this.RangeValidatorMonth.MaximumValue) < value)
                {
                    defaultMonth = int.Parse(this.RangeValidatorMonth.MaximumValue);
                }
                else
                {
                    defaultMonth = value;
                }
                this.TextBoxMonth.Text = defaultMonth.ToString();
            }
        }

        public int DefaultYearTwo
        {
            get
            {
                return defaultYearTwo;
            }
            set
            {

                // The second year is clamped by its own validator, RangeValidatorYearSecond, so
                // its range can differ from that of the first year.
                if (int.Parse(this.RangeValidatorYearSecond.MinimumValue) > value)
                {
                    defaultYearTwo = int.Parse(this.RangeValidatorYearSecond.MinimumValue);
                }
                else if (int.Parse(this.RangeValidatorYearSecond.MaximumValue) < value)
                {
                    defaultYearTwo = int.Parse(this.RangeValidatorYearSecond.MaximumValue);
                }
                else
                {
                    defaultYearTwo = value;
                }

                this.TextBoxYearSecond.Text = defaultYearTwo.ToString();
            }
        }

        public int DefaultMonthTwo
        {
            get
            {
                return defaultMonthTwo;
            }
            set
            {

                // The second month is clamped by RangeValidatorMonthSecond; with 1 to 12, a value
                // of 13 stores 12 and 0 stores 1.
                if (int.Parse(this.RangeValidatorMonthSecond.MinimumValue) > value)
                {
                    defaultMonthTwo = int.Parse(this.RangeValidatorMonthSecond.MinimumValue);
                }
                else if (int.Parse(this.RangeValidatorMonthSecond.MaximumValue) < value)
                {
                    defaultMonthTwo = int.Parse(this.RangeValidatorMonthSecond.MaximumValue);
                }
                else
                {
                    defaultMonthTwo = value;
                }
                this.TextBoxMonthSecond.Text = defaultMonthTwo.ToString();
            }
        }

        public string DefaultYearLabel
        {
            get
            {
                return defaultYearLabel;
            }
            set
            {
                this.defaultYearLabel = value;
                // The label shows the caption as set; the getter returns the stored field.
                this.LabelEv.Text = value;
            }
        }

        public string DefaultMonthLabel
        {
            get
            {
                return defaultMonthLabel;
            }
            set
            {
                defaultMonthLabel = value;
                this.LabelMonth.Text = value;
            }
        }
        public string DefaultYearLabelTwo
        {
            get
            {
                return defaultYearLabelTwo;
            }
            set
            {
                defaultYearLabelTwo = value;
                this.LabelYearSecond.Text = value;
            }
        }

        public string DefaultMonthLabelTwo
        {
            get
            {
                return defaultMonthLabelTwo;
            }
            set
            {
                defaultMonthLabelTwo = value;
                this.LabelMonthSecond.Text = value;
            }
        }

        public TextBox getTextBoxYear()
        {
            return this.TextBoxYear;
        }
        public TextBox getTextBoxMonth()
        {
            return this.TextBoxMonth;
        }
        /// <summary>
        /// These accessors return the second pair's text box controls themselves, so changes made
        /// through them act on the rendered controls.
        /// </summary>
        public TextBox getTextBoxYearTwo()
        {
            return this.TextBoxYearSecond;
        }
        public TextBox getTextBoxMonthTwo()
        {
            return this.TextBoxMonthSecond;
        }

        public int Year
        {
            get
            {
                // Parses the current text; empty or non-numeric input throws FormatException, so
                // read it only after validation passes.
                return int.Parse(this.TextBoxYear.Text);
            }
        }

        public int Month
        {
            get
            {
                return int.Parse(this.TextBoxMonth.Text);
            }
        }
        public int YearTwo
        {
            get
            {
                return int.Parse(this.TextBoxYearSecond.Text);
            }
        }

        public int MonthTwo
        {
            get
            {
                return int.Parse(this.TextBoxMonthSecond.Text);
            }
        }

        public bool firstIsSmallererOrEquals()
        {
            // Packs year and month into one sortable number, year*100+month: 2023/11 gives 202311
            // and 2024/2 gives 202402, so the result is true. Equal pairs also give true. The
            // ordering holds because a month stays below 100.
            long ev1 = Year * 100 + Month;
            long ev2 = YearTwo * 100 + MonthTwo;
            return ev1 <= ev2;
        }

    }
}
