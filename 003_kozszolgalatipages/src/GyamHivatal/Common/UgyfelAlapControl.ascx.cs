/*
 * Shows one client's basic data: the client is picked in TextBoxInPairsUgyfel1ID, through the
 * PopupUgyfel browser, and read-only detail boxes are filled from the SqlViews.SQL_UGYFEL_ADATOK_2
 * query. Every load also refreshes the optional parent and representative panels passed to init.
 * The chosen ID travels through a host-owned TextBoxDB: loadFromTextBoxDB reads it and
 * saveToTextBoxDB writes it back. init must run on every request before any load or save, because
 * those rely on the references and click handlers it sets up. The coming-of-age date (NagyK) is
 * snapshotted into view state after loading, and PostNagykoruValas saves it only when the user
 * changed it.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Web.UI;
using static kozszolgalati.Fuggvenyek;
using kozszolgalati.Classes;
using System.Drawing;
using BelneDex;
using System.Data.SqlClient;

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class UgyfelAlapControl : UserControl, IDataPanelUserControl
    {
        /// <summary>
        /// View state key for PrevNagyK, the coming-of-age text as it was right after
        /// loadFromTextBoxDB.
        /// </summary>
        private static readonly string VIEWS_NAGYK = "VIEWS_NAGYK";
        /// <summary>
        /// View state key behind BrowseUrl, so the value survives postbacks.
        /// </summary>
        private static readonly String VIEWS_BrowseUrl = "VIEWS_BrowseUrl";

        /// <summary>
        /// The host's box holding the stored client ID. loadFromTextBoxDB and ForceNewID read it,
        /// saveToTextBoxDB writes it, and only init assigns it.
        /// </summary>
        private TextBoxDB SaveTextBox;
        private Page page;
        private InterfaceMaster MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        private Panel PanelAdatok;
        //anyaadatok
        private AnyaAdatok MyAnyaAdatok;
        /// <summary>
        /// Like MyAnyaAdatok, these panels are optional and stay null when init does not get them.
        /// loadSzulok, loadKepviselok and load check each for null before use.
        /// </summary>
        private ApaAdatok MyApaAdatok;
        private KepviseloAdatai MyKepviseloAdatai;
        //2.kepviselő
        private KepviseloAdatai MyKepviseloAdatai2;
        //ugyfél kapcsolattartási nyilatkozat
        private Boolean FKapcsolattartas = false;

        //gyerek helye a szülői kapcsolattartásból
        private TextBoxDB TextBoxDBGyermekHelye;

            #region getter/setter

            // mivel a kapcsolattartő ügyfél adatblok elől a popup is lekérni, ezért stabilizálni kell ezt is
        public Popup GetPopup { get { return this.PopupUgyfel; }}
        // visszaadjuk a textboxot az ügyfélnak, hogy folyószámlakor lehessen a csoporttenykre hivatkozni
        public TextBoxInPairs GetTextBoxInPairs { get { return this.TextBoxInPairsUgyfel1ID;} }

        //getDataPanel
        public Panel GetDataPanel { get { return this.DataPanel; } }

        /// <summary>
        /// Returns the text currently in the box, which may be an unsaved edit rather than the
        /// stored value.
        /// </summary>
        public String GetNagykoruvaValas { get { return this.NagyK; } }

        public bool IFrame
        {
            get { return true; }
            set 
            {
                BrowseButtonUgyfelIDBrowse.Visible = true;
                BrowseButtonUgyfelIDBrowse.Visible = false;
            } 
        }

        /// <summary>
        /// Writes straight to SzeUgyfel and then updates the box. The value must be non-blank and
        /// exactly 10 characters long, for example "2030.01.31". The client ID must also be
        /// non-empty and parse as an int. Otherwise nothing happens. Apostrophes are doubled so the
        /// value stays inside one SQL string literal. PrevNagyK is not touched here.
        /// </summary>
        public String SetNagykoruvaValas
        {
            set
            {
                int ugyfelId;
                if (!string.IsNullOrEmpty(getID()
                    ) && !string.IsNullOrWhiteSpace(value) && !((!string.IsNullOrWhiteSpace(value) && value.Length != 10))
                    && int.TryParse(getID(), out ugyfelId))
                {
                    String SQ = @"update SzeUgyfel set NagykoruvaValas='{1}' where UgyfelID={0}";
                    DBFuncs.execSql(Page, String.Format(SQ, ugyfelId, value.Replace("'", "''")));
                    NagyK = value;
                }
            }
        }
        public BrowseButton GetBrowseButton
        {
            get { return BrowseButtonUgyfelIDBrowse; }
        }
        public Boolean ElozoNevVisible 
        {
            get { return this.DivElozoNev.Visible; } 
            set { this.DivElozoNev.Visible = value; }
        }

        public Boolean CimekVisible
        {
            get { return this.DivLakh.Visible; }
            set
            {
                Control_Functions.setControlsVisible(false, this.DivLakh,
																 this.DivTarth);
            }
        }

        public Boolean AnyaAllampVisible 
        {
            get { return this.DivAnyusAllamp.Visible; } 
            set { this.DivAnyusAllamp.Visible = value; }
        }
        public String AllampolgCaption
        {
            get { return this.LabelAllamp.Text; }
            set { this.LabelAllamp.Text = value; }
        }
        public Boolean AllampVisible
        {
            get { return this.DivAllamp.Visible; }
            set { this.DivAllamp.Visible = value; }
        }

        public String Caption 
        { 
            get { return this.LitCaption.Text; } 
            set { this.LitCaption.Text=value; } 
        }

        public Boolean AnyjaNeveVisible
        {
            get { return this.DivAnyus.Visible; }
            set { this.DivAnyus.Visible = value; }
        }

        /// <summary>
        /// Setting true shows DivGyermekHelye and makes its dropdown required. Setting false only
        /// clears the flag. While true, load and saveToTextBoxDB copy between the dropdown and
        /// TextBoxDBGyermekHelye, so it needs the non-null box from init.
        /// </summary>
        public Boolean IsKapcsolattartas
        {
            get
            {
                return this.FKapcsolattartas;
            }
            set
            {
                this.FKapcsolattartas = value;

                // ha bekapcsoljuk, akkor egyuttal a panelt es a validatort is bekapcsoljuk
                if (value)
                {
                    this.DivGyermekHelye.Visible = true;
                    this.DropDownListDBGyermekHelye.Kotelezo = 1;
                }
            }
        }

        public Boolean SzulNevVisible 
        {
            get { return this.DivSzuletesiNev.Visible; }
            set { this.DivSzuletesiNev.Visible = value;
            }
        }

        public Boolean NemeVisible
        {
            get { return this.DivNeme.Visible; }
            set { this.DivNeme.Visible = value; }
        }


        public Boolean TelVisible 
        {
            get { return this.DivTel.Visible; } 
            set { this.DivTel.Visible = value; }
        }
        
        
        public String GetNev
        {
            get { return this.TextBoxInPairsUgyfel1ID.Text; }
        }
        /// <summary>
        /// Returns the text after the last ", " of the combined birth place and date, starting with
        /// the space. For example "City, 2001.05.06" gives " 2001.05.06". Without ", " the whole
        /// text is returned.
        /// </summary>
        public String GetSzulIdoAsString
        {
            get
            {
                if (TextBoxszulHelyIdo.Text.Contains(", "))
                {
                    return TextBoxszulHelyIdo.Text.Substring(TextBoxszulHelyIdo.Text.LastIndexOf(", ") + 1);
                }
                return TextBoxszulHelyIdo.Text;
            }
        }

        public bool ChildBrowse { get; set; }

        /// <summary>
        /// Empty string when never set.
        /// </summary>
        public String BrowseUrl
        {
            get { return ViewState[VIEWS_BrowseUrl] == null ? String.Empty : ViewState[VIEWS_BrowseUrl].ToString(); } 
            set { ViewState[VIEWS_BrowseUrl] = value; }
        }

        // status
        private String NagyK 
        {
            get { return TextBoxNagyKValas.Text; } 
            set {TextBoxNagyKValas.Text=value;} 
        }
        /// <summary>
        /// Empty string when view state holds nothing, for example before the first
        /// loadFromTextBoxDB.
        /// </summary>
        private String PrevNagyK
        {
            get { return ViewState[VIEWS_NAGYK] == null ? string.Empty : ViewState[VIEWS_NAGYK].ToString(); }
            set { ViewState[VIEWS_NAGYK] = value; }
        }

        public String UgyfelText { get {return TextBoxInPairsUgyfel1ID.Text;}}

        public String UgyfelID
        {
            get { return this.TextBoxInPairsUgyfel1ID.TextId; }
        }

        /// <summary>
        /// True when no client is selected.
        /// </summary>
        public bool IsNull
        {
            get { return String.IsNullOrEmpty(TextBoxInPairsUgyfel1ID.TextId); }
        }

        /// <summary>
        /// Shows or hides the calculate button together with the date panel. PostNagykoruValas
        /// saves only while this is true.
        /// </summary>
        public Boolean NagykoruvaValasVisible
        {
            get { return this.DivNagykValas.Visible; }
            set 
            {
                DivNagykValas.Visible = value;
                ILBNagykoruvaValasCalc.Visible = value;
                
            }
        }

        /// <summary>
        /// Hides the calculate button whether the value is true or false.
        /// </summary>
        public Boolean NagykoruvaValasEnable
        {
            get { return this.TextBoxNagyKValas.Enabled; }
            set 
            {
                TextBoxNagyKValas.Enabled = value;
                ILBNagykoruvaValasCalc.Visible = false;
            }
        }

        /// <summary>
        /// Turns the required validator and its callout on or off together, then restyles the
        /// caption label to match.
        /// </summary>
        public Boolean Required
        {
            get { return this.ValUgyfelID.Enabled; }
            set 
            { 
                this.ValUgyfelID.Enabled = value;
                this.VEUgyfelID.Enabled = value;

                Control_Functions.setControlsKotelezoOpcionalis(value, this.LabelUgyfelID);
            }
        }

        public String ValidationGroup
        {
            get { return this.ValUgyfelID.ValidationGroup; }
            set { this.ValUgyfelID.ValidationGroup = value; }
        }

        public Boolean Browseable
        {
            get { return GetBrowseButton.Visible; }
            set { GetBrowseButton.Visible = value; }
        }

        #endregion getter setter

        /// <summary>
        /// Runs on every request, because an event handler attached in code is not kept across
        /// postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ILBNagykoruvaValasCalc.setEvent(new EventHandler(OnNagykoruvaValasCalc));
        }

        // kintrol valtoztatja a mentett textboxot
        public void ForceNewID(String id)
        {
            // Overwrites the host's stored ID and reloads through loadFromTextBoxDB, which also
            // resets PrevNagyK.
            SaveTextBox.Text = id;
            using (SqlConnection myconns = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!myconns.State.Equals(ConnectionState.Open))
                {
                    myconns.Open();
                }

                loadFromTextBoxDB(myconns);
            }

        }


        /// <summary>
        /// A usercontrol id-t ad vissza
        /// </summary>
        /// <returns></returns>
        public String getID()
        {
            return this.TextBoxInPairsUgyfel1ID.TextId;
        }

        /// <summary>
        /// int.Parse throws when no client is selected or the ID is not numeric.
        /// </summary>
        public int getIDInt()
        {
            return int.Parse(this.TextBoxInPairsUgyfel1ID.TextId);
        }

        /// <summary>
        /// Stores the host's boxes and panels, numbers the representatives, and binds the browse
        /// popup to the client table. The popup shows the child page or the client page depending
        /// on ChildBrowse. It also attaches the OK and delete handlers, so the host must call it on
        /// postbacks too, or those clicks do nothing.
        /// </summary>
        public void init(TextBoxDB SaveTextBox, Page page, InterfaceMaster MyMasterPage, Panel PanelAdatok, AnyaAdatok MyAnyaAdatok = null, ApaAdatok MyApaAdatok = null, KepviseloAdatai MyKepviseloAdatai = null, TextBoxDB TextBoxDBGyermekHelye = null, KepviseloAdatai MyKepviseloAdatai2 = null, bool ChildBrowse = true)
        {
            // engedelyezzuk a teszt gombot adminnak
            if (!IsPostBack)
            {
                // Set only on the first load; view state keeps the control's Visible value on
                // postbacks.
                this.ButtonTeszt.Visible = MyMasterPage.IsAdmin;
            }

            this.SaveTextBox = SaveTextBox;
            this.page = page;
            this.MyMasterPage = MyMasterPage;
            this.MyMasterControl = MyMasterPage.getMasterControl();
            this.PanelAdatok = PanelAdatok;

            this.MyAnyaAdatok = MyAnyaAdatok;
            this.MyApaAdatok = MyApaAdatok;
            this.MyKepviseloAdatai = MyKepviseloAdatai;
            // The first representative panel gets KepviseloNum 1, and the second gets 2 below.
            if (this.MyKepviseloAdatai != null)
            {
                this.MyKepviseloAdatai.KepviseloNum = 1;
            }

            this.TextBoxDBGyermekHelye = TextBoxDBGyermekHelye;

            this.MyKepviseloAdatai2 = MyKepviseloAdatai2;
            if (this.MyKepviseloAdatai2 != null)
            {
                this.MyKepviseloAdatai2.KepviseloNum = 2;
            }

            this.ChildBrowse = ChildBrowse;


            this.PopupUgyfel.myInit(this.BrowseButtonUgyfelIDBrowse
                               , GyHivCommon.TABLE_UGYFEL
                               , this.TextBoxInPairsUgyfel1ID
                               , GyHivCommon.PK_UGYFEL
                               , this.DataPanel
            );
            this.PopupUgyfel.Url = ChildBrowse ? GyHivCommon.PAGE_CHILD : GyHivCommon.PAGE_UGYFEL;
            this.PopupUgyfel.ButtonOK.Click += new ImageClickEventHandler(this.OnUgyfelBrowse);
            this.BrowseButtonUgyfelIDBrowse.ImageDeleteButton.Click += new ImageClickEventHandler(this.OnUgyfelDelete);
            // The child-location list is filled once, on the first load while empty, and only when
            // the host supplied a box to store it in.
            if (TextBoxDBGyermekHelye != null)
            {
                if (!IsPostBack && DropDownListDBGyermekHelye.Items.Count == 0)
                {
                    Control_Functions.fillControlWithArray2(this.DropDownListDBGyermekHelye, ListaData.SzuloiKapcsolattartas.GyermekHelye, false, false);
                }
            }
        }

        /// <summary>
        /// Passes KepviseloTolt false, which only matters when the ID yields no client. The
        /// snapshot must follow the load so that PostNagykoruValas compares against the loaded
        /// date.
        /// </summary>
        public void loadFromTextBoxDB(SqlConnection myconns)
        {
            this.load(myconns, this.SaveTextBox.Text, false);
            PrevNagyK = TextBoxNagyKValas.Text;
        }
        /// <summary>
        /// With IsKapcsolattartas on, the dropdown needs a selected item here. The coming-of-age
        /// date is saved last, through PostNagykoruValas.
        /// </summary>
        public void saveToTextBoxDB()
        {
            SaveTextBox.Text = this.TextBoxInPairsUgyfel1ID.TextId;
            if (IsKapcsolattartas)
            {
                TextBoxDBGyermekHelye.Text = this.DropDownListDBGyermekHelye.SelectedItem.Value;
            }
            PostNagykoruValas();
        }

        //resetUgyfelIDWithoutLoad
        public void resetUgyfelIDWithoutLoad()
        {
            // Clears only the picker. The detail boxes and linked panels keep their old data until
            // the next load.
            this.TextBoxInPairsUgyfel1ID.Text = String.Empty;
            this.TextBoxInPairsUgyfel1ID.TextId = String.Empty;
        }

        [Obsolete("Fejlesztő: A loadSzulok és a loadKepviselok metódust biztos kétszer kell meghívni???")]
        public void load(SqlConnection myconns, String id, Boolean KepviseloTolt = true)
        {
            // loadDataNullable fills the display text for id. Empty text, from an empty id or an
            // unknown client, takes the clearing branch.
            this.TextBoxInPairsUgyfel1ID.loadDataNullable(id);

            if (this.TextBoxInPairsUgyfel1ID.Text.Equals(String.Empty))
            {
                Fuggvenyek.Control_Functions.ClearTextBoxes(this.TextBoxszulHelyIdo,
                                                            this.TextBoxAnyus,
                                                            this.TextBoxAllamP,
                                                            this.TextBoxLakh,
                                                            this.TextBoxTarth,
                                                            this.TextBoxNagyKValas,
                                                            this.TextBoxNeme,
                                                            this.TextBoxSzulNev);

                // With an empty ID the parent refresh is skipped, but unborn-child parent data may
                // still load. The resetData calls run afterwards, so the parent panels end up
                // empty.
                this.loadSzulok(myconns);

                if (KepviseloTolt)
                {
                    this.loadKepviselok(myconns);
                }
                if (this.MyAnyaAdatok != null)
                {
                    this.MyAnyaAdatok.resetData();
                }
                if (this.MyApaAdatok != null)
                {
                    this.MyApaAdatok.resetData();
                }
            }
            else
            {
                // Each FieldControlPeer copies one named column of the client's row into its
                // textbox.
                SqlViews.fillSqlFieldsToControl(myconns, SqlViews.SQL_UGYFEL_ADATOK_2, TextBoxInPairsUgyfel1ID.TextId
                                               , new FieldControlPeer("ElozoNev", this.TextBoxElozoNev)
                                               , new FieldControlPeer("SzulHelyIdo", this.TextBoxszulHelyIdo)
                                               , new FieldControlPeer("Allampolgarsag", this.TextBoxAllamP)
                                               , new FieldControlPeer("AnyjaNeve", this.TextBoxAnyus)
                                               , new FieldControlPeer("AllandoCim", this.TextBoxLakh)
                                               , new FieldControlPeer("THely", this.TextBoxTarth)
                                               , new FieldControlPeer("NagyK", this.TextBoxNagyKValas)
                                               , new FieldControlPeer("SzulNev", this.TextBoxSzulNev)
                                               , new FieldControlPeer("Neme", this.TextBoxNeme)
                                               , new FieldControlPeer("Tel", this.TextBoxTel)
                                                );
                // Red marks a date already past: with "2010.03.01" stored, the client is already
                // of age. DateTime.Parse throws on text it cannot read as a date.
                if ((!String.IsNullOrEmpty(NagyK))
                    && DateTime.Parse(NagyK) < DateTime.Now)
                {
                    TextBoxNagyKValas.ForeColor = Color.Red;
                }
                else
                {
                    TextBoxNagyKValas.ForeColor = Color.Black;
                }

                // Restores the child-location choice from the host's stored value.
                if (IsKapcsolattartas)
                {
                    DropDownListDBGyermekHelye.SelectedValue = TextBoxDBGyermekHelye.Text;
                }

                this.loadSzulok(myconns);
                this.loadKepviselok(myconns);
            }
        }

        // cimeket nem kezeljuk itt, ezek a 143-as usercontrol-ban vannak kezelve
        private void OnUgyfelBrowse(object sender, ImageClickEventArgs e)
        {
            // Runs after the popup's OK click and reloads for whatever ID the picker now holds,
            // including the representatives.
            using (SqlConnection myconns = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!myconns.State.Equals(ConnectionState.Open))
                {
                    myconns.Open();
                }

                this.load(myconns, this.TextBoxInPairsUgyfel1ID.TextId);
            }
        }

        /// <summary>
        /// Clears the picker first, so the load below takes the empty branch and clears the details
        /// and linked panels.
        /// </summary>
        private void OnUgyfelDelete(object sender, ImageClickEventArgs e)
        {
            TextBoxInPairsUgyfel1ID.resetData();
            using (SqlConnection myconns = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!myconns.State.Equals(ConnectionState.Open))
                {
                    myconns.Open();
                }

                this.load(myconns, this.TextBoxInPairsUgyfel1ID.TextId);
            }
        }

        /// <summary>
        /// Each parent panel either reloads by client ID or, when flagged IsMehMagzat, uses its own
        /// unborn-child loader. The mother's citizenship is copied into this control only while
        /// that row is visible, even with an empty ID.
        /// </summary>
        private void loadSzulok(SqlConnection myconns)
        {
            if (this.MyAnyaAdatok != null)
            {
                if (!this.MyAnyaAdatok.IsMehMagzat)
                {
                    if (!String.IsNullOrEmpty(this.TextBoxInPairsUgyfel1ID.TextId))
                    {
                        this.MyAnyaAdatok.refresh(myconns, this.TextBoxInPairsUgyfel1ID.TextId, true);
                    }
                    if (this.AnyaAllampVisible)
                    {
                        TextBoxAnyusAllamp.Text = MyAnyaAdatok.AnyaAllamp.Text;
                    }
                }
                else
                {
                    this.MyAnyaAdatok.loadMehMagAnya(myconns);
                }
            }
            if (this.MyApaAdatok != null)
            {
                if (!this.MyApaAdatok.IsMehMagzat)
                {
                    if (!String.IsNullOrEmpty(this.TextBoxInPairsUgyfel1ID.TextId))
                    {
                        this.MyApaAdatok.refresh(myconns, this.TextBoxInPairsUgyfel1ID.TextId);
                    }
                }
                else
                {
                    this.MyApaAdatok.loadMehMagApa(myconns);
                }

            }
        }

        /// <summary>
        /// Unlike the parents, the representatives are refreshed even when the client ID is empty.
        /// </summary>
        private void loadKepviselok(SqlConnection myconns)
        {
            if (this.MyKepviseloAdatai != null)
            {
                this.MyKepviseloAdatai.refresh(myconns, this.TextBoxInPairsUgyfel1ID.TextId);
            }
            if (this.MyKepviseloAdatai2 != null)
            {
                this.MyKepviseloAdatai2.refresh(myconns, this.TextBoxInPairsUgyfel1ID.TextId);
            }
        }

        /// <summary>
        /// Saves only while the date row is visible and the text differs from the loaded snapshot.
        /// A cleared box passes an empty string.
        /// </summary>
        public void PostNagykoruValas() 
        {
            if (NagykoruvaValasVisible)
            {
                if (NagyK != PrevNagyK) 
                {
                    GyHivCommon.setNagykoru(TextBoxInPairsUgyfel1ID.TextId, NagyK, false);
                }
            }
        }

        /// <summary>
        /// Same load as after browsing, then focuses the address box. An exception from Focus is
        /// ignored.
        /// </summary>
        private void OnUgyfelPopUp(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection myconns = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (!myconns.State.Equals(ConnectionState.Open))
                {
                    myconns.Open();
                }

                this.load(myconns, this.TextBoxInPairsUgyfel1ID.TextId);
            }

            try
            {
                this.TextBoxLakh.Focus();
            }
            catch (Exception)
            { }
        }

        private void OnDeleteButton(object sender, ImageClickEventArgs e)
        {
            this.OnUgyfelDelete(sender, e);
        }



        /// <summary>
        /// Shows a message and stops when no client is chosen, when a date is already typed, or
        /// when no birth date is stored. Otherwise it fills the box with birth date plus 18 years.
        /// For example 2005.04.12 gives 2023.04.12, and 2004.02.29 gives 2022.02.28, since AddYears
        /// moves to the month's last valid day.
        /// </summary>
        private void OnNagykoruvaValasCalc(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(TextBoxInPairsUgyfel1ID.Text))
            {
                MSGNagykoruvaValasCalc.myInitPage("Nincs kiválasztva ügyfél.", 400.ToString());
            }
            else if (!String.IsNullOrEmpty(NagyK))
            {
                MSGNagykoruvaValasCalc.myInitPage("Nem kell számolni, mert már van beírt dátum.", 400.ToString());
            }
            else
            {
                // A NULL birth date comes back as DBNull, whose ToString is empty, which is caught
                // just below.
                DataRowCollection dt = DBFuncs.getValueFromSql<DataRowCollection>("select dbo.LongYearMonthDay2(szulido) from szeugyfel where ugyfelid=" + this.getIDInt(), null, null, true);
                String sziddatum = dt[0][0].ToString();
                if (String.IsNullOrEmpty(sziddatum))
                {
                    MSGNagykoruvaValasCalc.myInitPage("Adja meg előbb az ügyfél születési dátumát.", 400.ToString());
                }
                else 
                {
                    // If parsing fails, the box is emptied and the expected 'éééé.hh.nn' format is
                    // shown.
                    try
                    {
                        TextBoxNagyKValas.Text = (DateTime.Parse(sziddatum).AddYears(18)).ToStr(true, false);
                    }
                    catch (Exception ex)
                    {
                        ex.ToString();
                        TextBoxNagyKValas.Text = String.Empty;
                        MSGNagykoruvaValasCalc.myInitPage("Nem sikerült dátumként értelmezni a születési időt\r\nA születési időt 'éééé.hh.nn' formátumban adja meg.", 400.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Returns the same panel as GetDataPanel.
        /// </summary>
        public Panel AdatPanel
        {
            get { return this.DataPanel; }
        }

        /// <summary>
        /// Admin-only test action: loads a random client for display. The host's stored ID changes
        /// only when saveToTextBoxDB runs.
        /// </summary>
        public void OnTeszt(object sender, EventArgs e)
        {
            using (SqlConnection myconns = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!myconns.State.Equals(ConnectionState.Open))
                {
                    myconns.Open();
                }

                String monkID = GyHivCommon.getRandomUgyfel("");

                this.load(myconns, monkID);
            }
        }
    }
}
