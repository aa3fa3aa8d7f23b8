/*
 * Collects a year and a month in two text boxes, each checked by a required-field validator and a
 * range validator. Page_Init adds a script manager for the AJAX extenders when the page has none,
 * then data-binds. Page_Load, on the first request only, sets any default still at zero to the
 * current year or month. The DefaultYear and DefaultMonth setters clamp a value into the
 * validator's MinimumValue to MaximumValue range and write it into the text box. Year and Month
 * parse whatever the text box holds when they are read.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.UserControls
{
    public partial class DateYearAndMonthControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Zero means no default has been assigned yet, and Page_Load replaces it with the current
        /// date; a host page that sets DefaultYear before Load keeps its own value.
        /// </summary>
        private int defaultYear;
        private int defaultMonth;

        private string defaultYearLabel;

        private string defaultMonthLabel;

        protected void Page_Init(object sender, EventArgs e)
        {
            // The AjaxControlToolkit extenders in the markup need a script manager on the page, so
            // one is added only when GetCurrent finds none.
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
            // Defaults are applied only on the first request; on postbacks the text boxes keep the
            // values the user posted.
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
            }
          
        }

     
        public int DefaultYear
        {
            get
            {
              return  defaultYear;
            }
            set
            {
                // Clamp example: with MinimumValue "1900" and MaximumValue "2100", 1850 stores
                // 1900, 2200 stores 2100 and 2024 is stored as is; int.Parse throws if a bound is
                // not an integer string.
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
              
                // The text box is written on every set, so assigning this property overwrites
                // whatever the user typed.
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

        public string DefaultYearLabel
        {
            get
            {
                return defaultYearLabel;
            }
            set
            {
                this.defaultYearLabel = value;
                // Keeps the caption label in step with the stored text; the getter returns the
                // field, not the label.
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

        public TextBox getTextBoxYear()
        {
            return this.TextBoxYear;
        }
        public TextBox getTextBoxMonth()
        {
            return this.TextBoxMonth;
        }

        public int Year
        {
            get
            {
                // Reads the live text, not defaultYear; int.Parse throws FormatException on empty
                // or non-numeric input, so read this only after the validators pass.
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
    }
}
