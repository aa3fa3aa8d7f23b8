/*
 * Provides a user-picker popup with a browse button that switches between a search icon and a move
 * icon, and a delete button that clears a set of target inputs. ImageButtonBrowseClick reads the
 * mode by comparing the browse button's ImageUrl with the configured browse image. setBrowseMode
 * then enables or disables the browse controls in a given container and swaps the clicked button's
 * icon, while the selection panel is shown or hidden. The delete button's targets come from
 * setTargetMyControl; without them, or with VisibleDelete false, Page_Load hides the delete
 * button. The current image URL is therefore the only record of whether the picker is open.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BelneDex;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls.classes;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using kozszolgalati.Classes;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class Felhasznalovalasztas : System.Web.UI.UserControl, InterfaceBrowse
    {
        /// <summary>
        /// These default icons apply when ImageBrowse or ImageBrowseColorless is null. The browse
        /// icon URL is also the marker that isBrowseMode compares against.
        /// </summary>
        private static readonly string STR_IMAGE_BROWSE_URL = WinIKSZ.Img_Find;
        private static readonly string STR_IMAGE_BROWSE_BANNED_URL = WinIKSZ.IMG_FIND_GRAY;
        private static readonly string STR_IMAGE_MOVE_URL = WinIKSZ.IMG_MOVE_LEFT_36;
        public static readonly string STR_IMAGE_MOVE_RIGHT_URL = WinIKSZ.IMG_MOVE_RIGHT_36;
        /// <summary>
        /// setBrowserButtonsEnabled matches this six-character suffix against the end of
        /// BrowseControl IDs.
        /// </summary>
        public static readonly string STR_BUTTON_BROWSE = "Browse";
        private static readonly string STR_IMAGE_DELETE_URL = "~/images_elemek/KSZH_CANCEL_24_24.png";
        private static readonly string STR_IMAGE_DELETE_BANNED_URL = "~/images_elemek/KSZH_CANCEL_COLORLESS_24_24.png";

        /// <summary>
        /// Defaults to true. The delete button stays visible only if this is still true and targets
        /// were set when Page_Load runs.
        /// </summary>
        private bool visibleDelete = true;

        #region public
        public AjaxControlToolkit.AlwaysVisibleControlExtender GetAlwaysVisibleControlExtenderFelhasznalo
        { get { return AlwaysVisibleControlExtenderFelhasznalovalasztas; } }
        public ImageButton ButtonYES { get { return ImageButtonYES; } }
        public ImageButton ButtonNO { get { return ImageButtonNO; } }
        public ImageButton ButtonBrowse { get { return ImageButtonBrowse; } }
        public DropDownListDB DropDownUserid { get { return DropDownListDBUserid; } }
        /// <summary>
        /// This is the value of the selected dropdown entry. ImageButtonBrowseClick resets the
        /// selection to index 0 when it closes the picker.
        /// </summary>
        public string SelectUserid { get { return DropDownListDBUserid.SelectedValue; } }
        #endregion

        #region Page events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Checked on every load. The delete button is hidden when VisibleDelete turned it off
            // or when setTargetMyControl has given it nothing to clear.
            if (!visibleDelete || targetMyControl == null)
            {
                ImageButtonDelete.Visible = false;
            }
            // The handler is attached in code, so it must be attached again on each request for
            // the postback click to reach ImageButtonDelete_Click.
            ImageButtonDelete.Click += new ImageClickEventHandler(ImageButtonDelete_Click);
            ImageButtonYES.ImageUrl = IRConstans.Img_OK;
            ImageButtonNO.ImageUrl = IRConstans.Img_CANLE;
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Hides the delete button whenever the whole control or its browse button is hidden.
            if (!Visible || !ImageButtonBrowse.Visible)
            {
                ImageButtonDelete.Visible = false;
            }
        }
        #endregion

        #region public methods
        public void ImageButtonBrowseClick(Page page, object sender, Panel panel)
        {
            // While the browse button still shows the browse icon the picker is closed, so this
            // click opens it. It disables the browse controls in panel, gives sender the move icon
            // and shows the selection panel.
            if (isBrowseMode(ImageButtonBrowse, image_browse))
            {
                setBrowseMode(sender, panel, false);
                PanelFelhasznalovalasztas.Visible = true;
                return;
            }
            // Otherwise the picker is open and this click closes it. It re-enables the browse
            // controls, restores the browse icon and resets the dropdown to its first entry.
            setBrowseMode(sender, panel, true);
            PanelFelhasznalovalasztas.Visible = false;
            DropDownListDBUserid.SelectedIndex = 0;
        }

        /// <summary>
        /// Closes the picker in every case with the same steps as the closing branch of
        /// ImageButtonBrowseClick, but leaves the dropdown selection as it is.
        /// </summary>
        public void On_Click(Page page, object sender, Panel panel)
        {
            setBrowseMode(sender, panel, true);
            PanelFelhasznalovalasztas.Visible = false;
        }

        #region Alap-esemenykezelok
        private void ImageButtonDelete_Click(object sender, EventArgs e)
        {
            if (targetMyControl != null)
            {
                // Each target is cleared by the first type check it matches, in the order written.
                // Targets of any other type are left unchanged.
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
                }
            }
        }
        #endregion

        public string ImageBrowse
        {
            get { return image_browse; }
            set { image_browse = value; }
        }

        public string ImageBrowseColorless
        {
            get { return image_browse_colorless; }
            set { image_browse_colorless = value; }
        }

        public bool VisibleDelete
        {
            get { return visibleDelete; }
            set { visibleDelete = value; }
        }

        public ImageButton getImageButtonDelete()
        {
            return ImageButtonDelete;
        }

        public void setImageButtonBrowse(ImageButton w_ImageButtonBrowse)
        {
            ImageButtonBrowse = w_ImageButtonBrowse;
        }

        /*
         *  Fc  :setImageButtonBrowseId(string id)
         *  Para: string
         *  Ret.: -
         *  A parameterkent kapott id-t hozzarendeli a belso ImageButtonBrowse id-hoz
         */
        public void setImageButtonBrowseId(string id)
        {
            // Appending the suffix makes the ID end with STR_BUTTON_BROWSE, so "User" becomes
            // "UserBrowse".
            ImageButtonBrowse.ID = id + "Browse";
        }

        /// <summary>
        /// When b is true, this restores the browse icon (image, or the default when null). When b
        /// is false, it shows the move icon and forces the button visible and enabled so it can
        /// close the picker again. Objects that are not ImageButtons are ignored.
        /// </summary>
        public void setBrowseImage(object btn, bool b, string image, string move_url = null)
        {
            if (btn is ImageButton)
            {
                if (b)
                {
                    ((ImageButton)btn).ImageUrl = image == null ? STR_IMAGE_BROWSE_URL : image;
                    ((ImageButton)btn).DataBind();
                }
                else
                {
                    ((ImageButton)btn).ImageUrl = move_url == null ? STR_IMAGE_MOVE_URL : move_url;
                    ((ImageButton)btn).DataBind();
                    ((ImageButton)btn).Visible = true;
                    ((ImageButton)btn).Enabled = true;
                    ((ImageButton)btn).DataBind();
                }
            }
        }

        public Label GetMessage()
        {
            return LabelFelhasznalo;
        }

        /// <summary>
        /// Stores the controls that the delete button clears. A call with no arguments stores an
        /// empty array, which is not null, so Page_Load keeps the delete button visible.
        /// </summary>
        public void setTargetMyControl(params Control[] targetMyControl)
        {
            this.targetMyControl = targetMyControl;
        }

        public void setVisibleControl(bool b)
        {
            // setBrowserButtonsEnabled reaches this method through InterfaceBrowse. Disabling also
            // closes the selection panel.
            if (!b)
            {
                PanelFelhasznalovalasztas.Visible = false;
            }

            if (b)
            {
                // The enabled state uses the coloured icons and the disabled state the grey ones.
                // A null custom URL falls back to the defaults.
                ButtonBrowse.ImageUrl = image_browse == null ? STR_IMAGE_BROWSE_URL : image_browse;
                ImageButtonDelete.ImageUrl = STR_IMAGE_DELETE_URL;
            }
            else
            {
                ButtonBrowse.ImageUrl = image_browse_colorless == null ? STR_IMAGE_BROWSE_BANNED_URL : image_browse_colorless;
                ImageButtonDelete.ImageUrl = STR_IMAGE_DELETE_BANNED_URL;
            }
            ButtonBrowse.Enabled = b;
            ButtonBrowse.DataBind();

            ImageButtonDelete.Enabled = b;
            ImageButtonDelete.DataBind();
        }

        public void myInit(SqlConnection con, string intezmeny_tip, string modulID, string EllatasValue = null, string JogcimValue = null, bool mustRefresh = false)
        {
            PanelFelhasznalovalasztas.Visible = false;
            quAdmUserHelyettUser.DataBind();
        }
        #endregion

        #region private methods
        private string image_browse;
        private string image_browse_colorless;
        private Control[] targetMyControl;
        public void setBrowserButtonsEnabled(Control C, bool b)
        {
            // Only the direct children of C are inspected, not nested controls.
            for (int i = 0; i < C.Controls.Count; ++i)
            {
                // Plain ImageButton and Button children enter this branch and stay as they are.
                // Only BrowseControls are updated here.
                if ((C.Controls[i] is ImageButton || C.Controls[i] is Button) || C.Controls[i] is BrowseControl)
                {
                    if (C.Controls[i] is BrowseControl)
                    {
                        // Compares the last six characters of the ID with "Browse". For example,
                        // "ClientBrowse" matches and "ClientPicker" does not.
                        if (C.Controls[i].ID.Substring((C.Controls[i].ID.Length) - 6, 6) == STR_BUTTON_BROWSE)
                            ((BrowseControl)C.Controls[i]).setVisibleControl(b);
                    }
                }
                else if (C.Controls[i] is InterfaceBrowse)
                {
                    ((InterfaceBrowse)C.Controls[i]).setVisibleControl(b);
                }
            }
        }

        /*
         *  Fc  :setBrowseMode
         *  Para: object, Control, bool
         *  Ret.: -
         */
        public void setBrowseMode(object btn, Control C, bool b, string move_url = null)
        {
            // With b false, this disables the browse controls in C and shows the move icon on btn.
            // With b true, it reverses both.
            setBrowserButtonsEnabled(C, b);
            setBrowseImage(btn, b, image_browse, move_url);
        }

        /*
         *  Fc  : isBrowseMode
         *  Para: object
         *  Ret.: bool
         *  Ellenorzi hogy Browse-e
         */
        public bool isBrowseMode(object btn, string image = null)
        {
            // Browse mode means the button's ImageUrl equals the browse icon (image, or the
            // default when null). Any other URL, or an object that is not an ImageButton, counts
            // as not browsing.
            if (btn is ImageButton)
                return ((ImageButton)btn).ImageUrl == (image == null ? STR_IMAGE_BROWSE_URL : image);
            return false;
        }
        #endregion
    }
}
