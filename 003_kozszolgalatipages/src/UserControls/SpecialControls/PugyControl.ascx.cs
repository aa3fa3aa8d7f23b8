/*
 * A user control that manages the payment rows of one record shown in a tab of the master page,
 * working on the temp DataTable held by a TempControl. After myInit has stored the TempControl,
 * the master page and two tab keys, it appends image buttons and labels to that control's panel
 * and subscribes to the master tab container's ActiveTabChanged event. AddRowPugy gets a monthly
 * amount from the stored procedure EllGetHaviOsszeg, which reads a work table filled from the
 * Eloiras rows, and then inserts or updates the in-memory row for that month. The pay-back,
 * complement and undo handlers write straight to the database, then reload or cancel the affected
 * TempControls and hide or re-show the buttons. Button visibility depends on the Fizetve text and
 * on whether the deduction tab holds a row whose LevonasJogcim equals POTUTALAS.
 */
namespace kozszolgalati.pages.UserControls.SpecialControls
{
    using BelneDex;
    using DBFuncs = global::Fuggvenyek.DBFuncs;
    using Control_Functions = global::Fuggvenyek.Control_Functions;
    using global::Fuggvenyek;
    using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
    using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
    using System;
    using System.Data;
    using System.Linq;
    using System.Data.SqlClient;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using kozszolgalati.pages.Szoc;
    using Classes;
    using static kozszolgalati.Fuggvenyek;
    public partial class PugyControl : System.Web.UI.UserControl, IDataPanelUserControl
    {
        #region Constants

        /// <summary>
        /// These IDs are assigned by the Create* methods and looked up again by the setVisible*
        /// methods through FindControl on MyPugyControl's panel, so each ID must stay unique within
        /// that panel.
        /// </summary>
        private static readonly string PAYBACK_BUTTON_ID = "PAY_BACK";
        private static readonly string PAYBACK_LABEL_ID = "PAY_BACK_LABEL";
        private static readonly string COMPLEMENT_BUTTON_ID = "COMPLEMENT";
        private static readonly string COMPLEMENT_LABEL_ID = "COMPLEMENT_LABEL";
        /// <summary>
        /// This text is matched against LevonasJogcim with LIKE in the complement and undo SQL, and
        /// with an exact Equals in searchlevonas. ComplementYes_Click inserts it as a new
        /// LevonasJogcim when no such row exists, so changing it leaves rows stored under the old
        /// text unmatched.
        /// </summary>
        public static readonly string POTUTALAS = "Pótutalás kifizetése";
        private static readonly string COMPLBACK_BUTTON_ID = "COMPLEMENT_BACK";
        private static readonly string COMPLBACK_LABEL_ID = "COMPLEMENT_BACK_LABEL";
        private static readonly string DETAIL_BUTTON_ID = "DETAIL_BACK";
        private static readonly string DETAIL_LABEL_ID = "DETAIL_BACK_LABEL";
        #endregion


        #region Control Propertys

        /// <summary>
        /// Read only inside myInit: it must be set before myInit runs, because that call decides
        /// whether the pay-back button and label are added to the panel at all.
        /// </summary>
        private bool payBack = true;
        public Panel Penzugy
        {
            get { return TempControlokPenzugy; }
        }
        public GraphicalCheckBox CheckEgyediOsszeg
        {
            get { return GraphicalCheckBoxEgyediOsszeg; }
        }
        public TextBoxDB TextEsedekesDatum
        {
            get { return TextBoxDBEsedekesDatum; }
        }
        public TextBoxDB TextFizetve
        {
            get { return TextBoxDBFizetve; }
        }
        public TextBoxDB TextCimzettUgyfelID
        {
            get { return TextBoxDBCimzettUgyfelID; }
        }
        public TextBoxDB TextCimzettJogiSzemelyID
        {
            get { return TextBoxDBCimzettJogiSzemelyID; }
        }
        public TextBoxDB TextPugyUtalasTipusID
        {
            get { return TextBoxDBPugyUtalasTipusID; }
        }
        public TextBoxDB Textteljesites
        {
            get { return TextBoxDBteljesites; }
        }
        public TextBoxDB TextUtalasOsszeg
        {
            get { return TextBoxDBUtalasOsszeg; }
        }
        public TextBoxDB TextPugyID
        {
            get { return TextBoxDBPugyID; }
        }
        public TextBoxDB TextKep
        {
            get { return TextBoxDBKep; }
        }
        public TextBoxDB TextFelvetelID
        {
            get { return TextBoxDBP_FelvetelID; }
        }
        public TextBoxDB TextBoxDBlucim
        {
            get { return TextBoxDB_lucim; }
        }
        public TextBoxDB TextBoxDB_CimzettTelepulesID
        {
            get { return TextBoxDBCimzettTelepulesID; }
        }
        public TextBoxDB TextBoxDB_CimzettUtcaID
        {
            get { return TextBoxDBCimzettUtcaID; }
        }
        public TextBoxDB TextBoxDB_CimzettHazszam
        {
            get { return TextBoxDBCimzettHazszam; }
        }
        public TextBoxDB TextBoxDBCimzettSzamlaSzam
        {
            get { return TextBoxDB_CimzettSzamlaSzam; }
        }
        public TextBoxDB PenznemID
        {
            get { return TextBoxDBUtalasPenznemID; }
        }
        public ImageButton ButtonOsszegSzamol
        {
            get { return ImageButtonOsszegSzamol; }
        }
        public MessageControl MessageEsedekesDatum
        {
            get { return MessageControlEsedekesDatum; }
        }
        public MessageControl MessageUtalasOsszeg
        {
            get { return MessageControlUtalasOsszeg; }
        }
        /// <summary>
        /// Passes straight through to LabelPauseInfo.Text, so its value lives in that label's state
        /// and not in a field of this class.
        /// </summary>
        public String LabelPauseInformation
        {
            get { return LabelPauseInfo.Text; }
            set { LabelPauseInfo.Text = value; }
        }
        // MASTER OLDALRÓL ÖRÖKÖLT TULAJDONSÁGOK
        kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// MyMasterControl, MyPugyControl, tabid and levonasTabbID are assigned only in myInit; the
        /// handlers below read them directly, so myInit has to run on every request before any
        /// button event fires.
        /// </summary>
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        TempControl MyPugyControl;
        /// <summary>
        /// tabid is the key under which MyMasterControl stores this control's own TempOperation; it
        /// is used when the payment table has to be initialised or reloaded.
        /// </summary>
        private String tabid;
        /// <summary>
        /// levonasTabbID is the key of the deduction tab; searchlevonas reads that tab's table, and
        /// the complement and undo handlers reload it first.
        /// </summary>
        private String levonasTabbID;
        private int fizetveImageColumn;

        public int FizetveImageColumn
        {
            get
            {
                return fizetveImageColumn;
            }

            set
            {
                fizetveImageColumn = value;
            }
        }

        public bool PayBack
        {
            get
            {
                return payBack;
            }

            set
            {
                payBack = value;
            }
        }
        /// <summary>
        /// The field is static, so a value set through one instance is seen by every instance in
        /// the same process.
        /// </summary>
        static int dbtipus = 1;
        public int Dbtipus
        {
            get { return dbtipus; }
            set
            {
                // Whatever value is assigned, the setter always makes the address box, its label,
                // the three account-number parts and their label visible.
                dbtipus = value;
                TextBox lucim, szla1, szla2, szla3;
                Label lbSzam;

                lucim = TextBoxDB_lucim;
                szla1 = TextBoxDBSzla1;
                szla2 = TextBoxDBSzla2;
                szla3 = TextBoxDBSzla3;
                lbSzam = LabelCimzettSzamlaSzam;
                lucim.Visible = Labellucim.Visible = true;
                szla1.Visible = szla2.Visible = szla3.Visible = lbSzam.Visible = true;
            }
        }
        /// <summary>
        /// Returns the same panel as Penzugy.
        /// </summary>
        public Panel AdatPanel
        {
            get
            {
                return this.TempControlokPenzugy;
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// The pay-back controls are shown only when MyPugyControl's save button exists and is
        /// visible and Fizetve is exactly "F". Any exception is swallowed: for example, when
        /// payBack was false the PAY_BACK controls were never added, so FindControl returns null
        /// and the assignment throws. The complement and detail checks then run regardless.
        /// </summary>
        public void setVisibleTempPenzugy()
        {
            Boolean visible = MyPugyControl != null && MyPugyControl.ButtonSave != null && MyPugyControl.ButtonSave.Visible && TextBoxDBFizetve.Text.Equals("F");
            try
            {
                Panel p = MyPugyControl.getPanel();
                p.FindControl(PAYBACK_BUTTON_ID).Visible = visible;
                p.FindControl(PAYBACK_LABEL_ID).Visible = visible;
            }
            catch (Exception) { }
            setVisibleComplement();
            setVisibleDetail();
        }

        /// <summary>
        /// Two cases that cannot both hold at once. Add-complement shows for "F" with no POTUTALAS
        /// deduction, and undo shows for "R" with one. For example, Fizetve "R" with a POTUTALAS
        /// row shows only undo, and Fizetve "N" hides all four controls.
        /// </summary>
        private void setVisibleComplement()
        {
            Boolean visibleFandR = MyPugyControl != null && MyPugyControl.ButtonSave != null && MyPugyControl.ButtonSave.Visible && TextBoxDBFizetve.Text.Equals("F");
            Boolean visibleR = MyPugyControl != null && MyPugyControl.ButtonSave != null && MyPugyControl.ButtonSave.Visible && TextBoxDBFizetve.Text.Equals("R");
            // searchlevonas is evaluated once for each flag, so the deduction table is scanned
            // twice per call.
            visibleFandR = visibleFandR && !searchlevonas();
            visibleR = visibleR && searchlevonas();
            try
            {
                Panel p = MyPugyControl.getPanel();
                p.FindControl(COMPLEMENT_BUTTON_ID).Visible = visibleFandR;
                p.FindControl(COMPLEMENT_LABEL_ID).Visible = visibleFandR;
                p.FindControl(COMPLBACK_BUTTON_ID).Visible = visibleR;
                p.FindControl(COMPLBACK_LABEL_ID).Visible = visibleR;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The detail button shows for both "F" and "R", under the same save-button condition used
        /// by the other visibility methods.
        /// </summary>
        private void setVisibleDetail()
        {
            Boolean visible = MyPugyControl != null && MyPugyControl.ButtonSave != null && MyPugyControl.ButtonSave.Visible && new String[] { "F", "R" }.Contains(TextBoxDBFizetve.Text);
            try
            {
                Panel p = MyPugyControl.getPanel();
                p.FindControl(DETAIL_BUTTON_ID).Visible = visible;
                p.FindControl(DETAIL_LABEL_ID).Visible = visible;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Hides all eight dynamic controls. It is called after a successful complement or undo
        /// (step 3) and when this control's tab becomes active. An exception from FindControl stops
        /// at the first failing line, and the controls after it keep their state.
        /// </summary>
        private void setInVisiblePlussButton()
        {
            try
            {
                Panel p = MyPugyControl.getPanel();
                p.FindControl(COMPLEMENT_BUTTON_ID).Visible = false;
                p.FindControl(COMPLEMENT_LABEL_ID).Visible = false;
                p.FindControl(COMPLBACK_BUTTON_ID).Visible = false;
                p.FindControl(COMPLBACK_LABEL_ID).Visible = false;
                p.FindControl(PAYBACK_BUTTON_ID).Visible = false;
                p.FindControl(PAYBACK_LABEL_ID).Visible = false;
                p.FindControl(DETAIL_BUTTON_ID).Visible = false;
                p.FindControl(DETAIL_LABEL_ID).Visible = false;
            }
            catch (Exception) { }
        }

        #endregion

        #region Event Functions

        /// <summary>
        /// Runs on every request, postbacks included. It passes the three labels to
        /// Control_Functions.setKotelezo and the details grid to setGridColor.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Control_Functions.setKotelezo(new System.Web.UI.Control[] { LabelUtalasOsszeg, LabelEsedekesDatum, LabelOsszeg });
            MasterControl.ControlFunctions.DesignFunctions.setGridColor(GridViewDetails);
        }
        /// <summary>
        /// Wiring method that must be called on each request: dynamically added buttons only raise
        /// Click on a postback if they are re-created with the same IDs. The add order fixes the
        /// layout in the panel: detail, then pay-back (only when payBack is true), then complement
        /// and undo. Each call adds one more ActiveTabChanged subscription.
        /// </summary>
        public void myInit(TempControl MyPugyControl, kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage, String tabid, String levonasTabbID)
        {
            this.MyPugyControl = MyPugyControl;
            this.MyMasterPage = MyMasterPage;
            this.tabid = tabid;
            this.levonasTabbID = levonasTabbID;
            // MyMasterControl comes from the master page, so MyMasterPage must be non-null when
            // this runs.
            this.MyMasterControl = MyMasterPage.getMasterControl();
            addPlusDetailControl();
            if (payBack) { addPlusPayBackControl(); }
            addPlusComplementControl();
            // FONTOS! itt iratkozunk fel a master tab változásakori eseményére
            MyMasterControl.getTabContainer.ActiveTabChanged += TempActiveTabChanged;

        }

        
        /// <summary>
        /// Tri-state lookup for the month of esedekesseg. It returns false when the table is null
        /// or empty, or when no non-deleted row has the same year and month. It returns null when
        /// the first match has EgyediOsszeg set to true, or has a non-null EgyediOsszeg and a
        /// Fizetve other than 'N'. It returns true otherwise. Only year and month are compared, so
        /// a due date on the 15th matches a row dated the 1st of that month.
        /// </summary>
        private static bool? HasDuplicateDatePugy(DataTable dt, DateTime esedekesseg, out DataRow row)
        {
            row = null;
            if (dt != null && dt.Rows.Count > 0)
            {
                var alkalma = dt.AsEnumerable().Where(dr =>
                           dr.RowState != DataRowState.Deleted && Convert.ToDateTime(dr["EsedekesDatum"]).Year == esedekesseg.Year
                           && Convert.ToDateTime(dr["EsedekesDatum"]).Month == esedekesseg.Month);

                // CopyToDataTable builds a new table, so the row handed back belongs to that copy.
                // Writing to it would not change the original table, and this is why
                // UpdateRowsPugy looks the original row up again by ID.
                var selectedRow = alkalma.Count() > 0 ? alkalma.CopyToDataTable() : null;
                if (selectedRow != null && selectedRow.Rows.Count > 0)
                {

                    // When several rows fall in the same month, only the first one decides the
                    // result.
                    row = selectedRow.Rows[0];

                    // Rows marked EgyediOsszeg are never overwritten: null tells the callers to
                    // leave the table untouched.
                    if (row["EgyediOsszeg"] != DBNull.Value && Convert.ToBoolean(row["EgyediOsszeg"]))
                    {
                        return null;
                    }
                    else if (row["EgyediOsszeg"] != DBNull.Value && !Convert.ToChar(row["Fizetve"]).Equals('N'))
                    {
                        return null;
                    }
                    else
                    {
                        // The true case covers an unpaid row ('N') with EgyediOsszeg false, and
                        // also any row whose EgyediOsszeg is DBNull.
                        return true;
                    }
                }
            }
            // False means no row exists for the month yet, so the callers insert a new one.
            return false;
        }
        /// <summary>
        /// Computes the month's amount and currency, then changes the in-memory table. An existing
        /// unpaid row for the month gets the new amount and currency, a month without a row gets a
        /// new row, and a null lookup result leaves the table as it is. Nothing changes when the
        /// amount is zero or less. The table is always written back to the TempControl and
        /// refreshed.
        /// </summary>
        public void AddRowPugy(SqlConnection con, Pugyadatok adatok, String user, DateTime esedekesseg)
        {
            int penznem;
            decimal kiegeszites;
            // esedekesseg is formatted with Extensions.ToStr. The private overload reads
            // characters 0–3, 5–6 and 8–9 of that string as year, month and day, and returns 0
            // when they do not form a valid date.
            decimal osszeg = osszegKiSzamol(con, adatok.FelvetelID, adatok.Eloiras, user, adatok.JogcimID, adatok.FolyositasDatum, adatok.MegszuntetesDatum, out penznem, out kiegeszites, Extensions.ToStr(esedekesseg, true, false));


            // A null table means the payment TempControl has not been loaded yet. It is
            // initialised from the TempOperation registered under tabid and then read again.
            DataTable table = adatok.Penzugy.getDataTable();

            if (table == null)
            {
                Classes.TempOperation to = MyMasterControl.getItemTempTable(tabid);
                this.MyPugyControl.tempInit(con, to.getSource(), to.getTemp_id(), this.MyMasterControl);
                table = adatok.Penzugy.getDataTable();
            }


            if (osszeg > 0)
            {
                DataRow row;
                // The pattern match skips the null case, so protected rows are neither updated nor
                // replaced.
                if (HasDuplicateDatePugy(table, esedekesseg, out row) is bool duplikacio)
                {
                    if (duplikacio)
                    {
                        UpdateRowsPugy(table, row, penznem, osszeg);
                    }
                    else
                    {
                        this.InsertRowPugy(con, adatok, table, esedekesseg, penznem, osszeg);
                    }
                    // AcceptChanges marks the added or modified row as Unchanged, so its RowState
                    // no longer records the edit.
                    table.AcceptChanges();
                }
            }
            adatok.Penzugy.setDataTable(table);
            adatok.Penzugy.refresh();
        }
        /// <summary>
        /// Variant with a known amount and currency. It only inserts, marking the new row
        /// EgyediOsszeg true, and only when the month has no row. An existing unpaid row (true) is
        /// left as it is. The CHANGE extended property is set to "UPDATE" on every call, including
        /// when nothing was inserted.
        /// </summary>
        public void AddRowPugy(SqlConnection con, Pugyadatok adatok, DateTime esedekesseg, decimal osszeg, int penznem)
        {
            DataTable table = adatok.Penzugy.getDataTable();

            if (table == null)
            {
                Classes.TempOperation to = MyMasterControl.getItemTempTable(tabid);
                this.MyPugyControl.tempInit(con, to.getSource(), to.getTemp_id(), this.MyMasterControl);
                table = adatok.Penzugy.getDataTable();
            }
            if (osszeg > 0)
            {
                DataRow row;
                if (HasDuplicateDatePugy(table, esedekesseg, out row) is bool duplikacio)
                {
                    if (!duplikacio)
                    {
                        // eloiras is null here, so InsertRowPugy takes the currency short name
                        // from adatok.Eloiras.
                        this.InsertRowPugy(con, adatok, table, esedekesseg, penznem, osszeg, null, true);
                    }
                    table.AcceptChanges();
                }
            }
            // Written after the null check above, so the table exists by now unless tempInit also
            // left it null.
            table.ExtendedProperties["CHANGE"] = "UPDATE";
            adatok.Penzugy.setDataTable(table);
            adatok.Penzugy.refresh();
        }

        /// <summary>
        /// Writes directly to PugyPenzugy, bypassing the temp table: one INSERT per prescription
        /// row whose computed amount is positive. Each amount is computed for that row's
        /// EloirasDatum against the whole eloiras table, with "99" as the user part of the
        /// work-table name. With egyszeri set, the stored due date is moved to the first day of its
        /// month.
        /// </summary>
        public static void InsertRowPugy(SqlConnection con, DataTable eloiras, Pugyadatok adatok, bool egyszeri)
        {
            int penznem;
            foreach (DataRow row in eloiras.Rows)
            {
                // DateTime.Parse uses the current culture, so EloirasDatum text must match it.
                var dt = DateTime.Parse(row["EloirasDatum"].ToString());
                decimal osszeg = osszegKiSzamol(con, eloiras, "99", adatok.JogcimID, adatok.FolyositasDatum, adatok.MegszuntetesDatum, out penznem, Extensions.ToStr(dt, true, false), adatok.FelvetelID);
                // Values are placed into the SQL text. A null UtalasTipusID and empty client or
                // legal-entity IDs become the SQL literal null. Every inserted row starts with
                // Fizetve 'N' and EgyediOsszeg 0.
                var sql = $"INSERT INTO PugyPenzugy (FelvetelID,UtalasOsszeg,UtalasPenznemID,EsedekesDatum,PugyUtalasTipusID,Fizetve,EgyediOsszeg,CimzettUgyfelID,CimzettJogiSzemelyID) VALUES ({adatok.FelvetelID},{osszeg},{penznem},'{Extensions.ToStr(egyszeri ? new DateTime(dt.Year, dt.Month, 1) : dt, true, false)}',{(adatok.UtalasTipusID != null ? adatok.UtalasTipusID : "null")},'N',0,{(!string.IsNullOrEmpty(adatok.PFelvUgyfelID) ? adatok.PFelvUgyfelID : "null")},{(!string.IsNullOrEmpty(adatok.PFelvJogiSzemelyID) ? adatok.PFelvJogiSzemelyID : "null")})";
                if (osszeg > 0)
                {
                    DBFuncs.execSqlcon(con, sql);
                }
            }
        }

        /// <summary>
        /// Core calculation. It creates a uniquely named work table, copies three Eloiras columns
        /// into it, reads the calculation mode of the JogcimID from EllJogcim, and calls
        /// EllGetHaviOsszeg only when esedekesDatum lies between folyositasDatum and
        /// megszuntetesDatum, both ends included. It returns the rounded amount and outputs the
        /// currency ID and the kiegeszites value. Every other path returns 0, with penznem and kieg
        /// set to 0. The work table is dropped in finally.
        /// </summary>
        private static decimal osszegKiSzamol(SqlConnection con, string felvetelId, string esedekesDatum, string folyositasDatum, string megszuntetesDatum, out int penznem, out decimal kieg, string jogcimID, DataTable eloiras, string user)
        {


            // For user "abc" the name is "TmpEllEloirasabc_" followed by the 32 hex digits of a
            // new GUID, so concurrent calls never share a table. A null user becomes "00".
            string eloirasTable = "TmpEllEloiras" + (user ?? "00") + "_" + Guid.NewGuid().ToString("N");

            try
            {
                int szamolasModId = DBFuncs.getValueFromSqlCon<int>(con, $"SELECT SzamolasmodID FROM EllJogcim WHERE JogcimID={jogcimID}", null, "SzamolasmodID", false);

                // temp tábla létrehozása, kigyűjtve a előirás táblából a szükséges mezőket
                string temptable = $@"IF EXISTS (SELECT * FROM sysobjects WHERE name = '{eloirasTable}')DROP TABLE {eloirasTable}; 
                        CREATE TABLE {eloirasTable} (EloirasID int IDENTITY(1, 1) NOT NULL,EloirasDatum datetime NOT NULL,PenzOsszeg money NOT NULL,PenznemID int NOT NULL,kiegeszites money NULL,PRIMARY KEY (EloirasID));";

                // Only EloirasDatum, PenzOsszeg and PenznemID are copied. EloirasID is generated
                // by the IDENTITY column, and kiegeszites stays NULL.
                temptable += TempTables.Dynamic_Insert_Gen_DataTable(eloiras, eloirasTable, "EloirasDatum,PenzOsszeg,PenznemID");

                // temp tábla eltárolása, hogy fusson procedúra
                DBFuncs.execSqlcon(con, temptable, null, System.Data.CommandType.Text, null, 0);



                // An empty megszuntetesDatum means open-ended: it is passed to the procedure as
                // SQL null and the upper bound check is skipped. The bound check compares parsed
                // DateTime values. In the instance overload both dates are first-of-month values,
                // so a start date on the 17th becomes the 1st and that month still qualifies.
                string megszunt = string.IsNullOrEmpty(megszuntetesDatum) ? "null" : "'" + megszuntetesDatum + "'";
                //procedúra meghívása
                if (DateTime.Parse(folyositasDatum) <= DateTime.Parse(esedekesDatum) && (megszuntetesDatum == "" || DateTime.Parse(megszuntetesDatum) >= DateTime.Parse(esedekesDatum)))
                {
                    // An empty felvetelId is passed to the procedure as -1. The three OUTPUT
                    // variables are selected back as PENZ, TIP and KIE, so a single row is read.
                    string kerdes = $@"DECLARE @KIEG int; DECLARE @PENZOSSZEG money; DECLARE @PENZNEMID int; exec DBO.EllGetHaviOsszeg " + (string.IsNullOrEmpty(felvetelId) ? "-1" : felvetelId) + $",'{esedekesDatum}',@KIEG OUTPUT,@PENZOSSZEG OUTPUT,@PENZNEMID OUTPUT,'{eloirasTable}',{szamolasModId},'{folyositasDatum}',{megszunt},null,''; SELECT @PENZOSSZEG AS PENZ,@PENZNEMID AS TIP,@KIEG AS KIE";
                    DataRow dr = DBFuncs.getValueFromSqlCon<DataRow>(con, kerdes);
                    // A zero or negative PENZ is treated like no result: currency and complement
                    // are reported as 0 as well.
                    if (dr != null && Convert.ToDecimal(dr["PENZ"]) > 0)
                    {
                        penznem = Convert.ToInt32(dr["TIP"] == DBNull.Value ? 0 : dr["TIP"]);
                        kieg = Convert.ToDecimal(dr["KIE"] == DBNull.Value ? 0 : dr["KIE"]);
                        // decimal.Round rounds to the nearest whole number with midpoint-to-even,
                        // so 2.5 becomes 2 and 3.5 becomes 4.
                        return decimal.Round(Convert.ToDecimal(dr["PENZ"] == DBNull.Value ? 0 : dr["PENZ"]));
                    }
                    else
                    {
                        penznem = 0;
                        kieg = 0;
                        return 0;
                    }
                }
                else
                {
                    penznem = 0;
                    kieg = 0;
                    return 0;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // The drop runs whether the procedure succeeded, returned 0 or threw. It goes
                // through DBFuncs.execSql rather than through con, and an exception from it
                // propagates out of finally and replaces any exception already in flight.
                try
                {
                    //temp tábalk eldobása
                    string query = $@"IF EXISTS (SELECT * FROM sysobjects WHERE name = '{eloirasTable}')DROP TABLE {eloirasTable};";
                    DBFuncs.execSql(query);
                }
                catch (Exception e)
                {
                    throw e;
                }

            }
        }

        /// <summary>
        /// Public shortcut that computes for the month shown in TextBoxDBEsedekesDatum, because
        /// esedekesDatum is left null. The currency and complement outputs are discarded.
        /// </summary>
        public decimal osszegKiSzamol(SqlConnection con, Pugyadatok adatok, String user)
        {
            int penznem;
            decimal kieg;
            return this.osszegKiSzamol(con, adatok.FelvetelID, adatok.Eloiras, user, adatok.JogcimID, adatok.FolyositasDatum, adatok.MegszuntetesDatum, out penznem, out kieg);
        }
        /// <summary>
        /// Instance overload that normalises both dates to the first of their month and validates
        /// the due date before delegating to the core calculation.
        /// </summary>
        private decimal osszegKiSzamol(SqlConnection con, String felvetelid, TempControl eloiras, String user, String jogcimID, String folyositasDatum, String megszuntetesDatum, out int penznem, out decimal kieg, string esedekesDatum = null)
        {
            penznem = 0;
            kieg = 0;
            // A value shaped like yyyy.MM.dd keeps its first seven characters and gets ".01"
            // appended. A null folyositasDatum stays null.
            String FK = folyositasDatum == null ? null : folyositasDatum.Substring(0, 7) + ".01";
            // When no due date is passed, the text box must hold at least seven characters,
            // because Substring runs outside the try block below.
            String ED = esedekesDatum ?? TextBoxDBEsedekesDatum.Text.Substring(0, 7) + ".01";
            try
            {
                // The DateTime is built only to validate ED. For example, a month of 13 or
                // non-digit characters throws, and the method returns 0.
                new DateTime(int.Parse(ED.Substring(0, 4)), int.Parse(ED.Substring(5, 2)), int.Parse(ED.Substring(8, 2)));
            }
            catch (Exception)
            {
                return 0;
            }
            String MD = megszuntetesDatum;
            // eloiras must be a loaded TempControl, because its DataTable is what gets copied into
            // the work table.
            return osszegKiSzamol(con, felvetelid, ED, FK, MD, out penznem, out kieg, jogcimID, eloiras.getDataTable(), user);
        }

        /// <summary>
        /// Static overload used by the static InsertRowPugy. folyositasDatum must be non-null and
        /// at least seven characters long for the Substring call. ED is taken as passed and only
        /// validated.
        /// </summary>
        private static decimal osszegKiSzamol(SqlConnection con, DataTable eloiras, String user, String jogcimID, String folyositasDatum, String megszuntetesDatum, out int penznem, string esedekesDatum, string felvetelid)
        {
            penznem = 0;
            decimal kieg = 0;

            String FK = folyositasDatum.Substring(0, 7) + ".01";
            String ED = esedekesDatum;

            try
            {
                new DateTime(int.Parse(ED.Substring(0, 4)), int.Parse(ED.Substring(5, 2)), int.Parse(ED.Substring(8, 2)));
            }
            catch (Exception)
            {

                return 0;
            }
            // The raw folyositasDatum is forwarded here, not the first-of-month FK value.
            return osszegKiSzamol(con, felvetelid, esedekesDatum, folyositasDatum, megszuntetesDatum, out penznem, out kieg, jogcimID, eloiras, user);
        }
        /// <summary>
        /// temp táblába szúr
        /// </summary>
        /// <param name="table">temp tábla, melybe szúrunk</param>
        /// <param name="esedekesseg"> milyen dátumra szúrunk </param>
        /// <param name="penznem"> milyen pénznemre szúrunk </param>
        /// <param name="osszeg"> milyen összeget szúrunk </param>
        private void InsertRowPugy(SqlConnection con, Pugyadatok adatok, DataTable table, DateTime esedekesseg, int penznem, decimal osszeg, DataTable eloiras = null, Boolean egyedi = false)
        {
            // The table's ExtendedProperties["ID"] names its key column, which must be an
            // auto-increment column. MAX over an empty table gives DBNull, whose text is empty, so
            // maximum stays 0. Existing IDs 4 and 9 give 9, and the seed becomes 10, so NewRow
            // receives an ID that is not in use.
            long maximum = 0;
            String IDColumn = table.ExtendedProperties["ID"].ToString();
            String compColumn = "MAX(" + IDColumn + ")";
            String select = table.Compute(compColumn, "").ToString();
            if (select.Length > 0)
            {
                maximum = Int64.Parse(select);
            }
            table.Columns[IDColumn].AutoIncrementSeed = maximum + 1;
            DataRow dataRow = table.NewRow();
            // A new row always starts unpaid, with the purple image, and with EgyediOsszeg set
            // from the egyedi flag.
            dataRow["Fizetve"] = "N";
            dataRow["Kep"] = "~/images_elemek/KSZH_TAMOGATAS_PA_PURPLE.png";
            dataRow["teljesites"] = "Nincs fizetve";
            dataRow["EgyediOsszeg"] = egyedi ? "true" : "false";

            // When maximum is 0 (empty table) the currency short name defaults to "HUF". Otherwise
            // it comes from the first non-deleted prescription row with the same PenznemID, and
            // ToList()[0] throws when no such row exists.
            if (maximum != 0)
            {
                dataRow["Pugy_RovidNev"] = (eloiras ?? adatok.Eloiras.getDataTable()).AsEnumerable().Where(sor => sor.RowState != DataRowState.Deleted && Convert.ToInt32(sor["PenznemID"]) == penznem).ToList()[0]["RovidNev"];
            }
            else
            {
                dataRow["Pugy_RovidNev"] = "HUF";
            }

            if (string.IsNullOrEmpty(adatok.PFelvUgyfelID))
            {
                dataRow["CimzettUgyfelID"] = DBNull.Value;
            }
            else
            {
                dataRow["CimzettUgyfelID"] = adatok.PFelvUgyfelID;
            }
            if (string.IsNullOrEmpty(adatok.PFelvJogiSzemelyID))
            {
                dataRow["CimzettJogiSzemelyID"] = DBNull.Value;
            }
            else
            {
                dataRow["CimzettJogiSzemelyID"] = adatok.PFelvJogiSzemelyID;
            }

            // The cast to object is only a plain reference null check; a null ID is stored as
            // DBNull.
            if ((object)adatok.UtalasTipusID != null)
            {
                dataRow["PugyUtalasTipusID"] = adatok.UtalasTipusID;
            }
            else
            {
                dataRow["PugyUtalasTipusID"] = DBNull.Value;

            }

            dataRow["FelvetelID"] = adatok.FelvetelID;
            dataRow["UtalasOsszeg"] = osszeg;
            dataRow["UtalasPenznemID"] = penznem;
            // Folyositas is read for the JogcimID, but EsedekesDatum receives esedekesseg
            // whichever value comes back.
            String query = "SELECT Folyositas,Ellkeres from EllJogcim where JogcimID=" + adatok.JogcimID;
            DataRow dr = DBFuncs.getValueFromSqlCon<DataRow>(con, query);
            String folyositas = dr["Folyositas"].ToString();
            if (folyositas.Equals("R"))
            {

                dataRow["EsedekesDatum"] = esedekesseg;
            }
            else
            {
                dataRow["EsedekesDatum"] = esedekesseg;

            }


            // con belongs to the caller: it is opened here when needed but never closed in this
            // method.
            if (con.State != ConnectionState.Open) con.Open();
            // Any PFelvUgyfelID other than the empty string takes the client-address branch; the
            // empty string takes the legal-entity site branch.
            if (adatok.PFelvUgyfelID != "")
            {
                String CimzettTelepulesID = String.Empty;
                Int32? CimzettUtcaID = null;
                String CimzettHazszam = String.Empty;
                String Helyrajziszam = String.Empty;
                String HszVagyHrsz = String.Empty;
                // Only the client's primary address (Elsodleges = 1) is read. Columns are read by
                // position: 0 town, 1 street, 2 house number, 8 plot number, 9 HSZvHRSZ.
                // Reordering the SELECT breaks those indexes, and when several rows come back the
                // last one wins.
                String query2 = String.Format("SELECT TelepulesID, UtcaID, Hazszam, CimTipusID, Epulet, LepcsoHaz, Emelet, Ajto, Helyrajziszam, HSZvHRSZ FROM SzeUgyfelCim WHERE Elsodleges = 1 AND UgyfelID={0}", adatok.PFelvUgyfelID);

                DataRowCollection drc = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, query2, nullValueHandling: true);
                foreach (DataRow s in drc)
                {
                    CimzettTelepulesID = s[0].ToString();
                    CimzettUtcaID = s[1] != DBNull.Value ? Convert.ToInt32(s[1]) : (Int32?)null;
                    CimzettHazszam = s[2].ToString();
                    Helyrajziszam = s[8].ToString();
                    HszVagyHrsz = s[9].ToString();
                }
                // An empty town ID becomes "TelepulesID=NULL". Under standard NULL comparison that
                // matches no row, so the town name and postcode stay empty.
                String query3 = $"SELECT TelepulesNev, IrSzam FROM CimTelepules WHERE TelepulesID={(CimzettTelepulesID == "" ? "NULL" : CimzettTelepulesID)}";
                DataRowCollection telrow = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, query3, nullValueHandling: true);
                String utcaNev = String.Empty;
                // The street name is looked up only when the address row carried a non-null
                // UtcaID.
                if (CimzettUtcaID != null)
                {
                    String query4 = $"SELECT UtcaNev FROM CimUtca WHERE UtcaID={CimzettUtcaID.Value}";
                    DataRowCollection utcaRow = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, query4, nullValueHandling: true);
                    foreach (DataRow row in utcaRow)
                    {
                        utcaNev = row[0].ToString();
                    }

                }
                String CimzettText = String.Empty;
                String cimzettIrszam = String.Empty;
                foreach (DataRow row in telrow)
                {
                    CimzettText = row[0].ToString();
                    cimzettIrszam = row[1].ToString();
                }
                // HszVagyHrsz "0" produces a street address: postcode, town and street, plus the
                // house number when there is one. Any other value produces the plot-number form.
                // Only that second branch also fills CimzettTelepulesID, CimzettUtcaID and
                // CimzettHazszam.
                if (HszVagyHrsz == "0")
                {
                    dataRow["lucim"] = cimzettIrszam + " " + CimzettText + " " + utcaNev;
                    if (CimzettHazszam != "")
                    {
                        dataRow["lucim"] = dataRow["lucim"].ToString() + " " + CimzettHazszam;
                    }
                }
                else
                {

                    // This form has a double space before "hrsz.:", and the same plot text is
                    // stored as CimzettHazszam.
                    dataRow["lucim"] = cimzettIrszam + " " + CimzettText + "  hrsz.: " + Helyrajziszam;
                    dataRow["CimzettTelepulesID"] = CimzettTelepulesID != "" ? CimzettTelepulesID : (Object)DBNull.Value;
                    dataRow["CimzettUtcaID"] = CimzettUtcaID != null ? CimzettUtcaID.Value : (Object)DBNull.Value;
                    dataRow["CimzettHazszam"] = " hrsz.: " + Helyrajziszam;
                }
            }
            else
            {
                // Legal-entity branch: the address comes from JSzTelephely for PFelvJogiSzemelyID,
                // and the last returned site wins when there are several.
                String TelepulesID = String.Empty;
                String UtcaID = String.Empty;
                String Hazszam = String.Empty;
                String query2 = String.Format("SELECT TelepulesID, UtcaID, Hazszam FROM JSzTelephely WHERE JogiSzemelyID={0}", adatok.PFelvJogiSzemelyID);
                DataRowCollection drc = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, query2, nullValueHandling: true);
                foreach (DataRow s in drc)
                {
                    TelepulesID = s[0].ToString();
                    UtcaID = s[1].ToString();
                    Hazszam = s[2].ToString();
                }
                // TelepulesID is placed into the SQL text exactly as read.
                String query3 = $"SELECT TelepulesNev, IrSzam FROM CimTelepules WHERE TelepulesID={TelepulesID}";
                DataRowCollection telrow = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, query3, nullValueHandling: true);
                String utcaNev = String.Empty;
                if (UtcaID != "")
                {
                    String query4 = $"SELECT UtcaNev FROM CimUtca WHERE UtcaID={UtcaID}";
                    DataRowCollection utcaRow = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, query4, nullValueHandling: true);
                    foreach (DataRow row in utcaRow)
                    {
                        utcaNev = row[0].ToString();
                    }
                }
                String TelepulesNev = String.Empty;
                String Irszam = String.Empty;
                foreach (DataRow row in telrow)
                {
                    TelepulesNev = row[0].ToString();
                    Irszam = row[1].ToString();
                }

                // All four parts are always joined with single spaces, even when some of them are
                // empty.
                dataRow["lucim"] = Irszam + " " + TelepulesNev + " " + utcaNev + " " + Hazszam;

            }

            // The row is added with RowState Added; the public callers call AcceptChanges
            // afterwards.
            table.Rows.Add(dataRow);
        }

        /// <summary>
        /// row may come from the copy made by HasDuplicateDatePugy. The original row is therefore
        /// found by its ID value and updated there. The filter text is the ID column name, "=", and
        /// the raw ID, for example "PugyID=7".
        /// </summary>
        private static void UpdateRowsPugy(DataTable table, DataRow row, int penznem, decimal osszeg)
        {
            String IDColumn = table.ExtendedProperties["ID"].ToString();

            table.Select(IDColumn + "=" + row[IDColumn].ToString())[0]["UtalasOsszeg"] = osszeg;
            table.Select(IDColumn + "=" + row[IDColumn].ToString())[0]["UtalasPenznemID"] = penznem;
        }
        /// <summary>
        /// Stores the filter fragment under the CONDITION extended property. setDataTable is called
        /// even when the table is null.
        /// </summary>
        public static void setNarrowCondition(TempControl penzugy)
        {
            DataTable table = penzugy.getDataTable();
            if (table != null)
            {
                table.ExtendedProperties["CONDITION"] = "Fizetve='N' AND";
            }
            penzugy.setDataTable(table);
        }
        /// <summary>
        /// Marks for deletion the unpaid rows due after megszunes_datuma. The date text goes into a
        /// DataTable filter literal, so it must be in a form the DataTable expression engine can
        /// compare with a date column. Deleted rows stay in the table as Deleted, which is why the
        /// row lookups above skip that RowState.
        /// </summary>
        public static void deletePugyTemp(TempControl penzugy, String megszunes_datuma)
        {
            DataTable table = penzugy.getDataTable();
            // With a null or empty table nothing is written back to the TempControl.
            if (table == null || table.Rows.Count == 0)
            {
                return;
            }
            String condition = String.Format("Fizetve='N' AND EsedekesDatum>'{0}'", megszunes_datuma);
            DataRow[] drs = table.Select(condition);
            if (drs.Length > 0)
            {
                foreach (DataRow item in drs)
                {
                    // setNarrowCondition runs once per deleted row, and each run writes the same
                    // CONDITION text again.
                    item.Delete();
                    setNarrowCondition(penzugy);
                }
            }
            penzugy.setDataTable(table);
        }


        /// <summary>
        /// Splits a bank account number into the three 8-character boxes after removing hyphens.
        /// "AAAAAAAA-BBBBBBBB" becomes 16 characters, which fills Szla1 and Szla2. Szla3 is filled
        /// only when more than 23 characters remain, and otherwise keeps its previous text.
        /// </summary>
        public void repairSzamlaszam()
        {
            if (TextBoxDB_CimzettSzamlaSzam.Text.Length > 0)
            {
                TextBoxDB_CimzettSzamlaSzam.Text = TextBoxDB_CimzettSzamlaSzam.Text.Replace("-", "");
            }
            // 15 characters or fewer leaves all three part boxes untouched.
            if (TextBoxDB_CimzettSzamlaSzam.Text.Length > 15)
            {
                TextBoxDBSzla1.Text = TextBoxDB_CimzettSzamlaSzam.Text.Substring(0, 8);
                TextBoxDBSzla2.Text = TextBoxDB_CimzettSzamlaSzam.Text.Substring(8, 8);
            }
            if (TextBoxDB_CimzettSzamlaSzam.Text.Length > 23)
            {
                TextBoxDBSzla3.Text = TextBoxDB_CimzettSzamlaSzam.Text.Substring(16, 8);
            }
        }

        #endregion

        #region Event Functions for PayBack & Complement & Detail
        
        /// <summary>
        /// The literal breaks and the controls are added straight into MyPugyControl's panel, so
        /// they appear below whatever that panel already contains.
        /// </summary>
        private void addPlusPayBackControl()
        {
            MyPugyControl.getPanel().Controls.Add(new LiteralControl("<br />"));
            MyPugyControl.getPanel().Controls.Add(CreateButtonPayBack());
            MyPugyControl.getPanel().Controls.Add(new LiteralControl("<br />"));
            MyPugyControl.getPanel().Controls.Add(CreateLabelPayBack());
        }

        /// <summary>
        /// The Click handler is attached on every creation, so a postback click reaches showPayBack
        /// only if myInit re-created the button with the same ID.
        /// </summary>
        private ImageButton CreateButtonPayBack()
        {
            ImageButton button = new ImageButton();
            button.ID = PAYBACK_BUTTON_ID;
            button.ImageUrl = "~/images_elemek/KSZH_PAYBACK_28_28.png";
            button.Click += showPayBack;
            button.ToolTip = "Visszafizetés";
            button.CssClass = "tempPlusControl";
            return button;
        }

        private Label CreateLabelPayBack()
        {
            Label label = new Label();
            label.ID = PAYBACK_LABEL_ID;
            label.Text = "Visszafizetés";
            label.CssClass = "tempPlusControl2";
            label.DataBind();

            return label;
        }



        /// <summary>
        /// Both complement buttons are always added; setVisibleComplement decides which of them the
        /// user sees.
        /// </summary>
        private void addPlusComplementControl()
        {
            MyPugyControl.getPanel().Controls.Add(new LiteralControl("<br /><br />"));

            MyPugyControl.getPanel().Controls.Add(CreateButtonComplement());
            MyPugyControl.getPanel().Controls.Add(new LiteralControl("<br />"));
            MyPugyControl.getPanel().Controls.Add(CreateLabelComplement());

            MyPugyControl.getPanel().Controls.Add(CreateButtonComplementBack());
            MyPugyControl.getPanel().Controls.Add(new LiteralControl("<br />"));
            MyPugyControl.getPanel().Controls.Add(CreateLabelComplementBack());

        }
     

        /// <summary>
        /// Opens the complement popup. The actual write happens in ComplementYes_Click.
        /// </summary>
        private ImageButton CreateButtonComplement()
        {
            ImageButton button = new ImageButton();
            button.ID = COMPLEMENT_BUTTON_ID;
            button.ImageUrl = "~/images_elemek/KSZH_MERGE_28_28.png";
            button.Click += showComplement;
            button.ToolTip = "Pótlás";
            button.CssClass = "tempPlusControl";
            return button;
        }

        private Label CreateLabelComplement()
        {
            Label label = new Label();
            label.ID = COMPLEMENT_LABEL_ID;
            label.Text = "Pótlás";
            label.CssClass = "tempPlusControl2";
            label.DataBind();

            return label;
        }

        /// <summary>
        /// Undo button; clicking it runs undoComplement immediately, with no confirmation popup.
        /// </summary>
        private ImageButton CreateButtonComplementBack()
        {
            ImageButton button = new ImageButton();
            button.ID = COMPLBACK_BUTTON_ID;
            button.ImageUrl = "~/images_elemek/KSZH_UNDO_28_28.png";
            button.Click += undoComplement;
            button.ToolTip = "Pótlás visszavonása";
            button.CssClass = "tempPlusControl";
            return button;
        }

        private Label CreateLabelComplementBack()
        {
            Label label = new Label();
            label.ID = COMPLBACK_LABEL_ID;
            label.Text = "Pótlás visszavonása";
            label.CssClass = "tempPlusControl2";
            label.DataBind();

            return label;
        }

        /// <summary>
        /// Detail button and label are always added, and first, so they sit at the top of the added
        /// block.
        /// </summary>
        private void addPlusDetailControl()
        {
            MyPugyControl.getPanel().Controls.Add(new LiteralControl("<br />"));

            MyPugyControl.getPanel().Controls.Add(CreateButtonDetail());
            MyPugyControl.getPanel().Controls.Add(new LiteralControl("<br />"));
            MyPugyControl.getPanel().Controls.Add(CreateLabelDetail());
            MyPugyControl.getPanel().Controls.Add(new LiteralControl("<br />"));
        }

        private ImageButton CreateButtonDetail()
        {
            ImageButton button = new ImageButton();
            button.ID = DETAIL_BUTTON_ID;
            button.ImageUrl = "~/images_elemek/KSZH_TRANSFER_28_28.png";
            button.Click += showDetail;
            button.ToolTip = "Részletek";
            button.CssClass = "tempPlusControl";
            return button;
        }

        private Label CreateLabelDetail()
        {
            Label label = new Label();
            label.ID = DETAIL_LABEL_ID;
            label.Text = "Részletek";
            label.CssClass = "tempPlusControl2";
            label.DataBind();

            return label;
        }


        /// <summary>
        /// Prefills the pay-back amount with the current transfer amount and opens the popup.
        /// </summary>
        private void showPayBack(object sender, EventArgs e)
        {
            TextBoxPayBack.Text = TextBoxDBUtalasOsszeg.Text;
            TextBoxPayBack.DataBind();
            ModalPopupExtenderPayBack.Show();
        }

        /// <summary>
        /// Saves a pay-back record in ELL_Visszafizetendo. It updates the existing 'S' record for
        /// this PugyID when one exists, and inserts one otherwise. Validation returns early,
        /// leaving messages in the message controls. After a successful write the payment
        /// TempControl edit is cancelled and button visibility is recomputed.
        /// </summary>
        protected void onPayBack()
        {
            SqlParameter[] param = new SqlParameter[]
            {
                new SqlParameter("@Ugyiratszam", SqlDbType.NVarChar,-1)
                ,new SqlParameter("@NyilvDatum", SqlDbType.NVarChar,-1)
                ,new SqlParameter("@HatJogeros", SqlDbType.NVarChar,-1)
                ,new SqlParameter("@Megjegyzes", SqlDbType.NVarChar,-1)
            };
            param[0].Value = TextBoxDBHatarozatSzam.Text;
            // A date parameter is DBNull only when its text is empty and the box's NullProperty is
            // true; in every other case the text is sent as it is.
            if (InputDateHatarozatKelte.GetTextBoxDB.Text == "" && InputDateHatarozatKelte.GetTextBoxDB.NullProperty)
            {
                param[1].Value = DBNull.Value;
            }
            else
            {
                param[1].Value = InputDateHatarozatKelte.GetTextBoxDB.Text;
            }
            if (InputDateHatarozatJogeros.GetTextBoxDB.Text == "" && InputDateHatarozatJogeros.GetTextBoxDB.NullProperty)
            {
                param[2].Value = DBNull.Value;
            }
            else
            {
                param[2].Value = InputDateHatarozatJogeros.GetTextBoxDB.Text;
            }
            param[3].Value = TextBoxmegjegyzes.Text;
            String osszeg = TextBoxPayBack.Text;
            // checkShortDate gets the due date, its message control and "01", and a false result
            // stops the method.
            if (!Tamogatasok.checkShortDate(TextBoxDBEsedekesDatum.Text, MessageControlEsedekesDatum, "01"))
            {

                return;
            }
            double doubleosszeg = 0;
            // double.TryParse uses the current culture. Text that is not a number shows the error
            // and stops.
            if (!double.TryParse(osszeg, out doubleosszeg))
            {
                MessageControlUtalasOsszeg.myInitPage(false, "Az összegnek egész számnak kell lennie!");
                return;
            }
            // Convert.ToInt32 rounds to even, so "0.4" and "0.5" both become 0 and nothing is
            // saved. The parameter still carries the original text in osszeg, not this rounded
            // integer.
            int intosszeg = Convert.ToInt32(doubleosszeg);
            if (intosszeg > 0)
            {
                using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }
                    // Counts the records that the UPDATE below would change. The same filter
                    // appears in both statements and must stay in sync with it.
                    String sqlSelect = "SELECT COUNT(*) AS db FROM ELL_Visszafizetendo WHERE Tipus='S' AND PugyID=@PugyID AND KotelezettID=0 AND OldFelvetelID IS NULL";
                    int TetelCount;
                    using (SqlCommand countCommand = new SqlCommand(sqlSelect, con))
                    {
                        countCommand.Parameters.Add("@PugyID", SqlDbType.NVarChar, -1).Value = TextBoxDBPugyID.Text;
                        TetelCount = Convert.ToInt32(countCommand.ExecuteScalar());
                    }
                    // Concat returns a new array, so the amount and PugyID parameters are added
                    // only for the write, after the count.
                    param = param.Concat(new SqlParameter[]
                    {
                        new SqlParameter("@Osszeg", SqlDbType.NVarChar, -1) { Value = osszeg }
                        ,new SqlParameter("@PugyID", SqlDbType.NVarChar, -1) { Value = TextBoxDBPugyID.Text }
                    }).ToArray();
                    String sqlCommand = "";
                    // When records exist, every matching record is updated, not only one.
                    if (TetelCount > 0)
                    {
                        sqlCommand = "UPDATE ELL_Visszafizetendo SET OSSZEG=@Osszeg, Ugyiratszam=@Ugyiratszam, NyilvDatum=@NyilvDatum, HatJogeros=@HatJogeros, Megjegyzes=@Megjegyzes WHERE Tipus='S' AND PugyID=@PugyID AND KotelezettID=0 AND OldFelvetelID IS NULL";
                    }
                    else
                    {
                        // Year and month are taken from positions 0–3 and 5–6 of the due-date
                        // text, which checkShortDate has already accepted.
                        String esedekesSzoke1 = TextBoxDBEsedekesDatum.Text.Substring(0, 4); //ev
                        String esedekesSzoke2 = TextBoxDBEsedekesDatum.Text.Substring(5, 2);
                        param = param.Concat(new SqlParameter[]
                        {
                            new SqlParameter("@FelvetelID", SqlDbType.NVarChar, -1) { Value = TextBoxDBP_FelvetelID.Text }
                            ,new SqlParameter("@Ev", SqlDbType.NVarChar, -1) { Value = esedekesSzoke1 }
                            ,new SqlParameter("@Honap", SqlDbType.NVarChar, -1) { Value = esedekesSzoke2 }
                        }).ToArray();
                        sqlCommand = "INSERT INTO ELL_Visszafizetendo (FelvetelID,EV,Honap,Osszeg,Tipus,PugyID,Ugyiratszam,NyilvDatum,HatJogeros,Megjegyzes) VALUES (@FelvetelID,@Ev,@Honap,@Osszeg,'S',@PugyID,@Ugyiratszam,@NyilvDatum,@HatJogeros,@Megjegyzes)";
                    }
                    // Only failures of the write are caught and shown under the due date. The
                    // count query runs outside this try, so its exceptions propagate.
                    try
                    {
                        DBFuncs.execSqlcon(con, sqlCommand, param);
                        MyMasterPage.getMessageControl().myInitPage(false, "A visszafizetés sikeresen megtörtént!");
                        // tempCancel runs only after a successful write, then the button
                        // visibility is recomputed from the current field values.
                        this.MyPugyControl.tempCancel();
                        this.setVisibleTempPenzugy();
                    }
                    catch (Exception exception)
                    {
                        MessageControlEsedekesDatum.myInitPage(false, exception.Message);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Changes the row's image in the grid table before onPayBack runs, so the image changes
        /// even when onPayBack returns early on validation. The row is found by TextBoxDBPugyID;
        /// [0] throws when no row has that ID.
        /// </summary>
        protected void PayBackYes_Click(object sender, ImageClickEventArgs e)
        {
            DataTable dt = MyPugyControl.getDataTable();
            DataRow dr = dt.Select(dt.ExtendedProperties["ID"].ToString() + "=" + TextBoxDBPugyID.Text)[0];
            dr["Kep"] = "~/images_elemek/KSZH_TAMOGATAS_PA_GREEN.png";
            MyPugyControl.setDataTable(dt);
            MyPugyControl.AddFieldToGrid(dt);
            onPayBack();

            ModalPopupExtenderPayBack.Hide();
        }
        protected void PayBackNo_Click(object sender, ImageClickEventArgs e)
        {
            ModalPopupExtenderPayBack.Hide();
        }


        /// <summary>
        /// Loads the breakdown rows of the current PugyID into the details grid and always opens
        /// the popup, even when loading failed. CimzettNev takes the first name found among the
        /// client and the legal entity. Cim is an address for UtalasFajta 2, the account number
        /// without hyphens for 5, and NULL otherwise. Fizetve is mapped to an image path for 'F'
        /// and 'N' only.
        /// </summary>
        private void showDetail(object sender, EventArgs e)
        {
            String query = $@"
                SELECT 
                  (SELECT TOP 1 ISNULL(Nev,'') FROM (
                    SELECT Sz.UgyfelNev AS Nev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID
                        UNION 
                    SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) cim)
                 AS CimzettNev
                ,CASE 
                    WHEN UtalasFajta=2 THEN 
                        ISNULL(T.IrSzam,'')+' '+ISNULL(T.TelepulesNev,'')+', '+ISNULL(U.UtcaNev,'')+' '+ISNULL(B.CimzettHazszam,'')
                    WHEN UtalasFajta=5 THEN REPLACE(B.CimzettSzamlaSzam,'-','')
                    ELSE NULL END AS Cim
                ,Osszeg
                ,EsedekesDatum
                ,UtalasDatum
                ,TranzakcioID
                ,CASE WHEN fizetve='F' THEN '~/images_elemek/KSZH_TAMOGATAS_PA_RED.png' 
                      WHEN fizetve='N' THEN '~/images_elemek/KSZH_TAMOGATAS_PA_PURPLE.png' END AS Fizetve
                FROM PugyPenzugyBontas B 
                LEFT OUTER JOIN PugyUtalasTipus AS UT ON UT.PugyUtalasTipusID=B.UtalasTipusID
                LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID
                LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID
                WHERE PugyID=@PugyID
            ";
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open) con.Open();
                try
                {

                    DataTable dt = new DataTable();
                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.Add("@PugyID", SqlDbType.NVarChar, -1).Value = TextBoxDBPugyID.Text;
                        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        {
                            adapter.Fill(dt);
                        }
                    }
                    // DataSourceID is cleared before DataSource is assigned, because a GridView
                    // rejects having both set.
                    this.GridViewDetails.DataSourceID = null;
                    this.GridViewDetails.DataSource = dt;
                    this.GridViewDetails.DataBind();
                }
                catch (Exception ex)
                {
                    // Admins see the exception text on a new line after the message; other users
                    // see only the message.
                    MyMasterPage.setLBLMessage(String.Format("A részletes utalási adatok megjelenítése nem sikerült!{0}", (MyMasterPage.IsAdmin ? System.Environment.NewLine + ex.Message : "")));
                }
            }
            ModalPopupExtenderDetail.Show();
        }
        protected void DetailNo_Click(object sender, ImageClickEventArgs e)
        {
            ModalPopupExtenderDetail.Hide();
        }
        

        /// <summary>
        /// Undoes a complement for the due month in one SQL batch. It finds the POTUTALAS
        /// LevonasJogcim and one breakdown row of that month for it, deletes that breakdown row,
        /// deletes every PugyLevonas row of this FelvetelID with that jogcim, and subtracts the
        /// amount from PugyPenzugy. Fizetve becomes 'R' when another breakdown row of the month is
        /// not 'F', and 'F' otherwise. The deduction tab and then this tab are reloaded.
        /// </summary>
        private void undoComplement(object sender, EventArgs e)
        {
            // The -1 defaults act as guards. When the jogcim or the breakdown row is not found,
            // each later statement's WHERE clause is false and the batch changes nothing. When
            // several breakdown rows match, the SELECT assignment keeps one of them, and only that
            // one is removed.
            String query = $@"
                DECLARE @LevonasJogcimID int; DECLARE @PugyBontasID int; DECLARE @Osszeg money; DECLARE @FIZETVE char(1);
                SET @LevonasJogcimID=-1;
                SET @PugyBontasID=-1;
                SET @Osszeg=0;
                SET @FIZETVE='F';
                SET @LevonasJogcimID=(SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim like '{POTUTALAS}');
                SELECT @PugyBontasID=PugyBontasID,@Osszeg=Osszeg FROM PugyPenzugyBontas 
                WHERE @LevonasJogcimID>0 AND PugyID IN (SELECT PugyID FROM PugyPenzugy WHERE FelvetelID=@FelvetelID AND EsedekesDatum=@EsedekesDatum) AND BontasJogcimID=@LevonasJogcimID;
                DELETE PugyPenzugyBontas WHERE @PugyBontasID>0 AND PugyBontasID=@PugyBontasID;
                DELETE PugyLevonas WHERE @LevonasJogcimID>0 AND FelvetelID=@FelvetelID AND LevonasJogcimID=@LevonasJogcimID;
                SELECT @FIZETVE='R' FROM PugyPenzugyBontas 
                WHERE @PugyBontasID>0 AND PugyID IN (SELECT PugyID FROM PugyPenzugy WHERE FelvetelID=@FelvetelID AND EsedekesDatum=@EsedekesDatum) AND Fizetve!='F';
                UPDATE PugyPenzugy SET UtalasOsszeg=UtalasOsszeg-@Osszeg,fizetve=@FIZETVE WHERE @PugyBontasID>0 AND FelvetelID=@FelvetelID AND EsedekesDatum=@EsedekesDatum;
                SELECT 0;
            ";
            // The due date is normalised to the first of its month, matching how the rows'
            // EsedekesDatum is compared in the SQL.
            String esedekesDatum = TextBoxDBEsedekesDatum.Text.Substring(0, 7) + ".01";
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
            {
                if (con.State != ConnectionState.Open) con.Open();
                // step records progress: 1 after the SQL, 2 after the deduction tab reload, 3
                // after this tab's reload. For example, a failing reload of this tab leaves step
                // at 2, which picks the second message, and the buttons are hidden only when step
                // reaches 3.
                int step = 0;
                try
                {
                    using (SqlCommand cmd = new SqlCommand(query, con))
                    {
                        cmd.Parameters.Add("@FelvetelID", SqlDbType.NVarChar, -1).Value = TextBoxDBP_FelvetelID.Text;
                        cmd.Parameters.Add("@EsedekesDatum", SqlDbType.NVarChar, -1).Value = esedekesDatum;
                        cmd.ExecuteNonQuery();
                    }
                    ++step;
                }
                catch (Exception ex)
                {
                    MyMasterPage.setLBLMessage(String.Format("A pótutalás visszavonása nem sikerült!{0}", (MyMasterPage.IsAdmin ? System.Environment.NewLine + ex.Message : "")));
                }
                if (step > 0)
                {
                    try
                    {
                        // A null TempOperation is skipped, and the step still advances as if the
                        // reload had succeeded.
                        TempOperation tempOp = MyMasterControl.getItemTempTable(levonasTabbID);
                        if (tempOp != null)
                        {
                            tempOp.reloadTempControl(con, MyMasterControl);
                        }
                        ++step;
                        tempOp = MyMasterControl.getItemTempTable(tabid);
                        if (tempOp != null)
                        {
                            tempOp.reloadTempControl(con, MyMasterControl);
                        }
                        ++step;
                    }
                    catch (Exception tempex)
                    {
                        if (step == 1)
                        {
                            MyMasterPage.setLBLMessage(String.Format("A bontások frissítése nem sikerült!{0}", (MyMasterPage.IsAdmin ? System.Environment.NewLine + tempex.Message : "")));
                        }
                        else
                        {
                            MyMasterPage.setLBLMessage(String.Format("A pénzügyi adatok frissítése nem sikerült!{0}", (MyMasterPage.IsAdmin ? System.Environment.NewLine + tempex.Message : "")));
                        }
                    }
                }
                if (step == 3)
                {
                    setInVisiblePlussButton();
                }
            }

        }

        private void showComplement(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
        }

        protected void ComplementNo_Click(object sender, ImageClickEventArgs e)
        {
            ModalPopupExtenderComplement.Hide();
        }

        /// <summary>
        /// Adds a complement amount for the due month in one SQL batch. It raises the PugyPenzugy
        /// amount and sets fizetve to 'R', creates the POTUTALAS LevonasJogcim when it does not
        /// exist, inserts a PugyLevonas row spanning that month, and inserts a breakdown row with
        /// Kifizetes 'P' and Fizetve 'N'. Nothing runs unless the input parses as a positive
        /// number.
        /// </summary>
        protected void ComplementYes_Click(object sender, ImageClickEventArgs e)
        {
            // The month start is DATEADD(month, DATEDIFF(month,0,d),0); the month end is the day
            // before the next month's start. For a due date anywhere in a 30-day month the span
            // therefore runs from the 1st to the 30th. LevonasCsoportID 2 and the static DB type
            // are used only when the jogcim row is created.
            string command = $@"
            UPDATE PugyPenzugy SET UtalasOsszeg=UtalasOsszeg+@PotOsszeg,fizetve='R' WHERE FelvetelID=@FelvetelID AND EsedekesDatum=@EsedekesDatum;

            DECLARE @LevonasJogcimID int;

            IF  ( not exists(SELECT 1 FROM LevonasJogcim WHERE LevonasJogcim like '{POTUTALAS}')) 
            BEGIN
                INSERT INTO LevonasJogcim (LevonasJogcim,LevonasCsoportID,DBTipus)
                VALUES ('{POTUTALAS}',2,{WebIKSZ.getDBTipusStatic()});
                SET @LevonasJogcimID=@@Identity;
            END
            ELSE
            BEGIN
                SET @LevonasJogcimID=(SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim like '{POTUTALAS}');
            END

            INSERT INTO PugyLevonas (FelvetelID,Osszeg,CelJogiSzemelyID,CelUgyfelID
                ,LevonasJogcimID
                ,LevonasKezdete,LevonasVege
                ,LevonasUtalasa,PugyUtalasTipusID)
            SELECT @FelvetelID,@PotOsszeg,CimzettJogiSzemelyID,CimzettUgyfelID
                ,@LevonasJogcimID AS LevonasJogcimID
                ,DATEADD(month, DATEDIFF(month, 0, EsedekesDatum), 0) AS LevonasKezdete,DATEADD(d, -1, DATEADD(month, DATEDIFF(month, 0, EsedekesDatum) + 1, 0)) AS LevonasVege
                ,0,PugyUtalasTipusID
            FROM PugyPenzugy WHERE FelvetelID=@FelvetelID AND EsedekesDatum=@EsedekesDatum;

            INSERT INTO PugyPenzugyBontas (PugyID,TovabbUtal,CimzettUgyfelID,CimzettJogiSzemelyID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam
                ,CimzettSzamlaSzam,Osszeg,PenznemID,BontasJogcimID,UtalasTipusID,Kozlemeny1,Kozlemeny2,Kifizetes,EsedekesDatum,Fizetve)
            SELECT PugyID,0,CimzettUgyfelID,CimzettJogiSzemelyID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam
                ,CimzettSzamlaSzam,@PotOsszeg,UtalasPenznemID,@LevonasJogcimID,PugyUtalasTipusID,Kozlemeny1,Kozlemeny2,'P',EsedekesDatum,'N'
            FROM PugyPenzugy WHERE FelvetelID=@FelvetelID AND EsedekesDatum=@EsedekesDatum;

            SELECT 0;
            ";
            String esedekesDatum = TextBoxDBEsedekesDatum.Text.Substring(0, 7) + ".01";
            double potOsszeg;
            // The check accepts any positive number that double.TryParse can read in the current
            // culture, but the raw text is what goes into @PotOsszeg.
            if (double.TryParse(InputTextComplement.Text, out potOsszeg) && potOsszeg > 0)
            {
                using (SqlConnection con = new SqlConnection(ConnS_Func_Ret().ToString()))
                {
                    if (con.State != ConnectionState.Open) con.Open();
                    int step = 0;
                    try
                    {
                        using (SqlCommand cmd = new SqlCommand(command, con))
                        {
                            // The amount travels as NVarChar text, and SQL Server converts it
                            // implicitly where it is added to money columns.
                            cmd.Parameters.Add("@PotOsszeg", SqlDbType.NVarChar, -1).Value = InputTextComplement.Text;
                            cmd.Parameters.Add("@FelvetelID", SqlDbType.NVarChar, -1).Value = TextBoxDBP_FelvetelID.Text;
                            cmd.Parameters.Add("@EsedekesDatum", SqlDbType.NVarChar, -1).Value = esedekesDatum;
                            cmd.ExecuteNonQuery();
                        }
                        ++step;
                    }
                    catch (Exception ex)
                    {

                        MyMasterPage.setLBLMessage(String.Format("A pótutalás összegének felvitele nem sikerült!{0}", (MyMasterPage.IsAdmin ? System.Environment.NewLine + ex.Message : "")));
                    }
                    // Same three-step reload and messaging as in undoComplement: deduction tab
                    // first, then this tab, with the buttons hidden only after both reloads.
                    if (step > 0)
                    {
                        try
                        {
                            TempOperation tempOp = MyMasterControl.getItemTempTable(levonasTabbID);
                            if (tempOp != null)
                            {
                                tempOp.reloadTempControl(con, MyMasterControl);
                            }
                            ++step;
                            tempOp = MyMasterControl.getItemTempTable(tabid);
                            if (tempOp != null)
                            {
                                tempOp.reloadTempControl(con, MyMasterControl);
                            }
                            ++step;
                        }
                        catch (Exception tempex)
                        {
                            if (step == 1)
                            {
                                MyMasterPage.setLBLMessage(String.Format("A bontások frissítése nem sikerült!{0}", (MyMasterPage.IsAdmin ? System.Environment.NewLine + tempex.Message : "")));
                            }
                            else
                            {
                                MyMasterPage.setLBLMessage(String.Format("A pénzügyi adatok frissítése nem sikerült!{0}", (MyMasterPage.IsAdmin ? System.Environment.NewLine + tempex.Message : "")));
                            }
                        }
                    }
                    if (step == 3)
                    {
                        setInVisiblePlussButton();
                    }
                }
            }
        }

        /// <summary>
        /// Reads the deduction tab's TempControl table and returns true for the first row whose
        /// LevonasJogcim text equals POTUTALAS exactly. Its Osszeg is returned, or 0 when it cannot
        /// be converted. A missing tab, control or table, or an empty table, returns false with
        /// osszeg 0. The comparison is ordinal and case-sensitive, unlike the LIKE matches in the
        /// SQL batches.
        /// </summary>
        private bool searchlevonas(out double osszeg)
        {
            TempOperation levonasTheTab = MyMasterControl.getItemTempTable(levonasTabbID);
            if (levonasTheTab != null)
            {
                TempControl levonasControl = levonasTheTab.getTempControl();
                if (levonasControl != null)
                {
                    DataTable levonasDataTable = levonasControl.getDataTable();
                    if (levonasDataTable != null && levonasDataTable.Rows.Count > 0)
                    {
                        // A DBNull LevonasJogcim converts to an empty string and therefore never
                        // matches.
                        var selectQuery = levonasDataTable.AsEnumerable().Where(item => item["LevonasJogcim"] != null && item["LevonasJogcim"].ToString().Equals(POTUTALAS));
                        if (selectQuery != null && selectQuery.Count() > 0)
                        {
                            try
                            {
                                osszeg = Convert.ToDouble(selectQuery.First()["Osszeg"]);
                            }
                            catch (Exception)
                            {
                                osszeg = 0;
                            }
                            return true;
                        }
                    }
                }
            }
            osszeg = 0;

            return false;
        }

        /// <summary>
        /// Convenience form for the visibility checks, which need only the boolean result.
        /// </summary>
        private bool searchlevonas()
        {
            double osszeg;
            return searchlevonas(out osszeg);
        }
        #endregion


        /// <summary>
        /// The panel ID is the active tab's ID, with the SESSION_MODAL suffix when the master
        /// control is modal. When it equals the Tab_Panel_Name of this control's TempOperation, all
        /// dynamic buttons are hidden, so they stay hidden after a tab switch until
        /// setVisibleTempPenzugy runs again.
        /// </summary>
        protected void TempActiveTabChanged(object sender, EventArgs e)
        {
            // le kell ellenőrizni, hogy ezt a panelt most megtekinti-e a felhasználó
            String CurrentPanelID = MyMasterControl.getTabContainer.ActiveTab.ID + (MyMasterControl.isModal() ? MasterControl.SESSION_MODAL : "");
            TempOperation setData = MyMasterControl.getItemTempTable(tabid);

            if (CurrentPanelID.Equals(setData.Tab_Panel_Name))
            {
                setInVisiblePlussButton();
            }
        }
        /// <summary>
        /// Read-only bundle of record data passed to AddRowPugy and InsertRowPugy, set once through
        /// the constructor. Dates are kept as strings and parsed later. FolyositasDatum needs at
        /// least seven characters, and an empty MegszuntetesDatum means no end date in the amount
        /// calculation.
        /// </summary>
        public class Pugyadatok
        {
            public Pugyadatok(String pfelvugyfelid, String pfelvjogiszemelyid, String utalastipusid,
                String felvetelid, String jogcimID, TempControl penzugy,
                TempControl eloiras, String folyositasDatum, String megszuntetesDatum)
            {
                this.pfelvugyfelid = pfelvugyfelid;
                this.pfelvjogiszemelyid = pfelvjogiszemelyid;
                this.utalastipusid = utalastipusid;
                this.felvetelid = felvetelid;
                this.jogcimID = jogcimID;
                this.penzugy = penzugy;
                this.eloiras = eloiras;
                this.folyositasDatum = folyositasDatum;
                this.megszuntetesDatum = megszuntetesDatum;
            }

            /// <summary>
            /// Penzugy is the payment TempControl whose table receives new or updated rows. Eloiras
            /// supplies the prescription rows for the amount calculation and the currency short
            /// names.
            /// </summary>
            TempControl penzugy;
            TempControl eloiras;
            String pfelvugyfelid;
            String pfelvjogiszemelyid;
            String utalastipusid;
            String felvetelid;
            String jogcimID;
            String folyositasDatum;
            String megszuntetesDatum;

            public TempControl Penzugy
            {
                get { return penzugy; }
            }
            public TempControl Eloiras
            {
                get { return eloiras; }
            }
            public String PFelvUgyfelID
            {
                get { return pfelvugyfelid; }
            }
            public String PFelvJogiSzemelyID
            {
                get { return pfelvjogiszemelyid; }
            }
            public String UtalasTipusID
            {
                get { return utalastipusid; }
            }
            public String FelvetelID
            {
                get { return felvetelid; }
            }
            public String JogcimID
            {
                get { return jogcimID; }
            }
            public String FolyositasDatum
            {
                get { return folyositasDatum; }
            }
            public String MegszuntetesDatum
            {
                get { return megszuntetesDatum; }
            }
        }

    }
}
