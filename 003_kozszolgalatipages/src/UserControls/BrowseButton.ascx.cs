/*
 * Pairs a browse image button with a delete image button. myInit binds the pair to a
 * TextBoxInPairs and to panels; when opening on click is requested, browse runs the OpenPlus
 * callback, shows one panel and disables the others. Delete clears the text pair, then any
 * controls given to setTargetMyControl, and then raises AfterDeleteClick. Enabling or disabling
 * through CurrentEnabled swaps both buttons between coloured and grey images.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;

namespace kozszolgalati.pages.UserControls
{
    public partial class BrowseButton : System.Web.UI.UserControl
    {
        public ImageButton ImageBrowseButton { get { return ImageButtonBrowse; } set { ImageButtonBrowse = value; } }
        public ImageButton getImageButtonBrowse() { return ImageButtonBrowse; }
        public ImageButton ImageDeleteButton { get { return ImageButtonDelete; } set { ImageButtonDelete = value; } }
        public ImageButton getImageButtonDelete() { return ImageButtonDelete; }

        public string ImageUrl
        {
            get { return ImageButtonBrowse.ImageUrl; }
            set { ImageButtonBrowse.ImageUrl = value;}
        }
        /// <summary>
        /// Reading reports only the browse button's Enabled. Setting it changes the images and
        /// Enabled of both buttons, while the Enabled property below touches only the browse
        /// button.
        /// </summary>
        public bool CurrentEnabled 
        {
            get { return ImageButtonBrowse.Enabled; }
            set { setVisibleControl(value); }

        }
        /// <summary>
        /// These are the default browse and delete images for the enabled and disabled states.
        /// setVisibleControl uses them for browse whenever ImageBrowse or ImageBrowseColorless is
        /// null.
        /// </summary>
        private static readonly string STR_IMAGE_BROWSE_URL = Szoc.WinIKSZ.Img_Find;
        private static readonly string STR_IMAGE_BROWSE_BANNED_URL = Szoc.WinIKSZ.IMG_FIND_GRAY;
        private static readonly string STR_IMAGE_DELETE_URL = "~/images_elemek/KSZH_CANCEL_24_24.png";
        private static readonly string STR_IMAGE_DELETE_BANNED_URL = "~/images_elemek/KSZH_CANCEL_COLORLESS_24_24.png";

        private string image_browse;
        public string ImageBrowse { get { return image_browse; } set { image_browse = value; } }

        private string image_browse_colorless;
        public string ImageBrowseColorless { get { return image_browse_colorless; } set { image_browse_colorless = value; } }

        public string ValidationGroup
        {
            get { return ImageButtonBrowse.ValidationGroup; }
            set { ImageButtonBrowse.ValidationGroup = value; }
        }

        public bool Enabled
        {
            get { return ImageButtonBrowse.Enabled; }
            set { ImageButtonBrowse.Enabled = value; }
        }

        private String clearControls;
        public String ClearControls
        {
            get { return clearControls; }
            set { clearControls = value; }
        }


        private String target;

        public String Target
        {
            get { return target; }
            set { target = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // The server-side delete handler is attached only when the delete button has no client
            // script, so a non-empty OnClientClick means ImageButtonDelete_Click never runs.
            if (String.IsNullOrEmpty(ImageDeleteButton.OnClientClick))
            {
                ImageDeleteButton.Click += new ImageClickEventHandler(ImageButtonDelete_Click);
            }
            // Only myInit sets text, so unless myInit has run earlier in this request the delete
            // button is hidden.
            if (text==null)
            {
                ImageButtonDelete.Visible = false;
            }
        }

        TextBoxInPairs text;
        Panel[] closePanel;
        Panel openPanel;
        /// <summary>
        /// myInit must be called on every request, because these fields and the Click handler last
        /// only for the current request. With isClickOpen true, pressing browse runs ClickOpen.
        /// </summary>
        public void myInit(TextBoxInPairs text, Panel openPanel, bool isClickOpen, params Panel[] closePanel)
        {
            this.text = text;
            this.closePanel = closePanel;
            this.openPanel = openPanel;
            if (isClickOpen)
            {
                ImageButtonBrowse.Click += new ImageClickEventHandler(ClickOpen);
            }
        }

        public WinIKSZ_Szoc.UserControls.MasterControl.PlusEventCon AfterDeleteClick { get; set; }
        /// <summary>
        /// Nothing happens when no text pair was given. Otherwise the pair is reset first, then the
        /// extra controls are cleared, and only then is AfterDeleteClick invoked with null.
        /// </summary>
        void ImageButtonDelete_Click(object sender, ImageClickEventArgs e)
        {
            if (text!=null)
            {
                text.resetData();
                deleteAnotherControls();
                if(AfterDeleteClick != null)
                    AfterDeleteClick(null);
            }
        }

        Control[] targetMyControl;
        void deleteAnotherControls()
        {
            if (targetMyControl != null)
            {
                // Each control is tested against the types in this order and only the first
                // matching branch runs. A list goes back to its first item only when it has items,
                // so an empty list is left untouched.
                foreach (var item in targetMyControl)
                {
                    if (item is TextBoxInPairs)
                    {
                        ((TextBoxInPairs)item).resetData();
                    }
                    else if (item is TextBoxDB)
                    {
                        ((TextBoxDB)item).Text = "";
                    }
                    else if (item is TextBox)
                    {
                        ((TextBox)item).Text = "";
                    }
                    else if (item is DropDownList &&
                        ((DropDownList)item).Items.Count > 0)
                    {
                        ((DropDownList)item).SelectedIndex = 0;
                    }
                    else if (item is DropDownListDB &&
                        ((DropDownListDB)item).Items.Count > 0)
                    {
                        ((DropDownListDB)item).SelectedIndex = 0;
                    }
                    else if (item is InputDropDown &&
                        ((InputDropDown)item).Items.Count > 0)
                    {
                        ((InputDropDown)item).SelectedIndex = 0;
                    }
                    else if (item is InputDropDownSimple &&
                        ((InputDropDownSimple)item).Items.Count > 0)
                    {
                        ((InputDropDownSimple)item).SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// The OpenPlus callback runs before the panels change. With no close panels passed to
        /// myInit, params supplies an empty array and the loop does nothing.
        /// </summary>
        public void ClickOpen(Object sender, ImageClickEventArgs e)
        {
            if(OpenPlus!=null)
                OpenPlus();
            openPanel.Visible = true;
            foreach (var item in closePanel)
                item.Enabled = false;
        }
        public WinIKSZ_Szoc.UserControls.MasterControl.PlusEvent OpenPlus { get; set; }


        [Obsolete("nem visible-t állít, ne ezt használd, helyette: CurrentEnabled !")]
        public void setVisibleControl(Boolean b)
        {

            if (b)
            {
                // A custom image set through ImageBrowse is used first; if it is null, the default
                // enabled image is used.
                ImageBrowseButton.ImageUrl = (image_browse == null) ? STR_IMAGE_BROWSE_URL : image_browse ;
                ImageDeleteButton.ImageUrl = STR_IMAGE_DELETE_URL ;
            }
            else
            {
                ImageBrowseButton.ImageUrl = (image_browse_colorless == null) ? STR_IMAGE_BROWSE_BANNED_URL : image_browse_colorless;
                ImageDeleteButton.ImageUrl = STR_IMAGE_DELETE_BANNED_URL;
            }
            ImageBrowseButton.Enabled = b;
            ImageBrowseButton.DataBind();
            ImageDeleteButton.Enabled = b;
            ImageDeleteButton.DataBind();
        }
        /// <summary>
        /// Stores the controls that a delete click clears after the text pair. A later call
        /// replaces the earlier list instead of adding to it.
        /// </summary>
        public void setTargetMyControl(params Control[] targetMyControl)
        {
            this.targetMyControl = targetMyControl;

        }
    }
}
