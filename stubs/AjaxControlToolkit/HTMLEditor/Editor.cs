// Stand-in for the AjaxControlToolkit library: written from what the project's code calls.
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit.HTMLEditor
{
    /// <summary>
    /// Edits an HTML text. Here the text is edited as it is, in a text area; Content
    /// holds it across postbacks.
    /// </summary>
    [ValidationProperty("Content")]
    public class Editor : WebControl, IPostBackDataHandler
    {
        public Editor()
            : base(HtmlTextWriterTag.Textarea)
        {
        }

        [DefaultValue("")]
        public string Content
        {
            get { return (string)ViewState["Content"] ?? string.Empty; }
            set { ViewState["Content"] = value; }
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            // No change event is raised: Content alone is read.
            string posted = postCollection[postDataKey];
            if (posted != null)
                Content = posted;
            return false;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.WriteEncodedText(Content);
        }
    }
}

namespace AjaxControlToolkit.HTMLEditor.ToolbarButton
{
    // The project's files name this namespace in using lines and call nothing in it;
    // a namespace exists in an assembly only through a type.
    internal static class NamespaceMarker
    {
    }
}
