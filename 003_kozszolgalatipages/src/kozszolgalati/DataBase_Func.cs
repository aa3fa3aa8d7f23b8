using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using BelneDex;
using BelneDex.Calsses;
using kozszolgalati.pages;

namespace kozszolgalati
{
    /// <summary>
    /// Database helpers of the pages: the menu read from the menu table, and the INSERT/UPDATE/DELETE
    /// commands built from the data-entry controls of the pages' panels.
    /// </summary>
    public class DataBase_Func
    {
        /// <summary>The page that serves the current request (null outside a page request).</summary>
        public Page GetPage()
        {
            return HttpContext.Current == null ? null : HttpContext.Current.Handler as Page;
        }

        /// <summary>
        /// The menu of a module as the masters' XmlDataSource reads it: a root element whose
        /// MenuItem elements (nested as the menu rows hang on each other through ParentID) carry
        /// Text, NavigateUrl (the row's Url with "?ID=" and its MenuID), Tag (the right the item
        /// needs) and MenuID. Only the rows of the module and of the database type (DBTipus is a
        /// bit mask; -1 matches every row) come, and of them those whose right one of the user's
        /// groups holds, or that need none; an admin gets every row. Items under rootID are the
        /// top level.
        /// </summary>
        public string DEV_GetXML(SqlConnection con, Page page, int rootID, string user, string table, int modulID, int dbTipus)
        {
            bool admin = false;
            if (page != null && page.User != null && page.User.Identity.IsAuthenticated)
                admin = global::Fuggvenyek.ConfigAndConnectionFunctions.getCurrentRoleProvider(page).IsUserInRole(page.User.Identity.Name, "Admin");

            int userID;
            if (!Int32.TryParse(user, out userID))
                userID = -1;

            string sql = "SELECT M.MenuID, M.ParentID, RTRIM(LTRIM(M.Text)) AS Text, RTRIM(LTRIM(M.Url)) AS Url, M.Tag " +
                         "FROM [" + table.Replace("]", "]]") + "] M " +
                         "WHERE M.ModulID=@ModulID AND (M.DBTipus IS NULL OR (M.DBTipus & @DBTipus) > 0) " +
                         "AND (@Admin=1 OR M.Tag IS NULL OR EXISTS(SELECT 1 FROM AdmSzerepkor SZ INNER JOIN AdmJogCsop JC ON JC.CsoportID=SZ.CsoportID " +
                         "WHERE SZ.UserID=@UserID AND JC.JogID=M.Tag)) " +
                         "ORDER BY M.ParentID, M.MenuID";

            DataTable rows = global::Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sql, new SqlParameter[] {
                new SqlParameter("@ModulID", modulID),
                new SqlParameter("@DBTipus", dbTipus),
                new SqlParameter("@Admin", admin ? 1 : 0),
                new SqlParameter("@UserID", userID) });

            return BuildMenuXml(rows, rootID);
        }

        /// <summary>
        /// The menu XML from the menu rows (MenuID, ParentID, Text, Url, Tag) in their order. A
        /// group without a page and without an item under it is left out.
        /// </summary>
        public static string BuildMenuXml(DataTable rows, int rootID)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Menu");
            doc.AppendChild(root);

            Dictionary<int, List<DataRow>> children = new Dictionary<int, List<DataRow>>();
            if (rows != null)
            {
                foreach (DataRow row in rows.Rows)
                {
                    int parent = row["ParentID"] == DBNull.Value ? rootID : Convert.ToInt32(row["ParentID"]);
                    if (!children.ContainsKey(parent))
                        children[parent] = new List<DataRow>();
                    children[parent].Add(row);
                }
            }

            addMenuItems(doc, root, children, rootID, new HashSet<int>());
            return doc.OuterXml;
        }

        private static void addMenuItems(XmlDocument doc, XmlElement parent, Dictionary<int, List<DataRow>> children, int parentID, HashSet<int> done)
        {
            if (!children.ContainsKey(parentID))
                return;

            foreach (DataRow row in children[parentID])
            {
                int menuID = Convert.ToInt32(row["MenuID"]);
                // A row that stands under itself, directly or further down, is taken once.
                if (!done.Add(menuID))
                    continue;

                string url = row["Url"] == DBNull.Value ? "" : row["Url"].ToString().Trim();

                XmlElement item = doc.CreateElement("MenuItem");
                item.SetAttribute("Text", row["Text"] == DBNull.Value ? "" : row["Text"].ToString());
                item.SetAttribute("NavigateUrl", url.Length > 0 ? url + "?ID=" + menuID : "");
                item.SetAttribute("Tag", row["Tag"] == DBNull.Value ? "" : row["Tag"].ToString());
                item.SetAttribute("MenuID", menuID.ToString());

                addMenuItems(doc, item, children, menuID, done);

                if (url.Length > 0 || item.HasChildNodes)
                    parent.AppendChild(item);
            }
        }

        #region INSERT / UPDATE / DELETE from the data panels

        /// <summary>The session key under which the id of the last inserted row waits (as the masters name it).</summary>
        private static readonly string SESSION_POSTEDNEWID = "SESSION_POSTEDNEWID";

        /// <summary>DataColumnType/ColumnType of a box whose empty value is written as '' rather than NULL (ColumnTypes.StringNotNullable).</summary>
        private static readonly string COLUMN_STRING_NOT_NULLABLE = ColumnTypes.StringNotNullable.ToString();

        /// <summary>DataColumnType/ColumnType of a money box (ColumnTypes.Money): "1 234,50" is written as 1234.50.</summary>
        private static readonly string COLUMN_MONEY = ColumnTypes.Money.ToString();

        /// <summary>
        /// Inserts a row into table from the panels' controls, with the extra statements before
        /// (after = false) or after it, in one transaction. The new row's identity goes into the
        /// session for the page (SESSION_POSTEDNEWID).
        /// </summary>
        public static void InsertDBPlus(SqlConnection con, Page page, string table, string[] plusSql, bool after, params Panel[] panels)
        {
            InsertDBPlus(con, page, table, plusSql, null, null, after, panels);
        }

        /// <summary>
        /// InsertDBPlus writing only the given fields, with the parameters that the extra
        /// statements use (those named as a field's parameter are the same value and are taken once).
        /// </summary>
        public static void InsertDBPlus(SqlConnection con, Page page, string table, string[] plusSql, List<string> fields, SqlParameterCollection plusParameters, bool after, params Panel[] panels)
        {
            SqlCommand insert = buildInsert(table, fields, writableColumns(con, table), panels);

            SqlParameter newID = new SqlParameter("@DBF_NEWID", SqlDbType.NVarChar, 40) { Direction = ParameterDirection.Output };
            string text = insert.CommandText + "\r\nSET @DBF_NEWID = CONVERT(NVARCHAR(40), SCOPE_IDENTITY());";
            List<SqlParameter> parameters = mergeParameters(insert.Parameters, plusParameters);
            parameters.Add(newID);

            global::Fuggvenyek.DBFuncs.execSqlcon(con, withPlusSql(text, plusSql, after), parameters.ToArray());

            if (page != null && page.Session != null)
                page.Session[SESSION_POSTEDNEWID] = newID.Value == null || newID.Value == DBNull.Value ? "" : newID.Value.ToString();
        }

        /// <summary>
        /// Updates the row of table whose keyName is id from the panels' controls (the key field
        /// itself is not set), with the extra statements before or after, in one transaction. With
        /// no panel only the extra statements run.
        /// </summary>
        public static void UpdateDBPluss(SqlConnection con, int id, string table, string keyName, string[] plusSql = null, bool after = false, string getPersId = null, params Panel[] panels)
        {
            UpdatedTableData[] tables = new UpdatedTableData[] { new UpdatedTableData(id, table, keyName, null) };
            SqlCommand update = buildUpdate(tables, con, panels);
            exec(con, withPlusSql(update.CommandText, plusSql, after), mergeParameters(update.Parameters, null), getPersId);
        }

        /// <summary>UpdateDBPluss for several tables at once, each with its key and its fields, in one transaction.</summary>
        public static void UpdateDBPlus(SqlConnection con, UpdatedTableData[] tables, string[] plusSql, bool after, string getPersId, params Panel[] panels)
        {
            SqlCommand update = buildUpdate(tables, con, panels);
            exec(con, withPlusSql(update.CommandText, plusSql, after), mergeParameters(update.Parameters, null), getPersId);
        }

        /// <summary>Runs the given delete with the extra statements before or after it, in one transaction.</summary>
        public static void DeleteDBPluss(SqlConnection con, string deleteSql, string[] plusSql, bool after)
        {
            exec(con, withPlusSql(deleteSql, plusSql, after), null, null);
        }

        /// <summary>Runs the batch in one transaction (DBFuncs.execSqlcon); an empty batch does nothing.</summary>
        private static void exec(SqlConnection con, string sql, List<SqlParameter> parameters, string user)
        {
            if (string.IsNullOrWhiteSpace(sql))
                return;
            global::Fuggvenyek.DBFuncs.execSqlcon(con, sql, parameters == null ? null : parameters.ToArray(), CommandType.Text, user);
        }

        /// <summary>
        /// The INSERT of table from the panels' controls, not run: "INSERT INTO table (f1,f2) VALUES
        /// (@f1,@f2);", each value in the parameter named after its field. plusFields/plusValues
        /// are columns and SQL values put after the controls' ones; user is the recorder's login
        /// name, which the command does not carry.
        /// </summary>
        public static SqlCommand InsertSQlCommand(string table, string user, string plusFields, string plusValues, List<string> fields, params Panel[] panels)
        {
            SqlCommand cmd = buildInsert(table, fields, null, panels);
            if (!string.IsNullOrEmpty(plusFields) && !string.IsNullOrEmpty(plusValues))
            {
                cmd.CommandText = cmd.CommandText.Replace(") VALUES (", "," + plusFields + ") VALUES (");
                cmd.CommandText = cmd.CommandText.Substring(0, cmd.CommandText.Length - 2) + "," + plusValues + ");";
            }
            return cmd;
        }

        /// <summary>The UPDATE of each table from the panels' controls, not run.</summary>
        public static SqlCommand updateSqlComman(UpdatedTableData[] tables, params Panel[] panels)
        {
            return buildUpdate(tables, null, panels);
        }

        /// <summary>
        /// Loads the first row of selectCommand into the panels' controls of table (their OldValue
        /// too); with no row their controls are emptied.
        /// </summary>
        public static void Select_LoadContent_Controls(SqlConnection con, Panel[] panels, string selectCommand, string user, InterfaceMaster master, string table)
        {
            DataTable dt = global::Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, selectCommand, null, "COLUMN1", null, user);
            foreach (Control c in dataControls(table, null, null, panels))
            {
                string field = ((InterfaceControls)c).Field;
                object value = dt != null && dt.Rows.Count > 0 && dt.Columns.Contains(field) ? dt.Rows[0][field] : null;
                if (value != null || dt == null || dt.Rows.Count == 0)
                {
                    setValue(con, c, value);
                    ((InterfaceControls)c).OldValue = value == null ? null : value.ToString();
                }
            }
        }

        internal static SqlCommand buildInsert(string table, List<string> fields, ICollection<string> writable, Panel[] panels)
        {
            SqlCommand cmd = new SqlCommand();
            List<string> names = new List<string>(), pars = new List<string>();
            foreach (Control c in dataControls(table, fields, writable, panels))
            {
                string field = ((InterfaceControls)c).Field;
                names.Add(field);
                pars.Add("@" + field);
                cmd.Parameters.AddWithValue("@" + field, fieldValue(c));
            }
            cmd.CommandText = names.Count == 0 ? string.Format("INSERT INTO {0} DEFAULT VALUES;", table)
                : string.Format("INSERT INTO {0} ({1}) VALUES ({2});", table, string.Join(",", names), string.Join(",", pars));
            return cmd;
        }

        /// <summary>
        /// One UPDATE per table that has a control to write: "UPDATE table SET f1=@f1 WHERE
        /// key=@KEY0;". A field of two tables is one parameter, since one control gives it.
        /// </summary>
        internal static SqlCommand buildUpdate(UpdatedTableData[] tables, SqlConnection con, Panel[] panels)
        {
            SqlCommand cmd = new SqlCommand();
            string text = "";
            // Without a control there is nothing to set (nor a table schema to read).
            for (int t = 0; panels != null && panels.Length > 0 && t < tables.Length; t++)
            {
                UpdatedTableData data = tables[t];
                List<string> sets = new List<string>();
                List<string> fields = data.Fields == null ? null : data.Fields.ToList();
                foreach (Control c in dataControls(data.TableName, fields, writableColumns(con, data.TableName), panels))
                {
                    string field = ((InterfaceControls)c).Field;
                    if (field.Equals(data.PrimaryIDName, StringComparison.OrdinalIgnoreCase))
                        continue;
                    sets.Add(field + "=@" + field);
                    if (!cmd.Parameters.Contains("@" + field))
                        cmd.Parameters.AddWithValue("@" + field, fieldValue(c));
                }
                if (sets.Count == 0)
                    continue;
                cmd.Parameters.AddWithValue("@KEY" + t, data.PrimaryID);
                text += string.Format("UPDATE {0} SET {1} WHERE {2}=@KEY{3};\r\n", data.TableName, string.Join(",", sets), data.PrimaryIDName, t);
            }
            cmd.CommandText = text;
            return cmd;
        }

        /// <summary>The writable columns of the table (not identity, computed or read-only); null without a connection.</summary>
        private static ICollection<string> writableColumns(SqlConnection con, string table)
        {
            if (con == null)
                return null;
            DataTable schema = new DataTable();
            using (SqlCommand sc = new SqlCommand("SELECT TOP 0 * FROM " + table, con))
            {
                new SqlDataAdapter(sc).FillSchema(schema, SchemaType.Source);
            }
            return new HashSet<string>(schema.Columns.Cast<DataColumn>().Where(col => !col.AutoIncrement && !col.ReadOnly).Select(col => col.ColumnName),
                StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The controls with a Field in the panels (not searched inside them): with a field list the
        /// controls of those fields, otherwise those whose Table is empty or the table; of a field
        /// the first control; only writable columns when these are known.
        /// </summary>
        internal static List<Control> dataControls(string table, List<string> fields, ICollection<string> writable, Panel[] panels)
        {
            HashSet<string> only = fields == null ? null : new HashSet<string>(fields, StringComparer.OrdinalIgnoreCase);
            return (panels ?? new Panel[0]).Where(p => p != null).SelectMany(p => fieldControls(p)).Where(c =>
            {
                InterfaceControls ic = (InterfaceControls)c;
                if (only != null ? !only.Contains(ic.Field) : !(string.IsNullOrEmpty(ic.Table) || ic.Table.Equals(table, StringComparison.OrdinalIgnoreCase)))
                    return false;
                return writable == null || writable.Contains(ic.Field);
            }).GroupBy(c => ((InterfaceControls)c).Field, StringComparer.OrdinalIgnoreCase).Select(g => g.First()).ToList();
        }

        /// <summary>The data controls (those with a Field) anywhere under root.</summary>
        internal static IEnumerable<Control> fieldControls(Control root)
        {
            foreach (Control c in root.Controls)
            {
                InterfaceControls ic = c as InterfaceControls;
                if (ic != null && !string.IsNullOrEmpty(ic.Field))
                    yield return c;
                else
                    foreach (Control inner in fieldControls(c))
                        yield return inner;
            }
        }

        /// <summary>
        /// The value a control gives its field: a pair box its id, a three-state box NULL/1/0, a list
        /// its selected value, a text box its text; empty is NULL, '' for a not nullable string box,
        /// and a money box's text is a number.
        /// </summary>
        internal static object fieldValue(Control c)
        {
            string text;
            if (c is TextBoxInPairs) text = ((TextBoxInPairs)c).TextId;
            else if (c is GraphicalCheckBox)
            {
                CheckState state = ((GraphicalCheckBox)c).CheckState;
                return state == CheckState.Indeterminate ? DBNull.Value : (object)(state == CheckState.Checked ? 1 : 0);
            }
            else if (c is ListControl) text = ((ListControl)c).SelectedValue;
            else if (c is ICheckBoxControl) return ((ICheckBoxControl)c).Checked ? 1 : 0;
            else if (c is ITextControl) text = ((ITextControl)c).Text;
            else return DBNull.Value;

            TextBoxDB box = c as TextBoxDB;
            if (string.IsNullOrEmpty(text))
                return box != null && (box.DataColumnType == COLUMN_STRING_NOT_NULLABLE || box.ColumnType == COLUMN_STRING_NOT_NULLABLE) ? (object)"" : DBNull.Value;
            if (box != null && (box.DataColumnType == COLUMN_MONEY || box.ColumnType == COLUMN_MONEY))
            {
                decimal d;
                if (decimal.TryParse(new string(text.Where(ch => !char.IsWhiteSpace(ch)).ToArray()).Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                    return d;
            }
            return text;
        }

        /// <summary>Shows a column value in a data control (MasterControl loads its panels with it too).</summary>
        internal static void setValue(SqlConnection con, Control c, object value)
        {
            string text = value == null || value == DBNull.Value ? "" :
                value is DateTime ? ((DateTime)value).ToString("yyyy.MM.dd") :
                value is bool ? ((bool)value ? "1" : "0") : value.ToString();
            if (c is TextBoxInPairs)
            {
                TextBoxInPairs pairs = (TextBoxInPairs)c;
                if (text.Length > 0) pairs.loadData(con, text); else pairs.resetData();
            }
            else if (c is ListControl)
            {
                ListControl list = (ListControl)c;
                ListItem item = list.Items.FindByValue(text);
                list.ClearSelection();
                if (item != null) item.Selected = true;
            }
            else if (c is GraphicalCheckBox)
            {
                GraphicalCheckBox box = (GraphicalCheckBox)c;
                box.CheckState = text.Length == 0 && box.ThreeState ? CheckState.Indeterminate :
                    text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase) ? CheckState.Checked : CheckState.Unchecked;
            }
            else if (c is ICheckBoxControl) ((ICheckBoxControl)c).Checked = text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            else if (c is ITextControl) ((ITextControl)c).Text = text;
        }

        /// <summary>The statement with the extra statements before it, or after it when after is set.</summary>
        internal static string withPlusSql(string sql, string[] plusSql, bool after)
        {
            string plus = plusSql == null ? "" : string.Join("\r\n", plusSql.Where(x => !string.IsNullOrEmpty(x)));
            if (plus.Length == 0)
                return sql;
            return after ? sql + "\r\n" + plus : plus + "\r\n" + sql;
        }

        /// <summary>Copies of the parameters of both collections (a parameter belongs to one command), each name once.</summary>
        private static List<SqlParameter> mergeParameters(SqlParameterCollection first, SqlParameterCollection second)
        {
            List<SqlParameter> ret = new List<SqlParameter>();
            foreach (SqlParameterCollection coll in new[] { first, second })
            {
                if (coll == null)
                    continue;
                foreach (SqlParameter p in coll)
                {
                    if (!ret.Any(x => x.ParameterName.Equals(p.ParameterName, StringComparison.OrdinalIgnoreCase)))
                        ret.Add((SqlParameter)((ICloneable)p).Clone());
                }
            }
            return ret;
        }

        #endregion
    }
}
