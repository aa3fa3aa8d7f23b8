// Stand-in for the AjaxControlToolkit library: written from what the project's code calls.
// The extenders are plain server controls: they keep TargetControlID and their properties in
// view state and need no client script of the toolkit, so the page works without it.
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    /// <summary>
    /// The base of the extenders: a control that names the control it extends.
    /// </summary>
    [NonVisualControl]
    public abstract class ExtenderControlBase : Control
    {
        [IDReferenceProperty]
        [DefaultValue("")]
        public string TargetControlID
        {
            get { return (string)ViewState["TargetControlID"] ?? string.Empty; }
            set { ViewState["TargetControlID"] = value; }
        }

        [DefaultValue(true)]
        public bool Enabled
        {
            get { object o = ViewState["Enabled"]; return o == null || (bool)o; }
            set { ViewState["Enabled"] = value; }
        }

        /// <summary>The control that TargetControlID names, or null.</summary>
        protected Control TargetControl
        {
            get { return FindControlByID(TargetControlID); }
        }

        /// <summary>
        /// Looks for a control by its ID in this control's naming container, then in the
        /// containers above it, as the IDs in markup are meant.
        /// </summary>
        protected Control FindControlByID(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;
            for (Control container = NamingContainer; container != null; container = container.NamingContainer)
            {
                Control found = container.FindControl(id);
                if (found != null)
                    return found;
            }
            return Page != null ? Page.FindControl(id) : null;
        }

        /// <summary>
        /// Style changes made here are for this response only: they run after the view state
        /// was saved (Page.SaveStateComplete), so they never stick to the extended controls.
        /// </summary>
        protected virtual void ApplyToControls()
        {
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Enabled && Page != null)
                Page.SaveStateComplete += delegate { ApplyToControls(); };
        }

        /// <summary>Sets one CSS property of a web or HTML control; null removes it.</summary>
        protected static void SetStyle(Control control, string name, string value)
        {
            CssStyleCollection style = null;
            if (control is WebControl)
                style = ((WebControl)control).Style;
            else if (control is HtmlControl)
                style = ((HtmlControl)control).Style;
            if (style == null)
                return;
            if (value == null)
                style.Remove(name);
            else
                style[name] = value;
        }

        /// <summary>Puts a script before the control's own onclick.</summary>
        protected static void AddClientClick(Control control, string script)
        {
            System.Web.UI.AttributeCollection attributes = null;
            if (control is WebControl)
                attributes = ((WebControl)control).Attributes;
            else if (control is HtmlControl)
                attributes = ((HtmlControl)control).Attributes;
            if (attributes == null)
                return;
            attributes["onclick"] = script + (attributes["onclick"] ?? string.Empty);
        }

        /// <summary>A statement that shows or hides the element of the given client ID.</summary>
        protected static string DisplayScript(string clientID, bool show)
        {
            return "var e=document.getElementById('" + clientID + "');if(e)e.style.display='" + (show ? "" : "none") + "';";
        }
    }
}
