// Stand-in for the AjaxControlToolkit library: written from what the project's code calls.
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web.UI;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Opens the control that PopupControlID names when the target control is clicked.
    /// Whether it is open travels in a hidden field named after the extender, so a postback
    /// from inside the popup keeps it open until the code calls Commit or Cancel.
    /// </summary>
    public class PopupControlExtender : ExtenderControlBase, IPostBackDataHandler
    {
        private bool open;

        [IDReferenceProperty]
        [DefaultValue("")]
        public string PopupControlID
        {
            get { return (string)ViewState["PopupControlID"] ?? string.Empty; }
            set { ViewState["PopupControlID"] = value; }
        }

        /// <summary>Closes the popup and writes the result into the target, if it holds text.</summary>
        public void Commit(string result)
        {
            ITextControl text = TargetControl as ITextControl;
            if (text != null)
                text.Text = result;
            open = false;
        }

        /// <summary>Closes the popup and leaves the target as it is.</summary>
        public void Cancel()
        {
            open = false;
        }

        private string HiddenFieldID
        {
            get { return ClientID + "_open"; }
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            open = postCollection[postDataKey] == "1";
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
        }

        protected override void ApplyToControls()
        {
            Control popup = FindControlByID(PopupControlID);
            Control target = TargetControl;
            if (popup == null)
                return;
            SetStyle(popup, "display", open ? null : "none");
            SetStyle(popup, "position", "absolute");
            SetStyle(popup, "z-index", "1000");
            if (target != null)
                AddClientClick(target, DisplayScript(popup.ClientID, true) +
                    "document.getElementById('" + HiddenFieldID + "').value='1';");
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!Enabled)
                return;
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, HiddenFieldID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, open ? "1" : "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }
}
