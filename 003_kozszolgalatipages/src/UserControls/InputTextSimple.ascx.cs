/*
 * Wraps a caption label, a data-bound text box, an optional unit label and a surrounding panel
 * into one input field, and exposes their settings as flat properties. Most properties forward
 * straight to a child control. Caption, color and font go to LBText; text, mode, width-related and
 * validation settings go to TBText or PanelText. The binding metadata (table, field, format,
 * required level, null handling, grid visibility, column type) goes to the same text box, reached
 * as a TextBoxDB through GetTextBoxDB. HUF and Szazalek are shortcuts that set the unit label and
 * a matching format string together. A few values live only in private fields: the grid caption
 * override, the HTML-encode flag, the full name and the control type. Unlike the child controls'
 * properties, they are not kept in view state and must be set again on every request.
 */
using BelneDex;
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using static Fuggvenyek.Control_Functions;

namespace kozszolgalati.pages.UserControls
{
    public partial class InputTextSimple : System.Web.UI.UserControl, IInputControls
    {
        /// <summary>
        /// Override for TempGridCaption; while it is null or empty, the getter falls back to the
        /// label text.
        /// </summary>
        private string FTempGridCaption = string.Empty;

        private bool htmlEncode = false;


        /// <summary>
        /// The explicit numbers fix each member's integer value, so casts to and from int stay
        /// stable even if the members are reordered.
        /// </summary>
        public enum ControlType
        {
            Int = 0,
            Double = 1,
            String = 2
        }


        /// <summary>
        /// Kept only in a field, so it starts as String on each request unless markup or code sets
        /// it again.
        /// </summary>
        private ControlType typeControl = ControlType.String;

        /// <summary>
        /// HUF and Szazalek detect their mode by comparing DataFormatString against these exact
        /// strings, so any other format string makes both getters false.
        /// </summary>
        private static readonly string FORMAT_HUF = "{0:### ### ### ###} Ft";
        private static readonly string FORMAT_PERCENT = "{0:### ### ### ###} %";

        protected void Page_Load( object sender, EventArgs e )
        {

        }

        public string Text
        {
            get
            {
                return TBText.Text;
            }
            set
            {
                TBText.Text = value;
            }
        }

        [Obsolete( "Használd a Label-t" )]
        public string LabelText
        {
            get
            {
                return LBText.Text;
            }
            set
            {
                LBText.Text = value;
            }
        }

        /// <summary>
        /// Setting it writes the unit label and the currency format together. The getter checks
        /// only the format, so a later DataFormatString assignment turns it off while the unit
        /// label stays.
        /// </summary>
        public bool HUF
        {
            get
            {
                return DataFormatString.Equals( FORMAT_HUF );
            }
            set
            {
                UnitText = " Ft";
                DataFormatString = FORMAT_HUF;
            }
        }
        /// <summary>
        /// Setting this applies FORMAT_PERCENT, as InputText's Percent does; the getter is true
        /// only while that format is in use.
        /// </summary>
        public bool Szazalek
        {
            get
            {
                return DataFormatString.Equals( FORMAT_PERCENT );
            }
            set
            {
                UnitText = " %-át";
                DataFormatString = FORMAT_PERCENT;
            }
        }
        public bool UnitVisible
        {
            get
            {
                return LabelUnit.Visible;
            }
            set
            {
                LabelUnit.Visible = value;
            }
        }
        public string UnitText
        {
            get
            {
                return LabelUnit.Text;
            }
            set
            {
                // A space is always prepended, so the " Ft" from HUF ends up with two leading
                // spaces. Setting any text also makes the unit label visible.
                LabelUnit.Text = " " + value;
                UnitVisible = true;
            }
        }



        public string Label
        {
            get
            {
                return LBText.Text;
            }
            set
            {
                LBText.Text = value;
            }
        }

        /// <summary>
        /// Hands out the label control itself so callers can style it directly.
        /// </summary>
        public Label GetLabelControl
        {
            get { return LBText; }
        }

        public string ValidationGroup
        {
            get
            {
                return TBText.ValidationGroup;
            }
            set
            {
                TBText.ValidationGroup = value;
            }
        }
        public string CssClass
        {
            set
            {
                TBText.CssClass = value;
            }
        }


        /// <summary>
        /// Each of these three setters adds zero inline margins to the panel, and nothing in this
        /// class removes them again.
        /// </summary>
        public bool StyleNoMargin
        {
            set
            {
                PanelText.Style.Add( "margin-left", "0px" );
                PanelText.Style.Add( "margin-right", "0px" );
            }
        }

        public bool StyleNoMarginRight
        {
            set
            {
                PanelText.Style.Add( "margin-right", "0px" );
            }
        }

        public bool StyleNoMarginLeft
        {
            set
            {
                PanelText.Style.Add( "margin-left", "0px" );
            }
        }

        public string OnKeyUp
        {
            set
            {
                TBText.Attributes.Add( "onkeyup", value );
            }
        }

        /// <summary>
        /// TextWidth and Width are two names for the panel width. The getter returns Unit.Value, so
        /// a width set elsewhere in percent comes back as its bare number.
        /// </summary>
        public int TextWidth
        {
            get
            {
                return (int) PanelText.Width.Value;
            }
            set
            {
                PanelText.Width = Unit.Pixel( value );
            }
        }

        public int Width
        {
            get
            {
                return (int) PanelText.Width.Value;
            }
            set
            {
                PanelText.Width = Unit.Pixel( value );
            }
        }

        public string ToolTip
        {
            set
            {
                // One tooltip is shared by the label and the text box.
                LBText.ToolTip = TBText.ToolTip = value;
            }
        }

        /// <summary>
        /// Stored on the TextBoxDB; HUF and Szazalek read and write it through here.
        /// </summary>
        public string DataFormatString
        {
            get
            {
                return GetTextBoxDB.DataFormatString;
            }
            set
            {
                GetTextBoxDB.DataFormatString = value;
            }
        }

        public bool LabelKotelezo
        {
            set
            {
                if ( value )
                {
                    setKotelezo( LBText );
                }
                else
                {
                    setOpcionalis( LBText );
                }
            }
        }

        /// <summary>
        /// Read back from the label color: it is true only while ForeColor equals Color.Red. Any
        /// other code that recolors LBText, including whatever LabelKotelezo's helpers do, changes
        /// what this getter reports.
        /// </summary>
        public bool Required
        {
            get
            {
                return LBText.ForeColor == Color.Red;
            }
            set
            {
                if ( value )
                {
                    LBText.ForeColor = Color.Red;
                }
                else
                {
                    LBText.ForeColor = Color.Black;
                }
            }
        }

        public bool IsFilled
        {
            get
            {
                // Text made only of whitespace counts as not filled.
                return !string.IsNullOrWhiteSpace( Text );
            }
        }

        public string TempGridCaption
        {
            get
            {
                return string.IsNullOrEmpty( FTempGridCaption ) ? Label : FTempGridCaption;
            }
            set
            {
                FTempGridCaption = value;
            }
        }

        public bool ReadOnly
        {
            get
            {
                return TBText.ReadOnly;
            }
            set
            {
                // The background comes from the COLOR_READONLY name via Color.FromName when
                // read-only, and is white otherwise, so setting false overwrites any custom
                // background.
                GetTextBoxDB.BackColor = value ? Color.FromName( COLOR_READONLY ) : Color.White;

                TBText.ReadOnly = value;
            }
        }

        public bool Bold
        {
            set
            {
                LBText.Font.Bold = value;
            }
        }

        public int TextMaxLength
        {
            get
            {
                return GetTextBoxDB.MaxLength;
            }
            set
            {
                GetTextBoxDB.MaxLength = value;
            }
        }

        /// <summary>
        /// Alias of TextMaxLength; both end up on the text box's MaxLength.
        /// </summary>
        public int MaxLength
        {
            get { return TextMaxLength; }
            set
            {
                TextMaxLength = value;
            }
        }

        public bool NullProperty
        {
            get
            {
                return GetTextBoxDB.NullProperty;
            }
            set
            {
                GetTextBoxDB.NullProperty = value;
            }
        }

        public int Kotelezo
        {
            get
            {
                return GetTextBoxDB.Kotelezo;
            }
            set
            {
                GetTextBoxDB.Kotelezo = value;
            }
        }

        public string Field
        {
            get
            {
                return GetTextBoxDB.Field;
            }
            set
            {
                GetTextBoxDB.Field = value;
            }
        }

        public string Table
        {
            get
            {
                return GetTextBoxDB.Table;
            }
            set
            {
                GetTextBoxDB.Table = value;
            }
        }
        ///<summary>Csak set-re alkalmazhato, get-re mindig 0-t ad vissza.</summary>
        public int CalcField
        {
            get
            {
                return 0;
            }
            set
            {
                // Keeps the ID from index 15 onward and drops value characters from its end. For a
                // 25-character ID and value 3, this is Substring(15, 7), characters 15 to 21. An
                // ID shorter than 15 plus value characters makes Substring throw
                // ArgumentOutOfRangeException.
                GetTextBoxDB.Field = ID.Substring( 15, ID.Length - 15 - value );
            }
        }

        public bool GridVisible
        {
            get
            {
                return GetTextBoxDB.GridVisible;
            }
            set
            {
                GetTextBoxDB.GridVisible = value;
            }
        }
        public string LabelTextWithBR
        {
            get
            {
                return Label;
            }
            set
            {
                // Each dollar sign becomes a line break, e.g. First$Second gives First<br/>Second.
                // The getter returns the replaced text, not the original.
                Label = value.Replace( "$", "<br/>" );
            }
        }

        public bool HtmlEncode
        {
            get
            {
                return htmlEncode;
            }
            set
            {
                htmlEncode = value;
            }
        }

        private string fullName;

        public string FullName
        {
            get
            {
                return fullName;
            }
            set
            {
                fullName = value;
            }
        }


        public bool Enabled
        {
            get
            {
                return TBText.Enabled;
            }
            set
            {
                TBText.Enabled = value;
            }
        }



        public bool MultiLine
        {
            get
            {
                return TBText.TextMode == TextBoxMode.MultiLine;
            }
            set
            {
                TBText.TextMode = value ? TextBoxMode.MultiLine : TextBoxMode.SingleLine;
            }
        }
        public int Rows
        {
            get { return TBText.Rows; }
            set
            {
                // Panel height is 48 px plus 20 px for each row beyond the first. Rows = 4 gives
                // 48 + 3 * 20 = 108 px, while 0 or 1 gives 48 px. The int converts implicitly to a
                // pixel Unit.
                TBText.Rows = value;
                int h = 0;
                if ( value > 1 )
                {
                    h = ( value - 1 ) * 20;
                }
                PanelText.Height = 48 + h;
            }
        }

        public ControlType TypeControl
        {
            get
            {
                return typeControl;
            }
            set
            {
                typeControl = value;
            }
        }

        public string DataColumnType
        {
            get
            {
                return GetTextBoxDB.DataColumnType;
            }
            set
            {
                GetTextBoxDB.DataColumnType = value;
            }
        }


        /// <summary>
        /// Returns the typed text, so the control yields its value wherever it is turned into a
        /// string.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }


        /// <summary>
        /// TBText is itself the TextBoxDB; every data-binding property above goes through this
        /// accessor.
        /// </summary>
        public TextBoxDB GetTextBoxDB
        {
            get
            {
                return TBText;
            }
        }
    }
}
