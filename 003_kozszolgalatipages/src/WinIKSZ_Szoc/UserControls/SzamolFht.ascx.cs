/*
 * Runs a modal household-income calculator inside an ASP.NET user control. It collects the
 * household members and their incomes, derives consumption units, the family income threshold and
 * a support amount, and queues the edited tables for saving. initPage fills hidden text boxes, a
 * ViewState Hashtable and the working tables. Page_Load then calls load() on every request to
 * restore that state, rebind the household grid and re-attach the event handlers. The button
 * handlers edit the household table and recompute through refresh, fogyEgysAllit, csalJovHat and
 * tamogatasOsszege, and ReturnEgyFoJovClick writes the result and sets the PARS_ISSAVE session
 * flag. The host page then calls setTempTable, which does nothing until that flag is set, and
 * SetPostID, which finds the TempOperation objects that setTempTable registered under the same
 * session names. The working tables are shared through Session keys built from PARS_TEMPC and
 * through ServerVariables.Store entries keyed by the current module id.
 */
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.reg;
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    /// <summary>
    /// Implements IInputControls by forwarding Field, Label, Kotelezo, DataFormatString and
    /// GridVisible to the inner InputTextSimpleOsszeg. The host page reads and validates the final
    /// amount through that field, while the popup holds everything else.
    /// </summary>
    public class SzamolFhtControl : System.Web.UI.UserControl, kozszolgalati.pages.UserControls.IInputControls
    {
        /// <summary>
        /// Session key that holds the client id (TextBoxDBUgyfel text) once ReturnEgyFoJovClick or
        /// insertParameterTable has run. setTempTable and SetPostID only act while it is non-null,
        /// CancelEgyFoJovClick clears it, and initPage compares it with the incoming ugyfelID to
        /// skip a second initialisation.
        /// </summary>
        public static string PARS_ISSAVE = "SzamolFhtControlIsSave";

        /// <summary>
        /// ViewState key of the Hashtable built by initPage or insertParameterTable. It holds the
        /// dates, ids and relationship-branch id lists. load() returns at once when the key is
        /// missing, so no grid or event handler is set up before initialisation.
        /// </summary>
        public static string PARS_TIPUSID = "SzamolFhtControlParams";

        /// <summary>
        /// Common prefix of every session name this control creates: TempID, TempParID, TempJovID,
        /// and the table name rebuilt in getPrintText.
        /// </summary>
        public static string PARS_TEMPC = "SzamolFht";

        /// <summary>
        /// Session key of the SessionPrintParams snapshot. savePrintParams writes it, getPrintText
        /// reads it back into the fields, and resetControl(bool, bool) sets it to null.
        /// </summary>
        [Obsolete("Sessionopkat kipucolósra!!")]
        public static string PARS_TIPUS = "SzamolFhtTipus";

        /// <summary>
        /// Name of the key column of the household table. It is passed to updateColumn,
        /// containsPerson, tempInit2 and setDataTable, and RefreshAndLoadFamily also reads the
        /// TagID column of its query result under this name.
        /// </summary>
        private static readonly string TxtTempID = "TagID";
        /// <summary>
        /// Hashtable key for the underscore-joined ids of the head-of-household branches, as
        /// produced by getRokoniAG.
        /// </summary>
        private static string TxtCsaladFoRokoniAg = "TextCsaladFoRokoniAg";
        /// <summary>
        /// Hashtable key for the underscore-joined ids of the child branches; load() copies the
        /// value into textGyermekRokoniAg.
        /// </summary>
        private static string TxtGyermekRokoniAg = "TextGyermekRokoniAg";
        /// <summary>
        /// Backing field of IsLog; when true, old and new table snapshots are handed to the log
        /// helpers of TempControl and ServerVariables.Store.
        /// </summary>
        private bool isLog = false;

        #region vezérlők
        protected System.Web.UI.UpdatePanel UpdatePanelSzamolFhtControl;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderFelvEgyFoJov;
        protected MessageControl MessageControlJovSzamol;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleOsszeg;
        protected System.Web.UI.WebControls.ImageButton ImageButtonShowOsszeg;
        protected System.Web.UI.WebControls.HiddenField EgyFoJovHiddenField;
        protected System.Web.UI.WebControls.Panel PanelEgyFoJov;
        protected System.Web.UI.HtmlControls.HtmlGenericControl screen_text;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderCsalOsszJov;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleCsalOsszJov;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderNagykoru;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleNagykoru;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderGyermekek;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleGyermekek;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleNyugdMin;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzorzo;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFogyEgyJov;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleBEADASDATUM;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleUgyfelNeve;
        protected BelneDex.TextBoxDB TextBoxDBUgyfel;
        protected BelneDex.TextBoxDB TextBoxDBKerelem;
        protected BelneDex.TextBoxDB TextBoxDBFelvetel;
        protected BelneDex.TextBoxDB TextBoxDBCsaladFoRokoniAg;
        protected System.Web.UI.WebControls.Literal LiteralDivFHTBegin;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleMinberPlaf;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxFHT;
        protected System.Web.UI.WebControls.Literal LiteralDivFHTEnd;
        protected System.Web.UI.WebControls.CheckBox GraphicalCheckBoxUgyMintFht;
        protected AjaxControlToolkit.ToggleButtonExtender ToggleButtonExtenderUgyMintFht;
        protected kozszolgalati.pages.UserControls.BreakLine Breakline6;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFogyEgy;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleCsalJovHat;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleSzamOsszeg;
        protected System.Web.UI.WebControls.ImageButton ImageButtonLoadFamily;
        protected System.Web.UI.WebControls.ImageButton ImageButtonSzamol;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleTamogatasOsszeg;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleLimit;
        protected TempControl TempControlHaztartas;
        protected System.Web.UI.WebControls.SqlDataSource dsHaztartas;
        protected System.Web.UI.WebControls.Panel TempControlokHaztartas;
        protected kozszolgalati.pages.UserControls.InputPairsButton InputPairsButtonUgyfelNev;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownRokoniAgID;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleFogyegyseg;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxCsaladfo;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxEgyedulallo;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxKiskuru;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxFogyatekos;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxFogyTam;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderIncomeWage;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleIncomeWage;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderIncomeBusiness;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleIncomeBusiness;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderIncomeSick;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleIncomeSick;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderIncomeRetired;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleIncomeRetired;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderIncomeAutonomy;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleIncomeAutonomy;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderIncomeOther;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleIncomeOther;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleJovedelem;
        protected kozszolgalati.pages.UserControls.BreakLine Breakline1;
        protected System.Web.UI.WebControls.Label LabelEgytPlusz;
        protected kozszolgalati.pages.UserControls.BreakLine Breakline2;
        protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtenderTAJSZAM;
        protected kozszolgalati.pages.UserControls.InputTextSimple InputTextSimpleTAJSZAM;
        protected System.Web.UI.WebControls.ImageButton ImageButtonTajSzamJavit;
        protected System.Web.UI.WebControls.Label LabelTajSzamJavit;
        protected System.Web.UI.WebControls.Label lblTajHiba;
        protected BelneDex.TextBoxDB TextBoxDBJoinType;
        protected BelneDex.TextBoxDB TextBoxDBKerelemID;
        protected BelneDex.TextBoxDB TextBoxDBFelvetelID;
        protected BelneDex.TextBoxDB TextBoxDBJoinDate;
        protected BelneDex.TextBoxDB TextBoxDBTagID;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxIsFamily;
        protected BelneDex.TextBoxDB TextBoxDBEloirasDatum;
        protected kozszolgalati.pages.UserControls.Popup PopupSzeugyfel;
        protected System.Web.UI.WebControls.ImageButton ImageButtonSave;
        protected System.Web.UI.WebControls.Label LblSaveEgyFoJov;
        protected System.Web.UI.WebControls.ImageButton ImageButtonCancelEgyFoJov;
        protected System.Web.UI.WebControls.Label LblCancelEgyFoJov;
        protected System.Web.UI.WebControls.ImageButton ImageButtonPrint;
        protected System.Web.UI.WebControls.Label LabelPrint;
        protected System.Web.UI.WebControls.ImageButton ImageButtonPrintview;
        protected System.Web.UI.WebControls.Label LabelPrintview;
        protected System.Web.UI.WebControls.Label LabelError;
        protected System.Web.UI.WebControls.Literal LiteralPrintBegin;
        protected System.Web.UI.HtmlControls.HtmlGenericControl print_text;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivGombokPR;
        protected System.Web.UI.WebControls.ImageButton ImageButtonPrintInPreView;
        protected System.Web.UI.WebControls.Label LabelPrintInPreView;
        protected System.Web.UI.HtmlControls.HtmlGenericControl DivGombokBack;
        protected System.Web.UI.WebControls.ImageButton ImageButtonBack;
        protected System.Web.UI.WebControls.Label LabelBack;
        protected ReportHeader ReportHeaderOne;
        protected System.Web.UI.WebControls.Label LabelCaptionPrintTitle;
        protected ReportFooter ReportFooterOne;
        protected System.Web.UI.WebControls.Literal LiteralPrintEnd;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderSzamolFht;
        #endregion

        public bool IsLog
        {
            set
            {
                // The flag only turns on when the caller asks for it and Szervezetek(null).IsLog()
                // also returns true. Setting true therefore can still leave IsLog false.
                this.isLog = value && (new Szervezetek(null)).IsLog();
            }
            get { return this.isLog; }
        }
        private string tempRowCaption = null;
        public string TempRowCaption
        {
            set
            {
                this.tempRowCaption = value;
            }
            get { return this.tempRowCaption; }
        }

        /// <summary>
        /// Session name of the household table. Because the ControlType name is appended, each
        /// processing type (Kerel, Megall, Megsz, Felul) keeps its own table, e.g. PARS_TEMPC +
        /// control ID + "Kerel".
        /// </summary>
        private string TempID
        {
            get
            {
                return SzamolFhtControl.PARS_TEMPC + TempControlHaztartas.ID + this.type;
            }
        }

        /// <summary>
        /// Session name of the one-row parameter table; setTempTable and SetPostID only use it for
        /// the Kerel type, where the table is not held in ServerVariables.Store.
        /// </summary>
        private string TempParID
        {
            get
            {
                return SzamolFhtControl.PARS_TEMPC + "SESSION_ELLRSZSPARAMETER" + this.type;
            }
        }

        /// <summary>
        /// Session name of the income table copy. setTempTable fills it for every type, registers
        /// it as the third TempOperation, and SetPostID looks it up under the same name.
        /// </summary>
        private string TempJovID
        {
            get
            {
                return SzamolFhtControl.PARS_TEMPC + "SESSION_SZEUGYFELJOV" + this.type;
            }
        }

        /// <summary>
        /// Underscore-joined child branch ids, e.g. "4_9". load() sets it from the ViewState
        /// Hashtable, so fogyEgysAllit and RefreshAndLoadFamily need load() to have passed its
        /// ViewState check first.
        /// </summary>
        private string textGyermekRokoniAg;

        #region diszpécseri részek
        /// <summary>
        /// Visibility of the amount field; resetControl(bool, bool) applies it to
        /// InputTextSimpleOsszeg.
        /// </summary>
        private bool visibleOsszeg = true;
        public bool VisibleOsszeg
        {
            get
            {
                return this.visibleOsszeg;
            }
            set
            {
                this.visibleOsszeg = value;
            }
        }

        /// <summary>
        /// Összeg számáláshoz szükséges gombhoz való hozzáférés engedélyezése/letiltása
        /// </summary>
        public ImageButton ButtonShowOsszeg
        {
            get
            {
                return ImageButtonShowOsszeg;
            }
        }

        /// <summary>
        /// Exposes the popup OK button, which load() wires to ReturnEgyFoJovClick.
        /// </summary>
        public ImageButton ButtonSaveEgyFoJov
        {
            get { return this.ImageButtonSave; }
        }

        /// <summary>
        /// Family income per consumption unit, as text: CsalOsszJov divided by FogyEgy, rounded
        /// with Math.Round's default to-even rule and then made an int. For example 250000 / 2.5
        /// gives "100000". It returns null when FogyEgy is 0 or less. On a parse error,
        /// administrators get the exception and everyone else gets null.
        /// </summary>
        public string FogyEgysJov
        {
            get
            {
                string fogyEgysJov = null;
                try
                {
                    if (Convert.ToDouble(InputTextSimpleFogyEgy.Text) > 0)
                        fogyEgysJov = Convert.ToInt32((
                            Math.Round(Convert.ToDouble(
                            InputTextSimpleCsalOsszJov.Text) / Convert.ToDouble(InputTextSimpleFogyEgy.Text)
                            ))).ToString();
                }
                catch (Exception ex)
                {
                    if (kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(this.Page))
                    {
                        throw ex;
                    }
                    else
                    {
                        return null;
                    }
                }
                return fogyEgysJov;
            }
        }

        /// <summary>
        /// Both properties forward to the TextBoxDB inside InputTextSimpleOsszeg, the field that
        /// receives the final rounded amount.
        /// </summary>
        public string DataFormatString
        {
            get { return GetTextBoxDB.DataFormatString; }
            set { GetTextBoxDB.DataFormatString = value; }
        }
        public bool GridVisible
        {
            get { return GetTextBoxDB.GridVisible; }
            set { GetTextBoxDB.GridVisible = value; }
        }

        public kozszolgalati.pages.UserControls.InputTextSimple GetInputTextSimpleOsszeg
        {
            get { return InputTextSimpleOsszeg; }
        }

        /// <summary>
        /// Selects the processing type that drives JoinType codes, session names, SQL foreign-key
        /// columns and labels. The Kerel type works on session tables, and all others use
        /// ServerVariables.Store tables.
        /// </summary>
        private kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType type;
        public kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType TypeJov
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public BelneDex.TextBoxDB GetTextBoxDB
        {
            get { return InputTextSimpleOsszeg.GetTextBoxDB; }
        }

        /// <summary>
        /// Kotelezo, Field and Label forward to InputTextSimpleOsszeg, so the host page validates
        /// and binds only the rounded amount field and none of the popup inputs.
        /// </summary>
        public int Kotelezo
        {
            get { return InputTextSimpleOsszeg.Kotelezo; }
            set { InputTextSimpleOsszeg.Kotelezo = value; }
        }

        public string Field
        {
            get { return InputTextSimpleOsszeg.Field; }
            set { InputTextSimpleOsszeg.Field = value; }
        }

        public string Label
        {
            get { return InputTextSimpleOsszeg.Label; }
            set { InputTextSimpleOsszeg.Label = value; }
        }

        /// <summary>
        /// Exposes the relationship-branch drop-down; load() assigns its client-side OnChange
        /// script.
        /// </summary>
        public kozszolgalati.pages.UserControls.InputDropDown DropDownRokoniAgID
        {
            get { return this.InputDropDownRokoniAgID; }
        }
        #endregion

        /// <summary>
        /// SetPostID beállítás előtt be kell állítani DataSource adatbázist a tempdataset számára,
        /// és a metódus végén restore-olni az eredetit
        /// </summary>
        public bool setTempTable(MasterControl mc, kozszolgalati.pages.Szoc.WinIKSZ master, string selectedID2 = null, string megszdate = null)
        {
            // Registers up to three TempOperation entries on mc: household member parameters
            // (EllRSZSUgyfelParam), the calculation parameters (EllRSzSParameter) and incomes
            // (SzeUgyfelJov). It returns false without side effects when PARS_ISSAVE is null, and
            // true once all registrations are made. The Kerel type uses session tables, prefix "K"
            // and KerelemID as the foreign key. Other types use Store tables, prefix "F" and
            // FelvetelID or EllFelvetelID.
            string selectedID = null;
            if (Session[SzamolFhtControl.PARS_ISSAVE] != null)
            {
                // Points the household control at this type's session table before any
                // getDataTable call below reads it.
                TempControlHaztartas.SessionDataTableName = this.TempID;

                DataTable dataTable2 = null;
                DataTable dataTable3 = null;
                DataTable tmpLogTable = null;
                string elotag = null;
                // Kerel branch: the household table goes back to the control through
                // setNarrowConditionUgyfelParam, and a separate Copy is stored under TempJovID
                // with the JoinType='3' condition. The parameter and income operations therefore
                // never share one DataTable instance.
                if (type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                {
                    elotag = "K";
                    dataTable2 = this.TempControlHaztartas.getDataTable();
                    setNarrowConditionUgyfelParam(dataTable2);
                    dataTable3 = this.TempControlHaztartas.getDataTable().Copy();
                    setNarrowConditionUgyfelJov(this.TempJovID, dataTable3);
                }
                else
                {
                    elotag = "F";
                    //megszüntetésnél és felülvizsgálatnál fel kell használni a logJoinTable-t
                    if (this.isLog)
                    {
                        // For logging, the previously stored old SzeUgyfelJov rows are fetched and
                        // tagged with "TagID" as their key column and selectedID as their foreign
                        // key, so the later old/new comparison can pair rows.
                        tmpLogTable = ServerVariables.Store.GetLogOldEllatasParams(this.Page, "SzeUgyfelJov", WebIKSZ.getModulIDStat().ToString());
                        if (tmpLogTable != null)
                        {
                            tmpLogTable.ExtendedProperties["ID"] = "TagID";
                            tmpLogTable.ExtendedProperties[TempControl.PROPERTY_FKID] = selectedID;
                        }
                    }
                    // Drops every live JoinType "2" row whose JoinDate text differs from
                    // megszdate. When no date is given, the literal "1900.01.01" is used, so all
                    // dated "2" rows go.
                    repairDataTable(megszdate ?? "1900.01.01", kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz);
                    // For non-Kerel types the Store table for this module is the working income
                    // table; everything below is skipped when it is null.
                    dataTable2 = ServerVariables.Store.getEllatasUgyfJov<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
                    if (dataTable2 != null)
                    {
                        // Rows already marked Deleted are skipped because reading their fields
                        // throws DeletedRowInaccessibleException.
                        foreach (DataRow row in dataTable2.Rows)
                        {
                            if (row.RowState.Equals(DataRowState.Deleted))
                            {
                                continue;
                            }
                            // KerelemID is cleared so that the rows are saved against the
                            // FelvetelID only.
                            row["KerelemID"] = System.DBNull.Value;
                            // Old-key matching when logging: a log row matches when its TagID
                            // divided by 100000 equals the row's old key and its last digit equals
                            // JoinType. For example, TagID 345623051 gives 3456 and 1. The first
                            // match's full TagID then replaces the old key.
                            if (this.IsLog && dataTable2.Columns.Contains(TempControl.FieldLogOldPrimaryKeyID) && tmpLogTable != null)
                            {
                                var selectedRows = tmpLogTable.AsEnumerable().Where(item => row[TempControl.FieldLogOldPrimaryKeyID] != System.DBNull.Value
                                        && (Convert.ToInt32(item["TagID"].ToString()) / 100000 + "").Equals(row[TempControl.FieldLogOldPrimaryKeyID].ToString())
                                        && (Convert.ToInt32(item["TagID"].ToString()) % 10 + "").Equals(row["JoinType"].ToString()));
                                if (selectedRows != null && selectedRows.Count() > 0)
                                {
                                    row[TempControl.FieldLogOldPrimaryKeyID] = selectedRows.First()["TagID"];
                                }
                            }
                        }
                        // The income copy gets JoinDate rewritten through ToDateFormat(true) and
                        // goes to Session[TempJovID]. The original dataTable2 keeps its raw dates
                        // for the comparisons below.
                        dataTable3 = dataTable2.Copy();
                        foreach (DataRow row in dataTable3.Rows)
                        {
                            if (!row.RowState.Equals(DataRowState.Deleted) && row["JoinDate"].ToString().Length > 0) row["JoinDate"] = row["JoinDate"].ToString().ToDateFormat(true);
                        }
                        this.Session[TempJovID] = dataTable3;

                        string[] csaladKezd = null;
                        // Collects the formatted JoinDate of every live row whose JoinType is not
                        // "2"; a null array means there are none.
                        var csaladKezdRows = dataTable2.AsEnumerable().Where(item => !item.RowState.Equals(DataRowState.Deleted) && !item["JoinType"].ToString().Equals("2")).Select(item => item["JoinDate"].ToString().ToDateFormat(true));
                        if (csaladKezdRows != null && csaladKezdRows.Count() > 0) csaladKezd = csaladKezdRows.ToArray();
                        string[] egyedulKezd = null;
                        // Collects the formatted JoinDate of every live JoinType "1" row, which is
                        // used to drop duplicated "4" rows below.
                        var egyedulKezdRows = dataTable2.AsEnumerable().Where(item => !item.RowState.Equals(DataRowState.Deleted) && item["JoinType"].ToString().Equals("1")).Select(item => item["JoinDate"].ToString().ToDateFormat(true));
                        if (egyedulKezdRows != null && egyedulKezdRows.Count() > 0) egyedulKezd = egyedulKezdRows.ToArray();
                        // The loop runs from the end because Delete removes rows in Added state
                        // from the collection immediately, which would shift the later indices.
                        for (int i = dataTable2.Rows.Count - 1; i >= 0; i--)
                        {
                            DataRow row = dataTable2.Rows[i];
                            // A "2" row is removed when another non-"2" row has the same date. For
                            // example, rows (1, 2023.05.01) and (2, 2023.05.01) leave only the
                            // type 1 row. The raw JoinDate text is compared with the formatted
                            // list.
                            if (!row.RowState.Equals(DataRowState.Deleted) && row["JoinType"].ToString().Equals("2") && csaladKezd != null && csaladKezd.Contains(row["JoinDate"].ToString()))
                            {
                                row.Delete();
                            }
                            else if (!row.RowState.Equals(DataRowState.Deleted) && row["JoinType"].ToString().Equals("4") && csaladKezd != null && egyedulKezd != null && egyedulKezd.Contains(row["JoinDate"].ToString()))
                            {
                                // A "4" row is removed when a type "1" row carries the same date,
                                // so one date never holds both kinds.
                                row.Delete();
                            }
                        }
                        // The pruned table is written back so later reads of the Store see the
                        // same rows as the operation registered below.
                        ServerVariables.Store.storeEllatasUgyfJov<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString(), dataTable2);
                    }
                }
                string ellrszsUsation = null;
                // For non-Kerel types the session name is generated by ServerVariables for the
                // income store. SetPostID generates the same name to find this operation again.
                if (!type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                {
                    ellrszsUsation = ServerVariables.generateSessionName("", WebIKSZ.getModulIDStat().ToString(), ServerVariables.StroreVariablesNameUgyfelJov);
                }
                // The household operation is only registered when a working table exists;
                // otherwise the first TempOperation is skipped and SetPostID's first lookup finds
                // nothing to update.
                if (dataTable2 != null)
                {
                    // The grid TempControl's ID and SessionDataTableName are both the session
                    // name, so the TempOperation reads the very table built above.
                    TempControl tempControlGrid = new TempControl()
                    {
                        ID = ellrszsUsation != null ? ellrszsUsation : this.TempControlHaztartas.SessionDataTableName
                        ,
                        SessionDataTableName =  ellrszsUsation != null ? ellrszsUsation : this.TempControlHaztartas.SessionDataTableName
                    };
                    if (this.isLog)
                    {
                        tempControlGrid.IsLog = this.isLog;
                        tempControlGrid.TempRowCaption = "Együttlakók adatai";
                        // The old snapshot comes from the Store log when one was found, otherwise
                        // from the household control's own log. The new snapshot is the Store
                        // table for non-Kerel and the session table for Kerel.
                        tempControlGrid.SetOldLog(this.Page, tmpLogTable == null ? TempControlHaztartas.GetOldLog() : tmpLogTable);
                        if (!type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                        {
                            tempControlGrid.SetNewLog(this.Page, dataTable2);
                        }
                        else
                        {
                            tempControlGrid.SetNewLog(this.Page, TempControlHaztartas.getDataTable());
                        }
                    }
                    // Registration arguments in order: session name, control, data source, target
                    // table EllRSZSUgyfelParam, foreign-key column, key column "ID", master, a
                    // false flag, selectedID, and MultiElotag "K" or "F".
                    mc.putListTempTable(new Classes.TempOperation(ellrszsUsation != null ? ellrszsUsation : this.TempControlHaztartas.SessionDataTableName,
                        tempControlGrid, this.dsHaztartas, "EllRSZSUgyfelParam",
                        type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel) ? "KerelemID" : "FelvetelID", "ID", master, false, selectedID) { MultiElotag = elotag });
                }

                // The locals are reset so the parameter operation below does not reuse the
                // household session name, prefix or log table.
                DataTable dataTable = null;

                ellrszsUsation = null;
                elotag = null;
                tmpLogTable = null;
                // For logging, the old parameter rows stored by selectParTable, initTable or
                // insertParameterTable are fetched.
                if (this.isLog)
                {
                    tmpLogTable = ServerVariables.Store.GetLogOldEllatasParams(this.Page, "EllRSzSParameter", WebIKSZ.getModulIDStat().ToString());
                }
                // Kerel branch: the parameter row is built from the popup fields, because for a
                // first submission no parameter row exists yet.
                if (type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                {
                    //Kérelemnel első beadásnál itt kell létrehoznin
                    elotag = "K";
                    // The schema mirrors the columns selected by selectParTable and matches
                    // updateRszsParam, plus the log old-key column.
                    System.Data.DataTable new_Table = new System.Data.DataTable();
                    new_Table.Columns.Add("ID", typeof(int));
                    new_Table.Columns.Add("EllFelvetelID", typeof(int));
                    new_Table.Columns.Add("KerelemID", typeof(int));
                    new_Table.Columns.Add("Datum", typeof(DateTime));
                    new_Table.Columns.Add("Osszjov", typeof(decimal));
                    new_Table.Columns.Add("FogyasztasiEgys", typeof(decimal));
                    new_Table.Columns.Add("Nagykoru", typeof(int));
                    new_Table.Columns.Add("Kiskoru", typeof(int));
                    new_Table.Columns.Add("Felsohatar", typeof(string));
                    new_Table.Columns.Add(TempControl.FieldLogOldPrimaryKeyID, typeof(long));
                    // Without any household row dataTable stays null, and a null table is what
                    // setNarrowConditionParam stores under TempParID.
                    if (TempControlHaztartas.getDataTable() != null && TempControlHaztartas.getDataTable().Rows.Count > 0)
                    {
                        System.Data.DataRow row = TempControlHaztartas.getDataTable().Rows[0];
                        // The ids come from the first household row and the other values from the
                        // popup text, which the typed columns convert. Because Select is lazy,
                        // First() runs LoadDataRow only once, so exactly one row with ID 1 is
                        // added whatever the row count.
                        dataTable = TempControlHaztartas.getDataTable().AsEnumerable().Select(item => new_Table.LoadDataRow(new object[] {
                               1
                              ,row["FelvetelID"]
                              ,row["KerelemID"]
                              ,InputTextSimpleBEADASDATUM.Text
                              ,Convert.ToDecimal(InputTextSimpleCsalOsszJov.Text)
                              ,Convert.ToDecimal(InputTextSimpleFogyEgy.Text)
                              ,InputTextSimpleNagykoru.Text
                              ,InputTextSimpleGyermekek.Text
                              ,InputTextSimpleCsalJovHat.Text}, false)).First().Table;
                        // A single parameter row pairs with the single old log row through old key
                        // 1, the same ID that selectParTable gives its log copy.
                        if (this.IsLog && tmpLogTable != null && tmpLogTable.Rows.Count > 0)
                            dataTable.Rows[0][TempControl.FieldLogOldPrimaryKeyID] = 1;
                    }
                    // Stores the built table under TempParID, the name the Kerel parameter
                    // operation and SetPostID use.
                    setNarrowConditionParam(this.TempParID, dataTable);
                }
                else
                {
                    // Non-Kerel branch: the Store parameter table is used and its KerelemID
                    // cleared, like the income rows above.
                    elotag = "F";
                    dataTable = ServerVariables.Store.getEllatasRszsPar<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
                    if (dataTable != null)
                    {
                        foreach (DataRow row in dataTable.Rows)
                        {
                            row["KerelemID"] = System.DBNull.Value;
                        }
                    }

                    // storeEllatasRszsPar returns the session name it stored under, and that name
                    // becomes the operation's identifier instead of TempParID.
                    ellrszsUsation = ServerVariables.Store.storeEllatasRszsPar<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString(), dataTable);

                }
                // Same pattern as the grid control: ID and SessionDataTableName both point at the
                // stored parameter table.
                TempControl tempControl2 = new TempControl()
                {
                    ID = ellrszsUsation != null ? ellrszsUsation : this.TempParID
                    ,
                    SessionDataTableName = ellrszsUsation != null ? ellrszsUsation : this.TempParID
                };

                // The new parameter snapshot is only logged for non-Kerel types; Kerel gets only
                // the old snapshot here.
                if (this.IsLog)
                {
                    tempControl2.IsLog = this.IsLog;
                    tempControl2.TempRowCaption = "Ellátás paraméterei";
                    tempControl2.SetOldLog(this.Page, tmpLogTable == null ? TempControlHaztartas.GetOldLog() : tmpLogTable);
                    if (!type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                    {
                        tempControl2.SetNewLog(this.Page, dataTable);
                    }
                }
                // The UpdateCommand of this SqlDataSource holds a column list, not SQL:
                // EllFelvetelID, KerelemID, Datum, Osszjov, Nagykoru, Kiskoru, FogyasztasiEgys,
                // Felsohatar. The select command is reused from dsHaztartas.
                mc.putListTempTable(new kozszolgalati.Classes.TempOperation(ellrszsUsation != null ? ellrszsUsation : this.TempParID
                    , tempControl2
                     , new SqlDataSource()
                     {
                         SelectCommand = this.dsHaztartas.SelectCommand
                         ,
                         UpdateCommand = "EllFelvetelID,KerelemID,Datum,Osszjov,Nagykoru,Kiskoru,FogyasztasiEgys,Felsohatar"
                     }
                     , "EllRSzSParameter"
                     , type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel) ? "KerelemID" : "EllFelvetelID"
                     , "ID"
                     , master
                     , false
                     , selectedID) { MultiElotag = elotag });

                // The income operation always uses TempJovID, for both Kerel and non-Kerel, since
                // both branches stored their income copy under that name.
                TempControl tempControl3 = new TempControl()
                {
                    ID = this.TempJovID
                    ,
                    SessionDataTableName = this.TempJovID
                };
                // The column list covers the foreign keys, IsFamily, UgyfelID, JoinType, JoinDate
                // and all Income* columns of SzeUgyfelJov; this registration has no MultiElotag.
                mc.putListTempTable(new Classes.TempOperation(
                         this.TempJovID
                     , tempControl3
                     , new SqlDataSource()
                     {
                         SelectCommand = this.dsHaztartas.SelectCommand
                        ,
                         UpdateCommand = "KerelemID,FelvetelID,IsFamily,UgyfelID,JoinType,JoinDate,Income,IncomeWage,IncomeBusiness,IncomeSick,IncomeRetired,IncomeOther,IncomeAutonomy"
                     }
                     , "SzeUgyfelJov"
                     , type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel) ? "KerelemID" : "FelvetelID"
                     , "ID"
                     , master
                     , false
                     , selectedID));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Szüleménynek kell hívnia, hogy a SetPostID megduplázódjon!!!
        /// </summary>
        /// <param name="mc"></param>
        /// <param name="PostID"></param>
        /// <param name="ForeignKey"></param>
        /// <param name="kerelem">Kérelem típusa, akkor igaz</param>
        public void SetPostID(MasterControl mc, string PostID, string ForeignKey, bool kerelem)
        {

            // Looks up the TempOperation entries that setTempTable registered and sets their post
            // id and foreign key. The kerelem flag must match the type used there, because the
            // lookup names differ: the household table name or TempParID for Kerel, the
            // ServerVariables-generated names for others, and TempJovID in both cases.
            string ellrszsUsation = null;
            DataTable dataTable = kerelem ? TempControlHaztartas.getDataTable() : ServerVariables.Store.getEllatasUgyfJov<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            ellrszsUsation = ServerVariables.generateSessionName("", WebIKSZ.getModulIDStat().ToString(), ServerVariables.StroreVariablesNameUgyfelJov);
            // The household operation is only updated when its source table exists and PARS_ISSAVE
            // is set, the same conditions under which setTempTable registered it.
            if (dataTable != null && Session[SzamolFhtControl.PARS_ISSAVE] != null)
            {
                TempOperation tempoper1 = mc.getItemTempTable(kerelem ? TempControlHaztartas.SessionDataTableName : ellrszsUsation);
                tempoper1.setPostID(PostID);
                tempoper1.setForeign_key(ForeignKey);
            }

            ellrszsUsation = ServerVariables.generateSessionName("", WebIKSZ.getModulIDStat().ToString(), ServerVariables.StroreVariablesNameRszsPar);
            // The parameter operation name is regenerated from the RszsPar store for non-Kerel and
            // is TempParID for Kerel.
            TempOperation tempoper2 = mc.getItemTempTable(kerelem ? TempParID : ellrszsUsation);
            if (tempoper2 != null && Session[SzamolFhtControl.PARS_ISSAVE] != null)
            {
                tempoper2.setPostID(PostID);
                tempoper2.setForeign_key(ForeignKey);
            }

            // The income operation is looked up by TempJovID, which setTempTable registered for
            // every type.
            TempOperation tempoper3 = mc.getItemTempTable(TempJovID);
            if (tempoper3 != null && Session[SzamolFhtControl.PARS_ISSAVE] != null)
            {
                tempoper3.setPostID(PostID);
                tempoper3.setForeign_key(ForeignKey);
            }
        }

        /// <summary>
        /// A mögöttes táblából épít egy táblát, a nézet számára
        /// </summary>
        /// <param name="source"></param>
        private void setNarrowConditionUgyfelParam(DataTable source)
        {
            // With condition null, the table goes to the household control without a CONDITION
            // property; a non-null condition would be written into ExtendedProperties["CONDITION"]
            // first.
            String condition = null;
            if(source != null && condition!=null)
                source.ExtendedProperties["CONDITION"] = condition;
            TempControlHaztartas.setDataTable(source);
        }

        private void setNarrowConditionParam(string session_name, DataTable source)
        {
            // Stores the parameter table under the given session name, which setTempTable passes
            // as TempParID.
            string condition = null;
            if (source != null && condition != null)
                source.ExtendedProperties["CONDITION"] = condition;
            Session[session_name] = source;
        }

        private void setNarrowConditionUgyfelJov(string session_name, DataTable source)
        {
            string condition = null;
            // The condition fragment ends in AND and is kept in ExtendedProperties["CONDITION"].
            // Kerel keeps only JoinType '3' rows and every other type keeps the rest.
            // string.Format has no placeholder here, so the text is used as written.
            switch (TypeJov)
            {
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel:
                    {
                        condition = string.Format("JoinType='3' AND", "");
                        break;
                    }
                default:
                    {
                        condition = string.Format("JoinType!='3' AND ", "");
                        break;
                    }
            }
            if (source != null && condition != null)
                source.ExtendedProperties["CONDITION"] = condition;
            Session[session_name] = source;
        }

        /// <summary>
        /// Static reset for a page: clears this module's parameter and income Store tables, the old
        /// SzeUgyfelJov log and the PARS_ISSAVE session value. After it, initTable and
        /// selectParTable load from the database again.
        /// </summary>
        public static void resetControl(System.Web.UI.Page page)
        {
            ServerVariables.Store.clearEllatasRszsPar(page, "", WebIKSZ.getModulIDStat().ToString());
            ServerVariables.Store.clearEllatasUgyfJov(page, "", WebIKSZ.getModulIDStat().ToString());
            ServerVariables.Store.ClearLogOldEllatasParams(page, "SzeUgyfelJov", WebIKSZ.getModulIDStat().ToString());
            Fuggvenyek.SessionFunctions.clearStaticSessionByID(page, SzamolFhtControl.PARS_ISSAVE);
        }

        public void clearViewState()
        {
            // Dropping the Hashtable makes load() return early until initPage or
            // insertParameterTable rebuilds it.
            this.ViewState[SzamolFhtControl.PARS_TIPUSID] = null;
        }

        public void resetControl(bool newdata, bool fix)
        {
            // Operator precedence makes this "flag set AND (TagID differs OR fix)". With fix true,
            // an existing PARS_ISSAVE is always cleared; without it, the flag is cleared only when
            // it belongs to another client.
            if (Session[SzamolFhtControl.PARS_ISSAVE] != null && !((System.Web.UI.WebControls.TextBox)(this.TextBoxDBTagID)).Text.Equals(Session[SzamolFhtControl.PARS_ISSAVE].ToString()) | fix)
                Session[SzamolFhtControl.PARS_ISSAVE] = null;

            InputTextSimpleOsszeg.Visible = this.visibleOsszeg;

            // Removes this type's household session table, so the next getDataTable starts empty.
            Fuggvenyek.SessionFunctions.clearStaticSessionByID(Page, TempID);

            if (newdata)
            {
                ViewState[SzamolFhtControl.PARS_TIPUSID] = null;
            }
            // The print snapshot is dropped too, so getPrintText falls back to the current field
            // values and the session name without a type suffix.
            Session[PARS_TIPUS] = null;
            this.resetCalculateControls();
        }

        private void resetCalculateControls()
        {
            // Zeroes every computed field and hides the extra label, clears the household table
            // and returns the print area to screen view.
            InputTextSimpleCsalOsszJov.Text = "0";
            InputTextSimpleNagykoru.Text = "0";
            InputTextSimpleGyermekek.Text = "0";
            InputTextSimpleNyugdMin.Text = "0";
            InputTextSimpleFogyEgyJov.Text = "0";
            InputTextSimpleMinberPlaf.Text = "0";
            InputTextSimpleFogyEgy.Text = "0";
            InputTextSimpleCsalJovHat.Text = "0";
            GraphicalCheckBoxFHT.Checked = false;

            InputTextSimpleSzamOsszeg.Text = "0";
            LabelEgytPlusz.Visible = false;
            InputTextSimpleTamogatasOsszeg.Text = "0";

            //Clears data table
            TempControlHaztartas.clearTable();
            this.setPrintVisible(false);
        }

        public static string nyugdMin(System.Data.SqlClient.SqlConnection con, string beadas_datuma)
        {
            if (beadas_datuma == null || beadas_datuma.Length < 10)
            {
                return "";
            }

            System.Data.SqlClient.SqlParameter[] pars = new SqlParameter[]{
                new System.Data.SqlClient.SqlParameter("@Kezdete", System.Data.SqlDbType.DateTime, -1)
            };
            pars[0].Value = beadas_datuma.Substring(0, 10);
            string sql = "SELECT TOP 1 Kezdete,Osszeg FROM KedvOsszeg \r\n                WHERE KedvValtozoID=" + Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_OREGSEGI.ToString() + " AND Kezdete<=@Kezdete ORDER BY Kezdete DESC";
            decimal osszeg = Fuggvenyek.DBFuncs.getValueFromSqlCon<decimal>(con, sql, pars, "Osszeg", false);
            return Convert.ToDouble(osszeg.ToString()).ToString();
        }

        public static void DeleteIncome(System.Data.SqlClient.SqlConnection con, Page page, string FelvetelID)
        {
            // Removes only the FelvetelID's income rows that belong to neither a Kerel nor a
            // VisszafizetendoID; a null FelvetelID is sent as DBNull.
            string comText = "DELETE SzeUgyfelJov WHERE FelvetelID=@FelvetelID AND Kerelemid IS NULL AND VisszafizetendoID IS NULL ";
            SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@FelvetelID", (object)FelvetelID ?? DBNull.Value) };
            SzamolFhtControl.execSqlconPars(con, comText, pars);
        }

        private static void execSqlconPars(System.Data.SqlClient.SqlConnection con, string sql, SqlParameter[] pars)
        {
            // The connection is opened when needed and left open; the caller owns it and closes
            // it.
            if (!con.State.Equals(ConnectionState.Open))
            {
                con.Open();
            }
            using (SqlCommand cmd = con.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.Parameters.AddRange(pars);
                cmd.ExecuteNonQuery();
                // Clearing detaches the SqlParameter objects, since one parameter can belong to
                // only one command's collection at a time. loadTheLast relies on this when it runs
                // two statements with the same insertPars array.
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Only hides the button when false is passed; true leaves the current visibility as it is.
        /// </summary>
        public void setVisibleButtonShowOsszeg(bool b)
        {
            if (!b)
            {
                ButtonShowOsszeg.Visible = false;
            }
        }
        #region eseménykezelők

        protected void ShowEgyFoJovClick(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            this.ModalPopupExtenderSzamolFht.Show();
        }

        protected void CancelEgyFoJovClick(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Clearing the flag makes the next setTempTable and SetPostID do nothing, so cancelled
            // edits are not queued for saving.
            Session[SzamolFhtControl.PARS_ISSAVE] = null;
            this.ModalPopupExtenderSzamolFht.Hide();
        }

        /// <summary>
        /// Metódus vizsgálja RokoniAgID érték benne vane megnev felsorolásban 
        /// </summary>
        /// <param name="RokoniAG">Rokoni ág datatable</param>
        /// <param name="RokoniAgID">A keresendő ág ID-je</param>
        /// <param name="ID">rokoniag ID: DataTable oszlopneve</param>
        /// <param name="name">megenvezes oszlopa: DataTable oszlopneve</param>
        /// <param name="like">like vagy egyenlő szempontjából viselkedjen</param>
        /// <param name="megnev">Megjelenítendő nevek felsorolása</param>
        private bool checkRokoniAG(DataTable RokoniAG, int RokoniAgID, string ID, string name, bool like, params string[] megnev)
        {
            // True when any row has the given id in column ID, or its uppercased name column
            // matches megnev. With like, a substring match is enough ("CSALÁDFŐ" matches
            // "CSALÁDF"); otherwise the name must equal one entry. Passing -1 as the id leaves
            // only the name test in effect unless a row has id -1.
            var item = RokoniAG.AsEnumerable().Where(
                 x => (Convert.ToInt32(x[ID]) == RokoniAgID || (like ? this.Contains(x[name].ToString().ToUpper(), megnev) : megnev.Contains(x[name].ToString().ToUpper())))
                );
            if (item != null && item.Count() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Metódus visszaadja rokoni ágak azonosítóit, egy meghatározott felsorolás alapján
        /// </summary>
        /// <param name="RokoniAG">Rokoni ág datatable</param>
        /// <param name="wherein">IGÉNYLŐ</param>
        private string getRokoniAG(DataTable RokoniAG, string[] wherein)
        {
            // Returns the ids of rows whose uppercased MEGNEVEZES exactly equals one of the given
            // names, joined by underscores. For example, ids 1 and 5 give "1_5". When no row
            // matches it returns "0", which initPage and insertParameterTable keep as their
            // default.
            var item = RokoniAG.AsEnumerable().Where(
                    x => wherein.Contains(x["MEGNEVEZES"].ToString().ToUpper())
                    );
            if (item != null && item.Count() > 0)
            {
                DataTable ret = item.CopyToDataTable();

                string retstr = "";
                foreach (DataRow row in item)
                {
                    retstr += string.Format("{0}_", row["ID"].ToString());
                }
                return retstr.TrimEnd('_');

            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Substring test: true as soon as one entry of wherein occurs anywhere in what, with
        /// case-sensitive ordinal-free IndexOf. Callers uppercase what first.
        /// </summary>
        private bool Contains(string what, string[] wherein)
        {
            foreach (var item in wherein)
            {
                int index = what.IndexOf(item);
                if (index >= 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Metódus vizsgálja van e közöttük családfő, lakásfenntartó, egyedülálló, igénylő stb. (like 'CSALÁDF%' AND Csaladfo=1 OR Egyedulallo=1)
        /// </summary>
        /// <returns></returns>
        private bool csaladFoEll()
        {
            // A row counts when its Csaladfo or Egyedulallo is true, or when its RokoniAgID is set
            // and checkRokoniAG finds a branch name with "IGÉNYLŐ" or "CSALÁDF" anywhere in the
            // table. The last test looks at the whole table, not at that row.
            System.Data.DataTable dt = this.TempControlHaztartas.getDataTable();
            var item = dt.AsEnumerable().Where(item1 =>
                (!item1["Csaladfo"].Equals(System.DBNull.Value) && (bool)item1["Csaladfo"]
                || !item1["Egyedulallo"].Equals(System.DBNull.Value) && (bool)item1["Egyedulallo"]
                || !item1["RokoniAgID"].Equals(System.DBNull.Value) && checkRokoniAG(dt, -1, "RokoniAgID", "RokoniAg", true, "IGÉNYLŐ", "CSALÁDF")));
            return (item != null && item.Count() > 0) ? true : false;
        }
        private bool letszamEll()
        {
            // uj is true while InputTextSimpleFogyegyseg is empty, i.e. a new member is being
            // added rather than an existing row edited.
            bool uj = InputTextSimpleFogyegyseg.Text.Length == 0;
            // Wrapping both sides in underscores makes whole ids match only. With list "1_15",
            // "_1_15_" contains "_1_" but not "_5_", so branch 5 is not taken for 15.
            if (('_' + TextBoxDBCsaladFoRokoniAg.Text + '_').IndexOf("_" + InputDropDownRokoniAgID.Value + "_") > -1)
            {
                // The person being saved always counts once. When new, the +1 here adds them. When
                // editing, felnottekSzama leaves their row out of the filter and adds 1 back. Two
                // heads of household trip the check.
                int csaladFoDb = (uj ? 1 : 0) + felnottekSzama(this.TempControlHaztartas.getDataTable(), TagTip.Csaladfo, uj);
                if (csaladFoDb > 1)
                {
                    this.LabelError.Text = "Családfőből, csak egy személy lehet";
                    return false;
                }
            }
            else
                if (!GraphicalCheckBoxKiskuru.Checked && InputDropDownRokoniAgID.Text.ToUpper() != "GYERMEK")
            {
                // Adults who are not head of household (spouse or partner) are counted the same
                // way; adding a second one is refused.
                int hazastarsesEspDb = (uj ? 1 : 0) + felnottekSzama(this.TempControlHaztartas.getDataTable(), TagTip.HazasElettars, uj);
                if (hazastarsesEspDb > 1)
                {
                    this.LabelError.Text = "Házastárs és élettárs, eggyüttesen csak egy személy lehet";
                    return false;
                }
            }
            return true;
        }

        private void setEgyFoJovButtonEnable(bool par)
        {
            // The image is swapped with the enabled state so a disabled OK button looks greyed
            // out.
            ImageButtonSave.Enabled = par;
            if (ImageButtonSave.Enabled)
            {
                ImageButtonSave.ImageUrl = "~/images_elemek/LORMETEC_POPUP_OK_28_28.png";
            }
            else
            {
                ImageButtonSave.ImageUrl = "~/images_elemek/LORMETEC_POPUP_OK_COLORLESS_28_28.png";
            }
        }

        //Ellátásos paraméterek beállítása FHT-hoz
        private void setRszsKonstansErtekek()
        {
            // The date is read from fixed positions (year 0–3, month 5–6, day 8–9), so
            // "2023.05.01" gives 1 May 2023. Other layouts throw from int.Parse or Substring.
            DateTime date = new DateTime(int.Parse(InputTextSimpleBEADASDATUM.Text.Substring(0, 4)), int.Parse(InputTextSimpleBEADASDATUM.Text.Substring(5, 2)), int.Parse(InputTextSimpleBEADASDATUM.Text.Substring(8, 2)));
            // The plafond constant depends on the FHT checkbox: CONST_REND_SZOC_PLAF_RSZS when
            // checked, CONST_REND_SZOC_PLAF otherwise; an empty constant becomes "0".
            if (GraphicalCheckBoxFHT.Checked)
            {
                string minderplaf = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek(Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_REND_SZOC_PLAF_RSZS, date);
                InputTextSimpleMinberPlaf.Text = string.IsNullOrEmpty(minderplaf) ? "0" : minderplaf;
            }
            else
            {
                string minderplaf = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek(Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_REND_SZOC_PLAF, date);
                InputTextSimpleMinberPlaf.Text = string.IsNullOrEmpty(minderplaf) ? "0" : minderplaf;
            }

            // The multiplier comes from a date-bound constant but is overwritten with 95 when
            // UgyMintFht is unchecked.
            InputTextSimpleSzorzo.Text = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek(Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_OREGSEGI_SZAZ_RSZSVanFHT, date);
            if (!GraphicalCheckBoxUgyMintFht.Checked) InputTextSimpleSzorzo.Text = "95";
        }

        //beállítja a megjeleítést számolgatásnál plusz arányosítás és minimum, illetvve plafon jövedelem számoláshoz
        private void setEGYTBlock(bool vis)
        {
            // Hiding is done by wrapping the block in a display:none div through the two literals,
            // so their markup must balance with the surrounding ascx. The same flag also toggles
            // SzamOsszeg and MinberPlaf, and tamogatasOsszege and szamoltOsszeg branch on those
            // two visibilities.
            if (vis)
            {
                LiteralDivFHTBegin.Text = "";
                LiteralDivFHTEnd.Text = "";
            }
            else
            {
                LiteralDivFHTBegin.Text = "<div style=\"display:none; \">";
                LiteralDivFHTEnd.Text = "</div></div><div>";
            }
            InputTextSimpleSzamOsszeg.Visible = InputTextSimpleMinberPlaf.Visible = vis;
        }

        private void refresh(bool feltoltheto)
        {
            // Order matters: fogyEgysAllit writes FogyEgy, which csalJovHat multiplies next. The
            // amount is only recomputed when a date is present.
            this.fogyEgysAllit(feltoltheto); this.csalJovHat(feltoltheto);

            if (InputTextSimpleBEADASDATUM.Text != "")
                tamogatasOsszege(InputTextSimpleBEADASDATUM.Text);
        }

        /// <summary>
        /// Felépíti a szamolfht felső input blokkját
        /// </summary>
        /// <param name="JoinDate">Ha meg van adva, ez kerül a dátum mezőbe, egyébként a paraméter sor dátuma</param>
        /// <returns>True, ha volt betölthető paraméter sor, egyébként false</returns>
        private bool selectParTable(string JoinDate)
        {
            // Returns false when neither a Kerel nor a Felvetel id is set, or when no parameter
            // row can be found. The Kerel id wins when both text boxes are filled.
            bool kerelem = true;
            DataRow row = null;

            if (TextBoxDBKerelem.Text.Length > 0)
            {
                kerelem = true;
            }
            else if (TextBoxDBFelvetel.Text.Length > 0)
            {
                kerelem = false;
            }
            else
            {
                return false;
            }

            string sql = null;
            SqlParameter[] pars = null;
            if (kerelem)
            {
                sql = @"SELECT EllRSzSParameterID AS ID,EllFelvetelID,KerelemID,Datum,Osszjov,Nagykoru,Kiskoru,FogyasztasiEgys,Felsohatar
                  FROM EllRSzSParameter WHERE KerelemID=@ID";
                pars = new SqlParameter[] { new SqlParameter("@ID", TextBoxDBKerelem.Text) };
            }
            else
            {
                sql = @"SELECT EllRSzSParameterID AS ID,EllFelvetelID,KerelemID,Datum,Osszjov,Nagykoru,Kiskoru,FogyasztasiEgys,Felsohatar
                FROM EllRSzSParameter WHERE EllFelvetelID=@ID";
                pars = new SqlParameter[] { new SqlParameter("@ID", TextBoxDBFelvetel.Text) };

            }
            // The Store table takes precedence; the database is queried, and the result cached in
            // the Store, only when the Store is empty. The query chosen above is therefore not
            // always run.
            DataTable dataTable = ServerVariables.Store.getEllatasRszsPar<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                dataTable = Fuggvenyek.DBFuncs.getValueFromSql<System.Data.DataTable>(sql, pars);
                ServerVariables.Store.storeEllatasRszsPar<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString(), dataTable);
            }
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                row = dataTable.Rows[0];
            }

            if (row == null)
            {
                return false;
            }

            // A given JoinDate overrides the row's Datum; a null Datum falls back to today's
            // formatted date.
            if (JoinDate != null)
            {
                InputTextSimpleBEADASDATUM.Text = JoinDate;
            }
            else
            {
                InputTextSimpleBEADASDATUM.Text = row["Datum"] == System.DBNull.Value ? Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true) : row["Datum"].ToString().ToDateFormat(true);
            }
            // Osszjov and FogyasztasiEgys go through double so decimal text such as "250000.00"
            // displays as "250000". Count and threshold fields are copied as text.
            InputTextSimpleCsalOsszJov.Text = Convert.ToDouble(row["Osszjov"].ToString()).ToString();
            InputTextSimpleNagykoru.Text = row["Nagykoru"].ToString();
            InputTextSimpleGyermekek.Text = row["Kiskoru"].ToString();
            InputTextSimpleFogyEgy.Text = Convert.ToDouble(row["FogyasztasiEgys"].ToString()).ToString();
            InputTextSimpleCsalJovHat.Text = row["Felsohatar"].ToString();

            if (this.IsLog)
            {
                string fieldname = null;
                if (kerelem)
                {
                    fieldname = "KerelemID";
                }
                else
                {
                    fieldname = "EllFelvetelID";
                }
                // The log copy gets ID 1 and names its foreign-key column, so setTempTable's Kerel
                // row with old key 1 pairs with it.
                DataTable tableCopy = dataTable.Copy();
                tableCopy.ExtendedProperties[TempControl.PROPERTY_FKID] = fieldname;
                tableCopy.ExtendedProperties["ID"] = "ID";
                tableCopy.Rows[0]["ID"] = 1;
                ServerVariables.Store.StoreLogOldEllatasParams(this.Page, "EllRSzSParameter", WebIKSZ.getModulIDStat().ToString(), tableCopy);
            }

            return true;
        }

        /// <summary>
        /// Számolja a felnőttek számát, Fogyateksost nem beleértve
        /// </summary>
        /// <param name="dt">Forrásadat, ez a formális táblázatos táblázat</param>
        /// <returns></returns>
        private int felnottekSzama(System.Data.DataTable dt, TagTip wich_ = TagTip.Felnott, bool uj = true)
        {

            // Filter built: "Kiskoru<>1 AND {id}<>{val} {extra}". For a new person id/val become
            // "0"/"1", so "0<>1" excludes nobody. When editing they become the key column and the
            // selected value, e.g. "TagID<>345623051", which leaves the edited row out. The final
            // +1 adds it back, so two adults with one being edited give 1 + 1 = 2.
            string val = "1";
            string id = "1";
            if (this.InputTextSimpleFogyegyseg.Text.Length > 0)
            {
                val = this.TempControlHaztartas.getSelectedValue();
                id = this.TempControlHaztartas.getIdName();
            }
            id = !(!uj && !string.IsNullOrEmpty(val)) ? "0" : id;
            val = !(!uj && !string.IsNullOrEmpty(val)) ? "1" : val;
            string strfelt = "";
            // Csaladfo limits the count to head-of-household rows, HazasElettars to everyone else,
            // and the default Felnott counts every non-child row.
            if (wich_.Equals(TagTip.Csaladfo))
            {
                strfelt = " AND [Csaladfo] IS NOT NULL AND Csaladfo=1";
            }
            else if (wich_.Equals(TagTip.HazasElettars))
            {
                strfelt = " AND ([Csaladfo] IS NULL OR Csaladfo<>1)";
            }

            int ret = 0;
            if (dt != null)
            {
                // DataTable.Select with only a filter returns current rows, so deleted rows are
                // not counted.
                ret = dt.Select(string.Format("Kiskoru<>1 AND {0}<>{1} {2}", id, val, strfelt)).Length;
            }
            if (ret < 0)
            {
                ret = 0;
            }
            return ret + (uj ? 0 : 1);
        }

        private int gyermekekSzama(System.Data.DataTable dt)
        {
            int ret = 0;
            if (dt != null)
            {
                // Counts rows flagged Kiskoru=1; deleted rows are not returned by Select.
                ret = dt.Select(string.Format("Kiskoru=1 ")).Length;
            }
            if (ret < 0)
            {
                ret = 0;
            }
            return ret;
        }

        private void fogyEgysJovAllit()
        {
            if (InputTextSimpleNyugdMin.Text.Length == 0)
            {
                InputTextSimpleNyugdMin.Text = "0";
            }
            // FogyEgyJov = NyugdMin × Szorzo / 100. For example, 28500 × 90 / 100 = 25650. An
            // empty NyugdMin is first set to "0".
            InputTextSimpleFogyEgyJov.Text = (Convert.ToDouble(InputTextSimpleNyugdMin.Text) * Convert.ToDouble(InputTextSimpleSzorzo.Text) / 100).ToString();
        }

        private void csalJovHat(bool feltoltheto)
        {
            if (feltoltheto)
            {
                try
                {
                    // The threshold rounds up: FogyEgy 2.5 × FogyEgyJov 25650 = 64125. Any parse
                    // failure writes "0", and nothing changes when feltoltheto is false.
                    InputTextSimpleCsalJovHat.Text = Math.Ceiling(Convert.ToDouble(InputTextSimpleFogyEgy.Text) * Convert.ToDouble(InputTextSimpleFogyEgyJov.Text)).ToString();
                }
                catch (Exception)
                {
                    InputTextSimpleCsalJovHat.Text = "0";
                }
            }
        }

        private string getCsalJovHat()
        {
            try
            {
                // Uses a fixed 95 percent rather than Szorzo: 2.5 × (28500 × 95 / 100) = 67687.5.
                // The result is returned unrounded and is independent of the CsalJovHat field.
                double fogyEgyJovHat = Convert.ToDouble(InputTextSimpleFogyEgy.Text) * (Convert.ToDouble(InputTextSimpleNyugdMin.Text) * 95 / 100);
                return fogyEgyJovHat.ToString();
            }
            catch (Exception)
            {
                return "0";
            }

        }

        private string getFhtOsszeg(DateTime time)
        {
            // The flat support amount for the date applies only when the threshold is positive and
            // at least the family income (empty income counts as 0). Threshold 64125 with income
            // 50000 qualifies; with income 70000 the result is "0".
            if (Convert.ToDouble(InputTextSimpleCsalJovHat.Text) > 0 && Convert.ToDouble(InputTextSimpleCsalJovHat.Text) >= Convert.ToDouble(InputTextSimpleCsalOsszJov.Text == string.Empty ? "0" : InputTextSimpleCsalOsszJov.Text))
            {
                return Fuggvenyek.Constants.DatumhozKotottKonstansok.getTamogatasOsszeg(time).ToString();
            }
            else return "0";
        }

        //!FHT/FGYT/EGYT
        private void szamoltOsszeg(string time)
        {
            // Splits the yyyy.MM.dd text by position and calls the DateTime overload.
            this.szamoltOsszeg(new DateTime(int.Parse(time.Substring(0, 4)), int.Parse(time.Substring(5, 2)), int.Parse(time.Substring(8, 2))));
        }

        //FHT/FGYT/EGYT
        private void szamoltOsszeg(DateTime time)
        {
            double fhtCsokkent = 0;
            // With the plafond visible and FHT checked, the date-bound deduction constant only
            // acts as a switch. When it is positive, the deduction becomes getFhtOsszeg's result,
            // and the shortfall is capped at MinberPlaf.
            if (InputTextSimpleMinberPlaf.Visible && GraphicalCheckBoxFHT.Checked)
            {
                fhtCsokkent = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek2(Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_FHT_LEVONAS, time);
                if (fhtCsokkent > 0) fhtCsokkent = Double.Parse(getFhtOsszeg(time));

                // Shortfall = fixed-95 threshold − family income − deduction, e.g. 67687.5 − 50000
                // − 0 = 17687.5; Math.Min then caps it at the plafond.
                double jovHat = Convert.ToDouble(getCsalJovHat()) - Convert.ToDouble(InputTextSimpleCsalOsszJov.Text == string.Empty ? "0" : InputTextSimpleCsalOsszJov.Text) - fhtCsokkent;
                this.InputTextSimpleSzamOsszeg.Text = Math.Min(jovHat, Convert.ToDouble(this.InputTextSimpleMinberPlaf.Text)).ToString();
            }
            else
            {
                // Without the FHT path the shortfall is threshold minus income, with no deduction
                // and no cap; it may be negative.
                this.InputTextSimpleSzamOsszeg.Text = (Convert.ToDouble(getCsalJovHat()) - Convert.ToDouble(InputTextSimpleCsalOsszJov.Text == string.Empty ? "0" : InputTextSimpleCsalOsszJov.Text)).ToString();
            }
        }

        /// <summary>
        /// Az összeg kiírása a felületre, Date string --> é.hó.nap, nem úgyhogy kötelezően ilyennak kell megadni
        /// </summary>
        /// <param name="time"></param>
        private void tamogatasOsszege(string time)
        {
            string year = time.Substring(0, 4).Trim();
            string month = time.Substring(5, 2).Trim();
            // Substring(8) takes the rest of the text, so "2023.05.01" gives "01" and "2023.05."
            // gives "", which becomes day 1.
            string day = time.Substring(8).Trim();

            this.tamogatasOsszege(new DateTime(int.Parse(year), int.Parse(month), int.Parse(day.Length != 0 ? day : "01")));
        }

        private void setLimit()
        {
            string year = this.InputTextSimpleBEADASDATUM.Text.Substring(0, 4).Trim();
            string month = this.InputTextSimpleBEADASDATUM.Text.Substring(5, 2).Trim();
            string day = this.InputTextSimpleBEADASDATUM.Text.Substring(8).Trim();
            DateTime time = new DateTime(int.Parse(year), int.Parse(month), int.Parse(day.Length != 0 ? day : "01"));
            // With FHT checked the limit is the fixed text "23862"; otherwise it is the
            // CONST_REND_SZOC_PLAF value for the date.
            if (GraphicalCheckBoxFHT.Checked)
            {
                InputTextSimpleLimit.Text = "23862";
            }
            else
            {
                string minderplaf = Fuggvenyek.Constants.DatumhozKotottKonstansok.getKonstansErtek(Fuggvenyek.Constants.DatumhozKotottKonstansok.CONST_REND_SZOC_PLAF, time);
                InputTextSimpleLimit.Text = minderplaf;
            }
        }

        private void tamogatasOsszege(DateTime time)
        {
            // The calculated path runs when SzamOsszeg is visible; otherwise the flat getFhtOsszeg
            // amount is shown.
            if (this.InputTextSimpleSzamOsszeg.Visible)
            {
                this.szamoltOsszeg(time);

                double dSzamOsszeg = Double.Parse(InputTextSimpleSzamOsszeg.Text);
                InputTextSimpleTamogatasOsszeg.Text = dSzamOsszeg > 0 ? InputTextSimpleSzamOsszeg.Text : "0";
                // The amount becomes the plafond when the shortfall exceeds it, otherwise the
                // shortfall itself.
                InputTextSimpleTamogatasOsszeg.Text = (dSzamOsszeg > Double.Parse(InputTextSimpleMinberPlaf.Text)) ? InputTextSimpleMinberPlaf.Text : InputTextSimpleSzamOsszeg.Text;

                // Negative results are shown as 0.
                if (Double.Parse(this.InputTextSimpleTamogatasOsszeg.Text) < 0)
                {
                    this.InputTextSimpleTamogatasOsszeg.Text = "0";
                }
                // A positive shortfall under 1000 is raised to 1000; e.g. 500 becomes "1000".
                if (Double.Parse(this.InputTextSimpleSzamOsszeg.Text) < 1000 && dSzamOsszeg > 0)
                {                     
                    this.InputTextSimpleTamogatasOsszeg.Text = "1000";
                }
                
                setLimit();

                // The last cap compares the raw shortfall with the limit. Shortfall 17687.5 with
                // plafond 30000 and limit 23862 stays 17687.5, and 25000 would be cut to 23862.
                if (Double.Parse(this.InputTextSimpleSzamOsszeg.Text) > Double.Parse(InputTextSimpleLimit.Text))
                {
                    this.InputTextSimpleTamogatasOsszeg.Text = InputTextSimpleLimit.Text;
                }
            }
            else
            {
                InputTextSimpleTamogatasOsszeg.Text = this.getFhtOsszeg(time);
            }
        }

        /// <summary>
        /// Beállítja a paraméter számításához szükséges és belekerülő értékeket a GUI-ra, és/vagy a temp-DataTable-ben, feltöltheto[igen,nem]-től függően
        /// </summary>
        /// <param name="feltoltheto"></param>
        private void fogyEgysAllit(bool feltoltheto)
        {
            // Recomputes each member's consumption unit into FogyEgyseg and sums units and
            // incomes. When feltoltheto is true it also fills the summary fields. Only rows with a
            // RokoniAgID get a non-zero weight.
            int nagykoru = 0
                , gyermek = 0
                , csaladFo = 0;
            double fogyEgys = 0.0;
            double csalOsszJov = 0.0;
            DataTable dt = this.TempControlHaztartas.getDataTable();
            try
            {

                // The child count is taken before the loop because the head-of-household weight
                // depends on it.
                gyermek = this.gyermekekSzama(dt);
                foreach (DataRow row in dt.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }

                    double fogEg = 0;
                    Int32 fogyatekos = row["Fogyatekos"] == System.DBNull.Value ? 0 : Convert.ToBoolean(row["Fogyatekos"]) ? 1 : 0;
                    Int32 fogytam = row["FogyTam"] == System.DBNull.Value ? 0 : Convert.ToBoolean(row["FogyTam"]) ? 1 : 0;
                    if (!row["RokoniAgID"].Equals(System.DBNull.Value))
                    {
                        // Only the first Csaladfo or Egyedulallo row is weighted as head; once
                        // csaladFo is non-zero, later such rows fall through to the child or other
                        // branches.
                        if (((!row["Csaladfo"].Equals(System.DBNull.Value) && (bool)row["Csaladfo"])
                            || (!row["Egyedulallo"].Equals(System.DBNull.Value) && (bool)row["Egyedulallo"])) && csaladFo == 0)
                        {
                            //Csaladfo
                            csaladFo = felnottekSzama(dt);
                            // Head weight = 1, plus 0.2 with FogyTam, plus 0.2 when the adult
                            // count is 1 and there are children. For example, a single parent with
                            // two children gets 1.2.
                            fogEg = 1 + (fogytam > 0 ? 0.2 : 0) + ((csaladFo == 1 && gyermek > 0) ? 0.2 : 0);
                        }
                        else
                            if (Convert.ToBoolean((row["Kiskoru"].ToString() == "" ? "false" : row["Kiskoru"].ToString())) || textGyermekRokoniAg.Split('_').Contains(row["RokoniAgID"].ToString()))
                        {
                            //Gyermek								
                            if (fogyatekos < 1)
                                nagykoru++;
                            // A child is a row with Kiskoru true or a RokoniAgID from the child
                            // branch list. The counter grows only for non-disabled children, so
                            // disabled ones never push others to the lower weight. The first two
                            // get 0.8 (+0.2 if disabled).
                            if (nagykoru < 3)
                            {
                                fogEg = 0.8 + (fogyatekos > 0 ? 0.2 : 0);
                            }
                            else
                            {
                                // From the third counted child on the weight is 0.7, plus 0.3 if
                                // disabled. Parent 1.2 with children 0.8, 0.8, 0.7 gives 3.5.
                                // Other members get 0.9, plus 0.2 with FogyTam.
                                fogEg = 0.7 + (fogyatekos > 0 ? 0.3 : 0);
                            }

                        }
                        else
                        {
                            //Egyéb személy
                            fogEg = 0.9 + (fogytam > 0 ? 0.2 : 0);
                        }
                    }

                    // Each row's weight is written back by its TagID, so the grid shows per-person
                    // units; rows without a RokoniAgID are set to 0.
                    if (fogEg > 0)
                    {
                        TempControlHaztartas.updateColumn("FogyEgyseg", fogEg, TxtTempID, row[TxtTempID].ToString());
                        fogyEgys += fogEg;
                    }
                    else
                    {
                        TempControlHaztartas.updateColumn("FogyEgyseg", 0d, TxtTempID, row[TxtTempID].ToString());
                    }
                    // Income is summed as whole numbers, with an empty value counting as 0.
                    csalOsszJov += Convert.ToInt32(row["Income"].ToString() == "" ? "0" : row["Income"]);
                }
                // The household control refreshes after all updateColumn calls, before the fields
                // are filled and the table is sorted.
                TempControlHaztartas.refresh();
                if (feltoltheto)
                {
                    InputTextSimpleFogyEgy.Text = fogyEgys.ToString();
                    if (csaladFo > 0)
                    {
                        // The adults field gets the head-of-household adult count; without a head
                        // row it becomes "0".
                        InputTextSimpleNagykoru.Text = csaladFo.ToString();
                    }
                    else
                    {
                        InputTextSimpleNagykoru.Text = "0";
                    }
                    if (gyermek > 0)
                    {
                        InputTextSimpleGyermekek.Text = gyermek.ToString();
                    }
                    else
                    {
                        InputTextSimpleGyermekek.Text = "0";
                    }
                    InputTextSimpleCsalOsszJov.Text = csalOsszJov.ToString();
                }
                this.TempControlHaztartas.sort(null);

            }
            catch (Exception ex)
            {
                // On any failure the four summary fields are zeroed; administrators also get the
                // exception.
                this.InputTextSimpleNagykoru.Text = this.InputTextSimpleGyermekek.Text
                    = this.InputTextSimpleFogyEgy.Text = this.InputTextSimpleCsalOsszJov.Text = "0";
                if (kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(this.Page))
                {
                    throw ex;
                }
            }

        }

        /// <summary>
        /// Az összevetéshez kell,több check, amely a rokoniAG feltöltésével szembe megy.
        /// </summary>
        private void resetPersonCheck()
        {
            // Clears the person checkboxes so a new member starts without flags left over from the
            // previous one.
            this.GraphicalCheckBoxFogyatekos.Checked = this.GraphicalCheckBoxEgyedulallo.Checked = this.GraphicalCheckBoxKiskuru.Checked = this.GraphicalCheckBoxCsaladfo.Checked = false;
        }
        #endregion

        /// <summary>
        /// A modális ablakon belülről, az eseménykezelők értelmezik az adatokat.
        /// A temp-re alapozik minden használat, amelynek van olyan szerepköre egy kattintásos akciónak,
        /// hogy "vltoztata valamit benne", ott frissül
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EgyFoJovControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            // Show() keeps the modal popup displayed after this postback; every handler that
            // should leave it open repeats this call.
            if (this.ModalPopupExtenderSzamolFht.Enabled)
            {
                this.ModalPopupExtenderSzamolFht.Show();
            }
            this.startState();
        }

        /// <summary>
        /// Esemény lett beregisztrálva a felület beállításához
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EgyFoJovControlNewClick(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            this.startState();
            this.resetPersonCheck();
        }

        /// <summary>
        /// private void EgyFoJovControlNewClick(Object sender, System.Web.UI.ImageClickEventArgs e)-et és
        /// private void EgyFoJovControl_SelectedIndexChanged(object sender, System.EventArgs e)-et fogadja
        /// </summary>
        private void startState()
        {
            // Same JoinType mapping as everywhere in this control: Megall "1", Kerel "3", Megsz
            // "2", Felul "4".
            switch (TypeJov)
            {
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                    ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinType)).Text = "1";
                    break;
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel:
                    ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinType)).Text = "3";
                    break;
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                    ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinType)).Text = "2";
                    break;
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                    ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinType)).Text = "4";
                    break;
            }
            this.GraphicalCheckBoxIsFamily.Checked = true;
            // The OK button is enabled only while the grid's Add button is visible.
            this.setEgyFoJovButtonEnable(this.TempControlHaztartas.ButtonAdd.Visible);
            this.lblTajHiba.Text = string.Empty;
        }

        /// <summary>
        /// A TAJ szám javítását biztosító gomra lett regisztrálva
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImageButtonTajSzamJavit_Click(object sender, ImageClickEventArgs e)
        {
            string hiba = string.Empty;

            // tajEllString returns the error text; null or empty means the number passed the
            // check.
            hiba = Fuggvenyek.StringFunctions.EllenorzoFuggvenyek.tajEllString(InputTextSimpleTAJSZAM.Text);

            if (hiba == null || hiba == string.Empty)
            {
                SqlParameter[] pars = new SqlParameter[] {
                        new SqlParameter("@TAJSzam", System.Data.SqlDbType.VarChar, -1)
                        ,new SqlParameter("@UgyfelID", System.Data.SqlDbType.Int)
                    };

                pars[0].Value = InputTextSimpleTAJSZAM.Text;
                pars[1].Value = InputPairsButtonUgyfelNev.TextId;

                // The TAJ number is written straight to SzeUgyfel for the selected client, outside
                // the temp tables and the TempOperation queue.
                Fuggvenyek.DBFuncs.execSql("UPDATE SzeUgyfel SET TAJSzam = @TAJSzam WHERE UgyfelID = @UgyfelID", pars, CommandType.Text);
                this.lblTajHiba.Text = "A TAJ szám módosítása sikeres";
            }
            else
            {
                this.lblTajHiba.Text = hiba;
            }
        }

        private void ButtonsPlusClick(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Attached to many buttons in load(), it keeps the popup open and syncs the OK button
            // with the grid's Add button.
            if (this.ModalPopupExtenderSzamolFht.Enabled)
            {
                this.ModalPopupExtenderSzamolFht.Show();
            }
            setEgyFoJovButtonEnable(this.TempControlHaztartas.ButtonAdd.Visible);
        }

        private void ButtonDeleteClick(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // After a grid delete, non-Kerel types rewrite the Store income rows for the current
            // type and date. Kerel rows stay only in the session table, so the switch has no Kerel
            // case.
            if (!this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
            {
                string add = "";
                switch (TypeJov)
                {
                    case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                        add = "1";
                        break;
                    case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                        add = "2";
                        break;
                    case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                        add = "4";
                        break;
                }
                this.updateUgyfelParAndJov(add, InputTextSimpleBEADASDATUM.Text);
            }
        }
        /// <summary>
        /// Specialla Button plussok frissítés eseménykezelője
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonsPlusRefreshClick(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Attached to the Delete button after ButtonDeleteClick, so totals are recomputed
            // without the removed row.
            refresh(true);
        }

        private void SaveEgyFoJovClick(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Blank income parts become "0" before the sum, e.g. 150000 + 0 + 20000 + 0 + 0 + 5000
            // = "175000". Non-integer text makes int.Parse throw.
            if (string.IsNullOrWhiteSpace(InputTextSimpleIncomeWage.Text))
                InputTextSimpleIncomeWage.Text = "0";
            if (string.IsNullOrWhiteSpace(InputTextSimpleIncomeBusiness.Text))
                InputTextSimpleIncomeBusiness.Text = "0";
            if (string.IsNullOrWhiteSpace(InputTextSimpleIncomeSick.Text))
                InputTextSimpleIncomeSick.Text = "0";
            if (string.IsNullOrWhiteSpace(InputTextSimpleIncomeRetired.Text))
                InputTextSimpleIncomeRetired.Text = "0";
            if (string.IsNullOrWhiteSpace(InputTextSimpleIncomeAutonomy.Text))
                InputTextSimpleIncomeAutonomy.Text = "0";
            if (string.IsNullOrWhiteSpace(InputTextSimpleIncomeOther.Text))
                InputTextSimpleIncomeOther.Text = "0";
            InputTextSimpleJovedelem.Text = (int.Parse(InputTextSimpleIncomeWage.Text) + int.Parse(InputTextSimpleIncomeBusiness.Text) +
            + int.Parse(InputTextSimpleIncomeSick.Text) + int.Parse(InputTextSimpleIncomeRetired.Text) +
            +int.Parse(InputTextSimpleIncomeAutonomy.Text) + int.Parse(InputTextSimpleIncomeOther.Text)).ToString();

            TextBoxDBJoinDate.Text = InputTextSimpleBEADASDATUM.Text;
            // EloirasDatum is yyyyMM taken by position, e.g. "2023.05.01" becomes "202305".
            TextBoxDBEloirasDatum.Text = InputTextSimpleBEADASDATUM.Text.Substring(0, 4) + InputTextSimpleBEADASDATUM.Text.Substring(5, 2);

            // When the head or spouse limit fails, the edit panel stays visible with the error
            // text and nothing is saved.
            if (!letszamEll())
            {
                this.TempControlHaztartas.sort(null);
                TempControlokHaztartas.Visible = true;
            }
            else
            {
                // The row is saved into the temp table before refresh, so the recomputed units and
                // income include it; the Store rows are then replaced for non-Kerel types.
                this.TempControlHaztartas.tempSave();
                this.TempControlHaztartas.acceptChanges();
                this.TempControlHaztartas.sort(null);
                this.refresh(true);
                if (!type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                {
                    string add = "";
                    switch (TypeJov)
                    {
                        case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                            add = "1";
                            break;
                        case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                            add = "2";
                            break;
                        case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                            add = "4";
                            break;
                    }
                    this.updateUgyfelParAndJov(add, InputTextSimpleBEADASDATUM.Text);
                }
                this.savePrintParams();
            }
            // Runs in both outcomes, keeping the popup open.
            this.ButtonsPlusClick(sender, e);
        }

        private void ButtonOkClick(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            bool error = false;
            // A client already present in the household table by TagID is rejected and the picker
            // is reset.
            if (kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.containsPerson(this.TempControlHaztartas, this.InputPairsButtonUgyfelNev.TextId, TxtTempID))
            {

                InputPairsButtonUgyfelNev.GetPairs.resetData();
                LabelError.Text = "Az adott ügyfél már szerepel a táblázatban!!";
                error = true;
            }
            if (!error)
            {

                string sql = "SELECT TAJSzam,convert(VARCHAR(10),SzulIdo,102) AS SzulIdo FROM SzeUgyfel WHERE UgyfelID=@UgyfelID";
                if (InputPairsButtonUgyfelNev.TextId.Length > 0)
                {
                    SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@UgyfelID", InputPairsButtonUgyfelNev.TextId) };
                    // DataRow column lookup is case-insensitive by default, so "TAJSZAM" reads the
                    // TAJSzam column of the query.
                    DataRow row = Fuggvenyek.DBFuncs.getValueFromSql<System.Data.DataRow>(sql, pars, null, false);
                    InputTextSimpleTAJSZAM.Text = row["TAJSZAM"].ToString();

                }
            }

            this.ButtonsPlusClick(sender, e);
        }

        /// <summary>
        /// Autopostback-es megoldás az egyszerűség kedvéül, nyilván csak az eddig visszatöltött elemeket tudja frissíteni, aztán annyi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GraphicalCheckBoxUgyMintFht_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ModalPopupExtenderSzamolFht.Enabled)
            {
                this.ModalPopupExtenderSzamolFht.Show();
            }
            // Unchecked: the FHT checkbox is shown and the constants reloaded, which sets Szorzo
            // to 95. Checked: FHT and its label are hidden and Szorzo is set to 90.
            if (!GraphicalCheckBoxUgyMintFht.Checked)
            {
                GraphicalCheckBoxFHT.Visible = true;
                setRszsKonstansErtekek();
            }
            else
            {
                GraphicalCheckBoxFHT.Visible = LabelEgytPlusz.Visible = false;
                InputTextSimpleSzorzo.Text = "90";
                if (!GraphicalCheckBoxUgyMintFht.Checked) InputTextSimpleSzorzo.Text = "95";
            }
            // The recomputation then runs in dependency order: per-unit income, threshold, block
            // visibility, and amount. BEADASDATUM must hold a yyyy.MM.dd date here.
            fogyEgysJovAllit();
            csalJovHat(true);
            setEGYTBlock(!GraphicalCheckBoxUgyMintFht.Checked);
            tamogatasOsszege(InputTextSimpleBEADASDATUM.Text);
        }

        /// <summary>
        /// eseménykezelő számoláshoz, csakhogy nem a megnyitás helyén van felépítve.
        /// A logika megegyezik.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BTNCalc_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {

            if (ModalPopupExtenderSzamolFht.Enabled)
            {
                ModalPopupExtenderSzamolFht.Show();
            }
            // The amount is only computed when csaladFoEll finds a head of household; the print
            // snapshot is saved along with it.
            if (!this.csaladFoEll())
            {
                LabelError.Text = "Családfő kötelezően kell, hogy legyen!";
            }
            else
            {
                this.tamogatasOsszege(InputTextSimpleBEADASDATUM.Text);
                this.savePrintParams();
            }
        }

        //Nyomtatás eseménykezelése
        protected void tempPrint(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Switches to print view and keeps the popup open.
            this.setPrintVisible(true);
            if (ModalPopupExtenderSzamolFht.Enabled)
            {
                ModalPopupExtenderSzamolFht.Show();
            }
        }

        //Nyomtatás eseménykezelése
        protected void tempPrintPage(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The print area is turned off and on again, leaving the print view active.
            this.setPrintVisible(false);
            if (ModalPopupExtenderSzamolFht.Enabled)
            {
                ModalPopupExtenderSzamolFht.Show();
            }
            this.setPrintVisible(true);
        }

        //Nyomtatás eseménykezelése
        protected void tempPrintCancel(Object sender, System.Web.UI.ImageClickEventArgs e)
        {
            this.setPrintVisible(false);
            if (ModalPopupExtenderSzamolFht.Enabled)
            {
                ModalPopupExtenderSzamolFht.Show();
            }
        }

        private void setPrintVisible(bool vis)
        {
            // Swaps CSS classes between screen and print versions and wraps the print area in a
            // bordered table cell.
            this.screen_text.Attributes["class"] = vis ? "screentextView" : "screentext";
            this.print_text.Attributes["class"] = vis ? "printtextView" : "printtext";

            this.LiteralPrintBegin.Text = vis ? "<table><tr><td class='keret'>" : "";
            this.LiteralPrintEnd.Text = vis ? "</td></tr></table>" : "";
        }
        public string getPrintTitle()
        {
            // Maps the caption code text to a print title; any other code gives an empty title.
            if (this.LabelCaptionPrintTitle.Text.Equals("2116"))
            {
                return "Foglalkoztatást helyetttesítő támogatás számítása";
            }
            else if (this.LabelCaptionPrintTitle.Text.Equals("2200"))
            {
                return "Egészségkárosodási és gyermekfelügyeleti támogatás számítása";
            }
            else if (this.LabelCaptionPrintTitle.Text.Equals("2102"))
            {
                return "Rendszeres szociális segély számítása";
            }
            return "";
        }
        public string getPrintText()
        {
            // The session snapshot, when present, overwrites the fields, so the printout shows the
            // values of the last savePrintParams call.
            string tipus = "";
            if (this.Session[SzamolFhtControl.PARS_TIPUS] != null)
            {
                SessionPrintParams pars = (SessionPrintParams)this.Session[SzamolFhtControl.PARS_TIPUS];
                tipus = pars.Tipus;
                TextBoxDBCsaladFoRokoniAg.Text = pars.CsaladFoRokoniAg;
                InputTextSimpleNagykoru.Text = pars.Nagykoru;
                InputTextSimpleGyermekek.Text = pars.Gyermekek;
                InputTextSimpleCsalOsszJov.Text = pars.CsalOsszJov;
                InputTextSimpleFogyEgy.Text = pars.FogyEgy;
                InputTextSimpleCsalJovHat.Text = pars.CsalJovHat;
                InputTextSimpleSzamOsszeg.Text = pars.SzamOsszeg;
                InputTextSimpleTamogatasOsszeg.Text = pars.TamogatasOsszeg;
            }
            // Rebuilds the same name as TempID from the snapshot's type name. Without a snapshot,
            // tipus is "" and the name has no type suffix.
            this.TempControlHaztartas.SessionDataTableName = SzamolFhtControl.PARS_TEMPC + this.TempControlHaztartas.ID + tipus.ToString();
            DataTable dataTable = this.TempControlHaztartas.getDataTable();
            // Nothing is printed without a household table or a head branch list.
            if (dataTable == null || this.TextBoxDBCsaladFoRokoniAg.Text.Length == 0)
            {
                return "";
            }

            string columnsSpan = "<td colspan='3'><table><tr>";
            string termSpan = "</tr></table></td>";
            string format = "<tr> <td style='width:110mm;height:24px;'>{0}</td> <td align='right' style='width:55mm'>{1}</td><td style='width:15mm' align='left'>{2}</td> </tr> \r\n ";

            //Felépítem név képernyőre matematikázás ellenes módon
            string ugyfelNevLoadJov = "";
            //Sor elemeinek feldolgozása
            foreach (DataRow r in dataTable.Rows)
            {
                // The applicant's name comes from the first live row whose RokoniAgID equals the
                // first id of the head branch list, e.g. "1_5" gives 1.
                if (!r.RowState.Equals(DataRowState.Deleted) && !r["RokoniAgID"].Equals(System.DBNull.Value) && (int)r["RokoniAgID"] == Int32.Parse(this.TextBoxDBCsaladFoRokoniAg.Text.Split('_')[0]))
                {
                    ugyfelNevLoadJov = r["UgyfelNev"].ToString();
                    break;
                }
            }

            System.Text.StringBuilder retRet = new System.Text.StringBuilder("");
            //Családfő jövedelmét kiketehető sor
            retRet.Append(string.Format("<tr style='background-color:#E3E3E3  !important'>" + columnsSpan
                + " <td style='width:55mm'>{0}</td> <td align='center' style='width:70mm;font-weight:bold;'>{1}</td><td style='width:55mm'>{2}</td>" + termSpan + " </tr> \r\n "
                //Családfő neve és azonosítója                                                
                , "Kérelmező neve:", ugyfelNevLoadJov, ""));

            //Életvitelszerűen együttélők, egy blokkban
            retRet.Append(string.Format(format, "Eggyüttlakók száma:"
                , (Int32.Parse(InputTextSimpleNagykoru.Text) + Int32.Parse(InputTextSimpleGyermekek.Text)).ToString()
                , "&nbspfő"
                ));


            // Per-unit income = income ÷ units, rounded to 2 places, e.g. 175000 / 2.8 = 62500.
            retRet.Append(string.Format(format, "Fogyasztási egységre jutó jövedelem:"
                , Extensions.SeparateNumber(Math.Round(Double.Parse(InputTextSimpleCsalOsszJov.Text == string.Empty ? "0" : InputTextSimpleCsalOsszJov.Text) / Double.Parse(InputTextSimpleFogyEgy.Text), 2), "# ### ### ### ##0.##")
                , "&nbspFt"));

            retRet.Append(string.Format(format, "Fogyasztási egység:"
                , InputTextSimpleFogyEgy.Text
                , ""
                ));
            retRet.Append(string.Format(format, "Családi jövedelemhatár:"
                , Extensions.SeparateNumber(InputTextSimpleCsalJovHat.Text, "# ### ### ### ##0")
                , "&nbspFt"
                ));

            retRet.Append(string.Format(format, "Család összjövedelme:"
                , Extensions.SeparateNumber(InputTextSimpleCsalOsszJov.Text, "# ### ### ### ##0")
                , "&nbspFt"
                ));

            // With UgyMintFht checked the calculated amount prints as 0; otherwise SzamOsszeg is
            // printed.
            if (GraphicalCheckBoxUgyMintFht.Checked)
            {
                retRet.Append(string.Format(format, "Számolt összeg:"
                , "0"
                , "&nbspFt"));
            }
            else if (!GraphicalCheckBoxUgyMintFht.Checked)
            {
                retRet.Append(string.Format(format, "Számolt összeg:"
                    , Extensions.SeparateNumber(InputTextSimpleSzamOsszeg.Text, "# ### ### ### ##0")
                    , "&nbspFt"
                        ));
            }

            retRet.Append(string.Format(format, ""
                , ""
                , ""
                ));

            //Tfejléc
            retRet.Append(string.Format("<tr style='background-color:#E3E3E3;font-weight:bold;' >" + columnsSpan
                + " <td style='width:35mm'>{0}</td> <td align='center' style='width:110mm'>{1}</td><td style='width:35mm'>{2}</td>" + termSpan + " </tr> \r\n "
                , "Név", "Rokoni ág", "Fogyasztási egység"));
            // The "1=1" filter takes every current row, sorted by branch, then by descending unit
            // and then by name.
            DataRow[] arow = dataTable.Select("1=1", "RokoniAgID ASC, FogyEgyseg DESC, UgyfelNev ASC");
            foreach (DataRow row in arow)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                retRet.Append(string.Format("<tr>" + columnsSpan
                    + " <td style='width:35mm'>{0}</td> <td align='center' style='width:110mm'>{1}</td><td style='width:35mm' align='center'>{2}</td>" + termSpan + " </tr> \r\n "
                    , row["UgyfelNev"], row["RokoniAg"], row["FogyEgyseg"]));
            }
            retRet.Append(string.Format(format, ""
                , ""
                , ""
                ));

            retRet.Append(string.Format("<tr style='background-color:#E3E3E3;font-weight:bold;'>" + columnsSpan
                + " <td style='width:55mm'>{0}</td> <td align='right' style='width:115mm'>{1}</td><td style='width:10mm'>{2}</td>" + termSpan + " </tr> \r\n "
                , "A támogatás összege:"
                , Extensions.SeparateNumber(InputTextSimpleTamogatasOsszeg.Text, "# ### ### ### ##0")
                , "&nbspFt"));
            // Amounts below 1 add a "not eligible" line.
            if (Double.Parse(InputTextSimpleTamogatasOsszeg.Text) < 1)
            {
                retRet.Append(string.Format("<tr> <td style='width:110mm;height:24px;'>{0}</td> <td align='right' style='width:55mm;font-size:14px;'>{1}</td><td style='width:15mm' align='left'>{2}</td> </tr> \r\n "
                , ""
                , "<b>Támogatásra nem jogosult</b>"
                , ""));
            }



            return retRet.ToString();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Skips all work while the control or its panel is hidden.
            if (!this.Visible || !PanelEgyFoJov.Visible)
            {
                return;
            }
            LabelError.Text = "";
            // load() runs on every request, because handlers attached at run time must be attached
            // again before ASP.NET raises postback events after Load.
            load();
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {

        }

        public void initPage(System.Data.SqlClient.SqlConnection con, string KerelemID, string FelvetelID, string ugyfelID
            , string EllformaID, string Ugyfel, string JoinDate, bool mustRefresh)
        {
            // Returns early when this client is already initialised: the session flag equals
            // ugyfelID, the Hashtable exists and the household table exists.
            if (Session[SzamolFhtControl.PARS_ISSAVE] != null && ugyfelID.Equals(Session[SzamolFhtControl.PARS_ISSAVE].ToString() ) && this.ViewState[SzamolFhtControl.PARS_TIPUSID] != null && TempControlHaztartas.getDataTable() != null)
            {
                return;
            }
            TempControlHaztartas.SessionDataTableName = this.TempID;

            System.Data.DataTable dataTable = TempControlHaztartas.getDataTable();

            //action controlok feltöltése                                    
            ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text = JoinDate;
            ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBTagID)).Text
                = ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBUgyfel)).Text = ugyfelID;
            InputTextSimpleUgyfelNeve.Text = Ugyfel;
            ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text
                = ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetel)).Text = FelvetelID == null ? "" : FelvetelID;

            // KerelemID is only taken when no FelvetelID is given, so a Felvetel id always wins.
            if (((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetel)).Text.Length == 0)
            {
                ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelemID)).Text
                    = ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelem)).Text = KerelemID == null ? "" : KerelemID;
            }
            // The calculator button is shown only when the care form's GetJovSzamolas is 1.
            this.ImageButtonShowOsszeg.Visible = ((new GetEllatasParams(EllformaID)).GetJovSzamolas == 1) ? true : false;

            //Viewstate feltöltése
            Hashtable hash = new Hashtable();
            // The Hashtable carries these values across postbacks for load() to restore into the
            // hidden text boxes.
            hash.Add("TextBoxDBJoinDate", ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text);
            hash.Add("TextBoxDBTagID", ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBUgyfel)).Text);
            hash.Add("TextBoxDBKerelemID", KerelemID == null ? "" : KerelemID);
            hash.Add("TextBoxDBFelvetelID", ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetel)).Text);
            string rokoniIGENYLO = "0"
                , rokoniGYEREK = "0"
                , rokoniAPA = "0"
                , rokoniANYA = "0";

            // Branch ids are found by exact uppercase names, and a missing name leaves "0".
            string sql0 = "SELECT ID,MEGNEVEZES FROM SzeRokoniAg";
            System.Data.DataTable rokoniAG = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql0);
            if (rokoniAG != null && rokoniAG.Rows.Count > 0)
            {
                rokoniIGENYLO = getRokoniAG(rokoniAG, new string[] { "IGÉNYLŐ", "CSALÁDFŐ", "CSALÁDFENNTARTÓ" });
                rokoniGYEREK = getRokoniAG(rokoniAG, new string[] { "GYEREK", "GYERMEK" });
                rokoniAPA = getRokoniAG(rokoniAG, new string[] { "APA" });
                rokoniANYA = getRokoniAG(rokoniAG, new string[] { "ANYA" });
            }

            hash.Add(TxtCsaladFoRokoniAg, rokoniIGENYLO);
            hash.Add(TxtGyermekRokoniAg, rokoniGYEREK);

            //állandó feltöltése
            sql0 = @"SELECT TOP 1 CsaladID FROM SzeCsaladTag WHERE UgyfelID=@UgyfelID AND CsaladdalEgyuttEl = 1 AND TagsagVege IS NULL ORDER BY CsaladID DESC";
            try
            {
                // Looks for the client's newest open family membership where they live with the
                // family.
                SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@UgyfelID", ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBUgyfel)).Text) };
                System.Data.DataTable dt1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql0, pars);
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    string id = dt1.Rows[0]["CsaladID"].ToString();
                    if (id.Length > 0)
                    {
                        hash.Add("Haztartas", id);
                        // The Hashtable is stored here and again after the try block, so an
                        // exception still leaves the values gathered so far.
                        this.ViewState[SzamolFhtControl.PARS_TIPUSID] = hash;
                    }
                }
                else
                {
                    //nincs család, a nem alapján létrehozzuk
                    SqlParameter[] parsNeme = new SqlParameter[] { new SqlParameter("@UgyfelID", ugyfelID) };
                    System.Data.DataTable dtNeme = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, "SELECT TOP 1 neme FROM SzeUgyfel WHERE UgyfelID=@UgyfelID", parsNeme);
                    bool ferfi = false;
                    if (dtNeme != null && dtNeme.Rows.Count > 0)
                    {
                        // neme "1" selects the APA branch list, anything else the ANYA list; a "0"
                        // list is replaced by the text "ID" before createFamily.
                        ferfi = dtNeme.Rows[0][0].ToString().Equals("1");
                    }
                    string rokoniSzulo = ferfi ? rokoniAPA : rokoniANYA;
                    rokoniSzulo = rokoniSzulo.Equals("0") ? "ID" : rokoniSzulo;
                    // Creates a family for a client who has none, with join date "1900.01.01"; a
                    // non-null id becomes the household id.
                    string csaladID = kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.createFamily(con, ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBTagID)).Text, true, rokoniSzulo, "1900.01.01");
                    if (csaladID != null)
                    {
                        hash.Add("Haztartas", csaladID);
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the popup is hidden; administrators also get the exception.
                this.ModalPopupExtenderSzamolFht.Hide();
                if (kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(this.Page))
                {
                    throw ex;
                }
            }

            this.ViewState[SzamolFhtControl.PARS_TIPUSID] = hash;

            //Eddig nem került sor ne legyen benne temp.
            this.resetControl(false, true);

            if (!this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
            {
                // initTable fills the Store from the database for Felvetel-based types, and only
                // when the Store is still empty.
                initTable(con, FelvetelID, JoinDate);
            }

            if (mustRefresh)
            {
                // loadTheLast receives FelvetelID, or KerelemID when that is null, together with
                // the household id from the Hashtable.
                this.loadTheLast(con, FelvetelID ?? KerelemID, hash["Haztartas"] as string, KerelemID, JoinDate);
            }

            switch (TypeJov)
            {
                //1
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                    {
                        InputTextSimpleBEADASDATUM.Label = "Előírás dátuma:";
                        break;
                    }
                //2
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel:
                    {
                        InputTextSimpleBEADASDATUM.Label = "Beadás dátuma:";
                        break;
                    }
                //3
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                    {
                        InputTextSimpleBEADASDATUM.Label = "Megszüntetés hónapjának kezdete:";
                        break;
                    }
                //4
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                    {
                        InputTextSimpleBEADASDATUM.Label = "Felülvizsgálat hónapjának kezdete:";
                        break;
                    }
                default:
                    // An unset or unknown type throws, so TypeJov must be assigned before
                    // initPage.
                    throw new Exception("Nincs megadva kérelem!");
            }
            InputTextSimpleBEADASDATUM.Text = JoinDate;

            // NyugdMin must be read before fogyEgysJovAllit, which multiplies it.
            InputTextSimpleNyugdMin.Text = SzamolFhtControl.nyugdMin(con, InputTextSimpleBEADASDATUM.Text);
            if (EllformaID != null)
            {
                // The FHT options and constants only apply to care forms with GetJovSzamolas 1;
                // otherwise they are hidden.
                if ((new GetEllatasParams(EllformaID)).GetJovSzamolas == 1)
                {
                    GraphicalCheckBoxFHT.Visible = GraphicalCheckBoxUgyMintFht.Visible = true;
                    setRszsKonstansErtekek();
                }
                else
                {
                    GraphicalCheckBoxFHT.Visible = GraphicalCheckBoxUgyMintFht.Visible = LabelEgytPlusz.Visible = false;
                }
            }

            fogyEgysJovAllit();
            bool mustRefreshSelect = false;
            // Parameter fields are loaded from the Store or database only when a Kerel or Felvetel
            // id is set.
            if (((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelem)).Text.Length > 0 || ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetel)).Text.Length > 0)
            {
                mustRefreshSelect = !this.selectParTable(JoinDate);
            }
            else
            {
                mustRefreshSelect = true;
            }

            // The calculation block is shown only when the UgyMintFht checkbox is visible.
            setEGYTBlock(GraphicalCheckBoxUgyMintFht.Visible);
            setEgyFoJovButtonEnable(true);

            // load() runs directly, then the popup opens.
            this.load();

            this.ModalPopupExtenderSzamolFht.Show();
        }

        private void load()
        {
            Hashtable hash = null;
            String param_haz = "";

            // The household control gets the log flag and caption before anything is loaded into
            // it.
            if (this.isLog)
            {
                this.TempControlHaztartas.IsLog = this.isLog;
                this.TempControlHaztartas.TempRowCaption = "Jövedelem adatok";
            }

            // Without the Hashtable nothing is restored or wired, so the popup's buttons have no
            // handlers until initPage runs.
            if (ViewState[SzamolFhtControl.PARS_TIPUSID] == null) return;
            else
            {
                hash = (Hashtable)this.ViewState[SzamolFhtControl.PARS_TIPUSID];
                ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text = hash["TextBoxDBJoinDate"].ToString();
                ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBUgyfel)).Text = hash["TextBoxDBTagID"].ToString();
                param_haz = hash["TextBoxDBKerelemID"].ToString();
                ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text = hash["TextBoxDBFelvetelID"].ToString();
                // As in initPage, the Kerel id is only restored when no Felvetel id is present.
                if (((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetel)).Text.Length == 0)
                {
                    ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelemID)).Text = param_haz;
                }

                ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBCsaladFoRokoniAg)).Text = hash[TxtCsaladFoRokoniAg].ToString();
                textGyermekRokoniAg = hash[TxtGyermekRokoniAg].ToString();

                // Client-side branch handling gets the head and child lists wrapped in underscores
                // and the unique ids of the five person checkboxes.
                this.InputDropDownRokoniAgID.OnChange =
                    String.Format("dropdownRokoniAg(this,'_{0}_','_{1}_','{2}','{3}','{4}','{5}','{6}','{7}','{8}')"
                    , ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBCsaladFoRokoniAg)).Text
                    , textGyermekRokoniAg
                    , this.GraphicalCheckBoxCsaladfo.UniqueID
                    , this.GraphicalCheckBoxEgyedulallo.UniqueID
                    , this.GraphicalCheckBoxFogyTam.UniqueID
                    , this.GraphicalCheckBoxKiskuru.UniqueID
                    , this.GraphicalCheckBoxFogyatekos.UniqueID
                    , this.GraphicalCheckBoxFogyatekos.UncheckedImg
                    , this.GraphicalCheckBoxFogyatekos.CheckedImg);

                switch (TypeJov)
                {
                    //1
                    case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                        {
                            // Sets the data source's Type parameter with the same JoinType mapping
                            // as startState.
                            this.dsHaztartas.SelectParameters["Type"].DefaultValue = "1";
                            break;
                        }
                    //2
                    case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel:
                        {
                            this.dsHaztartas.SelectParameters["Type"].DefaultValue = "3";
                            break;
                        }
                    //3
                    case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                        {
                            this.dsHaztartas.SelectParameters["Type"].DefaultValue = "2";
                            break;
                        }
                    //4
                    case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                        {
                            this.dsHaztartas.SelectParameters["Type"].DefaultValue = "4";
                            break;
                        }
                    default:
                        throw new Exception("Meg kell adni!!");
                }
                this.dsHaztartas.SelectParameters["JoinDate"].DefaultValue = ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text;
                if (type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                {
                    this.dsHaztartas.SelectParameters["FkID"].DefaultValue = "KerelemID";
                    // The data source filters on KerelemID for Kerel and FelvetelID otherwise,
                    // with "-1" when the id is missing.
                    this.dsHaztartas.SelectParameters["ID"].DefaultValue = ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelemID)).Text.Length > 0 ? ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelemID)).Text : "-1";
                }
                else
                {
                    this.dsHaztartas.SelectParameters["FkID"].DefaultValue = "FelvetelID";
                    this.dsHaztartas.SelectParameters["ID"].DefaultValue = ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text.Length > 0 ? ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text : "-1";
                    if (param_haz.Length > 0)
                    {
                        this.dsHaztartas.SelectParameters["KerelemID"].DefaultValue = param_haz;
                    }
                }
                // Parameter defaults are substituted into the select command text before the
                // household control loads it.
                Fuggvenyek.DBFuncs.replaceParInSqlCommand(this.dsHaztartas);

                TempControlHaztartas.gombokVisible(false);
                string postBackID = Fuggvenyek.Control_Functions.GetPostBackControlId(this.Parent.Page);

                TempControlHaztartas.initPage(this.TempControlokHaztartas, null, true);
                TempControlHaztartas.SessionDataTableName = this.TempID;
                // Picks this type and date's rows from the Store income table, or null when none
                // exist.
                DataTable loadDataTable = loadUgyfelParAndJov(this.dsHaztartas.SelectParameters["Type"].DefaultValue
                        , ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text, this.Page);
                // A fresh database load runs when the postback did not come from one of the
                // popup's own buttons, or when no table exists and the type is Kerel or the Store
                // has no matching rows. Otherwise the current session table is kept.
                if (!(postBackID.Equals("ImageButtonSave")
                                || postBackID.Equals("ImageButtonShowOsszeg") || postBackID.Equals("ImageButtonSzamol")
                                || postBackID.Equals("ImageButtonBrowse") || postBackID.Equals("ImageButtonOK") || postBackID.Equals("ImageButtonClose")
                                || postBackID.Equals("ImageButtonDelete") || postBackID.Equals("ImageButtonTajSzamJavit"))
                    || (TempControlHaztartas.getDataTable() == null && (this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel)
                    || loadDataTable == null))
                 )
                {
                    TempControlHaztartas.basicSetVisible();
                    //az indulókozpont tellett jövedelem postbackek
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(ConnectionState.Open))
                        {
                            con.Open();
                        }
                        // Kerel loads by KerelemID and other types by FelvetelID; a missing id is
                        // passed as null.
                        if (this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel)) TempControlHaztartas.tempInit2(con, dsHaztartas, TxtTempID, null, ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelemID)).Text.Length > 0 ? ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelemID)).Text : null, "RokoniAgID,Fogyatekos DESC", true, false);
                        else TempControlHaztartas.tempInit2(con, dsHaztartas, TxtTempID, null, ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text.Length > 0 ? ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text : null, "RokoniAgID,Fogyatekos DESC", false, false);
                    }
                }
                else
                {
                    if (!this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
                    {
                        if (loadDataTable != null)
                        {
                            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                            {
                                if (!con.State.Equals(ConnectionState.Open))
                                {
                                    con.Open();
                                }
                                TempControlHaztartas.tempInit2(con, dsHaztartas, TxtTempID, null, ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text.Length > 0 ? ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text : null, "RokoniAgID,Fogyatekos DESC", false, false);
                                // The database load provides the extended properties, which
                                // SetDataTable copies onto the Store rows before installing them.
                                this.SetDataTable(loadDataTable, TempControlHaztartas.getDataTable(), TxtTempID);

                            }
                        }
                        // After browse, picker OK or close, and TAJ update postbacks, the edit
                        // panel stays visible.
                        if (postBackID.Equals("ImageButtonBrowse") || postBackID.Equals("ImageButtonOK") || postBackID.Equals("ImageButtonClose") || postBackID.Equals("ImageButtonTajSzamJavit"))
                        {
                            TempControlHaztartas.getAdatPanel().Visible = true;
                        }
                    }
                    TempControlHaztartas.GridViewtemp.DataSource = TempControlHaztartas.getDataTable();

                }
                TempControlHaztartas.refresh();
                // With no adult count yet, only the client is added as head; otherwise totals are
                // recomputed, and the fields are refilled only for Megsz and Felul.
                if (InputTextSimpleNagykoru.Text.Length == 0 || InputTextSimpleNagykoru.Text.Equals("0"))
                {
                    this.RefreshAndLoadFamily(true);
                }
                else
                {
                    //csak megszüntetésnél és felülvizsgálatnál tölti fel újra
                    bool mustRefresh = this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz) || this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul);
                    refresh(mustRefresh);
                }

                this.savePrintParams();

                this.PopupSzeugyfel.myInit(InputPairsButtonUgyfelNev.GetButton, "SzeUgyfel", InputPairsButtonUgyfelNev.GetPairs, "u.Ugyfelid", TempControlokHaztartas);

                //Ügyfél AutocompleteB gombok eseményeinek regist.-ja
                InputPairsButtonUgyfelNev.GetButton.ImageDeleteButton.Click += new System.Web.UI.ImageClickEventHandler(ButtonsPlusClick);
                // Multicast handlers run in the order attached, so each button runs its own
                // handler before ButtonsPlusClick.
                InputPairsButtonUgyfelNev.GetButton.ImageBrowseButton.Click += new System.Web.UI.ImageClickEventHandler(ButtonsPlusClick);
                //Popup ablak eseményeinek beállítása
                PopupSzeugyfel.ButtonOK.Click += new ImageClickEventHandler(ButtonOkClick);
                PopupSzeugyfel.ButtonClose.Click += new ImageClickEventHandler(ButtonsPlusClick);

                //Gombok és control eseményeinek regisztrálása

                //Felddobó gomb esemény
                ImageButtonShowOsszeg.Click += new System.Web.UI.ImageClickEventHandler(ShowEgyFoJovClick);

                //Mentés gombra feldobó, mehet a temp-be,stb. cuccot rakó gomb regisztrálása esemény kezelőjének
                ImageButtonSave.Click += new ImageClickEventHandler(ReturnEgyFoJovClick);

                //Popup ablakot eltünő gomb eseménykezelőjének beállítása
                ImageButtonCancelEgyFoJov.Click += new ImageClickEventHandler(CancelEgyFoJovClick);


                //+ Új gomra regisztrálás
                TempControlHaztartas.ButtonAdd.Click += new ImageClickEventHandler(EgyFoJovControlNewClick);

                //+ Új gomra regisztrálás
                TempControlHaztartas.ButtonAdd.Click += new ImageClickEventHandler(ButtonsPlusClick);
                //Törlés gombra regisztrálás
                TempControlHaztartas.ButtonDelete.Click += new System.Web.UI.ImageClickEventHandler(ButtonDeleteClick);
                // Delete runs ButtonDeleteClick, then ButtonsPlusClick, then
                // ButtonsPlusRefreshClick, in that order.
                TempControlHaztartas.ButtonDelete.Click += new ImageClickEventHandler(ButtonsPlusClick);
                TempControlHaztartas.ButtonDelete.Click += new ImageClickEventHandler(ButtonsPlusRefreshClick);
                //megszakítás gomra regisztrálás
                TempControlHaztartas.ButtonCancel.Click += new ImageClickEventHandler(ButtonsPlusClick);
                // Called before SaveEgyFoJovClick is attached to the grid's Save button.
                TempControlHaztartas.disableSaveHandler();
                //Rögzítés gombra regisztrálás
                TempControlHaztartas.ButtonSave.Click += new System.Web.UI.ImageClickEventHandler(SaveEgyFoJovClick);
                //gridon be van regisztrálva, hogy mi történjen
                TempControlHaztartas.GridViewtemp.SelectedIndexChanged += new EventHandler(EgyFoJovControl_SelectedIndexChanged);
                //TAJ szám javítása
                ImageButtonTajSzamJavit.Click += new ImageClickEventHandler(ImageButtonTajSzamJavit_Click);
                ImageButtonTajSzamJavit.Click += new ImageClickEventHandler(ButtonsPlusClick);

                // Both checkboxes post back on change, so their handlers recompute on the server.
                GraphicalCheckBoxUgyMintFht.AutoPostBack = true;
                GraphicalCheckBoxUgyMintFht.CheckedChanged += new EventHandler(this.GraphicalCheckBoxUgyMintFht_CheckedChanged);

                GraphicalCheckBoxFHT.AutoPostBack = true;
                GraphicalCheckBoxFHT.CheckedChanged += new EventHandler(GraphicalCheckBoxFHT_CheckedChanged);
                try
                {
                    if (((System.Web.UI.WebControls.TextBox)(this.TextBoxDBUgyfel)).Text.Length > 0)
                    {
                        using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                        {
                            con.Open();
                            SqlCommand cmd = con.CreateCommand();
                            // Counts the distinct current members of the client's lowest-id
                            // current family; a null TagsagVege counts as still open.
                            cmd.CommandText = @"SELECT DISTINCT sct.UgyfelID FROM SzeCsaladTag sct WHERE sct.TagsagKezdete <= GETDATE() AND ISNULL(sct.TagsagVege,'2099.12.31') > GETDATE() AND sct.CsaladID = (SELECT TOP 1 CsaladID FROM SzeCsaladTag sct2 
                                    WHERE sct2.UgyfelID = @UgyfelID AND sct2.TagsagKezdete <= GETDATE() 
                                    AND ISNULL(sct2.TagsagVege,'2099.12.31') > GETDATE() ORDER BY CsaladID ASC)";
                            cmd.Parameters.AddWithValue("@UgyfelID", ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBUgyfel)).Text);
                            DataSet dataSet = new DataSet();
                            (new SqlDataAdapter(cmd)).Fill(dataSet);
                            DataRowCollection rowC = dataSet.Tables[0].Rows;
                            // A family of one or fewer members disables the head-of-household
                            // checkbox; errors in this lookup are ignored.
                            if (rowC.Count <= 1)
                            {
                                GraphicalCheckBoxCsaladfo.Enabled = false;
                            }
                        }

                    }
                }
                catch (Exception) { }

            }
        }

        /// <summary>
        /// Két táblázat között végzi a "mergelést", a forrás tábla kiterjesztett tulajdonságait átmásolja a célba.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="source"></param>
        /// <param name="tempID"></param>
        private void SetDataTable(DataTable target, DataTable source, String tempID)
        {
            // The source's extended properties are copied onto the target, with source values
            // winning on equal keys, before the target is installed.
            if (source != null && target != null)
            {
                foreach (string key in source.ExtendedProperties.Keys)
                {
                    target.ExtendedProperties[key] = source.ExtendedProperties[key];
                }
            }
            if (tempID != null)
            {
                TempControlHaztartas.setDataTable(target, tempID);
            }
            else
            {
                TempControlHaztartas.setDataTable(target);
            }
        }

        /// <summary>
        /// Ahhoz hogy autopostback-es dolgokat kezelni tudjunk
        /// kellenek a DEVERGO ellenörzött kezelői.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GraphicalCheckBoxFHT_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ModalPopupExtenderSzamolFht.Enabled)
            {
                this.ModalPopupExtenderSzamolFht.Show();
            }
            // Reloads the plafond and multiplier for the new FHT state and shows the extra label
            // only while FHT is checked.
            setRszsKonstansErtekek();

            this.LabelEgytPlusz.Visible = this.GraphicalCheckBoxFHT.Checked;
        }

        private void savePrintParams()
        {
            // Saves the displayed text values and type name so getPrintText can rebuild the
            // printout on a later request.
            Session[PARS_TIPUS] = new SessionPrintParams()
            {
                Tipus = this.type.ToString()
                                        ,
                CsaladFoRokoniAg = ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBCsaladFoRokoniAg)).Text
                                        ,
                Nagykoru = InputTextSimpleNagykoru.Text
                                        ,
                Gyermekek = InputTextSimpleGyermekek.Text
                                        ,
                CsalOsszJov = InputTextSimpleCsalOsszJov.Text
                                        ,
                FogyEgy = InputTextSimpleFogyEgy.Text
                                        ,
                CsalJovHat = InputTextSimpleCsalJovHat.Text
                                        ,
                SzamOsszeg = InputTextSimpleSzamOsszeg.Text
                                        ,
                TamogatasOsszeg = InputTextSimpleTamogatasOsszeg.Text
            };
        }

        /// <summary>
        /// Vélhetőleg itt a menteni való dolgok befüggesztése a stacekbe, megoldott akció, mely grafikusan ad 
        /// vissza painel illetve gombak letiltásával.        
        /// Ez az ablak minden feldobásakor lefut. Minden akcióhoz mindent kimentésre..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ReturnEgyFoJovClick(Object sender, System.EventArgs e)
        {
            Hashtable hash = null;
            if (ViewState[SzamolFhtControl.PARS_TIPUSID] != null)
            {
                hash = (Hashtable)ViewState[SzamolFhtControl.PARS_TIPUSID];
            }
            string JoinType = "";
            // JoinType uses the same mapping as startState.
            switch (TypeJov)
            {
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                    {
                        JoinType = "1";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel:
                    {
                        JoinType = "3";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                    {
                        JoinType = "2";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                    {
                        JoinType = "4";
                        break;
                    }
            }

            if (!this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel))
            {
                // Only Megall writes the parameter row here; Megsz and Felul update only incomes.
                if (!this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz) && !this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul))
                {
                    this.updateRszsParam(((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text);
                }
                this.updateUgyfelParAndJov(JoinType, ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text);
            }
            // Setting the flag to the client id lets setTempTable and SetPostID queue this
            // client's tables.
            this.Session[SzamolFhtControl.PARS_ISSAVE] = ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBUgyfel)).Text;
            // Rounds half away from zero, e.g. "17687.5" becomes "17688".
            InputTextSimpleOsszeg.Text = Math.Round(Double.Parse(InputTextSimpleTamogatasOsszeg.Text), MidpointRounding.AwayFromZero).ToString();
        }

        /// <summary>
        /// ha nem létezik egy adott fellevélhez adat, akkor a SzeCsaladTag segítségével ezt létrehozza
        /// EllRSzSParameter-ben nem létezőket megkeresi, azokat is hozzáadja
        /// </summary>
        /// <param name="con"></param>
        /// <param name="FelvetelID"></param>
        /// <param name="JoinDate"></param>
        private void initTable(System.Data.SqlClient.SqlConnection con, string FelvetelID, string JoinDate)
        {
            try
            {
                // Does nothing without a FelvetelID, or when the Store already holds income rows,
                // so edits from earlier postbacks are kept.
                if ((FelvetelID ?? "").Equals(""))
                {
                    return;
                }


                DataTable dataTable = ServerVariables.Store.getEllatasUgyfJov<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
                if (dataTable != null)
                {
                    return;
                }

                string sql = @"
                    SELECT EllRSzSParameterID AS ID,EllFelvetelID,KerelemID,Datum,Osszjov,Nagykoru,Kiskoru,FogyasztasiEgys,Felsohatar 
                    FROM EllRSzSParameter 
                    WHERE EllFelvetelID=@FelvetelID";
                SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@FelvetelID", FelvetelID) };
                DataTable dataRow = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql, pars);
                // Marks the first parameter row as Added and stores the table.
                setEllRSzSParameterIDFromtable(dataRow, true);
                DataTable createUpdateTable;

                // With logging, each row's own ID is kept in the old-key column.
                if (this.IsLog)
                {
                    if (dataRow != null && dataRow.Rows.Count > 0)
                    {
                        dataRow.Columns.Add(TempControl.FieldLogOldPrimaryKeyID, typeof(Int64));
                        foreach (DataRow row in dataRow.Rows)
                        {
                            row[TempControl.FieldLogOldPrimaryKeyID] = row["ID"].ToString();
                        }
                    }
                }

                // TagID = UgyfelID%10000×100000 + last four digits of EloirasDatum×10 + JoinType.
                // For example, 123456, 202305 and 1 give 345623051. Incomes join on year and month
                // of JoinDate against EloirasDatum (/100 and %100), and Income falls back to
                // Jovedelem.
                sql = @"
                SELECT 
	                EU.UgyfelID%10000*100000+RIGHT(EU.EloirasDatum,4)*10+JoinType AS TagID
                    ,U.UgyfelNev
                    ,U.TAJSZAM
                    ,R.MEGNEVEZES AS RokoniAg
                    ,EU.Fogyegyseg
                    ,EU.Fogyatekos
                    ,EU.Fogytam
                    ,EU.RokoniAgID 
                    ,EU.UgyfelID
                    ,EU.FelvetelID
                    ,EU.KerelemID
                    ,EU.EloirasDatum
                    ,EU.Jovedelem
                    ,EU.Csaladfo
                    ,EU.Kiskoru
                    ,EU.Egyedulallo
                    ,1 AS IsFamily
                    ,JoinType
                    ,CAST(ISNULL(J.Income,ISNULL(EU.Jovedelem,0)) AS int) AS Income
                    ,dbo.LongYearMonthDay2(JoinDate) AS JoinDate
                    ,CAST(
                        CASE WHEN J.Income IS NULL OR J.Income=0 THEN ISNULL(EU.Jovedelem,0) ELSE ISNULL(J.IncomeWage,0) END
                        AS int) AS IncomeWage
                                                                
                    ,ISNULL(J.IncomeBusiness,0) AS IncomeBusiness
                    ,ISNULL(J.IncomeSick,0) AS IncomeSick
                    ,ISNULL(J.IncomeRetired,0) AS IncomeRetired
                    ,ISNULL(J.IncomeOther,0) AS IncomeOther
                    ,ISNULL(J.IncomeAutonomy,0) AS IncomeAutonomy
                    , CASE J.JoinType WHEN 1 THEN 'megállapításkor' WHEN 2 THEN 'megszüntetéskor' WHEN 4 THEN 'felülvizsgálatkor' ELSE '' END AS JoinPlace
                FROM EllRSZSUgyfelParam AS EU 
                LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = EU.UgyfelID
                LEFT OUTER JOIN SzeRokoniAg AS R ON EU.RokoniagID = R.ID
                LEFT OUTER JOIN (SELECT * FROM SzeUgyfelJov WHERE FelvetelID=@FelvetelID AND IsFamily=1 AND JoinType IN (1,2,4) ) J ON EU.UgyfelID=J.UgyfelID
                    AND YEAR(JoinDate)=(EloirasDatum/100) AND MONTH(JoinDate)=(EloirasDatum%100)
                WHERE 
	                EU.FelvetelID=@FelvetelID
                ORDER BY RokoniAgID,Fogyatekos DESC";
                SqlParameter[] pars2 = new SqlParameter[] { new SqlParameter("@FelvetelID", FelvetelID) };
                createUpdateTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataSet>(con, sql, pars2).Tables[0];

                // The old-key column copies TagID, and a copy is stored as the old SzeUgyfelJov
                // log.
                if (this.IsLog)
                {
                    createUpdateTable.Columns.Add(TempControl.FieldLogOldPrimaryKeyID, typeof(Int64));
                    foreach (DataRow row in createUpdateTable.Rows)
                    {
                        row[TempControl.FieldLogOldPrimaryKeyID] = row["TagID"].ToString();
                    }
                    DataTable logCopy = createUpdateTable.Copy();
                    ServerVariables.Store.StoreLogOldEllatasParams(this.Page, "SzeUgyfelJov", WebIKSZ.getModulIDStat().ToString(), logCopy);
                }

                ServerVariables.Store.storeEllatasUgyfJov<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString(), createUpdateTable);
            }
            catch (Exception e)
            {
                // Errors are shown in the error label instead of being thrown.
                LabelError.Text = e.Message + ", " + e;
            }
        }

        private void setEllRSzSParameterIDFromtable(DataTable table, bool mustChange)
        {
            //upgradelni kell
            if (table != null && table.Rows.Count > 0 && mustChange && table.Rows[0].RowState.Equals(DataRowState.Unchanged))
            {
                // SetAdded only works on Unchanged rows, hence the check; only the first row is
                // marked, along with CHANGE=true.
                table.Rows[0].SetAdded();
                table.ExtendedProperties["CHANGE"] = true;
            }

            string ellrszsUsation = ServerVariables.Store.storeEllatasRszsPar<System.Data.DataTable>(this.Page, "", WebIKSZ.getModulIDStat().ToString(), table);

        }

        private void updateUgyfelParAndJov(string JoinType, string JoinDate)
        {
            // Does nothing while the household table is missing or empty.
            if (TempControlHaztartas.getDataTable() == null || TempControlHaztartas.getDataTable().Rows.Count == 0)
            {
                return;
            }
            DataTable dt = ServerVariables.Store.getEllatasUgyfJov<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                // Matches live Store rows of this JoinType, or with an empty one. The date filter
                // applies only when JoinDate is given and the row has a date.
                var selectRows = dt.AsEnumerable().Where(item => { return !item.RowState.Equals(DataRowState.Deleted) && (item["JoinType"].ToString().Equals(JoinType) || item["JoinType"].ToString().Equals(""))
                && (JoinDate != null && !string.IsNullOrEmpty(item["JoinDate"].ToString()) ? item["JoinDate"].ToString().ToDateFormat(true).Equals(JoinDate) : true); });

                if (selectRows != null && selectRows.Count() > 0)
                {
                    // Materialising the rows first avoids changing the table while the lazy query
                    // is enumerated.
                    DataRow[] selectRowsToDel = selectRows.ToList().ToArray();
                    foreach (DataRow row in selectRowsToDel) row.Delete();
                }
            }

            // An empty Store takes a full copy; otherwise the live household rows are appended
            // with only the Store's columns, so the household table needs all of them.
            if (dt == null || dt.Rows.Count == 0)
            {
                dt = TempControlHaztartas.getDataTable().Copy();
            }
            else
            {
                foreach (DataRow ogRow in TempControlHaztartas.getDataTable().Rows)
                {
                    if (ogRow.RowState.Equals(DataRowState.Deleted))
                    {
                        continue;
                    }
                    DataRow row = dt.NewRow();
                    foreach (DataColumn col in dt.Columns)
                    {
                        row[col.ColumnName] = ogRow[col.ColumnName];
                    }
                    dt.Rows.Add(row);
                }
            }
            // For example, Store rows of type 1 on 2023.05.01 and type 4 on 2023.11.01, saved as
            // Megall on 2023.05.01, replace only the first set.
            ServerVariables.Store.storeEllatasUgyfJov<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString(), dt);
        }

        private void updateRszsParam(string JoinDate)
        {
            // A null date throws, because parameter rows are matched by date.
            if (JoinDate == null)
            {
                throw new Exception("RSzSParameter nem létezik előírás dátum nélkül");
            }
            DataTable param_table = ServerVariables.Store.getEllatasRszsPar<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            bool updated = false;

            // Without a Store table the schema is built like setTempTable's Kerel table; with
            // logging, the empty table is stored as the old log.
            if (param_table == null)
            {
                param_table = new DataTable();
                param_table.Columns.Add("ID", typeof(Int32));
                param_table.Columns.Add("EllFelvetelID", typeof(Int32));
                param_table.Columns.Add("KerelemID", typeof(Int32));
                param_table.Columns.Add("Datum", typeof(DateTime));
                param_table.Columns.Add("Osszjov", typeof(decimal));
                param_table.Columns.Add("FogyasztasiEgys", typeof(decimal));
                param_table.Columns.Add("Nagykoru", typeof(Int32));
                param_table.Columns.Add("Kiskoru", typeof(Int32));
                param_table.Columns.Add("Felsohatar", typeof(string));
                if (this.IsLog)
                {
                    DataTable logCopy = param_table.Copy();
                    ServerVariables.Store.StoreLogOldEllatasParams(this.Page, "EllRSzSParameter", WebIKSZ.getModulIDStat().ToString(), logCopy);
                    param_table.Columns.Add(TempControl.FieldLogOldPrimaryKeyID, typeof(Int64));
                }
            }
            else
            {
                // Updates the first row whose formatted Datum equals JoinDate; empty adult or
                // child fields leave those columns unchanged.
                var selectRows = param_table.AsEnumerable().Where(item => { return item["Datum"].ToString().ToDateFormat(true).Equals(JoinDate); });
                if (selectRows != null && selectRows.Count() > 0)
                {
                    DataRow[] rows = selectRows.ToArray();
                    rows[0]["Osszjov"] = Convert.ToDecimal(InputTextSimpleCsalOsszJov.Text);
                    rows[0]["FogyasztasiEgys"] = Convert.ToDecimal(InputTextSimpleFogyEgy.Text);
                    if (InputTextSimpleNagykoru.Text.Length > 0) { rows[0]["Nagykoru"] = InputTextSimpleNagykoru.Text; }
                    if (InputTextSimpleGyermekek.Text.Length > 0) { rows[0]["Kiskoru"] = InputTextSimpleGyermekek.Text; }
                    rows[0]["Felsohatar"] = InputTextSimpleCsalJovHat.Text;
                    updated = true;
                }
            }

            // Otherwise a row is added from the fields, and AcceptChanges leaves it Unchanged.
            if (!updated)
            {
                DataRow row1 = param_table.NewRow();
                if (((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text.Length > 0)
                {
                    row1["EllFelvetelID"] = ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text;
                }
                if (((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelemID)).Text.Length > 0)
                {
                    row1["KerelemID"] = Convert.ToInt32(((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelemID)).Text);
                }
                row1["Osszjov"] = Convert.ToDecimal(InputTextSimpleCsalOsszJov.Text);
                row1["FogyasztasiEgys"] = Convert.ToDecimal(InputTextSimpleFogyEgy.Text);
                if (InputTextSimpleNagykoru.Text.Length > 0) { row1["Nagykoru"] = InputTextSimpleNagykoru.Text; }
                if (InputTextSimpleGyermekek.Text.Length > 0) { row1["Kiskoru"] = InputTextSimpleGyermekek.Text; }
                row1["Felsohatar"] = InputTextSimpleCsalJovHat.Text;
                row1["Datum"] = InputTextSimpleBEADASDATUM.Text;
                param_table.Rows.Add(row1);
                param_table.AcceptChanges();
            }

            // Only Rows[0] is marked Added.
            setEllRSzSParameterIDFromtable(param_table, true);
        }

        /// <summary>
        /// / Temp-es mentés tempen keresztül betöltendő ellátás utáni parametereiés a rokoniau id-ját
        /// </summary>
        /// <param name="JoinType"></param>
        /// <param name="JoinDate"></param>
        /// <returns></returns>
        public static DataTable loadUgyfelParAndJov(string JoinType, string JoinDate, System.Web.UI.Page page)
        {
            // Returns a copy of live Store rows with exactly this JoinType, filtered by date only
            // when both dates are present; returns null when nothing matches.
            DataTable dt = ServerVariables.Store.getEllatasUgyfJov<DataTable>(page, "", WebIKSZ.getModulIDStat().ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                var selectRows = dt.AsEnumerable().Where(item => { return !item.RowState.Equals(DataRowState.Deleted) && item["JoinType"].ToString().Equals(JoinType)
                    && (!String.IsNullOrEmpty(JoinDate) && !string.IsNullOrEmpty(item["JoinDate"].ToString()) ? item["JoinDate"].ToString().ToDateFormat(true).Equals(JoinDate) : true); });
                if (selectRows != null && selectRows.Count() > 0)
                {
                    return selectRows.CopyToDataTable();
                }
            }

            return null;
        }

        /// <summary>
        /// Törli a parametereket, megszüntetés esetén, amelyen az adott előírás komponesnek meg kell 
        /// szüntetni automatikusan
        /// </summary>
        /// <param name="date">Megszüntetés datuma</param>
        private void repairDataTable(string date, kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType ControlType = kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz)
        {
            // Megsz maps to "2"; other types get "-1", so they delete nothing.
            String type = "-1";
            switch (ControlType)
            {
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                    type = "2";
                    break;
                default:
                    type = "-1";
                    break;
            }
            DataTable dataTable2 = ServerVariables.Store.getEllatasUgyfJov<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (dataTable2 == null)
            {
                return;
            }
            for (int i = dataTable2.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row = dataTable2.Rows[i];
                // Removes live type "2" rows whose raw JoinDate text differs from date.
                if (!row.RowState.Equals(DataRowState.Deleted) && row["JoinType"].ToString().Equals(type) && !row["JoinDate"].ToString().Equals(date))
                {
                    row.Delete();
                }
            }
        }

        private void repairDataTable(DataTable eloiras, DataTable target, string field, string megszdate, kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType ControlType)
        {
            // Does nothing without the eloiras table.
            if (eloiras == null)
            {
                return;
            }

            String type = "-1";
            switch (ControlType)
            {
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                    type = "1";
                    break;
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                    type = "4";
                    break;
                default:
                    type = "-1";
                    break;
            }
            // Builds yyyyMM keys from the EloirasDatum text by position, e.g. "2023.05..." gives
            // "202305". An empty eloiras table returns at once.
            var sv = eloiras.AsEnumerable().Select(item => item["EloirasDatum"].ToString().Length > 0 ? item["EloirasDatum"].ToString().Substring(0, 4) + item["EloirasDatum"].ToString().Substring(5, 2) : "");
            string[] bazis;
            if (sv != null && sv.Count() > 0)
            {
                bazis = sv.ToArray();
            }
            else
            {
                return;
            }
            // DateTime columns are normalised before taking yyyyMM; text columns are compared as
            // they are, and megszdate must be yyyyMM as well.
            bool DateTime = target.Columns[field].DataType == typeof(System.DateTime);
            string targetItem;
            for (int i = target.Rows.Count - 1; i >= 0; i--)
            {
                DataRow row = target.Rows[i];
                if (DateTime)
                {
                    targetItem = row[field].ToString().ToDateFormat(true);
                    targetItem = targetItem.Substring(0, 4) + targetItem.Substring(5, 2);
                }
                else
                {
                    targetItem = row[field].ToString();
                }
                try
                {
                    // Deletes live rows of the selected JoinType, or any row without a JoinType
                    // column, whose yyyyMM is neither in eloiras nor equal to megszdate; a failure
                    // on a row skips it.
                    if (!row.RowState.Equals(DataRowState.Deleted) && (!target.Columns.Contains("JoinType") || row["JoinType"].ToString().Equals(type)) && !bazis.Contains(targetItem) && !megszdate.Equals(targetItem))
                    {
                        row.Delete();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public void repairDataTable(DataTable eloiras, string megszdate, kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType ControlType)
        {
            // Prunes the parameter table by Datum, then the income table by JoinDate.
            DataTable dataTable = ServerVariables.Store.getEllatasRszsPar<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                this.repairDataTable(eloiras, dataTable, "Datum", megszdate, ControlType);
            }

            DataTable dataTable2 = ServerVariables.Store.getEllatasUgyfJov<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
            if (dataTable2 != null && dataTable2.Rows.Count > 0)
            {
                this.repairDataTable(eloiras, dataTable2, "JoinDate", megszdate, ControlType);
            }
        }

        protected void btnCsaladTobbiTagja_Click(object sender, EventArgs e)
        {
            if (ModalPopupExtenderSzamolFht.Enabled)
            {
                ModalPopupExtenderSzamolFht.Show();
            }
            // Loads every household member, not just the client.
            this.RefreshAndLoadFamily(false);
        }

        /// <summary>Éggélő család minden tagja.
        /// onlyClient=true --&gt; Egyedül élő vagy családfő(ha tartalamzza) megjelenítése
        /// </summary>
        /// <param name="onlyClient"></param>
        private void RefreshAndLoadFamily(bool onlyClient)
        {
            // With onlyClient, the query returns only the client with the first head branch id.
            // Otherwise it returns all members of the client's households, with the client as head
            // and others keeping their RokoniAgID.
            string sql = string.Format(@"
            SELECT 
	            tag.TagID AS ID
                ,tag.TagID
                ,ag.ID AS RokoniAgID
                ,ag.MEGNEVEZES AS RokoniAg
                ,U.UgyfelNev
                ,U.SzulIdo
                ,U.TAJSZAM
            FROM SzeTag AS tag
	        LEFT OUTER JOIN SzeRokoniAg AS ag ON {0} = ag.ID
            LEFT OUTER JOIN SzeUgyfel AS U ON tag.TagID = U.UgyfelID
            WHERE ", onlyClient ? "@CsaladFoRokoniAgID" : "CASE WHEN tag.TagID=@UgyfelID THEN @CsaladFoRokoniAgID ELSE RokoniAgID END")
                 + (onlyClient ? "tag.TagID = @UgyfelID" : "tag.HaztartasID IN ( SELECT HaztartasID FROM SzeTag t_sub WHERE t_sub.TagID = @UgyfelID)");
            SqlParameter[] pars = new SqlParameter[] {
                new SqlParameter("@UgyfelID", TextBoxDBUgyfel.Text)
                ,new SqlParameter("@CsaladFoRokoniAgID", this.TextBoxDBCsaladFoRokoniAg.Text.Split('_')[0])
            };
            DataTable dataTable = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sql, pars);
            DataTable loadTableContn = TempControlHaztartas.getDataTable();

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // An existing Egyedulallo row becomes the head, since the household now has
                // several members.
                var selectable = loadTableContn.AsEnumerable().Where(item => !item.IsNull("Egyedulallo") && Convert.ToBoolean(item["Egyedulallo"]));
                if (selectable != null && selectable.Count() > 0)
                {
                    selectable.ToArray()[0]["Csaladfo"] = true;
                    selectable.ToArray()[0]["Egyedulallo"] = false;
                }
                //több tag esetén
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {

                    // Members already present by UgyfelID are skipped.
                    DataRow[] rows = loadTableContn.Select("UgyfelID = " + dataTable.Rows[i][SzamolFhtControl.TxtTempID].ToString());
                    if (rows.Length == 0)
                    {
                        DataRow n_row = loadTableContn.NewRow();
                        string ret = "";
                        switch (TypeJov)
                        {
                            case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                                {
                                    n_row["JoinType"] = "1";
                                    ret = "megállapításkor";
                                    break;
                                }
                            case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel:
                                {
                                    n_row["JoinType"] = "3";
                                    ret = "";
                                    break;
                                }
                            case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                                {
                                    n_row["JoinType"] = "2";
                                    ret = "megszüntetéskor";
                                    break;
                                }
                            case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                                {
                                    n_row["JoinType"] = "4";
                                    ret = "felülvizsgálatkor";
                                    break;
                                }
                            default:
                                {
                                    throw new Exception("Kidolgozni");
                                }
                        }

                        // TagID = UgyfelID%10000×100000 + yyMM×10 + JoinType, e.g. 123456 with
                        // "2023.05.01" and type 1 gives 345623051, matching initTable's keys.
                        n_row[SzamolFhtControl.TxtTempID] = Convert.ToInt32(dataTable.Rows[i][SzamolFhtControl.TxtTempID].ToString()) % 10000 * 100000 + Int32.Parse(((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text.Substring(2, 2) + ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text.Substring(5, 2)) * 10 + Convert.ToInt32(n_row["JoinType"]);
                        n_row["UgyfelID"] = dataTable.Rows[i]["TagId"];
                        n_row["UgyfelNev"] = dataTable.Rows[i]["UgyfelNev"].ToString();
                        n_row["TAJSZAM"] = dataTable.Rows[i]["TAJSZAM"];
                        n_row["RokoniAgID"] = dataTable.Rows[i]["RokoniAgID"];
                        n_row["RokoniAg"] = dataTable.Rows[i]["RokoniAg"] == System.DBNull.Value ? "" : dataTable.Rows[i]["RokoniAg"].ToString();
                        n_row["Fogyatekos"] = false;
                        n_row["Fogytam"] = false;
                        // Only the client, or every row when onlyClient, becomes head.
                        n_row["Csaladfo"] = (onlyClient || dataTable.Rows[i]["TagId"].ToString().Equals(this.TextBoxDBUgyfel.Text)) ? true : false;
                        n_row["Egyedulallo"] = false;
                        n_row["IsFamily"] = true;
                        // "RokoniAgID" --> KISKORU
                        if (textGyermekRokoniAg.Split('_').Contains(dataTable.Rows[i]["RokoniAgID"].ToString()) && !onlyClient)
                        {
                            // Child-branch members are children, except in onlyClient mode.
                            n_row["Kiskoru"] = true;
                        }
                        else
                        {
                            n_row["Kiskoru"] = false;
                        }
                        n_row["Fogyegyseg"] = 0;
                        if (((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text != "")
                        {
                            n_row["FelvetelID"] = Int32.Parse(((System.Web.UI.WebControls.TextBox)(this.TextBoxDBFelvetelID)).Text);
                        }
                        if (((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelemID)).Text != "")
                        {
                            n_row["KerelemID"] = Int32.Parse(((System.Web.UI.WebControls.TextBox)(this.TextBoxDBKerelemID)).Text);
                        }
                        if (((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text.Length > 0)
                        {
                            // EloirasDatum is yyyyMM, e.g. 202305; incomes start at 0.
                            n_row["EloirasDatum"] = Int32.Parse(((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text.Substring(0, 4) + ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text.Substring(5, 2));
                        }
                        n_row["JoinDate"] = ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text;
                        n_row["Income"] = 0;
                        n_row["IncomeWage"] = 0;
                        n_row["IncomeBusiness"] = 0;
                        n_row["IncomeSick"] = 0;
                        n_row["IncomeRetired"] = 0;
                        n_row["IncomeOther"] = 0;
                        n_row["IncomeAutonomy"] = 0;
                        n_row["JoinPlace"] = ret;
                        loadTableContn.Rows.Add(n_row);
                    }
                }
                // The table is bound to the grid, mirrored to the Store for this type and date,
                // and then the totals are recomputed.
                TempControlHaztartas.setDataTable(loadTableContn);
            }
            TempControlHaztartas.GridViewtemp.DataSource = loadTableContn;
            TempControlHaztartas.GridViewtemp.DataBind();

            String type = "";
            switch (TypeJov)
            {
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                    {
                        type = "1";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel:
                    {
                        type = "3";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                    {
                        type = "2";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                    {
                        type = "4";
                        break;
                    }
            }
            this.updateUgyfelParAndJov(type, ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBJoinDate)).Text);
            this.refresh(true);
        }

        /// <summary>
        /// vélhetőleg az Ügyfél jövedelméért felelős logika tolódik ezzel lefele,
        /// letölti a hozzá tartozó dolgokat. Proceduráknak átadja.
        /// Igazából csakbba "megpróbálja" letölteni.
        /// </summary>
        /// <param name="con"></param>
        /// <param name="ID">ID,FelvetelID,KerelemID</param>
        /// <param name="CsaladID"></param>
        /// <param name="KerelemID"></param>
        /// <param name="JoinDate"></param>
        /// <returns></returns>
        private bool loadTheLast(System.Data.SqlClient.SqlConnection con, string ID, string CsaladID, string KerelemID, string JoinDate = null)
        {
            // Maps the type to its JoinType code, foreign-key column and JoinPlace text; the SQL
            // placeholders below are filled from these.
            string csalad = "SzeCsaladTag",
                csaladid = "CsaladID",
                ugyfelID = "UgyfelID",
                mtype = "",
                ellForma = "",
                tablaOszlop = "";

            switch (TypeJov)
            {
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                    {
                        mtype = "1";
                        tablaOszlop = "FelvetelID";
                        ellForma = "megállapításkor";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel:
                    {
                        mtype = "3";
                        tablaOszlop = "KerelemID";
                        ellForma = "";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                    {
                        mtype = "2";
                        tablaOszlop = "FelvetelID";
                        ellForma = "megszüntetéskor";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                    {
                        mtype = "4";
                        tablaOszlop = "FelvetelID";
                        ellForma = "felülvizsgálatkor";
                        break;
                    }
            }
            // Kerel without an id has nothing to load.
            if ((this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel) && string.IsNullOrEmpty(ID)))
            {
                return true;
            }
            if (!this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel) && JoinDate != null)
            {
                // Non-Kerel types with a date start only when the household table is empty.
                DataTable loadTable = this.TempControlHaztartas.getDataTable();
                if (loadTable == null || loadTable.Rows.Count == 0)
                {
                    DataTable load_dataTable = ServerVariables.Store.getEllatasUgyfJov<System.Data.DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString());
                    bool dataTableNull = true;
                    DataTable loadDatabase = null;
                    if (load_dataTable != null && load_dataTable.Rows.Count > 0 && !string.IsNullOrEmpty(ID))
                    {
                        // Looks for Store rows of this type and date.
                        var dataTableRows = load_dataTable.AsEnumerable().Where(item => !item.RowState.Equals(DataRowState.Deleted) && item["JoinType"].ToString().Equals(mtype) && item["JoinDate"].ToString().ToDateFormat(true).Equals(JoinDate));
                        if (dataTableRows == null || dataTableRows.Count() == 0)
                        {
                            // Failing that, it takes rows of another type or an earlier date,
                            // sorted by formatted date descending, then by JoinType.
                            var orderConf = load_dataTable.AsEnumerable().Where(item => !item.RowState.Equals(DataRowState.Deleted) && (!mtype.ToString().Equals(item["JoinType"].ToString()) || item["JoinDate"] != DBNull.Value && !string.IsNullOrEmpty(JoinDate) && item["JoinDate"].ToString().ToDate() < JoinDate.ToDate())).OrderByDescending(item => item["JoinDate"] == DBNull.Value ? "" : item["JoinDate"].ToString().ToDateFormat(true)).ThenBy(item => item["JoinType"].ToString());
                            if (orderConf != null && orderConf.Count() > 0)
                            {
                                DataRow lastRow = orderConf.ToArray()[0];
                                string WJoinType = lastRow["JoinType"].ToString();
                                string WJoinDate = lastRow["JoinDate"] == DBNull.Value ? "" : string.Format("{0}", lastRow["JoinDate"].ToString().ToDateFormat(true));
                                if (WJoinType.Length > 0)
                                {
                                    // All rows sharing the newest type and date become the
                                    // template.
                                    var selectedUserIDs = load_dataTable.AsEnumerable().Where(item => !item.RowState.Equals(DataRowState.Deleted) && item["JoinType"].ToString().Equals(WJoinType) && item["JoinDate"] != DBNull.Value && item["JoinDate"].ToString().ToDateFormat(true).Equals(WJoinDate) );
                                    loadDatabase = selectedUserIDs.CopyToDataTable();
                                    dataTableNull = false;
                                }
                            }
                        }
                        else
                        {
                            dataTableNull = false;
                        }
                    }

                    // With no Store template, the Kerel's rows are loaded from the database
                    // instead.
                    if (dataTableNull && !string.IsNullOrEmpty(KerelemID))
                    {
                        string sqlKerelem = string.Format(@"
                    SELECT TOP 1
                        EU.UgyfelID%10000*100000+RIGHT(EU.EloirasDatum,4)*10+JoinType AS TagID
                        ,U.UgyfelNev
                        ,U.TAJSZAM
                        ,R.MEGNEVEZES AS RokoniAg
                        ,EU.Fogyegyseg
                        ,EU.Fogyatekos
                        ,EU.Fogytam
                        ,EU.RokoniAgID 
                        ,EU.UgyfelID
                        ,EU.FelvetelID
                        ,EU.KerelemID
                        ,EU.EloirasDatum
                        ,EU.Jovedelem
                        ,EU.Csaladfo
                        ,EU.Kiskoru
                        ,EU.Egyedulallo
                        ,1 AS IsFamily
                        ,JoinType
                        ,CAST(ISNULL(J.Income,ISNULL(EU.Jovedelem,0)) AS int) AS Income
                        ,JoinDate
                        ,CAST(
                            CASE WHEN J.Income IS NULL OR J.Income=0 THEN ISNULL(EU.Jovedelem,0) ELSE ISNULL(J.IncomeWage,0) END
                            AS int) AS IncomeWage
                                                                
                        ,ISNULL(J.IncomeBusiness,0) AS IncomeBusiness
                        ,ISNULL(J.IncomeSick,0) AS IncomeSick
                        ,ISNULL(J.IncomeRetired,0) AS IncomeRetired
                        ,ISNULL(J.IncomeOther,0) AS IncomeOther
                        ,ISNULL(J.IncomeAutonomy,0) AS IncomeAutonomy
                        ,'{0}' AS JoinPlace
                    FROM EllRSZSUgyfelParam AS EU 
                    LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = EU.UgyfelID
                    LEFT OUTER JOIN SzeRokoniAg AS R ON EU.RokoniagID = R.ID
                    LEFT OUTER JOIN (SELECT * FROM SzeUgyfelJov WHERE KerelemID=@KerelemID AND IsFamily=1 AND JoinType IN (3) ) J ON EU.UgyfelID=J.UgyfelID
                    WHERE 
	                    EU.KerelemID=@KerelemID
                    ORDER BY RokoniAgID,Fogyatekos DESC", ellForma);
                        SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@KerelemID", KerelemID) };
                        loadDatabase = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sqlKerelem, pars);
                    }

                    if (loadDatabase != null)
                    {
                        foreach (DataRow row in loadDatabase.AsEnumerable())
                        {
                            row["JoinDate"] = JoinDate.ToDateFormat(true);
                            row["JoinType"] = mtype;
                            row["EloirasDatum"] = JoinDate.Replace(".", "").Substring(0, 6);
                            // Template rows are stamped with this date, type and key: "2023.11.01"
                            // gives EloirasDatum "202311" and UgyfelID 123456 with type 4 gives
                            // 345623114.
                            row["TagID"] = Convert.ToInt32(row["UgyfelID"]) % 10000 * 100000 + Int32.Parse(JoinDate.Replace(".", "").Substring(2, 4)) * 10 + Convert.ToInt32(mtype);
                        }
                        // Merged into an existing table or installed new with the Felvetel as
                        // foreign key.
                        if (loadTable != null && loadTable.Rows.Count > 0) loadTable.Merge(loadDatabase);
                        else
                        {
                            loadTable = loadDatabase;
                            if(TextBoxDBFelvetel.Text.Length>0)
                            loadTable.ExtendedProperties[TempControl.PROPERTY_FKID] = TextBoxDBFelvetel.Text;
                            loadTable.ExtendedProperties["ID"] = "ID";
                        }
                        //eredeti táblázat feltöltése
                        if (loadTable != null && loadTable.Rows.Count > 0)
                        {
                            // Installed under key TagID and mirrored to the Store.
                            this.TempControlHaztartas.setDataTable(loadTable, "TagID");
                            this.updateUgyfelParAndJov(mtype, JoinDate);
                            return true;
                        }
                    }
                }
            }
            //ha nem olvasta be akkor itt lépünk tovább
            if (!this.type.Equals(kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel) && (string.IsNullOrEmpty(ID) || ID.Equals(KerelemID)))
            {
                // Non-Kerel without an id, or with the Kerel id, ends here without writing to the
                // database.
                return true;
            }


            string sql2 = string.Format(@"SELECT UgyfelID FROM SzeUgyfelJov WHERE {0}=@ID", tablaOszlop);
            SqlParameter[] pars2 = new SqlParameter[] { new SqlParameter("@ID", ID) };
            DataTable dataTable2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql2, pars2);

            // Existing income rows for this id mean nothing is inserted and false is returned.
            if (dataTable2 != null && dataTable2.Rows.Count > 0)
            {
                //ha már létezik jövedelem adat, nem csinál semmit
                return false;
            }
            // Inserts a row per family member with positive latest income; placeholders {0}–{5}
            // are table, family column, client column, JoinType, foreign key and IsFamily 1.
            string sql = string.Format(@"
                    INSERT INTO SzeUgyfelJov (UgyfelID,Income,IncomeWage,JoinType,{4}
                        ,IsFamily,JoinDate)
                    SELECT T.{2},J.Jovedelem AS Income,J.Jovedelem AS IncomeWage,{3},@ID
	                    ,{5},@JoinDate
                    FROM {0} T
                    CROSS APPLY (SELECT TOP 1 Jovedelem FROM SzeUgyfelJovedelem WHERE UgyfelID=T.{2} ORDER BY ErvenyessegKezdete DESC) J
                    WHERE {1}=@CsaladID AND J.Jovedelem>0", csalad, csaladid, ugyfelID, mtype, tablaOszlop, "1");
            SqlParameter[] insertPars = new SqlParameter[] {
                new SqlParameter("@ID", (object)ID ?? DBNull.Value)
                ,new SqlParameter("@CsaladID", (object)CsaladID ?? DBNull.Value)
                ,new SqlParameter("@JoinDate", string.IsNullOrEmpty(JoinDate) ? (object)DBNull.Value : JoinDate)
            };
            SzamolFhtControl.execSqlconPars(con, sql, insertPars);
            //csupa 0-s érték beszúrása
            //ha nem volt J.Income, akkor akkor feltöltjük 0-val
            string toEmpty = string.Format(@"
                    INSERT INTO SzeUgyfelJov (UgyfelID,JoinType,{4},IsFamily,JoinDate)
                    SELECT T.{2},{3},@ID,{5},@JoinDate
                    FROM {0} T
                    LEFT OUTER JOIN SzeUgyfelJov J ON T.{2}=J.UgyfelID AND J.{4}=@ID
                    WHERE {1}=@CsaladID AND J.UgyfelID IS NULL", csalad, csaladid, ugyfelID, mtype, tablaOszlop, "1");
            // Then adds zero-income rows for members still lacking one, reusing the cleared
            // parameters.
            SzamolFhtControl.execSqlconPars(con, toEmpty, insertPars);
            return true;
        }

        /// <summary>
        /// Paraméterek beszúrása az előírt értékekről
        /// </summary>
        /// <param name="KerelemID"></param>
        public static void insertParTable(System.Data.SqlClient.SqlConnection con, string KerelemID, string FelvetelID = "null")
        {
            // Removes Handle-tagged rows without KerelemID for the Kerel's client, then copies its
            // newest parameter row to FelvetelID, tagged with the client id.
            string sql = string.Format(@"DELETE FROM EllRSzSParameter WHERE Handle IS NOT NULL AND Handle>0 AND KerelemID IS NULL
                    AND Handle IN (SELECT UgyfelID FROM EllKerelem WHERE KerelemID={0});

                  INSERT INTO EllRSzSParameter
                    (EllFelvetelID,Datum,OsszJov,Nagykoru,Kiskoru,FogyasztasiEgys,Felsohatar,Handle)
                  SELECT {1},Datum,OsszJov,Nagykoru,Kiskoru,FogyasztasiEgys,Felsohatar,UgyfelID AS Handle
                  FROM (SELECT TOP 1 * FROM EllRSzSParameter WHERE KerelemID={0} ORDER BY EllRSzSParameterID DESC ) EllRSzSParameter 
                  LEFT OUTER JOIN (SELECT KerelemID,UgyfelID FROM EllKerelem WHERE KerelemID={0}) KER ON EllRSzSParameter.KerelemID = KER.KerelemID"
                , KerelemID, FelvetelID);

        }
        /// <summary>
        /// Dataset szerkesztés, amely mergeli a másik adatforrásból nyert eredményt a temp táblához.
        /// </summary>
        /// <param name="con"></param>
        /// <param name="KerelemID"></param>
        /// <param name="JoinDate"></param>
        /// <param name="ugyfel"></param>
        public void insertParameterTable(System.Data.SqlClient.SqlConnection con, string KerelemID, string JoinDate, string ugyfel)
        {

            // Needs a KerelemID and an empty household table.
            if (string.IsNullOrEmpty(KerelemID))
            {
                return;
            }
            TempControlHaztartas.SessionDataTableName = this.TempID;

            if (TempControlHaztartas.getDataTable() != null && TempControlHaztartas.getDataTable().Rows.Count > 0)
            {
                return;
            }

            // Loads the Kerel's parameters, with Datum replaced by JoinDate.
            string sql = @"
                SELECT EllRSzSParameterID AS ID,EllFelvetelID,KerelemID,@JoinDate AS Datum,Osszjov,Nagykoru,Kiskoru,FogyasztasiEgys,Felsohatar 
                FROM EllRSzSParameter 
                WHERE KerelemID=@KerelemID";
            SqlParameter[] pars = new SqlParameter[] {
                new SqlParameter("@KerelemID", KerelemID)
                ,new SqlParameter("@JoinDate", JoinDate ?? "")
            };
            DataTable dataTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql, pars);
            // With logging, an empty clone is stored as the old parameter log and each row's ID
            // becomes its old key.
            if (this.IsLog && dataTable != null)
            {
                DataTable datatabeOldClone = dataTable.Clone();
                ServerVariables.Store.StoreLogOldEllatasParams(this.Page, "EllRSzSParameter", WebIKSZ.getModulIDStat().ToString(), datatabeOldClone);
                dataTable.Columns.Add(TempControl.FieldLogOldPrimaryKeyID, typeof(Int64));
                foreach (DataRow row in dataTable.Rows)
                {
                    row[TempControl.FieldLogOldPrimaryKeyID] = row["ID"].ToString();
                }
            }
            // Marks the first row Added and stores it.
            this.setEllRSzSParameterIDFromtable(dataTable, true);
            String type = "";
            switch (TypeJov)
            {
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megall:
                    {
                        type = "megállapításkor";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Kerel:
                    {
                        type = "";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Megsz:
                    {
                        type = "megszüntetéskor";
                        break;
                    }
                case kozszolgalati.pages.UserControls.SpecialControls.EgyFoJovControl.ControlType.Felul:
                    {
                        type = "felülvizsgálatkor";
                        break;
                    }
            }
            // Members become Megall rows with JoinType 1, no KerelemID and yyyyMM from JoinDate;
            // incomes come from the Kerel's type 3 rows.
            sql = string.Format(
                 @"
                SELECT 
                  EU.UgyfelID%10000*100000+RIGHT(EU.EloirasDatum,4)*10+1 AS TagID
                  ,U.UgyfelNev
                  ,U.TAJSZAM
                  ,R.MEGNEVEZES AS RokoniAg
                  ,EU.Fogyegyseg
                  ,EU.Fogyatekos
                  ,EU.Fogytam
                  ,EU.RokoniAgID 
                  ,EU.UgyfelID
                  ,EU.FelvetelID
                  ,NULL AS KerelemID
                  ,YEAR(@JoinDate)*100+MONTH(@JoinDate) AS EloirasDatum
                  ,EU.Jovedelem
                  ,EU.Csaladfo
                  ,EU.Kiskoru
                  ,EU.Egyedulallo
                  ,1 AS IsFamily
                  ,1 AS JoinType
                  ,CAST(ISNULL(J.Income,ISNULL(EU.Jovedelem,0)) AS int) AS Income
                  ,@JoinDate AS JoinDate
                  ,CAST(
                      CASE WHEN J.Income IS NULL OR J.Income=0 THEN ISNULL(EU.Jovedelem,0) ELSE ISNULL(J.IncomeWage,0) END
                   AS int) AS IncomeWage
                                                                
                  ,ISNULL(J.IncomeBusiness,0) AS IncomeBusiness
                  ,ISNULL(J.IncomeSick,0) AS IncomeSick
                  ,ISNULL(J.IncomeRetired,0) AS IncomeRetired
                  ,ISNULL(J.IncomeOther,0) AS IncomeOther
                  ,ISNULL(J.IncomeAutonomy,0) AS IncomeAutonomy
                  ,'{0}' AS JoinPlace
                FROM EllRSZSUgyfelParam AS EU 
                LEFT OUTER JOIN SzeUgyfel AS U ON U.UgyfelID = EU.UgyfelID
                LEFT OUTER JOIN SzeRokoniAg AS R ON EU.RokoniagID = R.ID
                LEFT OUTER JOIN (SELECT * FROM SzeUgyfelJov WHERE KerelemID=@KerelemID AND IsFamily=1 AND JoinType=3
	                ) J ON EU.UgyfelID=J.UgyfelID
                WHERE EU.KerelemID=@KerelemID 
                ORDER BY RokoniAgID,Fogyatekos DESC"
                , type);
            SqlParameter[] pars2 = new SqlParameter[] {
                new SqlParameter("@KerelemID", KerelemID)
                ,new SqlParameter("@JoinDate", JoinDate ?? "")
            };


            DataTable dataTable2 = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql, pars2);
            // Installs the rows, mirrors them to the Store as type "1" for JoinDate, and sets
            // PARS_ISSAVE so setTempTable will queue them.
            TempControlHaztartas.initPage(this.TempControlokHaztartas, null, true);
            //Visszatöltéshez fontos! ExtendedProperities
            TempControlHaztartas.setDataTable(dataTable2);
            updateUgyfelParAndJov("1", JoinDate);
            Session[PARS_ISSAVE] = ugyfel;
            ((System.Web.UI.WebControls.TextBox)(this.TextBoxDBTagID)).Text = ugyfel;
            //Viewstate feltöltése
            Hashtable hash = new Hashtable();
            hash.Add("TextBoxDBJoinDate", JoinDate);
            hash.Add("TextBoxDBTagID", ugyfel);
            hash.Add("TextBoxDBKerelemID", KerelemID == null ? "" : KerelemID);
            hash.Add("TextBoxDBFelvetelID", "");
            string rokoniIGENYLO = "0"
                , rokoniGYEREK = "0"
                , rokoniAPA = "0"
                , rokoniANYA = "0";

            string sql0 = "SELECT ID,MEGNEVEZES FROM SzeRokoniAg";
            System.Data.DataTable rokoniAG = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql0);
            if (rokoniAG != null && rokoniAG.Rows.Count > 0)
            {
                rokoniIGENYLO = getRokoniAG(rokoniAG, new string[] { "IGÉNYLŐ", "CSALÁDFŐ", "CSALÁDFENNTARTÓ" });
                rokoniGYEREK = getRokoniAG(rokoniAG, new string[] { "GYEREK", "GYERMEK" });
                rokoniAPA = getRokoniAG(rokoniAG, new string[] { "APA" });
                rokoniANYA = getRokoniAG(rokoniAG, new string[] { "ANYA" });
            }

            hash.Add(TxtCsaladFoRokoniAg, rokoniIGENYLO);
            hash.Add(TxtGyermekRokoniAg, rokoniGYEREK);

            //állandó feltöltése
            sql0 = @"SELECT TOP 1 CsaladID FROM SzeCsaladTag WHERE UgyfelID=@UgyfelID ORDER BY CsaladID DESC";
            // Unlike initPage, the household lookup takes the newest family with no
            // living-together or open-membership filter.
            try
            {
                SqlParameter[] pars3 = new SqlParameter[] { new SqlParameter("@UgyfelID", ugyfel) };
                System.Data.DataTable dt1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<System.Data.DataTable>(con, sql0, pars3);
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    string id = dt1.Rows[0]["CsaladID"].ToString();
                    if (id.Length > 0)
                    {
                        hash.Add("Haztartas", id);
                    }
                }
            }
            catch (Exception ex)
            {
                if (kozszolgalati.pages.Szoc.WinIKSZ.IsAdminStatic(this.Page))
                {
                    throw ex;
                }
            }

            // The Hashtable lets load() restore this state.
            this.ViewState[SzamolFhtControl.PARS_TIPUSID] = hash;
        }

        /// <summary>
        /// String snapshot of the printed fields, saved by savePrintParams and read by
        /// getPrintText.
        /// </summary>
        public class SessionPrintParams
        {
            public string Tipus { get; set; }
            public string CsaladFoRokoniAg { get; set; }
            public string Nagykoru { get; set; }
            public string Gyermekek { get; set; }
            public string CsalOsszJov { get; set; }
            public string FogyEgy { get; set; }
            public string CsalJovHat { get; set; }
            public string SzamOsszeg { get; set; }
            public string TamogatasOsszeg { get; set; }
        }

        /// <summary>
        /// Selects which adults felnottekSzama counts.
        /// </summary>
        private enum TagTip
        {
            Csaladfo,
            HazasElettars,
            Felnott
        }

    }
}
