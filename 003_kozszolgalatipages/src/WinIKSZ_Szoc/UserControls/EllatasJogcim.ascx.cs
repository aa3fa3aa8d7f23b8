/*
 * Manages a pair of linked dropdowns, one of care forms (`EllForma`) and one of their titles
 * (`EllJogcim`), both filled by SQL queries on a `SqlConnection`. `myInitData` can limit which
 * form IDs are allowed; it must run before `myInit` for that limit to take effect. `myInit` fills
 * the form list, selects the given values and reads the active and `DBTipus` flags to set
 * `NoActive` and `NoUpdate`. It then fills the title list for the selected form and shows or hides
 * the browse button. Changing the form raises `OnEllatasChangePlus`, reloads the titles through
 * `JogcimFrissit`, raises `OnJogcimChangePlus` and stores the selected form under `"WhereFix"`.
 * `ApplyEllFormaViewSet` is a second way to fill the form list: it uses a table cached in
 * ViewState.
 */
using kozszolgalati.pages;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls.classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class EllatasJogcim : System.Web.UI.UserControl, InterfaceBrowse, Classes.IDataPanelUserControl
    {
        private System.Web.UI.WebControls.Panel PanelAdatok;
        private System.Web.UI.WebControls.Panel PanelBTN;
        /// <summary>
        /// Stays null until `readEllformaBeallitasok` runs, and is set back to null when no form is
        /// selected.
        /// </summary>
        DataRow EllformaBeallitasok;
        public DataRow GetEllformaBeallitasok { get { return EllformaBeallitasok; } }
        /// <summary>
        /// `int.Parse` throws if the selected value is not numeric.
        /// </summary>
        public void readEllformaBeallitasok(SqlConnection connect = null)
        {
            if (!DropDownListEllFormaID.SelectedValue.Equals(string.Empty))
            {
                EllformaBeallitasok = Fuggvenyek.DBFuncs.Settings.getEllFormaBeallitasok(int.Parse(DropDownListEllFormaID.SelectedValue), connect);
            }
            else
            {
                EllformaBeallitasok = null;
            }
        }
        /// <summary>
        /// A three-state flag kept in a text box as `bool.ToString()` text, "True" or "False"; any
        /// other text reads as null. Setting null writes an empty string, because a null
        /// `Nullable&lt;bool&gt;` prints as "", so the getter then returns null.
        /// </summary>
        public bool? isEgyszeri
        {
            get
            {
                if (TextBoxDBEgyszeri.Text.Equals(true.ToString()))
                {
                    return true;
                }
                else if (TextBoxDBEgyszeri.Text.Equals(false.ToString()))
                {
                    return false;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                TextBoxDBEgyszeri.Text = value.ToString();
            }
        }
        /// <summary>
        /// `ellforma` holds a comma-separated list of the allowed form IDs, filled by `myInitData`;
        /// empty means no limit. `myInit` can append to this list.
        /// </summary>
        private string permission_where = "";
        private string ellforma = "";

        private String jogcimRequiredFieldValidatorValidationGroup;
        /// <summary>
        /// The setter also copies the group onto the title validator, so the validator follows this
        /// property.
        /// </summary>
        public String JogcimValidationGroup 
        { 
            get 
            {
                return jogcimRequiredFieldValidatorValidationGroup; 
            } 
            set 
            {
                jogcimRequiredFieldValidatorValidationGroup = value;
                RequiredFieldValidatorJogcimID.ValidationGroup = value; 
            }
        }

        /// <summary>
        /// Both flags are cleared at the start of each `myInit` call that has a connection, and set
        /// again from the database.
        /// </summary>
        private bool noUpdate = false;
        public bool NoUpdate { get { return noUpdate; } }

        private bool noActive = false;
        public bool NoActive { get { return noActive; } }

        /// <summary>
        /// 1 marks the form label as required, 2 marks the title label, 3 marks both; this is
        /// applied in `Page_Load`.
        /// </summary>
        private int kotelezoMezok = 0;
        public int KotelezoMezok
        {
            get
            {
                return kotelezoMezok;
            }
            set
            {
                kotelezoMezok = value;
            }
        }

        private string fieldEllatas;
        public string FieldEllatas
        {
            get
            {
                return fieldEllatas;
            }
            set
            {
                fieldEllatas = value;
            }
        }
        
        private String fieldJogcim;
        public String FieldJogcim 
        {
            get 
            { 
                return fieldJogcim; 
            } 
            set 
            { 
                fieldJogcim = value;
            } 
        }

        private String plusName;
        
        public string PlusName 
        {
            get
            {
                return plusName;
            }
            set
            {
                plusName = value;
            }
        }

        private bool requiredJogcim = true;
        public bool RequiredJogcim
        {
            get
            {
                return requiredJogcim;
            }
            set
            {
                requiredJogcim = value;
            }
        }

        public Label LabelJogcim { get { return LabelJogcimID; } }

        public Panel AdatPanel { get { return Panel_Ellatas; } }

        public BelneDex.DropDownListDB DropDownEllforma { get { return DropDownListEllFormaID; } }

        public ImageButton BrowseButton{ get { return BrowseButtonJogcim.ImageBrowseButton; } }

        /// <summary>
        /// The value assigned is ignored: setting true or false both hide the browse button.
        /// </summary>
        public bool DisableJogcimBrowse
        {
            set
            {
                BrowseButtonJogcim.ImageBrowseButton.Visible = false;
            }
        }

        /// <summary>
        /// When false, changing the form does not reload the title list or raise the change
        /// callbacks.
        /// </summary>
        private bool isJogcimRefresh = true;
        public bool IsJogcimRefresh 
        {
            get
            {
                return isJogcimRefresh;
            }
            set
            {
                isJogcimRefresh = value;
            }
        }

        public BelneDex.DropDownListDB getEllatasDropDown() 
        {
            return DropDownListEllFormaID;
        }

        public BelneDex.DropDownListDB getJogcimDropDown()
        {
            return DropDownListJogcimID;
        }

        /// <summary>
        /// These getters return "" for an empty list. A `DropDownList` with items has a selected
        /// item, so `SelectedItem` is not null here.
        /// </summary>
        public String getEllFormaID()
        {
            if (DropDownListEllFormaID.Items.Count < 1) { return ""; }
            return DropDownListEllFormaID.SelectedItem.Value;
        }
        public String getEllForma()
        {
            if (DropDownListEllFormaID.Items.Count < 1) { return ""; }
            return DropDownListEllFormaID.SelectedItem.Text;
        }
        public String getJogcimID()
        {
            if (DropDownListJogcimID.Items.Count < 1) { return ""; }
            return DropDownListJogcimID.SelectedItem.Value;
        }
        public String getJogcim()
        {
            if (DropDownListJogcimID.Items.Count < 1) { return ""; }
            return DropDownListJogcimID.SelectedItem.Text;
        }
        public void setEnabled(bool b)
        {
            Panel_Ellatas.Enabled = b;
        }
        public bool DropDownListEllFormaIDEnabled
        {
            get
            {
                return DropDownListEllFormaID.Enabled;
            }
            set
            {
                DropDownListEllFormaID.Enabled = value;
            }
        }
        public bool DropDownListJogcimIDEnabled
        {
            get
            {
                return DropDownListJogcimID.Enabled;
            }
            set
            {
                DropDownListJogcimID.Enabled = value;
            }
        }
        public void setEllFormaID(String EllFormaID)
        {
            DropDownListEllFormaID.SelectedValue = EllFormaID;
        }
        public void setJogcimID(String JogcimID)
        {
            DropDownListJogcimID.SelectedValue = JogcimID;
        }
        private ImageButton getImageButtonJogcimIDBrowse()
        {
            return BrowseButtonJogcim.ImageBrowseButton;
        }
        public void setEllatasSelectedIndexChangedEvent(EventHandler handler)
        {
            DropDownListEllFormaID.SelectedIndexChanged += handler;
        }
        /// <summary>
        /// `AutoPostBack` is turned on so that a change in the title list posts back at once and
        /// reaches the handler.
        /// </summary>
        public void setJogcimSelectedIndexChangedEvent(EventHandler handler)
        {
            DropDownListJogcimID.AutoPostBack = true;
            DropDownListJogcimID.SelectedIndexChanged += handler;
        }
        public string getPlusName()
        {
            return plusName == null || plusName == "" ? "" : plusName;
        }
        public void setVisibleControl(bool b)
        {
            BrowseButtonJogcim.setVisibleControl(b);
        }
        /// <summary>
        /// Adds a `ToolkitScriptManager` when the page has none, because the `AjaxControlToolkit`
        /// extender in the markup needs a script manager. Any exception from `DataBind` is
        /// swallowed.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            System.Web.UI.ScriptManager sm = System.Web.UI.ScriptManager.GetCurrent(this.Page);
            if (sm == null)
            {
                AjaxControlToolkit.ToolkitScriptManager newScript = new AjaxControlToolkit.ToolkitScriptManager();
                newScript.ID = "scriptHandler";
                newScript.EnablePartialRendering = true;
                Controls.Add(newScript);
            }
            try
            {
                this.DataBind();
            }
            catch (Exception) { }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (kotelezoMezok == 1 || kotelezoMezok == 3) { Fuggvenyek.Control_Functions.setKotelezo(LabelEllFormaID); }
            if (kotelezoMezok == 2 || kotelezoMezok == 3) { Fuggvenyek.Control_Functions.setKotelezo(LabelJogcimID); }
        }
        /// <summary>
        /// The form callback runs before the titles are reloaded, so it can set state that the
        /// reload depends on. The new selection is stored under `"WhereFix"`, keyed by module ID,
        /// only while the control is visible.
        /// </summary>
        protected void DropDownListEllFormaID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsJogcimRefresh)
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!con.State.Equals(System.Data.ConnectionState.Open))
                    {
                        con.Open();
                    }
                    if (OnEllatasChangePlus != null)
                    {
                        OnEllatasChangePlus(con);
                    }
                    JogcimFrissit(con);
                }
            }
            if (this.Visible) { Classes.ServerVariables.Store.storeLocalParams<string>(this.Page, "WhereFix", WebIKSZ.getModulIDStat().ToString(), getEllFormaID()); }
        }

        /// <summary>
        /// Uses the static `DBTipus`, and with `Aktiv` true only active titles are listed.
        /// `OnJogcimChangePlus` runs after the list is refilled.
        /// </summary>
        public void JogcimFrissit(SqlConnection con)
        {
            jogcimSourceCharge(con, DropDownListEllFormaID.SelectedValue, WebIKSZ.getDBTipusStatic().ToString(), true);
            if (OnJogcimChangePlus != null)
            {
                OnJogcimChangePlus(con);
            }
        }
        /// <summary>
        /// Opens a connection of its own for the other overload and disposes it when that overload
        /// returns.
        /// </summary>
        public void myInit(string DBTipus, string modulID, string EllatasValue = null, string JogcimValue = null, bool mustRefresh = false) 
        {
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open))
                {
                    con.Open();
                }
                myInit(con, DBTipus, modulID, EllatasValue, JogcimValue, mustRefresh);
            }
        }
        /// <summary>
        /// A null connection goes to the overload that opens one. Example: `ellforma` is "5,7" and
        /// `EllatasValue` is "9". ",5,7," does not contain ",9,", so `ellforma` becomes "5,7,9" and
        /// the list is reloaded with that form included, which is then marked inactive.
        /// </summary>
        public void myInit(SqlConnection con, string DBTipus, string modulID, string EllatasValue = null, string JogcimValue = null, bool mustRefresh = false)
        {
            if (con == null)
            {
                myInit(DBTipus, modulID, EllatasValue, JogcimValue, mustRefresh);
            }
            else
            {
                noActive = false;
                noUpdate = false;
                if (EllatasValue != null && ellforma != null && ellforma.Length  > 0 && ("," + ellforma + ",").IndexOf("," + EllatasValue + ",") < 0)
                {
                    ellforma += "," + EllatasValue;
                    noActive = true;
                    mustRefresh = true;
                }
                // The list is reloaded when it is still empty or when a refresh was asked for or
                // forced above.
                if (DropDownListEllFormaID.Items.Count == 0 | mustRefresh)
                {
                    datasourceCharge(con, ellforma, modulID, DBTipus);
                }
                if (DropDownListEllFormaID.Items.Count > 0)
                {
                    if (EllatasValue != null)
                    {
                        TempTables.SetControl(DropDownListEllFormaID, EllatasValue);
                        Classes.ServerVariables.Store.storeLocalParams<string>(this.Page, "WhereFix", WebIKSZ.getModulIDStat().ToString(), DropDownListEllFormaID.SelectedValue);
                    }
                    else
                    {
                        DropDownListEllFormaID.SelectedIndex = 0;
                    }
                }
                if (EllatasValue != null)
                {
                    if (OnEllatasChangePlus != null)
                    {
                        OnEllatasChangePlus(con);
                    }
                    String sql;
                    // With no title value, `JAktiv` and `JDBTipus` are fixed at 1, so only the
                    // form's own flags decide the outcome.
                    if (JogcimValue == null)
                    {
                        sql = string.Format(@"SELECT Aktiv AS EAktiv,1 AS JAktiv,DBTipus, 1 AS JDBTipus FROM EllForma WHERE EllFormaID='{0}'", EllatasValue.Replace("'", "''"));
                    }
                    else
                    {
                        sql = string.Format(@"SELECT EllJogcim.Aktiv AS JAktiv,EllForma.Aktiv AS EAktiv,EllForma.DBTipus,EllJogcim.DBTipus AS JDBTipus 
                              FROM EllJogcim
                              LEFT OUTER JOIN EllForma ON EllJogcim.EllFormaID=EllForma.EllFormaID WHERE JogcimID='{0}'", JogcimValue.Replace("'", "''"));
                    }
                    DataRow row = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRow>(con, sql, null, null, false);
                    // `noActive` is set when the form is inactive, or when the form is active but
                    // the title is not.
                    if (Convert.ToInt32(row["EAktiv"]) == 0)
                    {
                        noActive = true;
                    }
                    else
                    {
                        noActive = Convert.ToInt32(row["JAktiv"]) == 0;
                    }
                    // Updates are blocked only for `DBTipus` "0" when the form or the title has
                    // `DBTipus` 1.
                    if (DBTipus.Equals("0") && (Convert.ToInt32(row["DBTipus"]) == 1 || Convert.ToInt32(row["JDBTipus"]) == 1))
                    {
                        noUpdate = true;
                    }
                }
                // For an inactive selection, `Aktiv` false makes the query list inactive titles
                // too, so a stored inactive title can still be selected.
                jogcimSourceCharge(con, DropDownListEllFormaID.SelectedValue, DBTipus, !noActive);
                if (DropDownListJogcimID.Items.Count > 0)
                {
                    if (JogcimValue != null)
                    {
                        DropDownListJogcimID.SelectedValue = JogcimValue;
                    }
                    else
                    {
                        DropDownListJogcimID.SelectedIndex = 0;
                    }
                }
                // The browse button is hidden when updates are blocked or the selection is
                // inactive.
                if (noUpdate)
                {
                    BrowseButtonJogcim.setVisibleControl(false);
                }
                else
                {
                    BrowseButtonJogcim.setVisibleControl(!noActive);
                }
            }
        }
        //IDataPanelUserControl
        public void myInitData(Panel PanelAdatok, Panel PanelBTN, String[] EllformaIDs, String UgyintezoID, Popup popup)
        {
            this.PanelAdatok = PanelAdatok;
            this.PanelBTN = PanelBTN;
            // Example: {"5","7"} builds `where` ",5,7", so `ellforma` becomes "5,7" and
            // `permission_where` becomes " AND EllformaID IN (5,7)". The IDs are inserted without
            // quoting.
            if (EllformaIDs != null && EllformaIDs.Length != 0)
            {
                String where = "";
                foreach (String EllformaID in EllformaIDs)
                {
                    where += "," + EllformaID;
                }
                ellforma = (where).TrimStart(',');
                permission_where = string.Format(" AND EllformaID IN ({0})", where.Substring(1));
            }
           
            // The title query uses the form selected at this moment, so the form must already be
            // selected before this call. For `DBTipus` 1, titles are ordered by `Folyositas`
            // descending first. A new `Panel` is passed when `PanelBTN` is null.
            if (popup != null)
            {
                string sqlJogcim = string.Format(@"
                SELECT J.JogcimID,J.JogcimTeljesNev
                FROM EllJogcim J
                WHERE J.EllFormaID={0} AND J.Aktiv=1 AND DBTipus={1}
                ORDER BY " + (WebIKSZ.getDBTipusStatic() == 1? " J.Folyositas DESC, " : string.Empty) + // 1 eseten 
                " J.JogcimTeljesNev", 
                SqlLiteral(DropDownListEllFormaID.SelectedValue), WebIKSZ.getDBTipusStatic().ToString());

                popup.myInitD2(BrowseButtonJogcim, "EllJogcim", DropDownListJogcimID, sqlJogcim, "JogcimID", this.PanelBTN == null ? (new Panel()) : this.PanelBTN);
            }
            else
            {
                // Any assignment hides the browse button, including false.
                DisableJogcimBrowse = false;
            }
        }

        /// <summary>
        /// Example: `ellforma` "5,7" gives " AND EllFormaID IN ('5','7')". Forms of the given
        /// module are listed. For module 15, active forms of other modules are listed too, but from
        /// module 17 only 17001 and 17002. Forms with `DBTipus` 2 match every `DBTipus`.
        /// </summary>
        private void datasourceCharge(SqlConnection con,String ellforma,String ModulID,String DBTipus) 
        {
            String where = "";
            // An empty list adds no filter, because only lengths above 0 are used.
            if (ellforma.Length > 0)
            {
                where = string.Format(" AND EllFormaID IN ({0})", string.Join(",", (ellforma).TrimStart(',').Split(',').Select(SqlLiteral)));
            }
            String sql = string.Format(@"
                    SELECT F.EllFormaTeljesNev,F.EllFormaID 
                    FROM EllForma F 
                    WHERE (F.ModulID={0} OR ({0}=15 AND F.Aktiv=1 AND (F.ModulID!=17 OR F.EllFormaID IN (17001,17002)))) AND ( DBTipus = 2 OR DBTipus={1}){2} ORDER BY F.EllFormaTeljesNev",
                SqlLiteral(ModulID), SqlLiteral(DBTipus), where);
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql);
            Fuggvenyek.Control_Functions.fillControl(new BelneDex.DropDownListDB[] { DropDownListEllFormaID }, dt);
        }
        /// <summary>
        /// Doubles single quotes and wraps the value in quotes; null becomes ''. Example: O'x
        /// becomes 'O''x'.
        /// </summary>
        private static string SqlLiteral(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
        /// <summary>
        /// An empty `ellformaID` removes the form filter. `Aktiv` false sets `{1}` to 1, which lets
        /// inactive titles through. After filling, the first entry is selected, or -1 when the
        /// query returned no rows.
        /// </summary>
        private void jogcimSourceCharge(SqlConnection con, String ellformaID, String DBTipus, bool Aktiv = true)
        {
            String sql = string.Format(@"
                SELECT J.JogcimTeljesNev,J.JogcimID
                FROM EllJogcim J
                WHERE " + (ellformaID != "" ? " J.EllFormaID='" + ellformaID.Replace("'", "''") + "' AND" : "") + @" (J.Aktiv=1 OR {1}=1) AND DBTipus={0}
                ORDER BY " + (DBTipus.Equals("1") ? " J.Folyositas DESC, " : string.Empty) + // 1 eseten 
                " J.JogcimTeljesNev",
                 DBTipus, Aktiv ? "0" : "1");
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql);
            Fuggvenyek.Control_Functions.fillControl(new BelneDex.DropDownListDB[] { DropDownListJogcimID }, dt, null, !RequiredJogcim, plusName == null || plusName == "" ? "" : plusName);
            if (dt != null && dt.Rows.Count > 0)
            {
                DropDownListJogcimID.SelectedIndex = 0;
            }
            else
            {
                DropDownListJogcimID.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Cached in ViewState, so the table survives postbacks and is queried once per view state.
        /// </summary>
        private DataTable EllformaViewSet
        {
            get { return (DataTable)ViewState["EllatasJogcim_Memoryset"];}
            set { ViewState["EllatasJogcim_Memoryset"] = value ; }
        }
        /// <summary>
        /// Lists the forms of the current module that have at least one active title.
        /// </summary>
        public void AddEllformaViewSet(SqlConnection con)
        {
            this.EllformaViewSet = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable> (con, "SELECT EllFormaTeljesNev, EllFormaID, Aktiv FROM EllForma WHERE EllFormaID IN (SELECT EllFormaID F FROM EllJogcim J WHERE J.Aktiv=1) AND ModulID = " + pages.Szoc.WinIKSZ.getModulIDStat().ToString());
        }
        /// <summary>
        /// When `aktiv` is true, forms whose `Aktiv` is false are left out. The `(bool)` cast
        /// expects `Aktiv` to come back as a bit column.
        /// </summary>
        public void ApplyEllFormaViewSet(SqlConnection con, bool aktiv)
        {
            if (EllformaViewSet == null) { AddEllformaViewSet(con); }

            DropDownListEllFormaID.Items.Clear();

            foreach (DataRow dr in EllformaViewSet.Rows)
            {
                if (aktiv == false || (bool)dr["Aktiv"]) { DropDownListEllFormaID.Items.Add( new System.Web.UI.WebControls.ListItem((string)dr["EllFormaTeljesNev"], dr["EllFormaID"].ToString()));}
            }
        }

        /// <summary>
        /// Both callbacks receive the open connection from the caller, and are skipped when null.
        /// </summary>
        public MasterControl.PlusEventCon OnEllatasChangePlus { get; set; }
        public MasterControl.PlusEventCon OnJogcimChangePlus { get; set; }
    }
}
