/*
 * Couples a browse image button with a delete button and runs a two-state pick flow whose only
 * state is the browse button's image URL: isBrowseMode tests it, and setBrowseImage swaps it.
 * browseWindow is reached directly or through the execute overloads. On one click it takes the
 * surrounding panel out of its editing state and opens a popup. On the next click it restores that
 * state and moves the ID the popup left in session into the target control. The enable and disable
 * walks over child controls go through isButtonsEnabled, and the delete button clears whatever
 * controls setTargetMyControl registered.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BelneDex;
using kozszolgalati.pages;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls.classes;


namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls {
    public class BrowseControl : System.Web.UI.UserControl {
        /// <summary>
        /// Custom browse image URL. When it is null, the default find image is used both for
        /// display and for the isBrowseMode test, so the two stay consistent.
        /// </summary>
        private String image_browse = null;
        private String image_browse_colorless = null;
        /// <summary>
        /// The delete button shows only while this is true and targetMyControl is non-null;
        /// Page_Load and the PreRender handler both check that pair.
        /// </summary>
        private bool visibleDelete = true;
        Control[] targetMyControl = null;

        protected ImageButton ImageButtonDelete;
        protected ImageButton ImageButtonBrowse;

        private static readonly String STR_IMAGE_BROWSE_URL = Szoc.WinIKSZ.Img_Find;
        private static readonly String STR_IMAGE_BROWSE_BANNED_URL = Szoc.WinIKSZ.IMG_FIND_GRAY;
        private static readonly String STR_IMAGE_MOVE_URL = Szoc.WinIKSZ.IMG_MOVE_LEFT_36;
        public static readonly String STR_IMAGE_MOVE_RIGHT_URL = Szoc.WinIKSZ.IMG_MOVE_RIGHT_36;
        public static readonly String STR_BUTTON_BROWSE = "Browse";
        private static readonly String STR_IMAGE_DELETE_URL = "~/images_elemek/KSZH_CANCEL_24_24.png";
        private static readonly String STR_IMAGE_DELETE_BANNED_URL = "~/images_elemek/KSZH_CANCEL_COLORLESS_24_24.png";
        /// <summary>
        /// Reads the browse button's Enabled flag, but setting it goes through setVisibleControl,
        /// which also swaps both buttons to their colored or colorless images and toggles the
        /// delete button.
        /// </summary>
        public bool CurrentEnabled
        {
            get { return this.ImageButtonBrowse.Enabled; }
            set { setVisibleControl(value); }
        }

        protected void Page_Init(Object sender, EventArgs e) {
            if (!IsPostBack) {
                // Runs only on the first request, because on postbacks the image URL comes back
                // from view state. ImageBrowse must therefore be assigned before Init, for
                // instance from markup, to take effect here.
                ImageButtonBrowse.ImageUrl = ImageBrowse == null ? STR_IMAGE_BROWSE_URL : ImageBrowse;
                ImageButtonBrowse.DataBind();
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            // Hides delete when it is switched off or no targets are set yet. The PreRender
            // handler re-evaluates this, so targets set after Load still bring the button back.
            if (!visibleDelete || targetMyControl == null) {
                ImageButtonDelete.Visible = false;
            }
            // Delegates are not kept between requests, so the handler is attached on every load.
            ImageButtonDelete.Click += ImageButtonDelete_Click;
            // Runs Page_Unload at PreRender, after the click handlers, so delete visibility
            // follows the final state of the browse button.
            this.PreRender += Page_Unload;
        }
        protected void Page_Unload(object sender, EventArgs e) {
            // Hides delete whenever the browse button or the whole control is hidden, so delete
            // never appears on its own, and shows it again once the browse button is back.
            if (!this.Visible || !ImageButtonBrowse.Visible) {
                ImageButtonDelete.Visible = false;
            }
            else if (visibleDelete && targetMyControl != null) {
                ImageButtonDelete.Visible = true;
            }
        }

        /// <summary>
        /// Resets each registered target by type, and only the first matching branch runs.
        /// TextBoxInPairs goes through resetData, text boxes get empty text, and drop-down lists go
        /// to their first item only when they have at least one. Other control types are left
        /// untouched, and with no targets set nothing happens.
        /// </summary>
        void ImageButtonDelete_Click(object sender, ImageClickEventArgs e) {
            if (targetMyControl != null) {
                foreach (var target in targetMyControl) {
                    if (target is TextBoxInPairs) {
                        ((TextBoxInPairs)target).resetData();
                    }
                    else if (target is TextBoxDB) {
                        ((System.Web.UI.WebControls.TextBox)(TextBoxDB)target).Text = "";
                    } 
                    else if (target is System.Web.UI.WebControls.TextBox) {
                        ((System.Web.UI.WebControls.TextBox)target).Text = "";
                    }
                    else if (target is DropDownList && ((DropDownList)target).Items.Count > 0) {
                        ((DropDownList)target).SelectedIndex = 0;
                    }
                    else if (target is DropDownListDB && ((DropDownList)target).Items.Count > 0) {
                        ((ListControl)(DropDownListDB)target).SelectedIndex = 0;
                    }
                }
            }
        }
        public String ImageBrowse
        {
            get { return image_browse; }
            set { image_browse = value; }
        }
        public String ImageBrowseColorless
        {
            get { return image_browse_colorless; }
            set { image_browse_colorless = value; }
        }
        public bool VisibleDelete
        {
            get { return visibleDelete; }
            set { visibleDelete = value; }
        }

        /// <summary>
        /// Assigning any group also turns on CausesValidation, so from then on a browse click
        /// validates that group before its click handler runs.
        /// </summary>
        public String ValidationGroup
        {
            get { return ImageButtonBrowse.ValidationGroup; }
            set { ImageButtonBrowse.ValidationGroup = value;
                ImageButtonBrowse.CausesValidation = true;
            }
        }

        protected void BTNBrowse_Click(object sender, ImageClickEventArgs e) {

        }

        /// <summary>
        /// Replaces the list the delete button clears rather than adding to it. Called with no
        /// arguments it yields an empty array, which still counts as set and lets the delete button
        /// show.
        /// </summary>
        public void setTargetMyControl(params Control[] targetMyControl) {
            this.targetMyControl = targetMyControl;
        }

        public ImageButton getImageButtonDelete() {
            return ImageButtonDelete;
        }

        public ImageButton getImageButtonBrowse() {
            return ImageButtonBrowse;
        }
        public void setImageButtonBrowse(ImageButton w_ImageButtonBrowse) {
            ImageButtonBrowse = w_ImageButtonBrowse;
        }
        public void setImageButtonBrowseId(string id) {
            ImageButtonBrowse.ID = id + STR_BUTTON_BROWSE;
        }
        /// <summary>
        /// With b true the button shows the browse image (the given one, else the default) and is
        /// back in browse mode. With b false it shows the move image and is forced visible and
        /// enabled, so it stays clickable. Non-ImageButton senders are ignored.
        /// </summary>
        public void setBrowseImage(Object btn, Boolean b, string image, string move_url = null) {
            if (btn is ImageButton) {
                if (b) {
                    ((ImageButton)btn).ImageUrl = image == null ? STR_IMAGE_BROWSE_URL : image;
                    ((ImageButton)btn).DataBind();
                }
                else {
                    ((ImageButton)btn).ImageUrl = move_url == null ? STR_IMAGE_MOVE_URL : move_url;
                    ((ImageButton)btn).DataBind();
                    ((ImageButton)btn).Visible = true;
                    ((ImageButton)btn).Enabled = true;
                    ((ImageButton)btn).DataBind();
                }
            }
        }
        /// <summary>
        /// Browse mode is recognised only by comparing the current ImageUrl with the browse image.
        /// For example, with ImageBrowse null, a button showing the move-left image gives false, so
        /// browseWindow takes its return path.
        /// </summary>
        public bool isBrowseMode(Object btn, string image = null) {
            if (btn is ImageButton) {
                return ((ImageButton)btn).ImageUrl == (image == null ? STR_IMAGE_BROWSE_URL : image) ;
            }
            return false;
        }
        /// <summary>
        /// Applies b to one control if it is a handled kind and returns true so the tree walk does
        /// not descend into it. False means unhandled, which includes plain buttons and image
        /// buttons whose tooltip lacks the fixed prefix, and lets AllButtonsEnabled search the
        /// control's children.
        /// </summary>
        private bool isButtonsEnabled(Control C, Boolean b) {
            if ((C is ImageButton) || (C is Button) || (C is BrowseControl) || (C is ImageLinkButton) || (C is kozszolgalati.pages.UserControls.BrowseButton)) {
                if (C is BrowseControl) {
                    // Only nested BrowseControls whose ID ends in the six-character Browse suffix
                    // are toggled, yet all of them are reported as handled. The ID must be at
                    // least six characters long for Substring.
                    if (C.ID.Substring(C.ID.Length - 6, 6) == STR_BUTTON_BROWSE) ((BrowseControl)C).setVisibleControl(b);
                    return true;
                }
                else if (C is ImageLinkButton) {
                    ((ImageLinkButton)C).setEnabled(b);
                    return true;
                }
                else if (C is ImageButton && ((ImageButton)C).ToolTip.StartsWith("Visszalé")) {
                    ((ImageButton)C).ImageUrl = (b ? "~/images_elemek/KSZH_MOVE_UP_24_24.png" : "~/images_elemek/KSZH_MOVE_UP_COLORLESS_24_24.png");
                    ((ImageButton)C).Enabled = b;
                    return true;
                }
                else if (C is kozszolgalati.pages.UserControls.BrowseButton) {
                    // Sets Enabled and the image state but has no return true, so it falls through
                    // to false and the recursive walk still visits this button's children.
                    kozszolgalati.pages.UserControls.BrowseButton browseButton = (kozszolgalati.pages.UserControls.BrowseButton)C;
                    browseButton.Enabled = b;
                    browseButton.setVisibleControl(b);
                }
            }
            else if (C is classes.InterfaceBrowse) {
                ((classes.InterfaceBrowse)C).setVisibleControl(b);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Touches only the direct children of C; setBrowserButtonsAllEnabled walks the whole
        /// subtree, and a null C or one without children is a no-op there.
        /// </summary>
        public void setBrowserButtonsEnabled(Control C, Boolean b) {
            for (int a = 0; a < C.Controls.Count; a++) {
                isButtonsEnabled(C.Controls[a], b);
            }
        }
        public void setBrowserButtonsAllEnabled(Control C, Boolean b) {
            if (C != null && C.Controls.Count > 0) {
                AllButtonsEnabled(C.Controls, b);
            }
        }
        /// <summary>
        /// The walk reads no instance fields, so a throwaway instance is enough to run it.
        /// </summary>
        public static void setBrowserButtonsAllEnabledStatic(Control C, Boolean b) {
            new BrowseControl().setBrowserButtonsAllEnabled(C, b);
        }
        /// <summary>
        /// Depth-first: a handled control stops the descent, and an unhandled one with children is
        /// searched further.
        /// </summary>
        private void AllButtonsEnabled(ControlCollection C, Boolean b) {
            foreach (Control ch in C) {
                if (isButtonsEnabled(ch, b)) {

                }
                else {
                    if (ch.HasControls()) {
                        AllButtonsEnabled(ch.Controls, b);
                    }
                }
            }
        }

        /// <summary>
        /// With b true it restores the editing state: PanelBTN shown, buttons enabled, browse
        /// image. With b false it hides PanelBTN, disables the buttons and shows the move image.
        /// The walk over C runs before setBrowseImage, so if the sender lies inside C, the forced
        /// enable in setBrowseImage has the last word.
        /// </summary>
        public void setBrowseMode(Object btn, Control C, Panel PanelBTN, Boolean b, string move_url = null) {
            PanelBTN.Visible = b;
            setBrowserButtonsEnabled(C, b);
            setBrowseImage(btn, b, ImageBrowse, move_url);
        }
        /// <summary>
        /// Same as setBrowseMode, but enables or disables buttons in the whole subtree of C instead
        /// of its direct children.
        /// </summary>
        public void setBrowseModeAll(Object btn, Control C, Panel PanelBTN, Boolean b, string move_url = null) {
            PanelBTN.Visible = b;
            setBrowserButtonsAllEnabled(C, b);
            setBrowseImage(btn, b, ImageBrowse, move_url);
        }
        public void setBrowseMode(Object btn, Control C, Panel PanelBTN, string image, Boolean b, string move_url = null) {
            PanelBTN.Visible = b;
            setBrowserButtonsEnabled(C, b);
            setBrowseImage(btn, b, image, move_url);
        }
        /// <summary>
        /// Also passes the opposite of b to the TempControl's gombokVisible. The string cast picks
        /// the move_url overload, since a bare null would match both that overload and this one.
        /// </summary>
        public void setBrowseMode(Object btn, Control C, Panel PanelBTN, Boolean b, TempControl tempC) {
            setBrowseMode(btn, C, PanelBTN, b, (string)null);
            tempC.gombokVisible(!b);
        }
        public void setBrowseModeAll(Object btn, Control C, Panel PanelBTN, Boolean b, TempControl tempC) {
            setBrowseModeAll(btn, C, PanelBTN, b, (string)null);
            tempC.gombokVisible(!b);
        }
        /// <summary>
        /// Toggles between the two states. If the sender shows the browse image, it leaves the
        /// editing state and opens a w by h popup, 1000 by 670 by default. Leaving the editing
        /// state covers the whole subtree when all is true and direct children otherwise, and also
        /// notifies tempcontrol when one is given. Otherwise it restores the editing state and
        /// pulls the selected ID from session into target. The session key is the name
        /// MasterControl.getRowSelectedIdNameStat derives from sqlDatatable. The ID is returned
        /// only for a null target; all other paths return an empty string.
        /// </summary>
        public string browseWindow(Page page, Object sender, string url, Panel panel, string sqlDatatable, Control target, 
            SqlDataSource source, TempControl tempcontrol, Panel PanelBTN, Boolean all = false, Boolean canmodify = true, int w = 1000, int h = 670) {
            // With canmodify false, the sender's image is never changed in this method, so each
            // call takes this branch and reopens the popup.
            if (isBrowseMode(sender, ImageBrowse)) {
                if (all) {
                    if (tempcontrol == null) {
                        if (canmodify)setBrowseModeAll(sender, panel, PanelBTN, false);
                    }
                    else {
                        if (canmodify)setBrowseModeAll(sender, panel, PanelBTN, false, tempcontrol);
                    }
                }
                else {
                    if (tempcontrol == null) {
                        if (canmodify)setBrowseMode(sender, panel, PanelBTN, false);
                    }
                    else {
                        if (canmodify)setBrowseMode(sender, panel, PanelBTN, false, tempcontrol);
                    }
                }
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(page, url, w, h, '1', '0', '0', true);
            }
            else {
                if (all) {
                    if (tempcontrol == null) {
                        if (canmodify)setBrowseModeAll(sender, panel, PanelBTN, true);
                    }
                    else {
                        if (canmodify)setBrowseModeAll(sender, panel, PanelBTN, true, tempcontrol);
                    }
                }
                else {
                    if (tempcontrol == null) {
                        if (canmodify)setBrowseMode(sender, panel, PanelBTN, true);
                    }
                    else {
                        if (canmodify)setBrowseMode(sender, panel, PanelBTN, true, tempcontrol);
                    }
                }
                // A TextBoxInPairs is reloaded only when the session holds an ID, while the text
                // box branches assign the popSelectedID result without that check.
                if (target is TextBoxInPairs) {
                    TextBoxInPairs x = (TextBoxInPairs)target;
                    if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true))) {
                        x.loadData(Fuggvenyek.SessionFunctions.popSelectedID(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true)));
                    }
                }
                else if (target is System.Web.UI.WebControls.TextBox) {
                    ((System.Web.UI.WebControls.TextBox)target).Text = Fuggvenyek.SessionFunctions.popSelectedID(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true));
                }
                else if (target is TextBoxDB) {
                    ((System.Web.UI.WebControls.TextBox)(TextBoxDB)target).Text = Fuggvenyek.SessionFunctions.popSelectedID(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true));
                }
                else if (target is DropDownList) {
                    DropDownList x = (DropDownList)target;
                    // A DropDownList target needs a non-null source, otherwise an exception is
                    // thrown before any selection. The refresh is given the list's
                    // AppendDataBoundItems flag and PlusName.
                    if (source != null) {
                        Fuggvenyek.Control_Functions.refreshDropDownList(x, x.AppendDataBoundItems, plusName);
                    }
                    else {
                        throw new Exception("DropDownList esetén kell a datasource is");
                    }
                    if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true))) {
                        // Any exception from this assignment, such as one for an ID the list does
                        // not contain, is handed to Exceptions.ExceptionMessageTranslate instead
                        // of propagating.
                        try {
                            x.SelectedValue = Fuggvenyek.SessionFunctions.popSelectedID(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true));
                        }
                        catch (Exception ov) {
                            Exceptions.ExceptionMessageTranslate(true, ov, true);
                        }
                    }
                    else {
                        // With no ID picked, the first item is tried. DropDownList.Text is the
                        // selected value, so the list stays on the first item if its value is
                        // empty and otherwise returns to the old selection. For example, values
                        // "", "A", "B" with B selected end on the blank item, while "A", "B" keep
                        // B.
                        var selindex = x.SelectedIndex;
                        x.SelectedIndex = 0;
                        if (x.Text != "") {
                            x.SelectedIndex = selindex;
                        }
                    }
                }
                else if (target is InputDropDown) {
                    InputDropDown x = (InputDropDown)target;
                    if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true))) {
                        try {
                            x.Value = Fuggvenyek.SessionFunctions.popSelectedID(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true));
                        }
                        catch (Exception ov) {
                            Exceptions.ExceptionMessageTranslate(true, ov, true);
                        }
                    }
                    else {
                        // Same fallback as for the DropDownList: index 0 is kept only when Text
                        // comes out empty.
                        var selindex = x.SelectedIndex;
                        x.SelectedIndex = 0;
                        if (x.Text != "") {
                            x.SelectedIndex = selindex;
                        }
                    }
                }
                else if (target is InputDropDownSimple) {
                    InputDropDownSimple x = (InputDropDownSimple)target;
                    if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true))) {
                        try {
                            x.Value = Fuggvenyek.SessionFunctions.popSelectedID(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true));                            
                        }
                        catch (Exception ov) {
                            Exceptions.ExceptionMessageTranslate(true, ov, true);
                        }
                    }
                    else {
                        var selindex = x.SelectedIndex;
                        x.SelectedIndex = 0;
                        if (x.Text != "") {
                            x.SelectedIndex = selindex;
                        }
                    }
                }
                else if (target == null) {
                    // For a null target nothing is written to a control. With canmodify set and an
                    // ID in session, the ID is returned at once, so the session entries below are
                    // not cleared on that path.
                    if (canmodify) {
                        if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true))) {
                            return Fuggvenyek.SessionFunctions.popSelectedID(this.Page, MasterControl.getRowSelectedIdNameStat(sqlDatatable, true));
                        }
                    }
                }
                else {
                    throw new Exception("Nem jó a target paraméter a browseWindow hívásnál: nem kezelt control típus!");
                }
                // Both tab container entries in session are reset on every other completed return
                // path.
                Session[MasterControl.SESSION_TABCONTAINER] = null;
                Session[MasterControl.SESSION_TABCONTAINER_MASTER] = null;
            }
            return string.Empty;
        }

        /// <summary>
        /// Lighter overload: toggles with the direct-children walk and the optional move image,
        /// opens a fixed 1000 by 670 popup, and transfers nothing back.
        /// </summary>
        public void browseWindow(Page page, Object sender, string url, Panel panel, Panel PanelBTN, string move_url = null) {
            if (isBrowseMode(sender, ImageBrowse)) {
                setBrowseMode(sender, panel,PanelBTN, false, move_url);
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(page, url, 1000, 670, '1', '0', '0', true);
            }
            else {
                setBrowseMode(sender, panel, PanelBTN, true, move_url);
            }
        }
        /// <summary>
        /// b picks colored or colorless images for both buttons, preferring the custom browse
        /// images when set, and enables or disables both; DataBind follows each change.
        /// </summary>
        public void setVisibleControl(Boolean b) {
            if (b)
            {
                getImageButtonBrowse().ImageUrl = (image_browse == null ? STR_IMAGE_BROWSE_URL : image_browse);
                ImageButtonDelete.ImageUrl = STR_IMAGE_DELETE_URL;
            }
            else
            {
                getImageButtonBrowse().ImageUrl = (image_browse_colorless == null ? STR_IMAGE_BROWSE_BANNED_URL : image_browse_colorless);
                ImageButtonDelete.ImageUrl = STR_IMAGE_DELETE_BANNED_URL;
            }
            getImageButtonBrowse().Enabled = b;
            getImageButtonBrowse().DataBind();
            ImageButtonDelete.Enabled = b;
            ImageButtonDelete.DataBind();
        }

        /// <summary>
        /// Handed to the drop-down refresh when browseWindow fills a DropDownList target.
        /// </summary>
        public string PlusName
        {
            get { return plusName; }
            set { plusName = value; }
        }

        private String plusName;

        /// <summary>
        /// Returns the mode before the toggle: true means this call opened the popup, false means
        /// it brought the selection back into the control. SzukitesFirstSt runs first with the
        /// control and pk. recursive becomes browseWindow's all flag, which chooses the
        /// whole-subtree walk.
        /// </summary>
        public Boolean execute(Object sender, TextBoxInPairs control, MasterControl master, Panel panel, string url, string pk, string table, Boolean recursive = true) {
            Boolean ret = isBrowseMode(sender, ImageBrowse);
            MasterControl.SzukitesFirstSt(control.Page, control, pk, "");
            browseWindow(control.Page, sender, url, panel, table, control, null, null, master.getPanelBTN(), recursive);
            return ret;
        }
        /// <summary>
        /// Same as the URL form, but the popup address comes from
        /// Fuggvenyek.DBFuncs.getMenuIkszUrlModal for the menu ID.
        /// </summary>
        public Boolean execute(Object sender, TextBoxInPairs control, MasterControl master, Panel panel, int MenuID, string pk, string table, Boolean recursive = true)
        {
            Boolean ret = isBrowseMode(sender, ImageBrowse);
            MasterControl.SzukitesFirstSt(control.Page, control, pk, "");
            browseWindow(control.Page, sender, Fuggvenyek.DBFuncs.getMenuIkszUrlModal(MenuID), panel, table, control, null, null, master.getPanelBTN(), recursive);
            return ret;
        }

        public Boolean execute(Object sender, TextBoxDB control, MasterControl master, Panel panel, string url, string pk, string table, Boolean recursive = true) {
            Boolean ret = isBrowseMode(sender, ImageBrowse);
            // Unlike the other overloads, SzukitesFirstSt receives the text box's current Text
            // instead of the control itself.
            MasterControl.SzukitesFirstSt(control.Page, control.Text, pk, "");
            browseWindow(control.Page, sender, url, panel, table, control, null, null, master.getPanelBTN(), recursive);
            return ret;
        }

        public Boolean execute(Object sender, InputDropDown control, MasterControl master, Panel panel, int MenuID, string pk, string table, Boolean recursive = true)
        {
            Boolean ret = isBrowseMode(sender, ImageBrowse);
            MasterControl.SzukitesFirstSt(control.Page, control, pk, "");
            browseWindow(control.Page, sender, Fuggvenyek.DBFuncs.getMenuIkszUrlModal(MenuID), panel, table, control, null, null, master.getPanelBTN(), recursive);
            return ret;
        }

        public Boolean execute(Object sender, InputDropDownSimple control, MasterControl master, Panel panel, int MenuID, string pk, string table, Boolean recursive = true)
        {
            Boolean ret = isBrowseMode(sender, ImageBrowse);
            MasterControl.SzukitesFirstSt(control.Page, control, pk, "");
            browseWindow(control.Page, sender, Fuggvenyek.DBFuncs.getMenuIkszUrlModal(MenuID), panel, table, control, null, null, master.getPanelBTN(), recursive);
            return ret;
        }

        public Boolean execute(Object sender, InputDropDown control, MasterControl master, Panel panel, string url, string pk, string table, Boolean recursive = true)
        {
            Boolean ret = isBrowseMode(sender, ImageBrowse);
            MasterControl.SzukitesFirstSt(control.Page, control, pk, "");
            browseWindow(control.Page, sender, url, panel, table, control, null, null, master.getPanelBTN(), recursive);
            return ret;
        }

        public Boolean execute(Object sender, InputDropDownSimple control, MasterControl master, Panel panel, string url, string pk, string table, Boolean recursive = true)
        {
            Boolean ret = isBrowseMode(sender, ImageBrowse);
            MasterControl.SzukitesFirstSt(control.Page, control, pk, "");
            browseWindow(control.Page, sender, url, panel, table, control, null, null, master.getPanelBTN(), recursive);
            return ret;
        }
    }
}
