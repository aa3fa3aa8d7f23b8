/*
 * Combines an image button and a link button in a panel so that both act as one captioned,
 * clickable control. The enabled flag is kept in ViewState, so the click handlers can ignore
 * clicks after setEnabled(false) across postbacks. The handler given to setEvent is called from
 * both buttons, and only after that check passes. setEnabled also switches the image between the
 * URL last set through ImageUrl and DisabledImageUrl. EnabledEvents changes only the colour and
 * the enabled flags.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class ImageLinkButton : System.Web.UI.UserControl, IImageLinkButton
    {
        /// <summary>
        /// ViewState key for the enabled flag. The click handlers treat a missing entry as enabled.
        /// </summary>
        private static readonly string VIEWS_EnabledButton = "VIEWS_EnabledButton";

        private string PDisabledImageUrl = "../../../images_elemek/KSZH_EDIT_COLORLESS_NEW_36_36.png";

        private string EnabledImageUrl;

        private EventHandler handlerP;

        public string ImageUrl
        {
            get
            {
                return CImageButton.ImageUrl;
            }
            set
            {
                CImageButton.ImageUrl = value;
                // Kept so that setEnabled(true) can restore this URL after the disabled image was
                // shown.
                EnabledImageUrl = value;
            }
        }

        public int Width
        {
            get
            {
                // Returns the numeric part of the Unit, so a width stored as "100px" reads back
                // as 100.
                return (int)CPanel.Width.Value;
            }
            set
            {
                CPanel.Width = Unit.Pixel(value);
            }
        }

        public string Caption
        {
            get
            {
                return CLinkButton.Text;
            }
            set
            {
                CLinkButton.Text = value;
            }
        }

        public string CaptionWithBR
        {
            get
            {
                return CLinkButton.Text;
            }
            set
            {
                // A "$" marks a line break, so "Save$All" becomes "Save<br/>All". The getter
                // returns the converted text.
                CLinkButton.Text = value.Replace("$", "<br/>");
            }
        }

        public string ToolTip
        {
            get
            {
                return CImageButton.ToolTip;
            }
            set
            {
                CImageButton.ToolTip = value;
            }
        }

        public bool VisibleControls
        {
            get { return CImageButton.Visible; }
            set
            {
                // The getter reads back only the image button's visibility.
                CImageButton.Visible = value;
                CLinkButton.Visible = value;
            }
        }

        public string DisabledImageUrl
        {
            get
            {
                return PDisabledImageUrl;
            }
            set
            {
                PDisabledImageUrl = value;
            }
        }

        public bool EnabledEvents
        {
            set
            {
                // Works like setEnabled, except that the image URL is left unchanged.
                ViewState[ImageLinkButton.VIEWS_EnabledButton] = value;
                CLinkButton.ForeColor = value ? System.Drawing.Color.Blue : System.Drawing.Color.Gray;
                CLinkButton.Enabled = value;
                CImageButton.Enabled = value;
            }
        }

        public void setEnabled(bool b)
        {
            // Stored first, so the click handlers keep to this state even if the buttons are
            // enabled again later, for example by ForceButtonEnabled.
            ViewState[ImageLinkButton.VIEWS_EnabledButton] = b;

            CImageButton.ImageUrl = b ? EnabledImageUrl : DisabledImageUrl;
            CLinkButton.ForeColor = b ? System.Drawing.Color.Blue : System.Drawing.Color.Gray;

            CLinkButton.Enabled = b;
            CImageButton.Enabled = b;
        }

        public bool getEnabled()
        {
            return CLinkButton.Enabled;
        }

        public int LinkButtonSize
        {
            get
            {
                return 0;
            }
            set
            {
                CLinkButton.Font.Size = FontUnit.Point(value);
            }
        }

        /// <summary>
        /// Enables both buttons without changing the ViewState flag. If setEnabled(false) was
        /// called earlier, the click handlers still drop clicks.
        /// </summary>
        public void ForceButtonEnabled()
        {
            CLinkButton.Enabled = true;
            CImageButton.Enabled = true;
        }

        /// <summary>
        /// Only one handler is kept, and a later call replaces it. Clicks on both buttons run it
        /// once the enabled check passes.
        /// </summary>
        public void setEvent(EventHandler handler)
        {
            handlerP = handler;
        }

        public void removeEvent(EventHandler handler)
        {
            CLinkButton.Click -= handler;
            CImageButton.Click -= new ImageClickEventHandler(handler);
        }

        /// <summary>
        /// Handlers added here are attached directly to the buttons, so they run without the
        /// ViewState enabled check.
        /// </summary>
        public void addEvent(EventHandler handler)
        {
            CLinkButton.Click += handler;
            CImageButton.Click += new ImageClickEventHandler(handler);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Attached on every load, because handlers wired in code do not carry over between
            // requests.
            CImageButton.Click += new ImageClickEventHandler(CImageButton_Click);
            CLinkButton.Click += new EventHandler(CLinkButton_Click);
        }

        #region Events
        private void CLinkButton_Click(object sender, EventArgs e)
        {
            // Returns early only when the flag exists and is false.
            if (ViewState[ImageLinkButton.VIEWS_EnabledButton] != null && !(bool)ViewState[ImageLinkButton.VIEWS_EnabledButton])
            {
                return;
            }
            handlerP(sender, e);
        }

        private void CImageButton_Click(object sender, ImageClickEventArgs e)
        {
            if (ViewState[ImageLinkButton.VIEWS_EnabledButton] != null && !(bool)ViewState[ImageLinkButton.VIEWS_EnabledButton])
            {
                return;
            }
            handlerP(sender, e);
        }
        #endregion
    }
}
