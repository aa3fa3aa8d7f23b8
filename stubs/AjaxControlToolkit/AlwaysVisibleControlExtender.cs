// Stand-in for the AjaxControlToolkit library: written from what the project's code calls.
using System.ComponentModel;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public enum VerticalSide
    {
        Top = 0,
        Middle = 1,
        Bottom = 2
    }

    public enum HorizontalSide
    {
        Left = 0,
        Center = 1,
        Right = 2
    }

    /// <summary>
    /// Keeps its target in one place of the window while the page scrolls: the sides and
    /// offsets become a fixed CSS position of the target.
    /// </summary>
    public class AlwaysVisibleControlExtender : ExtenderControlBase
    {
        [DefaultValue(VerticalSide.Top)]
        public VerticalSide VerticalSide
        {
            get { object o = ViewState["VerticalSide"]; return o == null ? VerticalSide.Top : (VerticalSide)o; }
            set { ViewState["VerticalSide"] = value; }
        }

        [DefaultValue(HorizontalSide.Left)]
        public HorizontalSide HorizontalSide
        {
            get { object o = ViewState["HorizontalSide"]; return o == null ? HorizontalSide.Left : (HorizontalSide)o; }
            set { ViewState["HorizontalSide"] = value; }
        }

        [DefaultValue(0)]
        public int VerticalOffset
        {
            get { object o = ViewState["VerticalOffset"]; return o == null ? 0 : (int)o; }
            set { ViewState["VerticalOffset"] = value; }
        }

        [DefaultValue(0)]
        public int HorizontalOffset
        {
            get { object o = ViewState["HorizontalOffset"]; return o == null ? 0 : (int)o; }
            set { ViewState["HorizontalOffset"] = value; }
        }

        protected override void ApplyToControls()
        {
            Control target = TargetControl;
            if (target == null)
                return;
            // This stub places the target only through server-side CSS, with a fixed z-index of
            // 1000. The toolkit's extender moves the target with its client script, which can also
            // animate it as the page scrolls.
            SetStyle(target, "position", "fixed");
            SetStyle(target, "z-index", "1000");
            switch (VerticalSide)
            {
                case VerticalSide.Top:
                    SetStyle(target, "top", VerticalOffset + "px");
                    break;
                case VerticalSide.Middle:
                    SetStyle(target, "top", "calc(50% + " + VerticalOffset + "px)");
                    break;
                case VerticalSide.Bottom:
                    SetStyle(target, "bottom", VerticalOffset + "px");
                    break;
            }
            switch (HorizontalSide)
            {
                case HorizontalSide.Left:
                    SetStyle(target, "left", HorizontalOffset + "px");
                    break;
                case HorizontalSide.Center:
                    SetStyle(target, "left", "calc(50% + " + HorizontalOffset + "px)");
                    break;
                case HorizontalSide.Right:
                    SetStyle(target, "right", HorizontalOffset + "px");
                    break;
            }
        }
    }
}
