/*
 * Code-behind for a page that lists arrears records in a filterable grid and edits them in a
 * detail panel, with a tab of reminder rows kept in a temporary table and a popup for choosing the
 * rental a record belongs to. Page_Load sets up the master page and master control on every
 * request. On the first request it also fills the two dropdowns and ticks the filter checkbox. The
 * checkbox then sets the extra WHERE fragment that the grid's data source receives. Event handlers
 * are attached again on each request, because ASP.NET does not keep delegates between requests. A
 * button runs a stored procedure that generates arrears and then searches the grid again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Fuggvenyek;
using static Fuggvenyek.StringFunctions;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using BelneDex;
using kozszolgalati.Classes;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
    {
    public partial class Kesedelmek : System.Web.UI.Page
        {
        /// <summary>
        /// Each row pairs a display text with the value stored for it; dataSourceCharge() loads
        /// them into InputDropDownTipus, so the index 2 test used for the legal-person dropdown
        /// depends on this order and on what loadFromArray puts before it.
        /// </summary>
        public static readonly string [,] DontesTipusa =
            {
            {"Bérleti díj","0"},
            {"Közműveknek megfizetett díj","1"},
            {"Közös költség hátralék","2"},
            };

        /// <summary>
        /// Set at the start of Page_Load on each request; every other method relies on these being
        /// assigned.
        /// </summary>
        WinIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
            {
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            MyMasterPage.PermissionHandler = true;

            // Both dropdowns are filled only on the first request and are expected to keep their
            // items across postbacks.
            if (!IsPostBack)
                {
                MyMasterPage.SetControlMax(PanelKodtarak, SzukitoControlMaster, TabContainerMaster);
                dataSourceCharge();
                using (SqlConnection Con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                    // A newly constructed SqlConnection is closed, so this check always leads to
                    // Open().
                    if (!Con.State.Equals(ConnectionState.Open))
                        {
                        Con.Open();
                        }
                    dataSourceCharge(Con);
                    }

                // Because plusWhere() below reads this checkbox, the first grid shown lists only
                // records with no settlement date.
                GraphicalCheckBoxNemKiegyenlített.Checked = true;
                }

            // Checked gives " KiegyenlitesDatuma IS NULL", which goes to both the master control
            // and the Wheredetail parameter; unchecked gives "", and Wheredetail falls back to
            // "1=1" so the query's condition stays valid without filtering.
            string plusWhere = this.plusWhere();
            if (plusWhere.Length > 0)
                MyMasterControl.setWhere_plus(plusWhere, "");

            if (plusWhere.Length > 0)
                SzukitoControlMaster.DsMaster.SelectParameters["Wheredetail"].DefaultValue = plusWhere;
            else
                SzukitoControlMaster.DsMaster.SelectParameters["Wheredetail"].DefaultValue = "1=1";

            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainerMaster, PanelKesedelemAdatok, "BerLakKesedelem", "BK.ID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            // Hook that runs before a reminder row is saved; it fills the shortened subject field.
            TempControlFelszolitasok.OnPlusSaveBeforeTEMP = OnSaveTempCimBefore;

            // The modal state of the master control decides the visibility flag passed to both the
            // temp control and its TempOperation.
            bool Visible = MyMasterControl.isModal();
            TempControlFelszolitasok.initPage(PanelAdatokTag, MyMasterPage, Visible, null, null, false, null);
            MyMasterControl.putListTempTable(new TempOperation("TabPanelItems", TempControlFelszolitasok, dsItems,
                                                                "BerLakKesedelemFelszolitas", "KesedelemID", "ID", MyMasterPage, Visible, null));

            // The popup's OK button loads the chosen rental's details into the read-only fields of
            // the detail panel.
            PopupBerbeAdas.myInit(InputPairsButtonBerbeAdasID.GetButton, "BerLakBerbeAdas", InputPairsButtonBerbeAdasID.GetPairs, "BA.ID"
                                , new Panel[] { PanelKesedelemAdatok, MyMasterControl.getPanelBTN(), MyMasterControl.getPanelBTN() });
            PopupBerbeAdas.ButtonOK.Click += ButtonBerLakBerbeAdas_Click;

            // These handlers must be attached on every request, postbacks included, or the events
            // raised by the postback would not reach them.
            MyMasterControl.getNewButton().Click += OnNewMaster;
            SzukitoControlMaster.Grid.SelectedIndexChanged += this.SelectedIndexChanged;
            ((ListControl)InputDropDownTipus.GetControl).AutoPostBack = true;
            ((ListControl)InputDropDownTipus.GetControl).SelectedIndexChanged += SelectedIndexChangedTipusDropdown;
            SzukitoControlMaster.Grid.RowDataBound += RowDataBound;
            MyMasterControl.addPlusControls(new Control[] { Szukito }, SzukitoControlMaster.PanelSzukitomezok, false, true);
            MyMasterControl.addEventVisiblePluss(null, null);
            // The refresh button is shown only when the page is not in read-only use and the edit
            // button is visible; onlyRanger() below can still hide it on any request.
            if (!IsPostBack)
                {
                ButtonRefreshkerelem.Visible = LabelRefreshkerelem.Visible = !KSZH_Future.IsReadOnlyUse(Page) && MyMasterControl.ButtonEditVisible;
                }

            // Runs after the visibility decision above, so its hiding always wins.
            onlyRanger();
            }

        /// <summary>
        /// Looks up the onlyRanger flag of the logged-in user, comparing trimmed names and only
        /// among rows with UserID over 30, and hides the refresh button and label when it is true.
        /// A null login name is searched as an empty string. Any error is caught, and the buttons
        /// then keep their current state.
        /// </summary>
        private void onlyRanger()
            {
            using (SqlConnection Con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                if (!Con.State.Equals(ConnectionState.Open))
                    Con.Open();

                // Each single quote in the name is doubled so the name stays inside the SQL string
                // literal.
                string sqlText = string.Format("SELECT onlyRanger FROM AdmUser WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}')) AND UserID>30", (User.Identity.Name ?? "").Replace("'", "''"));
                try
                    {
                    DataTable SelectResult = DBFuncs.getValueFromSqlCon<DataTable>(Con, sqlText);
                    // A missing row or a false flag leaves the buttons alone; a NULL flag makes
                    // Convert.ToBoolean throw, and the catch below absorbs it.
                    if (SelectResult != null && SelectResult.Rows.Count > 0 && Convert.ToBoolean(SelectResult.Rows[0]["onlyRanger"]))
                        {
                        ButtonRefreshkerelem.Visible = false;
                        LabelRefreshkerelem.Visible = false;
                        }
                    }
                catch (Exception err)
                    {
                    string ssss = err.ToString();
                    }
                }
            }

        /// <summary>
        /// Write-only: hiding the legal-person dropdown also makes it not required, so a hidden
        /// field is not demanded.
        /// </summary>
        private bool VisibleJogiSzemely
            {
            set
                {
                InputDropDownJogiSzemelyID.Visible = InputDropDownJogiSzemelyID.Required = value;
                }
            }

        /// <summary>
        /// Builds the extra condition from the filter checkbox; the fragment starts with a space
        /// and is empty when unchecked.
        /// </summary>
        private string plusWhere()
            {
            string retSTR = "";

            if (GraphicalCheckBoxNemKiegyenlített.Checked)
                {
                retSTR += " KiegyenlitesDatuma IS NULL";
                }

            return retSTR;
            }

        protected void RowDataBound(Object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                try
                {
                    // DBNull turns into an empty string, so a NULL settlement date counts as
                    // unsettled; settled rows are struck through.
                    bool Van = string.IsNullOrEmpty(DataBinder.Eval(e.Row.DataItem, "KiegyenlitesDatuma").ToString());
                    e.Row.Font.Strikeout = !Van;
                }
                catch (InvalidCastException)
                {
                    e.Row.Font.Strikeout = false;
                }
                catch (Exception Err)
                {
                    string tempstr = Err.ToString();
                }
            }
        }

        private void ButtonBerLakBerbeAdas_Click(object sender, ImageClickEventArgs e)
            {
            using (SqlConnection Con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                if (!Con.State.Equals(ConnectionState.Open))
                    Con.Open();
                loadBerbeAdas(Con);
                }
            }

        /// <summary>
        /// Does nothing unless TextId parses as a long. Every join is LEFT, so missing related data
        /// arrives as NULL and shows as empty text. Room text example: 2 rooms with 1 half room
        /// gives "2 + 1 fél", and with 0 or NULL half rooms it gives "2".
        /// </summary>
        private void loadBerbeAdas(SqlConnection con)
            {
            long BerbeAdasID;
            if (InputPairsButtonBerbeAdasID.TextId.Length > 0 && long.TryParse(InputPairsButtonBerbeAdasID.TextId, out BerbeAdasID))
                {
                string SqlText = string.Format(@"SELECT U.SzulIdo
                        ,CAST(BL.Alapterulet AS FLOAT) AS Alapterulet
                        ,CAST(BL.Szobaszam AS VARCHAR(1))+
                          CASE WHEN BL.FelSzobaSzam IS NOT NULL AND BL.FelSzobaSzam!=0 THEN ' + '+CAST(BL.FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                        ,BL.Cim, J.Megnevezes+ISNULL(BO.RovidNev,'') AS Megnevezes
                        ,BA.BerlesDatum,K.Megnevezes AS Komfort
                    FROM BerLakBerbeAdas BA 
                    LEFT OUTER JOIN BerLakasView BL ON BA.LakasID=BL.ID
                    LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                    LEFT OUTER JOIN BerLakJogcim J ON BA.JogcimID=J.ID
                    LEFT OUTER JOIN BerlakOvezet BO ON J.OvezetID=BO.ID
                    LEFT OUTER JOIN SzeHaztartasKomfort K ON K.ID=BL.Komfortfokozat
                    WHERE BA.ID={0}", BerbeAdasID);
                try
                    {
                    // Only the first row is used; with no row the fields keep their earlier
                    // values.
                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, SqlText);
                    if (dt != null && dt.Rows.Count > 0)
                        {
                        // Both date fields go through ToDateFormat(true, false) before display.
                        this.InputTextSimpleSzulIdo.Text = dt.Rows[0]["SzulIdo"].ToString().ToDateFormat(true, false);
                        this.InputTextSimpleCim.Text = dt.Rows[0]["Cim"].ToString();
                        this.InputTextSimpleKomfort.Text = dt.Rows[0]["Komfort"].ToString();
                        this.InputTextSimpleAlapterulet.Text = dt.Rows[0]["Alapterulet"].ToString();
                        this.InputTextSimpleSzobaszam.Text = dt.Rows[0]["Szobaszam"].ToString();
                        this.InputTextSimpleJogcim.Text = dt.Rows[0]["Megnevezes"].ToString();
                        this.InputTextSimpleBerlesDatum.Text = dt.Rows[0]["BerlesDatum"].ToString().ToDateFormat(true, false);
                        }
                    }
                catch (Exception Err)
                    {
                    ((WebIKSZ)MyMasterPage.Master).setLBLMessage(string.Format("A Bérbeadás adatainak betöltése nem sikerült! {0}", 
                                                ((WebIKSZ)MyMasterPage.Master).IsAdmin ? "<br/>" + Err.Message : ""), false);
                    }
                }
            }

        /// <summary>
        /// A new record starts on the first type entry with the legal-person dropdown hidden and
        /// not required.
        /// </summary>
        protected void OnNewMaster(Object sender, EventArgs e)
            {
            InputDropDownTipus.SelectedIndex = 0;
            VisibleJogiSzemely = false;
            }

        /// <summary>
        /// On selecting a grid row, the legal-person dropdown is shown according to the record's
        /// type and the rental details are loaded.
        /// </summary>
        protected void SelectedIndexChanged(Object sender, EventArgs e)
            {
            VisibleJogiSzemely = InputDropDownTipus.SelectedIndex == 2;
            using (SqlConnection Con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                if (!Con.State.Equals(ConnectionState.Open))
                    Con.Open();
                loadBerbeAdas(Con);
                // Both dropdowns are then disabled, so type and legal person cannot be changed for
                // an existing record in this form.
                this.InputDropDownTipus.Enabled =this.InputDropDownJogiSzemelyID.Enabled = false;
                }
            }

        /// <summary>
        /// Postback of the type dropdown: the legal-person dropdown appears only when index 2 is
        /// selected.
        /// </summary>
        private void SelectedIndexChangedTipusDropdown(Object sender, EventArgs e)
            {
            VisibleJogiSzemely = InputDropDownTipus.SelectedIndex == 2;
            }

        private void dataSourceCharge()
            {
            InputDropDownTipus.loadFromArray(DontesTipusa, true, "");
            }

        /// <summary>
        /// Loads active legal persons of type 'F', sorted by name, with the columns renamed to NAME
        /// and VAN for loadFromDataTable.
        /// </summary>
        public void dataSourceCharge(SqlConnection con)
            {
            string SqlText = string.Format(@"SELECT Nev AS NAME, JogiSzemelyID AS VAN
                 FROM JogiSzemely Jo
                 WHERE Tipus='F' AND Aktiv=1 ORDER BY NAME");
            DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(con, SqlText);
            InputDropDownJogiSzemelyID.loadFromDataTable(dt, true, "");
            }

        /// <summary>
        /// Copies at most the first 50 characters of the subject; an 80-character subject gives its
        /// first 50, and a 30-character subject is copied whole.
        /// </summary>
        public void OnSaveTempCimBefore()
            {
            ((TextBox)TextBoxDBTargyaRoviditve).Text = TextBoxTargya.Text.Substring(0, TextBoxTargya.Text.Length > 50 ? 50 : TextBoxTargya.Text.Length);
            }

        /// <summary>
        /// Runs the arrears procedure for the month chosen in InputShortDateEsedekesseg, then
        /// searches the grid again.
        /// </summary>
        protected void Szamol_Click(object sender, EventArgs e)
            {
            using (SqlConnection Connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                Connection.Open();
                // The due date's first seven characters are kept and ".01" appended, so the
                // calculation always runs for the first day of the chosen month; a text shorter
                // than seven characters is reported like a failed call. The 36000
                // passed along is a long wait limit for the arrears procedure, and the grid is
                // refreshed afterwards even when the call failed.
                try
                    {
                    // The trailing SELECT 0 gives the call a result set for getValueFromSqlCon to
                    // read into a DataTable.
                    string SqlText = string.Format("EXEC BerLakKesGeneral {0}; SELECT 0", OtherTransformFunctions.QuotedStr(InputShortDateEsedekesseg.Text.Substring(0, 7) + ".01"));
                    DataTable dt = DBFuncs.getValueFromSqlCon<DataTable>(Connection, SqlText, null, null, null, MyMasterPage.TextAdmin, 36000);
                    }
                catch (Exception Err)
                    {
                    // Errors are shown through the master page's exception label instead of ending
                    // the request.
                    MyMasterPage.SetExceptionLabel(Err);
                    }
                }
            this.SzukitoControlMaster.Find_Click();
            }
        }
    }
