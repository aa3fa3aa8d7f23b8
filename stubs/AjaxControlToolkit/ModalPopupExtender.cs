// Stand-in for the AjaxControlToolkit library: written from what the project's code calls.
using System.ComponentModel;
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Shows the control that PopupControlID names as a modal window over the page.
    /// It is hidden unless Show() was called in this request, or the user clicks the target
    /// control; OkControlID and CancelControlID close it on the client.
    /// </summary>
    public class ModalPopupExtender : ExtenderControlBase
    {
        private bool shown;

        [IDReferenceProperty]
        [DefaultValue("")]
        public string PopupControlID
        {
            get { return (string)ViewState["PopupControlID"] ?? string.Empty; }
            set { ViewState["PopupControlID"] = value; }
        }

        [IDReferenceProperty]
        [DefaultValue("")]
        public string OkControlID
        {
            get { return (string)ViewState["OkControlID"] ?? string.Empty; }
            set { ViewState["OkControlID"] = value; }
        }

        [IDReferenceProperty]
        [DefaultValue("")]
        public string CancelControlID
        {
            get { return (string)ViewState["CancelControlID"] ?? string.Empty; }
            set { ViewState["CancelControlID"] = value; }
        }

        /// <summary>The CSS class of the layer that covers the page behind the popup.</summary>
        [DefaultValue("")]
        public string BackgroundCssClass
        {
            get { return (string)ViewState["BackgroundCssClass"] ?? string.Empty; }
            set { ViewState["BackgroundCssClass"] = value; }
        }

        /// <summary>Shows the popup in this response.</summary>
        public void Show()
        {
            shown = true;
        }

        /// <summary>Hides the popup in this response.</summary>
        public void Hide()
        {
            shown = false;
        }

        private string BackgroundClientID
        {
            get { return ClientID + "_backgroundElement"; }
        }

        protected override void ApplyToControls()
        {
            Control popup = FindControlByID(PopupControlID);
            if (popup == null)
                return;
            SetStyle(popup, "display", shown ? null : "none");
            SetStyle(popup, "position", "fixed");
            SetStyle(popup, "left", "50%");
            SetStyle(popup, "top", "50%");
            SetStyle(popup, "transform", "translate(-50%,-50%)");
            SetStyle(popup, "z-index", "10001");

            string open = DisplayScript(BackgroundClientID, true) + DisplayScript(popup.ClientID, true) + "return false;";
            string close = DisplayScript(popup.ClientID, false) + DisplayScript(BackgroundClientID, false) + "return false;";
            Control target = TargetControl;
            if (target != null)
                AddClientClick(target, open);
            foreach (string id in new string[] { OkControlID, CancelControlID })
            {
                Control button = FindControlByID(id);
                if (button != null)
                    AddClientClick(button, close);
            }
        }

        /// <summary>Renders the layer that covers the page while the popup is shown.</summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (!Enabled)
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Id, BackgroundClientID);
            if (BackgroundCssClass.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, BackgroundCssClass);
            writer.AddStyleAttribute("position", "fixed");
            writer.AddStyleAttribute("left", "0");
            writer.AddStyleAttribute("top", "0");
            writer.AddStyleAttribute("width", "100%");
            writer.AddStyleAttribute("height", "100%");
            writer.AddStyleAttribute("z-index", "10000");
            if (!shown)
                writer.AddStyleAttribute("display", "none");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
        }
    }
}
