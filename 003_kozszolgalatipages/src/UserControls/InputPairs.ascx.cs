/*
 * A user control that pairs a TextBoxInPairs with a caption label, a required-field validator and
 * a callout extender, inside a div element whose margins can be zeroed. Most properties pass
 * straight through to the text box (Field, FieldText, TextSql, Text, TextId, Kotelezo) or to the
 * validator. Required switches the validator and the extender together and marks the label through
 * Control_Functions. GetTextBoxDB builds a detached TextBoxDB whose Text comes from TextId.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;

namespace kozszolgalati.pages.UserControls
{
    public partial class InputPairs : System.Web.UI.UserControl, IInputPairsControl
    {
        public String Label
        {
            set { this.LabelCaption.Text = value; }
            get { return this.LabelCaption.Text; }
        }

        public string Field { get { return this.TextBoxInPairsValue.Field; } set { this.TextBoxInPairsValue.Field = value; } }
        public string FieldText { get { return this.TextBoxInPairsValue.FieldText; } set { this.TextBoxInPairsValue.FieldText = value; } }
        public string TextSql { get { return this.TextBoxInPairsValue.TextSql; } set { this.TextBoxInPairsValue.TextSql = value; } }
        public int Kotelezo { get { return this.TextBoxInPairsValue.Kotelezo; } set { this.TextBoxInPairsValue.Kotelezo = value; } }
        /// <summary>
        /// Write-only, in pixels.
        /// </summary>
        public int Width { set { this.TextBoxInPairsValue.Width = Unit.Pixel(value); } }
        public bool GridVisible { get { return this.TextBoxInPairsValue.GridVisible; } set { this.TextBoxInPairsValue.GridVisible = value; } }
        public bool NullProperty { get { return this.TextBoxInPairsValue.NullProperty; } set { this.TextBoxInPairsValue.NullProperty = value; } }

        public string Text { get { return this.TextBoxInPairsValue.Text; } set { this.TextBoxInPairsValue.Text = value; } }
        public string TextId { get { return this.TextBoxInPairsValue.TextId; } set { this.TextBoxInPairsValue.TextId = value; } }


        /// <summary>
        /// The group is set on the basic validator; the callout extender is not changed here.
        /// </summary>
        public string ValidationGroup { set { this.RequiredFieldValidatorBasic.ValidationGroup = value; } get { return this.RequiredFieldValidatorBasic.ValidationGroup; } }
        public string ErrorMessage { set { this.RequiredFieldValidatorBasic.ErrorMessage = value; } get { return this.RequiredFieldValidatorBasic.ErrorMessage; } }
        public bool Required
        {
            set
            {
                // The chained assignment gives the validator and its callout extender the same
                // Enabled value, then the label is marked as mandatory or optional. There is no
                // getter, so the state cannot be read back.
                this.RequiredFieldValidatorBasic.Enabled = this.ValidatorCalloutExtenderBasic.Enabled = value;
                Control_Functions.setControlsKotelezoOpcionalis(value, LabelCaption);
            }
        }


        /// <summary>
        /// Exposes the inner TextBoxInPairs for members this wrapper does not forward.
        /// </summary>
        public BelneDex.TextBoxInPairs GetPairs { get { return this.TextBoxInPairsValue; } }
        public Label GetLabel { get { return this.LabelCaption; } }

        public BelneDex.TextBoxDB GetTextBoxDB
        {
            get
            {
                // Text is taken from TextId rather than the displayed Text. With Field "X" the new
                // box gets the ID "TextBoxDBX". A new object is built on each read.
                BelneDex.TextBoxInPairs TextBoxInPairsValue = this.TextBoxInPairsValue;
                BelneDex.TextBoxDB TextBoxValue = new BelneDex.TextBoxDB();
                TextBoxValue.ID = "TextBoxDB" + TextBoxInPairsValue.Field;
                TextBoxValue.Text = TextBoxInPairsValue.TextId;
                TextBoxValue.Field = TextBoxInPairsValue.Field;
                TextBoxValue.Kotelezo = TextBoxInPairsValue.Kotelezo;
                TextBoxValue.NullProperty = true;
                return TextBoxValue;
            }
        }


        public bool StyleNoMargin
        {
            set
            {
                // Assigning any value, even false, sets both side margins to 0px; nothing here
                // removes them again.
                this.div.Style.Add("margin-left", "0px");
                this.div.Style.Add("margin-right", "0px");
            }
        }

        public bool StyleNoMarginRight
        {
            set
            {
                // Assigning any value zeroes only the right margin.
                this.div.Style.Add("margin-right", "0px");
            }
        }


        /// <summary>
        /// No per-request setup is done; all configuration comes through the properties.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
