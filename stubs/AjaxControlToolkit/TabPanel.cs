// Stand-in for the AjaxControlToolkit library: written from what the project's code calls.
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>
    /// One tab of a TabContainer: a header (HeaderText or HeaderTemplate) and its content
    /// (ContentTemplate, or controls added to Controls). Only the container's active tab is shown.
    /// </summary>
    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TabPanel : WebControl
    {
        private ITemplate contentTemplate;
        private ITemplate headerTemplate;
        private Control header;

        [DefaultValue("")]
        public string HeaderText
        {
            get { return (string)ViewState["HeaderText"] ?? string.Empty; }
            set { ViewState["HeaderText"] = value; }
        }

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateInstance(TemplateInstance.Single)]
        [TemplateContainer(typeof(TabPanel))]
        public ITemplate ContentTemplate
        {
            get { return contentTemplate; }
            set { contentTemplate = value; }
        }

        [Browsable(false)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateInstance(TemplateInstance.Single)]
        [TemplateContainer(typeof(TabPanel))]
        public ITemplate HeaderTemplate
        {
            get { return headerTemplate; }
            set { headerTemplate = value; }
        }

        protected override void OnInit(EventArgs e)
        {
            if (headerTemplate != null)
            {
                header = new PlaceHolder();
                headerTemplate.InstantiateIn(header);
                Controls.Add(header);
            }
            if (contentTemplate != null)
                contentTemplate.InstantiateIn(this);
            base.OnInit(e);
        }

        /// <summary>Writes the header: the HeaderTemplate's controls, or else HeaderText.</summary>
        internal void RenderHeader(HtmlTextWriter writer)
        {
            if (header != null)
                header.RenderControl(writer);
            else
                writer.WriteEncodedText(HeaderText);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            TabContainer container = Parent as TabContainer;
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            if (CssClass.Length > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            // In this stub the panel is a plain WebControl: it is hidden from the server with
            // display:none, and only the container's inline function shows it later. The toolkit's
            // TabPanel is a script control with its own client behaviour.
            if (container != null && container.ActiveTab != this)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (Control control in Controls)
                if (control != header)
                    control.RenderControl(writer);
            writer.RenderEndTag();
        }
    }
}
