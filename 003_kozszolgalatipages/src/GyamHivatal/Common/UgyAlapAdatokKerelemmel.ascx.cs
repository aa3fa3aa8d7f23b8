/*
 * An ASP.NET user control that edits the request fields and the follow-on record fields of one
 * case, all inside APanel. Whether DropDownListMeginditva holds "K" decides the layout: with "K"
 * the DivEllatas section and closing date show, and without it the rejection panel shows instead.
 * loadControls fills the request part and then the follow-on part from the first row of a
 * DataTable. resetControls clears the form for a new entry and needs myInit to have run first.
 * beforePost checks the date order before the save methods build SQL text and parameters from the
 * panel.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.Classes;
using System.Data;
using kozszolgalati.pages.Szoc;

/// <summary>
/// 
/// Rekordon a kerelem jellegu adatok:
/// Iktatas dat.
/// Iktatasi szam
/// Elutasitas datum
/// Elut iktban szam
/// 
/// Rekordon az ellatas jellegu adatok:
/// 
/// Nyilvantartasba vetel ido
/// Ugyiratszam
/// 
/// </summary>

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public partial class UgyAlapAdatokKerelemmel : System.Web.UI.UserControl
    {
        #region WorkFlow specific operations

        /// <summary>
        /// Set to true only through the CsakKerelemEsEljaras setter; it stops loadEllatas and
        /// resetControls from making DropDownListMeginditva editable.
        /// </summary>
        private bool csakkerelemeseljaras = false;

        #region MyMasterPage
        private WinIKSZ MyMasterPage = null;
        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        Page source = null;
        Panel Lezarando = null;
        public Panel PanelAdat
        {
            get { return APanel; }
        }

        public Button DateCopyButton
        {
            get { return masolk; }
        }

        public string FelvetelID
        {
            get { return TextBoxDBFelvetelID.Text; }
        }

        #endregion

        public void SetTesztAdatok()
        {
            Random rnd = new Random();


            InputDateDatum.Text = Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true);

            InputTextUgyiratszam.Text = rnd.Next(10000000, 90000000).ToString();

            DropDownListValue.SelectedIndex = 1;
            DropDownListEljarasAllapot.SelectedValue = "F";
            DropDownListMeginditva.SelectedValue = "K";
        }

        /// <summary>
        /// True whenever the selected start value is anything other than "K", including the blank
        /// first item, so only the request part applies.
        /// </summary>
        public bool CsakKerelem
        {
            get
            {
                return !(new string[] { "K" }.Contains(DropDownListMeginditva.SelectedValue));
            }
        }

        public DropDownListDB Meginditva { get { return DropDownListMeginditva; } }

        public DropDownListDB DropDownEljarasAllapot { get { return DropDownListEljarasAllapot; } }
        public string UgyintezoID
        {
            get { return DropDownListValue.SelectedValue; }
            set { DropDownListValue.SelectedValue = value; }
        }

        /// <summary>
        /// Only status value "L" counts as closed; allapotChange blanks the closing date for every
        /// other value.
        /// </summary>
        public bool Lezarva { get { return DropDownListEljarasAllapot.SelectedValue.Equals("L"); } }

        public string TextLezarasDatum
        {
            get { return InputDateLezarasDatum.Text; }
            set { InputDateLezarasDatum.Text = value; }
        }

        /// <summary>
        /// Write-only, and assigning any value, even false, hides the start label and dropdown and
        /// sets the flag to true.
        /// </summary>
        public bool CsakKerelemEsEljaras
        {
            set
            {
                LBEljInd.Visible = DropDownListMeginditva.Visible = false;
                csakkerelemeseljaras = true;
            }
        }
        public string IktatasDatum
        {
            get { return InputDateKIktatasDatum.GetTextBoxDB.Text; }
            set { InputDateKIktatasDatum.GetTextBoxDB.Text = value; }
        }

        public string ElutasitasDatum
        {
            get { return InputDateElutasitasDatum.GetTextBoxDB.Text; }
            set { InputDateElutasitasDatum.GetTextBoxDB.Text = value; }
        }

        public string NyilvDatum
        {
            get { return InputDateDatum.GetTextBoxDB.Text; }
            set { InputDateDatum.GetTextBoxDB.Text = value; }
        }

        public TextBoxDB GetInputDateDatum
        {
            get
            {
                return InputDateDatum.GetTextBoxDB;
            }
        }

        public string Ugyiratszam
        {
            get { return InputTextUgyiratszam.Text; }
            set { InputTextUgyiratszam.Text = value; }
        }

        public string KerelemID
        {
            get { return TextBoxDBKerelemID.Text; }
        }

        #endregion

        /// <summary>
        /// Runs on every request, so the handlers are attached again each time; ASP.NET keeps no
        /// event subscriptions between postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The start label is marked required only on the first load, or when the dropdown has
            // no items yet.
            if (!IsPostBack || DropDownListMeginditva.Items.Count == 0)
            {
                Fuggvenyek.Control_Functions.setKotelezo(LBEljInd);
            }
            Fuggvenyek.Control_Functions.setKotelezo(LabelEljarasAllapot, LabelUgyint);

            DropDownListEljarasAllapot.SelectedIndexChanged += OnAllapotChange;

            DropDownListMeginditva.SelectedIndexChanged += this.DropDownListMeginditva_SelectedIndexChanged;

            masolk.Click += masolk_Click;
            Page.LoadComplete += Page_LoadComplete;
        }

        /// <summary>
        /// Runs after all postback events, so the label follows the date as it stands after any
        /// edits or loads. A date in 2017 picks the first text, and one in 2018 or later picks the
        /// second. An empty date leaves the label as it is.
        /// </summary>
        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (InputDateDatum.GetTextBoxDB.Text != string.Empty)
            {
                if (InputDateDatum.Date.Year < 2018)
                {
                    InputDateElutJogero.LabelDate = "Elutasítás jogerős:";
                }
                else
                {
                    InputDateElutJogero.LabelDate = "Elutasítás végleges:";
                }
            }
        }

        /// <summary>
        /// Copies the filing date into the registration date only when the filing date is filled in
        /// and the registration date is still empty, so an existing value is never overwritten.
        /// </summary>
        public void masolk_Click(Object sender, EventArgs e)
        {
            if (InputDateKIktatasDatum.GetTextBoxDB.Text.Length > 0)
            {
                if (InputDateDatum.GetTextBoxDB.Text.Length == 0)
                {
                    InputDateDatum.GetTextBoxDB.Text = InputDateKIktatasDatum.GetTextBoxDB.Text;
                }
            }
        }

        private void DropDownListMeginditva_SelectedIndexChanged(object sender, EventArgs e)
        {
            meginditvaAllapotChange();
        }
        #region Kótás
        /// <summary>
        /// Keeps the status list in step with the start value. With "K" a list longer than two
        /// loses its first, blank entry. Without "K" a two-item list gets a blank entry at index 0,
        /// and that entry is selected. Switching from "K" to another value therefore turns, for
        /// example, two items into three with the blank one selected.
        /// </summary>
        private void meginditvaAllapotChange()
        {

            // Same test as CsakKerelem: true when the value is not "K", which shows the rejection
            // panel.
            bool b = !(new string[] { "K" }.Contains(DropDownListMeginditva.SelectedValue));

            setElutasitVisible(b);
            DivEllatas.Visible = InputDateLezarasDatum.Visible = !CsakKerelem;

            if (DivEllatas.Visible)
            {
                if (DropDownListEljarasAllapot.Items.Count > 2)
                {
                    DropDownListEljarasAllapot.Items.RemoveAt(0);
                }
            }
            else
            {
                if (DropDownListEljarasAllapot.Items.Count == 2)
                {
                    DropDownListEljarasAllapot.Items.Insert(0, new ListItem()
                    {
                        Selected = true
                    });
                }

                DropDownListEljarasAllapot.SelectedIndex = 0;
            }
        }

        private void OnAllapotChange(object sender, EventArgs e)
        {
            allapotChange();
        }

        private void allapotChange()
        {
            if (!Lezarva) {
                // Selecting any status other than the closed status "L" blanks the closing date.
                InputDateLezarasDatum.Text = "";
            }
        }
        #endregion
        public void loadControls(System.Data.DataTable dt)
        {
            loadKerelem(dt);
            loadEllatas(dt);
        }
        /// <summary>
        /// Hides the start dropdown and fills the request fields from row 0. Any failure, such as a
        /// missing column or an empty table, is rethrown as InvalidKerelemException and the inner
        /// exception is dropped.
        /// </summary>
        private void loadKerelem(System.Data.DataTable dt)
        {
            try
            {
                LBEljInd.Visible = DropDownListMeginditva.Visible = false;

                TextBoxDBKerelemID.Text = dt.Rows[0]["KerelemID"].ToString();

                TempTables.setControl(null, dt.Rows[0], "KIktatasDatum", InputDateKIktatasDatum, true);
                InputTextSimpleIktatoSzam.Text = dt.Rows[0]["KIktatoSzam"].ToString();

                TempTables.setControl(null, dt.Rows[0], "KElutasitasDatum", InputDateElutasitasDatum, true);
                InputTextElutIktatoSzam.Text = dt.Rows[0]["KElutIktatoSzam"].ToString();
            }
            catch (Exception)
            {
                throw new EllatasOtthonteremtesiTam.InvalidKerelemException("A Selectben nincs az egyik mező: KerelemID,KIktatasDatum,KIktatoSzam,KElutasitasDatum,KElutIktatoSzam");
            }
        }

       
        /// <summary>
        /// Must run after loadKerelem because it checks TextBoxDBKerelemID. Failures are rethrown
        /// as InvalidEllatasException in the same way.
        /// </summary>
        private void loadEllatas(System.Data.DataTable dt)
        {
            try
            {
                TextBoxDBFelvetelID.Text = dt.Rows[0]["FelvetelID"].ToString();
                string meginditva = dt.Rows[0]["Meginditva"].ToString();
                // A stored start value, or no request at all, means the leading non-"K" item is
                // removed. An existing request then selects index 0, and a missing one selects
                // index 1.
                if (meginditva.Length > 0 || TextBoxDBKerelemID.Text.Length == 0)
                {
                    if (!(new string[] { "K" }.Contains(DropDownListMeginditva.Items[0].Value)))
                    {
                        DropDownListMeginditva.Items.RemoveAt(0);
                    }

                    if (TextBoxDBKerelemID.Text.Length > 0)
                    {
                        DropDownListMeginditva.SelectedIndex = 0;
                    }
                    else
                    {
                        DropDownListMeginditva.SelectedIndex = 1;
                    }
                }
                else
                {
                    // No stored start value but a request present: a blank item is put in front
                    // when needed and selected, which makes CsakKerelem true.
                    if (new string[] { "K" }.Contains(DropDownListMeginditva.Items[0].Value))
                    {
                        DropDownListMeginditva.Items.Insert(0, new ListItem() { Selected = true });
                    }
                    DropDownListMeginditva.SelectedIndex = 0;
                }
                
                if (!csakkerelemeseljaras && DropDownListMeginditva.Visible)
                {
                    // While no rejection date is filled in, the start value can still be changed.
                    DropDownListMeginditva.Enabled = InputDateElutasitasDatum.GetTextBoxDB.Text.Length <= 0;
                }
                // The status list is rebuilt before the stored status is set, so the stored value
                // meets the right set of items. allapotChange runs next, and the closing date is
                // loaded from the row only after that.
                meginditvaAllapotChange();

                TempTables.setControl(null, dt.Rows[0], "EljarasAllapot", DropDownListEljarasAllapot, true);
                allapotChange();

                TempTables.setControl(null, dt.Rows[0], "NyilvDatum", InputDateDatum, true);
                InputTextUgyiratszam.Text = dt.Rows[0]["Ugyiratszam"].ToString();

                TempTables.setControl(null, dt.Rows[0], "LezarasDatum", InputDateLezarasDatum, true);

                TempTables.setControl(null, dt.Rows[0], "UgyintezoID", DropDownListValue, true);
            }
            catch (Exception)
            {
                throw new EllatasOtthonteremtesiTam.InvalidEllatasException("A Selectben nincs az egyik mező: FelvetelID,Meginditva,EljarasAllapot,NyilvDatum,Ugyiratszam,LezarasDatum,UgyintezoID");
            }
        }

        /// <summary>
        /// Restores defaults under APanel, puts the "Elutasító" item back in front when "K" is
        /// first, and then selects "K" and status "F". It preselects the current user's employee
        /// and shows the start dropdown again.
        /// </summary>
        public void resetControls()
        {
            kozszolgalati.Classes.Controls_Muveletek.ControlDefaultRecursive(APanel, 1);
            if (new string[] { "K" }.Contains(DropDownListMeginditva.Items[0].Value))
            {
                DropDownListMeginditva.Items.Insert(0, new ListItem() { Selected = true, Text = "Elutasító" });
            }
            DropDownListMeginditva.Enabled = !csakkerelemeseljaras;
            DropDownListMeginditva.SelectedValue = "K";
            meginditvaAllapotChange();

            DropDownListEljarasAllapot.SelectedValue = "F";
            allapotChange();

            defaultValue();

            LBEljInd.Visible = DropDownListMeginditva.Visible = true;


        }

        /// <summary>
        /// Returns the text only if it parses as a long, otherwise an empty string, so only digits
        /// and a sign reach the concatenated SQL. For example "42" gives "42" and "4a" gives "".
        /// </summary>
        private static string SqlId(string value)
        {
            long id;
            return long.TryParse(value, out id) ? id.ToString() : "";
        }

        /// <summary>
        /// Looks up the DOLGOZO row for the master page user and selects its DolgozoID. It returns
        /// false when no row is found or when any exception occurs, and MyMasterPage must already
        /// be set by myInit.
        /// </summary>
        private bool defaultValue()
        {
            string sqlLe = "SELECT DolgozoID,DolgozoNev FROM DOLGOZO WHERE UserID=" + SqlId(Convert.ToString(MyMasterPage.getUser()));
            try
            {
                using (SqlConnection sqlC = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    sqlC.Open();
                    System.Data.DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(sqlC, sqlLe);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DropDownListValue.SelectedValue = dt.Rows[0]["DolgozoID"].ToString();
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// An existing request is saved by deleting its row and inserting a new one in the same
        /// batch. Without an ID the "{0}" prefix becomes empty and only the insert remains. Returns
        /// the generated parameters, or null when there are none.
        /// </summary>
        public SqlParameter[] saveKerelemSQL(out string sql)
        {
            sql = "";
            var va = TempTables.SqlData.dataGenerateRecursive(APanel, "GyHivKerelemMain", null);
            sql = string.Format((TextBoxDBKerelemID.Text.Length > 0 ? "DELETE GyHivKerelemMain WHERE ID={0};" : "{0}") + va.getSQLInsert("GyHivKerelemMain"), SqlId(TextBoxDBKerelemID.Text));
            if (va.Par.Count > 0)
            {
                return va.Par.ToArray();
            }
            else return null;
        }

        public SqlParameter[] saveMoreKerelemSQL(out string sql)
        {
            // First detaches this record from its request row.
            sql = string.Format("UPDATE EllFelvetel SET GyHivKerelemID=null WHERE FelvetelID={0};", SqlId(FelvetelID));
            var va = TempTables.SqlData.dataGenerateRecursive(APanel, "GyHivKerelemMain", null);
            // The old request row is deleted only if no other EllFelvetel row still points at it.
            // For example, a request shared by records 5 and 7 survives when record 5 is saved.
            sql = sql + string.Format((TextBoxDBKerelemID.Text.Length > 0 ? "DELETE GyHivKerelemMain WHERE ID={0} AND ID NOT IN (SELECT DISTINCT GyHivKerelemID FROM EllFelvetel WHERE FelvetelID!={1} AND GyHivKerelemID IS NOT NULL);" : "{0}"), SqlId(TextBoxDBKerelemID.Text), SqlId(FelvetelID));
            sql = sql + va.getSQLInsert("GyHivKerelemMain");
            if (va.Par.Count > 0)
            {
                // Links the record to the row just inserted through @@identity, so this statement
                // has to follow the insert in the same batch.
                sql = sql + string.Format("UPDATE EllFelvetel SET GyHivKerelemID=@@identity WHERE FelvetelID={0};", SqlId(FelvetelID));
                return va.Par.ToArray();
            }
            else
            {
                return null;
            }
        }

        public void setControlTable(string tamogatasnev)
        {
            DropDownListValue.Table = tamogatasnev;
        }

        public TempTables.SqlData getTamogatasPlusData(string tamogatasnev = "GyHivOtthonTerTam")
        {
            var va = TempTables.SqlData.dataGenerateRecursive(APanel, tamogatasnev, null);
            if (CsakKerelem)
            {
                va.clearParamValue("@Meginditva");
            }

            return va;
        }

        private bool beforePostKerelem()
        {
            if (!new string[] { "K" }.Contains(DropDownListMeginditva.SelectedValue))
            {
                // Checked only when the start value is not "K" and a rejection date is given. The
                // filing date must then not be later than it. DateTime.Parse throws on an empty or
                // unparsable filing date.
                if (InputDateElutasitasDatum.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateKIktatasDatum.GetTextBoxDB.Text) > DateTime.Parse(InputDateElutasitasDatum.GetTextBoxDB.Text))
                {
                    MessageControlKerelem.myInitPage(false, "'Az elutasítás dátuma' nem lehet kissebb mint az iktatás dátuma!", "450");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// With "K", the order must be filing date, then registration date, then closing date. An
        /// empty closing date skips the second check. For example, filing on 2020-03-10 and
        /// registering on 2020-03-05 fails the first check.
        /// </summary>
        private bool beforePostEllatas()
        {
            if (new string[] { "K" }.Contains(DropDownListMeginditva.SelectedValue))
            {
                if (DateTime.Parse(InputDateKIktatasDatum.GetTextBoxDB.Text) > DateTime.Parse(InputDateDatum.GetTextBoxDB.Text))
                {
                    MessageControlKerelem.myInitPage(false, "'A nyilvántartásba vétel időpontja' nem lehet kissebb mint az iktatás dátuma!", "450");
                    return false;
                }

                if (InputDateLezarasDatum.GetTextBoxDB.Text.Length > 0 && DateTime.Parse(InputDateDatum.GetTextBoxDB.Text) > DateTime.Parse(InputDateLezarasDatum.GetTextBoxDB.Text))
                {
                    MessageControlKerelem.myInitPage(false, "'A lezárás dátuma' nem lehet kissebb mint a 'nyilvántartásba vétel időpontja'!", "450");
                    return false;
                }
            }

            return true;
        }

        public bool beforePost()
        {
            // The && short-circuits, so the request check runs only after the follow-on check
            // passes, and at most one message is shown.
            return (beforePostEllatas() && beforePostKerelem());
        }

        /// <summary>
        /// Shows the rejection panel and marks its date and number as required together. The
        /// literals close the current table row and open a new one around the panel, and they are
        /// empty when the panel is hidden.
        /// </summary>
        private void setElutasitVisible(bool par = false)
        {
            PanelElutKerelem.Visible = InputDateElutasitasDatum.Must = par;
            InputTextElutIktatoSzam.LabelKotelezo = par;

            if (par)
            {
                LiteralNewRow.Text = "</td></tr><tr><td class=\"keret\">";
                LiteralEndRow.Text = "</td></tr>";
            }
            else
            {
                LiteralNewRow.Text = "";
                LiteralEndRow.Text = "";
            }
        }

        /// <summary>
        /// Must be called before resetControls, because defaultValue reads the user from
        /// MyMasterPage.
        /// </summary>
        public void myInit(kozszolgalati.pages.Szoc.WinIKSZ _MyMasterPage, Page _source, Panel Lezarando)
        {
            MyMasterPage = _MyMasterPage;
            source = _source;

            MyMasterControl = MyMasterPage.getMasterControl();
            this.Lezarando = Lezarando;
        }
    }
}
