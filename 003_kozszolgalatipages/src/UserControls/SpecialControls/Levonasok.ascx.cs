/*
 * Runs the Levonas entry form inside a host page. The host calls myInit with its TempControl and
 * WinIKSZ page, which stores the database type and wires the two browse buttons. Page_Load wires
 * the LevonasJogcim drop-down, so a change posts back and fills the target JogiSzemely, transfer
 * type, Osszeg and Szazalek from that LevonasJogcim row. The browse handlers keep only one target,
 * a JogiSzemely or a client, and set the transfer type to match. Before saving or deleting, the
 * host calls checkLevonas or checkDeleteLevonas, which show their messages and return false on a
 * problem.
 */
namespace kozszolgalati.pages.UserControls.SpecialControls
{
    using System.Data;
    using System;
    using System.Linq;
    using global::Fuggvenyek;
    using AjaxControlToolkit;
    using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
    using BelneDex;
    using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
    using kozszolgalati.pages.Szoc;
    using static global::Fuggvenyek.StringFunctions;
    using System.Data.SqlClient;
    using System.Web.UI.WebControls;

    public class LevonasControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Holds the database type as text and is filled by myInit. Until then it stays empty, so
        /// neither the "0" branch in myInit nor the "1" check in checkLevonas applies.
        /// </summary>
        String adatbazis_tipusa = "";
        bool egyszeri = false;
        MasterControl MyMasterControl;
        TempControl TempControlPugyLevonas;
        WinIKSZ MyMasterPage;

        /// <summary>
        /// Backs IsOnkormanyzati; only that property's setter changes field visibility, so setting
        /// this field alone has no effect on the form.
        /// </summary>
        private bool onkormanyzati = false;

        protected Panel TempControlokPugyLevonas;
        protected InputDropDown InputDropDownLevonasJogcimID;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlLevonasJogcim;
        protected Label LabelSzazalek;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderSzazalek;
        protected RangeValidator RangeValidatorSzazalek;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderSzazalek;
        protected BelneDex.TextBoxDB TextBoxDBSzazalek;
        protected Label LabelOsszeg;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderOsszeg;
        protected BelneDex.TextBoxDB TextBoxDBOsszeg;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlLevMertek;
        protected Label LabelLevonasKezdete;
        protected RequiredFieldValidator RequiredFieldValidatorLevonasKezdete;
        protected ValidatorCalloutExtender ValidatorCalloutExtenderLevonasKezdete;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderLevonasKezdete;
        protected BelneDex.TextBoxDB TextBoxDBLevonasKezdete;
        protected CalendarExtender CalendarExtenderLevonasKezdete;
        protected Label LabelLevonasVege;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderLevonasVege;
        protected BelneDex.TextBoxDB TextBoxDBLevonasVege;
        protected CalendarExtender CalendarExtenderLevonasVege;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlLevonasVege;
        protected InputDropDown InputDropDownUtalasTipusID;
        protected Label LabelCelJogiSzemelyID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsCelJogiSzemelyID;
        protected BrowseControl BrowseControlCelJogiSzemelyIDBrowse;
        protected Label LabelCelUgyfelID;
        protected BelneDex.TextBoxInPairs TextBoxInPairsCelUgyfelID;
        protected WinIKSZ_Szoc.UserControls.MessageControl MessageControlCelSzemely;
        protected BrowseControl BrowseControlCelUgyfelIDBrowse;
        protected Label LabelLev_SzulIdo;
        protected BelneDex.TextBoxInPairs TextBoxInPairsLev_Szulido;
        protected InputDropDown InputDropDownMegallTamFormaID;
        protected InputText InputKovHatSzama;
        protected InputText InputTextFogyasztoiSzam;
        protected BreakLine BRLevonasControl1;
        protected Label LabelLkezd;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderLKezd;
        protected BelneDex.TextBoxDB TextBoxDBLkezd;
        protected Label LabelLveg;
        protected FilteredTextBoxExtender FilteredTextBoxExtenderLveg;
        protected BelneDex.TextBoxDB TextBoxDBLveg;
        protected InputText InputTextFizetoKod;
        protected InputText InputTextAzonosito3;
        protected InputText InputTextAzonosito4;
        protected BelneDex.TextBoxDB TextBoxDBLevonasID;
        protected BelneDex.TextBoxDB TextBoxDBL_FelvetelID;
        protected BelneDex.TextBoxDB TextBoxDBKifizetes;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxLevonasUtalasa;

        public bool Egyszeri
        {
            get { return egyszeri; }
            set
            {
                egyszeri = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Marks the start label as required and tells each browse control which text boxes
            // receive its pick; the client browse also fills the birth-date pair.
            Control_Functions.setKotelezo(LabelLevonasKezdete);
            BrowseControlCelJogiSzemelyIDBrowse.setTargetMyControl(TextBoxInPairsCelJogiSzemelyID);
            BrowseControlCelUgyfelIDBrowse.setTargetMyControl(TextBoxInPairsCelUgyfelID, TextBoxInPairsLev_Szulido);

            // AutoPostBack makes a new LevonasJogcim choice post back at once. The handler is
            // attached on every load because handlers added in code are not kept between requests.
            InputDropDownLevonasJogcimID.AutoPostBack = true;
            InputDropDownLevonasJogcimID.GetControl.SelectedIndexChanged += new EventHandler(DropDownListLevonasJogcimID_SelectedIndexChanged);
        }

        void Page_PreRender(object sender, EventArgs e)
        {
            // An entry whose LevonasJogcim text equals PugyControl.POTUTALAS is locked here, and
            // checkLevonas and checkDeleteLevonas refuse to save or delete it.
            InputDropDownLevonasJogcimID.Enabled = !InputDropDownLevonasJogcimID.GetControl.SelectedItem.Text.Equals(PugyControl.POTUTALAS);

        }

        /// <summary>
        /// Call this before the browse buttons are used, because it registers their click handlers
        /// with the master control. Call it also before checkLevonas, which reads the database type
        /// stored here.
        /// </summary>
        public void myInit(TempControl TempControlPugyLevonas, WinIKSZ MyMasterPage)
        {
            this.TempControlPugyLevonas = TempControlPugyLevonas;
            this.MyMasterPage = MyMasterPage;
            MyMasterControl = MyMasterPage.getMasterControl();
            adatbazis_tipusa = MyMasterPage.getDBTipus().ToString();

            if (adatbazis_tipusa.Equals("0"))// Gyam tipus ebben az esetben nem kell
            {
                InputTextFogyasztoiSzam.ToolTip = string.Empty;
            }

            MyMasterControl.addEventToControl(BrowseControlCelJogiSzemelyIDBrowse, BTNCelJogiszemelyBrowse_Click);
            MyMasterControl.addEventToControl(BrowseControlCelUgyfelIDBrowse, BTNPCelUgyfelID_Click);
        }
        public Panel PugyLevonas { get { return TempControlokPugyLevonas; } }

        public BelneDex.TextBoxDB TextLevonasKezdete { get { return TextBoxDBLevonasKezdete; } }
        public BelneDex.TextBoxDB TextLevonasVege { get { return TextBoxDBLevonasVege; } }
        public BelneDex.TextBoxDB TextLevonasID { get { return TextBoxDBLevonasID; } }
        public BelneDex.TextBoxDB TextFogyasztoiSzam { get { return InputTextFogyasztoiSzam.GetTextBoxDB; } }
        public BelneDex.TextBoxDB TextLkezd { get { return TextBoxDBLkezd; } }
        public BelneDex.TextBoxDB TextLveg { get { return TextBoxDBLveg; } }
        public InputDropDown DropDownLevonasJogcimID { get { return InputDropDownLevonasJogcimID; } }
        public InputDropDown DropDownPugyUtalasTipusID { get { return InputDropDownUtalasTipusID; } }

        public WinIKSZ_Szoc.UserControls.MessageControl MessageLevonasJogcim { get { return MessageControlLevonasJogcim; } }
        public WinIKSZ_Szoc.UserControls.MessageControl MessageCelSzemely { get { return MessageControlCelSzemely; } }
        public BelneDex.TextBoxInPairs TextCelUgyfelID { get { return TextBoxInPairsCelUgyfelID; } }
        public BelneDex.TextBoxInPairs TextCelJogiSzemelyID { get { return TextBoxInPairsCelJogiSzemelyID; } }

        public bool IsOnkormanyzati
        {
            get
            {
                return onkormanyzati;
            }
            set
            {
                // true shows FizetoKod, Azonosito3 and Azonosito4, hides MegallTamFormaID and
                // KovHatSzama, relabels the number field and sets the panel height to 200. false
                // swaps the visibility back but leaves the label, tooltip and height as they were.
                onkormanyzati = value;
                Control_Functions.setControlsVisible(value, InputTextFizetoKod, InputTextAzonosito3, InputTextAzonosito4);
                Control_Functions.setControlsVisible(!value, InputDropDownMegallTamFormaID, InputKovHatSzama);

                if (value)
                {
                    InputTextFogyasztoiSzam.Label = "Vevő azonosító";
                    InputTextFogyasztoiSzam.ToolTip = "";
                    TempControlokPugyLevonas.Height = 200;
                }
            }
        }

        /// <summary>
        /// Write-only: toggles the same three fields as IsOnkormanyzati and switches the number
        /// field label between the two texts. It does not change onkormanyzati or the other two
        /// fields.
        /// </summary>
        public bool SetAzonositokVisible
        {
            set
            {
                Control_Functions.setControlsVisible(value, InputTextFizetoKod, InputTextAzonosito3, InputTextAzonosito4);
                InputTextFogyasztoiSzam.Label = value ? "Vevő azonosító" : "Számlaszám";
            }
        }

        /// <summary>
        /// Prepares the form for a new entry, and the start field gets the year and month of
        /// FolyositasDatum in yyyy.MM form. DateTime.Parse throws on text it cannot read, which
        /// happens before any field changes.
        /// </summary>
        public void OnNewLevonas(string FolyositasDatum, string UtalasTipusID)
        {
            TextBoxDBLevonasKezdete.Text = DateTime.Parse(FolyositasDatum).ToString("yyyy.MM");
            // If assigning Value throws, the first transfer type is selected instead and the
            // drop-down's Enabled state is left as it was.
            try
            {
                InputDropDownUtalasTipusID.Value = UtalasTipusID;
                InputDropDownUtalasTipusID.Enabled = true;
            }
            catch (Exception)
            {
                InputDropDownUtalasTipusID.SelectedIndex = 0;
            }
            // Clears Kifizetes and sets NullProperty on the JogiSzemely pair for the new entry.
            TextBoxDBKifizetes.Text = "";
            TextBoxInPairsCelJogiSzemelyID.NullProperty = true;
        }

        protected void DropDownListLevonasJogcimID_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A blank or non-numeric value leaves the form unchanged. Parsing to int also means
            // only a number is formatted into the SQL text below.
            if (string.IsNullOrEmpty(InputDropDownLevonasJogcimID.Value.Trim()))
                return;

            int levonasJogcimID;
            if (!int.TryParse(InputDropDownLevonasJogcimID.Value.Trim(), out levonasJogcimID))
                return;

            // ISNULL turns a missing target, Szazalek or Osszeg into 0, and Osszeg is rounded to a
            // whole number, so the code below treats 0 as not set. The JogiSzemely join supplies
            // that entity's transfer type.
            string command = string.Format(@"SELECT ISNULL(LJ.CelJogiSzemelyID,0) AS CelJogiSzemelyID,ISNULL(LJ.Szazalek,0) AS Szazalek,CONVERT(INT,isnull(round(LJ.Osszeg,0),0)) AS Osszeg 
                    ,JO.PugyUtalasTipusID
                  FROM LevonasJogcim LJ
                  LEFT OUTER JOIN JogiSzemely JO ON LJ.CelJogiSzemelyID=JO.JogiSzemelyID
                  WHERE LJ.LevonasJogcimID={0}", levonasJogcimID);
            // The using block disposes the connection after both the lookup and the pair load that
            // shares it.
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                {
                    conn.Open();
                }

                DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(conn, command);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // When there is a target entity, the pair is loaded, the transfer type is
                    // copied from the entity and the drop-down is locked. With 0, the pair is
                    // cleared and the user may choose the type.
                    if (!dt.Rows[0]["CelJogiSzemelyID"].ToString().Equals("0"))
                    {
                        TextBoxInPairsCelJogiSzemelyID.loadData(conn, dt.Rows[0]["CelJogiSzemelyID"].ToString());
                        TempTables.setControl(null, dt.Rows[0], "PugyUtalasTipusID", InputDropDownUtalasTipusID, true);
                        InputDropDownUtalasTipusID.Enabled = false;
                    }
                    else
                    {
                        TextBoxInPairsCelJogiSzemelyID.resetData();
                        InputDropDownUtalasTipusID.Enabled = true;
                    }
                    // Each of Szazalek and Osszeg is shown only when positive and is cleared
                    // otherwise. For example, a title with Szazalek 0 and Osszeg 1500 leaves
                    // Szazalek empty and Osszeg "1500", which fits checkLevonas's rule that only
                    // one may be filled.
                    if (Convert.ToDouble(dt.Rows[0]["Szazalek"]) > 0)
                        TextBoxDBSzazalek.Text = Convert.ToDouble(dt.Rows[0]["Szazalek"]).ToString();
                    else
                        TextBoxDBSzazalek.Text = "";

                    if (Convert.ToDouble(dt.Rows[0]["Osszeg"]) > 0)
                        TextBoxDBOsszeg.Text = Convert.ToDouble(dt.Rows[0]["Osszeg"]).ToString();
                    else
                        TextBoxDBOsszeg.Text = "";
                }
            }
        }

        /// <summary>
        /// Returns false with a page message when the selected LevonasJogcim text is POTUTALAS;
        /// otherwise deletion may go ahead.
        /// </summary>
        public bool checkDeleteLevonas()
        {
            if (InputDropDownLevonasJogcimID.GetControl.SelectedItem.Text.Equals(PugyControl.POTUTALAS))
            {
                MyMasterPage.setLBLMessage("Direktben nem törölhető! Csak a pénzügy fülön visszavonással!", false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks run in order, and the first failure shows its message and returns false, so each
        /// call reports only one problem; true means every check passed.
        /// </summary>
        public bool checkLevonas()
        {
            // The start must pass checkShortDate with "01", and the end only when filled, with
            // "28". Both report through MessageControlLevonasVege.
            if (!Tamogatasok.checkShortDate(TextBoxDBLevonasKezdete.Text, MessageControlLevonasVege, "01"))
            {
                return false;
            }
            if (TextBoxDBLevonasVege.Text.Length > 0 && !Tamogatasok.checkShortDate(TextBoxDBLevonasVege.Text, MessageControlLevonasVege, "28"))
            {
                return false;
            }
            // Exactly one of Osszeg and Szazalek must be filled: both empty and both filled fail
            // with their own messages.
            if (TextBoxDBOsszeg.Text== "" && TextBoxDBSzazalek.Text== "")
            {
                MessageControlLevMertek.myInitPage(false, "Nem adta meg a levonás mértékét", "640");
                return false;
            }
            if (TextBoxDBOsszeg.Text != "" && TextBoxDBSzazalek.Text != "")
            {
                MessageControlLevMertek.myInitPage(false, "Az 'Összeg' és a 'Százalék' mezők közül csak az egyik adható meg", "640");
                return false;
            }
            // At most one target may be given; leaving both empty passes.
            if (TextBoxInPairsCelUgyfelID.Text != "" && TextBoxInPairsCelJogiSzemelyID.Text != "")
            {
                MessageControlCelSzemely.myInitPage(false, "A 'Jogi személy' és a 'Ügyfél' mezők közül csak az egyik adható meg", "640");
                return false;
            }
            // Runs after the format checks above, so both values are expected to parse. An end
            // earlier than the start fails, while an equal one passes.
            if (TextBoxDBLevonasVege.Text != "" &&
                DateTime.Parse(TextBoxDBLevonasKezdete.Text) > DateTime.Parse(TextBoxDBLevonasVege.Text))
            {
                MessageControlLevonasVege.myInitPage(false, "A 'Levonás vége' nem lehet kisebb a kezdeténél", "640");
                return false;
            }

            // Here the displayed text is compared with POTUTALAS, as in PreRender and
            // checkDeleteLevonas.
            if (InputDropDownLevonasJogcimID.GetControl.SelectedItem.Text.Equals(PugyControl.POTUTALAS))
            {
                MyMasterPage.setLBLMessage("Nem menthető! Csak a pénzügy visszavonható!", false);
                return false;
            }

            // Applies only to database type "1": a filled number needs a client target, and any
            // non-null text returned by szlaEllString is shown as the error.
            if (InputTextFogyasztoiSzam.IsFilled && adatbazis_tipusa.Equals("1"))
            {
                if (TextBoxInPairsCelUgyfelID.Text.Length > 0)
                {
                    String sHiba = EllenorzoFuggvenyek.szlaEllString(InputTextFogyasztoiSzam.Text);
                    if (sHiba != null)
                    {
                        MessageControlCelSzemely.myInitPage(false, sHiba, "450");
                        return false;
                    }
                }
                else
                {
                    MessageControlCelSzemely.myInitPage(false, "Számlaszám megadása esetén a Ügyfél megadása kötelező", "450");
                    return false;
                }
            }
            return true;
        }

        protected void BTNCelJogiszemelyBrowse_Click(object sender, EventArgs e)
        {
            // browseMode is read before browseWindow runs. The follow-up below runs only when the
            // click was not in browse mode and a JogiSzemely text is present.
            Boolean browseMode = true;
            if (!BrowseControlCelJogiSzemelyIDBrowse.isBrowseMode(sender))
            {
                browseMode = false;
            }
            BrowseControlCelJogiSzemelyIDBrowse.browseWindow(Parent.Page, sender, "../../../pages/WinIKSZ_Szoc/kodtarak/JogiSzemely.aspx?MODAL=1", TempControlokPugyLevonas, "JogiSzemely", TextBoxInPairsCelJogiSzemelyID, null, TempControlPugyLevonas, MyMasterControl.getPanelBTN(), false, true, 1000, 670);

            // Choosing a JogiSzemely clears the client and birth-date pairs so only one target
            // remains. It then resets and locks the transfer type and copies PugyUtalasTipusID
            // from the chosen entity.
            if (!browseMode && ((TextBox)TextBoxInPairsCelJogiSzemelyID).Text.Length > 0)
            {
                TextBoxInPairsCelUgyfelID.resetData();
                TextBoxInPairsLev_Szulido.resetData();
                InputDropDownUtalasTipusID.SelectedIndex = 0;
                InputDropDownUtalasTipusID.Enabled = false;
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!conn.State.Equals(ConnectionState.Open))
                    {
                        conn.Open();
                    }

                    int celJogiSzemelyID;
                    // If TextId does not parse, celJogiSzemelyID stays 0 and the query looks up
                    // JogiSzemelyID 0.
                    int.TryParse(Convert.ToString(TextBoxInPairsCelJogiSzemelyID.TextId), out celJogiSzemelyID);
                    string queryDR = string.Format(@"SELECT PugyUtalasTipusID FROM JogiSzemely WHERE JogiSzemelyID={0}",
                        celJogiSzemelyID);
                    DataRow dr = DBFuncs.getValueFromSqlCon<DataRow>(conn, queryDR, null, null, false);

                    TempTables.setControl(null, dr, "PugyUtalasTipusID", InputDropDownUtalasTipusID, true);
                }
            }
        }

        protected void BTNPCelUgyfelID_Click(object sender, EventArgs e)
        {
            Boolean browseMode = true;
            if (!BrowseControlCelUgyfelIDBrowse.isBrowseMode(sender))
            {
                browseMode = false;
            }
            // Module ID 13 or 17 together with database type 1 opens UgyfelGyam.aspx; every other
            // combination opens UgyfelSzoc.aspx.
            BrowseControlCelUgyfelIDBrowse.browseWindow(this.Parent.Page, sender, "../../../" +
                (new int[] { 13, 17 }.Contains(WinIKSZ.getModulIDStat()) && WinIKSZ.getDBTipusStatic() == 1 ? "pages/Common/common_pages/UgyfelGyam.aspx" : "pages/Common/common_pages/UgyfelSzoc.aspx") + "?MODAL=1", TempControlokPugyLevonas, "SzeUgyfel", TextBoxInPairsCelUgyfelID, null, TempControlPugyLevonas, MyMasterControl.getPanelBTN(), false, true, 1000, 670);

            // Choosing a client empties the JogiSzemely text, loads the client's birth date from
            // its ID and lets the user choose the transfer type again.
            if (!browseMode && ((TextBox)TextBoxInPairsCelUgyfelID).Text.Length > 0)
            {
                ((TextBox)TextBoxInPairsCelJogiSzemelyID).Text = "";
                TextBoxInPairsLev_Szulido.loadData(TextBoxInPairsCelUgyfelID.TextId);
                InputDropDownUtalasTipusID.Enabled = true;
            }
        }
    }
}
