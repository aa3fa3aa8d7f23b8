/*
 * Wraps a TextBox with its own required-field validator, so one control both takes input and flags
 * it when left empty. The validator is created lazily the first time RequiredTextBoxValidator is
 * read. Each Validator* property reads and writes straight through to it, so settings from the
 * constructor or markup all land on that one instance. During OnInit the box gets an ID, points
 * the validator at itself, copies group and display settings onto it and adds it as a child.
 * Render then writes the text box and the validator inside one span. ErrorProvider is kept locally
 * and decides, here and in RequiredValidator.Render, whether the validator shows text or an icon.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows;
using System.Web;
using welleren.design;

namespace welleren.controls
{
    /// <summary>
    /// The Designer attribute attaches RequiredTextBoxDesigner, which supplies the smart-tag panel,
    /// and ToolboxData gives the markup inserted when the control is dropped from the toolbox.
    /// </summary>
    [Designer(typeof(RequiredTextBoxDesigner)), ToolboxData("<{0}:RequiredTextBox runat=server></{0}:RequiredTextBox>")]
    public class RequiredTextBox : TextBox
    {
        /// <summary>
        /// Markup shown beside the box in Text mode: a non-breaking space followed by an asterisk.
        /// </summary>
        private const string DEFAULT_VALIDATOR_TEXT = "&nbsp;*";

        [Browsable(false)]
        private RequiredValidator m_RequiredFieldValidator = null;
        /// <summary>
        /// Defaults to StillIcon, matching the DefaultValue attribute on ErrorProvider, so a box
        /// with no setting renders an icon rather than text.
        /// </summary>
        private ErrorProviderType m_ErrorProvider = ErrorProviderType.StillIcon;

        /// <summary>
        /// Each of these setters goes through RequiredTextBoxValidator, so the validator already
        /// exists once construction ends.
        /// </summary>
        public RequiredTextBox()
        {
            ValidatorDisplayType = ValidatorDisplay.Dynamic;
            ValidatorEnableClientScript = true;
            ValidatorFocusOnError = true;
        }

        /// <summary>
        /// Lazily creates the single validator this box uses; all Validator* properties and OnInit
        /// share it, so replacing it through the setter drops every setting made on the old one.
        /// </summary>
        private RequiredValidator RequiredTextBoxValidator
        {
            get
            {
                if (m_RequiredFieldValidator == null)
                {
                    m_RequiredFieldValidator = new RequiredValidator(this);
                }
                return m_RequiredFieldValidator;
            }
            set { m_RequiredFieldValidator = value; }
        }

        internal bool IsDesignMode
        {
            get { return DesignMode; }
        }

        /// <summary>
        /// A plain ControlCollection lets OnInit add the validator as a child, which TextBox does
        /// not allow by default.
        /// </summary>
        protected override ControlCollection CreateControlCollection()
        {
            return new ControlCollection(this);
        }

        [DefaultValue(ErrorProviderType.StillIcon), Category("Validator"),
        Description("The type of visual alert that will be shown when validation fails")]
        public ErrorProviderType ErrorProvider
        {
            get { return m_ErrorProvider; }
            set
            {
                // Only Text mode writes the asterisk here; choosing an icon mode leaves Text
                // alone, because RequiredValidator.Render overwrites it with an img tag.
                if (value == ErrorProviderType.Text)
                {
                    RequiredTextBoxValidator.Text = DEFAULT_VALIDATOR_TEXT;
                }
                m_ErrorProvider = value;
            }
        }

        [Category("Validator"), Description("The Validators Message when validation fails")]
        public string ValidatorMessage
        {
            get { return RequiredTextBoxValidator.ErrorMessage; }
            set { RequiredTextBoxValidator.ErrorMessage = value; }
        }

        [Category("Validator"), Description("The Validators Display")]
        public ValidatorDisplay ValidatorDisplayType
        {
            get { return RequiredTextBoxValidator.Display; }
            set { RequiredTextBoxValidator.Display = value; }
        }

        [Category("Validator"), Description("Whether the ErrorProvider icons are rendered in Design Mode or not.")]
        public bool RenderDesignModeValidatorIcon
        {
            get { return RequiredTextBoxValidator.RenderDesignModeErrorProvider; }
            set { RequiredTextBoxValidator.RenderDesignModeErrorProvider = value; }
        }

        [Category("Validator"),
        Description("The Validators FocusOnError")]
        public bool ValidatorFocusOnError
        {
            get { return RequiredTextBoxValidator.SetFocusOnError; }
            set { RequiredTextBoxValidator.SetFocusOnError = value; }
        }

        [Category("Validator"),
        Description("The Validators EnableClientScript")]
        public bool ValidatorEnableClientScript
        {
            get { return RequiredTextBoxValidator.EnableClientScript; }
            set { RequiredTextBoxValidator.EnableClientScript = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Clearing first leaves the validator as the only child once this method ends.
            this.Controls.Clear();
            // ControlToValidate needs an ID, so one is generated when none was set in markup.
            this.EnsureID();

            RequiredTextBoxValidator.TextBox = this;
            RequiredTextBoxValidator.ControlToValidate = this.ID;
            RequiredTextBoxValidator.EnableClientScript = ValidatorEnableClientScript;
            RequiredTextBoxValidator.Enabled = true;
            RequiredTextBoxValidator.ValidationGroup = ValidationGroup;
            // Text is set again from ErrorProvider: the asterisk in Text mode and empty otherwise,
            // since the icon modes fill it in at render time.
            RequiredTextBoxValidator.Text = ((ErrorProvider == ErrorProviderType.Text)
                                                 ? DEFAULT_VALIDATOR_TEXT
                                                 : string.Empty);
            RequiredTextBoxValidator.ErrorMessage = ValidatorMessage;
            RequiredTextBoxValidator.Display = ValidatorDisplayType;
            RequiredTextBoxValidator.SetFocusOnError = ValidatorFocusOnError;

            this.Controls.Add(RequiredTextBoxValidator);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // The span keeps the box and its validator together as one element, with the
            // validator's output written after the input.
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            base.Render(writer);
            RequiredTextBoxValidator.RenderControl(writer);
            writer.RenderEndTag();
        }
    }
}
