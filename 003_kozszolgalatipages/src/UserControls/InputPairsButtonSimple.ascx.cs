/*
 * Combines a caption label, a TextBoxInPairs and a browse button into one input unit. Its
 * properties forward to the inner pair box or label, so every getter reads the child control's
 * current value and nothing is cached here. GetTextBoxDB builds a separate TextBoxDB from the
 * pair's current Field, TextId and Kotelezo. The StyleNoMargin setters edit the inline style of
 * the wrapping div.
 */
using System;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;

namespace kozszolgalati.pages.UserControls
{
    public partial class InputPairsButtonSimple : System.Web.UI.UserControl, IInputPairsControl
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
        /// Write-only; the int is taken as pixels, so 150 gives the pair box a 150px width through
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
        /// These three getters hand out the child controls themselves, for settings the forwarding
        /// properties above do not cover.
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

        public BrowseButton GetButton
        {
            get
            {
                return BrowseButtonBasic;
            }
        }

        /// <summary>
        /// Each read builds a new TextBoxDB that is never added to this control's children, so
        /// edits made to it do not reach the pair box. Its Text is the pair's TextId rather than
        /// its displayed Text. Its ID is "TextBoxDB" plus Field, so Field "X" gives "TextBoxDBX".
        /// NullProperty is set to true whatever the pair's own setting is.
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
        /// The assigned value is never read: any assignment, true or false, zeroes both the left
        /// and right margins of the wrapping div.
        /// </summary>
        public bool StyleNoMargin
        {
            set
            {
                div.Style.Add("margin-left", "0px");
                div.Style.Add("margin-right", "0px");
            }
        }
        /// <summary>
        /// Zeroes only the right margin of the div; as with StyleNoMargin, assigning false has the
        /// same effect as true.
        /// </summary>
        public bool StyleNoMarginRight
        {
            set
            {
                div.Style.Add("margin-right", "0px");
            }
        }
        #endregion Property

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
