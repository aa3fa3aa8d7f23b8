/*
 * An ASMX web service that stores and reads Iratminta rows, and lists EllForma entries and
 * configured connections for a module. Every web method first calls Authenticate, which picks a
 * web.config connection string by name and compares the caller's token with a value read from
 * services/WebServiceSettings.config. abortIfNotAuthenticated then throws unless they matched. The
 * connection string and the flag live in instance fields that the same call reads afterwards.
 * Lists are returned as flat strings of id and name pairs, each part followed by "$$", and
 * template names go through encodestr both on insert and on lookup, so the two agree.
 */
namespace kozszolgalati.services
{

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Services;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;
    using kozszolgalati.pages.reg;

    using global::Fuggvenyek;

    /// <summary>
    /// Summary description for IratmintaTransport
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class IratmintaTransport : System.Web.Services.WebService
    {
        // --- NOAUTH PART ---

        private readonly string CONNECTION_FIRST = "Connection_01";

        /// <summary>
        /// Returns true only when the token equals the configured password token; it also records
        /// the connection name and string for the calling method.
        /// </summary>
        [WebMethod]
        public bool Authenticate(string ConnectionName, string token)
        {
            // The flag is reset first, so a failed lookup or a wrong token leaves the caller
            // unauthenticated.
            IsAuthenticated = false;

            try
            {
                // An unknown name makes the indexer return null and .ConnectionString throw; the
                // exception is rethrown with a Hungarian message followed by the original one.
                ConnectionString = ConfigurationManager.ConnectionStrings[ConnectionName].ConnectionString;
                this.ConnectionName = ConnectionName;
            }
            catch (Exception e)
            {
                throw new Exception("Nem létezik a megadott kapcsolat-kulcs a web.config-ban." + "<br/>" + e.Message);
            }

            IsAuthenticated = (Fuggvenyek.ConfigAndConnectionFunctions.getAppSettingsKeyValue(FILE_WebServiceSettings,KEY_WebServicePasswordToken) == token);
            return IsAuthenticated;
        }

        // --- NOAUTH PART ---



        [WebMethod]
        public void TransportIratminta(string ConnectionName, string token, Int32 modul, Int32 ellatas, string name, string content)
        {
            // The Authenticate result is ignored here; abortIfNotAuthenticated reads the flag it
            // set and throws on failure.
            Authenticate(ConnectionName, token);
            abortIfNotAuthenticated();

            Context.Response.ContentEncoding = Encoding.ASCII;


            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(string.Empty, connection))
                {
                    // Size -1 makes @content nvarchar(max), while @name is declared as
                    // nvarchar(50).
                    SqlParameter[] parameters = new SqlParameter[] {     
                                                    new SqlParameter("@modul", SqlDbType.Int),
                                                    new SqlParameter("@ellatas", SqlDbType.Int), 
                                                    new SqlParameter("@name", SqlDbType.NVarChar, 50), 
                                                    new SqlParameter("@content", SqlDbType.NVarChar, -1)
                                                };

                    Fuggvenyek.DBFuncs.getSqlParameterFromArray2(parameters, "@modul").Value = modul;
                    Fuggvenyek.DBFuncs.getSqlParameterFromArray2(parameters, "@ellatas").Value = ellatas;
                    // Only the name goes through encodestr; the content is stored as received.
                    Fuggvenyek.DBFuncs.getSqlParameterFromArray2(parameters, "@name").Value = encodestr(name);
                    Fuggvenyek.DBFuncs.getSqlParameterFromArray2(parameters, "@content").Value = content;

                    // Inserts exactly one row; repeating the same name for a module and EllatasID
                    // adds another row rather than replacing the existing one.
                    command.CommandText = "insert into iratminta (ModulID , EllatasID, IratmintaNev, Iratminta) " +
                                        "select @modul, @ellatas, @name, @content; ";
                    command.Parameters.AddRange(parameters);
                    command.ExecuteNonQuery();
                }
            }
        }



        /// <summary>
        /// Every web method calls this right after Authenticate, before touching the database.
        /// </summary>
        private void abortIfNotAuthenticated()
        {
            if (!IsAuthenticated) { throw new Exception("Authentikáció nélküli hívás történt!"); }
        }

        [WebMethod]
        public string GetIratmintaTree(string ConnectionName, string token, int modul, int EllatasID)
        {
            Authenticate(ConnectionName, token);
            abortIfNotAuthenticated();

            string result = string.Empty;

            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(string.Empty, connection))
                {
                    // The two ints are formatted into the SQL text; "order by 2" sorts by
                    // IratmintaNev.
                    command.CommandText = string.Format("select IratmintaID, IratmintaNev from Iratminta where ModulID={0} and EllatasID={1} order by 2", modul, EllatasID);
                    DataSet dataSet = new DataSet();
                    SqlDataAdapter sda = new SqlDataAdapter(command);
                    sda.Fill(dataSet);

                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        // Rows (3, "A") and (5, "B") give "3$$A$$5$$B$$", and no rows give an
                        // empty string; a null IratmintaNev makes the String cast throw.
                        result += string.Format("{0}{2}{1}{2}", (Int32)row["IratmintaID"], (String)row["IratmintaNev"], TOKEN_STRING);
                    }
                }
            }
            return result;
        }

        [WebMethod]
        public string GetConnections(string token, int modul)
        {
            // Authentication always uses the Connection_01 entry, whatever connections are listed
            // afterwards.
            Authenticate(CONNECTION_FIRST, token);
            abortIfNotAuthenticated();

            string result = string.Empty;

            // Reg.readReg is given the site's root path and the module; each returned entry
            // supplies an index into the web.config connection strings and a display name.
            List<ConnectionPeer> cp = Reg.readReg(Server.MapPath("~"), modul);
            foreach (var p in cp)
            {
                // Each pair is the connection-string key name followed by the entry's own name,
                // for example "Connection_01$$name$$".
                result += string.Format("{0}{2}{1}{2}", ConfigurationManager.ConnectionStrings[p.index].Name, p.name, TOKEN_STRING);
            }
            return result;
        }

        [WebMethod]
        public string GetEllatasok(string ConnectionName, string token, Int32 modul)
        {
            Authenticate(ConnectionName, token);
            abortIfNotAuthenticated();

            string result = string.Empty;

            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(string.Empty, connection))
                {
                    // The int module id goes straight into the SQL text; the rows are sorted by
                    // EllFormaTeljesNev.
                    command.CommandText = string.Format("select EllFormaID, EllFormaTeljesNev from EllForma where ModulID={0} order by 2",modul);
                    DataSet dataSet = new DataSet();
                    SqlDataAdapter sda = new SqlDataAdapter(command);
                    sda.Fill(dataSet);

                    foreach (DataRow row in dataSet.Tables[0].Rows)
                    {
                        // EllFormaTeljesNev is not cast, so a DBNull value prints as an empty
                        // string instead of throwing.
                        result += string.Format("{0}{2}{1}{2}", (Int32)row["EllFormaID"], row["EllFormaTeljesNev"], TOKEN_STRING);
                    }
                }
            }
            return result;

        }


        [WebMethod]
        public string GetIratmintaContent(string ConnectionName, string token, Int32 modul, Int32 ellatas, string name)
        {

            Authenticate(ConnectionName, token);
            abortIfNotAuthenticated();

            string result = string.Empty;

            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand(string.Empty, connection))
                {
                    // "top 1" without "order by" returns whichever matching row the server yields
                    // first when the name is duplicated.
                    command.CommandText = string.Format("select top 1 Iratminta from Iratminta where ModulID={0} and EllatasID={1} and IratmintaNev=@name", modul, ellatas);
                    // The name is run through encodestr, as in TransportIratminta, so it matches
                    // the stored form.
                    command.Parameters.Add(new SqlParameter("@name", SqlDbType.NVarChar, 50)).Value = encodestr(name);
                    DataSet dataSet = new DataSet();
                    SqlDataAdapter sda = new SqlDataAdapter(command);
                    sda.Fill(dataSet);

                    // If nothing matches, Rows[0] throws; a NULL Iratminta makes the String cast
                    // throw.
                    result = (String)dataSet.Tables[0].Rows[0][0];

                }
            }
            return result;

        }

        /// <summary>
        /// Separator written after each id and each name in the list results.
        /// </summary>
        private readonly string TOKEN_STRING = "$$";

        /// <summary>
        /// Set by Authenticate and read by abortIfNotAuthenticated and the database calls of the
        /// same request.
        /// </summary>
        private bool IsAuthenticated = false;
        private string ConnectionName = string.Empty;
        private string ConnectionString = string.Empty;

        /// <summary>
        /// Key looked up in the settings file below to get the expected token.
        /// </summary>
        public static readonly string KEY_WebServicePasswordToken = "WebServicePasswordToken";
        public static readonly string FILE_WebServiceSettings = "services/WebServiceSettings.config";

        /// <summary>
        /// Because AnsiReplaceStr swaps its arguments, each step turns a brace code into its
        /// accented letter; for example, "Ir{11}s" becomes "Irás". The codes are distinct
        /// four-character strings and no letter produces one, so the order of the steps has no
        /// effect on the result.
        /// </summary>
        private string encodestr(string s)
        {
            string xMessage = s;
            xMessage = this.AnsiReplaceStr(xMessage, "É", "{01}");
            xMessage = this.AnsiReplaceStr(xMessage, "Á", "{02}");
            xMessage = this.AnsiReplaceStr(xMessage, "Í", "{03}");
            xMessage = this.AnsiReplaceStr(xMessage, "Ó", "{04}");
            xMessage = this.AnsiReplaceStr(xMessage, "Ú", "{05}");
            xMessage = this.AnsiReplaceStr(xMessage, "é", "{10}");
            xMessage = this.AnsiReplaceStr(xMessage, "á", "{11}");
            xMessage = this.AnsiReplaceStr(xMessage, "ű", "{12}");
            xMessage = this.AnsiReplaceStr(xMessage, "ő", "{13}");
            xMessage = this.AnsiReplaceStr(xMessage, "ú", "{14}");
            xMessage = this.AnsiReplaceStr(xMessage, "ö", "{15}");
            xMessage = this.AnsiReplaceStr(xMessage, "ü", "{16}");
            xMessage = this.AnsiReplaceStr(xMessage, "ó", "{17}");
            xMessage = this.AnsiReplaceStr(xMessage, "í", "{18}");
            xMessage = this.AnsiReplaceStr(xMessage, "Ö", "{20}");
            xMessage = this.AnsiReplaceStr(xMessage, "Ő", "{21}");
            xMessage = this.AnsiReplaceStr(xMessage, "Ü", "{22}");
            xMessage = this.AnsiReplaceStr(xMessage, "Ű", "{23}");
            return xMessage;
        }

        /// <summary>
        /// The inverse of encodestr: each accented letter becomes its brace code, so "Irás" becomes
        /// "Ir{11}s".
        /// </summary>
        private string decodestr(string s)
        {
            string xMessage = s;
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "É", "{01}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "Á", "{02}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "Í", "{03}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "Ó", "{04}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "Ú", "{05}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "é", "{10}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "á", "{11}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "ű", "{12}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "ő", "{13}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "ú", "{14}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "ö", "{15}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "ü", "{16}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "ó", "{17}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "í", "{18}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "Ö", "{20}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "Ő", "{21}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "Ü", "{22}");
            xMessage = this.AnsiReplaceVisszaStr(xMessage, "Ű", "{23}");
            return xMessage;
        }

        /// <summary>
        /// Replaces y with x, that is, the code with the letter.
        /// </summary>
        private string AnsiReplaceStr(string s, string x, string y)
        {
            return s.Replace(y, x);
        }

        /// <summary>
        /// Replaces x with y, that is, the letter with the code.
        /// </summary>
        private string AnsiReplaceVisszaStr(string s, string x, string y)
        {
            return s.Replace(x, y);
        }


    }
}
