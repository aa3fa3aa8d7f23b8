/*
 * A user control that holds the data form for one grant record on the ObtThonT-type page of the
 * guardianship office. The hosting page must call myInit first, because it sets MyMasterPage,
 * source and MyMasterControl, which Page_Load, defaultValue and the browse handlers rely on. An
 * existing record is copied from one DataTable row into the controls by loadControls. Otherwise
 * resetControls clears PanelAdatok and applies defaults. The value of DropDownListEgyszeri ("E" or
 * otherwise) decides which amount fields are visible, and those visible fields then decide what
 * the property getters and the EllEloiras SQL builders return. Before saving, beforePost runs a
 * chain of date and field checks that report through the master page, and the three getters at the
 * end collect the panel's values per table.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;

using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc;
using AjaxControlToolkit;
using Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.Common;
using static kozszolgalati.pages.Common.SqlViews;


namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class DataOtthonT : System.Web.UI.UserControl
    {
        /// <summary>
        /// Null until myInit runs; the two client browse handlers return early while it or source
        /// is still null.
        /// </summary>
        WinIKSZ MyMasterPage = null;
        System.Web.UI.Page source = null;

        /// <summary>
        /// Taken from MyMasterPage in myInit; Page_Load registers handlers and popups through it,
        /// so it must already be set when Page_Load runs.
        /// </summary>
        MasterControl MyMasterControl;
        /// <summary>
        /// Exposes the pay-back button of the ViszFizPopupBase popup so the hosting page can attach
        /// to it.
        /// </summary>
        public ImageButton ImageButtonPayBack => ViszFizPopupBase.ImageButtonPayBack;

        #region Getter DeclColl
        /// <summary>
        /// These getters hand the inner controls to the hosting page, so it can read or restyle
        /// them without reaching into the control tree.
        /// </summary>
        public Panel getPanelEgyszeriFolyamatos => PanelEgyszeriFolyamatos;
        public BelneDex.DropDownListDB getDropDownListEgyszeri => DropDownListEgyszeri;
        public Label getLabelReszlet => LabelReszlet;
        public Label getLabelElsoOsszeg => LabelElsoOsszeg;
        public BelneDex.TextBoxDB getTextBoxDBElsoOsszeg => TextBoxDBElsoOsszeg;
        public BelneDex.TextBoxDB getTextBoxDBReszlet => TextBoxDBReszlet;
        /// <summary>
        /// This is a constant true, so the IsEgyszeri part of the guard in beforePostEllatasPlus
        /// never blocks the date adjustment there.
        /// </summary>
        public bool IsEgyszeri => true;

        /// <summary>
        /// True when TextBoxDBElsoOsszeg is visible, which setEgyszeriVisible ties to a
        /// DropDownListEgyszeri value that does not start with "E".
        /// </summary>
        public bool CsakEgyszeri => TextBoxDBElsoOsszeg.Visible;
        public BelneDex.TextBoxDB GetTextBoxDBOsszeg => TextBoxDBOsszeg;

        /// <summary>
        /// This is the TextId half of the client pair; refresh and LoadUtogondozoiEllatas pass it
        /// through sqlId, so a non-numeric id queries for 0.
        /// </summary>
        public string UgyfelID => TextBoxInPairsUgyfelID.TextId;


        /// <summary>
        /// Csak a kérelem fül jelenik meg csakKerelem = true
        /// minden más üzleti szabályt kivesz ami csak ellátásnál rögzíthető
        /// </summary>
        public bool CsakKerelem
        {
            // The visibility of DivEllatas is the stored state here, and beforePost skips every
            // check while it is hidden.
            get { return !DivEllatas.Visible; }
            set { DivEllatas.Visible = !value; }
        }

        /// <summary>
        /// Kept in a hidden-style textbox, so it round-trips with the form and is read back by the
        /// panel-walking getters along with the other fields.
        /// </summary>
        public string JogcimID
        {
            get { return TextBoxDBJogcimID.Text; }
            set { TextBoxDBJogcimID.Text = value; }
        }

        /// <summary>
        /// defaultValue writes this fixed code into TextBoxDBEllFormaID on both new and loaded
        /// forms.
        /// </summary>
        public string EllFormaID => "17001";

        /// <summary>
        /// A hidden instalment box yields an empty string rather than whatever text it still holds.
        /// </summary>
        public string Reszlet => TextBoxDBReszlet.Visible ? TextBoxDBReszlet.Text : "";

        /// <summary>
        /// Ügyirat száma
        /// </summary>
        public string FelvUgyiratszam
        {
            get { return this.TextBoxDBHatarozatSzam.Text; }
            set { this.TextBoxDBHatarozatSzam.Text = value; }
        }
        /// <summary>
        /// Felvétel dátuma
        /// </summary>
        public string FelvetelDatuma
        {
            // The FelvetelDatuma column is loaded into this same picker, and beforePostEllatasPlus
            // compares it with the registration date.
            get { return InputDateHatarozatKelte.GetTextBoxDB.Text; }
            set { InputDateHatarozatKelte.GetTextBoxDB.Text = value; }
        }
        /// <summary>
        /// Folyósítás Dátuma
        /// </summary>
        public string FolyositasDatum
        {
            // This date becomes EloirasDatum of the first EllEloiras row built by both SQL
            // builders.
            get { return InputDateFolyositasDatum.GetTextBoxDB.Text; }
            set { InputDateFolyositasDatum.GetTextBoxDB.Text = value; }
        }
        /// <summary>
        /// Határozat véglegessége
        /// </summary>
        public string Jogeros
        {
            // beforePostEllatasPlus requires this date to be no earlier than the decision date and
            // no later than the settlement date, when those dates are filled.
            get { return InputDateHatarozatJogeros.GetTextBoxDB.Text; }
            set { InputDateHatarozatJogeros.GetTextBoxDB.Text = value; }
        }
        /// <summary>
        /// Megszűnés dátuma
        /// </summary>
        public string MegszunesDatuma
        {
            // beforePostEllatasPlus may overwrite this date with the payment date when the payment
            // date is later.
            get { return InputDateMegszKelte.GetTextBoxDB.Text; }
            set { InputDateMegszKelte.GetTextBoxDB.Text = value; }
        }
        /// <summary>
        /// PFelvUgyfelD
        /// </summary>
        public string PFelvUgyfelID
        {
            // For an existing record with the Egyszeri checkbox unchecked, beforePostEllatasPlus
            // rejects the form when both this id and PFelvJogiSzemelyID are filled.
            get { return TextBoxInPairsPFelvUgyfelID.TextId; }
        }
        /// <summary>
        /// PFelvJogiSzemelyId
        /// </summary>
        public string PFelvJogiSzemelyID
        {
            // The two browse handlers for the requester clear the other pair when this one gets a
            // value.
            get { return TextBoxInPairsPFelvJogiSzemelyID.TextId; }
        }
        public string TelepulesNev => InputPairsButtonTelepulesNev.Text;

        /// <summary>
        /// This is the selected value of the payment-method dropdown, which loadEllatas fills from
        /// the UtalasTipusID column.
        /// </summary>
        public string UtalasTipusID => InputDropDownUtalasTipusID.Value;

        public kozszolgalati.pages.UserControls.InputDropDown DropDownPugyUtalasTipusID => InputDropDownUtalasTipusID;

        /// <summary>
        /// beforePostEllatas sets this checkbox from whether a termination decision number is
        /// entered.
        /// </summary>
        public BelneDex.GraphicalCheckBox Megszunt => GraphicalCheckBoxMegszunt;

        /// <summary>
        /// This property is set-only; it shows or hides the whole termination block.
        /// </summary>
        public bool Megszuntetheto
        {
            set { DivMegszunes.Visible = value; }
        }
        #endregion
        #region Getter&Setter"TextBoxes"
        /// <summary>
        /// The getter gives an empty string while the box is hidden, but the setter writes the text
        /// even to a hidden box.
        /// </summary>
        public string TextReszlet
        {
            get { return TextBoxDBReszlet.Visible ? TextBoxDBReszlet.Text : ""; }
            set { TextBoxDBReszlet.Text = value; }
        }
        /// <summary>
        /// This follows the same rule as TextReszlet: a hidden first-amount box reads as an empty
        /// string.
        /// </summary>
        public string ElsoOsszeg
        {
            get { return TextBoxDBElsoOsszeg.Visible ? TextBoxDBElsoOsszeg.Text : ""; }
            set { TextBoxDBElsoOsszeg.Text = value; }
        }
        /// <summary>
        /// loadEllatas checks this box when the Folyositas column is "E"; beforePostEllatasPlus
        /// runs its extra checks only when it is unchecked.
        /// </summary>
        public bool Egyszeri { get { return GraphicalCheckBoxEgyszeri.Checked; } }
        #endregion
        #region Getter Pane
        /// <summary>
        /// All three getters in SqlData walk this panel, so a field outside it is not collected.
        /// </summary>
        public Panel PanelAdat => PanelAdatok;

        public Panel PanelIngatlanV => PanelIngatlan;

        public Panel PanelMegszunesV => PanelMegszunes;
        #endregion

        #region static function
        /// <summary>
        /// Parses the text as a long and writes it back, so "42" gives "42" while "", null or "12a"
        /// give "0".
        /// </summary>
        private static string sqlId(string id)
        {
            long value;
            return long.TryParse(id, out value) ? value.ToString() : "0";
        }

        /// <summary>
        /// Doubles each single quote and turns null into an empty string, so O'Neil becomes O''Neil
        /// inside a quoted SQL literal.
        /// </summary>
        private static string sqlStr(string text)
        {
            return (text ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Accepts only an optional sign and a dot decimal point in invariant culture, so "1500.50"
        /// gives "1500.50" while "1 500", "1500,5" or an empty string give the SQL keyword NULL.
        /// </summary>
        private static string sqlNum(string text)
        {
            decimal value;
            return decimal.TryParse((text ?? "").Trim(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value)
                ? value.ToString(CultureInfo.InvariantCulture) : "NULL";
        }

        /// <summary>
        /// Applies the fields that every form needs, whether it is new or loaded. It returns false
        /// only when something inside the try throws.
        /// </summary>
        private bool defaultValue(bool new_mode = true)
        {
            this.TextBoxDBModulID.Text = MyMasterPage.getModulID().ToString();
            this.TextBoxDBEllFormaID.Text = EllFormaID;
            this.TextBoxDBRogzitoIDA.Text = MyMasterPage.getUser();
            // Index 1 is preselected here, but index 0 of DropDownListEgyszeri is left in place.
            // beforePostEllatasPlus treats index 0 as "not chosen", so the Egyszeri choice must be
            // made by hand.
            this.DropDownListHatTipus.SelectedIndex = 1;
            this.DropDownListEgyszeri.SelectedIndex = 0;
            // These fields are hidden here, and loadEllatas shows them again only for records
            // whose Folyositas is "E".
            this.TextBoxDBteljesites.Visible = Labelteljesites.Visible = this.TextBoxDBTranz.Visible = LabelTranz.Visible = false;
            this.ImageSik.Visible = false;
            this.ImageVissza.Visible = false;
            try
            {
                // The connection is opened even when new_mode is false. A failed open therefore
                // also makes loadEllatas stop with false.
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    con.Open();

                    // Only a new form gets the own organisation preselected. A loaded record takes
                    // JogiSzemelyID from its row instead.
                    if (new_mode)
                    {
                        string sajatHelyettesito = SqlViews.getSajatSzervezetunk(con);
                        if (!string.IsNullOrEmpty(sajatHelyettesito))
                            DropDownListGyamHiv.SelectedValue = sajatHelyettesito;
                    }
                }
            }
            catch (Exception)
            {

                // Any failure, including a selected value the dropdown does not contain, is
                // reported only as a false return.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Refills the client details after a client is picked. An empty pair or a client that can
        /// no longer be found clears the whole form through resetControls.
        /// </summary>
        private void refresh()
        {
            if (TextBoxInPairsUgyfelID.Text.Equals(string.Empty))
            {
                resetControls();
                return;
            }
            // SQL_UGYFEL_ADATOK_2 comes from the statically imported SqlViews, and only its first
            // row is used.
            var rows = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(
                string.Format(SQL_UGYFEL_ADATOK_2, sqlId(TextBoxInPairsUgyfelID.TextId)), null, null, true);
            if (rows == null || rows.Count == 0)
            {
                //Már nem létezik az ügyfél.
                resetControls();
                return;
            }
            TextBoxDBSzulNev.Text = rows[0]["SzulNev"].ToString();
            TextBoxDBSzulIdo.Text = rows[0]["SzulHely"].ToString() + ", " + rows[0]["SzulIdo"].ToString();
            TextBoxDBAnyjaNeve.Text = rows[0]["AnyjaNeve"].ToString();
            TextBoxDBLakohely.Text = rows[0]["AllandoCim"].ToString();
            TextBoxDBTartHely.Text = rows[0]["THely"].ToString();
            // The chosen client is also copied in as the admission requester, and then that
            // requester's birth date is loaded.
            this.TextBoxInPairsPFelvUgyfelID.TextId = this.TextBoxInPairsUgyfelID.TextId;
            this.TextBoxInPairsPFelvUgyfelID.Text = this.TextBoxInPairsUgyfelID.Text;
            this.TextBoxInPairsPFelvUszulido.loadData(this.TextBoxInPairsPFelvUgyfelID.TextId);
        
        }

        /// <summary>
        /// This is the public entry for loading a record; it runs loadEllatas on the first row of
        /// dt.
        /// </summary>
        public bool loadControls(DataTable dt)
        {
            return loadEllatas(dt);
        }

        /// <summary>
        /// Számosság: 1 alapja: load form töltögetése DataTable alapján
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private bool loadEllatas(DataTable dt)
        {
            // Any exception in the body, for example from an empty table or a missing column,
            // comes out as InvalidEllatasException.
            try
            {
                TextBoxInPairsUgyfelID.TextId = dt.Rows[0]["UgyfelID"].ToString();
                TextBoxInPairsUgyfelID.Text = dt.Rows[0]["UgyfelNev"].ToString();
                TextBoxDBSzulIdo.Text = dt.Rows[0]["SzulHelyIdo"].ToString();
                TextBoxDBSzulNev.Text = dt.Rows[0]["SzulNev"].ToString();
                TextBoxDBAnyjaNeve.Text = dt.Rows[0]["AnyjaNeve"].ToString();
                TextBoxDBLakohely.Text = dt.Rows[0]["AllandoCim"].ToString();
                TextBoxDBTartHely.Text = dt.Rows[0]["THely"].ToString();
                // TempTables.setControl fills typed controls such as dropdowns, date pickers and
                // numeric boxes from the named column. Plain textboxes take ToString instead.
                TempTables.setControl(null, dt.Rows[0], "UtalasTipusID", InputDropDownUtalasTipusID, true);
                TextBoxInPairsPFelvUgyfelID.TextId = dt.Rows[0]["PFelvUgyfelID"].ToString();
                TextBoxInPairsPFelvUgyfelID.Text = dt.Rows[0]["FelvUgyfelNev"].ToString();
                // The birth-date pair is keyed by the same requester id, so both stay on one
                // person.
                TextBoxInPairsPFelvUszulido.TextId = dt.Rows[0]["PFelvUgyfelID"].ToString();
                try
                {
                   
                    // The stored birth date is reformatted when it has a value. If formatting
                    // throws, the catch shows the raw column text.
                    if (dt.Rows[0]["FelvSzulIdo"].ToString().Length > 0)
                        TextBoxInPairsPFelvUszulido.Text = dt.Rows[0]["FelvSzulIdo"].ToString().ToDateFormat(true);
                }
                catch (Exception)
                {
                    TextBoxInPairsPFelvUszulido.Text = dt.Rows[0]["FelvSzulIdo"].ToString();
                }
                TextBoxInPairsPFelvJogiSzemelyID.TextId = dt.Rows[0]["PFelvJogiSzemelyID"].ToString();
                TextBoxInPairsPFelvJogiSzemelyID.Text = dt.Rows[0]["FElvJogNev"].ToString();

                // These two blocks move one requester validator into group InsAlapData and the
                // other into InsAlapData2. When both names are filled, the second block runs last,
                // so the client validator ends up in InsAlapData.
                if (this.TextBoxInPairsPFelvJogiSzemelyID.Text != "")
                {
                    this.RequiredFieldValidatorPFelvUgyfelID.ValidationGroup = "InsAlapData2";
                    this.RequiredFieldValidatorPFelvJogiSzemelyID.ValidationGroup = "InsAlapData";
                }
                if (this.TextBoxInPairsPFelvUgyfelID.Text != "")
                {
                    this.RequiredFieldValidatorPFelvUgyfelID.ValidationGroup = "InsAlapData";
                    this.RequiredFieldValidatorPFelvJogiSzemelyID.ValidationGroup = "InsAlapData2";
                }
                TempTables.setControl(null, dt.Rows[0], "MegszunesDatuma", InputDateMegszKelte, true);
                TempTables.setControl(null, dt.Rows[0], "Megsz_HatKelte", InputDateMegsz_HatJogero, true);
                TextBoxMegszHat.Text = dt.Rows[0]["MegszUgyiratszam"].ToString();
                TextBoxDBMegszEredmeny.Text = dt.Rows[0]["Megsz_indok"].ToString();
                TextBoxmegjegyzes.Text = dt.Rows[0]["Megjegyzes"].ToString();
                TempTables.setControl(null, dt.Rows[0], "FelvetelDatuma", InputDateHatarozatKelte, true);
                TextBoxDBHatarozatSzam.Text = dt.Rows[0]["FelvUgyiratszam"].ToString();
                TextBoxDBFelvetelID.Text = dt.Rows[0]["FelvetelID"].ToString();
                TempTables.setControl(null, dt.Rows[0], "FolyositasDatum", InputDateFolyositasDatum, true);
                TempTables.setControl(null, dt.Rows[0], "PenzOsszeg", TextBoxDBOsszeg, true);
                // defaultValue must run before the HatTipus, Egyszerif and GyamHiv columns are
                // applied. Otherwise its preset indexes would overwrite the loaded values. The
                // fields set above it are not touched by it.
                var def = defaultValue(false);
                if (!def)
                {
                    return def;
                }
                TextBoxDBJogcimID.Text = dt.Rows[0]["JogcimID"].ToString();
                // Folyositas "E" marks the record that the branch below treats as paid, with a
                // completion date and a transaction.
                GraphicalCheckBoxEgyszeri.Checked = dt.Rows[0]["Folyositas"].ToString().Equals("E");
                TextBoxHatTartalma.Text = dt.Rows[0]["HatTartalma"].ToString();
                TempTables.setControl(null, dt.Rows[0], "HatTipus", DropDownListHatTipus, true);
                TempTables.setControl(null, dt.Rows[0], "Egyszerif", DropDownListEgyszeri, true);
                TempTables.setControl(null, dt.Rows[0], "HatJogero", InputDateHatarozatJogeros, true);
 
                TempTables.setControl(null, dt.Rows[0], "AlapOsszeg", TextBoxDBReszlet, true);
                TempTables.setControl(null, dt.Rows[0], "FelhasznalasiCelID", DropDownListFelhasznalasiCel, true);
                this.TextBoxInPairsUtogondozo.TextId = dt.Rows[0]["UtogondozoID"].ToString();
                TextBoxInPairsUtogondozo.Text = dt.Rows[0]["UtoGondozo"].ToString();
                TextBoxDBSzekhely.Text = dt.Rows[0]["Szekhely"].ToString();
                TempTables.setControl(null, dt.Rows[0], "ElszamolasIdeje", InputDateElszamolasIdeje, true);
                TextBoxDBEredmenye.Text = dt.Rows[0]["ElszamolasEredmenye"].ToString();                
                TempTables.setControl(null, dt.Rows[0], "Elaszamolt", DropDownListElszamolas, true);
                TempTables.setControl(null, dt.Rows[0], "NevelesbeVetMegsz", InputDateNevelesbeVetMegsz, true);
                GraphicalCheckBoxMegszNagykoruvaVal.Checked = Convert.ToBoolean(dt.Rows[0]["MegszNagykoruvaVal"]);
                TempTables.setControl(null, dt.Rows[0], "NevelesbeVetIdoTart", DropDownListDBNevelesbeVetIdoTart, true);
                // The first-amount box and the property block are hidden for loaded records.
                // setEgyszeriVisible below can show the first-amount box again.
                TextBoxDBElsoOsszeg.Visible = LabelElsoOsszeg.Visible = Ingatlan.Visible = false;
                TempTables.setControl(null, dt.Rows[0], "JogiSzemelyID",DropDownListGyamHiv, true);
                // For "E" the instalment is hidden and the completion and transaction fields are
                // shown. For any other value the instalment is shown read-only.
                if (dt.Rows[0]["Folyositas"].ToString().Equals("E"))
                {
                    TextBoxDBReszlet.Visible = LabelReszlet.Visible = false;
                    TextBoxDBteljesites.Visible = Labelteljesites.Visible = LabelTranz.Visible = TextBoxDBTranz.Visible = true;
                    TextBoxDBteljesites.Text = dt.Rows[0]["teljesites"].ToString();
                    TextBoxDBTranz.Text = dt.Rows[0]["tranz"].ToString();
                    // The images appear only when these columns read exactly "1".
                    ImageSik.Visible = dt.Rows[0]["sikertelen"].ToString().Equals("1");
                    ImageVissza.Visible = dt.Rows[0]["Visszfiz"].ToString().Equals("1");
                    // Repayment can only be browsed when a transaction number was loaded. myInit
                    // uses this same visibility to decide whether to initialise the repayment
                    // popup.
                    BrowseControlVisszafizBrowse.Visible = TextBoxDBTranz.Text.Length>0;
                }
                else
                {
                    // The instalment is locked on loaded records; resetControls enables it again.
                    TextBoxDBReszlet.Enabled = false;
                    TextBoxDBReszlet.Visible = LabelReszlet.Visible = true;
                    TextBoxDBteljesites.Visible = Labelteljesites.Visible = LabelTranz.Visible = TextBoxDBTranz.Visible = false;
                    ImageSik.Visible = false;
                    ImageVissza.Visible = false;
                    BrowseControlVisszafizBrowse.Visible= false;
                }
                // This runs last, so the instalment and first-amount visibility finally follow the
                // loaded Egyszerif value, whatever the branch above set.
                setEgyszeriVisible();

                return true;
            }
            catch (Exception)
            {
                throw new  EllatasOtthonteremtesiTam.InvalidEllatasException();
            }
          
        }

        /// <summary>
        /// Event subscriptions are not kept between requests, so every browse button and popup is
        /// wired again on each load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Marks these labels as required.
            Control_Functions.setKotelezo(LabelUgyfelID, LabelSzulIdo, LabelAnyjaNeve,
                 LabelLakohely, LabelGyamHiv, LabelHatarozatSzam, LabelOsszeg,
                 LabeldsFelhasznalasiCel, LabelHatTipus, LabelEgyszeri);
            // Each browse control is told which controls to fill when a row is picked; the client
            // browse fills the five detail boxes as well as the pair.
            this.BrowseControlUgyfelBrowse.setTargetMyControl(TextBoxInPairsUgyfelID, TextBoxDBSzulNev,TextBoxDBSzulIdo, TextBoxDBAnyjaNeve,TextBoxDBLakohely, TextBoxDBTartHely);
            this.BrowseControlUtogondozoBrowse.setTargetMyControl(TextBoxInPairsUtogondozo, TextBoxDBSzekhely);
            this.BrowseControlPFelvUgyfelIDBrowse.setTargetMyControl(TextBoxInPairsPFelvUgyfelID, TextBoxInPairsPFelvUszulido);
            this.BrowseControlPfelvJogiSzemelyIDBrowse.setTargetMyControl(TextBoxInPairsPFelvJogiSzemelyID);

            this.BrowseControlUgyfelBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNUgyfelBrowse_Click);
            this.BrowseControlUtogondozoBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNUtoGondozoBrowse_Click);
            this.BrowseControlPFelvUgyfelIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNPFelvUgyfelID_Click);
            this.BrowseControlPfelvJogiSzemelyIDBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNPfelvJogiSzemely_Click);

            this.BrowseControlGyamHivBrowse.getImageButtonBrowse().Click += new ImageClickEventHandler(BTNGyHivBrowse_Click);

            // The repayment browse goes through the master control with BTNVisszafiz_Click, and
            // its tooltip reads "Visszafizetés".
            MyMasterControl.addEventToControl(this.BrowseControlVisszafizBrowse,BTNVisszafiz_Click, false);            
            this.BrowseControlVisszafizBrowse.getImageButtonBrowse().ToolTip = "Visszafizetés";

            this.DropDownListEgyszeri.SelectedIndexChanged += new EventHandler(DropDownListEgyszeri_SelectedIndexChanged);

         
            // Both address popups are bound to a button and pair, a table and a key column, plus
            // the panels they work with.
            this.PopupCimHely.myInit(this.InputPairsButtonTelepulesNev.GetButton, "CimTelepules", this.InputPairsButtonTelepulesNev.GetPairs, "TelepulesID"
                , new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN(), this.MyMasterControl.getPanelBTN() });

            this.PopupUtca.myInit(this.InputPairsButtonUtcaNev.GetButton, "CimUtca", this.InputPairsButtonUtcaNev.GetPairs, "UtcaID"
                , new System.Web.UI.WebControls.Panel[] { this.PanelAdatok, this.MyMasterControl.getPanelBTN()});

            // The block is shown only when the selected value is exactly "F".
            Divegszerifolyamatos.Visible = DropDownListEgyszeri.SelectedValue.ToString() == "F";
        }

        /// <summary>
        /// Runs late in the page cycle, after postback values and events, so the labels reflect the
        /// final decision date.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            // This compares the item text rather than the value; a match with "F" forces the
            // instalment box visible.
            if (DropDownListEgyszeri.SelectedItem.Text == "F")
            {
                TextBoxDBReszlet.Visible = true;
                LabelReszlet.Visible = true;

            }

            // The labels change only when a decision date is entered: a decision year before 2018
            // gives "Jogerős:" and a later one gives "Végleges:". Both the admission and the
            // termination pickers follow the admission decision date.
            if (InputDateHatarozatKelte.GetTextBoxDB.Text != String.Empty)
            {
                if (InputDateHatarozatKelte.Date.Year < 2018)
                {
                    InputDateHatarozatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateHatarozatJogeros.LabelDate = "Végleges:";
                }

                if (InputDateHatarozatKelte.Date.Year < 2018)
                {
                    InputDateMegsz_HatJogero.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateMegsz_HatJogero.LabelDate = "Végleges:";
                }
            }
        }

        /// <summary>
        /// Does the same work as setEgyszeriVisible, but on a user change of the dropdown: any
        /// value not starting with "E" shows the instalment and first-amount fields.
        /// </summary>
        void DropDownListEgyszeri_SelectedIndexChanged(object sender, EventArgs e)
        {
            LabelReszlet.Visible = !getDropDownListEgyszeri.SelectedValue.StartsWith("E");
            TextBoxDBReszlet.Visible = LabelReszlet.Visible;
            LabelElsoOsszeg.Visible = LabelReszlet.Visible;
            TextBoxDBElsoOsszeg.Visible = LabelReszlet.Visible;
        }

        /// <summary>
        /// Must be called by the hosting page before Page_Load, so that the fields used there and
        /// in the handlers are set.
        /// </summary>
        public void myInit(WinIKSZ _MyMasterPage, System.Web.UI.Page _source)
        {
            MyMasterPage = _MyMasterPage;
            source = _source;

            // Each browse button and address button is registered with the master control so that
            // its clicks are handled by it.
            MyMasterControl = MyMasterPage.getMasterControl();
            this.MyMasterControl.addEventToControl(this.BrowseControlUgyfelBrowse);
            this.MyMasterControl.addEventToControl(this.BrowseControlUtogondozoBrowse);
            this.MyMasterControl.addEventToControl(this.BrowseControlPFelvUgyfelIDBrowse);
            this.MyMasterControl.addEventToControl(this.BrowseControlPfelvJogiSzemelyIDBrowse);
            this.MyMasterControl.addEventToControl(this.InputPairsButtonTelepulesNev.GetButton);
            this.MyMasterControl.addEventToControl(this.InputPairsButtonUtcaNev.GetButton);
            this.MyMasterControl.addEventToControl(this.BrowseControlGyamHivBrowse);

            // The repayment popup gets the payment date, the FelvetelID and its message control
            // only when a loaded record has a transaction. The visibility set by loadEllatas or
            // resetControls decides this.
            if (this.BrowseControlVisszafizBrowse.Visible)
                ViszFizPopupBase.myInit(this.MyMasterPage, InputDateFolyositasDatum.GetTextBoxDB.Text, TextBoxDBFelvetelID.Text, MessageControlVissza);
        }
        #endregion

        /// <summary>
        /// Opens the repayment popup initialised in myInit.
        /// </summary>
        protected void BTNVisszafiz_Click(object sender, EventArgs e)
        {
            ViszFizPopupBase.showPayBack();
        }
        /// <summary>
        /// Form állapotba helyezi a control objektumait de csakis az ellatasokhoz tartozó tabra vonatkozóan (right) mutat is pár dolgot
        /// </summary>
        /// <returns>Tartalom törlése megtörtént-e</returns>
        public bool resetControls() 
        {
            // Clears every control inside PanelAdatok; the lines below then set what differs from
            // the cleared state.
            kozszolgalati.Classes.Controls_Muveletek.ControlDefaultRecursive(this.PanelAdatok, 1);

            Ingatlan.Visible = true;
            TextBoxDBElsoOsszeg.Visible = LabelElsoOsszeg.Visible = false;
            TextBoxDBReszlet.Visible = LabelReszlet.Visible = false;
            // The instalment box is enabled again, because loadEllatas disables it on records that
            // are not "E".
            this.TextBoxDBReszlet.Enabled = true;
            BrowseControlVisszafizBrowse.Visible = false;
            RBIdegenites.SelectedIndex = 1;

            // Passing true also preselects the own organisation in DropDownListGyamHiv; a false
            // result means the form is cleared but the defaults could not all be set.
            bool retValue = this.defaultValue(true);
            if (!retValue)
            {
                return retValue;
            }

            return true;
        }
        #region Getter

        /// <summary>
        /// These three pairs expose the identifier fields as text and as controls for the hosting
        /// page.
        /// </summary>
        public string TextSimpleEllatasAzon
        {
            get { return InputTextSimpleEllatasAzon.Text; }
            set { InputTextSimpleEllatasAzon.Text = value; }
        }
        public string TextSimpleMegallapitAzon
        {
            get { return InputTextSimpleMegallapitAzon.Text; }
            set { InputTextSimpleMegallapitAzon.Text = value; }
        }
        public string TextSimpleMegszAzon
        {
            get { return InputTextSimpleMegszAzon.Text; }
            set { InputTextSimpleMegszAzon.Text = value; }
        }
        public kozszolgalati.pages.UserControls.InputTextSimple InputTextEllatasAzon => InputTextSimpleEllatasAzon;

        public kozszolgalati.pages.UserControls.InputTextSimple InputTextMegallapitAzon => InputTextSimpleMegallapitAzon;

        public kozszolgalati.pages.UserControls.InputTextSimple InputTextMegszAzon => InputTextSimpleMegszAzon;
        #endregion

        

        
        /// <summary>
        /// Setting this property also toggles BreakLine5, so the spacing disappears together with
        /// the block.
        /// </summary>
        public bool IsPTellVisible { get { return PtellDataBAsic.Visible; } set { PtellDataBAsic.Visible = BreakLine5.Visible = value; } }
        public kozszolgalati.pages.UserControls.SpecialControls.PtellData UserControlPtellData => PtellDataBAsic;

        /// <summary>
        /// LoadUtogondozoiEllatas fills these two dates from the most recent aftercare row.
        /// </summary>
        public string DateUtogondEllKezdete
        {
            get { return InputDateUtogondEllKezdete.GetTextBoxDB.Text; }
            set { InputDateUtogondEllKezdete.GetTextBoxDB.Text = value; }
        }
        public string DateUtogondEllVege
        {
            get { return InputDateUtogondEllVege.GetTextBoxDB.Text; }
            set { InputDateUtogondEllVege.GetTextBoxDB.Text = value; }
        }

        /// <summary>
        /// Runs on the caller's open connection. With ORDER BY Kezdete DESC, rows[0] is the latest
        /// start; when no row exists, both dates keep their current text.
        /// </summary>
        public void LoadUtogondozoiEllatas(SqlConnection con)
        {
            string SQL = string.Format(@"SELECT Kezdete,Vege FROM GyHivUtogondozoiMain WHERE UgyfelID={0} ORDER BY Kezdete DESC", sqlId(TextBoxInPairsUgyfelID.TextId));
            var dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, SQL);
            if (dt != null && dt.Rows.Count > 0)
            {
                DateUtogondEllKezdete =  dt.Rows[0]["Kezdete"].ToString().ToDateFormat(true);
                DateUtogondEllVege =  dt.Rows[0]["Vege"].ToString().ToDateFormat(true);
            }
        }



        /// <summary>
        /// Works in two clicks. In browse mode it opens the client search popup with a filter and
        /// locks the panels. The next click unlocks them and takes the picked id from the session.
        /// </summary>
        protected void BTNUtoGondozoBrowse_Click(object sender, EventArgs e)
        {
            if (this.MyMasterPage == null || this.source == null)
            {
                return;
            }

            if (BrowseControlUtogondozoBrowse.isBrowseMode(sender))
            {
                // új fül kell hogy legyen, azon keresünk
                MasterControl.SzukitesFirstSt(source, TextBoxInPairsUtogondozo, "u.ugyfelid");
                // The PARS_TIPUSID=D query parameter narrows the popup; a width of 1000 and a
                // height of 670 are given as pixels.
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(source, "../../../pages/Common/common_pages/UgyfelGyam.aspx?PARS_TIPUSID=D&MODAL=1", 1000, 670);
                BrowseControlUtogondozoBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), false);
            }
            else
            {
                BrowseControlUtogondozoBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), true);
                // The picked id is read under the session key derived from "SzeUgyfel", the same
                // key the client popup uses.
                if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(Page, MasterControl.getRowSelectedIdNameStat("SzeUgyfel")))
                {
                    string _SelectedId = Fuggvenyek.SessionFunctions.popSelectedID(Page, MasterControl.getRowSelectedIdNameStat("SzeUgyfel"));
                    TextBoxInPairsUtogondozo.loadData(_SelectedId);
                    if (TextBoxInPairsUtogondozo.Text.Equals(string.Empty))
                    {
                        this.TextBoxDBSzekhely.Text = "";
                    }
                    else
                    {
                        // Looks up the first address of the chosen client whose type name matches
                        // that text. The result is the postal code and settlement, or an empty
                        // string when these are NULL.
                        string SQL = @"SELECT TOP 1 U.UgyfelID, ISNULL( CT1.IrSzam+' '+CT1.TelepulesNev,'') Szekhely FROM SzeUgyfel U LEFT OUTER JOIN SzeUgyfelCim UC1 on (UC1.UgyfelID = U.UgyfelID ) LEFT OUTER JOIN CimTelepules CT1 on (CT1.TelepulesID = UC1.TelepulesID) LEFT OUTER JOIN CimTipus CT on (CT.ID = UC1.CimTipusID) WHERE U.ugyfelid={0} AND CT.Megnevezes LIKE 'Székhely/elérhetőségi hely'";
                        SQL = string.Format(SQL, sqlId(TextBoxInPairsUtogondozo.TextId));
                        DataRowCollection rows = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(SQL, null, null, true);
                        // The seat field is cleared when the client has no such address.
                        if (rows == null || rows.Count == 0)
                        {
                            TextBoxDBSzekhely.Text = "";
                        }
                        else
                        {
                            TextBoxDBSzekhely.Text = rows[0]["Szekhely"].ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same two-click pattern as the aftercare browse. On return, one connection
        /// serves the pair load and the aftercare dates, and then refresh fills the remaining
        /// details.
        /// </summary>
        protected void BTNUgyfelBrowse_Click(object sender, EventArgs e)
        {
            if (this.MyMasterPage == null || this.source == null)
            {
                return;
            }
            if (BrowseControlUgyfelBrowse.isBrowseMode(sender))
            {
                // új fül kell hogy legyen, azon keresünk
                MasterControl.SzukitesFirstSt(source, TextBoxInPairsUgyfelID, "u.ugyfelid");
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(source, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1", 1000, 670);
                BrowseControlUgyfelBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), false);
            }
            else
            {
                BrowseControlUgyfelBrowse.setBrowseModeAll(sender, PanelAdatok, MyMasterControl.getPanelBTN(), true);
                if (!Fuggvenyek.SessionFunctions.isSelectedIDNull(Page, MasterControl.getRowSelectedIdNameStat("SzeUgyfel")))
                {
                    string _SelectedId = Fuggvenyek.SessionFunctions.popSelectedID(Page, MasterControl.getRowSelectedIdNameStat("SzeUgyfel"));
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(System.Data.ConnectionState.Open))
                        {
                            con.Open();
                        }
                        TextBoxInPairsUgyfelID.loadData(con, _SelectedId);
                        LoadUtogondozoiEllatas(con);
                    }
                    // refresh runs after the connection is disposed and uses its own query. Should
                    // the picked client no longer exist, it clears the form.
                    refresh();
                }
            }
        }
        /// <summary>
        /// browseWindow handles both clicks itself. The code after it acts only on the returning
        /// click, when the requester pair got a name.
        /// </summary>
        protected void BTNPFelvUgyfelID_Click(object sender, EventArgs e)
        {
            bool insertMode = true;
            if (!this.BrowseControlPFelvUgyfelIDBrowse.isBrowseMode(sender))
            {
                insertMode = false;
            }
            MasterControl.SzukitesFirstSt(source, TextBoxInPairsPFelvUgyfelID, "u.ugyfelid");
            this.BrowseControlPFelvUgyfelIDBrowse.browseWindow(source, sender, "../../../../pages/Common/common_pages/UgyfelGyam.aspx?MODAL=1",
                this.PanelAdatok, "SzeUgyfel", TextBoxInPairsPFelvUgyfelID, null, null,
                this.MyMasterControl.getPanelBTN(), true, true, 1000, 670);

            // A picked person clears the legal-entity pair and loads the birth date. The validator
            // groups are also swapped, so only the person is required.
            if (!insertMode && TextBoxInPairsPFelvUgyfelID.Text.Length > 0)
            {
                this.TextBoxInPairsPFelvJogiSzemelyID.resetData();
                this.TextBoxInPairsPFelvUszulido.loadData(TextBoxInPairsPFelvUgyfelID.TextId);

                this.RequiredFieldValidatorPFelvUgyfelID.ValidationGroup = "InsAlapData";
                this.RequiredFieldValidatorPFelvJogiSzemelyID.ValidationGroup = "InsAlapData2";
            }
        }

        /// <summary>
        /// This mirrors the person handler. Picking a legal entity clears the person and birth-date
        /// pairs and makes the entity the required one.
        /// </summary>
        protected void BTNPfelvJogiSzemely_Click(object sender, EventArgs e)
        {
            bool insertMode = true;
            if (!this.BrowseControlPfelvJogiSzemelyIDBrowse.isBrowseMode(sender))
            {
                insertMode = false;
            }
            MasterControl.SzukitesFirstSt(source, TextBoxInPairsPFelvJogiSzemelyID, "jsz.JogiSzemelyID");

            this.BrowseControlPfelvJogiSzemelyIDBrowse.browseWindow(source, sender, "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?MODAL=1",
            this.PanelAdatok, "JogiSzemely", TextBoxInPairsPFelvJogiSzemelyID, null, null,
            this.MyMasterControl.getPanelBTN(), true, true, 1000, 670);

            if (!insertMode && TextBoxInPairsPFelvJogiSzemelyID.Text.Length > 0)
            {
                this.TextBoxInPairsPFelvUgyfelID.resetData();
                this.TextBoxInPairsPFelvUszulido.resetData();

                this.RequiredFieldValidatorPFelvUgyfelID.ValidationGroup = "InsAlapData2";
                this.RequiredFieldValidatorPFelvJogiSzemelyID.ValidationGroup = "InsAlapData";
            }
        }
        /// <summary>
        /// Opens the organisation list narrowed by the PK_JOGISZ key. The pick is written into
        /// DropDownListGyamHiv, which is bound to dsGyamHiv.
        /// </summary>
        private void BTNGyHivBrowse_Click(object sender, ImageClickEventArgs e)
        {
            MasterControl.SzukitesFirstSt(source, DropDownListGyamHiv, GyHivCommon.PK_JOGISZ);
            this.BrowseControlGyamHivBrowse.browseWindow(source, sender, GyHivCommon.PAGE_GYAMHAT,
                this.PanelAdatok, GyHivCommon.TABLE_JOGISZ, DropDownListGyamHiv, this.dsGyamHiv, null,
                this.MyMasterControl.getPanelBTN(), true, true, 1000, 670);
        }

        /// <summary>
        /// nyilvdate must be a date that DateTime.Parse accepts in the current culture, because it
        /// is parsed unconditionally later on.
        /// </summary>
        public bool beforePost(string nyilvdate)
        {
            // In the CsakKerelem state no checks run and saving may go ahead.
            if (!DivEllatas.Visible)
            {
                return true;
            }
            // beforePostEllatas always returns true, so the && never skips beforePostEllatasPlus;
            // its only effect is to sync the Megszunt checkbox.
            return beforePostEllatas() && beforePostEllatasPlus(nyilvdate);
        }

        private bool beforePostEllatas()
        {
            // A termination decision number marks the record as ended; an empty or blank one
            // unmarks it.
            if (TextBoxMegszHat.Text.Trim().Length > 0)
            {
                GraphicalCheckBoxMegszunt.Checked = true;
            }
            else
            {
                GraphicalCheckBoxMegszunt.Checked = false;
            }
            return true;
        }

        /// <summary>
        /// Checks run in a fixed order; the first failure shows its message on the master page and
        /// returns false. A decision date that is empty or cannot be parsed throws here instead of
        /// returning.
        /// </summary>
        private bool beforePostEllatasPlus(string nyilvdate)
        {
            // Index 0 of both dropdowns counts as not chosen; defaultValue leaves
            // DropDownListEgyszeri at that index.
            if (DropDownListHatTipus.SelectedIndex == 0)
            {
                MyMasterPage.setLBLMessage("Kötelező megadni az 'A döntés formája' beviteli mezőt!", false);
                return false;
            }
            if (DropDownListEgyszeri.SelectedIndex == 0)
            {
                MyMasterPage.setLBLMessage("Kötelező megadni az 'Egyszeri/Foylamatos' beviteli mezőt!", false);
                return false;
            }

            // For example, a registration date one day after the decision date is rejected.
            DateTime dtNyilv = DateTime.Parse(nyilvdate);
            if (dtNyilv > DateTime.Parse(InputDateHatarozatKelte.GetTextBoxDB.Text))
            {
                MyMasterPage.setLBLMessage("'A nyilvántartásba vétel időpontja' nem lehet nagyobb mint a 'Határozat kelte'!", false);
                return false;
            }
            // The later date checks apply only when the optional date on their right-hand side is
            // filled.
            if (InputDateHatarozatJogeros.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateHatarozatKelte.GetTextBoxDB.Text) > DateTime.Parse(InputDateHatarozatJogeros.GetTextBoxDB.Text))
            {
                MyMasterPage.setLBLMessage("'A határozat kelte' nem lehet nagyobb mint a 'Határozat véglegessége'!", false);
                return false;
            }
            if (InputDateElszamolasIdeje.GetTextBoxDB.Text.Length > 0 && InputDateHatarozatJogeros.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateHatarozatJogeros.GetTextBoxDB.Text) > DateTime.Parse(InputDateElszamolasIdeje.GetTextBoxDB.Text))
            {
                MyMasterPage.setLBLMessage("'A határozat véglegesége' nem lehet nagyobb mint a 'Elszámolás ideje'!", false);
                return false;
            }

            try 
            {
                // A payment date later than the termination date pulls the termination date up to
                // the payment date. The check at 704 then passes for that case, and parse errors
                // are ignored.
                if (IsEgyszeri 
                    && !string.IsNullOrWhiteSpace(InputDateFolyositasDatum.Text) 
                    && !string.IsNullOrWhiteSpace(InputDateMegszKelte.Text)
                    && this.InputDateFolyositasDatum.Date > this.InputDateMegszKelte.Date)
                {
                    InputDateMegszKelte.Text = InputDateFolyositasDatum.Text;
                }
            }
            catch(Exception) { }

            if (InputDateMegszKelte.GetTextBoxDB.Text.Length > 0 && InputDateFolyositasDatum.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateFolyositasDatum.GetTextBoxDB.Text) > DateTime.Parse(InputDateMegszKelte.GetTextBoxDB.Text))
            {
                MyMasterPage.setLBLMessage("'A folyósítás dátuma' nem lehet nagyobb mint a 'Megszüntetés kelte'!", false);
                return false;
            }
            // These checks cover only saved records (FelvetelID filled) whose Egyszeri checkbox is
            // not checked.
            if (TextBoxDBFelvetelID.Text.Length > 0 && !GraphicalCheckBoxEgyszeri.Checked)
            {
                if (InputDateMegszKelte.GetTextBoxDB.Text.Length > 0 && InputDateHatarozatJogeros.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateHatarozatJogeros.GetTextBoxDB.Text) > DateTime.Parse(InputDateMegszKelte.GetTextBoxDB.Text))
                {
                    MyMasterPage.setLBLMessage("'A határozat véglegessége' nem lehet nagyobb mint a 'Megszüntetés kelte'!", false);
                    return false;
                }
                // A termination number without a termination date is rejected; beforePostEllatas
                // has already marked the record as ended from that number.
                if (TextBoxMegszHat.Text.Trim().Length > 0 && InputDateMegszKelte.GetTextBoxDB.Text.Trim().Length==0)
                {
                    MyMasterPage.setLBLMessage("Ha a 'Megszüntetés határozat száma' ki van töltve, akkor 'Megszüntetés kelte' is kitöltendő!", false);
                    return false;
                }

                // When both requesters are filled, the message goes to MessageControlPFelvID
                // rather than to the master page label.
                if (this.TextBoxInPairsPFelvJogiSzemelyID.TextId.ToString() != "" && this.TextBoxInPairsPFelvUgyfelID.TextId.ToString() != "")
                {
                    this.MessageControlPFelvID.myInitPage(false, "A Felvételre jogosult személy és jogiszemély közül csak az egyik adható meg", "640");
                    return false;
                }

                
            }

            return true;
        }

        /// <summary>
        /// FelvetelID is placed into the SQL text as given. The amount goes through sqlNum, so
        /// "12000" becomes 12000 and an unparsable amount becomes NULL.
        /// </summary>
        public string updateElleloirasSQL(string FelvetelID, bool folyamatos)
        {
            string elleloirasSQL = "";
            if (!folyamatos)
            {                
                // Updating a one-off grant deletes every existing schedule row for this admission
                // and inserts a single row dated on the payment date, as at insert time. A
                // recurring grant returns an empty string and its rows
                // are left untouched.
                elleloirasSQL = string.Format("DELETE EllEloiras WHERE FelvetelID={0};", FelvetelID) +
                        string.Format(@"INSERT INTO EllEloiras (FelvetelID,EloirasDatum,PenzOsszeg,PenznemID) SELECT {0},'{1}',{2},penznemid FROM penznem WHERE [default]=1", FelvetelID, sqlStr(InputDateFolyositasDatum.GetTextBoxDB.Text), sqlNum(TextBoxDBOsszeg.Text));
            }

            return elleloirasSQL;
        }

        /// <summary>
        /// For a recurring grant the result is one or two EllEloiras inserts, depending on the
        /// first amount; otherwise it is one insert with TextBoxDBOsszeg on the payment date.
        /// </summary>
        public string insertElleloirasSQL(string FelvetelID, bool folyamatos)
        {
            string elleloirasSQL = "";
            if (folyamatos)
            {
                // Two rows are attempted only when the first-amount box is visible and filled,
                // which setEgyszeriVisible ties to a dropdown value not starting with "E".
                if (TextBoxDBElsoOsszeg.Visible)
                {
                    if (TextBoxDBElsoOsszeg.Text.Length > 0)
                    {
                        try {
                            // Any exception from here, including an unparsable date, leaves
                            // elleloirasSQL empty, so the single-row fallback below is used.
                            DateTime oneMonthNext = Fuggvenyek.StringFunctions.DateAndAgeFunctions.getNextMonth<string, DateTime>(InputDateFolyositasDatum.GetTextBoxDB.Text, true);
                            // Two rows fit when there is no termination date, or when the last day
                            // of the termination month is not before oneMonthNext. With a first
                            // amount of 20000 and an instalment of 5000, this gives 20000 on the
                            // payment date and 5000 on the first day of oneMonthNext.
                            if (InputDateMegszKelte.GetTextBoxDB.Text.Length == 0 || InputDateMegszKelte.GetTextBoxDB.Text.ToDate().ToLastDay() >= oneMonthNext)
                            {
                                elleloirasSQL = string.Format(@"INSERT INTO EllEloiras (FelvetelID,EloirasDatum,PenzOsszeg,PenznemID) SELECT {0},'{1}',{2},penznemid FROM penznem WHERE [default]=1;", FelvetelID, sqlStr(InputDateFolyositasDatum.GetTextBoxDB.Text), sqlNum(TextBoxDBElsoOsszeg.Text)) +
                                string.Format(@"INSERT INTO EllEloiras (FelvetelID,EloirasDatum,PenzOsszeg,PenznemID) SELECT {0},'{1}',{2},penznemid FROM penznem WHERE [default]=1;", FelvetelID, sqlStr(oneMonthNext.ToFirstDayStr()), sqlNum(TextBoxDBReszlet.Text));
                            }
                            else
                            {
                                // The thrown exception is caught just below; its only role is to
                                // skip straight to the single-row fallback.
                                throw new Exception("Nem fér bele két előírás az intervallumba");
                            }
                                
                        }
                        catch (Exception)    //Ha nem sikeres, akkor csak 1 db előírást insertálunk.
                        {  }
                    }
                }

                // The fallback writes one row with the instalment amount on the payment date. The
                // first amount is not used in that row.
                if (elleloirasSQL == "" || TextBoxDBElsoOsszeg.Text.Length == 0)
                {
                    elleloirasSQL = string.Format(@"INSERT INTO EllEloiras (FelvetelID,EloirasDatum,PenzOsszeg,PenznemID) SELECT {0},'{1}',{2},penznemid FROM penznem WHERE [default]=1", FelvetelID, sqlStr(InputDateFolyositasDatum.GetTextBoxDB.Text), sqlNum(TextBoxDBReszlet.Text));
                }
            }
            else
            {
                // This one-row form is the same row that updateElleloirasSQL writes after its
                // delete.
                elleloirasSQL = string.Format(@"INSERT INTO EllEloiras (FelvetelID,EloirasDatum,PenzOsszeg,PenznemID) SELECT {0},'{1}',{2},penznemid FROM penznem WHERE [default]=1", FelvetelID, sqlStr(InputDateFolyositasDatum.GetTextBoxDB.Text), sqlNum(TextBoxDBOsszeg.Text));
            }

            return elleloirasSQL;
        }

        /// <summary>
        /// Called at the end of loadEllatas; it uses the same rule as the dropdown's change
        /// handler.
        /// </summary>
        public void setEgyszeriVisible()
        {
            LabelReszlet.Visible = !getDropDownListEgyszeri.SelectedValue.StartsWith("E");
            LabelElsoOsszeg.Visible = LabelReszlet.Visible;
            TextBoxDBElsoOsszeg.Visible = LabelReszlet.Visible;
            TextBoxDBReszlet.Visible = LabelReszlet.Visible;
        }

        /// <summary>
        /// These three getters walk the same PanelAdatok with different table names. One panel thus
        /// feeds GyHivOtthonTerTam, EllFelvetel and SzeIngatlanCim.
        /// </summary>
        public TempTables.SqlData getTamogatasPlusData()
        {
            return TempTables.SqlData.dataGenerateRecursive(this.PanelAdatok, "GyHivOtthonTerTam");
        }

        public TempTables.SqlData getTamogatas()
        {
            return TempTables.SqlData.dataGenerateRecursive(this.PanelAdatok, "EllFelvetel");
        }

        public TempTables.SqlData getIngatlanCim()
        {
            return TempTables.SqlData.dataGenerateRecursive(this.PanelAdatok, "SzeIngatlanCim");
        }
    }
}
