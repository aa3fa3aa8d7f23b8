using BelneDex;
using BelneDex.Calsses;
using kozszolgalati.Classes;
using kozszolgalati.pages.UserControls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages
{
    /// <summary>
    /// Temporary tables of the pages: the rows of a child table kept in a DataTable until the parent record
    /// is saved, the controls that show them, and the panels whose controls are copied onto another panel.
    /// </summary>
    public static partial class TempTables
    {
        /// <summary>
        /// The text of the list item that stands for a stored value whose list entry is no longer active.
        /// </summary>
        public const string NoneActiveItem = "Nem Aktív elem";

        private static readonly CultureInfo HU = CultureInfo.GetCultureInfo("hu-HU");
        private static readonly string[] DateFormats = { "yyyy.MM.dd", "yyyy.MM.dd.", "yyyy.MM.dd HH:mm:ss", "yyyy.MM.dd. HH:mm:ss", "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss" };

        #region panel a panelbe
        /// <summary>
        /// Marks the place a borrowed control came from, with its value as it was when it was borrowed.
        /// </summary>
        private sealed class CopyMark : PlaceHolder
        {
            internal object[] Saved;
        }

        /// <summary>
        /// Moves the controls of the panel "from" into the panel "to", so that what reads and fills "to" (the
        /// master control) works on them too. With fields the data controls at any depth of "from" are moved
        /// one by one (the panel of a user control); without it the direct children of "from" are moved.
        /// Each moved control leaves a mark at its place: From holds the marks, To the moved controls, and
        /// removeControls puts them back.
        /// </summary>
        public static void copyPanelToPanel(Panel from, Panel to, bool fields, out List<Control> From, out List<Control> To)
        {
            From = new List<Control>();
            To = new List<Control>();
            if (from == null || to == null) return;

            List<Control> moved = fields ? fieldControls(from).ToList() : from.Controls.Cast<Control>().ToList();
            foreach (Control c in moved)
            {
                Control parent = c.Parent;
                CopyMark mark = new CopyMark { Saved = saveValue(c) };
                int index = parent.Controls.IndexOf(c);
                parent.Controls.Remove(c);
                parent.Controls.AddAt(index, mark);
                to.Controls.Add(c);
                From.Add(mark);
                To.Add(c);
            }
        }

        /// <summary>
        /// Puts the controls that copyPanelToPanel moved back to their places. With KellMentes the values they
        /// got while borrowed (a loaded record) stay; without it they get back the values they had when
        /// they were borrowed.
        /// </summary>
        public static void removeControls(List<Control> From, List<Control> To, Panel to, bool KellMentes)
        {
            if (From == null || To == null) return;
            for (int i = 0; i < From.Count && i < To.Count; i++)
            {
                Control mark = From[i], c = To[i];
                Control parent = mark.Parent;
                if (c.Parent != null) c.Parent.Controls.Remove(c);
                if (parent == null)
                {
                    continue;
                }
                int index = parent.Controls.IndexOf(mark);
                parent.Controls.RemoveAt(index);
                parent.Controls.AddAt(index, c);
                if (!KellMentes && mark is CopyMark)
                {
                    restoreValue(c, ((CopyMark)mark).Saved);
                }
            }
            From.Clear();
            To.Clear();
        }

        private static object[] saveValue(Control c)
        {
            if (c is TextBoxInPairs) return new object[] { ((TextBoxInPairs)c).TextId, ((TextBoxInPairs)c).Text };
            if (c is GraphicalCheckBox) return new object[] { ((GraphicalCheckBox)c).CheckState };
            if (c is ListControl) return new object[] { ((ListControl)c).SelectedValue };
            if (c is ICheckBoxControl) return new object[] { ((ICheckBoxControl)c).Checked };
            if (c is ITextControl) return new object[] { ((ITextControl)c).Text };
            // A container: the values of its data controls, in order.
            return fieldControls(c).Select(f => (object)saveValue(f)).ToArray();
        }

        private static void restoreValue(Control c, object[] saved)
        {
            if (saved == null) return;
            if (c is TextBoxInPairs) { ((TextBoxInPairs)c).TextId = (string)saved[0]; ((TextBoxInPairs)c).Text = (string)saved[1]; }
            else if (c is GraphicalCheckBox) ((GraphicalCheckBox)c).CheckState = (CheckState)saved[0];
            else if (c is ListControl) selectValue((ListControl)c, (string)saved[0], false);
            else if (c is ICheckBoxControl) ((ICheckBoxControl)c).Checked = (bool)saved[0];
            else if (c is ITextControl) ((ITextControl)c).Text = (string)saved[0];
            else
            {
                List<Control> inner = fieldControls(c).ToList();
                for (int i = 0; i < inner.Count && i < saved.Length; i++) restoreValue(inner[i], (object[])saved[i]);
            }
        }

        /// <summary>
        /// Empties the data controls of the panels (null ones are skipped).
        /// </summary>
        public static void clearPanelsContent(params Panel[] panels)
        {
            foreach (Panel panel in panels)
            {
                if (panel != null)
                {
                    Controls_Muveletek.ControlDefaultRecursive(panel, 1);
                }
            }
        }
        #endregion

        #region control <-> érték
        /// <summary>
        /// The data controls (InterfaceControls with a Field) at any depth under root; a data control is not
        /// descended into.
        /// </summary>
        private static IEnumerable<Control> fieldControls(Control root)
        {
            foreach (Control c in root.Controls)
            {
                InterfaceControls ic = c as InterfaceControls;
                if (ic != null && !string.IsNullOrEmpty(ic.Field))
                {
                    yield return c;
                }
                else if (!(c is CopyMark))
                {
                    foreach (Control inner in fieldControls(c)) yield return inner;
                }
            }
        }

        /// <summary>
        /// The control that holds the value: the list of a drop-down user control, the text box of an input
        /// user control, the pair box of a pairs user control, else the control itself.
        /// </summary>
        private static Control valueControl(Control c)
        {
            if (c is InputDropDown) return ((InputDropDown)c).GetControl;
            if (c is InputDropDownSimple) return ((InputDropDownSimple)c).GetControl;
            if (c is IInputPairsControl) return ((IInputPairsControl)c).GetPairs;
            if (c is IInputControls) return ((IInputControls)c).GetTextBoxDB;
            return c;
        }

        /// <summary>
        /// The text a stored value shows in a box: a date as yyyy.MM.dd, a bool as 1/0, a decimal without its
        /// trailing zeros.
        /// </summary>
        private static string valueText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (value is DateTime) return ((DateTime)value).ToString("yyyy.MM.dd");
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is decimal) return ((decimal)value).ToString("G29");
            return value.ToString();
        }

        private static void selectValue(ListControl list, string val, bool noneActive)
        {
            list.ClearSelection();
            if (string.IsNullOrEmpty(val))
            {
                if (list.Items.Count > 0) list.SelectedIndex = 0;
                return;
            }
            ListItem item = list.Items.FindByValue(val);
            if (item == null && noneActive)
            {
                // A stored value that is no longer among the items shows as the inactive entry and keeps its value.
                ListItem old = list.Items.FindByText(NoneActiveItem);
                if (old != null) list.Items.Remove(old);
                item = new ListItem(NoneActiveItem, val);
                list.Items.Add(item);
            }
            if (item != null) item.Selected = true;
        }

        /// <summary>
        /// Puts row[field] into the control. A list whose items lack the value gets the NoneActiveItem entry
        /// with it when noneActive is set, otherwise it stays unselected. A pair box takes its text from the
        /// row's FieldText column, or looks it up through con.
        /// </summary>
        public static void setControl(SqlConnection con, DataRow row, string field, Control control, bool noneActive = false)
        {
            object value = row[field];
            Control c = valueControl(control);
            if (c is TextBoxInPairs)
            {
                TextBoxInPairs pairs = (TextBoxInPairs)c;
                string id = valueText(value);
                if (id.Length == 0) pairs.resetData();
                else if (!string.IsNullOrEmpty(pairs.FieldText) && row.Table.Columns.Contains(pairs.FieldText))
                {
                    pairs.TextId = id;
                    pairs.Text = valueText(row[pairs.FieldText]);
                }
                else if (con != null) pairs.loadData(con, id);
                else pairs.TextId = id;
            }
            else if (c is GraphicalCheckBox)
            {
                GraphicalCheckBox box = (GraphicalCheckBox)c;
                string text = valueText(value);
                box.CheckState = text.Length == 0 && box.ThreeState ? CheckState.Indeterminate :
                    text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase) ? CheckState.Checked : CheckState.Unchecked;
            }
            else
            {
                SetControl(c, valueText(value), noneActive);
            }
        }

        /// <summary>
        /// Puts a value into a list (selecting it), a check box (1/true) or a text box.
        /// </summary>
        public static void SetControl(Control control, string value, bool noneActive = true)
        {
            Control c = valueControl(control);
            if (c is ListControl) selectValue((ListControl)c, value, noneActive);
            else if (c is ICheckBoxControl) ((ICheckBoxControl)c).Checked = value == "1" || "true".Equals(value, StringComparison.OrdinalIgnoreCase);
            else if (c is ITextControl) ((ITextControl)c).Text = value ?? "";
        }
        #endregion

        #region temp tábla
        /// <summary>
        /// A value (text from a control) as the column's type; empty text is DBNull.
        /// </summary>
        private static object columnValue(DataColumn column, object value)
        {
            if (value == null || value == DBNull.Value) return DBNull.Value;
            Type type = column.DataType;
            if (type.IsInstanceOfType(value)) return value;
            string text = value.ToString().Trim();
            if (text.Length == 0) return DBNull.Value;
            if (type == typeof(string)) return value.ToString();
            if (type == typeof(bool)) return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (type == typeof(DateTime))
            {
                DateTime date;
                if (DateTime.TryParseExact(text, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)) return date;
                return DateTime.Parse(text, HU);
            }
            if (type == typeof(decimal) || type == typeof(double) || type == typeof(float) || type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte))
            {
                // Hungarian numbers: a comma as the decimal sign and spaces between the thousands.
                text = text.Replace(" ", "").Replace("\u00a0", "").Replace(',', '.');
                return Convert.ChangeType(decimal.Parse(text, NumberStyles.Number, CultureInfo.InvariantCulture), type, CultureInfo.InvariantCulture);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds a row to the temp table from the data controls of the panels: the value of each control to the
        /// column of its Field, the shown text of a list to its DataTextField column, the text of a pair box
        /// to its FieldText column. The key column (ExtendedProperties["ID"]) numbers itself. The new row is
        /// the last one.
        /// </summary>
        public static DataTable TempTable_Add_NewRow(DataTable table, params Panel[] panels)
        {
            DataRow row = table.NewRow();
            string id = table.ExtendedProperties["ID"] == null ? null : table.ExtendedProperties["ID"].ToString();
            HashSet<string> done = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Panel panel in panels.Where(p => p != null))
            {
                foreach (Control c in fieldControls(panel))
                {
                    string field = ((InterfaceControls)c).Field;
                    if (done.Contains(field)) continue;
                    done.Add(field);
                    setColumn(row, field, id, DataBase_Func.fieldValue(c));
                    if (c is ListControl && !string.IsNullOrEmpty(((ListControl)c).DataTextField))
                    {
                        ListItem item = ((ListControl)c).SelectedItem;
                        setColumn(row, ((ListControl)c).DataTextField, id, item == null || item.Value.Length == 0 ? null : item.Text);
                    }
                    else if (c is TextBoxInPairs && !string.IsNullOrEmpty(((TextBoxInPairs)c).FieldText))
                    {
                        setColumn(row, ((TextBoxInPairs)c).FieldText, id, ((TextBoxInPairs)c).Text);
                    }
                }
            }
            table.Rows.Add(row);
            return table;
        }

        private static void setColumn(DataRow row, string column, string id, object value)
        {
            DataColumn col = row.Table.Columns[column];
            if (col == null || col.ReadOnly || col.AutoIncrement || column.Equals(id, StringComparison.OrdinalIgnoreCase)) return;
            row[col] = columnValue(col, value);
        }

        /// <summary>
        /// Fills the data controls of the panel from a row of the temp table: the row whose idName column is
        /// selectedId, or with no selectedId the first row that is not deleted. With no table the row is read
        /// by selectCommand (with @ID = selectedId). With tableName only the controls of that Table are filled.
        /// An empty recorder box gets the user.
        /// </summary>
        public static void Select_LoadContent_Controls(SqlConnection con, Panel panel, DataTable table, string selectedId, string idName,
            string user, string fkid, InterfaceMaster master, string selectCommand, string tableName)
        {
            if (table == null && selectCommand != null)
            {
                table = new DataTable();
                using (SqlCommand cmd = new SqlCommand(selectCommand, con))
                {
                    cmd.Parameters.AddWithValue("@ID", (object)selectedId ?? DBNull.Value);
                    new SqlDataAdapter(cmd).Fill(table);
                }
            }
            if (table == null) return;
            DataRow row = table.Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted &&
                (selectedId == null || idName == null || r[idName].ToString() == selectedId));
            if (row == null) return;

            foreach (Control c in fieldControls(panel).ToList())
            {
                InterfaceControls ic = (InterfaceControls)c;
                if (tableName != null && !tableName.Equals(ic.Table, StringComparison.OrdinalIgnoreCase)) continue;
                if (table.Columns.Contains(ic.Field))
                {
                    setControl(con, row, ic.Field, c, true);
                }
                if (c is TextBoxDB && ((TextBoxDB)c).RogzitoID && ((TextBoxDB)c).Text.Length == 0)
                {
                    ((TextBoxDB)c).Text = user;
                }
            }
        }

        /// <summary>
        /// Sets the controls of the panel to their defaults, a recorder box to the user.
        /// </summary>
        public static void Select_ResetContent_Controls(Panel panel, string user, string fkid, InterfaceMaster master)
        {
#pragma warning disable CS0618
            Controls_Muveletek.ControlDefault(null, panel, 1, user, master, fkid);
#pragma warning restore CS0618
        }

        /// <summary>
        /// INSERT statements for the rows of the table that are not deleted, into the given columns
        /// ("a,b,c"), with the values written as SQL literals. For whole tables that are copied at once
        /// (a caller runs the text as it is, without parameters).
        /// </summary>
        public static string Dynamic_Insert_Gen_DataTable(DataTable table, string tableName, string fields)
        {
            string[] columns = fields.Split(',').Select(f => f.Trim()).Where(f => f.Length > 0).ToArray();
            StringBuilder sql = new StringBuilder();
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                sql.Append("INSERT INTO ").Append(tableName).Append(" (").Append(string.Join(",", columns)).Append(") VALUES (")
                   .Append(string.Join(",", columns.Select(c => sqlLiteral(row[c])))).Append(");");
            }
            return sql.ToString();
        }

        /// <summary>
        /// A value as an SQL Server literal: NULL, 1/0, a number in invariant form, a date in ISO form, a
        /// string in N'' with its quotes doubled, binary as 0x.
        /// </summary>
        private static string sqlLiteral(object value)
        {
            if (value == null || value == DBNull.Value) return "NULL";
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
            if (value is byte[]) return "0x" + BitConverter.ToString((byte[])value).Replace("-", "");
            if (value is decimal || value is double || value is float || value is int || value is long || value is short || value is byte)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            return "N'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
        }
        #endregion

        #region SqlData
        /// <summary>
        /// The fields of a table read from the data controls of a panel, with their parameters, for an INSERT
        /// or UPDATE of that table.
        /// </summary>
        public class SqlData
        {
            /// <summary>The column names.</summary>
            public List<string> Field = new List<string>();
            /// <summary>The parameter name of each column ("@" + column).</summary>
            public List<string> FieldText = new List<string>();
            /// <summary>The parameters with the values.</summary>
            public List<SqlParameter> Par = new List<SqlParameter>();

            /// <summary>
            /// Adds to data (a new one when null) each data control under panel, at any depth, whose Table is
            /// table: its Field, "@"+Field and the parameter with its value. A field that is already there
            /// stays as it is.
            /// </summary>
            public static SqlData dataGenerateRecursive(Control panel, string table, SqlData data = null)
            {
                if (data == null) data = new SqlData();
                foreach (Control c in fieldControls(panel))
                {
                    InterfaceControls ic = (InterfaceControls)c;
                    if (!string.Equals(ic.Table, table, StringComparison.OrdinalIgnoreCase) || data.Field.Contains(ic.Field)) continue;
                    data.Field.Add(ic.Field);
                    data.FieldText.Add("@" + ic.Field);
                    data.Par.Add(new SqlParameter("@" + ic.Field, DataBase_Func.fieldValue(c)));
                }
                return data;
            }

            /// <summary>
            /// A new SqlData with the fields of this one, then those of other that this one lacks.
            /// </summary>
            public SqlData union(SqlData other)
            {
                SqlData data = new SqlData();
                foreach (SqlData d in new[] { this, other })
                {
                    if (d == null) continue;
                    for (int i = 0; i < d.Field.Count; i++)
                    {
                        if (data.Field.Contains(d.Field[i])) continue;
                        data.Field.Add(d.Field[i]);
                        data.FieldText.Add(d.FieldText[i]);
                        SqlParameter p = d.Par.FirstOrDefault(x => x.ParameterName == d.FieldText[i]);
                        if (p != null) data.Par.Add(p);
                    }
                    // Parameters that belong to no field (a where value) go along too.
                    foreach (SqlParameter p in d.Par)
                    {
                        if (!data.Par.Any(x => x.ParameterName == p.ParameterName)) data.Par.Add(p);
                    }
                }
                return data;
            }

            /// <summary>
            /// Drops the fields and their parameters.
            /// </summary>
            public void remove(params string[] fields)
            {
                foreach (string f in fields)
                {
                    int i = Field.IndexOf(f);
                    if (i < 0) continue;
                    string name = FieldText[i];
                    Field.RemoveAt(i);
                    FieldText.RemoveAt(i);
                    Par.RemoveAll(p => p.ParameterName == name);
                }
            }

            /// <summary>
            /// The parameter keeps its place but carries no value (NULL).
            /// </summary>
            public void clearParamValue(string parameterName)
            {
                foreach (SqlParameter p in Par.Where(p => p.ParameterName == parameterName))
                {
                    p.Value = DBNull.Value;
                }
            }

            public string getSQLInsert(string table)
            {
                return string.Format("INSERT INTO {0} ({1}) VALUES ({2});", table, string.Join(",", Field), string.Join(",", FieldText));
            }

            /// <summary>
            /// UPDATE of the fields in the row whose idField is idValue; idValue goes as a parameter
            /// ("@" + table + "_" + idField) that is added to Par. No fields: no statement.
            /// </summary>
            public string getSQLUpdate(string table, string idField, string idValue)
            {
                if (Field.Count == 0) return "";
                string idPar = "@" + table + "_" + idField;
                Par.RemoveAll(p => p.ParameterName == idPar);
                Par.Add(new SqlParameter(idPar, string.IsNullOrEmpty(idValue) ? (object)DBNull.Value : idValue));
                return string.Format("UPDATE {0} SET {1} WHERE {2}={3};", table,
                    string.Join(",", Field.Select((f, i) => f + "=" + FieldText[i])), idField, idPar);
            }
        }
        #endregion
    }
}
