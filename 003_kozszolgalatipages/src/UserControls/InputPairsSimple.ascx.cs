/*
 * Groups a caption label and a TextBoxInPairs into one input unit, with no browse button. Its
 * properties pass straight through to the inner pair box or label, so the child controls hold all
 * of the state. GetTextBoxDB derives a standalone TextBoxDB from the pair's current values. The
 * StyleNoMargin setters add inline margin rules to the wrapping div.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;

namespace kozszolgalati.pages.UserControls
{
    public partial class InputPairsSimple : System.Web.UI.UserControl, IInputPairsControl
    {

        #region Property

        public string Label
        {
            get
            {
                return LabelCaption.Text;
            }

            set
            {
                LabelCaption.Text = value;

            }
        }

        public string Field
        {
            get
            {
                return TextBoxInPairsValue.Field;
            }

            set
            {
                TextBoxInPairsValue.Field = value;

            }
        }

        public string FieldText
        {
            get
            {
                return TextBoxInPairsValue.FieldText;
            }

            set
            {
                TextBoxInPairsValue.FieldText = value;

            }
        }


        public string TextSql
        {
            get
            {
                return TextBoxInPairsValue.TextSql;
            }

            set
            {
                TextBoxInPairsValue.TextSql = value;

            }
        }


        public int Kotelezo
        {
            get
            {
                return TextBoxInPairsValue.Kotelezo;
            }

            set
            {
                TextBoxInPairsValue.Kotelezo = value;

            }
        }

        /// <summary>
        /// Write-only; the value is treated as pixels, so 200 sets the pair box to 200px through
        /// Unit.Pixel.
        /// </summary>
        public int Width
        {
            set
            {
                TextBoxInPairsValue.Width = Unit.Pixel(value);
            }
        }

        public bool GridVisible
        {
            get
            {
                return TextBoxInPairsValue.GridVisible;
            }

            set
            {
                TextBoxInPairsValue.GridVisible = value;
            }
        }

        public bool NullProperty
        {
            get
            {
                return TextBoxInPairsValue.NullProperty;
            }

            set
            {
                TextBoxInPairsValue.NullProperty = value;
            }
        }

        public string Text
        {
            get
            {
                return TextBoxInPairsValue.Text;
            }

            set
            {
                TextBoxInPairsValue.Text = value;

            }
        }

        public string TextId
        {
            get
            {
                return TextBoxInPairsValue.TextId;
            }
            set
            {
                TextBoxInPairsValue.TextId = value;
            }
        }


        /// <summary>
        /// Returns the live child controls, so changes made through them act on this control
        /// directly.
        /// </summary>
        public TextBoxInPairs GetPairs
        {
            get
            {
                return TextBoxInPairsValue;
            }
        }

        public Label GetLabel
        {
            get
            {
                return LabelCaption;
            }
        }

        /// <summary>
        /// A fresh TextBoxDB is created on every read and never joined to the control tree, so
        /// changing it leaves the pair box untouched. It takes the pair's TextId as its Text, Field
        /// and Kotelezo as they are, and an ID of "TextBoxDB" plus Field. NullProperty is forced to
        /// true.
        /// </summary>
        public TextBoxDB GetTextBoxDB
        {
            get
            {
                TextBoxInPairs TB = TextBoxInPairsValue;

                TextBoxDB TBDB = new TextBoxDB();
                TBDB.ID = "TextBoxDB" + TB.Field;
                TBDB.Text = TB.TextId;
                TBDB.Field = TB.Field;
                TBDB.Kotelezo = TB.Kotelezo;
                TBDB.NullProperty = true;

                return TBDB;
            }
        }
        /// <summary>
        /// The setter ignores its value: assigning either true or false zeroes both horizontal
        /// margins of the div.
        /// </summary>
        public bool StyleNoMargin {
            set {
                div.Style.Add("margin-left", "0px");
                div.Style.Add("margin-right", "0px");
            }
        }
        /// <summary>
        /// Zeroes only the right margin; the assigned value plays no part.
        /// </summary>
        public bool StyleNoMarginRight {
            set {
                div.Style.Add("margin-right", "0px");
            }
        }
        #endregion Property

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
