/*
 * Shows a read-only text value looked up in the database by an id. Every setting, from the query
 * and connection string to the grid flag and Kotelezo, lives in ViewState, so it survives
 * postbacks, and each getter substitutes a default when nothing is stored. loadData runs TextSql
 * with the id bound as @param, formats the scalar result into Text and keeps the id in TextId.
 * loadDataNullable and resetData cover the empty case, and RenderContents writes Text as the
 * element's content.
 */
using System;
using System.Web.UI;
using System.Data.SqlClient;

namespace BelneDex
{
    /// <summary>
    /// Toolbox markup for a new instance: read-only, disabled and grey, matching a control whose
    /// Text is filled by loadData.
    /// </summary>
    [ToolboxData("<{0}:TextBoxInPairs runat=server " +
       @" ReadOnly=true BackColor=#CCCCCC Enabled=false>" +
       "</{0}:TextBoxInPairs>")]
    public class TextBoxInPairs  : System.Web.UI.WebControls.TextBox, BelneDex.Calsses.InterfaceControls
    {
        /// <summary>
        /// ViewState keys, one per property; renaming a key leaves values already stored in a
        /// page's ViewState under the old key unread.
        /// </summary>
        private static readonly string P_Table = "Table";
        private static readonly string P_SqlSource = "SqlSource";
        private static readonly string P_PermissionName = "PermissionName";
        private static readonly string P_LabelID = "LabelID";
        private static readonly string NullProp = "NullProperty";
        private static readonly string P_Field = "Field";
        private static readonly string Kot = "Kotelezo";
        private static readonly string Format = "DataFormatString";
        private static readonly string P_TextId = "TextId";
        private static readonly string P_FieldText = "FieldText";
        private static readonly string P_TextSql = "TextSql";
        private static readonly string P_SqlConnection = "SqlConnection";
        private static readonly string P_GridVisible = "GridVisible";
        private static readonly string P_OldValue = "OldValue";

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public String Table
        {
            get
            {
                // Casting a missing entry yields null, so an unset key reads as the empty string;
                // the other string properties below follow the same rule.
                String s = (String)ViewState[P_Table];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState[P_Table] = value;
            }
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public String SqlSource
        {
            get
            {
                String s = (String)ViewState[P_SqlSource];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState[P_SqlSource] = value;
            }
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public String PermissionName
        {
            get
            {
                String s = (String)ViewState[P_PermissionName];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState[P_PermissionName] = value;
            }
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public String LabelID
        {
            get
            {
                String s = (String)ViewState[P_LabelID];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState[P_LabelID] = value;
            }
        }

        /// <summary>
        /// Marks that the control holds no value: resetData sets it true and the single-argument
        /// loadData sets it false.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public Boolean NullProperty
        {
            get
            {
                // Unboxing to Boolean? keeps an unset key as null instead of throwing, and that
                // null reads as false.
                Boolean? s = (Boolean?)ViewState[NullProp];
                return (s.HasValue) ? (s.Value) : false;
            }

            set
            {
                ViewState[NullProp] = value;
            }
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public String Field
        {
            get
            {
                String s = (String)ViewState[P_Field];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState[P_Field] = value;
            }
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("0")]
        [System.ComponentModel.Localizable(true)]
        public Int32 Kotelezo {
            get
            {
                // An unset key reads as 1, not 0; a stored value must be a boxed Int32 or the cast
                // throws.
                object s = ViewState[Kot];
                return ((s == null) ? 1 : (Int32)s);
            }

            set
            {
                ViewState[Kot] = value;
            }
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public String DataFormatString
        {
            get
            {
                string s = (String)ViewState[Format];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState[Format] = value;
            }
        }

        /// <summary>
        /// Holds the id last passed to loadData; a failed lookup empties it, and resetData stores
        /// null, which this getter reports as empty.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public String TextId
        {
            get
            {
                String s = (String)ViewState[P_TextId];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState[P_TextId] = value;
            }
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public String FieldText
        {
            get
            {
                String s = (String)ViewState[P_FieldText];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState[P_FieldText] = value;
            }
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public String TextSql
        {
            get
            {
                String s = (String)ViewState[P_TextSql];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState[P_TextSql] = value;
            }
        }

        /// <summary>
        /// A connection string, not a connection object; only the single-argument loadData opens a
        /// connection with it.
        /// </summary>
        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public String SqlConnection
        {
            get
            {
                String s = (String)ViewState[P_SqlConnection];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState[P_SqlConnection] = value;
            }
        }
        

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("true")]
        [System.ComponentModel.Localizable(true)]
        public Boolean GridVisible
        {
            get
            {
                Boolean? s = (Boolean?)ViewState[P_GridVisible];
                // Short-circuits so an unset key gives true; otherwise the stored flag is
                // returned.
                return ((s == null) || (Boolean)s);
            }

            set
            {
                ViewState[P_GridVisible] = value;
            }
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("DataBase")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Localizable(true)]
        public String OldValue
        {
            get
            {
                String s = (String)ViewState[P_OldValue];
                return ((s == null) ? "" : s);
            }

            set
            {
                ViewState[P_OldValue] = value;
            }
        }

        /// <summary>
        /// Uses its own connection built from the SqlConnection property, which the using block
        /// closes even on error. Any failure, from opening the connection to running the query, is
        /// swallowed: TextId and Text are cleared and nothing is thrown.
        /// </summary>
        public void loadData(String _param)
        {
            TextId = _param;
            // Cleared before the lookup and not restored on failure, so NullProperty stays false
            // even when the catch empties both fields.
            NullProperty = false;
            
            try 
            { 
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(SqlConnection))
                {
                    conn.Open();
                    // '{0}' is replaced before {0}; in the other order the quoted form would
                    // become '@param', a string literal rather than a parameter.
                    SqlCommand cmd = new SqlCommand(TextSql.Replace("'{0}'", "@param").Replace("{0}", "@param"), conn);
                    // A null id is sent as DBNull.Value, so the query sees SQL NULL rather than an
                    // unsupplied parameter.
                    cmd.Parameters.AddWithValue("@param", (object)_param ?? DBNull.Value);
                    object value = cmd.ExecuteScalar();
                    // ExecuteScalar returns DBNull when the first column of the first row is NULL,
                    // shown as empty; with no rows it returns null, and the GetType call below
                    // then throws into the outer catch, which empties both fields.
                    if (value == DBNull.Value)
                    {
                        Text = "";
                    }
                    else if (value.GetType() == typeof(DateTime))
                    {
                        // Dates appear as four-digit year, month and day joined by dots, without
                        // the time of day.
                        Text = ((DateTime)value).ToString("yyyy.MM.dd");
                    }
                    else
                    {
                        try
                        {
                            Text = value.ToString();
                        }
                        catch (Exception)
                        {
                            Text = "";
                        }
                    }
                }
            }
            catch (Exception)
            {
                TextId = "";
                Text = "";
            }
        }

        /// <summary>
        /// Same lookup on a connection the caller owns: it is neither opened nor closed here, so it
        /// must already be open. Unlike the other overload it leaves NullProperty untouched, treats
        /// a null result as empty, and rethrows failures.
        /// </summary>
        public void loadData(System.Data.SqlClient.SqlConnection conn, String _param)
        {
            TextId = _param;

            try
            {
                SqlCommand cmd = new SqlCommand(TextSql.Replace("'{0}'", "@param").Replace("{0}", "@param"), conn);
                cmd.Parameters.AddWithValue("@param", (object)_param ?? DBNull.Value);
                object value = cmd.ExecuteScalar();
                if (value == DBNull.Value || value == null)
                {
                    Text = "";
                }
                else if (value.GetType() == typeof(DateTime))
                {
                    Text = ((DateTime)value).ToString("yyyy.MM.dd");
                }
                else
                {
                    try
                    {
                        Text = value.ToString();
                    }
                    catch (Exception)
                    {
                        Text = "";
                    }
                }
            }
            catch (Exception ex)
            {
                TextId = "";
                Text = "";
                // The new exception carries the SQL text, the id and the original message, and
                // keeps the original as its inner exception; TextId and Text are cleared first.
                throw new Exception("Hibás lekérdezés: SQL: " + TextSql + "  ID: " + _param + " <br/> Exception: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Null and the empty string both mean no value and reset instead of querying; any other id
        /// goes to the single-argument loadData, where errors are swallowed.
        /// </summary>
        public void loadDataNullable(String _param)
        {
            if (_param == null || _param.Equals(string.Empty))
            {
                resetData();
                return;
            }
            else
                loadData(_param);
        }

        public void resetData()
        {
            // Together these three steps set the no-value state that loadData later undoes by
            // setting NullProperty back to false.
            TextId = null;
            Text = "";
            NullProperty = true;
        }

        /// <summary>
        /// HtmlTextWriter.Write passes the string through unchanged, so Text becomes the element's
        /// inner content exactly as stored.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter output) 
        {
            output.Write(Text);
        }
    }
}
