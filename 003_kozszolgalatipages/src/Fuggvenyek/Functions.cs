using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.SessionState;
using System.Configuration.Provider;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Fuggvenyek
{
    //---------------[[ Adatbázis funkciók - alap part ]]---------------//
    #region DBFuncs

    /// <summary>
    /// Database helpers. The connection string is the one named in the session (SESSION_CONNS,
    /// set at login), read from web.config's connectionStrings.
    /// </summary>
    public class DBFuncs
    {
        /// <summary>The session key under which the login stores the connection name.</summary>
        public static readonly string SESSION_CONNS = "SESSION_CONNS";

        /// <summary>
        /// The connection string of the current user's database: the entry of web.config's
        /// connectionStrings named in the session. Without a session or name the first entry is
        /// used, as the login page does before a database is chosen.
        /// </summary>
        public static string ConnS_Func_Ret()
        {
            string name = null;
            HttpContext ctx = HttpContext.Current;
            // HttpContext.Current is null outside a request, and Session is null for handlers
            // without session state. Either way the name stays null and the first entry is taken.
            if (ctx != null && ctx.Session != null && ctx.Session[SESSION_CONNS] != null)
                name = ctx.Session[SESSION_CONNS].ToString();
            // A name that is not in connectionStrings is treated as if there were no name.
            ConnectionStringSettings settings = (name == null) ? null : ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
            {
                if (ConfigurationManager.ConnectionStrings.Count == 0)
                    return null;
                // Unless web.config clears them, the collection also holds the entries inherited
                // from machine.config, so index 0 is the first entry of the merged list.
                settings = ConfigurationManager.ConnectionStrings[0];
            }
            // Returns null only when there is no connection string at all.
            return settings.ConnectionString;
        }

        public static string ConnS()
        {
            return ConnS_Func_Ret();
        }

        /// <summary>The database (initial catalog) of the current connection.</summary>
        public static string getDBName()
        {
            return new SqlConnectionStringBuilder(ConnS_Func_Ret()).InitialCatalog;
        }

        /// <summary>
        /// The document-template database's connection string: the connection name the login
        /// stores in the session under SESSION_IRATCONNECTION.
        /// </summary>
        public static string GetIratmintaConnectionStringByPage(Page page)
        {
            object name = page.Session["SESSION_IRATCONNECTION"];
            // A missing or unknown name falls back on the current user's connection, so both
            // databases may be the same one.
            if (name == null || ConfigurationManager.ConnectionStrings[name.ToString()] == null)
                return ConnS_Func_Ret();
            return ConfigurationManager.ConnectionStrings[name.ToString()].ConnectionString;
        }

        /// <summary>
        /// The database (initial catalog) of the document-template connection of the current
        /// request: the folder under which the documents of the rented flats are kept.
        /// </summary>
        public static string getIratmintaDatabase()
        {
            // Works only during a request served by a Page; for any other handler the cast throws
            // InvalidCastException.
            return new SqlConnectionStringBuilder(GetIratmintaConnectionStringByPage((Page)HttpContext.Current.Handler)).InitialCatalog;
        }

        /// <summary>
        /// Returns the shape TIP asks for: the DataSet, the first table, its rows, its first row,
        /// or the given column (the first one when column is null) of the first row. An empty
        /// first table gives default(TIP). As in the updater's copy, allrows tells the shapes
        /// apart (null: set or table, true: rows, false: row or value); here TIP alone does, so a
        /// call that names the shape in TIP gets it whatever allrows says. With nullValueHandling,
        /// no rows give an empty row collection instead of null, so the caller can loop over it.
        /// </summary>
        public static TIP getValueFromSqlCon<TIP>(SqlConnection con, string commandString, SqlParameter[] parameters = null, string column = "COLUMN1", bool? allrows = false, string user = null, int timeout = 0, bool nullValueHandling = false)
        {
            DataSet ds = new DataSet();
            // An empty array lets the loop below run without a null check.
            if (parameters == null)
                parameters = new SqlParameter[0];

            using (SqlCommand cmd = new SqlCommand(commandString, con))
            {
                foreach (SqlParameter parameter in parameters)
                    cmd.Parameters.Add(parameter);

                // Zero or less keeps the command's default timeout of 30 seconds.
                if (timeout > 0)
                    cmd.CommandTimeout = timeout;

                try
                {
                    // Fill opens a closed connection and closes it again, so con may be passed in
                    // open or closed.
                    new SqlDataAdapter(cmd).Fill(ds);
                }
                finally
                {
                    // A SqlParameter can belong to only one command, so clearing lets callers
                    // reuse them.
                    cmd.Parameters.Clear();
                }
            }

            // Only DataRowCollection is affected. For example, a result table with no rows gives
            // that table's empty Rows, where fromDataSet would give null.
            if (nullValueHandling && typeof(TIP) == typeof(DataRowCollection) && (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0))
                return (TIP)(object)(ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable()).Rows;
            return fromDataSet<TIP>(ds, column, allrows);
        }

        /// <summary>Picks the value of getValueFromSqlCon out of the filled DataSet.</summary>
        public static TIP fromDataSet<TIP>(DataSet ds, string column = "COLUMN1", bool? allrows = false)
        {
            if (ds == null)
                return default(TIP);
            // When TIP is object, the DataSet already matches here, so getValueFromSql<object>
            // yields the whole set and not a single value.
            if (ds is TIP)
                return (TIP)(object)ds;
            if (ds.Tables.Count == 0)
                return default(TIP);

            DataTable table = ds.Tables[0];
            // This is tested before the table shape, so asking for a DataTable of an empty result
            // gives null, not an empty table.
            if (table.Rows.Count == 0)
                return default(TIP);
            if (table is TIP)
                return (TIP)(object)table;
            if (table.Rows is TIP)
                return (TIP)(object)table.Rows;

            // Only the first row is read; any further rows are ignored.
            DataRow row = table.Rows[0];
            if (row is TIP)
                return (TIP)(object)row;

            // Without a column, or with the default name that an unnamed column need not carry,
            // the first column is read.
            object value = (column == null || (!table.Columns.Contains(column) && column.Equals("COLUMN1", StringComparison.OrdinalIgnoreCase)))
                ? row[0] : row[column];
            // Any other column name that the table lacks has already made the row indexer throw
            // ArgumentException; it does not give null.
            return convertValue<TIP>(value);
        }

        /// <summary>DBNull and null give default(TIP); other values are converted to TIP.</summary>
        public static TIP convertValue<TIP>(object value)
        {
            if (value == null || value == DBNull.Value)
                return default(TIP);
            // A value of exactly the right type is returned as it stands, with no conversion.
            if (value is TIP)
                return (TIP)value;
            Type target = Nullable.GetUnderlyingType(typeof(TIP)) ?? typeof(TIP);
            if (target == typeof(string))
                return (TIP)(object)value.ToString();
            // Text gives true only for "1" or "true" (trimmed, any case); "yes" and "0" both give
            // false.
            if (target == typeof(bool) && value is string)
            {
                string s = ((string)value).Trim();
                return (TIP)(object)(s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase));
            }
            // Text is read in the invariant culture, where the dot is the decimal point. A decimal
            // converted to int rounds to even: 2.5 gives 2 and 3.5 gives 4. A type ChangeType
            // cannot reach, such as an enum, throws InvalidCastException.
            return (TIP)Convert.ChangeType(value, target, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>getValueFromSqlCon on a connection of its own to the current database.</summary>
        public static TIP getValueFromSql<TIP>(string commandString, SqlParameter[] parameters = null, string column = "COLUMN1", bool? allrows = false, string user = null, int timeout = 0)
        {
            // The DataSet is filled in full before the connection is disposed, so the returned
            // table or rows stay usable afterwards.
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret()))
            {
                con.Open();
                return getValueFromSqlCon<TIP>(con, commandString, parameters, column, allrows, user, timeout);
            }
        }

        /// <summary>
        /// getValueFromSqlCon on a connection the caller made but did not open: it is opened here
        /// and closed again if it was closed before.
        /// </summary>
        public static TIP getValueFromSqlConnect<TIP>(SqlConnection con, string commandString, SqlParameter[] parameters = null, string column = "COLUMN1", bool? allrows = false, string user = null, int timeout = 0)
        {
            bool opened = false;
            // A connection the caller already opened is left open; only one opened here is closed
            // again.
            if (con.State != ConnectionState.Open)
            {
                con.Open();
                opened = true;
            }
            try
            {
                return getValueFromSqlCon<TIP>(con, commandString, parameters, column, allrows, user, timeout);
            }
            finally
            {
                if (opened)
                    con.Close();
            }
        }

        /// <summary>The first column of the first row as text, or ret when there is none.</summary>
        public static string getErtekFromSql(string commandString, string ret = null)
        {
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret()))
            {
                con.Open();
                return getErtekFromSqlCon(con, commandString, ret);
            }
        }

        public static string getErtekFromSqlCon(SqlConnection con, string commandString, string ret = null)
        {
            DataRow row = getValueFromSqlCon<DataRow>(con, commandString);
            // No row, or NULL in the first column, gives ret. An empty string is returned as it
            // is.
            if (row == null || row.Table.Columns.Count == 0 || row[0] == DBNull.Value)
                return ret;
            return row[0].ToString();
        }

        /// <summary>
        /// Runs one statement in its own transaction. It rolls back and rethrows on failure, so it
        /// returns true or throws.
        /// </summary>
        public static bool execSqlcon(SqlConnection con, string commandString, SqlParameter[] parameters = null, CommandType tip = CommandType.Text, string user = null, int timeout = 0)
        {
            bool result = true;
            if (parameters == null)
                parameters = new SqlParameter[0];

            using (SqlCommand cmd = new SqlCommand(commandString, con))
            {
                cmd.CommandType = tip;
                if (timeout > 0)
                    cmd.CommandTimeout = timeout;
                foreach (SqlParameter parameter in parameters)
                    cmd.Parameters.Add(parameter);

                try
                {
                    // The connection must be open and must have no transaction of its own.
                    // SqlConnection allows only one transaction at a time, so calling this inside
                    // a caller's transaction throws InvalidOperationException.
                    cmd.Transaction = con.BeginTransaction();
                    cmd.ExecuteNonQuery();
                    cmd.Transaction.Commit();
                }
                catch (Exception)
                {
                    result = false;
                    // If BeginTransaction itself threw, Transaction is still null and there is
                    // nothing to roll back.
                    if (cmd.Transaction != null)
                        cmd.Transaction.Rollback();
                    throw;
                }
                finally
                {
                    // As in getValueFromSqlCon, clearing lets the caller put the same parameters
                    // into another command.
                    cmd.Parameters.Clear();
                }
            }

            return result;
        }

        /// <summary>execSqlcon for a page: the statement carries no parameters.</summary>
        public static bool execSqlcon(SqlConnection con, string commandString, Page page, int timeout = 0)
        {
            return execSqlcon(con, commandString, null, CommandType.Text, null, timeout);
        }

        /// <summary>execSqlcon on a connection the caller made; it is opened here if needed.</summary>
        public static bool execSqlConnect(SqlConnection con, string commandString, SqlParameter[] parameters = null, CommandType tip = CommandType.Text, string user = null, int timeout = 0)
        {
            bool opened = false;
            if (con.State != ConnectionState.Open)
            {
                con.Open();
                opened = true;
            }
            try
            {
                return execSqlcon(con, commandString, parameters, tip, user, timeout);
            }
            finally
            {
                if (opened)
                    con.Close();
            }
        }

        /// <summary>execSqlcon on a connection of its own to the current database.</summary>
        public static bool execSql(string commandString, SqlParameter[] parameters = null, CommandType tip = CommandType.Text, string user = null, int timeout = 0)
        {
            using (SqlConnection con = new SqlConnection(ConnS_Func_Ret()))
            {
                con.Open();
                return execSqlcon(con, commandString, parameters, tip, user, timeout);
            }
        }

        public static bool execSql(Page page, string commandString, int timeout = 0)
        {
            return execSql(commandString, null, CommandType.Text, null, timeout);
        }

        /// <summary>
        /// Writes a long job's state for the progress bar: the percentage and the caption go to
        /// the AdmUser row of the user in Session["PBAR_USR"], which the bar polls.
        /// </summary>
        public static void SetProgressStat(Page page, SqlConnection con, int progress, int all, string str)
        {
            object user = page.Session["PBAR_USR"];
            // Without a progress user in the session, nothing is written.
            if (user == null)
                return;
            // The percentage is whole and truncated: 3 of 8 gives 37. A total of zero gives 0, so
            // the division cannot fail.
            int percent = all > 0 ? progress * 100 / all : 0;
            // This runs in execSqlcon's own transaction, so con must be open and outside any
            // transaction.
            execSqlcon(con, "UPDATE AdmUser SET Progress = @Progress, ProgressStr = @ProgressStr WHERE UserID = @UserID",
                new SqlParameter[] {
                    new SqlParameter("@Progress", percent),
                    new SqlParameter("@ProgressStr", (object)str ?? string.Empty),
                    new SqlParameter("@UserID", user) });
        }

        /// <summary>
        /// Writes each select parameter's value into the data source's select command in place of
        /// its @name, so the command text can be run on its own. Numbers go in as they are, empty
        /// values as NULL, everything else as a quoted string.
        /// </summary>
        public static void replaceParInSqlCommand(SqlDataSource ds)
        {
            string command = ds.SelectCommand;
            foreach (Parameter par in ds.SelectParameters)
            {
                // Parameter names are accepted with or without the leading @.
                string name = par.Name.StartsWith("@") ? par.Name.Substring(1) : par.Name;
                // Only DefaultValue is written. Whatever a ControlParameter or SessionParameter
                // would evaluate to at run time is not read here.
                string literal = sqlLiteral(par.DefaultValue, par.Type, par.ConvertEmptyStringToNull);
                // The lookahead stops @Id from also replacing the start of @IdNev. Each $ is
                // doubled because Regex.Replace reads $ in the replacement as a group reference.
                // Names are matched regardless of case.
                command = Regex.Replace(command, "@" + Regex.Escape(name) + @"(?![\w@#$])", literal.Replace("$", "$$"), RegexOptions.IgnoreCase);
            }
            ds.SelectCommand = command;
        }

        /// <summary>A parameter value written as a T-SQL literal.</summary>
        public static string sqlLiteral(string value, TypeCode type = TypeCode.Empty, bool emptyToNull = true)
        {
            // With emptyToNull false, an empty value becomes N'' instead of NULL.
            if (value == null || (emptyToNull && value.Length == 0))
                return "NULL";
            switch (type)
            {
                case TypeCode.Boolean:
                    // True only for "1" or "true" (any case); every other text is written as 0.
                    return (value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase)) ? "1" : "0";
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Decimal: case TypeCode.Double: case TypeCode.Single:
                    decimal d;
                    // A decimal comma is accepted: "3,5" is written as 3.5.
                    if (decimal.TryParse(value.Replace(',', '.'), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d))
                        return d.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    // Text that is not a number falls through. Unless it passes as a whole integer
                    // below, it ends up quoted.
                    break;
            }
            long l;
            // For untyped and non-string parameters, an integer text loses its original form:
            // "0012" is written as 12 and "-5" as -5, while TypeCode.String keeps N'0012'. "5.0"
            // fails here because of the dot and is quoted.
            if (type != TypeCode.String && long.TryParse(value, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out l))
                return l.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Quotes inside the literal are doubled, and the N prefix keeps Unicode text intact.
            return "N'" + value.Replace("'", "''") + "'";
        }

        /// <summary>The parameter of that name in the array (the @ may be left off), or null.</summary>
        public static SqlParameter getSqlParameterFromArray(SqlParameter[] parameters, string name)
        {
            if (parameters == null || name == null)
                return null;
            string n = name.TrimStart('@');
            // Case is ignored, and when names repeat the first match wins.
            return parameters.FirstOrDefault(p => p != null && p.ParameterName.TrimStart('@').Equals(n, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>As getSqlParameterFromArray, but a missing name is an error.</summary>
        public static SqlParameter getSqlParameterFromArray2(SqlParameter[] parameters, string name)
        {
            SqlParameter p = getSqlParameterFromArray(parameters, name);
            if (p == null)
                throw new ArgumentException("Nincs ilyen paraméter: " + name);
            return p;
        }

        /// <summary>Fresh parameters with the names and values, for use in another command.</summary>
        public static SqlParameter[] copyParam(SqlParameterCollection par)
        {
            SqlParameter[] curr = new SqlParameter[par.Count];
            for (int i = 0; i < curr.Length; i++)
                curr[i] = new SqlParameter(par[i].ParameterName, par[i].Value);
            return curr;
        }

        /// <summary>A data source's select parameters as SqlParameters carrying their values.</summary>
        public static SqlParameter[] copyParam(ParameterCollection par)
        {
            SqlParameter[] curr = new SqlParameter[par.Count];
            for (int i = 0; i < curr.Length; i++)
            {
                string value = par[i].DefaultValue;
                curr[i] = new SqlParameter((par[i].Name.StartsWith("@") ? "" : "@") + par[i].Name,
                    (value == null || (value.Length == 0 && par[i].ConvertEmptyStringToNull)) ? (object)DBNull.Value : value);
            }
            return curr;
        }

        /// <summary>
        /// The WHERE clause of a select (from its last WHERE outside brackets and quotes, up to an
        /// ORDER BY), keyword included, or null when there is none.
        /// </summary>
        public static string getWhereFromSql(string commandText)
        {
            if (commandText == null)
                return null;
            int depth = 0, where = -1, order = -1;
            bool quoted = false;
            for (int i = 0; i < commandText.Length; i++)
            {
                char c = commandText[i];
                // A doubled quote inside a literal, as in 'it''s', toggles twice and leaves the
                // state as it was.
                if (c == '\'') { quoted = !quoted; continue; }
                if (quoted) continue;
                // The depth count stops a WHERE or ORDER inside a subquery or function call from
                // being taken.
                if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (depth == 0 && isKeywordAt(commandText, i, "WHERE")) { where = i; order = -1; }
                else if (depth == 0 && where >= 0 && isKeywordAt(commandText, i, "ORDER")) order = i;
            }
            if (where < 0)
                return null;
            // For example, "SELECT * FROM T WHERE A = 1 ORDER BY B" gives " WHERE A = 1 ". The
            // padding lets callers concatenate the result without adding spaces.
            return " " + (order < 0 ? commandText.Substring(where) : commandText.Substring(where, order - where)).Trim() + " ";
        }

        private static bool isKeywordAt(string s, int i, string word)
        {
            if (i + word.Length > s.Length || string.Compare(s, i, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0)
                return false;
            // A dot or @ before the word rules out column and parameter names such as t.Where or
            // @where.
            bool before = i == 0 || !(char.IsLetterOrDigit(s[i - 1]) || s[i - 1] == '_' || s[i - 1] == '.' || s[i - 1] == '@');
            // A letter, digit or underscore after the word rules out longer names such as ORDERS
            // or WHERE_X.
            bool after = i + word.Length == s.Length || !(char.IsLetterOrDigit(s[i + word.Length]) || s[i + word.Length] == '_');
            return before && after;
        }

        /// <summary>
        /// The address of a menu item's page opened as a modal picker: the MenuIKSZ row's Url
        /// with its ID and MODAL=1.
        /// </summary>
        public static string getMenuIkszUrlModal(int menuID)
        {
            string url = getValueFromSql<string>("SELECT RTRIM(LTRIM(Url)) AS url FROM MenuIKSZ WHERE MenuID = @MenuID",
                new SqlParameter[] { new SqlParameter("@MenuID", menuID) }, "url", false);
            return menuUrlModal(url, menuID);
        }

        public static string menuUrlModal(string url, int menuID)
        {
            // No Url, or no MenuIKSZ row at all, gives null.
            if (string.IsNullOrEmpty(url))
                return null;
            // Rooted addresses and addresses with a scheme are used as they stand; all others go
            // through PageAndBrowserFunctions.Map.
            if (!url.StartsWith("/") && !url.Contains("://"))
                url = PageAndBrowserFunctions.Map(url);
            // For example, "/a.aspx?x=1" with menu 5 gives "/a.aspx?x=1&ID=5&MODAL=1". Without a
            // query string, ? is used instead of &.
            return url + (url.Contains("?") ? "&" : "?") + "ID=" + menuID + "&MODAL=1";
        }

        /// <summary>The rows a data source selects, as a table.</summary>
        public static DataTable toDataTable(SqlDataSource ds)
        {
            // Select returns a DataView only in DataSet mode, which is the default. In DataReader
            // mode it returns a reader and the cast throws.
            DataView view = (DataView)ds.Select(DataSourceSelectArguments.Empty);
            return view == null ? null : view.ToTable();
        }

        /// <summary>
        /// A derived table made from {text, value} pairs, with the value in column idName and the
        /// text in column textName, to stand in a select's FROM.
        /// </summary>
        public static string toView(string[,] elements, string idName, string textName)
        {
            StringBuilder sb = new StringBuilder("(");
            for (int i = 0; i < elements.GetLength(0); i++)
            {
                if (i > 0)
                    sb.Append(" UNION ALL ");
                // Element [i,0] is the text and [i,1] is the value. Both go in as N'' strings, so
                // the value column is nvarchar whatever the values look like.
                sb.AppendFormat("SELECT N'{0}' AS [{1}], N'{2}' AS [{3}]",
                    (elements[i, 1] ?? "").Replace("'", "''"), idName, (elements[i, 0] ?? "").Replace("'", "''"), textName);
            }
            // An empty array still yields a valid derived table with the two columns and no rows.
            if (elements.GetLength(0) == 0)
                sb.AppendFormat("SELECT NULL AS [{0}], NULL AS [{1}] WHERE 1=0", idName, textName);
            // For example, {{"Igen","1"}} with "ID" and "Nev" gives "(SELECT N'1' AS [ID], N'Igen'
            // AS [Nev])".
            return sb.Append(")").ToString();
        }

        /// <summary>
        /// The rows of both tables, keyed on keyField: a row of the second replaces the first's
        /// row with the same key. Either table may be null.
        /// </summary>
        public static DataTable union(DataTable first, DataTable second, string keyField)
        {
            if (first == null)
                return second == null ? null : second.Copy();
            DataTable result = first.Copy();
            if (second == null)
                return result;
            // keyField must exist, and its values in first must be unique; otherwise setting the
            // key throws.
            result.PrimaryKey = new DataColumn[] { result.Columns[keyField] };
            // With preserveChanges false, the second table's values overwrite; columns that only
            // the second table has are added.
            result.Merge(second, false, MissingSchemaAction.Add);
            return result;
        }

        /// <summary>The rows of both tables with distinct values in the column.</summary>
        public static DataTable Union<T>(DataTable first, DataTable second, string column)
        {
            if (first == null)
                return second;
            // The result has first's columns. A row imported from second keeps only the columns
            // whose names match.
            DataTable result = first.Clone();
            HashSet<T> seen = new HashSet<T>();
            // Second is read first, so when a value repeats, the row from second is the one kept.
            foreach (DataTable t in new DataTable[] { second, first })
            {
                if (t == null)
                    continue;
                foreach (DataRow row in t.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                        continue;
                    // Field<T> casts without converting, so T must be the column's exact type. A
                    // NULL counts once, as null, for a reference T, and throws for a non-nullable
                    // value type.
                    if (seen.Add(row.Field<T>(column)))
                        result.ImportRow(row);
                }
            }
            return result;
        }

        /// <summary>Whether a row of the table holds the value in the column (case ignored).</summary>
        public static bool isItemInDataTable(DataTable dt, string column, string value)
        {
            if (dt == null || !dt.Columns.Contains(column))
                return false;
            // Cells are compared as text, so a NULL cell matches an empty value.
            return dt.Rows.Cast<DataRow>().Any(r => r.RowState != DataRowState.Deleted
                && string.Equals(r[column].ToString(), value, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The database's own settings, kept in DBParams and read and written through the
        /// database's GetStrDBParam/SetStrDBParam and getIntDBParam.
        /// </summary>
        public class Settings
        {
            public static string GetStrDBParam(SqlConnection con, string name, string defaultValue)
            {
                return getValueFromSqlCon<string>(con, "SELECT dbo.GetStrDBParam(@ParamName, @Default) AS Value",
                    new SqlParameter[] { new SqlParameter("@ParamName", name), new SqlParameter("@Default", (object)defaultValue ?? DBNull.Value) },
                    "Value", false) ?? defaultValue;
            }

            /// <summary>GetStrDBParam on a connection of its own to the current database.</summary>
            public static string GetStrDBParam(string name, string defaultValue)
            {
                using (SqlConnection con = new SqlConnection(ConnS_Func_Ret()))
                {
                    con.Open();
                    return GetStrDBParam(con, name, defaultValue);
                }
            }

            public static void SetStrDBParam(SqlConnection con, string name, string value)
            {
                execSqlcon(con, "EXEC dbo.SetStrDBParam @ParamName, @Value",
                    new SqlParameter[] { new SqlParameter("@ParamName", name), new SqlParameter("@Value", (object)value ?? DBNull.Value) });
            }

            public static int GetIntDBParam(SqlConnection con, string name, int defaultValue)
            {
                return getValueFromSqlCon<int>(con, "SELECT ISNULL(dbo.getIntDBParam(@ParamName), @Default) AS Value",
                    new SqlParameter[] { new SqlParameter("@ParamName", name), new SqlParameter("@Default", defaultValue) },
                    "Value", false);
            }

            public static void SetIntDBParam(SqlConnection con, string name, int value)
            {
                // The insert runs only when no row was updated, so each name keeps a single row.
                // Both statements share execSqlcon's transaction.
                execSqlcon(con, @"UPDATE DBParams SET ParamInt = @Value WHERE ParamName = @ParamName;
                    IF @@ROWCOUNT = 0 INSERT INTO DBParams (ParamName, ParamInt) VALUES (@ParamName, @Value);",
                    new SqlParameter[] { new SqlParameter("@ParamName", name), new SqlParameter("@Value", value) });
            }

            /// <summary>
            /// A date kept as a string parameter; defaultExpression is the SQL expression used
            /// when none is stored (such as getdate()).
            /// </summary>
            public static DateTime GetDateDBParam(SqlConnection con, string name, string defaultExpression)
            {
                // Style 102 is the ANSI yyyy.mm.dd form, and an empty stored text counts as none.
                // defaultExpression goes into the command text as it stands, so it must be a SQL
                // expression, not a value.
                return getValueFromSqlCon<DateTime>(con, "SELECT ISNULL(CONVERT(datetime, NULLIF(dbo.GetStrDBParam(@ParamName, ''), ''), 102), " + defaultExpression + ") AS Value",
                    new SqlParameter[] { new SqlParameter("@ParamName", name) }, "Value", false);
            }

            public static void SetDatetimeDBParam(SqlConnection con, string name, string value)
            {
                // The value is stored as text, so it must be in yyyy.mm.dd form for GetDateDBParam
                // to read it back.
                SetStrDBParam(con, name, value);
            }

            /// <summary>Deletes the parameter, so that its readers fall back on their default.</summary>
            public static void RemoveDBParam(SqlConnection con, string name)
            {
                execSqlcon(con, "DELETE FROM DBParams WHERE ParamName = @ParamName",
                    new SqlParameter[] { new SqlParameter("@ParamName", name) });
            }

            /// <summary>The settings row (EllForma) of a form of care, or null.</summary>
            public static DataRow getEllFormaBeallitasok(int ellFormaID, SqlConnection con = null)
            {
                string sql = "SELECT TOP 1 * FROM EllForma WHERE EllFormaID = @EllFormaID";
                SqlParameter[] pars = new SqlParameter[] { new SqlParameter("@EllFormaID", ellFormaID) };
                // Without a connection, a connection of its own to the current database is used.
                return con == null ? getValueFromSql<DataRow>(sql, pars) : getValueFromSqlCon<DataRow>(con, sql, pars);
            }

            /// <summary>The income bands (TTEgyfoJovSavok) of a form of care, or null when it has none.</summary>
            public static DataRowCollection getJovSavok(int ellFormaID)
            {
                return getValueFromSql<DataRowCollection>("SELECT * FROM TTEgyfoJovSavok WHERE EllFormaID = @EllFormaID ORDER BY JovSavMin",
                    new SqlParameter[] { new SqlParameter("@EllFormaID", ellFormaID) }, null, true);
            }

            /// <summary>
            /// The ID of the currency marked default in Penznem, as text; connect is the
            /// connection string to read (default: the current database).
            /// </summary>
            public static string getDefaultPenznem(string connect = null)
            {
                using (SqlConnection con = new SqlConnection(connect ?? ConnS_Func_Ret()))
                {
                    con.Open();
                    // Null when no currency is marked as default.
                    return getValueFromSqlCon<string>(con, "SELECT TOP 1 PenznemID FROM Penznem WHERE [Default] = 1", null, "PenznemID", false);
                }
            }

            /// <summary>
            /// The old-age pension minimum (ONYM) in force today: the KedvOsszeg amount of
            /// Constants.DatumhozKotottKonstansok.CONST_OREGSEGI; connect is the connection string
            /// to read (default: the current database).
            /// </summary>
            public static double getONYM(string connect = null)
            {
                using (SqlConnection con = new SqlConnection(connect ?? ConnS_Func_Ret()))
                {
                    con.Open();
                    // The latest amount that started today or earlier. With none in force, the
                    // result is 0.
                    return getValueFromSqlCon<double>(con, "SELECT TOP 1 Osszeg FROM KedvOsszeg WHERE KedvValtozoID = @KedvValtozoID AND Kezdete <= @Kezdete ORDER BY Kezdete DESC",
                        new SqlParameter[] { new SqlParameter("@KedvValtozoID", Constants.DatumhozKotottKonstansok.CONST_OREGSEGI), new SqlParameter("@Kezdete", DateTime.Today) },
                        "Osszeg", false);
                }
            }
        }
    }

    #endregion


    //---------------[[ Session-hoz kötött funkciók - alap part ]]---------------//
    #region SessionFuncs

    /// <summary>
    /// Values kept in the ASP.NET session. The Page argument gives the session; the forms
    /// without one use the current request's.
    /// </summary>
    public class SessionFunctions
    {
        /// <summary>The session key under which the login stores the module ID.</summary>
        public static readonly string SESSION_MODULID = "ModulID";

        private static HttpSessionState session(Control control)
        {
            // A control that is not a page gives its Page; without a page or a page session, the
            // current request's session is used.
            Page page = control as Page ?? (control == null ? null : control.Page);
            if (page != null && page.Session != null)
                return page.Session;
            return HttpContext.Current == null ? null : HttpContext.Current.Session;
        }

        public static void putSessionStat<TIP>(Control control, string name, TIP value)
        {
            // Without any session, as outside a request, this throws NullReferenceException.
            session(control)[name] = value;
        }

        public static void setStaticSessionByID<TIP>(Control control, string name, TIP value)
        {
            session(control)[name] = value;
        }

        /// <summary>Reads the value as text and removes it, so a selection is taken only once.</summary>
        public static string popSelectedID(Control control, string name)
        {
            HttpSessionState s = session(control);
            object value = s[name];
            // Removing a name that is not there does nothing, so a missing value just gives null.
            s.Remove(name);
            return value == null ? null : value.ToString();
        }

        public static bool isSelectedIDNull(Control control, string name)
        {
            HttpSessionState s = session(control);
            // Having no session at all counts as having no selection.
            return s == null || s[name] == null;
        }

        public static bool isSelectedIDNull(string name)
        {
            return isSelectedIDNull(null, name);
        }

        public static void clearStaticSessionByID(Control control, string name)
        {
            session(control).Remove(name);
        }

        public static void clearStaticSessionByID(string name)
        {
            clearStaticSessionByID(null, name);
        }

        public static object getStaticSessionObjByID(string name)
        {
            HttpSessionState s = session(null);
            return s == null ? null : s[name];
        }

        public static string getStaticSessionByID(string name)
        {
            object value = getStaticSessionObjByID(name);
            return value == null ? null : value.ToString();
        }

        /// <summary>The value as TIP; a missing value gives default(TIP), text is converted.</summary>
        public static TIP getStaticSessionByID<TIP>(string name)
        {
            return DBFuncs.convertValue<TIP>(getStaticSessionObjByID(name));
        }

        /// <summary>The session key of a value kept for one page: its path (the request's) and the name.</summary>
        public static string getPageSessionName(Page page, string name)
        {
            // The key comes from the request's path, lowercased, not from the page argument:
            // "/Pages/A.aspx" and "x" give "/pages/a.aspx_x". A value put from a user control
            // therefore lands under the hosting page's path.
            return HttpContext.Current.Request.Path.ToLowerInvariant() + "_" + name;
        }

        /// <summary>Keeps a value for the page; returns the session key used.</summary>
        public static string putStatSessionOnPage<TIP>(Page page, string name, TIP value)
        {
            string key = getPageSessionName(page, name);
            page.Session[key] = value;
            return key;
        }

        public static TIP getStatSessionOnPage<TIP>(MasterPage master, string name)
        {
            return DBFuncs.convertValue<TIP>(master.Page.Session[getPageSessionName(master.Page, name)]);
        }

        /// <summary>
        /// Keeps a value for one page and the current module; returns the session key used.
        /// </summary>
        public static string putStatSessionOnPageWithModul<TIP>(MasterPage master, string name, TIP value)
        {
            // For example, module 4 gives "/pages/a.aspx_x_4", and without a module the key ends
            // in "_". getStatSessionOnPage reads keys without the module, so it does not find
            // values put here.
            string key = getPageSessionName(master.Page, name) + "_" + master.Page.Session[SESSION_MODULID];
            master.Page.Session[key] = value;
            return key;
        }
    }

    #endregion


    //---------------[[ Config funkciók - alap part ]]---------------//
    #region ConfigFuncs

    /// <summary>
    /// web.config: its connection strings and the membership and role providers that belong to
    /// each (a provider belongs to the connection its connectionStringName names).
    /// </summary>
    public class ConfigAndConnectionFunctions
    {
        /// <summary>The name of the connection string entry with that connection string.</summary>
        public static string getConnectionNameFromFullString(string connectionString)
        {
            foreach (ConnectionStringSettings cs in ConfigurationManager.ConnectionStrings)
                if (cs.ConnectionString == connectionString)
                    return cs.Name;
            // An opened connection no longer shows its password, so server and database decide.
            SqlConnectionStringBuilder wanted = new SqlConnectionStringBuilder(connectionString);
            foreach (ConnectionStringSettings cs in ConfigurationManager.ConnectionStrings)
            {
                SqlConnectionStringBuilder b;
                // Entries that are not SQL Server connection strings are skipped instead of
                // failing the search.
                try { b = new SqlConnectionStringBuilder(cs.ConnectionString); }
                catch (ArgumentException) { continue; }
                // The first entry on the same server and database wins, even if another name has
                // the same pair.
                if (string.Equals(b.DataSource, wanted.DataSource, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(b.InitialCatalog, wanted.InitialCatalog, StringComparison.OrdinalIgnoreCase))
                    return cs.Name;
            }
            // Null when neither the full text nor the server and database match any entry.
            return null;
        }

        /// <summary>The index in connectionStrings of the named (default: current) connection, or -1.</summary>
        public static int getConnectionIndexByName(string name = null)
        {
            if (name == null)
                name = SessionFunctions.getStaticSessionByID(DBFuncs.SESSION_CONNS);
            for (int i = 0; i < ConfigurationManager.ConnectionStrings.Count; i++)
                if (ConfigurationManager.ConnectionStrings[i].Name == name)
                    return i;
            return -1;
        }

        private static IEnumerable<ProviderSettings> providersOf(ProviderSettingsCollection providers, string connectionName)
        {
            // A provider without connectionStringName has null here, so it matches when
            // connectionName is null, as it is when the session holds no connection.
            return providers.Cast<ProviderSettings>().Where(p => p.Parameters["connectionStringName"] == connectionName);
        }

        private static MembershipSection membershipSection()
        {
            return (MembershipSection)WebConfigurationManager.GetSection("system.web/membership");
        }

        private static RoleManagerSection roleManagerSection()
        {
            return (RoleManagerSection)WebConfigurationManager.GetSection("system.web/roleManager");
        }

        /// <summary>The membership provider of the named (default: current) connection.</summary>
        public static string getMembershipProviderName(string connectionName = null)
        {
            if (connectionName == null)
                connectionName = SessionFunctions.getStaticSessionByID(DBFuncs.SESSION_CONNS);
            ProviderSettings p = providersOf(membershipSection().Providers, connectionName).FirstOrDefault();
            return p == null ? null : p.Name;
        }

        public static string getRoleProviderName(string connectionName = null)
        {
            if (connectionName == null)
                connectionName = SessionFunctions.getStaticSessionByID(DBFuncs.SESSION_CONNS);
            ProviderSettings p = providersOf(roleManagerSection().Providers, connectionName).FirstOrDefault();
            return p == null ? null : p.Name;
        }

        public static List<MembershipProvider> getMembership(string connectionName)
        {
            return providersOf(membershipSection().Providers, connectionName)
                .Select(p => Membership.Providers[p.Name]).Where(p => p != null).ToList();
        }

        public static List<RoleProvider> getRoleProviders(string connectionName)
        {
            return providersOf(roleManagerSection().Providers, connectionName)
                .Select(p => Roles.Providers[p.Name]).Where(p => p != null).ToList();
        }

        /// <summary>The membership provider of the page's session's connection (else the default).</summary>
        public static MembershipProvider getCurrentMembershipProvider(Page page)
        {
            object conns = page.Session[DBFuncs.SESSION_CONNS];
            string name = conns == null ? null : getMembershipProviderName(conns.ToString());
            // Falls back on the default provider when the session names no connection or none of
            // its providers is loaded.
            return (name == null ? null : Membership.Providers[name]) ?? Membership.Provider;
        }

        public static RoleProvider getCurrentRoleProvider(Page page)
        {
            object conns = page.Session[DBFuncs.SESSION_CONNS];
            string name = conns == null ? null : getRoleProviderName(conns.ToString());
            return (name == null ? null : Roles.Providers[name]) ?? Roles.Provider;
        }

        /// <summary>
        /// The value of an appSettings key in a settings file of the site (path relative to the
        /// site root), which holds either a whole configuration or an appSettings section alone.
        /// </summary>
        public static string getAppSettingsKeyValue(string file, string key)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // Outside a request, file is taken as a path as it stands, relative to the process's
            // working folder.
            doc.Load(HttpContext.Current != null ? HttpContext.Current.Server.MapPath("~/" + file) : file);
            return appSettingsValue(doc, key);
        }

        public static string appSettingsValue(System.Xml.XmlDocument doc, string key)
        {
            // The // search finds appSettings both under configuration and as the root element.
            // The first add with the key wins.
            foreach (System.Xml.XmlElement add in doc.SelectNodes("//appSettings/add"))
                if (add.GetAttribute("key") == key)
                    return add.GetAttribute("value");
            return null;
        }

        /// <summary>The appSettings key listing the address prefixes of the operator's own network.</summary>
        public static readonly string KEY_OURSNETWORK = "OursNetwork";

        /// <summary>
        /// Whether the request comes from the operator's own network: its address starts with one
        /// of the prefixes (separated by ;) in appSettings OursNetwork. Without the key, no.
        /// </summary>
        public static bool IsOursNetwork()
        {
            if (HttpContext.Current == null)
                return false;
            return isInNetwork(HttpContext.Current.Request.UserHostAddress, ConfigurationManager.AppSettings[KEY_OURSNETWORK]);
        }

        public static bool isInNetwork(string address, string prefixes)
        {
            if (string.IsNullOrEmpty(address) || string.IsNullOrEmpty(prefixes))
                return false;
            // Entries may be separated by ; or , and blank entries are skipped. Each entry is
            // matched as the leading text of the address, not as a network mask.
            return prefixes.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim()).Any(p => p.Length > 0 && address.StartsWith(p));
        }
    }

    #endregion
}
