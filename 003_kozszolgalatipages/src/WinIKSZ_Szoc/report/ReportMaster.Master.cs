/*
 * Turns a configured column list and a data source into printable HTML table rows for a report
 * page. A caller first calls setField with the display names, source column names, widths in mm
 * and alignment codes, and can add a grouping matrix, activity columns and summaries. It then
 * supplies either a SQL command with parameters or a ready DataTable. Without grouping, each
 * source row becomes one printed row. With grouping, neighbouring rows are compared and folded
 * into a tree of ReportGroupItemsKeys and ReportGroupItemsData nodes, which groupListKiir renders
 * recursively with per-level headers, indentation, strike-through and summary rows. Rendering
 * reads back the settings controls (CheckBoxListFields, GridViewWidth, DropDownListPos), so
 * setField must run before these are bound and before any print method is called.
 */
using kozszolgalati.Classes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.Szoc;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Fuggvenyek;

namespace kozszolgalati.pages.WinIKSZ_Szoc.report
{
    /// <summary>
    /// Master page for print views. The protected control fields are the designer references to the
    /// markup controls with the same IDs. The private arrays hold per-column settings and are all
    /// indexed by column position, in the order given to setField.
    /// </summary>
    public class ReportMaster : System.Web.UI.MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected ContentPlaceHolder ContentPlaceHolder1;
        protected HtmlGenericControl DivGombokPR;
        protected HtmlGenericControl DivGombokBack;
        protected ImageButton ImageButtonBack;
        protected Label LabelBack;
        protected HtmlGenericControl DivGombokSettings;
        protected ImageButton ImageButtonSettings;
        protected Label LabelSettings;
        protected HtmlGenericControl Divexport;
        protected ImageButton ImageButton_ExcelExport;
        protected Label LblExcelExportButton;
        protected Panel PanelDefaultShort;
        protected Label LabelOrder;
        protected DropDownList DropDownListPos;
        protected Panel PanelSettings;
        protected CheckBoxList CheckBoxListFields;
        protected GridView GridViewWidth;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ReportHeader ReportHeaderOne;
        protected Label LabelCaptionPrintTitle;
        protected ContentPlaceHolder ContentPlaceHolderHeadData;
        protected ContentPlaceHolder ContentPlaceHolderBeforeData;
        protected ContentPlaceHolder ContentSummary;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ReportFooter ReportFooterOne;

        /// <summary>
        /// Display captions, one per printed column. Their count decides how many rows
        /// GridViewWidth and how many items CheckBoxListFields get, and every rendering loop runs
        /// over this length.
        /// </summary>
        private string[] fieldnames = null;
        /// <summary>
        /// Source column names, in the same order as fieldnames. fields[i] is read from each
        /// DataRow to fill column i.
        /// </summary>
        private string[] fields = null;
        /// <summary>
        /// Two-row matrix with one column per field. [0,i] is the group level of field i, with 0 as
        /// the top. [1,i] == 1 marks field i as a key that compareDataRow checks to decide whether
        /// two rows belong to the same group. Levels are looked up by number, so they are expected
        /// to run from 0 to n-1 with no gaps.
        /// </summary>
        private int[,] fieldsgroup = null;
        /// <summary>
        /// CSS text per group level, added to row style attributes by rowStyle.
        /// </summary>
        private string[] fieldsgroupStyle = null;
        private string[] fieldsStyle = null;
        private string[] headerStyle = null;
        /// <summary>
        /// Per-level flags read by rowStyle. Bit 1 styles header rows and bit 2 styles data rows;
        /// the value 4 is handled as a separate case.
        /// </summary>
        private int[] rowsStyleHeadOrData = null;
        /// <summary>
        /// Column widths in mm. initFieldProp copies them into GridViewWidth, and rendering reads
        /// the widths back from there.
        /// </summary>
        private int[] fieldwidths = null;
        /// <summary>
        /// Alignment code per column, from 1 to 3. The value minus one indexes fieldsortname, so 1
        /// is left, 2 is right and 3 is center.
        /// </summary>
        private int[] fieldsorttype = null;
        string[] fieldsortname = new string[] { "left", "right", "center" };
        /// <summary>
        /// Two-row matrix of activity columns. [0,i] names a source column whose boolean value
        /// means active. [1,i] holds, as a string, the group level the flag belongs to; it is
        /// parsed with int.Parse wherever it is used.
        /// </summary>
        private string[,] actives = null;
        private string title_name = null;
        /// <summary>
        /// Explicit ORDER BY body set by setOrderBy. When it is non-empty, getOrderBy uses it
        /// instead of the sort column chosen in DropDownListPos.
        /// </summary>
        private string order = null;
        /// <summary>
        /// Backing array of the DatumFormat property, one entry per column index.
        /// </summary>
        private Constants.DateFormat[] DatumFormatTag = null;
        /// <summary>
        /// Message of the exception that DatumFormat raises when it is read or set before setField
        /// has stored the fields.
        /// </summary>
        const string EXCEPT_DATUMFORMATSETTING = "A dátum formátumát csak a mezők beállítását követően lehet elvégezni. (a setField metódushívás után)";
        /// <summary>
        /// CSS position value for the footer, chosen again on every Init by SetFooterStyle.
        /// </summary>
        public string footer_style = null;

        public ReportMaster()
        {
        }

        /// <summary>
        /// Indentation added once per nesting level in front of grouped cell text; groupSeparates
        /// repeats it.
        /// </summary>
        string group_separate = "&nbsp&nbsp";

        /// <summary>
        /// Node of the grouping tree. keys holds the key columns of one level. At the bottom level
        /// it holds all columns of that level plus the activity columns, and it can gain further
        /// rows there. data holds the non-key values and the child list; it is null at the bottom
        /// level. cross marks the whole node as inactive so that its rows are struck through.
        /// </summary>
        public class ReportGroupItemsKeys
        {
            public DataTable keys;
            public ReportGroupItemsData data;
            public bool cross;

            public ReportGroupItemsKeys(DataTable keys, ReportGroupItemsData data, bool cross = false)
            {
                this.keys = keys;
                this.data = data;
                this.cross = cross;
            }
            /// <summary>
            /// Appends one source row to a bottom-level node; on a node that has data, nothing
            /// happens. Each column of keys is filled from the same-named column of dr, so dr must
            /// contain all of them. When nem_aktiv is true, an activity column in keys whose source
            /// value is non-null and parses as integer 0 is set to 0. A value that int.Parse cannot
            /// read raises an exception, which is rethrown.
            /// </summary>
            public void addRowToDataTable(DataRow dr, string[,] actives,bool nem_aktiv = false)
            {
                if (data != null)
                {
                }
                else
                {
                    // A table created here has no columns, so the row added below carries no
                    // values.
                    if (keys == null)
                    {
                        keys = new DataTable();
                    }
                    DataRow newrow = keys.NewRow();
                    for (int a = 0; a < keys.Columns.Count; a++)
                    {
                        newrow[a] = dr[keys.Columns[a].ColumnName];
                    }

                    //aktivitás szerinti statisztika miatt
                    if (nem_aktiv)
                    {
                        // Only activity columns that are also columns of keys are touched; the
                        // others are skipped.
                        for(int a = 0; a < actives.GetLength(1);a++)
                        {
                            string column = actives[0,a];
                            if (keys.Columns.Contains(column))
                            {
                                try
                                {
                                    if (dr[column] != System.DBNull.Value && int.Parse(dr[column].ToString()) == 0)
                                    {
                                        if (keys.Columns.Contains(column))
                                        {
                                            newrow[column] = 0;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw ex;
                                }
                            }
                        }
                    }
                    keys.Rows.Add(newrow);
                    keys.AcceptChanges();
                }
            }
            /// <summary>
            /// Decides strike-through for one key row. It returns true when the whole node is
            /// flagged inactive. Otherwise it returns true when any activity column present in keys
            /// holds exactly the text "0" or "false" in dr. Without an actives matrix it returns
            /// false.
            /// </summary>
            public bool getCross(DataRow dr,string[,]actives)
            {

                if (cross)
                {
                    return true;
                }
                else if (actives == null) {
                    return false;
                }
                else
                {
                    for (int a = 0; a < actives.GetLength(1); a++)
                    {
                        string column = actives[0, a];
                        if (keys.Columns.Contains(column))
                        {
                            try{
                                // The match is an exact string comparison, so only the spellings
                                // "0" and "false" count. addListFromDataRow stores 0 in
                                // bottom-level keys for an inactive flag, which makes this case
                                // match.
                                if(dr[column] != System.DBNull.Value&&(dr[column].ToString().Equals("0")||dr[column].ToString().Equals("false")))
                                {
                                    return true;
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }
                    }
                    return false;
                }
            }
            /// <summary>
            /// Node-level flag only, with no check of individual rows; groupListKiir reads it for
            /// each item.
            /// </summary>
            public bool getCross() {
                return cross;
            }
            public string toStringKeys()
            {
                // Diagnostic text: an active marker built from cross, the row count, then each key
                // row as name=value pairs.
                string ki = "\r\n\r\nAktiv:= " + ((cross) ? "NEM;" : "IGEN;") + " ROWCOUNT:" + keys.Rows.Count.ToString();
                if (keys != null)
                {
                    ki += "\r\n";
                    foreach (DataRow dr in keys.Rows)
                    {
                        ki += " RECORD ";
                        for (int col = 0; col < keys.Columns.Count; col++)
                        {
                            ki += keys.Columns[col].ColumnName + "=" + dr[col].ToString() + ";";
                        }
                        ki += "\r\n";
                    }
                }
                return ki;
            }
            /// <summary>
            /// Passes the call on to the data part; bottom-level nodes, whose data is null, pass it
            /// nowhere.
            /// </summary>
            public void kiIr(int szint = 0)
            {
                if (data != null)
                {
                    data.kiIr(szint);
                }
            }
        }
        /// <summary>
        /// Non-key part of a grouping node. head is a one-row table with the level's non-key
        /// columns. tail holds the List&lt;ReportGroupItemsKeys&gt; of child nodes, stored as
        /// object, so every reader casts it back.
        /// </summary>
        public class ReportGroupItemsData
        {
            public DataTable head;
            public object tail;

            public ReportGroupItemsData(DataTable head, object tail, bool cross = false)
            {
                this.head = head;
                this.tail = tail;
            }

            public void addRowToDataTable(DataRow dr)
            {
                if (tail != null)
                {
                }
                else
                {
                    if (head == null)
                    {
                        head = new DataTable();
                    }
                    DataRow newrow = head.NewRow();
                    for (int a = 0; a < head.Columns.Count; a++)
                    {
                        newrow[a] = dr[head.Columns[a].ColumnName];
                    }
                    head.Rows.Add(newrow);
                    head.AcceptChanges();
                }
            }
            public string toStringHead()
            {
                string ki = "";
                if (head != null)
                {
                    foreach (DataRow dr in head.Rows)
                    {
                        for (int col = 0; col < head.Columns.Count; col++)
                        {
                            ki += head.Columns[col].ColumnName + "=" + dr[col].ToString() + ";";
                        }
                        ki += "\r\n";
                    }
                }
                return ki;
            }
            public string toStringTail(int szint = 0)
            {
                string ki = "";
                if (tail != null)
                {
                    List<ReportGroupItemsKeys> list = (List<ReportGroupItemsKeys>)tail;

                    foreach (ReportGroupItemsKeys item in list)
                    {
                        item.kiIr(szint);
                    }
                }
                return ki;
            }
            public void kiIr(int szint = 0)
            {
            }
        }
        /// <summary>
        /// Describes one summary row printed by groupListKiir. A summary with level L is printed
        /// after each node at depth L-1 and totals the values found in that node's descendants.
        /// Instances are created by one of two constructors, for a single summed column or for a
        /// run of summary cells.
        /// </summary>
        public class SummaryData {
            private int level;
            private string field;
            private bool hedOrData;
            private string debt;
            private bool hedOrDataDebt;

            private int beginColumn;
            private SummaryType[] fields;
            /// <summary>
            /// Single-column form. field is summed, and hedOrData selects where its values come
            /// from: keys tables when true, data.head tables when false. When debt names a column,
            /// that column's value on the current node minus the sum is printed as a second label
            /// and value pair.
            /// </summary>
            public SummaryData(string field, int level, bool hedOrData,string debt=null, bool hedOrDataDebt=false)
            {
                this.field = field;
                this.level = level;
                this.hedOrData = hedOrData;
                this.debt = debt;
                this.hedOrDataDebt = hedOrDataDebt;
            }

            /// <summary>
            /// Multi-column form. beginColumn is the column index where the summary cells start,
            /// and each SummaryType fills the next cell, either with a summed field or with a fixed
            /// label.
            /// </summary>
            public SummaryData(int level,int beginColumn,params SummaryType[] fields) {
                this.beginColumn = beginColumn;
                this.fields = fields;
                this.level=level;
            }

            public string getField()
            {
                return field;
            }
            public int getLevel()
            {
                return level;
            }
            public bool getHedOrData()
            {
                return hedOrData;
            }
            public string getDebt()
            {
                return debt;
            }
            public bool getHedOrDataDebt()
            {
                return hedOrDataDebt;
            }

            public SummaryType[] getFields() {
                return fields;
            }
            public int getBeginColumn() {
                return beginColumn;
            }
        }
        /// <summary>
        /// One cell of a multi-column summary. When field is null, fieldlabel is printed as text;
        /// otherwise field is summed from keys tables (hedOrData true) or from data.head tables
        /// (false).
        /// </summary>
        public class SummaryType
        {
            private string field;
            private string fieldlabel;
            private bool hedOrData;
            public SummaryType(string field,string fieldlabel,bool hedOrData) {
                this.field = field;
                this.fieldlabel = fieldlabel;
                this.hedOrData = hedOrData;
            }
            public string getField()
            {
                return field;
            }
            public string getFieldLabel()
            {
                return fieldlabel;
            }
            public bool getHedOrData()
            {
                return hedOrData;
            }
        }

        #region Ini+Prop

        protected System.Web.UI.HtmlControls.HtmlGenericControl print_text;
        protected System.Web.UI.HtmlControls.HtmlGenericControl foot_text;

        /// <summary>
        /// Per-column CSS for data cells. Once an array whose length matches fieldnames is held,
        /// later assignments are ignored; use setStyleFields to change single entries.
        /// </summary>
        public string[] Stylefields
        {
            get
            {
                return fieldsStyle;
            }
            set
            {
                // Evaluating fieldnames.Length needs setField to have run whenever a style array
                // already exists.
                if (fieldsStyle == null || fieldnames.Length != fieldsStyle.Length)
                {
                    fieldsStyle = value;
                }
            }
        }


        /// <summary>
        /// Forma beállítása (pl. dátum) -  array(lista) paraméter, a mező sorrendjének megfelelően      
        /// </summary>
        public Constants.DateFormat[] DatumFormat
        {
            // Reading fails until setField has run, because setField creates the array.
            get
            {
                if (fields == null || DatumFormatTag == null)
                {
                    throw new Exception(EXCEPT_DATUMFORMATSETTING);
                }
                return DatumFormatTag;
            }
            set
            {
                // The setter only checks that fields exist. The assigned array should still have
                // an entry for every column index that formatting will ask for.
                if (fields == null)
                {
                    throw new Exception(EXCEPT_DATUMFORMATSETTING);
                }
                DatumFormatTag = value;
            }
        }
        /// <summary>
        /// Number format per column, set with setNumberFormat and applied by NumberFormating. NONE
        /// prints the value's ToString.
        /// </summary>
        public enum NumberFormatType : int
        {

            NONE,
            INT,
            DOUBLE,
            INTFT, // SZÁM + " Ft" kiegészítéssel
            DOUBLEFT // SZÁM + " Ft" kiegészítéssel
        }
        private string modulID;
        public string ModulID
        {
            get
            {
                return modulID;
            }
            set
            {
                modulID = value;
            }
        }
        /// <summary>
        /// Sets the grouping matrix. The level styles are stored only when both style arrays are
        /// given and have equal lengths; otherwise any earlier styles are kept.
        /// </summary>
        public void setFieldsgroup(int[,] fieldsgroup, string[] fieldsgroupStyle = null, int[] rowsStyleHeadOrData = null)
        {
            this.fieldsgroup = fieldsgroup;
            if (fieldsgroupStyle != null && rowsStyleHeadOrData != null)
            {
                if (fieldsgroupStyle.Length == rowsStyleHeadOrData.Length)
                {
                    this.fieldsgroupStyle = fieldsgroupStyle;
                    this.rowsStyleHeadOrData = rowsStyleHeadOrData;
                }
            }
        }
        /// <summary>
        /// Per column: true makes that column start a new visual line, so the inner table row is
        /// closed and a new outer row is opened before its cell. The array is created by setField.
        /// </summary>
        private bool[] new_line = null;
        /// <summary>
        /// setField must run first, because it allocates new_line. oszlop must be below the larger
        /// of the fields and fieldnames counts.
        /// </summary>
        public void setNew_line(int oszlop, bool value = false)
        {
            new_line[oszlop] = value;
        }
        /// <summary>
        /// Spacer height in mm, indexed by group level, not by column. It is allocated only by the
        /// setField overload that takes fieldsgroup, with fieldsgroup.Length entries, which is the
        /// total number of matrix elements. A 2×6 matrix therefore gives 12 entries.
        /// </summary>
        private int[] separate_group = null;
        /// <summary>
        /// The index is a group level. A value above 0 makes groupListKiir insert an empty row that
        /// many mm high before each node at that level.
        /// </summary>
        public void setSeparate_group(int oszlop, int value = 5)
        {
            separate_group[oszlop] = value;
        }
        /// <summary>
        /// Creates the style array lazily with one entry per field name. If an existing array has a
        /// different length, it is replaced and its earlier entries are lost.
        /// </summary>
        public void setStyleFields(int oszlop, string value = "")
        {
            if (fieldsStyle == null || fieldnames.Length != fieldsStyle.Length)
            {
                fieldsStyle = new string[fieldnames.Length];
            }
            fieldsStyle[oszlop] = value;
        }
        /// <summary>
        /// Header-cell styles work the same way as data-cell styles but are used only for the
        /// per-level header rows of grouped output.
        /// </summary>
        public void setStyleHeaders(int oszlop, string value = "")
        {
            if (headerStyle == null || fieldnames.Length != headerStyle.Length)
            {
                headerStyle = new string[fieldnames.Length];
            }
            headerStyle[oszlop] = value;
        }
        /// <summary>
        /// Returns 0 when the spacer array was never allocated, so the plain setField overload
        /// leaves grouped output without spacers.
        /// </summary>
        private int getSeparate_group(int oszlop)
        {
            if (separate_group == null || separate_group.Length < oszlop) return 0;
            else return separate_group[oszlop];
        }
        private NumberFormatType[] number_group;
        /// <summary>
        /// Requires setField first, because the array is allocated there. The default format INT
        /// groups digits and truncates nothing silently: Convert.ToInt32 rounds decimals and fails
        /// for values outside the int range.
        /// </summary>
        public void setNumberFormat(int oszlop, NumberFormatType value = NumberFormatType.INT)
        {
            number_group[oszlop] = value;
        }

        /// <summary>
        /// Writes into the array returned by the getter, so it raises the same exception when
        /// called before setField.
        /// </summary>
        public void setDatumFormatum(int oszlop, Constants.DateFormat format)
        {
            this.DatumFormat[oszlop] = format;
        }
        public void setDatumFormatumAllColumns(Constants.DateFormat format)
        {
            for (int i = 0; i < DatumFormat.Length; i++)
            {
                DatumFormat[i] = format;
            }
        }

        //. Cím beállítása
        public void setTitle_name(String title_name)
        {
            // The stored title is handed back unchanged by getPrintTittle.
            this.title_name = title_name;
        }

        //. A megjeleníteni kívánt mezők megadása
        public void setField(String[] fieldnames, String[] fields, int[] fieldwidths, int[] fieldsorttype = null)
        {
            // Sets the columns and resets all per-column settings. Call this before the other
            // setters, because date and number formats and new-line flags are reallocated here and
            // earlier values are discarded.
            this.fieldnames = fieldnames;
            this.fields = fields;
            // Sized to the larger of the two counts so that an index from either array is valid.
            // With 5 names and 6 fields, there are 6 entries. Every entry starts as NONE.
            DatumFormat = new Constants.DateFormat[(fields.Length > fieldnames.Length) ? fields.Length : fieldnames.Length];
            for(int i = 0; i < DatumFormat.Length; i++)
            {
                DatumFormat[i] = Constants.DateFormat.NONE;
            }
            number_group = new NumberFormatType[(fields.Length > fieldnames.Length) ? fields.Length : fieldnames.Length];
            for(int i = 0; i < number_group.Length; i++)
            {
                number_group[i] = NumberFormatType.NONE;
            }
            new_line = new bool[(fields.Length > fieldnames.Length) ? fields.Length : fieldnames.Length];
            for (int i = 0; i < new_line.Length; i++)
            {
                new_line[i] = false;
            }
            //Ha nem lett paraméter...
            if (fieldwidths == null || fieldnames.Length != fieldwidths.Length)
            {
                // Widths are used only when exactly one is given per field name. With 3 names and
                // 2 widths, all three columns get 40 mm.
                this.fieldwidths = new int[fieldnames.Length];
                for (int index = 0; index < this.fieldwidths.Length; index++)
                    this.fieldwidths[index] = 40;
            }
            else
            {
                this.fieldwidths = fieldwidths;
            }
            //Ha nem lett paraméter...
            if (fieldsorttype == null || fieldnames.Length != fieldsorttype.Length)
            {
                // Alignment falls back to 1 (left) for every column unless exactly one code is
                // given per field name.
                this.fieldsorttype = new int[fieldnames.Length];
                for (int index = 0; index < this.fieldsorttype.Length; index++)
                    this.fieldsorttype[index] = 1;
            }
            else
            {
                // The caller's array is kept as is, so the clamping below changes it in place. For
                // example, a code of 0 or 4 becomes 1.
                this.fieldsorttype = fieldsorttype;
                for (int i = 0; i < fieldsorttype.Length; i++)
                {
                    if (this.fieldsorttype[i] > 3 || this.fieldsorttype[i] < 1)
                    {
                        this.fieldsorttype[i] = 1;
                    }
                }
            }
        }
        public void setField(String[] fieldnames, String[] fields, int[] fieldwidths, int[] fieldsorttype, int[,] fieldsgroup, string[] fieldsgroupStyle = null, int[] rowsStyleHeadOrData = null, string[,] actives = null)
        {
            // Runs the basic setup first, then stores grouping and activity data. The spacer array
            // is allocated only here, with every level at 0.
            setField(fieldnames, fields, fieldwidths, fieldsorttype);
            setFieldsgroup(fieldsgroup, fieldsgroupStyle, rowsStyleHeadOrData);
            this.actives = actives;
            separate_group = new int[fieldsgroup.Length];
            for (int index = 0; index < separate_group.Length; index++)
                separate_group[index] = 0;
        }


        /// <summary>
        /// SQL text without ORDER BY. When it is non-empty, generateSource runs it instead of using
        /// source_table.
        /// </summary>
        private string commandstring = null;
        public void setCommandstring(string commandstring)
        {
            this.commandstring = commandstring;
        }
        private DataTable source_table = null;
        /// <summary>
        /// Clearing the command makes generateSource return this table. Setting a command later
        /// takes precedence over the table again.
        /// </summary>
        public void setDataTable(DataTable source_table)
        {
            this.commandstring = null;
            this.source_table = source_table;
        }
        private SqlParameter[] parameterek = null;
        /// <summary>
        /// Parameters passed with the command on every run. They should be created for this run,
        /// because copyParam exists to turn a used collection into fresh objects.
        /// </summary>
        public void setParameterek(SqlParameter[] parameterek)
        {
            this.parameterek = parameterek;
        }

        //. Rendezés meghatározása az SQL-hez ORDER BY 
        public string getOrderBy()
        {
            // Uses the explicit order when set. Otherwise it sorts by the source column at the
            // dropdown's selected index, which matches fieldnames order because the dropdown is
            // bound to fieldnames. Choosing the second caption sorts by fields[1].
            if (order != null && order.Length > 0)
            {
                return " ORDER BY " + order;
            }
            else
                return " ORDER BY " + fields[DropDownListPos.SelectedIndex];
        }
        public void setOrderBy(string order)
        {
            this.order = order;
        }

        /// <summary>
        /// Returns a sorted copy made through the table's DefaultView, so the input table's default
        /// view keeps the new Sort. Null or empty tables are returned unchanged, without sorting.
        /// </summary>
        public DataTable setOrderByDataTable(DataTable table, string order_field1)
        {
            if (table == null || table.Rows.Count == 0)
            {
                return table;
            }
            DataView dv = table.DefaultView;
            dv.Sort = order_field1;

            return dv.ToTable();
        }


        public System.Web.UI.WebControls.ImageButton getImageButton_ExcelExport()
        {
            return ImageButton_ExcelExport;
        }
        public Label getLblExcelExportButton()
        {
            return LblExcelExportButton;
        }

        public ImageButton GetImageButtonBack()
        {
            return ImageButtonBack;
        }
        #endregion
        #region Ini

        /// <summary>
        /// The footer style is chosen during Init, before any Load handler runs.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            SetFooterStyle();
        }
        /// <summary>
        /// On the first request only, fills the column checklist (all ticked) and the sort
        /// dropdown, so later postbacks keep the user's choices. The width grid is rebuilt from the
        /// configured arrays on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                initUserModuls();

                // The dropdown items are the display names, so SelectedIndex is a column index
                // into fields.
                DropDownListPos.DataSource = fieldnames;
                DropDownListPos.SelectedIndex = 0;
                DropDownListPos.DataBind();
            }
            // Needs fieldwidths and fieldsorttype from setField; without them the loop in
            // initFieldProp cannot run.
            initFieldProp();
        }
        #endregion
        #region Click
        //. Print oldal
        protected void tempPrintPage(object sender, ImageClickEventArgs e)
        {
            // Clears anything already buffered in the response, then registers a script that opens
            // the browser's print dialog.
            HttpContext.Current.Response.Clear();
            PageAndBrowserFunctions.startJavaScriptStat(this.Page, "window.print();");
        }
        //. Oldal bezárása
        protected void tempPrintCancel(object sender, ImageClickEventArgs e)
        {
            // Removes the stored report parameters for the current module before closing the
            // window.
            Classes.ServerVariables.Store.clearReportParams(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            PageAndBrowserFunctions.windowClosePage(this.Page);
        }
        //. Beállítások megjelenítése vagy elrejtése
        protected void tempPrintSetting(object sender, ImageClickEventArgs e)
        {
            // Both panels are shown and hidden together, so the sort panel follows the settings
            // panel.
            PanelSettings.Visible = !PanelSettings.Visible;
            PanelDefaultShort.Visible = PanelSettings.Visible;
        }


        #endregion

        #region Public Files

        /// <summary>
        /// Hides the whole sort panel. disableOrder2 hides only the label and the dropdown inside
        /// it.
        /// </summary>
        public void disableOrder()
        {
            PanelDefaultShort.Visible = false;
        }
        public void disableOrder2()
        {
            LabelOrder.Visible = false;
            DropDownListPos.Visible = false;

        }
        //. Rendezési panel lekérése
        public Panel getPanelDefaultShort()
        {
            return PanelDefaultShort;
        }

        //. Monitorozó kód fejlécének létrehozása
        public String getPrintHead()
        {
            // Grouped reports return no separate header, because groupListKiir writes a header row
            // for each level inside the body.
            if (fieldsgroup != null)
            {
                return "";
            }
            else
            {
                String temp = "<td><table cellpadding='0' cellspacing='0'><tr>";
                String temp2 = "</tr></table></td>";

                StringBuilder print = new StringBuilder("");
                print.Append("<tr style='background-color:#E3E3E3;font-weight:bold;' >");
                print.Append(temp);
                String temp3 = "";
                // Without width rows, no column sizes can be read, so the header is empty.
                if (GridViewWidth.Rows.Count == 0) { return ""; }
                else
                {
                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        // Reads the current width and alignment from the second control of the
                        // grid row's cells. This relies on GridViewWidth having one row per field
                        // name, which initFieldProp creates from fieldwidths.
                        DropDownList ddl = (DropDownList)GridViewWidth.Rows[i].Cells[1].Controls[1];
                        TextBox tmp = (TextBox)GridViewWidth.Rows[i].Cells[0].Controls[1];
                        if (CheckBoxListFields.Items[i].Selected)
                        {
                            bool b = new_line[i];
                            if (b == true)
                            {
                                // A new-line column closes the current inner table and its outer
                                // row, then opens a new header row, so that one record can span
                                // several printed lines.
                                print.Append(String.Format("{0}</tr> \r\n<tr style='background-color:#E3E3E3;font-weight:bold;'>{1}", temp2, temp));
                            }
                            // The width text comes from user input and is attribute-encoded. The
                            // dropdown value 1 to 3 picks the alignment, so "2" gives right
                            // alignment.
                            print.Append("<td style='width:" + HttpUtility.HtmlAttributeEncode(tmp.Text) + "mm' align='" + fieldsortname[int.Parse(ddl.Text) - 1] + "'>" + temp3 + fieldnames[i] + "</td>");
                        }
                    }
                    print.Append(temp2 + "</tr> \r\n ");
                    return print.ToString();
                }
            }

        }
        /// <summary>
        /// Builds new SqlParameter objects carrying only the name and value of each source
        /// parameter. A parameter object can belong to only one SqlParameterCollection, so the
        /// copies can be attached to another command. Type, size and direction are not copied.
        /// </summary>
        public static SqlParameter[] copyParam(SqlParameterCollection par)
        {
            SqlParameter[] curr = new SqlParameter[par.Count];
            for (int i = 0; i < curr.Length; i++)
            {
                curr[i] = new SqlParameter(par[i].ParameterName, par[i].Value);
            }
            return curr;
        }
        //. Monitorozó kód címsorának létrehozása
        public String getPrintTittle()
        {
            return title_name;
        }

        //. A lista törzsének létrehozása (csoportosítva, ha van csoport megadva)
        public String getPrintText()
        {
            // With a grouping matrix, the tree renderer is used; otherwise each source row prints
            // as one flat record.
            if (fieldsgroup != null)
            {
                return getPrintTextGroup();
            }
            else
            {
                return groupListKiir();
            }
        }
        #endregion
        #region Private Metods

        //. Modulok ellenőrzése 
        private void initUserModuls()
        {
            // Binds one checkbox per field name and ticks all of them, so every column is printed
            // until the user unticks it.
            CheckBoxListFields.DataSource = fieldnames;
            CheckBoxListFields.DataBind();
            foreach (ListItem li in CheckBoxListFields.Items)
            {
                li.Selected = true;
            }
        }

        //. Oszlop beállítási adatok beállítása
        private void initFieldProp()
        {
            // Rebuilds the settings grid rows from the configured widths (Hossz) and alignment
            // codes (Tipus); rendering later reads the edited values back from this grid.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("Hossz", System.Type.GetType("System.Int32")));
            dt.Columns.Add(new DataColumn("Tipus", System.Type.GetType("System.Int32")));
            for (int i = 0; i < fieldwidths.Length; i++)
            {
                DataRow dr = dt.NewRow();
                dr["Hossz"] = fieldwidths[i];
                dr["Tipus"] = fieldsorttype[i];
                dt.Rows.Add(dr);
                dt.AcceptChanges();
            }
            GridViewWidth.DataSource = dt;
            GridViewWidth.DataBind();
        }


        /// <summary>
        /// Folds the sorted rows into a tree by comparing each row with the one before it. A
        /// mismatch at level 0 starts a new top-level node. A full match adds the row to the
        /// deepest last node. A match up to level k adds a new level k+1 branch under the last
        /// level-k node. Equal groups are therefore merged only when their rows are adjacent. A
        /// null table gives an empty list.
        /// </summary>
        private List<ReportGroupItemsKeys> createListFromDataTable(DataTable dt)
        {
            List<ReportGroupItemsKeys> list = new List<ReportGroupItemsKeys>();

            if (dt == null)
            {
                return list;
            }
            
            DataRow lastdr = null;

            foreach (DataRow dr in dt.Rows)
            {
                if (lastdr == null)
                {
                    addListKeyFromDataRow(list, dr, 0, 0);
                }
                else
                {
                    // The result is the deepest level whose keys still match. With levels 0 to 2:
                    // a difference in a level-0 key gives -1, a difference first found at level 1
                    // gives 0, and no difference gives 2.
                    int szint = compareDataRow(dr, lastdr);
                    if (szint < 0)
                    {
                        addListKeyFromDataRow(list, dr, 0, 0);
                    }
                    else
                    {
                        ReportGroupItemsKeys lastitem = list[list.Count - 1];
                        int alszintek = szintekSzama();
                        // Every level matched, so the row belongs to the same bottom-level group
                        // and is appended to its keys table.
                        if (szint == alszintek - 1)
                        {
                            // The inactive flag passed here is the top-level node's own cross
                            // flag, which switches on the activity-column handling in
                            // addRowToDataTable.
                            getReportGroupLastElement(lastitem).addRowToDataTable(dr,actives, lastitem.getCross());
                        }
                        else
                        {
                            // Only the levels up to szint matched, so a new subtree starting at
                            // level szint+1 is attached under the last node at level szint.
                            addListDatFromDataRow(getReportGroupNode(list, szint), dr, szint, 0);
                        }

                    }
                }
                lastdr = dr;

            }
            foreach (ReportGroupItemsKeys item in list)
            {
                item.kiIr();
            }
            return list;
        }


        /// <summary>
        /// A paraméterként kapott szinttől kezdve vizsgálja, hogy lekérdezésben szereplő fő/aktivitási mezők egyeznek-e
        /// </summary>
        /// <param name="dr">A visgálandó DataRow</param>
        /// <param name="szint">A vizsgálandó szint</param>
        /// <returns></returns>
        private string[] isActiveRecord(DataRow dr,int szint)
        {
            int[] fields = new int[actives.GetLength(0)];
            string column="";
            if (actives != null)
            {
                for (int i = 0; i < actives.GetLength(1); i++)
                {
                    column = actives[0, i];
                    if (Convert.ToBoolean(dr[column]))
                    {
                        fields[i] = 0;
                    }
                    else
                    {
                        fields[i] = 1;
                    }
                }
            }

            int temp=-1;
            string temp_field = "";
            for (int i = 0; i < fields.Length; i++)
            {
                temp = int.Parse(actives[1, i]);
                //Csak a vizsgált szinten elemezzük a továbbiakban
                if ((temp == szint - 1))
                {
                    if (!this.fields.Contains(actives[0,i]))
                    {
                        if (fields[i] == 1)
                        {
                            temp_field += actives[0, i]+",";
                        }

                    }
                }             
            }
            return temp_field.Split(',');
        }

        /// <summary>
        /// Megvizsgálja, hogy a paraméterként megadott DataRow-k hányadik szintig egyeznek meg (ha a 0. szinttől már eltérésn volt, akkor -1 adja vissza)
        /// </summary>
        /// <param name="mit">Melyik DataRow-t vizsgáljuk</param>
        /// <param name="mivel">Amíhhez képest vizsgáljuk</param>
        /// <returns>Ahol az eltérés volt</returns>
        public int compareDataRow(DataRow mit, DataRow mivel)
        {
            //A különböző szintű mezők hash táblába gárosítása. Szerkezete: hashkey=szint, kulcs=lista
            Hashtable talalat_szint_mezok = new Hashtable();
            // Groups the key columns by level: bucket n lists the indexes of the key fields at
            // level n. A level number outside 0 to count-1 has no bucket.
            int alszintek = szintekSzama();
            //Szintek szerinti csoportosítás
            for (int a = 0; a < alszintek; a++)
            {
                talalat_szint_mezok.Add(a, new List<int>());
            }
            // Only columns flagged 1 in the second row of the matrix take part in the comparison;
            // non-key columns may differ freely inside a group.
            for (int a = 0; a < fieldsgroup.GetLength(1); a++)
            {
                if (fieldsgroup[1, a] == 1)
                {
                    ((List<int>)talalat_szint_mezok[fieldsgroup[0, a]]).Add(a);
                }
            }

            for (int szint = 0; szint < talalat_szint_mezok.Count; szint++)
            {
                List<int> fields = (List<int>)talalat_szint_mezok[szint];
                foreach (int fieldnums in fields)
                {
                    if (!mit[this.fields[fieldnums]].ToString().Equals(mivel[this.fields[fieldnums]].ToString()))
                    {
                        // A difference at level szint means the rows share only the levels above
                        // it. This is why level 0 gives -1 and the caller starts a new top-level
                        // node.
                        return szint - 1;
                    }
                }
            }
            return alszintek - 1;
        }

        /// <summary>
        /// Walks down `level` steps, always following the last node's child list, and returns the
        /// list of nodes at that depth. It returns null if a node without data is met on the way.
        /// </summary>
        private List<ReportGroupItemsKeys> getReportGroupNode(List<ReportGroupItemsKeys> list, int level, int akt = 0)
        {
            if (akt == level)
            {
                return list;
            }
            else
            {
                object olddata = list[list.Count - 1].data;
                if (olddata != null)
                {
                    ReportGroupItemsData item = (ReportGroupItemsData)olddata;
                    return getReportGroupNode((List<ReportGroupItemsKeys>)item.tail, level, akt + 1);
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Follows the last child at each level down to the deepest node of the most recent branch.
        /// This is the bottom-level node that receives additional rows.
        /// </summary>
        private ReportGroupItemsKeys getReportGroupLastElement(ReportGroupItemsKeys list)
        {
            object olddata = list.data;
            if (olddata != null)
            {
                ReportGroupItemsData item = (ReportGroupItemsData)olddata;
                object tail = item.tail;
                if (tail != null)
                {
                    List<ReportGroupItemsKeys> tailList = (List<ReportGroupItemsKeys>)tail;
                    return getReportGroupLastElement(tailList[tailList.Count - 1]);
                }
            }
            return list;
        }


        /// <summary>
        /// Builds a full chain of nodes for the row, from the given level to the bottom, and
        /// appends its top node to the list.
        /// </summary>
        public void addListKeyFromDataRow(List<ReportGroupItemsKeys> mihez, DataRow dr, int act_level = 0, int level = 0)
        {
            mihez.Add(addListFromDataRow(dr, act_level, level)[0]);
        }
        public void addListDatFromDataRow(List<ReportGroupItemsKeys> mihez, DataRow dr, int act_level = 0, int level = 0)
        {
            // The chain is built starting at act_level, and the node wanted is its first child at
            // act_level+1. That child is then attached to the child list of mihez's last node.
            ReportGroupItemsKeys ki = addListFromDataRow(dr, act_level, level)[0];
            List<ReportGroupItemsKeys> temp = ((List<ReportGroupItemsKeys>)ki.data.tail);

            string keysText = "";
            foreach (DataRow temp_dr in temp[temp.Count - 1].keys.Rows)
            {
                for (int col = 0; col < temp[temp.Count - 1].keys.Columns.Count; col++)
                {
                    keysText += " ; " + temp_dr[col].ToString() + " ; ";
                }
            }
            ((List<ReportGroupItemsKeys>)mihez[mihez.Count - 1].data.tail).Add(temp[temp.Count - 1]);
        }
        /// <summary>
        /// Creates a one-node chain for one row from act_level down to the bottom level. Each node
        /// gets the row's key columns (keys), non-key columns (data.head) and the recursively built
        /// next level (data.tail). At the bottom level, every column of the level goes into keys
        /// and data is null.
        /// </summary>
        public List<ReportGroupItemsKeys> addListFromDataRow(DataRow dr, int act_level = 0, int level = 0)
        {
            // A level of 0 means the depth is not yet known and is computed from the grouping
            // matrix; deeper calls pass the computed depth on.
            int alszintek = level;
            if (alszintek == 0)
            {
                alszintek = szintekSzama();
            }

            // Naming differs from the node fields: this head becomes the node's keys, and this
            // tail becomes data.head of the node.
            DataTable head = new DataTable();
            DataRow dr_head;
            DataTable tail = new DataTable();
            DataRow dr_tail;


            // For each active column, 0 means the value converts to true (active) and 1 means
            // inactive. The array has one entry per column of the actives matrix: row 0 holds
            // column names and row 1 holds the level numbers.
            int[] active_fields = new int[actives != null ? actives.GetLength(1):0];
            string column = "";
            if (actives != null)
            {
                for (int i = 0; i < actives.GetLength(1); i++)
                {
                    column = actives[0, i];
                    if (Convert.ToBoolean(dr[column]))
                    {
                        active_fields[i] = 0;
                    }
                    else
                    {
                        active_fields[i] = 1;
                    }
                }
            }

            //Mezők beállítása
            for (int i = 0; i < fields.Length; i++)
            {
                //Jelenlegi szint beállítása
                if (fieldsgroup != null && fieldsgroup[0, i] == act_level)
                {
                    // At the bottom level every field of the level is stored with the keys; above
                    // it only key fields are, and the rest go to the non-key table.
                    if (act_level == alszintek - 1 || fieldsgroup[1, i] == 1)
                    {
                        head.Columns.Add(fields[i]);
                    }
                    else
                    {
                        tail.Columns.Add(fields[i]);
                    }

                }
            }
            // True when an activity flag at this level or above is off, unless that flag belongs
            // to the bottom level. Such a node is struck through as a whole. For example, with 3
            // levels, an inactive flag of level 0 marks the nodes of levels 0, 1 and 2, while an
            // inactive flag of level 2 marks none.
            bool nema_ktiv = false;
            int temp=-1;
            for (int i = 0; i < active_fields.Length; i++)
            {
                temp = int.Parse(actives[1, i]);
                if (active_fields[i] == 1)
                {
                    if (act_level >= temp)
                    {
                        if ((temp != alszintek - 1))
                        {
                            //Ha nem az utolsó szinten vagyunk
                            nema_ktiv = true;
                        }
                    }
                }
                // Activity columns are printed only at the bottom level, and only when they are
                // not already among the displayed fields.
                if (act_level == temp)
                {
                    //Az aktive mezők a legalsó szinten jelennek meg
                    if (act_level == alszintek - 1)
                    {
                        if (!fields.Contains(actives[0, i]))
                        {
                            head.Columns.Add(actives[0, i]);
                        }
                    }
                }
            }

            // The new rows follow the same head and non-key split as the columns above.
            dr_head = head.NewRow();
            dr_tail = tail.NewRow();
            for (int i = 0; i < fields.Length; i++)
            {
                if (fieldsgroup != null && fieldsgroup[0, i] == act_level)
                {
                    if (act_level == alszintek - 1 || fieldsgroup[1, i] == 1)
                    {
                        dr_head[fields[i]] = dr[fields[i]];
                    }
                    else
                    {
                        dr_tail[fields[i]] = dr[fields[i]];
                    }


                }
            }
            var temp2 = dr_head.Table.Columns;
            for (int i = 0; i < active_fields.Length; i++)
            {
                temp = int.Parse(actives[1, i]);

                if (act_level == temp)
                {
                    //Az aktive mezők a legalsó szinten jelennek meg
                    if (act_level == alszintek - 1)
                    {
                        if (!fields.Contains(actives[0, i]))
                        {
                            if (active_fields[i] == 1)
                            {
                                // The stored flag is 0 for inactive and 1 for active. getCross
                                // later reads the 0 as a row to strike through.
                                dr_head[actives[0, i]] = 0;
                            }
                            else
                            {
                                dr_head[actives[0, i]] = 1;
                            }
                        }
                    }
                }
            }
            head.Rows.Add(dr_head);
            head.AcceptChanges();

            tail.Rows.Add(dr_tail);
            tail.AcceptChanges();
            List<ReportGroupItemsKeys> res = new List<ReportGroupItemsKeys>();
            List<ReportGroupItemsData> res2 = new List<ReportGroupItemsData>();

            // Above the bottom level, the child list is built recursively for the next level, so
            // each call returns a complete chain down to the bottom.
            if (act_level < alszintek - 1)
            {
                res.Add(new ReportGroupItemsKeys(head, new ReportGroupItemsData(tail, addListFromDataRow(dr, act_level + 1, alszintek), false), nema_ktiv));
            }
            else
            {
                res.Add(new ReportGroupItemsKeys(head, null, nema_ktiv));
            }
            return res;
        }
        //A csoportok szintjének meghatározása
        public int szintekSzama()
        {
            //Szintek számolása
            HashSet<int> szintek = new HashSet<int>();
            // Counts the distinct level numbers. Level values 0, 0, 1, 2 give 3 levels, and the
            // bottom level is then 2.
            for (int a = 0; a < fieldsgroup.GetLength(1); a++)
            {
                szintek.Add(fieldsgroup[0, a]);
            }
            return szintek.Count;
        }

        /// <summary>
        /// Builds the style attribute for a row. mire true means a header or summary row, false a
        /// data row, and cross requests strike-through. Without both style arrays, there is no
        /// style at all.
        /// </summary>
        public string rowStyle(int level, bool mire, bool cross = false, string style_plus = "")
        {
            if (fieldsgroupStyle == null)
            {
                return "";
            }else if (rowsStyleHeadOrData == null)
            {
                return "";
            }
            else if (((mire ? 1 : 2) & rowsStyleHeadOrData[level]) > 0)
            {
                // The level's flag is treated as a bitmask, with 1 for header rows and 2 for data
                // rows. With 3 both get the level's CSS, and data rows that are struck through
                // also get line-through.
                return "Style='" + fieldsgroupStyle[level] + ((!mire && cross) ? "text-decoration:line-through;" : "") + style_plus + "'";
            }
            else if (rowsStyleHeadOrData[level] == 4)
            {
                // Value 4 gives header rows the level's CSS and makes data rows bold instead.
                if (mire)
                {
                    return "Style='" + fieldsgroupStyle[level] + style_plus + "'";
                }
                else
                {
                    return "Style='font-weight:bold;" + ((!mire && cross) ? "text-decoration:line-through;" : "") + style_plus + "'";
                }
            }
            else if (cross)
            {
                // A level without matching styles still marks struck-through rows.
                return "Style='" + ((cross) ? "text-decoration:line-through;" : "") + style_plus + "'";

            }
            else
                return "";
        }

        //Csoporthatárolásnál jönnek a NON BREAK SPACE-K
        public string groupSeparates(int i)
        {
            // Returns the indentation prefix for a nesting depth; depth 2 gives the separator
            // twice.
            string result = "";
            for (int a = 0; a < i; a++)
            {
                result += group_separate;
            }
            return result;
        }

        /// <summary>
        /// Returns the group level of the column with this source name, or -1 when no field has
        /// that name.
        /// </summary>
        public int calcFieldLevel(string filed)
        {
            int result = -1;
            for (int i = 0; i < fields.Length; i++)
            {
                if (fields[i].Equals(filed)){
                    result = i;
                    break;
                }
            }
            if (result > -1) {
                return fieldsgroup[0,result];
            }
            return result;
        }
        /// <summary>
        /// Opens a cell whose width comes from the width grid row i, in mm. With data true it also
        /// adds the alignment chosen in the grid. When the grid has fewer than i+1 rows, the
        /// alignment is omitted.
        /// </summary>
        public string groupFormat(int i, string style_plus = "", bool data = true) {
            if (GridViewWidth.Rows.Count < i + 1)
            {
                data = false;
            } 
            DropDownList ddl = (data) ? (DropDownList)GridViewWidth.Rows[i].Cells[1].Controls[1] : new DropDownList();
            TextBox tmp = (TextBox)GridViewWidth.Rows[i].Cells[0].Controls[1];
            if (data)
            {
                return "<td style='width:" + HttpUtility.HtmlAttributeEncode(tmp.Text) + "mm;" + style_plus + "' align='" + fieldsortname[int.Parse(ddl.Text) - 1] + "'>";
            }
            else {
                return "<td style='width:" + HttpUtility.HtmlAttributeEncode(tmp.Text) + "mm;" + style_plus +"'>";
            }
        }

        /// <summary>
        /// Flat body: one record per source row, in source order, with optional line breaks inside
        /// a record for columns flagged in new_line.
        /// </summary>
        private string groupListKiir()
        {
            //Query lefuttatása, adatbázisból lekérdezés, ha van Commandstring esetén
            DataTable table = generateSource();

            string temp = "<td><table cellpadding='0' cellspacing='0' ><tr>";
            string temp2 = "</tr></table></td>";

            StringBuilder print = new StringBuilder("");
            if (table != null)
            {
                foreach (DataRow dr in table.Rows)
                {
                    print.Append("<tr>");
                    print.Append(temp);
                    string temp3 = "";
                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        bool b = new_line[i];
                        if (b == true)
                        {
                            print.Append(String.Format("{0}</tr> \r\n<tr>{1}", temp2, temp));
                        }

                        // Every column is formatted, including unticked ones, before the selection
                        // check below.
                        string va = formatting(i, dr[fields[i]]);
                        DropDownList ddl = (DropDownList)GridViewWidth.Rows[i].Cells[1].Controls[1];
                        TextBox tmp = (TextBox)GridViewWidth.Rows[i].Cells[0].Controls[1];
                        bool elsoelem = i == 0 && !new_line[i];
                        if (CheckBoxListFields.Items[i].Selected)
                        {
                            // The first column is printed bold unless it starts a new line.
                            // Because data is passed as false, flat cells carry no align
                            // attribute.
                            print.Append(groupFormat(i, ((i == 0 && !b) ? "font-weight:bold;" : "") + (fieldsStyle != null ? fieldsStyle[i] : ""), false) + temp3 + va + "</td>");
                        }
                    }
                    print.Append(temp2);
                    print.Append("</tr> \r\n ");
                }
            }

            return print.ToString();

        }


        /// <summary>
        /// True when at least one ticked column at this level has a non-empty caption. Otherwise
        /// the level's header row would have no text, so it is left out.
        /// </summary>
        private bool mustRow(int level)
        {
            int mindennull = 0;
            for (int i = 0; i < fieldnames.Length; i++)
            {
                if (CheckBoxListFields.Items[i].Selected&&(fieldsgroup[0, i] == level)){
                    mindennull += fieldnames[i].Length;
                }            
            }
            return mindennull > 0;
        }

        /// <summary>
        /// Renders one list of sibling nodes at depth szint. It writes a header row for their
        /// level, then for each node its key rows with its non-key values, then its children one
        /// level deeper, then any summary rows that belong after it.
        /// </summary>
        private string groupListKiir(List<ReportGroupItemsKeys> adatok, int szint = 0)
        {
            string result="";
            int Sorszam = 0;
            string temp = "<td><table cellpadding='0' cellspacing='0' ><tr>";
            string temp2 = "</tr></table></td>";
            // The indentation grows by one separator for each nesting level.
            string temp4 = groupSeparates(szint);


            StringBuilder print = new StringBuilder("");

            // The level is taken from the first key column of the first node, because all siblings
            // share the same column layout. An empty list falls back to level 0.
            int ssz= (adatok.Count==0)?0:calcFieldLevel(adatok[0].keys.Columns[0].ColumnName);
            if (mustRow(ssz))
            {
                print.Append("<tr " + rowStyle(szint, true) + ">");
                print.Append(temp);
                string temp3 = "";
                for (int i = 0; i < fieldnames.Length; i++)
                {

                    bool b = new_line[i];
                    if (b)
                    {
                        print.Append(String.Format("{0}</tr> \r\n<tr " + rowStyle(szint, true) + ">{1}", temp2, temp));
                    }
                    if (CheckBoxListFields.Items[i].Selected&&(fieldsgroup[0, i] == ssz)) {
                        // Header cells show the captions of the ticked columns that belong to this
                        // level, in bold plus any header style.
                        print.Append(groupFormat(i, "font-weight:bold;" + (headerStyle != null ? headerStyle[i] : ""), false) + temp4 + temp3 + fieldnames[i] + "</td>");
                    }
                }
                print.Append(temp2);
                print.Append("</tr>\r\n");
            }

            // Sorszam counts across all rows of all nodes in this list, so numbering continues
            // from one node to the next and restarts in each child list.
            foreach (ReportGroupItemsKeys item in adatok)
            {
                item.kiIr();


                bool cross = item.getCross();

                int Separate_group = 0;
                foreach (DataRow dr in item.keys.Rows)
                {
                    // The spacer row is written once per node, before its first key row, and only
                    // when a height is set for this level.
                    if (getSeparate_group(szint) > 0 && Separate_group==0)
                    {
                        Separate_group++;
                        print.Append(String.Format("<tr style='Height:{0}mm;'><td colspan='40'></td></tr> ", getSeparate_group(szint)));
                    }

                    // Each row is checked on its own, so a bottom-level row with an inactive flag
                    // is struck through even when its node is not.
                    print.Append("<tr " + rowStyle(szint, false,item.getCross(dr,actives)) + ">");
                    print.Append(temp);
                    string temp3 = "";
                    for (int i = 0; i < fieldnames.Length; i++)
                    {
                        bool b = new_line[i];
                        // Only ticked columns that exist in this node's keys are printed, which
                        // keeps other levels' columns out of the row.
                        if (CheckBoxListFields.Items[i].Selected&&item.keys.Columns.Contains(fields[i]))
                        {
                            if (b == true)
                            {
                                print.Append(String.Format("{0}</tr> \r\n<tr "+rowStyle(szint,false)+">{1}", temp2, temp));
                            }
                            string va;
                            // Columns with these exact caption and name pairs show a running
                            // number instead of the source value.
                            if(fieldnames[i].Equals("Sorszám") && fields[i].Equals("sorszam") || fieldnames[i].Equals("Sorsz") && fields[i].Equals("rank"))
                            {
                                va = formatting(i, ++Sorszam);
                            }
                            else {
                                va = formatting(i, dr[fields[i]]);  
                            }
                            print.Append(groupFormat(i, (fieldsStyle != null ? fieldsStyle[i] : ""), true) + temp4 + temp3 + va + "</td>");
                        }
                    }
                    // The node's non-key values are added to the same printed row. They come from
                    // data.head's single row and are repeated on every key row.
                    if (item.data != null)
                    {
                        for (int i = 0; i < fieldnames.Length; i++)
                        {
                            bool b = new_line[i];
                            if (CheckBoxListFields.Items[i].Selected&&item.data.head.Columns.Contains(fields[i]))
                            {
                                if (b == true)
                                {
                                    print.Append(String.Format("{0}</tr> \r\n<tr "+rowStyle(szint,false,false)+">{1}", temp2, temp));
                                }
                                string va = formatting(i, item.data.head.Rows[0][fields[i]]);
                                print.Append(groupFormat(i, (fieldsStyle != null ? fieldsStyle[i] : ""), true) + temp4 + temp3 + va + "</td>");
                            }
                        }
                    }
                    print.Append(temp2);
                    print.Append("</tr>\r\n");
                }
                // Children are rendered right after the node's own rows, one level deeper, so the
                // output follows depth-first order.
                if ((item.data != null) && (item.data.tail != null))
                {
                    print.Append(groupListKiir((List<ReportGroupItemsKeys>)item.data.tail, szint+1));
                }

                /***********Összesítés kezelése***********/

                if (summarys != null)
                {
                    // Only summaries whose level is one below this depth are printed here, after
                    // each node; summaries with level 0 are never printed by this loop.
                    for (int a = 0; a < summarys.Length; a++)
                    {
                        SummaryData data = summarys[a];
                        if (data != null)
                        {
                            if (data.getLevel() > 0 && szint == data.getLevel() - 1)
                            {
                                if(data.getField() != null)
                                {
                                    // Totals the field over the node's descendants. A null result,
                                    // meaning no children, no column or a total of 0 or less,
                                    // means no summary row is printed.
                                    string result2 = getSummary(item, data.getField(), data.getLevel(), szint, data.getHedOrData());
                                    if (result2 != null)
                                    {
                                        int fieldsIndex = -1;
                                        for (int k = 0; k < fields.Length; k++)
                                        {
                                            if (fields[k].Equals(data.getField()))
                                            {
                                                fieldsIndex = k;
                                                break;
                                            }
                                        }
                                        print.Append("<tr " + rowStyle(szint, true) + ">");
                                        print.Append(temp);
                                        // The field's column supplies width and alignment for both
                                        // the label cell and the value cell.
                                        print.Append(groupFormat(fieldsIndex, "border-style:inset; border-width:2px;border-right-width:0px;", true) + temp4 + "Összesen:</td>");
                                        print.Append(groupFormat(fieldsIndex, "border-style:inset; border-width:2px;border-left-width:0px;border-right-width:0px;", true) + temp4 + formatting(fieldsIndex, result2) + "</td>");
                                        if (data.getDebt() != null)
                                        {
                                            print.Append(groupFormat(fieldsIndex, "border-style:inset; border-width:2px;border-right-width:0px;", true) + temp4 + "Hátralék:</td>");
                                            // Remaining amount is the debt column's value on this
                                            // node minus the total; a debt of 1000 and a total of
                                            // 600 print 400. Both values pass through double.Parse
                                            // in the current culture.
                                            print.Append(groupFormat(fieldsIndex, "border-style:inset; border-width:2px;border-left-width:0px;", true) + temp4 + formatting(fieldsIndex, (double.Parse(getItemValue(item, data.getDebt(), data.getHedOrDataDebt()).ToString())- double.Parse(result2)).ToString()) + "</td>");
                                        }
                                        print.Append(temp2);
                                        print.Append("</tr>\r\n");
                                    }
                                } else if (data.getFields() != null)
                                {
                                    
                                    int fieldsIndex = -1;
                                    int aktLevel = data.getLevel();
                                    print.Append("<tr " + rowStyle(data.getLevel(), true) + ">");
                                    print.Append(temp);
                                    // Summary cells start at beginColumn, and each SummaryType
                                    // moves one column to the right.
                                    int fieldIndex = (data.getBeginColumn()!=0) ?data.getBeginColumn():0;
                                    //Alap formázsá kezdőelem
                                    for (int k = 0; k < fieldsgroup.GetLength(1); k++)
                                    {
                                        // Finds the first column that shares the group level of
                                        // the begin column, so padding starts where that level's
                                        // cells start.
                                        if (fieldsgroup[0, k] == fieldsgroup[0, fieldIndex])
                                        {
                                            fieldsIndex = k;
                                            break;
                                        }
                                    }
                                    //Alap formázás a beginColumn előtti celláknak
                                    for (int k = fieldsIndex; k < fieldIndex; k++)
                                    {
                                        // Fills the columns from that first column up to the begin
                                        // column with empty white cells, so the summary values
                                        // line up under their columns.
                                        print.Append(groupFormat(k, "background-color:WHITE;", false) + "</td>");
                                    }
                                    //Egyenkénti formázás a beginColumn után
                                    foreach (SummaryType field in data.getFields())
                                    {
                                        // Locates the summed field's column so that its number or
                                        // date format is used. Width and alignment still come from
                                        // the current summary column.
                                        for (int k = 0; k < fields.Length; k++)
                                        {
                                            if (fields[k].Equals(field.getField()))
                                            {
                                                fieldsIndex = k;
                                                break;
                                            }
                                        }
                                        if (field.getField() != null)
                                        {
                                        string result2 = getSummary(item, field.getField(), data.getLevel(), szint, field.getHedOrData());

                                            // The total is formatted even when getSummary returns
                                            // null, and formatting turns null into an empty cell.
                                            print.Append(groupFormat(fieldIndex, "border-style:inset; border-width:2px;border-left-width:0px;border-right-width:2px;", true) + formatting(fieldsIndex, result2) + "</td>");
                                        }
                                        else
                                        {
                                            print.Append(groupFormat(fieldIndex, "border-style:inset; border-width:2px;border-right-width:0px;", false) + field.getFieldLabel() + "</td>");

                                        }

                                        fieldIndex++;
                                    }
                                    print.Append(temp2);
                                    print.Append("</tr>\r\n");
                                }
                            }
                        }
                    }
                }
            }

            result = print.ToString();

            return result;

        }

        /// <summary>
        /// Summary definitions read by groupListKiir; null or empty means no summary rows. Null
        /// entries are skipped.
        /// </summary>
        public SummaryData[] Summarys
        {
            get { return summarys; }
            set { summarys = value; }
        }


        private SummaryData[] summarys = null;

        /// <summary>
        /// For level &gt; 0 at the matching depth, it sums the field over all descendant tables of
        /// the node. For level 0, it sums the node's own keys or data.head. In every other case it
        /// returns null.
        /// </summary>
        private string getSummary(ReportGroupItemsKeys item, string field, int level, int aktlevel,bool hedOrData)
        {
            if (level > 0)
            {
                if (aktlevel == level - 1)
                {
                    if (item.data != null)
                    {
                        if (item.data.tail != null)
                        {
                            return summField(dataUnion(item, field,hedOrData), field);

                        }
                    }
                }
            }
            else if (level == 0)
            {
                if (hedOrData)
                {
                    return summField(item.keys, field);
                }
                else
                {
                    if (item.data != null)
                    {
                        return summField(item.data.head, field);
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Collects the tables that contain the field from the node's descendants. If the first
        /// child has the field in the chosen part, that part of every child is merged. Otherwise
        /// the search goes one level deeper through each child that has children. Siblings are
        /// assumed to share the first child's layout.
        /// </summary>
        private DataTable dataUnion(ReportGroupItemsKeys item, string field,bool headOrData)
        {
            List<ReportGroupItemsKeys> tailList = (List<ReportGroupItemsKeys>)item.data.tail;
            bool containField = false;
            if (headOrData)
            {
                containField = tailList[0].keys.Columns.Contains(field);
            }
            else
            {
                containField = tailList[0].data.head.Columns.Contains(field);
            }

            DataTable result = null;
            foreach (ReportGroupItemsKeys tempTable in tailList)
            {
                if (containField)
                {
                    if (headOrData)
                    {
                        result = tableUnion(result, tempTable.keys);
                    }
                    else if(tempTable.data != null)
                    {
                        result = tableUnion(result, tempTable.data.head);
                    }                  
                }
                else
                {
                    if (tempTable.data != null && tempTable.data.tail != null)
                    {
                        result = tableUnion(result, dataUnion(tempTable, field, headOrData));
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Adds the values of one column, parsed as double in the current culture; DBNull values
        /// are skipped. A missing column raises an exception whose message lists the table's column
        /// captions.
        /// </summary>
        private string summField(DataTable table, string field)
        {
            if (table == null)
            {
                return null;
            }
            if (table.Columns.Contains(field))
            {
                double sum = 0;
                foreach (DataRow temp in table.Rows)
                {
                    if (temp[field] != DBNull.Value)
                    {
                        sum += double.Parse(temp[field].ToString());
                    }
                    object kiertek = temp[field];
                }
                // A total of 0 or less is returned as null, which suppresses the summary row in
                // groupListKiir.
                if (sum > 0)
                {
                    return sum.ToString();
                }
                else
                {
                    return null;
                }
            }
            else
            {
                string col = "";
                foreach (DataColumn dc in table.Columns)
                {
                    col += dc.Caption;
                }
                throw new Exception(string.Format("A tábla ({0}) nem tartalmaz ilyen oszlopot ({1})", col, field));

            }

        }
        private string countField(DataTable table, string field)
        {
            if (table == null)
            {
                return null;
            }
            return table.Rows.Count.ToString();
        }

        /// <summary>
        /// Returns the field's value from the first row of the node's keys (hedOrData true) or
        /// data.head, as text, or null when that table has no such column.
        /// </summary>
        private object getItemValue(ReportGroupItemsKeys item, string field, bool hedOrData)
        {
            DataTable table = null;
            if (hedOrData)
            {
                if (item.keys != null)
                {
                    table = item.keys;
                }
            }
            else
            {
                if (item.data != null)
                {
                    if (item.data.head != null)
                    {
                        table = item.data.head;
                    }
                }
            }
            if (table.Columns.Contains(field))
            {
                object temp = table.Rows[0][field];
                return temp.ToString();
            }
            return null;

        }
        /// <summary>
        /// Grouped body: fetch the rows, fold them into the grouping tree, then render it from
        /// level 0.
        /// </summary>
        private string getPrintTextGroup()
        {
            //Lekérdezés létrehozása
            DataTable dt = generateSource();
            //csoportosítás
            List<ReportGroupItemsKeys> list = createListFromDataTable(dt);

            string result = "";

            //csoportosított export letisztázása
            result = groupListKiir(list);

            return result;

        }
        /// <summary>
        /// Returns source_table when no command is set. Otherwise the command runs with ORDER BY
        /// appended, so the command text must not end in an ORDER BY of its own.
        /// </summary>
        public DataTable generateSource()
        {
            if (string.IsNullOrEmpty(commandstring))
            {
                return source_table;
            }
            else
            {
                string commandstring_temp = commandstring + getOrderBy();
                try
                {
                    // The parameters are passed as given on every call; the final argument 300000
                    // is handed to the database helper unchanged.
                    return DBFuncs.getValueFromSql<DataTable>(commandstring_temp, parameterek, null, null, null, 300000);
                }
                catch (Exception e)
                {
                    // Admins see the database message together with the full SQL text; other users
                    // get only a generic database-error message.
                    if (WinIKSZ.IsAdminStatic(this.Page))
                    {
                        throw new Exception(string.Format("{0}{1}{2}", e.Message, Environment.NewLine, commandstring_temp));
                    }
                    else
                    {
                        throw new Exception("Adatbázis hiba!");
                    }
                }
            }
        }

        /// <summary>
        /// The first table is copied so that later merges never change a node's own table. Later
        /// tables are merged into the copy; without a primary key, Merge appends their rows.
        /// </summary>
        private DataTable tableUnion(DataTable table, DataTable table2)
        {
            if (table2 != null)
            {
                if (table == null)
                {
                    table = table2.Copy();
                }
                else
                {
                    table.Merge(table2);
                }
            }
            return table;
        }
        /// <summary>
        /// Chooses the output form for a cell. A value that parses as a date is printed as a date
        /// when the column has a date format; other non-null values go through the number format.
        /// Null and DBNull give an empty string. The result is always HTML-encoded.
        /// </summary>
        private string formatting(int field_index, object data)
        {
            String result = String.Empty;
            DateTime time = DateTime.Now;
            // DBNull converts to an empty string, which does not parse as a date.
            bool b = (data == null) ? false : DateTime.TryParse(data.ToString(),out time);

            Constants.DateFormat f = DatumFormat[field_index];
            if ((data != null && data != DBNull.Value) && DatumFormat[field_index] != Constants.DateFormat.NONE && b)
            {
                result = DateFormating(time, field_index);
            }
            else if (data != null && data != DBNull.Value)
            {
                result = NumberFormating(field_index,data);
            }
            else
            {
                result = String.Empty;
            }

            return HttpUtility.HtmlEncode(result);
        }

        /// <summary>
        /// Applies the column's number format; the patterns group digits by three, and the FT
        /// variants add a currency suffix. INT conversions round decimals and fail for values
        /// beyond the int range.
        /// </summary>
        private string NumberFormating(int field_index,object data)
        {
            String result;
            if (number_group[field_index] == NumberFormatType.INT)
            {
                //Elválasztás: 3 jegyenként osztunk el
                result = Extensions.SeparateNumber(Convert.ToInt32(data), "# ### ### ### ##0");
            }else if(number_group[field_index] == NumberFormatType.INTFT)
            {
                result = Extensions.SeparateNumber(Convert.ToInt32(data), "# ### ### ### ##0 Ft");
            }
            else if (number_group[field_index] == NumberFormatType.DOUBLE)
            {
                result = Extensions.SeparateNumber(Convert.ToDouble(data), "# ### ### ### ##0.##");
            }
            else if (number_group[field_index] == NumberFormatType.DOUBLEFT)
            {
                result = Extensions.SeparateNumber(Convert.ToDouble(data), "# ### ### ### ##0.## Ft");
            }
            else
            {
                result = data.ToString();
            }
            return result;
        }
        
        /// <summary>
        /// Converts a date according to the column's format. The month name formats use the current
        /// culture's names, and any other format value gives null.
        /// </summary>
        private string DateFormating(DateTime time,  int field_index)
        {
            string result = null;
            if (DatumFormat[field_index] == Constants.DateFormat.SHORT)
            {
                result = time.ToString("yyyy.MM.dd"); //Rövid dátum
            }
            else if (DatumFormat[field_index] == Constants.DateFormat.DATETIME)
            {
                result = time.ToString("yyyy.MM.dd HH:mm"); //Dátum és idő
            }
            else if (DatumFormat[field_index] == Constants.DateFormat.YEARMONTH)
            {
                result = time.ToString("yyyy.MM");
            }
            else if (DatumFormat[field_index] == Constants.DateFormat.LONGFORMAT)
            {
                result = time.ToString("yyyy. MMM d");
            }
            else if (DatumFormat[field_index] == Constants.DateFormat.LONGFORMATFULL)
            {
                result = time.ToString("yyyy. MMMM d");
            }
            return result;
        }

        #endregion

        /// <summary>
        /// Chrome gets a relative footer and other browsers a fixed one. DataBind runs afterwards,
        /// so binding expressions evaluated then see the new value.
        /// </summary>
        private void SetFooterStyle()
        {
            if (PageAndBrowserFunctions.IsChrome(Page))
                footer_style = "relative";
            else
                footer_style = "fixed";
            DataBind();
        }
    }
}
