/*
 * Shows a father's details (name, birth place and date, citizenship, mother's name, permanent
 * address, residence), a legal-status dropdown and a `HatranyosHelyzetAdatai` sub-control. The
 * data is loaded in one of two ways: `refresh` queries a parent-data view keyed by the client ID,
 * and in `IsMehMagzat` mode `loadMehMagApa` fills the text boxes from a client chosen into
 * `MehmagApa`. The client ID and the father's ID are kept in ViewState so they survive postbacks.
 * The host must call the public `init` before any button events, because it wires the edit and
 * browse handlers and stores the page and parent panel that those handlers use.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Fuggvenyek;
using System.Data;
using BelneDex;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.Szoc;
using Szukites = kozszolgalati.pages.UserControls.SzukitoControl;

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public class ApaAdatok : System.Web.UI.UserControl, kozszolgalati.Classes.IServerSideValidator, kozszolgalati.Classes.IDataPanelUserControl
    {
        /// <summary>
        /// These four fields are filled only by the public init, so they stay null or false until
        /// it runs.
        /// </summary>
        Page page;
        Panel ParentAdatPanel;
        MasterControl MyMasterControl;
        /// <summary>
        /// When true, refresh passes 0 instead of the client ID as the third query parameter.
        /// </summary>
        bool IsNevezettGyam = false;

        protected UpdatePanel UpdatePanelApa;
        protected Panel divApaAdatok;
        protected Button ButtonTeszt;
        protected Label LabelApaCaption;
        protected Panel div2;
        protected Panel PanelApaAdatok;
        protected Label LabelApaJogallas;
        protected DropDownList DropDownListApaJogallas;
        protected MessageControl RequiredApaJogallas;
        protected Label LabelApaNev;
        protected TextBox TextBoxApaNev;
        protected RequiredFieldValidator RFVApaNev;
        protected AjaxControlToolkit.ValidatorCalloutExtender VCFApaNev;
        protected ImageLinkButton BApaSzerk;
        protected BrowseControl BMehmagzat;
        protected TextBox TextBoxApaSzulHelyIdo;
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_allamp;
        protected TextBox TextBoxApaAllamp;
        protected TextBox TextBoxApaAnyjaNev;
        protected TextBox TextBoxApaLakohely;
        protected TextBox TextBoxApaTarthely;
        protected HatranyosHelyzetAdatai MyHatranyosHelyzetAdatai;

        public string CaptionApa
        {
            get { return LabelApaCaption.Text; }
            set { LabelApaCaption.Text = value; }
        }

        private string UgyfelID
        {
            // If nothing is stored yet, this returns an empty string, which callers treat as "no
            // client loaded".
            get { return ViewState[GyHivCommon.VIEWS_UGYFEL] != null ? ViewState[GyHivCommon.VIEWS_UGYFEL].ToString() : string.Empty; }
            set { ViewState[GyHivCommon.VIEWS_UGYFEL] = value; }
        }

        private string ApaID
        {
            // Set by refresh to the found father's client ID, or to an empty string when none is
            // found.
            get { return ViewState[GyHivCommon.VIEWS_APA].ToString(); }
            set { ViewState[GyHivCommon.VIEWS_APA] = value; }
        }

        public string GetApaID
        {
            get
            {
                return ApaID;
            }
        }

        public bool AllampVisible
        {
            get { return div_allamp.Visible; }
            set { div_allamp.Visible = value; }
        }

        public bool Kotelezo
        {
            get
            {
                return RFVApaNev.Enabled;
            }
            set
            {
                // The label's required marking, the validator and its callout are switched
                // together so they never disagree.
                Fuggvenyek.Control_Functions.setControlsKotelezoOpcionalis(value, new Control[] { LabelApaNev });
                RFVApaNev.Enabled = value;
                VCFApaNev.Enabled = value;
            }
        }

        public bool VisibleApaJogallasa
        {
            get
            {
                return DropDownListApaJogallas.Visible;
            }
            set
            {
                DropDownListApaJogallas.Visible = value;
                LabelApaJogallas.Visible = value;
                // Hiding shrinks the panel to 2 pixels. Showing keeps whatever height the panel
                // has at that moment.
                PanelApaAdatok.Height = (value ? PanelApaAdatok.Height : Unit.Pixel(2));
                // This marks the label as required whether the dropdown is being shown or hidden.
                Control_Functions.setKotelezo(new Control[] { LabelApaJogallas });
            }
        }

        public string ApaJogallasa
        {
            get
            {
                return DropDownListApaJogallas.SelectedValue;
            }
            set
            {
                DropDownListApaJogallas.SelectedValue = value;
            }
        }

        public Panel AdatPanelJogallas
        {
            get
            {
                return PanelApaAdatok;
            }
        }

        public ImageLinkButton GetBApaSzerk
        {
            get
            {
                return BApaSzerk;
            }
        }

        #region "Apa Control unwrapping"

        public TextBox ApaNev { get { return TextBoxApaNev; } }

        public TextBox ApaSzulHelyIdo { get { return TextBoxApaSzulHelyIdo; } }

        public TextBox ApaAllamp { get { return TextBoxApaAllamp; } }

        public TextBox ApaAnyjaNev { get { return TextBoxApaAnyjaNev; } }

        public TextBox ApaLakohely { get { return TextBoxApaLakohely; } }

        public TextBox ApaTarthely { get { return TextBoxApaTarthely; } }

        public DropDownList DDLApaJogallasa { get { return DropDownListApaJogallas; } }
        #endregion

        public string ApaNevCaption
        {
            get
            {
                return LabelApaNev.Text;
            }
            set
            {
                LabelApaNev.Text = value;
            }
        }

        public bool IsMehMagzat
        {
            get { return BMehmagzat.Visible; }
            set
            {
                // The edit button appears only outside this mode and only when a client is loaded.
                // Switching on reloads from `MehmagApa`, and switching off reloads from the stored
                // client ID. Both reloads go through the overloads that open their own connection.
                BApaSzerk.Visible = (!value && !string.IsNullOrWhiteSpace(UgyfelID));
                BMehmagzat.Visible = value;
                if (value)
                {
                    loadMehMagApa();
                }
                else
                {
                    refresh(UgyfelID);
                }
            }
        }

        public bool IsMehMagzatWithoutLoad
        {
            get { return BMehmagzat.Visible; }
            // Switches the same button visibility as `IsMehMagzat` but leaves the text boxes
            // untouched.
            set
            {
                BApaSzerk.Visible = (!value && !string.IsNullOrWhiteSpace(UgyfelID));
                BMehmagzat.Visible = value;
            }
        }
        
        private void ButtonsEnabled(bool b, ImageLinkButton kivetel)
        {
            // Sets the enabled state of every browse button in the parent panel, then turns the
            // excepted button's events back on so it can still end the edit.
            BrowseControl.setBrowserButtonsAllEnabledStatic(ParentAdatPanel, b);
            kivetel.EnabledEvents = true;
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            init();
        }

        private void init()
        {
            if (!(IsPostBack))
            {
                // The test button is decided only on first load, and only admins see it.
                ButtonTeszt.Visible = Szoc.WinIKSZ.IsAdminStatic(this.Page);
            }

            // The list is refilled on first load, and also on a postback where it came back empty.
            if ((!(IsPostBack)) || (DropDownListApaJogallas.Items.Count == 0))
            {
                Control_Functions.fillControlWithArray2(DropDownListApaJogallas, ListaData.CsaladiJogallas.AzApaJogallasa, false, false, "");
            }
        }

        /// <summary>
        /// Without a `MyMasterControl`, no handlers are attached to `BMehmagzat`. Two handlers are
        /// registered on it, one for browsing and one for deleting, chosen by the last argument.
        /// </summary>
        public void init(Page page, Panel ParentAdatPanel, MasterControl MyMasterControl = null, bool IsNevezettGyam = false)
        {
            BApaSzerk.setEvent(new EventHandler(OnApaSzerk));
            if (MyMasterControl != null) {
                MyMasterControl.addEventToControl(BMehmagzat, new ImageClickEventHandler(this.OnMehMagApa), false);
                MyMasterControl.addEventToControl(BMehmagzat, new ImageClickEventHandler(this.OnMehMagApaDel), true);
            }

            // This passes the current `MehmagApaField` reference, so `MehmagApa` must be assigned
            // before this call.
            BMehmagzat.setTargetMyControl(new Control[] { MehmagApaField });

            this.page = page;
            this.ParentAdatPanel = ParentAdatPanel;
            this.MyMasterControl = MyMasterControl;
            this.IsNevezettGyam = IsNevezettGyam;
        }

        #region "Refresh"
        public string refresh(SqlConnection myconns, string id)
        {
            // The client ID is stored first, so that later edit clicks and mode switches reload
            // the same client.
            UgyfelID = id;
            // This local shadows the property and is copied into ViewState only at the end.
            string ApaID = string.Empty;
            DataRowCollection rows = null;
            // An empty id skips the query, so `rows` stays null and the else branch clears
            // everything.
            if (!id.Equals(string.Empty)) rows = DBFuncs.getValueFromSqlCon<DataRowCollection>(myconns, String.Format(SqlViews.SQL_SZULO_ADATOK_1, UgyfelID, "1", (IsNevezettGyam ? 0.ToString() : UgyfelID)), null, null, true, null, 0);

            if ((rows != null) && (rows.Count != 0))
            {
                ApaID = rows[0]["UgyfelID"].ToString();
                TextBoxApaNev.Text = rows[0]["Nev"].ToString();
                // Place and date are joined with ", ", so a row with both fields empty shows just
                // ", ".
                TextBoxApaSzulHelyIdo.Text = rows[0]["SzulHely"].ToString() + ", " + rows[0]["SzulIdo"].ToString();
                TextBoxApaAllamp.Text = rows[0]["Allamp"].ToString();
                TextBoxApaAnyjaNev.Text = rows[0]["AnyjaNeve"].ToString();
                TextBoxApaLakohely.Text = rows[0]["AllandoCim"].ToString();
                TextBoxApaTarthely.Text = rows[0]["THely"].ToString();
                // The sub-control receives true only when HH_HHH is exactly "1". It also receives
                // the father's ID.
                MyHatranyosHelyzetAdatai.initControlsFirst(rows[0]["HH_HHH"].ToString().Equals("1"), ApaID);
            }
            else
            {
                ApaID = string.Empty;
                TextBoxApaNev.Text = string.Empty;
                TextBoxApaSzulHelyIdo.Text = string.Empty;
                TextBoxApaAllamp.Text = string.Empty;
                TextBoxApaAnyjaNev.Text = string.Empty;
                TextBoxApaLakohely.Text = string.Empty;
                TextBoxApaTarthely.Text = string.Empty;
                // Only this empty branch resets the legal status to the first item. A found row
                // leaves the dropdown as it was.
                DropDownListApaJogallas.SelectedIndex = 0;
                MyHatranyosHelyzetAdatai.initControlsFirst(false, string.Empty);
            }
            this.ApaID = ApaID;
            // The edit button is shown only when a father was found.
            BApaSzerk.Visible = (ApaID != string.Empty);
            return ApaID;
        }

        [Obsolete("Helyette használd ezt: refresh(SqlConnection myconns, string id)")]
        public string refresh(string id)
        {
            // Opens its own connection, which is disposed when the call returns.
            using (SqlConnection myconns = new SqlConnection(DBFuncs.ConnS_Func_Ret()))
            {
                myconns.Open();
                return refresh(myconns, id);
            }
        }
        #endregion
        

        private void OnApaSzerk(object sender, EventArgs e)
        {
            // The button works as a two-state toggle keyed on its caption. The first click opens
            // editing, and the second click closes it and reloads.
            if (BApaSzerk.Caption.Equals(GyHivCommon.TXT_SZERK))
            {
                if (!String.IsNullOrEmpty(ApaID))
                {
                    // Other browse buttons are disabled while the father's record is open in the
                    // popup, leaving only this button active.
                    ButtonsEnabled(false, BApaSzerk);
                    MasterControl.SzukitesFirstSt(page, ApaID, "U.UgyfelID", "");

                    // Opens the client page in a 1000×680 popup that starts editing this father's
                    // record immediately.
                    PageAndBrowserFunctions.popupNewPageSt(page, GyHivCommon.PAGE_UGYFEL +
                        Szukites.addEditImmediatelyParam(ApaID), 1000, 680, '1', '0', '0', true);
                    BApaSzerk.Caption = GyHivCommon.TXT_UPD;
                    BApaSzerk.ImageUrl = GyHivCommon.IMG_UPD;
                }
            }
            else
            {
                ButtonsEnabled(true, BApaSzerk);
                // Re-reads from the database so that edits made in the popup are shown.
                refresh(UgyfelID);
                BApaSzerk.Caption = GyHivCommon.TXT_SZERK;
                BApaSzerk.ImageUrl = GyHivCommon.IMG_SZERK;
            }
        }

        public void resetData()
        {
            // An empty ID skips the query and clears every field and the stored IDs.
            refresh(string.Empty);
        }

        public bool ValidateData()
        {
            // Index 0 counts as "no choice". The check is applied only while the dropdown is
            // visible.
            return ((!VisibleApaJogallasa) || (Control_Functions.Required(LabelApaJogallas, DropDownListApaJogallas.SelectedIndex == 0, RequiredApaJogallas)));
        }

        public Panel AdatPanel
        {
            get { return div2; }
        }

        #region "MéhMagzat_Apa"

        /// <summary>
        /// Its `Text` holds the selected client's ID, which every `loadMehMagApa` overload reads.
        /// </summary>
        private TextBoxDB MehmagApaField = null;
        public TextBoxDB MehmagApa { get { return MehmagApaField; } set { MehmagApaField = value; } }

        [Obsolete("Helyette használd ezt: loadMehMagApa(SqlConnection myconns, string id) ")]
        public void loadMehMagApa(string id)
        {
            using (SqlConnection myconns = new SqlConnection(DBFuncs.ConnS_Func_Ret()))
            {
                myconns.Open();
                loadMehMagApa(myconns, id);
            }
        }

        public void loadMehMagApa(SqlConnection myconns, string id)
        {
            MehmagApaField.Text = id;
            loadMehMagApa(myconns);
        }

        public void loadMehMagApa(SqlConnection myconns)
        {
            // Fills only the six text boxes from the client view. Legal status and the sub-control
            // are not changed.
            SqlViews.fillSqlFieldsToControl(myconns, SqlViews.SQL_UGYFEL_ADATOK_2, MehmagApaField.Text,
                new FieldControlPeer(TextBoxApaNev, "Neve"),
                new FieldControlPeer(TextBoxApaSzulHelyIdo, "SzulHelyIdo"),
                new FieldControlPeer(TextBoxApaAllamp, "Allampolgarsag"),
                new FieldControlPeer(TextBoxApaAnyjaNev, "AnyjaNeve"),
                new FieldControlPeer(TextBoxApaLakohely, "AllandoCim"),
                new FieldControlPeer(TextBoxApaTarthely, "THely")
          );
        }

        [Obsolete("Helyette használd ezt: loadMehMagApa(SqlConnection myconns)")]
        public void loadMehMagApa()
        {
            using (SqlConnection myconns = new SqlConnection(DBFuncs.ConnS_Func_Ret()))
            {
                myconns.Open();
                loadMehMagApa(myconns);
            }
        }

        private void OnMehMagApa(object sender, ImageClickEventArgs e)
        {
            // Lets the user pick a client into `MehmagApaField` in a 1000×670 browse window, then
            // reloads the boxes from that ID.
            BMehmagzat.browseWindow(Page, sender, GyHivCommon.PAGE_UGYFEL, MyMasterControl.getAdatPanel(),
                GyHivCommon.TABLE_UGYFEL, MehmagApaField, null, null, MyMasterControl.getPanelBTN(), true, true, 1000, 670);
            loadMehMagApa();
        }

        private void OnMehMagApaDel(object sender, ImageClickEventArgs e)
        {
            // Clears the stored ID and reloads with it.
            loadMehMagApa(string.Empty);
        }
        #endregion


        public void OnTeszt(object sender, EventArgs e)
        {
            // Works only in `IsMehMagzat` mode. It loads a random client matching neme = '1' and
            // selects the second legal-status item.
            if (!IsMehMagzat) return;
            this.loadMehMagApa(GyHivCommon.getRandomUgyfel(" and neme = '1'"));
            DropDownListApaJogallas.SelectedIndex = 1;
        }
    }
}
