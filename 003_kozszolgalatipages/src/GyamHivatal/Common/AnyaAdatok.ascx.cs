/*
 * A user control that shows one person's data for a client: refresh takes a client id, reads the
 * first row of the SQL_SZULO_ADATOK_1 query and fills the read-only text boxes. It also keeps the
 * row's own UgyfelID in view state as AnyaID and shows the BAnyaSzerk edit button only when a row
 * was found. In the IsMehMagzat mode the same boxes are filled instead from SQL_UGYFEL_ADATOK_2,
 * using the id held in the MehmagAnya browse text box. The host must call init before the button
 * events can work. The family popup button relies on a "WhereFix" local parameter, keyed by module
 * id, that refresh stores or clears.
 */
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Szukites = kozszolgalati.pages.UserControls.SzukitoControl;


namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class AnyaAdatok : System.Web.UI.UserControl, Classes.IDataPanelUserControl
    {
        #region fields
        private Panel PanelAdatok;
        private ApaAdatok ApaAdatok_;
        private Page page;
        private MasterControl MyMasterControl;
        #endregion

        #region props
        public string CaptionAnya
        {
            get { return LabelAnyaCaption.Text; }
            set { LabelAnyaCaption.Text = value; }
        }
        public string AnyaNevCaption
        {
            get { return LBLAnyaNevCaption.Text; }
            set { LBLAnyaNevCaption.Text = value; }
        }
        public bool VisibleAnyaSzulNev
        {
            get { return div_AnyaSzulNev.Visible; }
            set { div_AnyaSzulNev.Visible = value; }
        }
        /// <summary>
        /// Kept in ViewState so the id survives postbacks. The setter also enables the family
        /// browse button only for a non-empty id, so assigning an empty string disables it.
        /// </summary>
        private string UgyfelID
        {
            get
            {
                return ViewState[GyHivCommon.VIEWS_UGYFEL] != null ? ViewState[GyHivCommon.VIEWS_UGYFEL].ToString() : string.Empty;
            }
            set
            {
                ViewState[GyHivCommon.VIEWS_UGYFEL] = value;
                if (string.IsNullOrEmpty(value))
                {
                    BrowsButtonCsaladiOssz.Enabled = false;
                }
                else
                {
                    BrowsButtonCsaladiOssz.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Read without a null check. refresh assigns it on both of its paths, and stores an empty
        /// string when no row was found.
        /// </summary>
        private string AnyaID
        {
            get { return ViewState[GyHivCommon.VIEWS_ANYA].ToString(); }
            set { ViewState[GyHivCommon.VIEWS_ANYA] = value; }
        }
        public string GetAnyaID => AnyaID;
        public bool AllampVisible
        {
            get { return div_allamp.Visible; }
            set { div_allamp.Visible = value; }
        }
        #endregion
        #region methods: Control declaration
        /// <summary>
        /// Set by init. When it is true, refresh passes 0 instead of the client id as the third
        /// query argument.
        /// </summary>
        private bool IsNevezettGyam = false;
        /// <summary>
        /// Browse target whose Text is read as a client id by loadMehMagAnya. init passes its
        /// current value to BMehmagzat, so assign MehmagAnya before calling init.
        /// </summary>
        private BelneDex.TextBoxDB MehmagAnyaField = null;
        #region Kotelezo
        /// <summary>
        /// The setter switches the caption's required or optional styling and turns the validator
        /// and its callout on or off together. The getter reports the validator's state only.
        /// </summary>
        public bool Kotelezo
        {
            get { return RFVAnyaNev.Enabled; }
            set
            {
                Fuggvenyek.Control_Functions.setControlsKotelezoOpcionalis(value, new System.Web.UI.Control[] { LBLAnyaNevCaption });
                RFVAnyaNev.Enabled = value;
                VCFAnyaNev.Enabled = value;
            }
        }
        #endregion

        #region IsMehMagzat
        /// <summary>
        /// The edit button shows only outside this mode and only when a client id is stored.
        /// Setting true loads from MehmagAnyaField. Setting false re-runs refresh, which opens its
        /// own connection.
        /// </summary>
        public bool IsMehMagzat
        {
            get { return BMehmagzat.Visible; }
            set
            {
                BAnyaSzerk.Visible = !value && !String.IsNullOrWhiteSpace(UgyfelID);
                BMehmagzat.Visible = value;
                if (value)
                {
                    loadMehMagAnya();
                }
                else
                {
                    refresh(UgyfelID);
                }
            }
        }
        /// <summary>
        /// Makes the same two visibility changes as IsMehMagzat but runs no database load.
        /// </summary>
        public bool IsMehMagzatWithoutLoad
        {
            get { return BMehmagzat.Visible; }
            set
            {
                BAnyaSzerk.Visible = !value && !String.IsNullOrWhiteSpace(UgyfelID);
                BMehmagzat.Visible = value;
            }
        }
        #endregion

        /// <summary>
        /// Sets the enabled state of every browse button inside PanelAdatok, then keeps the
        /// excepted button's events on, so the button that started an edit can still end it.
        /// </summary>
        private void ButtonsEnabled(bool b, ImageLinkButton kivetel)
        {
            BrowseControl.setBrowserButtonsAllEnabledStatic(PanelAdatok, b);
            kivetel.EnabledEvents = true;
        }
        public TextBox AnyaNev
        {
            get { return TextBoxAnyaNev; }
        }
        public TextBox AnyaSzulNev
        {
            get { return TextBoxAnyaSzulNev; }
        }
        public TextBox AnyaSzulHelyIdo
        {
            get { return TextBoxAnyaSzulHelyIdo; }
        }
        public TextBox AnyaAllamp
        {
            get { return TextBoxAnyaAllamp; }
        }
        public TextBox AnyaAnyjaNev
        {
            get { return TextBoxAnyaAnyjaNev; }
        }
        public TextBox AnyaLakohely
        {
            get { return TextBoxAnyaLakohely; }
        }

        #endregion
        private ApaAdatok ApaAdatok { get => ApaAdatok_; set => ApaAdatok_ = value; }

        /// <summary>
        /// Runs on every request, because the popup wiring and the Click handler must be attached
        /// again on each request. The OK button is hidden and the close button takes its image, so
        /// closing the popup acts as the confirm step.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            PopupFamily.myInit(BrowsButtonCsaladiOssz, TextBoxDBCsaladiOssz, true);
            PopupFamily.ButtonOK.Visible = false;
            PopupFamily.ButtonClose.ImageUrl = PopupFamily.ButtonOK.ImageUrl;
            PopupFamily.ButtonClose.Click += ButtonFamilyPlus_Click;
            BrowsButtonCsaladiOssz.ImageUrl = "~/images_elemek/csalad.gif";
        }
        /// <summary>
        /// Clears WhereFix, then refreshes this control and the linked ApaAdatok control. refresh
        /// runs with needsession true, so it stores WhereFix again if the client still has a family
        /// row.
        /// </summary>
        private void ButtonFamilyPlus_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            Store.clearLocalParams(Page, "WhereFix", WebIKSZ.getModulIDStat().ToString());
            refresh(UgyfelID);
            if (ApaAdatok != null) ApaAdatok.refresh(UgyfelID);
        }
        /// <summary>
        /// ButtonTeszt visibility for admins is decided on the first request only. The BMehmagzat
        /// select and delete handlers are attached only when a MasterControl is supplied, and
        /// OnMehMagAnya depends on that reference.
        /// </summary>
        public void init(System.Web.UI.Page page, ApaAdatok ApaAdatok, System.Web.UI.WebControls.Panel PanelAdatok, WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl = null, bool IsNevezettGyam = false)
        {
            if (!IsPostBack)
            {
                ButtonTeszt.Visible = WinIKSZ.IsAdminStatic(Page);
            }
            BAnyaSzerk.setEvent(OnAnyaSzerk);
            if (MyMasterControl != null)
            {
                MyMasterControl.addEventToControl(BMehmagzat, new System.Web.UI.ImageClickEventHandler(OnMehMagAnya));
                MyMasterControl.addEventToControl(BMehmagzat, new System.Web.UI.ImageClickEventHandler(OnMehMagAnyaDel), true);
                BMehmagzat.setTargetMyControl(MehmagAnyaField);
            }
            this.page = page;
            this.ApaAdatok = ApaAdatok;
            this.PanelAdatok = PanelAdatok;
            this.MyMasterControl = MyMasterControl;
            this.IsNevezettGyam = IsNevezettGyam;

        }
        public string refresh(System.Data.SqlClient.SqlConnection myconns, string id, bool needsession = true)
        {
            UgyfelID = id;
            // With an empty id, all fields and AnyaID are cleared and an empty string is returned.
            // The database, the connection and WhereFix are not touched.
            if (string.IsNullOrEmpty(UgyfelID))
            {
                TextBoxAnyaNev.Text = String.Empty;
                TextBoxAnyaSzulNev.Text = String.Empty;
                TextBoxAnyaSzulHelyIdo.Text = String.Empty;
                TextBoxAnyaAllamp.Text = String.Empty;
                TextBoxAnyaAnyjaNev.Text = String.Empty;
                TextBoxAnyaLakohely.Text = String.Empty;
                TextBoxAnyaTartHely.Text = String.Empty;
                MyHatranyosHelyzetAdatai.initControlsFirst(false, String.Empty);
                AnyaID = string.Empty;
                BAnyaSzerk.Visible = false;
                return string.Empty;
            }
            // Looks up the first CsaladID for the client and stores it as WhereFix for the current
            // module. If there is no row, or the id is not numeric, WhereFix is cleared instead.
            // Parsing to long means only a number goes into the query text.
            if (needsession)
            {
                string tmp = null;
                DataRowCollection myrowc = null;
                long ugyfelIdNum;
                if (!String.IsNullOrEmpty(UgyfelID) && long.TryParse(UgyfelID, out ugyfelIdNum))
                {
                    myrowc = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>($"select CsaladID from GyHivCsaladTag where UgyfelID={ugyfelIdNum}");
                }
                if (myrowc != null && myrowc.Count > 0)
                {
                    tmp = myrowc[0][0].ToString();
                    Store.storeLocalParams(Page, "WhereFix", WebIKSZ.getModulIDStat().ToString(), tmp);
                }
                else
                {
                    Store.clearLocalParams(Page, "WhereFix", WebIKSZ.getModulIDStat().ToString());
                }
            }
            string ret = string.Empty;
            DataRowCollection myrow = null;
            long ugyfelIdSafe;
            // The format arguments are the client id, 2, and either 0 (when IsNevezettGyam is
            // true) or the id again. For example, id "1234" gives 1234, 2, 1234. By this point id
            // cannot be null, because a null id would have returned through the empty branch.
            if (!id.Equals(String.Empty) && long.TryParse(UgyfelID, out ugyfelIdSafe))
            { myrow = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(myconns, string.Format(SqlViews.SQL_SZULO_ADATOK_1, ugyfelIdSafe, 2, IsNevezettGyam ? 0.ToString() : ugyfelIdSafe.ToString())); }
            if (myrow != null && myrow.Count > 0)
            {
                // Only the first row is used. Its UgyfelID becomes both the return value and
                // AnyaID. Place and date are joined with ", ", so an empty date yields "X, ".
                // HH_HHH counts as true only when it equals "1".
                ret = myrow[0]["UgyfelID"].ToString();
                TextBoxAnyaNev.Text = myrow[0]["Nev"].ToString();
                TextBoxAnyaSzulNev.Text = myrow[0]["SzulNev"].ToString();
                TextBoxAnyaSzulHelyIdo.Text = myrow[0]["SzulHely"].ToString() + ", " + myrow[0]["SzulIdo"].ToString();
                TextBoxAnyaAllamp.Text = myrow[0]["Allamp"].ToString();
                TextBoxAnyaAnyjaNev.Text = myrow[0]["AnyjaNeve"].ToString();
                TextBoxAnyaLakohely.Text = myrow[0]["AllandoCim"].ToString();
                TextBoxAnyaTartHely.Text = myrow[0]["THely"].ToString();
                MyHatranyosHelyzetAdatai.initControlsFirst(myrow[0]["HH_HHH"].ToString().Equals("1"), ret);
            }
            else
            {
                TextBoxAnyaNev.Text = String.Empty;
                TextBoxAnyaSzulNev.Text = String.Empty;
                TextBoxAnyaSzulHelyIdo.Text = String.Empty;
                TextBoxAnyaAllamp.Text = String.Empty;
                TextBoxAnyaAnyjaNev.Text = String.Empty;
                TextBoxAnyaLakohely.Text = String.Empty;
                TextBoxAnyaTartHely.Text = String.Empty;
                MyHatranyosHelyzetAdatai.initControlsFirst(false, string.Empty);
            }
            // The edit button is visible only when a row was found. A client without a matching
            // row gets no edit button.
            AnyaID = ret;
            BAnyaSzerk.Visible = ret != string.Empty;
            BrowsButtonCsaladiOssz.ImageUrl = "~/images_elemek/csalad.gif";

            return ret;
        }

        [Obsolete("Helyette használd ezt: refresh(SqlConnection myconns, string id)")]
        public string refresh(string id, bool needsession = true)
        {
            using (System.Data.SqlClient.SqlConnection myconns = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                myconns.Open();
                string val = refresh(myconns, id, needsession);
                
                return val;
            }
        }
        /// <summary>
        /// Two-step toggle driven by the caption. The first click, in the TXT_SZERK state and with
        /// a non-empty AnyaID, disables the other browse buttons, narrows the list to U.UgyfelID =
        /// AnyaID, opens the client page in a 1000x680 popup in edit mode, and switches to TXT_UPD.
        /// With an empty AnyaID the first click does nothing. The next click re-enables the
        /// buttons, reloads from the database to pick up the edits, and restores the caption.
        /// </summary>
        private void OnAnyaSzerk(object sender, EventArgs e)
        {
            if (BAnyaSzerk.Caption.Equals(GyHivCommon.TXT_SZERK))
            {
                if (!String.IsNullOrEmpty(AnyaID))
                {
                    ButtonsEnabled(false, BAnyaSzerk);
                    MasterControl.SzukitesFirstSt(page, AnyaID, "U.UgyfelID", "");
                    Fuggvenyek.PageAndBrowserFunctions.popupNewPageSt(page, GyHivCommon.PAGE_UGYFEL + Szukites.addEditImmediatelyParam(AnyaID), 1000, 680, '1', '0', '0');
                    BAnyaSzerk.Caption = GyHivCommon.TXT_UPD;
                    BAnyaSzerk.ImageUrl = GyHivCommon.IMG_UPD;
                }
            }
            else
            {
                ButtonsEnabled(true, BAnyaSzerk);
                refresh(UgyfelID);
                BAnyaSzerk.Caption = GyHivCommon.TXT_SZERK;
                BAnyaSzerk.ImageUrl = GyHivCommon.IMG_SZERK;
            }
        }

        /// <summary>
        /// Runs the empty-id branch of refresh. The wrapper still opens a connection that this
        /// branch never uses.
        /// </summary>
        public void resetData()
        {
            refresh(string.Empty);
        }

        #region Mehmagzat
        public BelneDex.TextBoxDB MehmagAnya
        {
            get
            {
                return MehmagAnyaField;
            }

            set
            {
                MehmagAnyaField = value;
            }
        }
        /// <summary>
        /// Writes the id into the browse text box first, so the overload that takes only a
        /// connection reads it back. MehmagAnyaField must already be set, or the cast fails.
        /// </summary>
        public void loadMehMagAnya(System.Data.SqlClient.SqlConnection myconns, string id)
        {
            ((TextBox)MehmagAnyaField).Text = id;
            loadMehMagAnya(myconns);
        }
        public void loadMehMagAnya(string id)
        {
            using (System.Data.SqlClient.SqlConnection myconns = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                myconns.Open();
                loadMehMagAnya(myconns, id);
            }
            ;
        }
        /// <summary>
        /// Fills the seven text boxes from the row keyed by the browse box text. The column names
        /// differ from refresh's (Neve, SzulHelyIdo as one column, Allampolgarsag). AnyaID and
        /// MyHatranyosHelyzetAdatai are left unchanged.
        /// </summary>
        public void loadMehMagAnya(System.Data.SqlClient.SqlConnection myconns)
        {
            SqlViews.fillSqlFieldsToControl(myconns, SqlViews.SQL_UGYFEL_ADATOK_2, ((TextBox)MehmagAnyaField).Text, new FieldControlPeer(TextBoxAnyaNev, "Neve"),
                 new FieldControlPeer(TextBoxAnyaSzulNev, "SzulNev"),
                  new FieldControlPeer(TextBoxAnyaSzulHelyIdo, "SzulHelyIdo"),
                  new FieldControlPeer(TextBoxAnyaAllamp, "Allampolgarsag"),
                  new FieldControlPeer(TextBoxAnyaAnyjaNev, "AnyjaNeve"),
                  new FieldControlPeer(TextBoxAnyaLakohely, "AllandoCim"),
                  new FieldControlPeer(TextBoxAnyaTartHely, "THely")
                );
        }
        public void loadMehMagAnya()
        {
            using (System.Data.SqlClient.SqlConnection myconns = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                myconns.Open();
                loadMehMagAnya(myconns);
            }
            ;
        }

        /// <summary>
        /// Opens the client browse window targeting MehmagAnyaField, then loads whatever id that
        /// box holds at this point.
        /// </summary>
        private void OnMehMagAnya(object sender, ImageClickEventArgs e)
        {
            BMehmagzat.browseWindow(Page, sender, GyHivCommon.PAGE_UGYFEL, MyMasterControl.getAdatPanel(), GyHivCommon.TABLE_UGYFEL, MehmagAnyaField, null, null, MyMasterControl.getPanelBTN(), true, true);
            loadMehMagAnya();
        }
        /// <summary>
        /// Delete handler: writes an empty id into the browse box and loads with it.
        /// </summary>
        private void OnMehMagAnyaDel(object sender, ImageClickEventArgs e)
        {
            loadMehMagAnya(string.Empty);
        }
        /// <summary>
        /// Does nothing outside IsMehMagzat mode. Otherwise it loads a random client picked with
        /// the extra filter " and neme = '2'".
        /// </summary>
        public void OnTeszt(object sender, EventArgs e)
        {
            if (!IsMehMagzat) return;
            loadMehMagAnya(GyHivCommon.getRandomUgyfel(" and neme = '2'"));
        }
        #endregion
        /// <summary>
        /// Exposes div1 so the host can treat it as this control's data panel.
        /// </summary>
        public Panel AdatPanel
        {
            get { return div1; }
        }
    }
}
