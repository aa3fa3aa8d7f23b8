/*
 * Web user control that loads household income rows into the TempControlHaztartas grid and offers
 * a popup that divides total income by a unit count. On each visible load, load() reads record IDs
 * from a Hashtable stored in ViewState and sets the parameters of dsJovedelemAdatok from them and
 * from TypeJov. It then either rebuilds the temp table from the database through tempInit2, or
 * swaps in rows that loadUgyfelParAndJov filters from ServerVariables.Store. The session table
 * name TempID ties load and setTempTable to the same temp data. setTempTable only acts while the
 * PARS_ISSAVE session entry is set, and CancelFogyEgysClick clears that entry.
 */
using kozszolgalati.Classes;
using kozszolgalati.pages.reg;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using static kozszolgalati.pages.Szoc.WinIKSZ;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class SzamolLftControl : System.Web.UI.UserControl, kozszolgalati.pages.UserControls.IInputControls
    {
        /// <summary>
        /// Key column name passed to tempInit2 and to setDataTable when the temp table is built or
        /// replaced.
        /// </summary>
        protected static readonly string TxtTempID = "TagID";
        /// <summary>
        /// Key into the ViewState Hashtable whose value fills TextBoxDBCsaladFoRokoniAg in load.
        /// </summary>
        protected static string TxtCsaladFoRokoniAg = "TextCsaladFoRokoniAg";
        protected static string TxtGyermekRokoniAg = "TextGyermekRokoniAg";
        /// <summary>
        /// Session key used as a flag: setTempTable returns false while it is null, and
        /// CancelFogyEgysClick sets it back to null.
        /// </summary>
        public static string PARS_ISSAVE = "SzamolLftControlIsSave";
        /// <summary>
        /// ViewState key of the Hashtable read by load; without that entry load only sets the date
        /// and log settings and attaches no click handlers.
        /// </summary>
        public static string PARS_TIPUSID = "SzamolLftControlParams";
        /// <summary>
        /// Prefix shared by TempID and TempJovID, so both session names start with "SzamolLft".
        /// </summary>
        public static string PARS_TEMPC = "SzamolLft";

        [Obsolete("Sessionokat kipucolósra!!")]
        public static string PARS_TIPUS = "SzamolLftTipus";
        /// <summary>
        /// Backing field of TypeJov; it picks the query's Type parameter and whether the Kerel path
        /// or the FelvetelID path runs in load and setTempTable.
        /// </summary>
        kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType type;
        private bool isLog=false;
        private string tempRowCaption = null;

        public kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType TypeJov
        {
            get { return type; }
            set { type = value; }
        }

        protected string TempJovID
        {
            // The name depends only on the prefix and the type, so two instances of this control
            // with the same type get the same name.
            get { return PARS_TEMPC + "SESSION_SZEUGYFELJOV" + type.ToString(); }
        }

        protected string TempID
        {
            // Used as the session table name of TempControlHaztartas, so each control type keeps
            // its own temp table, e.g. prefix + control ID + "Kerel".
            get { return PARS_TEMPC + TempControlHaztartas.ID + type.ToString(); }
        }

        public System.Web.UI.WebControls.ImageButton ButtonShowOsszeg
        {
            get { return ImageButtonShowOsszeg; }
        }

        public bool IsLog
        {
            get { return isLog; }
            // Stays false unless the caller passes true and the organisation-level IsLog check
            // also returns true.
            set { isLog = value && new Szervezetek(null).IsLog(); }
        }

        #region IInputControls Members

        /// <summary>
        /// The IInputControls members delegate to InputTextSimpleOsszeg, so this control acts as
        /// that input to callers.
        /// </summary>
        public string Field
        {
            get
            {
                return InputTextSimpleOsszeg.Field;
            }
            set
            {
                InputTextSimpleOsszeg.Field = value;
            }
        }

        public BelneDex.TextBoxDB GetTextBoxDB
        {
            get { return InputTextSimpleOsszeg.GetTextBoxDB; }
        }

        public int Kotelezo
        {
            get
            {
                return InputTextSimpleOsszeg.Kotelezo;
            }
            set
            {
                InputTextSimpleOsszeg.Kotelezo = value;
            }
        }

        public string Label
        {
            get
            {
                return InputTextSimpleOsszeg.Label;
            }
            set
            {
                InputTextSimpleOsszeg.Label = value;
            }
        }

        /// <summary>
        /// An int divided by a float gives float division; e.g. 150000 / 2.5 gives "60000".
        /// Non-numeric text makes Parse throw, and a unit count of 0 gives an infinity value
        /// instead of an exception.
        /// </summary>
        public string FogyEgysJov
        { get => (int.Parse(TextBoxOsszJovedelem.Text) / float.Parse(TextBoxFogyEgys.Text)).ToString(); }
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // A hidden control does not load its temp table or wire its buttons.
            if (!Visible) return;
            this.load();
        }

        public void resetControl(bool newdata, bool fix)
        {

        }

        protected void ShowFogyEgysClick(object sender, ImageClickEventArgs e)
        {
         
            // Only opens the popup; any calculation shown there comes from the bound text boxes.
            this.ModalPopupExtenderSzamolLft.Show();
            
        }

        protected void CancelFogyEgysClick(object sender, ImageClickEventArgs e)
        {
            // Clearing the flag makes later setTempTable calls return false until the flag is set
            // again.
            Session[PARS_ISSAVE] = null;
            this.ModalPopupExtenderSzamolLft.Hide();
        }

        public bool setTempTable(MasterControl mc, kozszolgalati.pages.Szoc.WinIKSZ master, string selectedID2 = null, string megszdate = null)
        {
            try
            {
                // Stays null here, so the log table's FKID property is set to null.
                string fkid = null;
                if (Session[PARS_ISSAVE]==null
                    )
                {
                    return false;
                }
                // Points the temp control at the same session table name that load uses, before
                // getDataTable is read.
                TempControlHaztartas.SessionDataTableName = TempID;
                DataTable ParTable, ParTable2;
                string processType = "";
                DataTable log = null;

                if (type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                {
                    ParTable = TempControlHaztartas.getDataTable();
                    setNarrowConditionUgyfelParam(ParTable);
                    // The copy gives the income filter a separate table, so changes made through
                    // ParTable2 do not reach ParTable.
                    ParTable2 = TempControlHaztartas.getDataTable().Copy();
                    setNarrowConditionUgyfelJov(TempJovID, ParTable2);
                    processType = "K";
                }
                else
                {
                    processType = "F";
                    if (this.isLog)
                    {
                        // Only in log mode: old parameter values are loaded, and their key column
                        // is set to "TagID" to match TxtTempID.
                        log = Classes.ServerVariables.Store.GetLogOldEllatasParams(this.Page, "SzeUgyfelJov",
                            WebIKSZ.getModulIDStat().ToString());
                        if (log != null)
                        {
                            log.ExtendedProperties["ID"] = "TagID";
                            log.ExtendedProperties[TempControl.PROPERTY_FKID] = fkid;
                        }
                    }

                    // When no end date is given, "1900.01.01" is the date kept, so only Megsz rows
                    // with that JoinDate survive.
                    this.repairDataTable(megszdate != null ? megszdate : "1900.01.01", kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz);
                    ParTable = Classes.ServerVariables.Store.
                        getEllatasUgyfJov<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
                }
            }
            catch
            {
                // Any exception during the update is reported as false, the same as a missing save
                // flag.
                return false;
            }
            return true;
        }

        private void setNarrowConditionUgyfelParam(DataTable dt)
        {
        }

        private void setNarrowConditionUgyfelJov(string sp, DataTable dt)
        {
        }

        private void repairDataTable(string date, kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType ControlType = kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz)
        {
            // This local string shadows the type field; only Megsz maps to "2", and every other
            // type gives "-1".
            string type = "-1";
            switch (ControlType)
            {
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                    type = "2";
                    break;
                default:
                    break;
            }

            DataTable dt = Classes.ServerVariables.Store.
                        getEllatasUgyfJov<DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (dt == null)
            {
                return;
            }
            // Walks backwards because Delete on an Added row removes it from Rows at once, which
            // would shift the indexes still ahead in a forward loop.
            for (int i = dt.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = dt.Rows[i];
                // RowState is tested first because reading a column of a Deleted row throws. Rows
                // of other join types and rows whose JoinDate text equals the date are kept. E.g.
                // with type "2" and date "2020.05.01", a type-2 row dated "2020.04.01" is deleted
                // and a type-1 row stays.
                if (dr.RowState.Equals(DataRowState.Deleted)
                    || !dr["JoinType"].ToString().Equals(type)
                    || dr["JoinDate"].ToString().Equals(date))
                {
                    continue;
                }
                dr.Delete();
            }
        }

        private void load()
        {

            Hashtable ht=null;
            string TxtEllatasraJogosultsagTol = "";

            // The submission date is reset to today on every load, in yyyy-MM-dd form.
            this.InputTextSimpleBEADASDATUM.Text = DateTime.Now.ToString("yyyy-MM-dd");

            if (this.isLog)
            {
                this.TempControlHaztartas.IsLog = this.isLog;
                this.TempControlHaztartas.TempRowCaption = "Jövedelem adatok";
            }

            if (this.ViewState[PARS_TIPUSID] != null)
            {
                ht = (Hashtable)this.ViewState[PARS_TIPUSID];
                this.TextBoxDBUgyfel.Text = ht["TextBoxDBTagID"].ToString();
                TxtEllatasraJogosultsagTol = ht["TextBoxDBKerelemID"].ToString();
                this.TextBoxDBFelvetelID.Text = ht["TextBoxDBFelvetelID"].ToString();

                // KerelemID is taken from the Hashtable only when TextBoxDBFelvetel is empty.
                if (this.TextBoxDBFelvetel.Text.Length == 0)
                {
                    this.TextBoxDBKerelemID.Text = TxtEllatasraJogosultsagTol;
                }
                this.TextBoxDBCsaladFoRokoniAg.Text = ht[TxtCsaladFoRokoniAg].ToString();

                // Maps the control type to the query's Type value: Megall 1, Megsz 2, Kerel 3,
                // Felul 4. Any other type throws, so TypeJov must be set before load runs with
                // ViewState data.
                switch (TypeJov)
                {
                    case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                        this.dsJovedelemAdatok.SelectParameters["Type"].DefaultValue = "1";
                        break;
                    case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel:
                        this.dsJovedelemAdatok.SelectParameters["Type"].DefaultValue = "3";
                        break;
                    case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                        this.dsJovedelemAdatok.SelectParameters["Type"].DefaultValue = "2";
                        break;
                    case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                        this.dsJovedelemAdatok.SelectParameters["Type"].DefaultValue = "4";
                        break;
                    default:
                        throw new Exception("Meg kell adni!!");

                }

                if (this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                {
                    this.dsJovedelemAdatok.SelectParameters["FkID"].DefaultValue = "KerelemID";
                    // "-1" stands in when no request ID is known.
                    this.dsJovedelemAdatok.SelectParameters["ID"].DefaultValue = (this.TextBoxDBKerelemID.Text.Length > 0 ? this.TextBoxDBKerelemID.Text : "-1");
                }
                else
                {
                    this.dsJovedelemAdatok.SelectParameters["FkID"].DefaultValue = "FelvetelID";
                    this.dsJovedelemAdatok.SelectParameters["ID"].DefaultValue = (this.TextBoxDBFelvetelID.Text.Length > 0 ? this.TextBoxDBFelvetelID.Text : "-1");

                    if (TxtEllatasraJogosultsagTol.Length > 0)
                    {
                        this.dsJovedelemAdatok.SelectParameters["KerelemID"].DefaultValue =
                            TxtEllatasraJogosultsagTol;
                    }
                }


                // Applies the parameter defaults set above to the data source's SQL command before
                // tempInit2 runs it.
                Fuggvenyek.DBFuncs.replaceParInSqlCommand(this.dsJovedelemAdatok);

                this.TempControlHaztartas.gombokVisible(false);
                // ID of the control that caused the postback; it decides below whether the grid is
                // rebuilt from the database or kept from session.
                string pb = Fuggvenyek.Control_Functions.GetPostBackControlId(this.Parent.Page);

                this.TempControlHaztartas.initPage(this.TempControlokHaztartas, null, true, null, null, false, null);
                this.TempControlHaztartas.SessionDataTableName = this.TempID;
                // Uses the same Type value as the query and the JoinDate text box to pick matching
                // session rows, or null when none match.
                DataTable dtTemps = SzamolLftControl.loadUgyfelParAndJov(this.dsJovedelemAdatok.SelectParameters["Type"].DefaultValue, this.TextBoxDBJoinDate.Text, this.Page);                

                // Rebuilds from the database when the postback did not come from one of the listed
                // buttons. It also rebuilds when no temp table exists yet and the type is Kerel or
                // no session rows match. Otherwise the existing or session data is reused.
                if (!(pb.Equals(this.ImageButtonSave.ID) || pb.Equals(this.ImageButtonShowOsszeg.ID)
                    || pb.Equals("ImageButtonSzamol") || pb.Equals("ImageButtonBrowse") || pb.Equals("ImageButtonOK") || pb.Equals("ImageButtonClose") || pb.Equals("ImageButtonDelete") || pb.Equals(this.ImageButtonTajSzamJavit.ID))
                    || (this.TempControlHaztartas.getDataTable() == null && (this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel) || dtTemps == null)))
                {
                    this.TempControlHaztartas.basicSetVisible();
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(ConnectionState.Open))
                        {
                            con.Open();

                        }
                        if (this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                        {
                            // Only the Kerel call passes the extra true argument; both calls order
                            // rows by RokoniAgID, then Fogyatekos descending.
                            this.TempControlHaztartas.tempInit2(con, this.dsJovedelemAdatok,TxtTempID, null , this.TextBoxDBKerelemID.Text.Length>0 ? this.TextBoxDBKerelemID.Text : null, "RokoniAgID,Fogyatekos DESC",true);
                        }
                        else
                        {
                            this.TempControlHaztartas.tempInit2(con, this.dsJovedelemAdatok, TxtTempID, null, this.TextBoxDBFelvetelID.Text.Length > 0 ? this.TextBoxDBFelvetelID.Text : null, "RokoniAgID,Fogyatekos DESC");
                        }
                    }
                }
                else
                {
                    if (!type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                    {
                        if (dtTemps != null)
                        {
                            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                            {
                                if (!con.State.Equals(ConnectionState.Open))
                                {
                                    con.Open();

                                }
                                // The table is initialised from the database first so its
                                // ExtendedProperties can be copied onto the session rows, which
                                // then replace it.
                                this.TempControlHaztartas.tempInit2(con, this.dsJovedelemAdatok, TxtTempID, null, this.TextBoxDBFelvetelID.Text.Length > 0 ? this.TextBoxDBFelvetelID.Text : null, "RokoniAgID,Fogyatekos DESC");
                                SetDataTable
                                    (
                                     dtTemps
                                     , TempControlHaztartas.getDataTable(), TxtTempID
                                    );
                                
                            }
                        }

                        // After these buttons the data panel of the temp control is shown again.
                        if (pb.Equals("ImageButtonBrowse")
                        || pb.Equals("ImageButtonOK")
                        || pb.Equals("ImageButtonClose")
                        || pb.Equals(this.ImageButtonTajSzamJavit.ID)
                       )
                        { this.TempControlHaztartas.getAdatPanel().Visible = true; }
                    }

                    // The grid is bound to whatever temp table is current, for Kerel and for other
                    // types alike.
                    this.TempControlHaztartas.GridViewtemp.DataSource = this.TempControlHaztartas.getDataTable();
                    
                }

                // Event handlers do not survive between requests, so they are attached on every
                // load. Page_Load runs before postback events, so a click in this request still
                // reaches them.
                this.ImageButtonShowOsszeg.Click += ShowFogyEgysClick;
                this.ImageButtonCancelFogyEgys.Click += CancelFogyEgysClick;
            }
        }

        public static System.Data.DataTable loadUgyfelParAndJov(string JoinType, string JoinDate, System.Web.UI.Page page)
        {
            //Jövedelemek betöltése
            DataTable dtTemps = Classes.ServerVariables.Store.
                        getEllatasUgyfJov<DataTable>(page, "", WebIKSZ.getModulIDStat().ToString());

            //Dt lekérése és lista készítése
            if (dtTemps != null && dtTemps.Rows.Count > 0)
            {
                // RowState is checked first so column reads never touch Deleted rows. The date is
                // compared only when both the argument and the row's JoinDate are non-empty;
                // otherwise every row of the join type matches.
                var temps = dtTemps.AsEnumerable()
                    .Where(item => !item.RowState.Equals(DataRowState.Deleted)
                                            && item["JoinType"].ToString().Equals(JoinType)
                                            && (!string.IsNullOrEmpty(JoinDate) && !string.IsNullOrEmpty(item["JoinDate"].ToString()) ? item["JoinDate"].ToString().ToDateFormat(true).Equals(JoinDate) : true));

                // CopyToDataTable throws on an empty sequence, so an empty match returns null
                // instead.
                if (temps != null && temps.Count() > 0)
                {
                    return temps.CopyToDataTable();
                }
            }

            return null;
        }

        /// <summary>
        /// The target takes the source's ExtendedProperties, overwriting equal keys, and then
        /// becomes the temp control's table. In load, target is the session data and source is the
        /// table that tempInit2 just built.
        /// </summary>
        private void SetDataTable(System.Data.DataTable target, System.Data.DataTable source, string tempID)
        {
            if (source != null && target!=null)
            {                
                foreach (string key in source.ExtendedProperties.Keys)
                {
                    target.ExtendedProperties[key] = source.ExtendedProperties[key];
                }                
            }

            // With a key column name the table is installed keyed on it; otherwise the temp
            // control's own overload without a key is used.
            if (tempID!=null)
            {
                TempControlHaztartas.setDataTable(target, tempID);
            }
            else
            {
                TempControlHaztartas.setDataTable(target);
            }
        }

        protected void ReturnEgyFoJovClick(object sender, EventArgs e)
        {

        }
    }
}
