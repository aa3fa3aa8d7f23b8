// Stand-in for the AjaxControlToolkit library: written from what the project's code calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>
    /// Shows its TabPanels one at a time under a row of tab headers.
    /// Every panel is rendered (the hidden ones with display:none), so the inputs of all tabs
    /// post back. The active tab's index travels in a hidden field named after the container
    /// and in view state; when it changes, ActiveTabChanged is raised on the postback.
    /// A click on a header switches tabs on the client, or posts back when AutoPostBack is set.
    /// </summary>
    [ParseChildren(false)]
    [PersistChildren(true)]
    public class TabContainer : WebControl, IPostBackDataHandler
    {
        private static readonly object EventActiveTabChanged = new object();

        /// <summary>
        /// This stub switches tabs with this small inline function alone: it writes the index into
        /// the hidden field, toggles each panel's display and swaps header classes. The toolkit's
        /// TabContainer is a script control whose own client behaviour does the switching.
        /// </summary>
        private const string SelectScript =
            "function TabContainer_select(hidden,panels,index){" +
            "document.getElementById(hidden).value=index;" +
            "for(var i=0;i<panels.length;i++){" +
            "var p=document.getElementById(panels[i]);if(p)p.style.display=(i==index)?'':'none';" +
            "var h=document.getElementById(panels[i]+'_tab');" +
            "if(h&&!h.getAttribute('data-disabled'))h.className=(i==index)?'tab_active':'tab';}" +
            "return false;}";

        public TabContainer()
            : base(HtmlTextWriterTag.Div)
        {
        }

        /// <summary>The TabPanels among the child controls, in their order.</summary>
        [Browsable(false)]
        public TabPanelCollection Tabs
        {
            get { return new TabPanelCollection(this); }
        }

        [DefaultValue(0)]
        public int ActiveTabIndex
        {
            get { object o = ViewState["ActiveTabIndex"]; return o == null ? 0 : (int)o; }
            set { ViewState["ActiveTabIndex"] = value; }
        }

        [Browsable(false)]
        public TabPanel ActiveTab
        {
            get
            {
                TabPanelCollection tabs = Tabs;
                int index = ActiveTabIndex;
                return index >= 0 && index < tabs.Count ? tabs[index] : null;
            }
            set
            {
                int index = Tabs.IndexOf(value);
                if (index < 0)
                    throw new ArgumentException("The TabPanel is not in this TabContainer.");
                ActiveTabIndex = index;
            }
        }

        /// <summary>Post back as soon as the user clicks a tab header.</summary>
        [DefaultValue(false)]
        public bool AutoPostBack
        {
            get { object o = ViewState["AutoPostBack"]; return o != null && (bool)o; }
            set { ViewState["AutoPostBack"] = value; }
        }

        public event EventHandler ActiveTabChanged
        {
            add { Events.AddHandler(EventActiveTabChanged, value); }
            remove { Events.RemoveHandler(EventActiveTabChanged, value); }
        }

        protected virtual void OnActiveTabChanged(EventArgs e)
        {
            EventHandler handler = (EventHandler)Events[EventActiveTabChanged];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>Only TabPanels are kept from the markup inside the container.</summary>
        protected override void AddParsedSubObject(object obj)
        {
            if (obj is TabPanel)
                base.AddParsedSubObject(obj);
            else if (!(obj is LiteralControl))
                throw new HttpException("A TabContainer holds only TabPanels, not " + obj.GetType().Name + ".");
        }

        private string HiddenFieldID
        {
            get { return ClientID + "_ActiveTabIndex"; }
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int index;
            // The toolkit keeps the active index inside a JSON client-state field, but this stub
            // posts the bare index in its own hidden input. A non-numeric value is ignored, and an
            // out-of-range number is stored as it is, so ActiveTab then gives null.
            if (!int.TryParse(postCollection[postDataKey], out index) || index == ActiveTabIndex)
                return false;
            ActiveTabIndex = index;
            return true;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            OnActiveTabChanged(EventArgs.Empty);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null)
                Page.ClientScript.RegisterClientScriptBlock(typeof(TabContainer), "select", SelectScript, true);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            TabPanelCollection tabs = Tabs;
            List<string> ids = new List<string>();
            foreach (TabPanel tab in tabs)
                ids.Add("'" + tab.ClientID + "'");
            string panels = "[" + string.Join(",", ids.ToArray()) + "]";
            TabPanel active = ActiveTab;

            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, HiddenFieldID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, ActiveTabIndex.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            // The classes written here are tab_header, tab, tab_active, tab_disabled and tab_body.
            // The toolkit's themes style names with the ajax__tab_ prefix, so its stylesheets do
            // not apply to this markup.
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "tab_header");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            for (int i = 0; i < tabs.Count; i++)
            {
                TabPanel tab = tabs[i];
                if (!tab.Visible)
                    continue;
                writer.AddAttribute(HtmlTextWriterAttribute.Id, tab.ClientID + "_tab");
                if (!tab.Enabled)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, "tab_disabled");
                    writer.AddAttribute("data-disabled", "1");
                }
                else
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, tab == active ? "tab_active" : "tab");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                if (tab.Enabled)
                {
                    string click = "TabContainer_select('" + HiddenFieldID + "'," + panels + "," + i + ");";
                    if (AutoPostBack)
                        click += Page.ClientScript.GetPostBackEventReference(this, string.Empty) + ";";
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
                    writer.AddAttribute(HtmlTextWriterAttribute.Onclick, click + "return false;");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.A);
                tab.RenderHeader(writer);
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "tab_body");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (TabPanel tab in tabs)
                tab.RenderControl(writer);
            writer.RenderEndTag();
        }
    }

    /// <summary>The TabPanels of a TabContainer, read from its child controls.</summary>
    public class TabPanelCollection : IEnumerable
    {
        private readonly List<TabPanel> tabs = new List<TabPanel>();
        private readonly TabContainer owner;

        internal TabPanelCollection(TabContainer owner)
        {
            this.owner = owner;
            foreach (Control control in owner.Controls)
            {
                TabPanel tab = control as TabPanel;
                if (tab != null)
                    tabs.Add(tab);
            }
        }

        public int Count
        {
            get { return tabs.Count; }
        }

        public TabPanel this[int index]
        {
            get { return tabs[index]; }
        }

        /// <summary>Puts the panel into the container as its last tab (taking it out of its former one).</summary>
        public void Add(TabPanel tab)
        {
            owner.Controls.Add(tab);
            tabs.Add(tab);
        }

        public int IndexOf(TabPanel tab)
        {
            return tabs.IndexOf(tab);
        }

        public IEnumerator GetEnumerator()
        {
            return tabs.GetEnumerator();
        }
    }
}
