/*
 * Builds audit-log entries for data changes and writes them to a Log table. LoadLogFieldList
 * caches, in the static logFieldList, the LogField rows marked for logging in the current module.
 * GetLogText and GetLogTextTemp filter that cache by page file name, or by a given name, and
 * compare the old and new DataRows that ServerVariables.Store holds for a table. From that
 * comparison they produce an XML fragment of changed fields plus a record-identifier summary,
 * joined by the 'ß' character. SaveLog splits that combined string, inserts one row with the user,
 * module and event type, and returns the new identity. The cache must be loaded first, since both
 * text builders read logFieldList directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security;
using System.Web;
using kozszolgalati.pages;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.Classes
{
    // ReSharper disable once InconsistentNaming
    public class Log
    {
        /// <summary>
        /// Static, so one cache is shared by all requests. It stays null until LoadLogFieldList
        /// runs and is only rebuilt when empty or when a reload is requested.
        /// </summary>
        public static List<LogFieldModel> logFieldList;

        /// <summary>
        /// Fills the cache only when the organisation for the current page reports logging as
        /// enabled. With reLoad false a non-empty list is kept as it is, so changed LogField rows
        /// are picked up only by a call with reLoad true.
        /// </summary>
        public static void LoadLogFieldList(SqlConnection con, bool reLoad = false)
        {
            try
            {
                Szervezetek szerv = new Szervezetek(new DataBase_Func().GetPage());
                if ((szerv.IsLog() && (logFieldList == null || logFieldList.Count == 0 || reLoad)))
                {
                    // The list is replaced before the query runs, so a query that returns no rows
                    // leaves an empty list rather than null, and the next call tries to load
                    // again.
                    logFieldList = new List<LogFieldModel>();

                    // Only rows with ToLog = 1 are read, and ModulID is matched with LIKE against
                    // the current module ID, so a stored value containing wildcards can match
                    // several modules.
                    string sqlCommand =
                        @"
                    SELECT
                        L.ID
                        ,L.TableName
                        ,L.FieldName
                        ,L.FieldCaption
                        ,L.ToLogASPX
                        ,L.RekordAzonosito
                        ,L.MultiElotag
                    FROM LogField AS L
                    WHERE L.ToLog = 1 AND L.ModulID LIKE @ModulID";

                    SqlParameter[] sqlParameters = new SqlParameter[]{
                        new SqlParameter("@ModulID", SqlDbType.VarChar,-1)
                    };
                    sqlParameters[0].Value = WebIKSZ.getModulIDStat().ToString();

                    DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqlCommand, sqlParameters);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            // Every loaded model gets Tolog true because the query already
                            // filtered on ToLog. Each column goes through ToString, so a database
                            // NULL becomes an empty string.
                            logFieldList.Add(new LogFieldModel(row["TableName"].ToString(), row["FieldName"].ToString(), row["FieldCaption"].ToString(), row["ToLogASPX"].ToString(), row["RekordAzonosito"].ToString(), row["MultiElotag"].ToString(),true));
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception, including one from the organisation lookup, ends here, so callers
                // see no error and the cache keeps whatever it held at that point.
                string exceptstr = exc.ToString();
            }
        }

        /// <summary>
        /// Returns the cached fields whose ToLogASPX equals the current page's file name and whose
        /// Tolog is set. It returns null, not an empty list, when the cache was never loaded.
        /// </summary>
        public static List<LogFieldModel> GetPageLogFieldModel()
        {
            if (logFieldList != null)
            {
                return logFieldList.Where(x => x.ToLogASPX == Fuggvenyek.PageAndBrowserFunctions.GetUrlFileName(false) && x.Tolog == true).ToList();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Expects saveLogText in the form GetLogText returns: the XML part, 'ß', then the
        /// record-identifier part. When the XML part is empty nothing is written and null is
        /// returned. Otherwise the identity of the new Log row is returned, and it can be passed as
        /// ParentID to a later call to link entries.
        /// </summary>
        public static long? SaveLog(SqlConnection conn, string saveLogText, string multiForignKey, LogEventType logEventType,long? ParentID)
        {

            string evType = null;
            // Maps the enum to the stored codes "1", "2" and "3", each one higher than the enum
            // values 0, 1 and 2.
            switch (logEventType)
            {
                case LogEventType.Insert:
                    evType = "1";
                    break;
                case LogEventType.Update:
                    evType = "2";
                    break;
                case LogEventType.Delete:
                    evType = "3";
                    break;
            }
            string LogText = saveLogText.Split('ß')[0];
            if (LogText != string.Empty) {
                // ParentID goes into the statement text itself. A missing value becomes the SQL
                // literal null, and a value of 42 ends the SELECT with ",42;".
                string sqlCommand = string.Format(@"INSERT INTO [Log] (UserID, EventType, [Event], ModulID, MultiForignKey, OldValue,ParentID)
                            SELECT @UserID, @EventType, @Event, @ModulID, @MultiForignKey, @OldRekordAzonosito,{0};", !ParentID.HasValue ? "null" : ParentID.ToString());
                SqlParameter[] sqlParameters = new SqlParameter[]{
                new SqlParameter("@UserID", SqlDbType.VarChar,-1),
                new SqlParameter("@EventType", SqlDbType.VarChar,-1),
                new SqlParameter("@Event", SqlDbType.VarChar,-1),
                new SqlParameter("@ModulID", SqlDbType.VarChar,-1),
                new SqlParameter("@MultiForignKey", SqlDbType.VarChar,-1),
                new SqlParameter("@OldRekordAzonosito", SqlDbType.VarChar,-1)
            };

                sqlParameters[0].Value = WebIKSZ.getUserStatic();
                sqlParameters[1].Value = evType;
                sqlParameters[2].Value = LogText;
                sqlParameters[3].Value = WebIKSZ.getModulIDStat().ToString();
                sqlParameters[4].Value = multiForignKey;
                // The text after 'ß' is stored as OldValue, so the input must contain the
                // separator or index 1 is out of range.
                sqlParameters[5].Value = saveLogText.Split('ß')[1];

                // SELECT @@identity is sent in the same batch so the id of the row just inserted
                // is read back on this connection.
                DataTable dataTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, sqlCommand + "SELECT @@identity;", sqlParameters);
                return Convert.ToInt64(dataTable.Rows[0][0]);
            }
            else
                return null;
        }

        public enum LogEventType
        {
            Insert = 0,
            Update = 1,
            Delete = 2
        }

        /// <summary>
        /// Builds the log text for a change to a single row of tableName on the current page. The
        /// old and new rows come from ServerVariables.Store, keyed by page, table and module. If
        /// both are missing, an empty string without 'ß' is returned. Insert logs non-empty new
        /// values, Update logs fields whose text differs, and Delete logs non-empty old values.
        /// </summary>
        public static string GetLogText(string tableName, LogEventType logEventType)
        {
            string LogText = string.Empty;
            string LogRekAzon = string.Empty;
            DataBase_Func DBF_v2 = new DataBase_Func();

            string filename = Fuggvenyek.PageAndBrowserFunctions.GetUrlFileName(false);
            // Reads logFieldList without a null check, so LoadLogFieldList must have filled it or
            // Where throws.
            List<LogFieldModel> logFields = logFieldList.Where(x => x.ToLogASPX == filename).ToList();
            if (logFields != null && logFields.Count > 0)
            {
                DataRow OldParams = ServerVariables.Store.GetLogOldParams<DataRow>(DBF_v2.GetPage(), tableName, WebIKSZ.getModulIDStat().ToString());
                DataRow NewParams = ServerVariables.Store.GetLogNewParams<DataRow>(DBF_v2.GetPage(), tableName, WebIKSZ.getModulIDStat().ToString());
                if (OldParams == null && NewParams == null)
                    return string.Empty;
                Hashtable LogDirectMessage = ServerVariables.Store.GetLogDirectMessage(DBF_v2.GetPage(), tableName, WebIKSZ.getModulIDStat().ToString());
                LogText = "<LogText>";
                foreach (LogFieldModel item in logFields)
                {
                    string NewValue = string.Empty;
                    string OldValue = string.Empty;
                    if (NewParams != null)
                    {
                        NewValue = NewParams[item.FieldName].ToString();
                    }
                    if (OldParams != null)
                    {
                        // Decimal old values pass through double, so a stored 12.50 is written as
                        // "12.5". DBNull is left to ToString and gives an empty string.
                        if (OldParams.Table.Columns[item.FieldName].DataType == typeof(decimal) && OldParams[item.FieldName] != DBNull.Value)
                        {
                            OldValue = Convert.ToDouble(OldParams[item.FieldName]).ToString();
                        }
                        else
                        {
                            OldValue = OldParams[item.FieldName].ToString();
                        }
                    }
                    // The value strings decide inclusion. On Update, a field whose old and new
                    // text are equal is skipped, even when its row objects differ.
                    switch (logEventType)
                    {
                        case LogEventType.Insert:
                            if (NewValue != "")
                            {
                                LogText += GetLogXML(item.FieldName, item.FieldCaption, "", NewValue);
                            }
                            break;
                        case LogEventType.Update:
                            if (NewValue != OldValue)
                            {
                                LogText += GetLogXML(item.FieldName, item.FieldCaption, OldValue, NewValue);
                            }
                            break;
                        case LogEventType.Delete:
                            if (OldValue != "")
                            {
                                LogText += GetLogXML(item.FieldName, item.FieldCaption, OldValue, "");
                            }
                            break;
                    }
                }

                // Direct messages stored for the table are added as elements named by their key
                // that contain only a caption, for every event type.
                if (LogDirectMessage != null && LogDirectMessage.Count > 0)
                {
                    foreach (string key in LogDirectMessage.Keys)
                    {
                        LogText += string.Format("<{0}><caption>{1}</caption></{0}>", key, LogDirectMessage[key]);
                    }
                }

                LogText += "</LogText>";
                // Only the first field with a non-empty RekordAzonosito is used. Its value is a
                // comma-separated list of field names that identify the record.
                LogFieldModel logRekAzonosito = logFields.FirstOrDefault(x => x.RekordAzonosito != string.Empty);
                if (logRekAzonosito != null && !string.IsNullOrEmpty(logRekAzonosito.RekordAzonosito))
                {
                    string[] stringSeparators = logRekAzonosito.RekordAzonosito.Split(',');
                    foreach (var item in stringSeparators)
                    {
                        switch (logEventType)
                        {
                            case LogEventType.Insert:
                                // Insert reads the identifier values from the new row, and Update
                                // and Delete read them from the old row. Each listed name must
                                // also be a logged field of this page, because its caption is
                                // looked up there.
                                LogRekAzon = LogRekAzon + (logFields.FirstOrDefault(x => x.FieldName == item).FieldCaption) + ": " + NewParams[item].ToString() + "; ";
                                break;
                            case LogEventType.Update:
                            case LogEventType.Delete:
                                LogRekAzon = LogRekAzon + (logFields.FirstOrDefault(x => x.FieldName == item).FieldCaption) + ": " + OldParams[item].ToString() + "; ";
                                break;
                        }
                    }
                    // Removes the trailing space and then the semicolon, so "Name: A; Code: 7; "
                    // becomes "Name: A; Code: 7".
                    LogRekAzon = LogRekAzon.TrimEnd(new char[] { ' ' }).TrimEnd(new char[] { ';' });
                }
            }
            // An empty wrapper means no field qualified. Clearing it leaves only "ß…", which makes
            // SaveLog skip the insert.
            if (LogText == "<LogText></LogText>")
                LogText = "";

            return LogText + "ß" + LogRekAzon;
        }

        /// <summary>
        /// Pairs the before and after versions of one row for GetLogTextTemp. GetLogTextTemp checks
        /// each side for null, so an insert can pass no old row and a delete no new row.
        /// </summary>
        public class TwoDataRows
        {
            private DataRow oldRow;

            public DataRow OldRow
            {
                get { return oldRow; }
                set { oldRow = value; }
            }
            private DataRow newRow;

            public DataRow NewRow
            {
                get { return newRow; }
                set { newRow = value; }
            }
            public TwoDataRows(DataRow oldRow, DataRow newRow)
            {
                this.oldRow = oldRow;
                this.newRow = newRow;
            }
        }

        /// <summary>
        /// Builds log text for a list of detail rows. Fields are chosen by ToLogASPX equal to
        /// tableName, not the page file name, and also by MultiElotag unless that argument is null.
        /// The record identifier comes from the current page's fields and the stored rows of
        /// main_table_name. Each changed row becomes an element named tableName with tempRowCaption
        /// as its caption, and unchanged rows are left out. No &lt;LogText&gt; wrapper is added
        /// here.
        /// </summary>
        public static string GetLogTextTemp(string tableName, LogEventType logEventType, List<TwoDataRows> rows, string tempRowCaption, string main_table_name, string MultiElotag)
        {
            string[] stringSeparators = null;
            string LogText = string.Empty;
            string LogRekAzon = string.Empty;
            string filename = tableName;
            // When the MultiElotag argument is null, the comparison becomes x.MultiElotag ==
            // x.MultiElotag, so every prefix matches.
            List<LogFieldModel> logFields = logFieldList.Where(x => x.ToLogASPX == filename && x.MultiElotag == (MultiElotag ?? x.MultiElotag)).ToList();
            if (logFields != null && logFields.Count > 0)
            {
                DataRow OldParams = ServerVariables.Store.GetLogOldParams<DataRow>(new DataBase_Func().GetPage(), main_table_name, WebIKSZ.getModulIDStat().ToString());
                DataRow NewParams = ServerVariables.Store.GetLogNewParams<DataRow>(new DataBase_Func().GetPage(), main_table_name, WebIKSZ.getModulIDStat().ToString());

                string filenameMain = Fuggvenyek.PageAndBrowserFunctions.GetUrlFileName(false);
                List<LogFieldModel> logFieldsMain = logFieldList.Where(x => x.ToLogASPX == filenameMain).ToList();
                LogFieldModel logRekAzonositoMainTable = logFieldsMain.FirstOrDefault(x => x.RekordAzonosito != string.Empty);
                if (logRekAzonositoMainTable != null && !string.IsNullOrEmpty(logRekAzonositoMainTable.RekordAzonosito))
                {
                    stringSeparators = logRekAzonositoMainTable.RekordAzonosito.Split(',');
                    foreach (var item in stringSeparators)
                    {
                        switch (logEventType)
                        {
                            case LogEventType.Insert:
                                LogRekAzon = LogRekAzon + (logFieldsMain.FirstOrDefault(x => x.FieldName == item).FieldCaption) + ": " + NewParams[item].ToString() + "; ";
                                break;
                            case LogEventType.Update:
                            case LogEventType.Delete:
                                LogRekAzon = LogRekAzon + (logFieldsMain.FirstOrDefault(x => x.FieldName == item).FieldCaption) + ": " + OldParams[item].ToString() + "; ";
                                break;
                        }
                    }
                    LogRekAzon = LogRekAzon.TrimEnd(new char[] { ' ' }).TrimEnd(new char[] { ';' });
                }

                // If the detail fields define identifiers, their list replaces the main table's in
                // stringSeparators. Otherwise the main table's list remains and is what the Update
                // branch below checks.
                LogFieldModel logRekAzonosito = logFields.FirstOrDefault(x => x.RekordAzonosito != string.Empty);
                if (logRekAzonosito != null && !string.IsNullOrEmpty(logRekAzonosito.RekordAzonosito))
                {
                    stringSeparators = logRekAzonosito.RekordAzonosito.Split(',');
                }
                foreach (var row in rows)
                {
                    DataRow oldRow = row.OldRow;
                    DataRow newRow = row.NewRow;
                    bool addElement = false;
                    // Each row's element is built in a local string and only appended to LogText
                    // if at least one field set addElement.
                    string logText = string.Format("<{0}>", tableName);
                    logText += string.Format("<caption>{0}</caption>", tempRowCaption);

                    foreach (LogFieldModel item in logFields)
                    {
                        string NewValue = string.Empty;
                        string OldValue = string.Empty;


                        if (newRow != null)
                        {
                            if (newRow.Table.Columns.Contains(item.FieldName))
                            {
                                // Values are normalised before comparison: bool becomes "igen" or
                                // "nem", DateTime goes through ToDateFormat, and decimal goes
                                // through double. A column the row lacks leaves the value empty.
                                if (newRow.Table.Columns[item.FieldName].DataType == typeof(bool) && newRow[item.FieldName] != DBNull.Value)
                                {
                                    NewValue = Convert.ToBoolean(newRow[item.FieldName]) ? "igen" : "nem";
                                }
                                else if (newRow.Table.Columns[item.FieldName].DataType == typeof(DateTime) && newRow[item.FieldName] != DBNull.Value)
                                {
                                    NewValue = newRow[item.FieldName].ToString().ToDateFormat(true, false);
                                }
                                else if (newRow.Table.Columns[item.FieldName].DataType == typeof(decimal) && newRow[item.FieldName] != DBNull.Value)
                                {
                                    NewValue = Convert.ToDouble(newRow[item.FieldName]).ToString();
                                }
                                else
                                    NewValue = newRow[item.FieldName].ToString();
                            }
                        }
                        // The old row gets the same normalisation so that equal data gives equal
                        // strings on Update.
                        if (oldRow != null)
                        {
                            if (oldRow.Table.Columns.Contains(item.FieldName))
                            {
                                if (oldRow.Table.Columns[item.FieldName].DataType == typeof(bool) && oldRow[item.FieldName] != DBNull.Value)
                                {
                                    OldValue = Convert.ToBoolean(oldRow[item.FieldName]) ? "igen" : "nem";
                                }
                                else if (oldRow.Table.Columns[item.FieldName].DataType == typeof(DateTime) && oldRow[item.FieldName] != DBNull.Value)
                                {
                                    OldValue = oldRow[item.FieldName].ToString().ToDateFormat(true, false);
                                }
                                else if (oldRow.Table.Columns[item.FieldName].DataType == typeof(decimal) && oldRow[item.FieldName] != DBNull.Value)
                                {
                                    OldValue = Convert.ToDouble(oldRow[item.FieldName]).ToString();
                                }
                                else
                                    OldValue = oldRow[item.FieldName].ToString();
                            }
                        }

                        switch (logEventType)
                        {
                            case LogEventType.Insert:
                                if (NewValue != "")
                                {
                                    logText += GetLogXML(item.FieldName, item.FieldCaption, "", NewValue);
                                    addElement = true;
                                }
                                break;
                            case LogEventType.Update:
                                if (NewValue != OldValue)
                                {
                                    logText += GetLogXML(item.FieldName, item.FieldCaption, OldValue, NewValue);
                                    addElement = true;
                                }
                                else if (stringSeparators != null && stringSeparators.Contains(item.FieldName))
                                {
                                    logText += GetLogXML(item.FieldName, item.FieldCaption, OldValue, NewValue);
                                }
                                break;
                            case LogEventType.Delete:
                                if (OldValue != "")
                                {
                                    logText += GetLogXML(item.FieldName, item.FieldCaption, OldValue, "");
                                    addElement = true;
                                }
                                break;
                        }
                    }
                    if (addElement)
                    {
                        LogText += logText + string.Format("</{0}>", tableName);
                    }
                }
            }

            // Uses the same 'ß' separator as GetLogText so SaveLog can split the result.
            return LogText + "ß" + LogRekAzon;
        }

        /// <summary>
        /// Values are escaped; captions are concatenated without escaping, and the field name is used
        /// as the element name.
        /// </summary>
        private static string GetLogXML(string fieldName, string fieldCaption, string oldValue, string newValue)
        {
            return "<" + fieldName + "><caption>" + fieldCaption + "</caption><oldValue>" + SecurityElement.Escape(oldValue) + "</oldValue><newValue>" + SecurityElement.Escape(newValue) + "</newValue></" + fieldName + ">";
        }

        /// <summary>
        /// Holds one LogField row. ToLogASPX is matched against a page file name or a table name,
        /// and RekordAzonosito holds comma-separated identifier field names.
        /// </summary>
        public class LogFieldModel
        {
            public string TableName;
            public string FieldName;
            public string FieldCaption;
            public string ToLogASPX;
            public string RekordAzonosito;
            public string MultiElotag;
            public bool Tolog;

            public LogFieldModel() { }

            public LogFieldModel(string tableName, string fieldName, string fieldCaption, string toLogASPX, string rekordAzonosito, string multiElotag, bool toLog)
            {
                this.TableName = tableName;
                this.FieldName = fieldName;
                this.FieldCaption = fieldCaption;
                this.ToLogASPX = toLogASPX;
                this.RekordAzonosito = rekordAzonosito;
                this.MultiElotag = multiElotag;
                this.Tolog = toLog;
            }

        }
        public static void CsoportosLog(SqlConnection con, string Ki, EllatasJogcim elljc, int count, LogEventType logEventType)
        {
            string tranz_id = Ki;
            DateTime run_datum = DateTime.Now;
            string paramStr;
            if (!elljc.Visible)
                paramStr = "Minden ellátás";
            else
                paramStr = string.Format("Ellátás:{0} Jogcím:{1}", elljc.getEllForma(), elljc.getJogcim());
            int RekSzam = count;
            {
                Szervezetek szerv = new Szervezetek(null);
                if (szerv.IsLog())
                {

                    string LogText = "<LogText>";
                    LogText += "</LogText>";
                }
            }
        }
    }
}
