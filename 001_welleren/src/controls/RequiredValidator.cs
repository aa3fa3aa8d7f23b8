/*
 * Renders the required-field check for a RequiredTextBox as either plain text or an image,
 * depending on the box's ErrorProvider. It holds a back reference to its box, set in the
 * constructor and again in the box's OnInit. At render time it reads ErrorProvider, IsDesignMode
 * and Page through that reference. For the icon modes it rebuilds Text as an img tag. The tag's
 * URL comes from an embedded web resource, and its alt and title carry the error message.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace welleren.controls
{
    [DefaultProperty("Text"), ToolboxItem(false)]
    public class RequiredValidator : RequiredFieldValidator
    {
        private RequiredTextBox m_TextBox = null;

        public RequiredValidator(RequiredTextBox textbox)
        {
            TextBox = textbox;
        }

        internal RequiredTextBox TextBox
        {
            get { return m_TextBox; }
            set { m_TextBox = value; }
        }

        /// <summary>
        /// Stored in ViewState with a default of true; the first read writes that default, so from
        /// then on the value travels with view state.
        /// </summary>
        public bool RenderDesignModeErrorProvider
        {
            get
            {
                if (this.ViewState["RenderDesignModeErrorProvider"] == null)
                {
                    this.ViewState["RenderDesignModeErrorProvider"] = true;
                }
                return (bool)this.ViewState["RenderDesignModeErrorProvider"];
            }
            set
            {
                this.ViewState["RenderDesignModeErrorProvider"] = value;
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (TextBox.ErrorProvider == design.ErrorProviderType.Text)
            {
                base.Render(writer);
            }
            else
            {
                // Outside design mode this test always passes; in design mode the icon is written
                // only when RenderDesignModeErrorProvider is true, and otherwise the validator
                // writes nothing.
                if (!TextBox.IsDesignMode || (TextBox.IsDesignMode && RenderDesignModeErrorProvider))
                {

                    string strIcon = string.Empty;

                    if (TextBox.ErrorProvider == design.ErrorProviderType.StillIcon)
                    {
                        // The resource URL is resolved against the box's type, so the gif has to
                        // be embedded in the same assembly as RequiredTextBox.
                        strIcon = TextBox.Page.ClientScript.GetWebResourceUrl(TextBox.GetType(),
                                                                              "welleren.resource.errorprovider.gif");
                    }
                    else if (TextBox.ErrorProvider == design.ErrorProviderType.AnimatedIcon)
                    {
                        strIcon = TextBox.Page.ClientScript.GetWebResourceUrl(TextBox.GetType(),
                                                                              "welleren.resource.errorprovider_anim.gif");
                    }
                    // ErrorMessage is encoded for the alt and title attributes.
                    string message = System.Web.HttpUtility.HtmlAttributeEncode(this.ErrorMessage);
                    Text =
                        "&nbsp;<img src=\"" + strIcon + "\" alt=\"" + message + "\" title=\"" + message +
                        "\" />";
                    base.Render(writer);
                }
            }
        }
    }
}
