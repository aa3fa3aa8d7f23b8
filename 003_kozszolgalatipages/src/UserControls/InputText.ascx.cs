/*
 * Wraps a TextBoxDB with its caption, a unit label, a required-field validator, a character
 * filter, a range validator and their callouts into one configurable input. Most properties
 * forward straight to the inner text box, which holds the state. The type switches Number,
 * Csakbetu and FloatNumber reconfigure the shared filter and range validator, and TypeControl
 * reads that configuration back to classify the input. Formatting setters such as HUF and Percent
 * pair a display format with the unit label, and static helpers sum, join or trim groups of boxes.
 */
using System;
using System.Linq;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;


namespace kozszolgalati.pages.UserControls
{
    public partial class InputText : System.Web.UI.UserControl, IInputControls
    {
        /// <summary>
        /// These are custom numeric formats in which the spaces are literal separators, so digits
        /// are grouped in threes from the right. HUF and Percent show no decimals; FLOAT shows at
        /// most two and drops trailing zeros.
        /// </summary>
        private static readonly string FORMAT_HUF = "{0:### ### ### ###} Ft";
        private static readonly string FORMAT_PERCENT = "{0:### ### ### ###} %";
        private static readonly string FORMAT_FLOAT = "{0:### ### ### ###.##}";

        #region Config

        public string CssClass
        {
            set
            {
                TBText.CssClass = value;
            }
        }
        /// <summary>
        /// The value is not read: any assignment zeroes both horizontal margins of the panel.
        /// </summary>
        public bool StyleNoMargin
        {
            set
            {
                PanelText.Style.Add("margin-left", "0px");
                PanelText.Style.Add("margin-right", "0px");
            }
        }

        public bool StyleNoMarginRight
        {
            set
            {
                PanelText.Style.Add("margin-right", "0px");
            }
        }

        public bool StyleNoMarginLeft
        {
            set
            {
                PanelText.Style.Add("margin-left", "0px");
            }
        }

        /// <summary>
        /// Adds the given script as the text box's client-side onkeyup handler.
        /// </summary>
        public string OnKeyUp
        {
            set
            {
                TBText.Attributes.Add("onkeyup", value);
            }
        }


        #endregion Config


        public string Text
        {
            get
            {
                return GetTextBoxDB.Text;
            }

            set
            {
                GetTextBoxDB.Text = value;
            }
        }

        /// <summary>
        /// Blank or whitespace text reads as 0. Any other text must be a plain integer for
        /// int.Parse, so "12,5" or a grouped "1 234" throws FormatException.
        /// </summary>
        public int IntValue
        {
            get
            {
                return int.Parse(!string.IsNullOrWhiteSpace(Text) ? Text : "0");
            }

            set
            {
                Text = value.ToString();
            }
        }

        /// <summary>
        /// Unlike IntValue, only null or empty text gives null; whitespace-only text reaches
        /// int.Parse and throws. Assigning null clears the box.
        /// </summary>
        public int? IntNullValue
        {
            get
            {
                return string.IsNullOrEmpty(Text) ? (int?)null : int.Parse(Text);
            }

            set
            {
                Text = value.HasValue ? value.ToString() : string.Empty;
            }
        }

        /// <summary>
        /// Parsing and ToString both use the current culture, so the decimal separator follows it.
        /// Blank text reads as 0.
        /// </summary>
        public double DoubleValue
        {
            get
            {
                return double.Parse(!string.IsNullOrWhiteSpace(Text) ? Text : "0");
            }

            set
            {
                Text = value.ToString();
            }
        }

        /// <summary>
        /// Width is set in pixels and read back as the numeric part of the width whatever its unit
        /// type; it reads 0 when no width was set. Width below behaves identically.
        /// </summary>
        public int TextWidth
        {
            get
            {
                return Convert.ToInt32(GetTextBoxDB.Width.Value);
            }

            set
            {
                GetTextBoxDB.Width = Unit.Pixel(value);
            }
        }

        public int Width
        {
            get
            {
                return Convert.ToInt32(GetTextBoxDB.Width.Value);
            }

            set
            {
                GetTextBoxDB.Width = Unit.Pixel(value);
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
        public int MaxLength
        {
            get {
                return TextMaxLength;
            }

            set {
                TextMaxLength = value;
            }
        }

        /// <summary>
        /// Backing field of Csakbetu. TypeControl checks it before any numeric setting.
        /// </summary>
        bool _csakbetu;
        [Obsolete("Használd a Label-t")]
        public string LabelText
        {
            get
            {
                return GetLabel.Text;
            }

            set
            {
                GetLabel.Text = value;
            }
        }
        public string Label
        {
            get
            {
                return GetLabel.Text;
            }

            set
            {
                GetLabel.Text = value;
            }
        }
        /// <summary>
        /// "$" marks a line break, so "A$B" becomes "A&lt;br/&gt;B". The getter returns the
        /// converted label text.
        /// </summary>
        public string LabelTextWithBR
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


        public int Kotelezo
        {
            get {
                return GetTextBoxDB.Kotelezo;
            }

            set {
                GetTextBoxDB.Kotelezo = value;
            }
        }

        public string Field
        {
            get {
                return GetTextBoxDB.Field;
            }

            set {
                GetTextBoxDB.Field = value;
            }
        }

        /// <summary>
        /// Shows or hides only the text box; the labels and validators keep their own visibility.
        /// </summary>
        public bool VisibleControls
        {
            get
            {
                return GetTextBoxDB.Visible;
            }

            set
            {
                GetTextBoxDB.Visible = value;
            }
        }

        public bool NullProperty
        {
            get {
                return GetTextBoxDB.NullProperty;
            }

            set {
                GetTextBoxDB.NullProperty = value;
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

        public String ToolTip
        {
            set
            {
                // Write-only; the label and the text box receive the same tooltip.
                LBText.ToolTip = TBText.ToolTip = value;
            }
        }

        [Obsolete("helyette használd inkább ezt: Required")]
        public bool Must
        {
            get
            {
                return Required;
            }

            set
            {
                Required = value;
            }
        }

        /// <summary>
        /// The getter reports the validator's Enabled state. The setter toggles the validator, its
        /// callout and the label's required styling together so the three stay in step.
        /// </summary>
        public bool Required {
            get {
                return ValText.Enabled;
            }

            set {
                ValText.Enabled = value;
                VCText.Enabled = value;
                Fuggvenyek.Control_Functions.setControlsKotelezoOpcionalis(value, LBText);
            }
        }

        public bool GridVisible
        {
            get {
                return GetTextBoxDB.GridVisible;
            }

            set {
                GetTextBoxDB.GridVisible = value;
            }
        }

        /// <summary>
        /// Reported true only while the filter is on and FloatNumber is false, so a decimal input
        /// never counts as a plain number. Only true is acted on, setting a digits-only filter and
        /// an Integer range type; false changes nothing. The range check stays off until MinValue
        /// or MaxValue is set.
        /// </summary>
        public bool Number
        {
            get {
                return FENumText.Enabled && !FloatNumber;
            }

            set {
                if (value) {
                    FENumText.FilterType = AjaxControlToolkit.FilterTypes.Numbers;
                    FENumText.Enabled = value;
                    RVNumText.Type = ValidationDataType.Integer;
                }
            }
        }

        /// <summary>
        /// Letters-only mode. TypeControl gives it priority over the numeric switches.
        /// </summary>
        public bool Csakbetu
        {
            get
            {
                return _csakbetu;
            }

            set
            {
                _csakbetu = value;
                // This assignment is always overwritten by the lines below.
                if (value) FENumText.FilterType = AjaxControlToolkit.FilterTypes.LowercaseLetters | AjaxControlToolkit.FilterTypes.UppercaseLetters;

                // Runs only when value is true, so Csakbetu = false leaves the current filter as
                // it is.
                if (value)
                {
                FENumText.FilterType = AjaxControlToolkit.FilterTypes.Custom | AjaxControlToolkit.FilterTypes.LowercaseLetters | AjaxControlToolkit.FilterTypes.UppercaseLetters;
                FENumText.ValidChars = "-()aAbBlLkKoOsSöüóÖÜÓőúŐÚéáűÉÁŰíÍ ";
                FENumText.Enabled = true;
                }
            }
        }


        /// <summary>
        /// The getter is true only while the filter is enabled, is in ValidChars mode and its valid
        /// characters include a comma. Only a true assignment acts: it configures the filter, the
        /// FLOAT display format, the Money column types and a Double range type.
        /// </summary>
        public bool FloatNumber
        {
            get
            {

                return FENumText.Enabled && FENumText.FilterMode == AjaxControlToolkit.FilterModes.ValidChars && FENumText.ValidChars.Contains(',');
            }

            set
            {
                if (value) {
                    Classes.Constans.FRACTION(FENumText);
                    DataFormatString = FORMAT_FLOAT;
                    FENumText.Enabled = value;

                    GetTextBoxDB.ColumnType = ColumnTypes.Money.ToString();

                    RVNumText.Type = ValidationDataType.Double;
                    // DataColumnType is set to the Money column type as well as ColumnType;
                    // keep both in step.
                    DataColumnType = ColumnTypes.Money.ToString();
                }
            }
        }




        /// <summary>
        /// The checks run in a fixed order: Csakbetu wins, then FloatNumber, then Number, otherwise
        /// String. For example, after FloatNumber = true, Number reads false because it excludes
        /// floats, and the result is Double.
        /// </summary>
        public InputTextSimple.ControlType TypeControl
        {
            get
            {
                if (Csakbetu)
                {
                    return InputTextSimple.ControlType.String;

                } else
                {
                    if (FloatNumber)
                    {
                        return InputTextSimple.ControlType.Double;

                    } else if (Number)
                    {
                        return InputTextSimple.ControlType.Int;

                    } else
                    {
                        return InputTextSimple.ControlType.String;

                    }
                }
            }
        }

        public String DataColumnType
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


        #region ValText
        /// <summary>
        /// The getter always returns the group name. Any assigned value, whatever it is, puts the
        /// required-field validator into that group.
        /// </summary>
        public String InsAlapData
        {
            get
            {
                return "InsAlapData";
            }

            set
            {
                ValText.ValidationGroup = "InsAlapData";
            }
        }

        /// <summary>
        /// Reads and writes the validation group of the required-field validator ValText.
        /// </summary>
        public String ValidationGroup
        {
            get
            {
                return ValText.ValidationGroup;
            }

            set
            {
                ValText.ValidationGroup = value;
            }
        }

        /// <summary>
        /// Switches the background to the read-only colour or back to white; the border is left as
        /// it is.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                return GetTextBoxDB.ReadOnly;
            }

            set
            {
                GetTextBoxDB.ReadOnly = value;
                GetTextBoxDB.BackColor = (value ? System.Drawing.Color.FromName(Fuggvenyek.Control_Functions.COLOR_READONLY) : System.Drawing.Color.White);
            }
        }
        #endregion

        #region Design
        public bool MultiLine
        {
            get
            {
                return (GetTextBoxDB.TextMode == TextBoxMode.MultiLine);
            }

            set
            {
                GetTextBoxDB.TextMode = value ? TextBoxMode.MultiLine : TextBoxMode.SingleLine;
            }
        }

        /// <summary>
        /// Each row past the first adds 20px to a 48px panel: Rows = 3 gives 48 + 2*20 = 88, and 0
        /// or 1 gives 48.
        /// </summary>
        public int Rows
        {
            set
            {
                TBText.Rows = value;
                int Deltah = 0;

                if (value > 1)
                {
                    Deltah = (value - 1) * 20;
                }

                PanelText.Height = 48 + Deltah;
            }

            get
            {
                return TBText.Rows;
            }
        }

        /// <summary>
        /// Replaces the filter type with Custom alone, dropping any Numbers or letter flags, so
        /// only the listed characters pass. This setter does not enable the filter.
        /// </summary>
        public string ValidChars
        {
            get
            {
                return FENumText.ValidChars;
            }

            set
            {
                FENumText.FilterType = AjaxControlToolkit.FilterTypes.Custom;
                FENumText.ValidChars = value;
            }
        }

        /// <summary>
        /// Alias of DataFormatString; both edit the same TextBoxDB format.
        /// </summary>
        public String DateFormatString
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

        public String DataFormatString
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

        /// <summary>
        /// Any assignment applies the forint format and unit, whatever the value; the getter
        /// compares the current format with FORMAT_HUF. UnitText adds its own leading space, so the
        /// unit label ends up as two spaces followed by "Ft".
        /// </summary>
        public bool HUF
        {
            get
            {
                return DataFormatString.Equals(FORMAT_HUF);
            }

            set
            {
                UnitText = " Ft";
                DataFormatString = FORMAT_HUF;
            }
        }

        /// <summary>
        /// Any assignment applies the percent display format and unit label.
        /// </summary>
        public bool Percent
        {
            get
            {
                return true;
            }

            set
            {
                UnitText = " %";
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

        /// <summary>
        /// A space is always prepended and the unit label is made visible. The getter returns the
        /// text including that space.
        /// </summary>
        public string UnitText
        {
            get
            {
                return LabelUnit.Text;
            }

            set
            {
                LabelUnit.Text = " " + value;
                UnitVisible = true;
            }
        }

        /// <summary>
        /// Derives Field from this control's ID by skipping its first 9 characters and dropping the
        /// last value characters. For example, ID "ABCDEFGHIxyz12" (14 characters) with value 2
        /// gives Substring(9, 3) = "xyz". The ID must be at least 9 + value characters long, or
        /// Substring throws.
        /// </summary>
        public int CalcField
        {
            get
            {
                return 0;
            }
            set
            {
                GetTextBoxDB.Field = this.ID.Substring(9, this.ID.Length - 9 - value);
            }
        }

        /// <summary>
        /// Assigning "*" copies the label at that moment, while an empty tempGridCaption follows
        /// the live Label. A null assignment throws on value.Equals.
        /// </summary>
        public string TempGridCaption
        {
            get
            {
                return string.IsNullOrEmpty(tempGridCaption) ? Label : tempGridCaption;
            }

            set
            {
                tempGridCaption = !value.Equals("*") ? value : Label;
            }
        }

        /// <summary>
        /// Setting either bound turns on the range validator and its callout. RangeValidator needs
        /// both bounds convertible to its Type, so set both, after Number or FloatNumber has chosen
        /// Integer or Double.
        /// </summary>
        public String MinValue
        {
            get
            {
                return RVNumText.MinimumValue;
            }

            set
            {
                
                RVNumText.MinimumValue = value;
                RVNumText.Enabled = true;
                VCRange.Enabled = true;
            }
        }

        public String MaxValue
        {
            get
            {
                return RVNumText.MaximumValue;
            }

            set
            {
                
                RVNumText.MaximumValue = value;
                RVNumText.Enabled = true;
                VCRange.Enabled = true;

            }
        }

        #endregion

        #region Properties

        private string tempGridCaption = string.Empty;

        /// <summary>
        /// Whitespace-only text counts as not filled.
        /// </summary>
        public bool IsFilled
        {
            get {
                return !string.IsNullOrWhiteSpace(Text);
            }
        }


        public RequiredFieldValidator GetRequiredFieldValidator {
            get {
                return ValText;
            }
        }

        public TextBoxMode TextMode {
            set {
                TBText.TextMode = value;
            }
        }

        public TextBoxDB GetTextBoxDB {
            get {
                return TBText;
            }
        }

        public int TextLength
        {
            get {
                return Text.Length;
            }
        }

        public Label GetLabel {
            get {
                return LBText;
            }
        }


        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion


        #region Methods

        public override string ToString()
        {
            return Text;
        }

        public void reset()
        {
            Text = string.Empty;
        }

        /// <summary>
        /// An empty array sums to 0. Blank boxes count as 0, and non-integer text throws, as in
        /// IntValue.
        /// </summary>
        public static int sumIntValues(InputText[] values)
        {
            var sum = 0;
            foreach (var f in values)
            {
                sum += f.IntValue;
            }
            return sum;
        }

        /// <summary>
        /// Each box goes through DoubleValue, so blank boxes add 0 and parsing follows the current
        /// culture.
        /// </summary>
        public static double sumDoubleValues(InputText[] values)
        {
            var sum = 0.0;
            foreach (var f in values)
            {
                sum += f.DoubleValue;
            }
            return sum;
        }

        /// <summary>
        /// Joins the texts with no separator, so "ab" and "c" give "abc"; an empty array gives an
        /// empty string.
        /// </summary>
        public static string concat(InputText[] values)
        {
            var result = string.Empty;
            foreach (var f in values)
            {
                result += f.Text;
            }
            return result;
        }

        /// <summary>
        /// TBText tartalmán elvégzi ezt: if (TBText.MaxLength > 0 && TBText.Text.Length > TBText.MaxLength) TBText.Text = TBText.Text.Substring(0, TBText.MaxLength);
        /// </summary>
        public void cutMultiLineMax()
        {
            // Substring starts at index 0, so the first MaxLength characters are kept; a zero
            // limit means no limit.
            if (GetTextBoxDB.MaxLength > 0 && GetTextBoxDB.Text.Length > GetTextBoxDB.MaxLength)
                GetTextBoxDB.Text = GetTextBoxDB.Text.Substring(0, GetTextBoxDB.MaxLength);
        }

        public static void cutTextBoxMultiLineMax(params TextBox[] tbs)
        {
            foreach (var t in tbs)
            {
                // Same trim as cutMultiLineMax: keeps the first MaxLength characters.
                if (t.MaxLength > 0 && t.Text.Length > t.MaxLength)
                    t.Text = t.Text.Substring(0, t.MaxLength);
            }
        }

        /// <summary>
        /// Overload for TextBoxDB arguments that applies the same trim to the first MaxLength
        /// characters.
        /// </summary>
        public static void cutTextBoxMultiLineMax(params BelneDex.TextBoxDB[] tbs)
        {
            foreach (var t in tbs)
            {
                if (t.MaxLength > 0 && t.Text.Length > t.MaxLength)
                    t.Text = t.Text.Substring(0, t.MaxLength);
            }
        }

        /// <summary>
        /// Uses the current thread culture's title casing: the first letter of each word is
        /// upper-cased and the rest lowered, but words written entirely in capitals are left as
        /// they are.
        /// </summary>
        public void CapitalizeWords()
        {
            this.Text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(this.Text);
        }
        #endregion


    }
}
