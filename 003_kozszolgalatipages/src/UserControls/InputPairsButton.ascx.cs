/*
 * A variant of InputPairs that adds a BrowseButton next to the TextBoxInPairs and adds read-only
 * and enabled handling. Field, text, table and validation settings pass through to the text box
 * and to the required-field validator. Required keeps the validator, the callout extender and the
 * label marking in step. Enabled drives both the text box's ReadOnly flag and the browse button,
 * while GetTextBoxDB gives a detached snapshot built from TextId.
 */
using BelneDex;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;

namespace kozszolgalati.pages.UserControls
{
    public partial class InputPairsButton : System.Web.UI.UserControl, IInputPairsControl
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
        public int Width { set { this.TextBoxInPairsValue.Width = Unit.Pixel(value); } }
        public bool GridVisible { get { return this.TextBoxInPairsValue.GridVisible; } set { this.TextBoxInPairsValue.GridVisible = value; } }
        public bool NullProperty { get { return this.TextBoxInPairsValue.NullProperty; } set { this.TextBoxInPairsValue.NullProperty = value; } }

        public string Text { get { return this.TextBoxInPairsValue.Text; } set { this.TextBoxInPairsValue.Text = value; } }
        public string TextId { get { return this.TextBoxInPairsValue.TextId; } set { this.TextBoxInPairsValue.TextId = value; } }
        public bool ReadOnly
        {
            set
            {
                // Sets ReadOnly and recolours the box: #CCCCCC when read-only and white otherwise,
                // so the colour always follows the last value assigned.
                this.TextBoxInPairsValue.ReadOnly = value;
                if (value)
                {
                    this.TextBoxInPairsValue.BackColor = System.Drawing.Color.FromName("#CCCCCC");
                }
                else
                {
                    this.TextBoxInPairsValue.BackColor = System.Drawing.Color.FromName(System.Drawing.Color.White.Name);
                }
            }
            get { return this.TextBoxInPairsValue.ReadOnly; }
        }
        /// <summary>
        /// The getter is the inverse of ReadOnly. The setter also shows or hides the browse button
        /// through setVisibleControl. Unlike ReadOnly, it does not change the background colour.
        /// </summary>
        public bool Enabled { set { this.TextBoxInPairsValue.ReadOnly = !value; this.BrowseButtonBasic.setVisibleControl(value); } get { return !this.TextBoxInPairsValue.ReadOnly; } }
        /// <summary>
        /// This uses the text box's own Enabled flag, which is separate from the ReadOnly-based
        /// Enabled above.
        /// </summary>
        public bool EnabledTextBox { set { this.TextBoxInPairsValue.Enabled = value; } get { return this.TextBoxInPairsValue.Enabled; } }
        /// <summary>
        /// Shows or hides the whole browse button directly, without going through
        /// setVisibleControl.
        /// </summary>
        public bool VisibleButton { set { this.BrowseButtonBasic.Visible = value; } get { return this.BrowseButtonBasic.Visible; } }
        /// <summary>
        /// This is not use in Basic, Enabled is use
        /// </summary>
        public bool EnabledButtons { set { this.BrowseButtonBasic.CurrentEnabled = value; } get { return this.BrowseButtonBasic.Enabled; } }

        /// <summary>
        /// Stored on the inner text box, like the other forwarded settings.
        /// </summary>
        public string Table { set { this.TextBoxInPairsValue.Table = value; } get { return this.TextBoxInPairsValue.Table; } }

        /// <summary>
        /// The group is set on the basic validator only.
        /// </summary>
        public string ValidationGroup { set { this.RequiredFieldValidatorBasic.ValidationGroup = value; } get { return this.RequiredFieldValidatorBasic.ValidationGroup; } }
        public string ErrorMessage { set { this.RequiredFieldValidatorBasic.ErrorMessage = value; } get { return this.RequiredFieldValidatorBasic.ErrorMessage; } }
        public bool Required
        {
            set
            {
                // Enables or disables the validator and its callout extender together, then marks
                // the label as mandatory or optional. The property is write-only.
                this.RequiredFieldValidatorBasic.Enabled = this.ValidatorCalloutExtenderBasic.Enabled = value;
                Control_Functions.setControlsKotelezoOpcionalis(value, LabelCaption);
            }
        }


        public BelneDex.TextBoxInPairs GetPairs { get { return this.TextBoxInPairsValue; } }
        public Label GetLabel { get { return this.LabelCaption; } }
        /// <summary>
        /// Exposes the browse button so callers can attach handlers or change it.
        /// </summary>
        public BrowseButton GetButton { get { return this.BrowseButtonBasic; } }
        /// <summary>
        /// Gives direct access to the browse button's delete image button.
        /// </summary>
        public ImageButton ButtonDelete { get { return this.BrowseButtonBasic.ImageDeleteButton; } }
        public BelneDex.TextBoxDB GetTextBoxDB
        {
            get
            {
                // Builds a new TextBoxDB on each read. It uses TextId as Text, "TextBoxDB" + Field
                // as ID, and copies Field and Kotelezo.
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
                // Assigning any value, even false, sets the left and right margins of the div
                // element to 0px.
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
        /// Nothing is done on load; behaviour comes entirely from the properties set by the page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
