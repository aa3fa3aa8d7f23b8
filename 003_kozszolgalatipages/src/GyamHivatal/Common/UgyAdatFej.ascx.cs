/*
 * Drives a Web Forms user control for editing a case's header data and one request record stored
 * in table GyHivKerelemMain. Page_Init runs init, which fills the dropdowns from SQL or from
 * ListaData arrays; which arrays it uses depends on the CsakHivatalbol/CsakKerelembol flags and on
 * the IntKod code flags. Page_Load wires the change handlers and browse buttons. The host page
 * then calls KerelemInit and initPanelsEngedelyezes, and uses loadKerelem and saveKerelem to move
 * the request row between the database and the controls. OnInditasChange, OnAllapotChange and
 * OnDontesChange keep panel visibility, required fields and enabled state in step with the
 * selected dropdown values.
 */
using BelneDex;
using Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class UgyAdatFej : System.Web.UI.UserControl, IDataPanelUserControl
    {
        private static readonly string VIEWS_CSAKHIV = "csakhivatal";

        /// <summary>
        /// Restricts the control to the office-started case ("H"). The flag is kept in ViewState,
        /// so it survives postbacks, and it reads false until it is first set. The setter also
        /// flips the two submitter panels right away.
        /// </summary>
        public bool CsakHivatalbol
        {
            get { return ViewState[VIEWS_CSAKHIV] != null && (bool)ViewState[VIEWS_CSAKHIV]; }
            set
            {
                ViewState[VIEWS_CSAKHIV] = value;
                PanelHivatal.Visible = value;
                PanelBenyujto.Visible = !value;
            }
        }

        public Panel GetPanelHivatal { get { return PanelHivatal; } }
        public kozszolgalati.pages.UserControls.Popup GetPopup { get { return PopupBenyujto; } }

        private static readonly string VIEWS_CSAKKER = "csakkerelem";

        /// <summary>
        /// Mirror of CsakHivatalbol for the request-started case ("K"). If both flags are set,
        /// OnInditasChange applies CsakHivatalbol last, so that one wins for visibility.
        /// </summary>
        public bool CsakKerelembol
        {
            get { return ViewState[VIEWS_CSAKKER] != null && (bool)ViewState[VIEWS_CSAKKER]; }
            set
            {
                ViewState[VIEWS_CSAKKER] = value;
                PanelHivatal.Visible = !value;
                PanelBenyujto.Visible = value;
            }
        }
        /// <summary>
        /// The setter shows or hides the registration panel, both submitter panels, the decision
        /// dropdown and a line break together. The getter reads only PanelIktatasAdatok1.
        /// </summary>
        public bool KerelemVisible { get { return PanelIktatasAdatok1.Visible; } set { Control_Functions.setControlsVisible(value, PanelIktatasAdatok1, PanelHivatal, PanelBenyujto, InputDropDownDontesID, BreakLine2); } }

        /// <summary>
        /// Same "L"/"I" test that OnAllapotChange uses to enable the closing date.
        /// </summary>
        public bool IsLezart { get { return new string[] { "L", "I" }.Contains(InputDropDownEljarasAllapot.Value); } }

        /// <summary>
        /// Derived from the visibility of the state dropdown rather than stored. Setting true hides
        /// the state dropdown and the closing date and sets Kotelezo to 0 on the closing date.
        /// Setting false shows them again but leaves Kotelezo as it is.
        /// </summary>
        public bool Eseti
        {
            get { return !InputDropDownEljarasAllapot.Visible; }
            set
            {
                Control_Functions.setControlsVisible(!value, InputDropDownEljarasAllapot, InputDateLezarasDatum);
                InputDateLezarasDatum.Kotelezo = 0;
            }
        }

        /// <summary>
        /// Cuts the arrival date text to one character less than the current culture's short date
        /// string. For example, if today's short date is 12 characters, the text keeps its first
        /// 11. Substring needs the text to be at least that long.
        /// </summary>
        public void setBeerkezesDatuma()
        {
            if (String.IsNullOrEmpty(InputDateDatum.Text))
                return;
            InputDateDatum.Text = InputDateDatum.Text.Substring(0, DateTime.Today.ToShortDateString().Length - 1);
        }



        public TextBoxDB GetBeerkezesControl { get { return InputDateDatum.GetTextBoxDB; } }
        public DropDownList MeginditvaControl { get { return InputDropDownMeginditva.GetControl; } }
        /// <summary>
        /// The getter always returns true. The setter maps true to Kotelezo 0 and false to Kotelezo
        /// 1. DisabledEljarasAllapotControl below works the same way on the state dropdown.
        /// </summary>
        public bool DisabledMeginditvaControl { get { return true; } set { InputDropDownMeginditva.Kotelezo = value ? 0 : 1; } }
        public DropDownList EljarasAllapotControl { get { return InputDropDownEljarasAllapot.GetControl; } }
        public bool DisabledEljarasAllapotControl { get { return true; } set { InputDropDownEljarasAllapot.Kotelezo = value ? 0 : 1; } }
        public bool VisibleEljarasInditasa { get { return InputDropDownMeginditva.Visible; } set { InputDropDownMeginditva.Visible = value; } }
        public bool VisibleDontesTipusa { get { return InputDropDownDontesID.Visible; } set { InputDropDownDontesID.Visible = value; } }
        public string BeerkezesLabelText { get { return InputDateDatum.LabelDateWithBR; } set { InputDateDatum.LabelDateWithBR = value; } }
        public Panel AdatPanel { get { return APanel; } }
        public bool TartalmaVisible { get { return PanelKerelemTartalma.Visible; } set { PanelKerelemTartalma.Visible = value; } }
        public string GetUgyiratszam { get { return InputTextUgyiratszam.Text; } }

        public GraphicalCheckBox KerelemTartalma1 { get { return GraphicalCheckBoxKerelemIrany1; } }
        public GraphicalCheckBox KerelemTartalma2 { get { return GraphicalCheckBoxKerelemIrany2; } }
        public GraphicalCheckBox KerelemTartalma3 { get { return GraphicalCheckBoxKerelemIrany3; } }

        /// <summary>
        /// Panels enabled or disabled by runDontesChange. The field is not kept in ViewState, so
        /// initPanelsEngedelyezes has to be called on every request.
        /// </summary>
        private Panel[] PanelsEngedelyezes = null;
        /// <summary>
        /// Holds at most one of the three codes below and starts at 0 on each request. Setting a
        /// flag to true overwrites any earlier code. Setting it to false leaves IntKod unchanged,
        /// so a flag cannot be cleared. The flags are read in init during Page_Init, so they must
        /// be set before then, for example through markup attributes.
        /// </summary>
        private int IntKod = 0;

        public bool IsVedelembeVetel
        {
            get { return IntKod == 17003; }
            set { IntKod = value ? 17003 : IntKod; }
        }

        public bool IsGyamsag
        {
            get { return IntKod == 17007; }
            set { IntKod = value ? 17007 : IntKod; }
        }

        public bool IsNevFelugyelet
        {
            get { return IntKod == 17010; }
            set { IntKod = value ? 17010 : IntKod; }
        }

        protected void Page_Init(object sender, EventArgs e)
        {
            init();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers added in code are not kept between requests, so they are attached again on
            // each load.
            EljarasAllapotControl.SelectedIndexChanged += OnAllapotChange;
            MeginditvaControl.SelectedIndexChanged += OnInditasChange;
            Kerelem_Page_Load();
            Page.LoadComplete += Page_LoadComplete;
        }

        /// <summary>
        /// Registered from Page_Load. Once every Load has run, the label of the final-rejection
        /// date is chosen from the year of the rejection date: one text before 2018, another from
        /// 2018 on. Nothing changes when the rejection date is empty.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (InputDateElutasitasDatum.GetTextBoxDB.Text != string.Empty)
            {
                if (InputDateElutasitasDatum.Date.Year < 2018)
                {
                    InputDateElutJogero.LabelDate = "Elutasítás jogerős:";
                }
                else
                {
                    InputDateElutJogero.LabelDate = "Elutasítás végleges:";
                }
            }
        }

        private void init()
        {
            // Lists are built on the first request, and again whenever the start dropdown has lost
            // its items. On other postbacks the lists and selections are left as they were
            // restored.
            if (!IsPostBack || InputDropDownMeginditva.Items.Count == 0)
            {
                if (!IsPostBack)
                {
                    // Only evaluated on the first request; after that the button keeps whatever
                    // visibility it was given then.
                    ButtonTeszt.Visible = Szoc.WinIKSZ.IsAdminStatic(Page);
                }
                Control_Functions.setKotelezo(InputDropDownMeginditva, InputDropDownEljarasAllapot);
                // The administrator list comes from the dropdown's own Sql text, read over a
                // connection that is closed when the using block ends.
                using (SqlConnection connSz = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!connSz.State.Equals(System.Data.ConnectionState.Open))
                    {
                        connSz.Open();
                    }
                    InputDropDownUgyintID.loadFromSql(connSz, InputDropDownUgyintID.Sql);
                }
                InputDropDownEljarasAllapot.loadFromArray(ListaData.Common.EljarasAllapot);

                // With neither restriction flag set, the start options depend on IntKod. The
                // IsGyamsag variant also relabels both submitter labels and hides the relationship
                // row. Any other code, including 0, gets the common list.
                if (!CsakHivatalbol && !CsakKerelembol)
                {
                    if (IsGyamsag)
                    {
                        InputDropDownMeginditva.loadFromArray(ListaData.Gyamsag.Meginditva);
                        LabelBenyujtoID.Text = "Bejelentő természetes személy:";
                        LabelBenyujtoHivatal.Text = "Bejelentő nem természetes személy:";
                        Control_Functions.setControlsVisible(false, LabelRokoniAgID, DropDownListRokoniAgID);
                    }
                    else if (IsNevFelugyelet)
                    {
                        InputDropDownMeginditva.loadFromArray(ListaData.NevFelugy.InditasTipusok);
                    }
                    else
                    {
                        InputDropDownMeginditva.loadFromArray(ListaData.Common.InditasTipusok);
                    }
                }
                else
                {
                    // In restricted mode the list holds only the allowed option; it is preselected
                    // and the dropdown is locked.
                    if (CsakHivatalbol)
                    {
                        InputDropDownMeginditva.loadFromArray(ListaData.Common.InditasTipusok_Hivatal);
                        InputDropDownMeginditva.Value = "H";
                        InputDropDownMeginditva.Enabled = false;
                    }
                    else if (CsakKerelembol)
                    {
                        InputDropDownMeginditva.loadFromArray(ListaData.Common.InditasTipusok_Kerelem);
                        InputDropDownMeginditva.Value = "K";
                        InputDropDownMeginditva.Enabled = false;
                    }
                }
            }


            // Runs on every request, postbacks too, so an eseti case always shows state "L".
            if (Eseti)
            {
                InputDropDownEljarasAllapot.Value = "L";//eseti esetben lezartba "rakódjon le"
            }
            Kerelem_Page_Init();
        }
        /// <summary>
        /// Stores the panels that runDontesChange enables or disables from the decision value.
        /// </summary>
        public void initPanelsEngedelyezes(params Panel[] panels)
        {
            PanelsEngedelyezes = panels;
        }

        /// <summary>
        /// Clears the case header for a new entry. The start value is set before OnInditasChange so
        /// that the right submitter panel shows. The state is set to "F" before the final
        /// OnAllapotChange, which then clears the closing date, makes it optional and leaves it
        /// read-only.
        /// </summary>
        public void resetUgyAlapadatokControls()
        {
            InputDateDatum.reset();

            if (CsakKerelembol)
            {
                InputDropDownMeginditva.Value = "K";
            }
            else if (CsakHivatalbol)
            {
                InputDropDownMeginditva.Value = "H";
            }

            OnInditasChange(null, null);

            InputTextUgyiratszam.reset();
            InputDropDownUgyintID.reset();
            InputDropDownEljarasAllapot.Value = "F";
            InputDateLezarasDatum.reset();
            InputDateLezarasDatum.Enabled = false;

            InputDateDatum.Enabled = true;
            InputDateDatum.ReadOnly = false;
            TextBoxInPairsBenyujtoHivatalID.Enabled = true;
            TextBoxInPairsBenyujtoHivatalID.ReadOnly = false;
            TextBoxInPairsBenyujtoID.Enabled = true;
            TextBoxInPairsBenyujtoID.ReadOnly = false;
            BrowseControlBenyujtoHivatalBrowse.setVisibleControl(true);
            BrowseButtonBenyujtoIDBrowse.CurrentEnabled = true;
            BrowseControlRokoniAgIDBrowse.setVisibleControl(false);
            InputTextUgyiratszam.Enabled = true;
            InputTextUgyiratszam.ReadOnly = false;
            InputDropDownUgyintID.Enabled = true;
            InputDropDownDontesID.Enabled = true;
            InputDateLezarasDatum.ReadOnly = true;

            OnAllapotChange(null, null);
        }

        /// <summary>
        /// Brings panel visibility and closing-date state back in line with the current dropdown
        /// values, for example after values are set in code without raising events.
        /// </summary>
        public void refresh()
        {
            OnInditasChange(null, null);
            OnAllapotChange(null, null);
        }

        /// <summary>
        /// eljárás slezárva|áthelyezve
        /// </summary>
        public void OnAllapotChange(object sender, EventArgs e)
        {
            // Both "L" and "I" enable the closing date and make it required; "I" only changes its
            // label. Any other value clears the date and makes it optional. Because the date is
            // cleared, moving away from "L" or "I" drops a date that was already entered.
            bool isLezarasDatumEngedelyezve = new[] { "L", "I" }.Contains(InputDropDownEljarasAllapot.Value);
            InputDateLezarasDatum.Enabled = isLezarasDatumEngedelyezve;
            InputDateLezarasDatum.ReadOnly = !isLezarasDatumEngedelyezve;
            if (isLezarasDatumEngedelyezve)
            {
                Control_Functions.setKotelezo(InputDateLezarasDatum);
                if (InputDropDownEljarasAllapot.Value.Equals("I"))
                {
                    InputDateLezarasDatum.LabelDateWithBR = "Az áthelyezés$dátuma:";
                }
                else
                {
                    InputDateLezarasDatum.LabelDateWithBR = "A lezárás$dátuma:";
                }
            }
            else
            {
                InputDateLezarasDatum.reset();
                Control_Functions.setOpcionalis(InputDateLezarasDatum);
            }
        }
        /// <summary>
        /// elj inditasa  benyujto|hivatal
        /// </summary>
        public void OnInditasChange(object sender, EventArgs e)
        {
            // Without restrictions, "K" shows only the person submitter panel and "H" shows only
            // the office panel. Any other value hides both. For example, "K" with no flags makes
            // PanelBenyujto visible and PanelHivatal hidden. The two blocks below then force the
            // layout a restriction flag asks for, whatever the dropdown says.
            PanelBenyujto.Visible = !CsakHivatalbol && InputDropDownMeginditva.Value.Equals("K");
            PanelHivatal.Visible = !CsakKerelembol && InputDropDownMeginditva.Value.Equals("H");
            if (CsakKerelembol)
            {
                PanelBenyujto.Visible = true;
                PanelHivatal.Visible = false;
            }
            if (CsakHivatalbol)
            {
                PanelBenyujto.Visible = false;
                PanelHivatal.Visible = true;
            }
        }


        // ====== Kerelem

        private bool IsKerelemEmptyRec
        {
            get
            {
                // True when the registration date, the rejection date and the decision are all
                // left at their empty state. newKerelemRow then inserts nothing.
                return InputDateKIktatasDatum.Text.Equals(string.Empty) && InputDateElutasitasDatum.Text.Equals(string.Empty) && InputDropDownDontesID.SelectedIndex == 0;
            }
        }
        /// <summary>
        /// A substring test. It is true for "A" or "C", and also for "AC" or an empty value,
        /// because every string contains the empty string.
        /// </summary>
        public bool isElutasitva { get { return "AC".Contains(InputDropDownDontesID.Value); } }
        public bool isEljarasMegszunt { get { return "C".Equals(InputDropDownDontesID.Value); } }
        public DropDownList DontesControl { get { return InputDropDownDontesID.GetControl; } }

        [Obsolete("Zsolti setterbe nem igazán jó sql hívás")]
        private string Benyujto
        {
            get
            {
                return TextBoxInPairsBenyujtoID.TextId;
            }
            set
            {
                TextBoxInPairsBenyujtoID.loadDataNullable(value);
                using (SqlConnection connSz = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!connSz.State.Equals(System.Data.ConnectionState.Open))
                    {
                        connSz.Open();
                    }
                    loadBenyujtoAdatai(connSz);
                }
            }
        }

        public string BenyujtoLabelText
        {
            get
            {
                return LabelBenyujtoID.Text;
            }
            set
            {
                LabelBenyujtoID.Text = value;
            }
        }
        /// <summary>
        /// The setter expects a bare pixel count such as "200" and throws on anything int.Parse
        /// rejects. The getter returns the Unit's text, for example "200px", which cannot be fed
        /// back into the setter.
        /// </summary>
        public string BenyujtoTextWidth
        {
            get
            {
                return Convert.ToString(TextBoxInPairsBenyujtoID.Width);
            }
            set
            {
                TextBoxInPairsBenyujtoID.Width = Unit.Pixel(int.Parse(value));
            }
        }

        private string BenyujtoHivatal
        {
            get
            {
                return TextBoxInPairsBenyujtoHivatalID.TextId;
            }
            set
            {
                TextBoxInPairsBenyujtoHivatalID.loadDataNullable(value);
            }
        }

        private void Kerelem_Page_Init()
        {
            // The decision list is filled only on the first request, and only if it is still
            // empty. The IsVedelembeVetel variant uses its own list and sets the dropdown width to
            // 260. The relationship list is loaded with no selection.
            if (!IsPostBack && InputDropDownDontesID.Items.Count == 0)
            {
                if (IsVedelembeVetel)
                {
                    InputDropDownDontesID.loadFromArray(ListaData.VedelembeVetel.DontesTipusok);
                    InputDropDownDontesID.ControlWidth = 260.ToString();
                }
                else
                {
                    InputDropDownDontesID.loadFromArray(ListaData.Common.Kerelem.Dontes);
                }
                loadRokoniAgak(string.Empty);
            }
        }
        private void Kerelem_Page_Load()
        {
            // When the host has supplied a master page through KerelemInit, browse clicks are
            // routed through its master control. Otherwise the image buttons' Click events are
            // handled directly. KerelemInit therefore has to run before this control's Load.
            if (MyMasterPage != null)
            {
                BrowseControlRokoniAgIDBrowse.setTargetMyControl(DropDownListRokoniAgID);
                MyMasterPage.getMasterControl().addEventToControl(BrowseControlRokoniAgIDBrowse, OnRokoniAg, false);
                BrowseControlBenyujtoHivatalBrowse.setTargetMyControl(TextBoxInPairsBenyujtoHivatalID);
                MyMasterPage.getMasterControl().addEventToControl(BrowseControlBenyujtoHivatalBrowse, OnHivatalBrowse, false);
            }
            else
            {
                BrowseControlRokoniAgIDBrowse.setTargetMyControl(DropDownListRokoniAgID);
                BrowseControlRokoniAgIDBrowse.getImageButtonBrowse().Click += OnRokoniAg;
                BrowseControlBenyujtoHivatalBrowse.setTargetMyControl(TextBoxInPairsBenyujtoHivatalID);
                BrowseControlBenyujtoHivatalBrowse.getImageButtonBrowse().Click += OnHivatalBrowse;
            }

            InputDropDownDontesID.GetControl.SelectedIndexChanged += OnDontesChange;

            // Ties the submitter popup to the client table and its key, with the pair textbox as
            // the target. The OK button reloads the submitter's details, and the delete button
            // clears them.
            PopupBenyujto.myInit(BrowseButtonBenyujtoIDBrowse, GyHivCommon.TABLE_UGYFEL, TextBoxInPairsBenyujtoID, GyHivCommon.PK_UGYFEL, PanelBenyujto);
            BrowseButtonBenyujtoIDBrowse.ImageDeleteButton.Click += OnDeleteButton;
            PopupBenyujto.ButtonOK.Click += OnBenyujtoBrowse;
        }

        /// <summary>
        /// Clears only the detail textboxes and the relationship; the pair textbox itself is left
        /// to the browse button.
        /// </summary>
        private void OnDeleteButton(object sender, ImageClickEventArgs e)
        {
            TextBoxBenyusSzul.Text = "";
            TextBoxBenyusAnyus.Text = "";
            TextBoxBenyusCim.Text = "";
            TextBoxBenyusTartHely.Text = "";
            DropDownListRokoniAgID.SelectedIndex = 0;
        }


        private Page page;
        private Panel PanelAdatok;
        private InterfaceMaster MyMasterPage;
        /// <summary>
        /// Stores the host page, the panel used by the browse windows and the optional master page;
        /// all three are kept in fields and not in ViewState. OnRokoniAg and OnHivatalBrowse read
        /// them, and OnHivatalBrowse calls MyMasterPage directly.
        /// </summary>
        public void KerelemInit(Page page, Panel PanelAdatok, InterfaceMaster MyMasterPage)
        {
            this.page = page;
            this.PanelAdatok = PanelAdatok;
            this.MyMasterPage = MyMasterPage;
        }

        private void loadRokoniAgak(string id)
        {
            // Refills the list from SQL on every call, then selects id. An empty id selects the
            // item whose value is empty.
            Control_Functions.fillControl(DropDownListRokoniAgID, GyHivCommon.SQL_FILL_ROKONIAG, "ID", "MEGNEVEZES", true);
            DropDownListRokoniAgID.SelectedValue = id;
        }

        /// <summary>
        /// Locks or unlocks the request fields together. Browse buttons are switched through
        /// CurrentEnabled because they have no ReadOnly property.
        /// </summary>
        public void setLezartKerelem(bool lezart)
        {
            InputDateDatum.ReadOnly = lezart;
            InputDateKIktatasDatum.ReadOnly = lezart;
            InputTextKIktatoSzam.ReadOnly = lezart;
            BrowseControlBenyujtoHivatalBrowse.CurrentEnabled = !lezart;
            BrowseButtonBenyujtoIDBrowse.CurrentEnabled = !lezart;
            BrowseControlRokoniAgIDBrowse.CurrentEnabled = !lezart;
            InputTextElutIkt.ReadOnly = lezart;
            InputDateElutasitasDatum.ReadOnly = lezart;
            InputDateElutJogero.ReadOnly = lezart;
        }

        /// <summary>
        /// Empties the request part of the form. The Benyujto assignment runs its detail lookup
        /// with an empty id. The decision is set to "B" before OnDontesChange, which hides the
        /// rejection panel and re-enables the registered panels unless disableDontesChange was
        /// called.
        /// </summary>
        public void resetKerelemControls()
        {
            InputDateKIktatasDatum.Text = string.Empty;
            InputTextKIktatoSzam.Text = string.Empty;
            Benyujto = string.Empty;
            BenyujtoHivatal = string.Empty;
            Control_Functions.ClearTextBoxes(TextBoxBenyusSzul, TextBoxBenyusAnyus, TextBoxBenyusCim, TextBoxBenyusTartHely);
            DropDownListRokoniAgID.SelectedIndex = 0;
            PanelElutasitas.Visible = false;
            InputTextElutIkt.Text = string.Empty;
            InputDateElutasitasDatum.Text = string.Empty;
            InputDateElutJogero.Text = string.Empty;
            InputDropDownDontesID.Value = "B";//Döntés
            OnDontesChange(null, null);
        }

        private void loadBenyujtoAdatai(SqlConnection con)
        {
            // Runs SQL_UGYFEL_ADATOK_4 with the current submitter id and copies the named result
            // fields into the four detail textboxes.
            SqlViews.fillSqlFieldsToControl(con, SqlViews.SQL_UGYFEL_ADATOK_4, Benyujto,
                new FieldControlPeer("SzulHelyIdo", TextBoxBenyusSzul),
                new FieldControlPeer("AnyjaNeve", TextBoxBenyusAnyus),
                new FieldControlPeer("AllandoCim", TextBoxBenyusCim),
                new FieldControlPeer("THely", TextBoxBenyusTartHely)
            );
        }

        /// <summary>
        /// Marks the case closed and uses the rejection date as the closing date. The state
        /// dropdown is changed without calling OnAllapotChange.
        /// </summary>
        public void Elutasitas()
        {
            InputDropDownEljarasAllapot.Value = "L";
            InputDateLezarasDatum.Text = InputDateElutasitasDatum.Text;
        }
        public void FocusFirst()
        {
            try
            {
                // Any exception from setting focus is swallowed, so a failed focus never stops the
                // page.
                InputTextKIktatoSzam.GetTextBoxDB.Focus();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// An empty id, or an id with no matching row, resets the request fields. getIdVal throws
        /// on an id that is not an integer. Without a connection, DBFuncs runs the query by its own
        /// means. The three dates arrive as text in style 102 (yyyy.mm.dd), and NULLs become empty
        /// strings.
        /// </summary>
        public void loadKerelem(string id, SqlConnection conn)
        {
            if (id.Equals(string.Empty))
            {
                resetKerelemControls();
                return;
            }
            DataRowCollection drc = null;
            string s = string.Format(SQL_KERELEM_SELECT, getIdVal(id));

            if (conn == null)
            {
                drc = DBFuncs.getValueFromSql<DataRowCollection>(s, null, null, true);
            }
            else
            {
                drc = DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, s, null, null, true);
            }
            if (drc == null || drc.Count == 0)
            {
                resetKerelemControls();
                return;
            }
            InputDateKIktatasDatum.Text = drc[0]["IktatasDatum"].ToString();
            InputDateElutasitasDatum.Text = drc[0]["ElutasitasDatum"].ToString();
            InputTextKIktatoSzam.Text = drc[0]["IktatoSzam"].ToString();
            InputTextElutIkt.Text = drc[0]["ElutIktatoSzam"].ToString();

            // The decision is set before OnDontesChange so that the rejection panel and the
            // registered panels follow the loaded value.
            InputDropDownDontesID.Value = drc[0]["DontesID"].ToString();
            OnDontesChange(null, null);

            InputDateElutJogero.Text = drc[0]["ElutJogero"].ToString();
            loadRokoniAgak(drc[0]["RokoniAgID"].ToString());
            // Setting Benyujto also reloads the submitter's detail textboxes from the database.
            Benyujto = string.IsNullOrEmpty(drc[0]["BenyujtoID"].ToString()) ? string.Empty : drc[0]["BenyujtoID"].ToString();
            BenyujtoHivatal = string.IsNullOrEmpty(drc[0]["BenyujtoHivatalID"].ToString()) ? string.Empty : drc[0]["BenyujtoHivatalID"].ToString();
        }

        public string newKerelemRow(SqlConnection con)
        {
            if (IsKerelemEmptyRec)
            {
                return string.Empty; //ha üres nem töltjük ki az elutasitást
            }
            DataRowCollection drc = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                string.Format(SQL_KERELEM_INS,
                                            getVal(Fuggvenyek.StringFunctions.SubString(InputDateKIktatasDatum.Text, 10)), // IktatasDatum 
                                            getVal(Fuggvenyek.StringFunctions.SubString(InputDateElutasitasDatum.Text, 10)),// ElutasitasDatum
                                            getVal(InputTextKIktatoSzam.Text),//IktatoSzam, 
                                            getVal(InputTextElutIkt.Text),//  ElutIktatoSzam, 
                                            getVal(TextBoxInPairsBenyujtoID.TextId),//BenyujtoID
                                            getVal(InputDropDownDontesID.Value),//DontesID
                                            getVal(InputDateElutJogero.Text), // ElutJogero
                                            getVal(DropDownListRokoniAgID.SelectedValue), //RokoniAgID
                                            getVal(TextBoxInPairsBenyujtoHivatalID.TextId) //BenyujtoHivatalID
                                            )
                                            );
            //lekérdezzük a kerelem száma beszúrás után
            return drc[0][0].ToString();
        }

        /// <summary>
        /// Placeholders {0} to {8} take values already run through getVal. They are therefore
        /// either the bare word null or a quoted string.
        /// </summary>
        private static readonly string SQL_KERELEM_INS = "insert into GyHivKerelemMain(IktatasDatum,ElutasitasDatum,IktatoSzam,ElutIktatoSzam,BenyujtoID, DontesID,ElutJogero,RokoniAgID, BenyujtoHivatalID) select {0},{1},{2},{3},{4}, {5},{6},{7},{8} ; select @@identity res";
        /// <summary>
        /// With an empty id this inserts on a fresh connection and returns the new id, or an empty
        /// string if nothing was entered; refresh and Elutasitas do not run in that branch.
        /// Otherwise it updates the row with that id and returns the id unchanged. After the
        /// update, refresh runs before the rejection check, and a rejected decision then closes the
        /// case through Elutasitas.
        /// </summary>
        public string saveKerelem(string id, SqlConnection conn)
        {
            if (id.Equals(string.Empty))
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }
                    return newKerelemRow(con);
                }
            }

            string SQL_KERELEM_UPD = string.Format(SQL_KERELEM_UPD_,
                                                        getIdVal(id),
                                                        getVal(Fuggvenyek.StringFunctions.SubString(InputDateKIktatasDatum.Text, 10)), // IktatasDatum 
                                                        getVal(Fuggvenyek.StringFunctions.SubString(InputDateElutasitasDatum.Text, 10)),// ElutasitasDatum
                                                        getVal(InputTextKIktatoSzam.Text),//IktatoSzam, 
                                                        getVal(InputTextElutIkt.Text),//  ElutIktatoSzam, 
                                                        getVal(TextBoxInPairsBenyujtoID.TextId),//BenyujtoID
                                                        getVal(InputDropDownDontesID.Value),//DontesID
                                                        getVal(InputDateElutJogero.Text), // ElutJogero
                                                        getVal(DropDownListRokoniAgID.SelectedValue), //RokoniAgID
                                                        getVal(TextBoxInPairsBenyujtoHivatalID.TextId) //BenyujtoHivatalID
                                                        );
            if (conn == null)
            {
                DBFuncs.execSql(SQL_KERELEM_UPD);
            }
            else
            {
                DBFuncs.execSqlcon(conn, SQL_KERELEM_UPD);
            }
            refresh();
            if (isElutasitva)
            {
                Elutasitas();
            }
            return id;
        }
        /// <summary>
        /// An empty value becomes the SQL keyword null. Anything else is wrapped in single quotes
        /// with inner quotes doubled, so a'b becomes 'a''b'.
        /// </summary>
        private string getVal(string val)
        {
            if (val.Equals(string.Empty))
                return "null";
            return "'" + val.Replace("'", "''") + "'";
        }
        /// <summary>
        /// Parses the id as a long and prints it back, so only integer text reaches the SQL. For
        /// example, " 42 " becomes "42" and "-5" stays "-5", while "4x" throws a FormatException.
        /// </summary>
        private static string getIdVal(string id)
        {
            return long.Parse(id, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// If no row with id {0} exists, one is first inserted with that explicit identity value.
        /// The following update then always has a row to change.
        /// </summary>
        private static readonly string SQL_KERELEM_UPD_ = " begin " +
                                                     " if not exists (select 0 from GyHivKerelemMain where id={0}) " +
                                                       " begin set identity_insert GyHivKerelemMain on; insert into GyHivKerelemMain (ID) select {0}; set identity_insert GyHivKerelemMain off; end; " +
                                                     " update GyHivKerelemMain set IktatasDatum={1}, ElutasitasDatum={2}, IktatoSzam={3} ,ElutIktatoSzam={4}, BenyujtoID={5}, " +
                                                        " DontesID={6}, ElutJogero={7}, RokoniAgID={8}, BenyujtoHivatalID={9} " +
                                                      " where id={0} " +
                                                    " end;";
        /// <summary>
        /// Skipped after disableDontesChange. That flag is a plain field, so it holds only for the
        /// current request.
        /// </summary>
        public void OnDontesChange(object sender, EventArgs e)
        {
            if (DisabledDontesChange_)
                return;
            runDontesChange();
        }

        public void runDontesChange()
        {
            // Example: "A" is rejected and not "C", so the rejection panel shows and the
            // registered panels are disabled. "C" hides the panel but still disables the panels.
            // "B" hides the panel and enables them.
            bool vonatkozok = !isElutasitva;
            PanelElutasitas.Visible = !vonatkozok && !isEljarasMegszunt;

            if (PanelsEngedelyezes != null)
            {
                foreach (Panel p in PanelsEngedelyezes)
                {
                    p.Enabled = vonatkozok;
                }
            }
        }

        private bool DisabledDontesChange_ = false;

        public void disableDontesChange()
        {
            DisabledDontesChange_ = true;
        }

        private static readonly string SQL_KERELEM_SELECT = "select isnull(convert(VARCHAR(10),IktatasDatum,102),'') IktatasDatum,  isnull(convert(VARCHAR(10),ElutasitasDatum,102),'') ElutasitasDatum, " +
                                                            "isnull(IktatoSzam,'') IktatoSzam,  isnull(ElutIktatoSzam,'') ElutIktatoSzam, BenyujtoID, " +
                                                            "DontesID, isnull(convert(VARCHAR(10),ElutJogero,102),'') ElutJogero, RokoniAgID, BenyujtoHivatalID " +
                                                            "from GyHivKerelemMain where id={0}";

        private void OnBenyujtoBrowse(object sender, ImageClickEventArgs e)
        {
            using (SqlConnection connSz = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!connSz.State.Equals(System.Data.ConnectionState.Open))
                {
                    connSz.Open();
                }
                loadBenyujtoAdatai(connSz);
            }
        }
        private void OnRokoniAg(object sender, ImageClickEventArgs e)
        {
            // The browse mode is checked before the window is opened. In remove mode, or when the
            // window returns an empty id, the relationship list is left as it is. Otherwise it is
            // refilled and the returned id is selected. The window is opened at 1000 by 670.
            bool remove = BrowseControlRokoniAgIDBrowse.isBrowseMode(sender);
            MasterControl.SzukitesFirstSt(page, DropDownListRokoniAgID, "ID", "");
            string id = BrowseControlRokoniAgIDBrowse.browseWindow(page, sender, GyHivCommon.PAGE_ROKONIAG, PanelAdatok, "SzeRokoniAg", null, null, null, (MyMasterPage != null ? MyMasterPage.getMasterControl().getPanelBTN() : null), true, true, 1000, 670);
            if (remove)
            {
                return;
            }
            if (id.Equals(string.Empty))
            {
                return;
            }
            loadRokoniAgak(id);
        }
        /// <summary>
        /// Calls MyMasterPage.getMasterControl() without a null check, so it needs KerelemInit to
        /// have supplied a master page.
        /// </summary>
        private void OnHivatalBrowse(object sender, ImageClickEventArgs e)
        {
            BrowseControlBenyujtoHivatalBrowse.execute(sender, TextBoxInPairsBenyujtoHivatalID, MyMasterPage.getMasterControl(), PanelAdatok, GyHivCommon.PAGE_JOGISZ, GyHivCommon.PK_JOGISZ, GyHivCommon.TABLE_JOGISZ, true);
        }

        /// <summary>
        /// Fills sample data: the current time as the arrival date, and a case number made of two
        /// random six-digit parts, giving 12 digits. It also selects the administrator at index 1,
        /// which needs the list to have at least two items.
        /// </summary>
        public void OnTeszt(object sender, EventArgs e)
        {
            InputDateDatum.Text = Extensions.ToStr(DateTime.Now, true, false);
            Random rnd = new Random();
            InputTextUgyiratszam.Text = rnd.Next(100000, 900000).ToString() + rnd.Next(100000, 900000).ToString();
            InputDropDownUgyintID.SelectedIndex = 1;
        }
    }
}
