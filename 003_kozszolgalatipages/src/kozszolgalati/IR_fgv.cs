/*
 * Groups data helpers as static classes nested in a Page subclass. Almost every lookup builds one
 * SELECT, usually around a dbo scalar function, and aliases its single result column. It passes
 * the text, an SqlParameter array and that alias to DBFuncs.getValueFromSql<T>, which returns the
 * value as T. RowsFunctions passes a null alias to get a whole DataRow or DataTable. XmlFunczions
 * loads several tables into one DataSet, links them with nested DataRelations and returns
 * DataSet.GetXml. DataFromSessionFunctions keeps a date and a year in session state, and
 * ControlFunctions copies input values from one panel into new controls on another.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using Fuggvenyek;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.Classes;


namespace kozszolgalati
{
    /// <summary>
    /// DataFromSessionFunctions creates throwaway instances of this class to get a Page for the
    /// session setter. The nested helper classes are static and use no state of an instance.
    /// </summary>
    public class IR_fgv : System.Web.UI.Page
    {

        public static void SaveLog()
        {

        }


        /// <summary>
        /// Enumeration típusok!
        /// </summary>

        public static class Constants
        {
            /// <summary>
            /// Session key under which SetFeldolgazasdatuma stores the date and
            /// GetFeldolgazasdatuma reads it back, falling back to DateTime.Now when it is absent.
            /// </summary>
            public static readonly string FELDOLGOZASDATUMA = "Feldolgozasdatuma";
            /// <summary>
            /// Session key for the year written by SetIktatasEv. GetIktatasEv checks this key first
            /// and only then takes the year of the FELDOLGOZASDATUMA date.
            /// </summary>
            public static readonly string IKTATASEVE = "Iktataseve";
        }

        /// <summary>
        /// Olyan függvények, amelyeknek az sql-ben a visszatéréstipusai meg vannak határozva!
        /// </summary>

        public static class SqlFunctions
        {

            /// <summary>
            /// Calls the named scalar SQL function with a single nvarchar(max) argument (size -1
            /// means max) and returns its result as text. The function name is formatted into the
            /// SQL text, so it must be a complete callable name such as dbo.X. Only the id travels
            /// as a parameter.
            /// </summary>
            public static string GetMegnevezesByUDF(string UDF_name, string id)
            {
                SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@id",System.Data.SqlDbType.NVarChar, -1)};
                // A null id becomes DBNull.Value, so the SQL function receives NULL as its
                // argument.
                parameters[0].Value = (object)id ?? DBNull.Value;
                // Example: UDF_name "dbo.ReplaceHTMLrolMakrozarok" yields SELECT
                // dbo.ReplaceHTMLrolMakrozarok(@id) AS Megnevezes. The alias must equal the column
                // name handed to getValueFromSql below, or the value cannot be picked out.
                string commandString = string.Format(@"SELECT {0}(@id) AS Megnevezes",
                UDF_name); //kötelezően a Megnevezes mezőnevet adjuk neki!

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameters, "Megnevezes");

                return ret;
            }

            /// <summary>
            /// Same query as the string overload, but getValueFromSql converts the single
            /// Megnevezes value to TIP. SimplFunctions calls it with string, int and bool. The
            /// argument is still sent as nvarchar, and SQL Server converts it to the function's own
            /// parameter type.
            /// </summary>
            public static TIP GetMegnevezesByUDF<TIP>(string UDF_name, string id)
            {
                SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@id",System.Data.SqlDbType.NVarChar, -1)};
                parameters[0].Value = (object)id ?? DBNull.Value;
                string commandString = string.Format(@"SELECT {0}(@id) AS Megnevezes",
                UDF_name); //kötelezően a Megnevezes mezőnevet adjuk neki!

                TIP ret = DBFuncs.getValueFromSql<TIP>(commandString,parameters,"Megnevezes");


                return ret;
            }

            /// <summary>
            /// Reads one column of the row whose key column equals id, aliased to Megnevezes, and
            /// converts it to TIP. Column, table and key names are formatted into the SQL text.
            /// Only the key value is a parameter, typed int, so id must hold integer text. NOLOCK
            /// reads without taking shared locks, so uncommitted rows can be seen.
            /// </summary>
            public static TIP GetMegnevezesBykodID<TIP>(string field_name, string table_name, string id_name, string id)
            {

                SqlParameter[] parameters = new SqlParameter[]{new SqlParameter("@id",System.Data.SqlDbType.Int)};
                parameters[0].Value = id;
                // Example: field_name "Megnevezes", table_name "IktUgyTipus", id_name "ID" and id
                // "5" give SELECT Megnevezes AS Megnevezes FROM IktUgyTipus WITH (NOLOCK) WHERE
                // ID=@id with @id bound to 5.
                string commandString = string.Format(@"SELECT {0} AS Megnevezes FROM {1} WITH (NOLOCK) WHERE {2}=@id",
                field_name, table_name, id_name); //kötelezően a Megnevezes mezőnevet adjuk neki!

                TIP ret = DBFuncs.getValueFromSql<TIP>(commandString,parameters,"Megnevezes");

                return ret;
            }
            /// <summary>
            /// Text-returning shorthand; it forwards all four arguments unchanged to the generic
            /// overload with TIP set to string.
            /// </summary>
            public static string GetMegnevezesBykodID(string field_name, string table_name, string id_name, string id)
            {
                return GetMegnevezesBykodID<string>(field_name, table_name, id_name, id);
            }

            /// <summary>
            /// commandString is appended right after "SELECT count(*) as db FROM ". It must
            /// therefore begin with a table or view name and may carry a WHERE clause that uses the
            /// names supplied in parameterek.
            /// </summary>
            public static bool HasDuplicateValue(SqlParameter[] parameterek, string commandString, bool insertpost)
            {
                /*
                 Az elöre elkeszített viewkat megpróbáljuk meghivogatni, A view sqlEl együtt "SELECT " + myNewFieldName +" , count(*) as \"count\" FROM " + myTableName + " GROUP BY " + myNewFieldName
                 Ha van a táblában legalább 1 megeggyezo nevű rekord, akkor igazzal tér vissza, máshogyan hamissal
                */
                int darab = DBFuncs.getValueFromSql<int>("SELECT count(*) as db FROM " + commandString,
                            parameterek, "db");

                // Starts as true, and a count of exactly zero turns it to false. Example:
                // commandString "IktUgyTipus WHERE Megnevezes=@m" with one matching row gives
                // darab 1 and returns true; with no match it gives 0 and false.
                bool ismetlodik = true;

                if (darab == 0)
                {
                    ismetlodik = false;
                }

                if (!insertpost)
                {
                    if (darab == 0)
                    {
                        ismetlodik = false;
                    }
                }
                return ismetlodik;
            }



        }

        /// <summary>
        /// Olyan függvények, amelyeknek az sql-ben a visszatéréstipusai meg NINCSNENEK határozva!
        /// </summary>

        public static class SimplFunctions
        {

            /// <summary>
            /// Sends id as an int parameter to dbo.getIRWorkflowSzerepkorokStr and returns the text
            /// it yields. Unlike SqlFunctions.GetMegnevezesByUDF, the argument here is typed int,
            /// so id must be integer text.
            /// </summary>
            public static string GetIRWorkflowSzerepkorokStr(string id)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@id",System.Data.SqlDbType.Int)};
                parameterek[0].Value = id;
                string commandString = string.Format(@"SELECT {0}(@id) AS Megnevezes",
                             "dbo.getIRWorkflowSzerepkorokStr"); //kötelezően a Megnevezes mezőnevet adjuk neki!

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "Megnevezes");

                return ret;
            }

            public static bool GetiktisSzervezetinsert(string Userid, string ID, string Tablaname)
            {
                // An empty ID returns true without touching the database; only the empty string
                // takes this shortcut. Otherwise dbo.iktisSzervezetinsert decides from the user,
                // the record id and the table name.
                if (ID == "")
                {
                    return true;
                }
                else
                {
                    SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@Userid",System.Data.SqlDbType.Int),
                        new SqlParameter("@ID",System.Data.SqlDbType.Int),
                        new SqlParameter("@Tablaname",System.Data.SqlDbType.VarChar)};
                    parameterek[0].Value = Userid;
                    parameterek[1].Value = ID;
                    // A null Tablaname is sent as an empty string, so the varchar parameter always
                    // carries a value.
                    parameterek[2].Value = Tablaname ?? "";
                    string commandString = "SELECT dbo.iktisSzervezetinsert(@Userid,@ID,@Tablaname)  as Caninsert";

                    // getValueFromSql already yields a bool, and bool.ToString() is "True" only
                    // for true, so the comparison passes the same value through.
                    bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "Caninsert").ToString() == "True" ? true : false;

                    return ret;
                }
            }
            /// <summary>
            /// Same shape as GetiktisSzervezetinsert: an empty ID means true. Otherwise
            /// dbo.iktisSzervezetmodify answers through the CanModify column.
            /// </summary>
            public static bool GetiktisSzervezetmodify(string Userid, string ID, string Tablaname)
            {
                if (ID == "")
                {
                    return true;
                }
                else
                {
                    SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@Userid",System.Data.SqlDbType.Int),
                        new SqlParameter("@ID",System.Data.SqlDbType.Int),
                        new SqlParameter("@Tablaname",System.Data.SqlDbType.VarChar)};
                    parameterek[0].Value = Userid;
                    parameterek[1].Value = ID;
                    parameterek[2].Value = Tablaname ?? "";
                    string commandString = "SELECT dbo.iktisSzervezetmodify(@Userid,@ID,@Tablaname)  as CanModify";

                    bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "CanModify").ToString() == "True" ? true : false;

                    return ret;
                }
            }

            /// <summary>
            /// Third check of the same shape: an empty ID means true. Otherwise dbo.iktisSzervezet
            /// answers through the Canvisible column.
            /// </summary>
            public static bool GetiktisSzervezet(string Userid, string ID, string Tablaname)
            {
                if (ID == "")
                {
                    return true;
                }
                else
                {
                    SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@Userid",System.Data.SqlDbType.Int),
                        new SqlParameter("@ID",System.Data.SqlDbType.Int),
                        new SqlParameter("@Tablaname",System.Data.SqlDbType.VarChar)};
                    parameterek[0].Value = Userid;
                    parameterek[1].Value = ID;
                    parameterek[2].Value = Tablaname ?? "";
                    string commandString = "SELECT dbo.iktisSzervezet(@Userid,@ID,@Tablaname) as Canvisible";

                    bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "Canvisible").ToString() == "True" ? true : false;

                    return ret;
                }
            }

            /// <summary>
            /// The integer is formatted straight into the SQL text, so the parameter array passed
            /// below is null. Example: nUserID 42 gives select
            /// dbo.GetAdmUSerTeljesneveszulidoBeosztas(42) as res.
            /// </summary>
            public static string GetUserTeljesnevszulidobeosztas(int nUserID)
            {
                string commandString =
                           string.Format("select dbo.GetAdmUSerTeljesneveszulidoBeosztas({0}) as res "
                           , nUserID.ToString());

                string res = DBFuncs.getValueFromSql<string>(commandString, null, "res");

                return res;
            }

            /// <summary>
            /// Returns the PALszamID linked to a postal record. A null PostazoID returns 0 without
            /// querying. isnull in the SQL turns a NULL PALszamID into 0 as well, so callers test
            /// for 0.
            /// </summary>
            public static int GetAlszamIDByPostazoID(string PostazoID)
            {
                int ret = 0; //az üzleti logkára bizza!!!

                if (PostazoID == null) { return ret; }

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@PostazoID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = PostazoID;
                // The string id is bound to an int parameter, so it must hold integer text.
                string commandString = "Select isnull(PALszamID,0) as PALszamID from IktPostazo where PostazoID=@PostazoID ";

                ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "PALszamID");

                return ret;
            }


            public static int GetIRUgyiratAzonByIratAzon(string PostazoID)
            {
                int ret = 0; //az üzleti logkára bizza!!!

                if (PostazoID == null) { return ret; }

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@IratID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = PostazoID;
                string commandString = "Select isnull(FoszamID,0) as IKtfoszamID from IRIratAlszamFoszamView  where IratID=@IratID ";

                ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "IKtfoszamID");

                return ret;
            }


            /// <summary>
            /// Returns iktfoszamID of the IktAlszam row with this IktalszamID. isnull maps a NULL
            /// column to 0, and a null argument returns 0 unqueried.
            /// </summary>
            public static int GetIRUgyiratazonositoByalszam(string IktalszamID)
            {
                int ret = 0; //az üzleti logkára bizza!!!

                if (IktalszamID == null) { return ret; }

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@IktalszamID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktalszamID;
                string commandString = "Select isnull(iktfoszamID,0) as IKtfoszamID from IktAlszam where IktalszamID=@IktalszamID ";

                ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "IKtfoszamID");

                return ret;
            }

            /// <summary>
            /// Reads IFEloado of the IktFoszam row as an int. A null IktFoszamID returns 0 without
            /// querying.
            /// </summary>
            public static int GetIRUgyiratEloado(string IktFoszamID)
            {
                int ret = 0; //az üzleti logkára bizza!!!

                if (IktFoszamID == null) { return ret; }

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@IktFoszamID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktFoszamID;
                string commandString = "Select IFEloado from Iktfoszam  where IktFoszamID=@IktFoszamID";

                ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "IFEloado");

                return ret;
            }



            /// <summary>
            /// Goes through the generic UDF helper, so IktFoszamID reaches
            /// dbo.iktatoFoszam_osszerak as nvarchar text rather than as an int.
            /// </summary>
            public static string GetUgyiratszam(string IktFoszamID)
            {
                string ret = SqlFunctions.GetMegnevezesByUDF<string>("dbo.iktatoFoszam_osszerak", IktFoszamID);

                return ret;
            }

            /// <summary>
            /// Finds the workflowid of the postal record attached to the first sub-number of a main
            /// number. The correlated subquery picks the IktAlszam row with the smallest
            /// IktAlszamID for that IktFoszamID. The left joins keep the IktFoszam row when no
            /// sub-number or postal record exists, and workflowid is then NULL.
            /// </summary>
            public static int GetIrFoszamFirstworkflowid(string IktFoszamID)
            {
                int ret = 0; //az üzleti logkára bizza!!!

                if (IktFoszamID == null) { return ret; }

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@IktFoszamID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktFoszamID;
                string commandString = @"select ip.workflowid as workflowid  from IktFoszam AS F  WITH (NOLOCK) left join IktAlszam as ia on ia.IktFoszamID=F.IktFoszamID and ia.iktAlszamID=(select min(ial1.IktAlszamID) from IktAlszam ial1 where ial1.IktFoszamID=F.IktFoszamID) left join IktPostazo ip on ip.PAlszamID=ia.IktAlszamID where  f.IktFoszamID=@IktFoszamID";

                ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "workflowid");


                return ret;
            }

            /// <summary>
            /// Reports whether IRWorkflowIDFormTagKapcs holds at least one row linking this
            /// WorkflowID and FormTagID. The early false return happens only when both arguments
            /// are null.
            /// </summary>
            public static bool IsWorkflowIDEqFormtagID(string WorkflowID, string NTagID)
            {
                bool ret = false; //az üzleti logkára bizza!!!

                if ((WorkflowID == null) && (NTagID == null)) { return ret; }

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@WorkflowID",System.Data.SqlDbType.Int),
                                                     new SqlParameter("@NTagID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = WorkflowID;
                parameterek[1].Value = NTagID;
                string commandString = "select count(FormTagID) as db from IRWorkflowIDFormTagKapcs where WorkFlowID=@WorkflowID and FormTagID=@NTagID";

                int db = DBFuncs.getValueFromSql<int>(commandString, parameterek, "db");
                // Example: two link rows give db 2 and true; no link rows give db 0 and false.
                ret = (db > 0) ? true : false;


                return ret;
            }

            /// <summary>
            /// Passes the main-number id to dbo.GetIRFoszamUserID and returns the int it yields. A
            /// null id short-circuits to 0.
            /// </summary>
            public static int GetIRFoszamUserID(string IktFoszamID)
            {
                int ret = 0; //az üzleti logkára bizza!!!

                if (IktFoszamID == null) { return ret; }

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@IktFoszamID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktFoszamID;
                string commandString = "select dbo.GetIRFoszamUserID (@IktFoszamID) as UserID";

                ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "UserID");


                return ret;
            }




            public static string ReplaceHTMLrolMakrozarok(string szoveg)
            {
                // Uses the string overload of GetMegnevezesByUDF, so the whole text is sent as
                // nvarchar(max) and the parameter size does not cut off long input.
                string ret = SqlFunctions.GetMegnevezesByUDF("dbo.ReplaceHTMLrolMakrozarok",szoveg);

                return ret;
            }

            /// <summary>
            /// Ha egyik tagközi iratba tartozó függvény meg nincs meghívva (az irkezelő munkafelületen) akkor üres szöveget ad vissza!
            /// </summary>
            /// <param name="Posta_IktAlszamID"></param>
            /// <param name="Irat_IktFoszamID"></param>
            /// <param name="Posta_PostazoID"></param>
            /// <returns></returns>

            public static string getIRMetaCuccTipus(string Posta_IktAlszamID, string Irat_IktFoszamID, string Posta_PostazoID)
            {
                string ret = ""; //az üzleti logkára bizza!!!

                // Any single null id returns the empty default without querying.
                if ((Posta_IktAlszamID == null) || (Irat_IktFoszamID == null) || (Posta_PostazoID == null)) { return ret; }

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@IktAlszamID",System.Data.SqlDbType.Int),
                                                     new SqlParameter("@IktFoszamID",System.Data.SqlDbType.Int),
                                                       new SqlParameter("@PostazoID",System.Data.SqlDbType.Int)    };
                // int.Parse runs before the query, so empty or non-numeric id text throws
                // FormatException here instead of reaching SQL.
                parameterek[0].Value = int.Parse(Posta_IktAlszamID);
                parameterek[1].Value = int.Parse(Irat_IktFoszamID);
                parameterek[2].Value = int.Parse(Posta_PostazoID);


                string commandString = "select dbo.getIRMetaCuccTipus (@IktAlszamID,@IktFoszamID,@PostazoID) as res ";


                ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "res");


                return ret;
            }



            public static string ReplaceMakrozarokHTMLre(string szoveg)
            {
                // Same call shape as ReplaceHTMLrolMakrozarok, but through
                // dbo.ReplaceMakrozarokHTMLre, again with an nvarchar(max) argument.
                string ret = SqlFunctions.GetMegnevezesByUDF("dbo.ReplaceMakrozarokHTMLre",szoveg);

                return ret;
            }


            /// <summary>
            /// Reads the Lezart column of the Iktfeladokonyvek row with this FeladokonyvID,
            /// converted to bool by getValueFromSql.
            /// </summary>
            public static bool GetIRLezartfeladokonyv(int FeladokonyvID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@FeladokonyvID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = FeladokonyvID;
                string commandString = "Select Lezart  From Iktfeladokonyvek  where FeladokonyvID=@FeladokonyvID";

                bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "Lezart");

                return ret;
            }

            /// <summary>
            /// Reads Megnevezes of the same Iktfeladokonyvek row that GetIRLezartfeladokonyv
            /// checks.
            /// </summary>
            public static string Getfeladokonyvmegnevezse(int FeladokonyvID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@FeladokonyvID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = FeladokonyvID;
                string commandString = "select Megnevezes From Iktfeladokonyvek  where FeladokonyvID=@FeladokonyvID";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "Megnevezes");

                return ret;
            }

            /// <summary>
            /// Reads Megnevezes of the IktKolcsonzesikonyvek row; GetIRLezartKolcsonzesikonyv reads
            /// Lezart from the same row.
            /// </summary>
            public static string GetKolcsonzesikonyvmegnevezse(int KolcsonzesikonyvID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@KolcsonzesikonyvID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = KolcsonzesikonyvID;
                string commandString = "select Megnevezes From IktKolcsonzesikonyvek  where KolcsonzesikonyvID=@KolcsonzesikonyvID";
                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "Megnevezes");

                return ret;
            }

            /// <summary>
            /// Lezart flag of the IktKolcsonzesikonyvek row as a bool, by the same pattern as the
            /// other Lezart lookups.
            /// </summary>
            public static bool GetIRLezartKolcsonzesikonyv(int KolcsonzesikonyvID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@KolcsonzesikonyvID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = KolcsonzesikonyvID;
                string commandString = "Select Lezart From IktKolcsonzesikonyvek  where KolcsonzesikonyvID=@KolcsonzesikonyvID";

                bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "Lezart");

                return ret;
            }



            /// <summary>
            /// dbo.ErkezetokonyvazonositoGeneralas builds the identifier text from the year and the
            /// book id, both sent as int parameters.
            /// </summary>
            public static string ErkezetokonyvazonositoGeneralas(int FLEv, int ErkeztetokonyvID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@FLEv",System.Data.SqlDbType.Int),
                new SqlParameter("@ErkeztetokonyvID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = FLEv;
                parameterek[1].Value = ErkeztetokonyvID;
                string commandString = "select dbo.ErkezetokonyvazonositoGeneralas(@FLEv,@ErkeztetokonyvID) as azonosito ";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "azonosito");

                return ret;
            }


            /// <summary>
            /// Lezart flag of the IktErkeztetokonyvek row with this ErkeztetokonyvID.
            /// </summary>
            public static bool GetIRLezarterkeztetokonyv(int ErkeztetokonyvID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ErkeztetokonyvID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = ErkeztetokonyvID;
                string commandString = "Select Lezart From IktErkeztetokonyvek WHERE ErkeztetokonyvID=@ErkeztetokonyvID";

                bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "Lezart");

                return ret;
            }


            /// <summary>
            /// Reads kincstarazonosito from IkTIntezmeny with no WHERE clause, so null is passed as
            /// the parameter array.
            /// </summary>
            public static string GetKozpontikincstariazonosito()
            {
                string commandString = "Select kincstarazonosito from IkTIntezmeny";

                string ret = DBFuncs.getValueFromSql<string>(commandString, null, "kincstarazonosito");

                return ret;
            }



            /// <summary>
            /// Reads the Utoszignalaskoteles flag of the IktIrattariJel row with this ID as a bool.
            /// </summary>
            public static bool GetIrattaritetelutoszignalas(int IktIratariID)
            {
                bool ret = false;
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktIratariID;

                string commandString = "Select Utoszignalaskoteles FROM IktIrattariJel where ID=@ID";

                ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "Utoszignalaskoteles");

                return ret;
            }

            /// <summary>
            /// Reads IktAgazatID of the same IktIrattariJel row, as an int.
            /// </summary>
            public static int GetIrattaritetelAgazatID(int IktIratariID)
            {
                int ret = 0;
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktIratariID;

                string commandString = "Select IktAgazatID FROM IktIrattarijel where ID=@ID";

                ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "IktAgazatID");

                return ret;
            }

            /// <summary>
            /// Returns the bool dbo.GetUgytipushasznaltak yields for the id, read from the
            /// hasznaladban column.
            /// </summary>
            public static bool GetUgytipushasznaltak(int ugytipusID)
            {
                bool ret = false;
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = ugytipusID;

                string commandString = "select dbo.GetUgytipushasznaltak (@ID ) as hasznaladban ";

                ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "hasznaladban");

                return ret;
            }

            /// <summary>
            /// Returns the SzervID that dbo.GetIrattaritetelSzervID computes for the IktIrattariJel
            /// id.
            /// </summary>
            public static int GetIrattaritetelSzervID(int IktIratariID)
            {
                int ret = 0;
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktIratariID;

                string commandString = "Select dbo.GetIrattaritetelSzervID(@ID) as SzervID ";

                ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "SzervID");

                return ret;
            }


            public static string GetUgytipusMegnevezese(int ugytipusID)
            {
                string ret = "";
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = ugytipusID;

                // isnull maps a NULL Megnevezes to an empty string inside SQL.
                string commandString = "Select isnull(Megnevezes,'') as Megnevezes FROM IktUgyTipus where ID=@ID  ";

                ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "Megnevezes");

                return ret;
            }


            /// <summary>
            /// Returns the bool dbo.getIRUgytipusutoszignalas yields for the type id, read from the
            /// kell column.
            /// </summary>
            public static bool GetUgytipusutoszignalas(int ugytipusID)
            {
                bool ret = false;
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = ugytipusID;

                string commandString = "select dbo.getIRUgytipusutoszignalas (@ID ) as kell ";

                ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "kell");

                return ret;
            }


            /// <summary>
            /// Despite the Is prefix, returns the int szervID that dbo.getIktSzervezetUserID yields
            /// for the user id.
            /// </summary>
            public static int IsSzervID(int vUserID)
            {

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = vUserID;

                string commandString = "Select dbo.getIktSzervezetUserID(@ID) as szervID ";

                int ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "szervID");

                return ret;

            }



            /// <summary>
            /// Returns the text dbo.Irattaritetelszam builds for the id;
            /// GetIrattaritetelMegnevezese reuses the same function and appends the name.
            /// </summary>
            public static string GetIrattaritetelszam(int ID)
            {

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = ID;

                string commandString = "Select dbo.Irattaritetelszam (@ID) as IRATTARITETELSZAM ";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "IRATTARITETELSZAM");

                return ret;

            }


            /// <summary>
            /// Int overload. The id is bound as an int parameter here, while the string overload
            /// below sends it as nvarchar text through the generic helper.
            /// </summary>
            public static int GetUgytipusSzervID(int ugytipusID)
            {
                int ret = 0;
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = ugytipusID;

                string commandString = "Select dbo.GetUgytipusSzervID(@ID) as SzervID ";

                ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "SzervID");

                return ret;
            }

            /// <summary>
            /// Returns the bool that dbo.isIRUserBenneVanSzerepkorbe gives for the user and
            /// admcsoport pair. IsSzervezetbenUgyintezo calls the same function inside its own
            /// query.
            /// </summary>
            public static bool isIRUserBenneVanSzerepkorbe(int nUserID, int admcsoport)
            {
                bool ret = false;
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@nUserID",System.Data.SqlDbType.Int),
                                                            new SqlParameter("@admcsoport",System.Data.SqlDbType.Int)};
                parameterek[0].Value = nUserID;
                parameterek[1].Value = admcsoport;

                string commandString = "Select dbo.isIRUserBenneVanSzerepkorbe (@nUserID,@admcsoport)  as res ";

                ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "res");

                return ret;
            }

            /// <summary>
            /// Finds the id of the row flagged Alapertelmezett=1 in a table given by name. The id
            /// column and table names are concatenated into the SQL text, and no parameters are
            /// passed.
            /// </summary>
            public static int IsdefaultkodID(string IDfieldname, string nTablaname)
            {
                int ret = 0;

                string commandString = "Select " + IDfieldname + " as ID From " + nTablaname + " where Alapertelmezett=1";

                int alapertelmezett = DBFuncs.getValueFromSql<int>(commandString, null, "ID");

                // If the first read yields 0, the query is run again with top 1. The first
                // non-zero id from either attempt is returned, otherwise 0. Example: IDfieldname
                // "ID" and nTablaname "IktElintezesiIdo" give Select ID as ID From
                // IktElintezesiIdo where Alapertelmezett=1.
                if (alapertelmezett == 0)
                {
                    commandString = "Select top 1 " + IDfieldname + " as ID From " + nTablaname + " where Alapertelmezett=1";
                    alapertelmezett = DBFuncs.getValueFromSql<int>(commandString, null, "ID");
                }

                if (alapertelmezett != 0)
                {
                    ret = alapertelmezett;
                }

                return ret;
            }

            /// <summary>
            /// Reads SzervID of the IktIktatoKonyv row with this IktatoKonyvID.
            /// </summary>
            public static int GetIktatokonyvszervID(int nID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = nID;

                string commandString = "select SzervID From IktIktatoKonyv Where IktatoKonyvID=@ID ";

                int ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "SzervID");

                return ret;
            }

            /// <summary>
            /// Returns the bool dbo.GetIRAgazatothasznaltak gives for the IktAgazatID. The next two
            /// methods follow the same hasznaladban pattern for AgazatCsoportID and for an
            /// IktIrattariJel id.
            /// </summary>
            public static bool GetIRAgazatothasznaltak(int IktAgazatID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@IktAgazatID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktAgazatID;

                string commandString = "Select dbo.GetIRAgazatothasznaltak(@IktAgazatID)  as hasznaladban ";

                bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "hasznaladban");

                return ret;
            }

            public static bool GetIRAgazatCsoporthasznaltak(int AgazatCsoportID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@AgazatCsoportID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = AgazatCsoportID;

                string commandString = "Select dbo.GetIRAgazatCsoporthasznaltak(@AgazatCsoportID)  as hasznaladban ";

                bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "hasznaladban");

                return ret;
            }

            public static bool GetIrattaritetelthasznaltak(int ID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = ID;

                string commandString = "Select dbo.GetIrattaritetelthasznaltak(@ID)  as hasznaladban ";

                bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "hasznaladban");

                return ret;
            }

            /// <summary>
            /// Hands all five inputs to dbo.IrattaritetelszamGeneralasugykorszam and returns its
            /// text. ugykorszam goes as varchar, the other four as int.
            /// </summary>
            public static string IrattaritetelszamGeneralasugykorszam(string nugykorszam, int n_IktatasEv, int nIktAgazatID, int nselejtid, int nLtID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ugykorszam",System.Data.SqlDbType.VarChar),
                                                                                    new SqlParameter("@ev",System.Data.SqlDbType.Int),
                                                                                    new SqlParameter("@IktAgazatID",System.Data.SqlDbType.Int),
                                                                                    new SqlParameter("@selejtid",System.Data.SqlDbType.Int),
                                                                                    new SqlParameter("@LtID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = nugykorszam;
                parameterek[1].Value = n_IktatasEv;
                parameterek[2].Value = nIktAgazatID;
                parameterek[3].Value = nselejtid;
                parameterek[4].Value = nLtID;

                string commandString = "Select dbo.IrattaritetelszamGeneralasugykorszam(@ugykorszam,@ev,@IktAgazatID,@selejtid,@LtID)  as res ";

                return DBFuncs.getValueFromSql<string>(commandString, parameterek, "res");
            }

            /// <summary>
            /// Returns the DateTime that dbo.GetIRSelejtezesiDatuma computes from selejtid and the
            /// given date. The date is sent as SqlDbType.DateTime, so its time part reaches SQL
            /// too.
            /// </summary>
            public static DateTime GetIRSelejtezesiDatuma(int selejtid, DateTime Aktdatum)
            {

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@selejtid",System.Data.SqlDbType.Int),
                                                                                new SqlParameter("@Aktdatum",System.Data.SqlDbType.DateTime)};
                parameterek[0].Value = selejtid;
                parameterek[1].Value = Aktdatum;

                string commandString = "Select dbo.GetIRSelejtezesiDatuma (@SelejtID,@Aktdatum)  as res ";

                return DBFuncs.getValueFromSql<DateTime>(commandString, parameterek, "res");
            }


            /// <summary>
            /// Counterpart of GetIRSelejtezesiDatuma: dbo.GetIRLeveltarozasDatuma computes the date
            /// from LtID and the given date.
            /// </summary>
            public static DateTime GetIRLeveltarozasDatuma(int LtID, DateTime Aktdatum)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@LtID",System.Data.SqlDbType.Int),
                                                                                        new SqlParameter("@Aktdatum",System.Data.SqlDbType.DateTime)};
                parameterek[0].Value = LtID;
                parameterek[1].Value = Aktdatum;

                string commandString = "Select dbo.GetIRLeveltarozasDatuma (@LtID,@Aktdatum)  as res ";

                return DBFuncs.getValueFromSql<DateTime>(commandString, parameterek, "res");
            }




            public static string GetIktatasidejeByPostazoID(string id)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@PostazoID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = id;
                // Follows the postal record to its PALszamID with a subquery and reads
                // IAUgyiratDatuma of that IktAlszam row as text.
                string commandString = "SELECT IAUgyiratDatuma FROM IktAlszam WHERE IktAlszamID=(SELECT PALszamID FROM IktPostazo WHERE IktPostazo.PostazoID=@PostazoID)";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "IAUgyiratDatuma");

                // A null result becomes "", so callers always receive a string.
                return ret != null ? ret : "";
            }

            public static string GetIrattaritetelMegnevezese(string id)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = id;
                // Concatenates the Irattaritetelszam code, a hyphen and Megnevezes in SQL. For
                // example, code X and name Y give "X-Y". If either part is NULL, the SQL + yields
                // NULL, which is turned into "" below.
                string commandString = "SELECT dbo.Irattaritetelszam(@ID)+'-'+Megnevezes AS kodMegnevezes FROM IktIrattarijel WHERE ID=@ID";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "kodMegnevezes");

                return ret != null ? ret : "";
            }

            /// <summary>
            /// Same SQL function as the int overload, but through the generic UDF helper. The id
            /// therefore travels as nvarchar text and the result type is int?.
            /// </summary>
            public static int? GetUgytipusSzervID(string id)
            {
                int? ret = SqlFunctions.GetMegnevezesByUDF<int>("dbo.GetUgytipusSzervID", id);
                if (ret == null) ret = 0;

                return ret;
            }

            /// <summary>
            /// Passes the type id as text to dbo.GetUgytipusIktatokonyvID through the generic
            /// helper and returns the int it yields.
            /// </summary>
            public static int GetUgytipusIktatokonyvID(string id)
            {
                int? ret = SqlFunctions.GetMegnevezesByUDF<int>("dbo.GetUgytipusIktatokonyvID", id);
                if (ret == null) ret = 0;

                return (int)ret; ;
            }

            /// <summary>
            /// Ez már az ügyintéző módositott változata
            /// </summary>
            /// <param name="IktFoszamID"></param>
            /// <returns></returns>
            public static string GetIRkovetekozoAlszamByFoszamid(string IktFoszamID)
            {
                // Passes the main-number id as text to dbo.GetIRkovetekozoAlszam.
                // GetIRkovetekozoAlszamByalszamid reaches the same function starting from a
                // sub-number id.
                string ret = SqlFunctions.GetMegnevezesByUDF<string>("dbo.GetIRkovetekozoAlszam", IktFoszamID);
                return ret;
            }

            public static string GetPostaazonosito(string PostazoID)
            {
                // Passes the postal record id as text to dbo.GetIsAdmlogIratazonosito and returns
                // its text.
                string ret = SqlFunctions.GetMegnevezesByUDF<string>("dbo.GetIsAdmlogIratazonosito", PostazoID);
                return ret;
            }

            /// <summary>
            /// Paired with GetPostazoMiertnemIktathato: this one returns the bool from
            /// dbo.GetPostazoIktathato. The other returns the text from
            /// dbo.GetPostazoMiertnemIktathato for the same two arguments.
            /// </summary>
            public static bool GetPostazoIktathato(int PostazoID, int Userid)
            {

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@PostazoID",System.Data.SqlDbType.Int),
                                                            new SqlParameter("@Userid",System.Data.SqlDbType.Int)};
                parameterek[0].Value = PostazoID;
                parameterek[1].Value = Userid;
                string commandString = "Select dbo.GetPostazoIktathato(@PostazoID,@Userid) as caninsert ";

                bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "caninsert");

                return ret;
            }

            public static string GetPostazoMiertnemIktathato(int PostazoID, int Userid)
            {

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@PostazoID",System.Data.SqlDbType.Int),
                                                            new SqlParameter("@Userid",System.Data.SqlDbType.Int)};
                parameterek[0].Value = PostazoID;
                parameterek[1].Value = Userid;
                string commandString = "Select dbo.GetPostazoMiertnemIktathato(@PostazoID,@Userid) as Miertnemiktathato ";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "Miertnemiktathato");

                return ret;
            }


            /// <summary>
            /// Resolves IktFoszamID inside SQL from the IktAlszam row and feeds it to
            /// dbo.GetIRkovetekozoAlszam, so the caller needs only the IktAlszamID.
            /// </summary>
            public static string GetIRkovetekozoAlszamByalszamid(int AlszamID)
            {

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@AlszamID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = AlszamID;
                string commandString = "Select dbo.GetIRkovetekozoAlszam(IktFoszamID) as iktatoszam From iktAlszam Where IktAlszamID=@AlszamID ";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "iktatoszam");

                return ret;
            }

            /// <summary>
            /// Passes the year text to dbo.GetisBarmelyevhezlehetalszam through the generic helper,
            /// converted to bool.
            /// </summary>
            public static bool GetisBarmelyevhezlehetalszam(string nEv)
            {
                return SqlFunctions.GetMegnevezesByUDF<bool>("dbo.GetisBarmelyevhezlehetalszam",nEv);
            }

            /// <summary>
            /// Passes the id as text to dbo.getIktSzervezetVezetoUserID and returns the int it
            /// yields.
            /// </summary>
            public static int GetSzervezetVezetoUserID(string id)
            {
                int? ret = SqlFunctions.GetMegnevezesByUDF<int>("dbo.getIktSzervezetVezetoUserID", id);
                if (ret == null) ret = 0;

                return (int)ret;
            }

            /// <summary>
            /// Counts IktSzervDolgozo users of the given SzervID who also have an AdmUser row and
            /// for whom dbo.isIRUserBenneVanSzerepkorbe(UserID,17) is 1. A null or 0 id returns
            /// false without querying.
            /// </summary>
            public static bool IsSzervezetbenUgyintezo(int? id)
            {
                bool ret = false;

                if ((id!=null)&& (id != 0))
                {
                    // The id is formatted into the SQL text, so the parameter array below is null.
                    // Example: id 5 gives WHERE (isd.SzervID=5), and one qualifying user gives db
                    // 1 and true.
                    string commandString = string.Format("Select count(isd.UserID) as db FROM IktSzervDolgozo isd join AdmUser AU on AU.UserID=isd.UserID  WHERE (isd.SzervID={0}) and (dbo.isIRUserBenneVanSzerepkorbe(isd.UserID,17)=1) ",
                        id);

                    int db = DBFuncs.getValueFromSql<int>(commandString, null, "db");

                    ret = (db > 0) ? true : false;
                }

                return ret;
            }

            public static string GetIrFoszamHelye(string IktFoszamID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@IktFoszamID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktFoszamID;
                // Uses the same first-sub-number join as GetIrFoszamFirstworkflowid, then passes
                // the main number plus PostazoID, UserID and workflowid of that postal record to
                // dbo.GetIrFoszamHelyeExtend. With no postal record the left joins hand those
                // three in as NULL.
                string commandString = @"SELECT dbo.GetIrFoszamHelyeExtend(f.IktFoszamID,ip.PostazoID,ip.UserID,ip.workflowid) AS helye FROM IktFoszam F WITH (NOLOCK) LEFT OUTER JOIN IktAlszam ia ON ia.IktFoszamID=F.IktFoszamID AND ia.iktAlszamID=(SELECT MIN(ial1.IktAlszamID) FROM IktAlszam ial1 WHERE ial1.IktFoszamID=F.IktFoszamID) LEFT OUTER JOIN IktPostazo ip ON ip.PAlszamID=ia.IktAlszamID WHERE f.IktFoszamID=@IktFoszamID";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "helye");

                return ret != null ? ret : "";
            }

            /// <summary>
            /// Same join again, returning the PostazoID of the first sub-number's postal record as
            /// text.
            /// </summary>
            public static string GetIrFoszamFirstPostazoid(string IktFoszamID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@IktFoszamID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktFoszamID;
                string commandString = @"SELECT ip.PostazoID as PostazoID FROM IktFoszam AS F WITH (NOLOCK) LEFT OUTER JOIN IktAlszam ia ON ia.IktFoszamID=F.IktFoszamID AND ia.iktAlszamID=(SELECT MIN(ial1.IktAlszamID) FROM IktAlszam ial1 WHERE ial1.IktFoszamID=F.IktFoszamID) LEFT OUTER JOIN IktPostazo ip ON ip.PAlszamID=ia.IktAlszamID  WHERE f.IktFoszamID=@IktFoszamID";

                int ret = DBFuncs.getValueFromSql<int>(commandString, parameterek, "PostazoID");

                // 0 becomes "", and anything else becomes its decimal text; example: PostazoID 123
                // returns "123".
                return (ret == 0) ? "" : ret.ToString();
            }

            /// <summary>
            /// Returns what dbo.GetAdmjogIsCsoport yields for the user, the right id and the fixed
            /// application name. The value is requested from getValueFromSql as int?.
            /// </summary>
            public static int? GetCsoportIDByActiveFunction(int? nUser, int? nJogID)
            {
                // getListAdmUserHelyettUser sends the same application name, so both resolve the
                // group for the same application.
                string app = "WinIratkezelo";
                SqlParameter[] parameterek = new SqlParameter[]{
                    new SqlParameter("@Userid",System.Data.SqlDbType.Int),
                    new SqlParameter("@JogId",System.Data.SqlDbType.Int),
                    new SqlParameter("@app",System.Data.SqlDbType.VarChar)                        
                };

                parameterek[0].Value = nUser;
                parameterek[1].Value = nJogID;
                parameterek[2].Value = app;

                string commandString = "Select dbo.GetAdmjogIsCsoport(@Userid,@JogId,@app)  as csoport ";

                int? result = DBFuncs.getValueFromSql<int?>(commandString, parameterek, "csoport");

                return result;
            }

            /// <summary>
            /// Takes two round trips: first resolves the group through
            /// GetCsoportIDByActiveFunction, then counts AdmUserHelyettUser rows whose MasterUserID
            /// is the user and CsoportID is that group. getListAdmUserHelyettUser returns the
            /// matching rows in one query by calling dbo.GetAdmjogIsCsoport in its WHERE clause.
            /// </summary>
            public static int GetCountAdmUserHelyettUser(int? nUser, int? nJogID)
            {

                int? Csoport = GetCsoportIDByActiveFunction(nUser, nJogID);

                SqlParameter[] parameterek = new SqlParameter[]{
                    new SqlParameter("@Userid",System.Data.SqlDbType.Int),
                    new SqlParameter("@Csoport",System.Data.SqlDbType.Int)                        
                };

                parameterek[0].Value = nUser;
                parameterek[1].Value = Csoport;

                // count(adhe.DestUserID) counts only rows whose DestUserID is not NULL.
                string commandString = @" SELECT count(adhe.DestUserID ) as db   from AdmUserHelyettUser as adhe WITH (NOLOCK)  Left outer Join AdmUser AS ad on ad.UserID=adhe.DestUserID Where adhe.MasterUserID=@Userid and adhe.CsoportID=@Csoport";

                int result = DBFuncs.getValueFromSql<int>(commandString, parameterek, "db");

                return result;
            }
            /// <summary>
            /// Selects the IktEvek row for the year with a subquery counting the IktEvzaras rows
            /// whose IktLezartEv equals that year; any non-zero count means closed.
            /// </summary>
            public static bool Lezartev(int nEv)
            {


                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@Ev",System.Data.SqlDbType.Int)};
                parameterek[0].Value = nEv;

                string commandString = "select (Select count(IktLezartEv) From IktEvzaras where IktEvzaras.IktLezartEv=IktEvek.IKtEv) as lezart from IktEvek Where IKtEv=@Ev";

                int vissza = DBFuncs.getValueFromSql<int>(commandString, parameterek, "lezart"); ;
                // Example: one IktEvzaras row for the year gives lezart 1 and true; none gives 0
                // and false.
                bool result = (vissza != 0) ? true : false;

                return result;
            }

            /// <summary>
            /// Returns the text dbo.iktatoKonyvAzonositoMegnevezest_osszerak builds for the book
            /// id.
            /// </summary>
            public static string iktatoKonyvAzonositoMegnevezest_osszerak(int IktatoKonyvID)
            {

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@IktatoKonyvID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktatoKonyvID;
                string commandString = "select dbo.iktatoKonyvAzonositoMegnevezest_osszerak(@IktatoKonyvID) as iktatokonyvazonosito ";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "iktatokonyvazonosito");

                return ret;
            }

            /// <summary>
            /// Despite the Is prefix, returns the text dbo.getIktSzervezetnev yields for the
            /// SzervID.
            /// </summary>
            public static string IsSzervneve(int vSzervID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@SzervID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = vSzervID;
                string commandString = "select dbo.getIktSzervezetnev(@SzervID) as szervneve ";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "szervneve");

                return ret;
            }

            /// <summary>
            /// Pdate is sent as SqlDbType.Date, so only its date part reaches dbo.Ikthatarido. The
            /// function's result comes back as a DateTime.
            /// </summary>
            public static DateTime IsElintezesIDtoElintezesdatuma(int? ElintezesiIdoID, DateTime Pdate)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ElintezesiIdoID",System.Data.SqlDbType.Int) ,
                        new SqlParameter("@Pdate",System.Data.SqlDbType.Date)};
                parameterek[0].Value = ElintezesiIdoID;
                parameterek[1].Value = Pdate;

                string commandString = "select dbo.Ikthatarido(@ElintezesiIdoID,@Pdate) as ido ";

                DateTime ret = DBFuncs.getValueFromSql<DateTime>(commandString, parameterek, "ido");

                return ret;
            }

            /// <summary>
            /// Returns the bool dbo.IktisOnkormanyzat gives for the year.
            /// </summary>
            public static bool IsOnkormanyzat(int nEv)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ev",System.Data.SqlDbType.Int)};
                parameterek[0].Value = nEv;

                string commandString = "select dbo.IktisOnkormanyzat(@ev) as onkorm ";

                bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "onkorm");

                return ret;
            }
            public static bool IsOnkormanyzat(string nEv)
            {
                // Int32.Parse throws ArgumentNullException on null and FormatException on
                // non-numeric text before any query runs.
                return IsOnkormanyzat(Int32.Parse(nEv));
            }

            /// <summary>
            /// Returns the text dbo.GetIRkovetekozoiktatoFoszam gives for the book and the user.
            /// </summary>
            public static string GetIRkovetekozoiktatoFoszam(int IktatoKonyvID, int UserID)
            {

                SqlParameter[] parameterek = new SqlParameter[]{
                    new SqlParameter("@IktatoKonyvID",System.Data.SqlDbType.Int), 
                    new SqlParameter("@UserID",System.Data.SqlDbType.Int) 
                };
                parameterek[0].Value = IktatoKonyvID;
                parameterek[1].Value = UserID;

                string commandString = "Select dbo.GetIRkovetekozoiktatoFoszam(@IktatoKonyvID,@UserID) as ugyiratszam";

                return DBFuncs.getValueFromSql<string>(commandString, parameterek, "ugyiratszam");
            }


            /// <summary>
            /// Ugyirat is optional, defaults to false and is sent as a bit, so
            /// dbo.GetIRPostazoRekordNeve receives 0 or 1.
            /// </summary>
            public static string GetPostazorekordneve(int PostazoID, bool Ugyirat = false)
            {

                SqlParameter[] parameterek = new SqlParameter[]{
                    new SqlParameter("@PostazoID",System.Data.SqlDbType.Int), 
                    new SqlParameter("@Ugyirat",System.Data.SqlDbType.Bit) 
                };
                parameterek[0].Value = PostazoID;
                parameterek[1].Value = Ugyirat;

                string commandString = "Select dbo.GetIRPostazoRekordNeve(@PostazoID,@Ugyirat) as rekordneve";

                return DBFuncs.getValueFromSql<string>(commandString, parameterek, "rekordneve");
            }

            /// <summary>
            /// Lezart flag of the IktIktatoKonyv row with this IktatoKonyvID.
            /// </summary>
            public static bool GetIRLezartiktatokonyv(int IktatoKonyvID)
            {

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@IktatoKonyvID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = IktatoKonyvID;

                string commandString = "Select Lezart From IktIktatoKonyv WHERE IktatokonyvID=@IktatoKonyvID";

                bool ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "Lezart");

                return ret;

            }

            /// <summary>
            /// Passes the nullable group id to dbo.GetIRSzerepkorMegnevezese and returns its text.
            /// </summary>
            public static string GetAdmcsoportneve(int? nCsoportID)
            {
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@CsoportID",System.Data.SqlDbType.Int)};
                parameterek[0].Value = nCsoportID;
                string commandString = "select dbo.GetIRSzerepkorMegnevezese(@CsoportID) as res ";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "res");
                return ret;
            }


            /// <summary>
            /// Looks up Megnevezes for a field only when its name is in A_ADATLAPSOROK; any other
            /// name returns "" without querying. isAdatlapsor stays true when nothing in the list
            /// matches, and that is the case that returns early.
            /// </summary>
            public static string getAdatlapSorMegnevezese(string fieldname, string year)
            {
                string ret = "";

                bool isAdatlapsor = true;
                foreach (string AjCel in A_ADATLAPSOROK)
                {
                    // Both sides are upper-cased, so the match ignores case; example:
                    // "irattarijel" matches "IrattariJel" and ends the loop.
                    if (AjCel.ToUpper().Equals(fieldname.ToUpper()))
                    {
                        isAdatlapsor = false;
                        break;
                    }
                }
                if (isAdatlapsor)
                {
                    return ret;
                }

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@year",System.Data.SqlDbType.Int)};
                parameterek[0].Value = year;
                // The field name is wrapped in % wildcards inside the SQL text and compared
                // upper-cased, so stored names that contain it also match. Only the year is a
                // parameter, and the year text is bound as an int.
                string commandString = "SELECT Megnevezes FROM IRAAdatlapsorok WHERE UPPER(fieldname) LIKE UPPER('%" + fieldname + "%') AND IFEv = @year";
                ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "Megnevezes");

                // If no row matches for that year, the query is repeated without a year filter,
                // taking top 1 ordered by IFEv ascending, which is the earliest year. Still
                // nothing returns "".
                if (ret == null)
                {
                    commandString = "SELECT top 1 Megnevezes FROM IRAAdatlapsorok WHERE UPPER(fieldname) LIKE UPPER('%" + fieldname + "%')  ORDER BY IFEv ASC";
                    ret = DBFuncs.getValueFromSql<string>(commandString, null, "Megnevezes");
                    if (ret == null)
                    {
                        return "";
                    }
                }
                return ret;
            }


            /// <summary>
            /// Field names getAdatlapSorMegnevezese accepts, compared case-insensitively; a name
            /// missing here always yields "".
            /// </summary>
            static string[] A_ADATLAPSOROK = { "IrattariJel", "EljarasJellege", "IAHatHozoSzerv", "IAHatTartalma", "ALUgyintIdotartamA", "ALHataridotullepes", "ALSajatHataskorA", "ALUjraDontA", "ALMeltDontA", "AL1FokHatfelulvizsgA", "ALDontessora" };

            /// <summary>
            /// Nincs érkeyetési szám, akkor üres szöveget ad vissza
            /// </summary>
            /// <param name="Ev"></param>
            /// <param name="Pdatum"></param>
            /// <param name="Sorszam"></param>
            /// <param name="ErkeztetokonyvID"></param>
            /// <returns></returns>
            public static string IRGetErkeztetoszamGeneralas(int Ev, DateTime Pdatum, int Sorszam, int ErkeztetokonyvID)
            {

                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@ev",System.Data.SqlDbType.Int), 
                    new SqlParameter("@Pdatum",System.Data.SqlDbType.DateTime) ,
                    new SqlParameter("@Sorszam",System.Data.SqlDbType.Int),
                    new SqlParameter("@ErkeztetokonyvID",System.Data.SqlDbType.Int)
                };
                parameterek[0].Value = Ev;
                parameterek[1].Value = Pdatum;
                parameterek[2].Value = Sorszam;
                parameterek[3].Value = ErkeztetokonyvID;
                // dbo.DateTimeTrim is applied to @Pdatum inside SQL before the value reaches
                // dbo.IRGetErkeztetoszamGeneralas. The year, serial and book id go as ints.
                string commandString = "Select dbo.IRGetErkeztetoszamGeneralas (@ev, dbo.DateTimeTrim(@Pdatum),@Sorszam,@ErkeztetokonyvID)  as erkeztetoszam ";

                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "erkeztetoszam");
                return ret;
            }

            public static int? FirstWorkFlowID(int? MTag)
            {
                SqlParameter[] parameterek = new SqlParameter[]{
                    new SqlParameter("@JogId",System.Data.SqlDbType.Int) 
                };
                parameterek[0].Value = MTag;

                string commandString = "Select dbo.GetIrtFirstWorkflowIDconnecttag (@JogId)  as wrkid ";

                int? ret = DBFuncs.getValueFromSql<int?>(commandString, parameterek, "wrkid");
                return ret;
            }

            /// <summary>
            /// Maps the priority number from dbo.GetIRPrioritascolor to an HTML hex colour. 1 gives
            /// red #FF0000, 3 gives blue #0000FF and 4 gives green #008000; 2 and every other value
            /// give grey #808080.
            /// </summary>
            public static string GetIRPrioritascolor(int IDValue)
            {
                SqlParameter[] parameterek = new SqlParameter[]{
                    new SqlParameter("@ID",System.Data.SqlDbType.Int) 
                };
                parameterek[0].Value = IDValue;

                string commandString = "SELECT dbo.GetIRPrioritascolor(@ID) as color ";


                int prior = DBFuncs.getValueFromSql<int>(commandString, parameterek, "color");

                string ret = "#808080";
                // Example: priority 7 matches no case, falls to default and returns #808080, the
                // same as priority 2.
                switch (prior)
                {
                    case 1:
                        ret = "#FF0000"; //piros
                        break;
                    case 2:
                        ret = "#808080"; //szürke
                        break;
                    case 3:
                        ret = "#0000FF"; //kék
                        break;
                    case 4:
                        ret = "#008000"; //zöld
                        break;
                    default:
                        ret = "#808080";
                        break;
                }

                return ret;
            }




            /// <summary>
            /// Unlike getAdatlapSorMegnevezese, the field name goes as a varchar parameter and is
            /// used as the LIKE pattern with no added wildcards. It therefore matches the whole
            /// name regardless of case unless it contains % or _ itself. There is no fallback to
            /// another year.
            /// </summary>
            public static string GetAAdatlapsormegnevezes(string mfieldname, int n_ev)
            {


                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@mfieldname",System.Data.SqlDbType.VarChar), 
                                                            new SqlParameter("@Ev",System.Data.SqlDbType.Int)
                                                            };
                parameterek[0].Value = mfieldname;
                parameterek[1].Value = n_ev;

                string commandString = "select Megnevezes as Megnevezes From IRAAdatlapsorok where upper(fieldname) like upper(@mfieldname) and IFEv = @Ev";


                string ret = DBFuncs.getValueFromSql<string>(commandString, parameterek, "Megnevezes");

                return ret;
            }

            /// <summary>
            /// Returns -1 unless the page is modal and the session holds a value under
            /// IRConstans.SELECTIDELEKTRONIKUS; in that case the stored value is returned as an
            /// int.
            /// </summary>
            public static int PageonlyElketronikus(Page page)
            {
                bool ispageModal = PageAndBrowserFunctions.PageisModal(page);
                int ret = -1;
                if (ispageModal)
                {
                    if (SessionFunctions.getStaticSessionByID(IRConstans.SELECTIDELEKTRONIKUS) != null)
                    {
                        // The session value is read a second time for parsing, and Int32.Parse
                        // throws FormatException when the stored text is not a whole number.
                        ret = Int32.Parse(SessionFunctions.getStaticSessionByID(IRConstans.SELECTIDELEKTRONIKUS));
                    }
                }
                return ret;
            }

            /// <summary>
            /// Passes the workflow id as text to dbo.GetAdmCsoportByWorkflowId and returns the int
            /// it yields.
            /// </summary>
            public static int GetAdmCsoportByWorkflowId(string WorkFlowID)
            {
                int? ret = SqlFunctions.GetMegnevezesByUDF<int>("dbo.GetAdmCsoportByWorkflowId", WorkFlowID);
                if (ret == null) ret = 0;

                return (int)ret;
            }

            public static bool hasIRSzervezetnekAtmenitije(string SzervID)
            {
                bool ret = false;

                // Only the empty string skips the query and yields true; any other text is bound
                // to an int parameter.
                if (SzervID != "")
                {
                    SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@SzervID",System.Data.SqlDbType.Int)};
                    parameterek[0].Value = SzervID;
                    string commandString = "SELECT dbo.hasIRSzervezetnekAtmenitije(@SzervID)  as res";

                    ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "res");
                }
                else
                {
                    ret = true;
                }

                return ret;
            }

            public static bool hasIRSzervezetvanKozpontiirattarosa(string SzervID)
            {
                bool ret = false;

                // Same empty-means-true rule as hasIRSzervezetnekAtmenitije, answered by
                // dbo.hasIRSzervezetvanKozpontiirattarosa.
                if (SzervID != "")
                {
                    SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@SzervID",System.Data.SqlDbType.Int)};
                    parameterek[0].Value = SzervID;
                    string commandString = "SELECT dbo.hasIRSzervezetvanKozpontiirattarosa(@SzervID)  as res";

                    ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "res");
                }
                else
                {
                    ret = true;
                }

                return ret;
            }

            public static bool isIRUserKozpontiIrattaros(string UserID)
            {
                bool ret = false;

                // Same rule for a user id: an empty UserID gives true, otherwise
                // dbo.isIRUserKozpontiIrattaros answers.
                if (UserID != "")
                {
                    SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@UserID",System.Data.SqlDbType.Int)};
                    parameterek[0].Value = UserID;
                    string commandString = "SELECT dbo.isIRUserKozpontiIrattaros(@UserID)  as res";

                    ret = DBFuncs.getValueFromSql<bool>(commandString, parameterek, "res");
                }
                else
                {
                    ret = true;
                }

                return ret;
            }
        }

        /// <summary>
        /// Olyan függvények, amelyek rekordokat tartalmazo visszatérési értékeket (datarow, datatable-t, tipusos listet) adnak vissza
        /// </summary>

        public static class RowsFunctions
        {

            /// <summary>
            /// Passing null as the column name makes getValueFromSql return the whole row as a
            /// DataRow. The SELECT list fixes which columns that row carries, so a column left out
            /// here is absent from the result.
            /// </summary>
            public static DataRow GetIktKuldemenytipusa(int? PKuldemenytipusaID)
            {
                SqlParameter[] parameterek = new SqlParameter[] { new SqlParameter("@Id", System.Data.SqlDbType.Int) };
                parameterek[0].Value = PKuldemenytipusaID;

                string commandString = "SELECT Megnevezes, Elektronikus, Kiserolevel, Alapertelmezett, Email, Feltolteni, Kapcsolodik, Webes, Iktatni FROM IktKuldemenytipusa WHERE ID=@Id";

                DataRow dr = DBFuncs.getValueFromSql<DataRow>(commandString, parameterek, null);

                return dr;
            }

            /// <summary>
            /// Same whole-row pattern for IktUgyTipus; the nullable id is bound to an int
            /// parameter.
            /// </summary>
            public static DataRow GetUgytipus(int? UgytipusID)
            {

                SqlParameter[] parameterek = new SqlParameter[] { new SqlParameter("@Id", System.Data.SqlDbType.Int) };
                parameterek[0].Value = UgytipusID;

                string commandString = " select ID ,Megnevezes, IktAgazatID , IktIratariID,  IktElintezesID, IFEljarasjellegID, Ev, SzervID, ErkeztetokonyvID, Aktiv, UserID, OnkadoID, JogcimID,  EllFormaID, Atiktatottugytipusid, ElozoID   from IktUgyTipus WHere ID=@Id";

                DataRow dr = DBFuncs.getValueFromSql<DataRow>(commandString, parameterek, null);

                return dr;
            }

            /// <summary>
            /// Whole IktElintezesiIdo row by ID, including NapokSzama and Munkanapokszama.
            /// </summary>
            public static DataRow GetIktElintezesiIdo(int? ElintezesiIdoID)
            {

                SqlParameter[] parameterek = new SqlParameter[] { new SqlParameter("@Id", System.Data.SqlDbType.Int) };
                parameterek[0].Value = ElintezesiIdoID;

                string commandString = " select ID, Megnevezes, NapokSzama, Egyedi, Alapertelmezett, Munkanapokszama, Aktiv  from IktElintezesiIdo WHere ID=@Id";

                DataRow dr = DBFuncs.getValueFromSql<DataRow>(commandString, parameterek, null);

                return dr;
            }

            /// <summary>
            /// Whole IktFoszam row for the main-number id, with the id text bound to an int
            /// parameter. The long SELECT list decides which fields readers of the row can find.
            /// </summary>
            public static DataRow GetIktfoszam(string IktFoszamID)
            {
                SqlParameter[] parameterek = new SqlParameter[] { new SqlParameter("@Id", System.Data.SqlDbType.Int) };
                parameterek[0].Value = IktFoszamID;

                string commandString = " select IktFoszamID,  IFFoszam,  IFEv,  IFFoGyujto,  IFSavID,  IFSzervEgysegID,  IFIktatoKonyvID,  IFUgyTipus,  IFIrattariJel,  IFTargy,  IFUgyiratHelye,  IFUgyfelID,  IFJogiSzemelyID,  IFEloado,  IFEljarastInditotta,  IFEljarasJellege,  IFEloirat,  IFEloiratID,  IFUtoirat,  IFUtoiratID,  IFEgyebEloirat,  IFMegjegyzes,  IFGyujtoElintIdo,  IFAgazatID,  Aktiv,  RogzitoID,  RogzitesDatuma,  IFhataridobe,  IFirataridatum,  IFSelejtezesdatuma,  IFLogolas,  IFIrattariJelKod,  IFLevertardatuma,  IktAllapotID,  IktKolcsonzesitetelID,  KozosID,  IFugyiratadatFormaja,  IFugyiratelsodlegesadatFormaja,  IFValasztipus,  IFFelelosID,  IFElintezesiido,  IFElintezesiIdoID,  IFLezart,  AtmenetiDatum,  IktAtmenetiIrattarID,  Felulvizsgalat_allapota,  IFLasdID,  AtmanetiiratarosID,  KozpontiirattarosID,  Targyszavak,  Hatosagistatisztika,  HataridosAtmenetiDatum,  TenylegesElintezesido,  IntezesmodjaID,  IFHataridoID,  Atmentibolkozpontiba,  Atmenetibol,  KozpontibolAtadas,  Eloszerelesre,  Csatolasra,  Szerelesbol,  Csatolasbol,  Masolatba,  Masolatbol,  ugyirategyestitesbe,  ugyirategyestitesbol,  IFElintezesiidokezdete,  AtadhatoKozpontiba,  Elintezesiidonapokban,  IFfelfuggesztesidotol,  FirstPostazoID,  LastPostazoID,  FuggesztesfirstpostazoID,  IFfelfuggesztesidoig,  statisztikara,  Atmenetibolatadvakozpontiba,  Lezarasdatuma,  AtiktatottFoszamID,  AtadottiktfoszamID  from IktFoszam WHere IktFoszamID=@Id";

                DataRow dr = DBFuncs.getValueFromSql<DataRow>(commandString, parameterek, null);

                return dr;
            }

            /// <summary>
            /// Whole IktPostazo row for the postal record id, the same way.
            /// </summary>
            public static DataRow GetIktPostazo(string PostazoID)
            {
                SqlParameter[] parameterek = new SqlParameter[] { new SqlParameter("@Id", System.Data.SqlDbType.Int) };
                parameterek[0].Value = PostazoID;

                string commandString = " select PostazoID,  PEv, PSorszam, PUgyfelID, PJogiszemelyID, PDatum,  PLeiras, PEloado, PIktatva, ElAlszamID, PAlszamID,  PKuldemenyAzonosito, PKuldemenytipusaID, PKuldesmodjaID, PkezbesitesprioritasaID,  PBonto, PBontasDatuma, PErkeztetoID, PErkeztetesiazonosito, ErkeztetokonyvID,  KozosID, UserID, Felado, Feladocime, PErkeztetesmegjegyzes, PValasztipus, PElektronikus,  Ugytipusid, Sertetlenseg, Skbontas, emailid, SzervID, Elozmeny, Megnyithato, Reszbenmegnyithato,  Virusellenorzes, KiserolapID, Tevesbontas, Mellekletekszama, Vanertek, KuldemenyErtek,  Adathordozoparameterei, cimzesadatai, ElintezesiIdo, SzignaloID, SzignalasIdeje,  WorkflowID, ElozmUjFoszam, ElozmUjAlszam, Hianyoskuldemeny, Kuldoiktatoszam, PIktatoID,  WorkflowOldID, ugyfelneve, Ugyfelcime, AutomataSzignalas, SzignaloNincsTovabbiTeendo,  Irany, KiadmanyozoID, ExpedialoID, KiadmanyozasDatuma, ExpedialasDatuma, ElkuldesDatuma,  Expedialva, KimenoIratAzon, UgykezeloRendszerAzon, UgyAzon, AutoErkeztetes, SzignaloSzervID,  ElintezesiIdoID, Munkapeldany, Tevesiktatas, ExpedialasModjaID, ErkeztetoTargy, UtoszignaloID,  UtoSzignalasIdeje, UtoszignalasMegjegyzes, FelelosID, Hatosagistatisztika, Kuldemenyertekneve,  Iktatasstatus,  Tevescimzes, IntezesmodjaID, CreateDate, Kiadmanyozomegjegyzese, WorkflowHatarido, Masolatba,  Masolatbol, Elintezesiidotszamol, IFEljarasjellegID, IFEljarastInditotta, IFEloirat, PUgyirattargya, IRIrattipusID,  Atvettpostazoid, Atadottpostazoid, SzerzodesID, SzModositasID, IktfeladotetelID  from IktPostazo WHere PostazoID=@Id";

                DataRow dr = DBFuncs.getValueFromSql<DataRow>(commandString, parameterek, null);

                return dr;
            }

            /// <summary>
            /// Whole IktIrattariJel row by ID.
            /// </summary>
            public static DataRow GetIktIrattariJel(string ID)
            {
                SqlParameter[] parameterek = new SqlParameter[] { new SqlParameter("@Id", System.Data.SqlDbType.Int) };
                parameterek[0].Value = ID;

                string commandString = " select ID,  Kod, Megnevezes, Aktiv, ev, Bmjel, IktAgazatID, IFLogolas, LtID, selejtid, SzervID, IktatoKonyvID, Szignal,  UserID, ugykorszam, Iktatasideje, Sorszam, Utoszignalaskoteles, Szervezetiegysegvezetohoz,   Felulvizsgalat_allapota, KiadmanyozoID, KozpontiAgazatID, AtiktatID, ElozoID from IktIrattariJel WHere ID=@Id";

                DataRow dr = DBFuncs.getValueFromSql<DataRow>(commandString, parameterek, null);

                return dr;
            }

            /// <summary>
            /// Returns DestUserID and TeljesNev for each AdmUserHelyettUser row under this master
            /// user and the group dbo.GetAdmjogIsCsoport resolves for the user, Tag and application
            /// name. The left join keeps rows without a matching AdmUser, and their TeljesNev is
            /// NULL.
            /// </summary>
            public static DataTable getListAdmUserHelyettUser(int UserID, int Tag)
            {

                string app = "WinIratkezelo";
                SqlParameter[] parameterek = new SqlParameter[]{
                    new SqlParameter("@UserID",System.Data.SqlDbType.Int), 
                    new SqlParameter("@Tag",System.Data.SqlDbType.Int),
                    new SqlParameter("@app",System.Data.SqlDbType.VarChar)
                };

                parameterek[0].Value = UserID;
                parameterek[1].Value = Tag;
                parameterek[2].Value = app;

                string commandString = @" SELECT adhe.DestUserID,  ad.TeljesNev  from AdmUserHelyettUser as adhe WITH (NOLOCK)  Left outer Join AdmUser AS ad on ad.UserID=adhe.DestUserID  Where adhe.MasterUserID=@UserID  and adhe.CsoportID=dbo.GetAdmjogIsCsoport(@UserID,@Tag,@app) ";

                DataTable dr = DBFuncs.getValueFromSql<DataTable>(commandString, parameterek, null);

                return dr;
            }


            /// <summary>
            /// Whole IktFeladokonyvtetelek row for the item id.
            /// </summary>
            public static DataRow GetIktFeladokonyvtetelek(string IktfeladotetelID)
            {
                SqlParameter[] parameterek = new SqlParameter[] { new SqlParameter("@Id", System.Data.SqlDbType.Int) };
                parameterek[0].Value = IktfeladotetelID;

                string commandString = " select IktfeladotetelID,  PostazoID, FLTetelsorszam, FLfaja, FLKuldemenyazonosito, FLCimzettNev, FLTelepules,  FLIranyitoszam, FLUtcanev, FLUttipus, FLHazszam, FLKuldoneve, FLUgyiratszama, IktKapjaID,  IktAlszamID, FLSulydij, FLKulonszolgdij, FLUvKuldottdij, FLEgyebdij, FLOsszesen, FLMegjegyzes, FLAtvevo,  FLAtvetelido, FLElkuldve, FLAtveve, Aktiv, RogzitoID, RogzitesDatuma, FLKuldesiido, FLEv, FLmegjeloles,  FLKezbesitveID, Flkijelol, FLKozonsegeslevel, FLSuly, FLDarab, FLVakok, FLLevelID, FLOrszagID, FLUtanvetelOsszeg,  FLUtanvetelBizazon, FLErtekNyilvantartasosszeg, FLCimzett_ertcsat, FLCimzett_ertcim, FLFelado_ertcsat, FLFelado_ertcim,  FLElektronikusjelzes, FLe_visszajelzes, FeladokonyvID, FLvisszkuldesideje, MasolatID  from IktFeladokonyvtetelek WHere IktfeladotetelID=@Id";

                DataRow dr = DBFuncs.getValueFromSql<DataRow>(commandString, parameterek, null);
                return dr;
            }

            /// <summary>
            /// Whole IktWorkflowNewStep row for the step id.
            /// </summary>
            public static DataRow GetIktWorkflowNewStep(string IktWorkflowNewStepID)
            {
                SqlParameter[] parameterek = new SqlParameter[] { new SqlParameter("@Id", System.Data.SqlDbType.Int) };
                parameterek[0].Value = IktWorkflowNewStepID;

                string commandString = " select IktWorkflowNewStepID,  Step,  IfDestSzervIDFix,  IfDestUserIDFix,  idotartam,  Gyorsidotartam,  Atmenetiirattarban,  Kozpontiirattarban  from IktWorkflowNewStep where IktWorkflowNewStepID=@Id";

                DataRow dr = DBFuncs.getValueFromSql<DataRow>(commandString, parameterek, null);
                return dr;
            }



        }

        /// <summary>
        /// Keeps the FELDOLGOZASDATUMA date and the IKTATASEVE year in session slots named by
        /// Constants. Writes go through setStaticSessionByID, which takes a Page; reads and the
        /// presence test use only the key.
        /// </summary>
        public static class DataFromSessionFunctions
        {

            /// <summary>
            /// készit, bevisz egy dátumot, kit a sessionba lehet tenni
            /// </summary>
            /// <param name="name">ezen a néven készül a dátum a sessionba</param>
            /// <param name="value">ez kerül a sessionba</param>

            public static void SetSESSIONdatetime(string name, DateTime value)
            {
                // A fresh IR_fgv instance is created on each call to supply the Page argument the
                // setter takes.
                SessionFunctions.setStaticSessionByID<DateTime>(new IR_fgv().Page, name, value);
            }
            public static bool isSESSIONdatetime(string name)
            {
                // Tests only whether the slot is non-null through isSelectedIDNull, so
                // GetIktatasEv also uses it for the int year key.
                return !SessionFunctions.isSelectedIDNull(name);
            }
            public static DateTime getSESSIONdatetime(string name)
            {
                // Returns the slot converted to DateTime. GetFeldolgazasdatuma calls it only after
                // isSESSIONdatetime says a value is present.
                return SessionFunctions.getStaticSessionByID<DateTime>(name);
            }
            public static int getSESSIONInt(string name)
            {
                return SessionFunctions.getStaticSessionByID<int>(name);
            }
            public static void SetSESSIONint(string name, int value)
            {
                // Stores an int under the given key, again creating an IR_fgv instance to supply
                // the Page.
                SessionFunctions.setStaticSessionByID<int>(new IR_fgv().Page, name, value);
            }

            public static void SetIktatasEv(int Value)
            {
                SetSESSIONint(Constants.IKTATASEVE, Value);
            }

            public static string GetIktatasEvstr()
            {
                // Decimal text of GetIktatasEv, with the same session and fallback rules.
                return GetIktatasEv().ToString();
            }


            public static int GetIktatasEv()
            {
                // The processing date is read first, so the fallback year follows a date set by
                // SetFeldolgazasdatuma rather than the clock alone.
                DateTime dt1 = GetFeldolgazasdatuma();

                int Iktev = dt1.Year;
                // A year stored by SetIktatasEv wins. Example: a stored FELDOLGOZASDATUMA in year
                // Y and no stored year gives Y; a stored year Z gives Z whatever the date.
                if (isSESSIONdatetime(Constants.IKTATASEVE))
                {
                    Iktev = getSESSIONInt(Constants.IKTATASEVE);
                }

                return Iktev;
            }


            public static void SetFeldolgazasdatuma(DateTime Value)
            {
                SetSESSIONdatetime(Constants.FELDOLGOZASDATUMA, Value);
            }


            public static DateTime GetFeldolgazasdatuma()
            {
                // DateTime.Now is the default when nothing is stored, so the result then carries
                // the current time of day; a stored value comes back as set.
                DateTime datum = DateTime.Now;

                if (isSESSIONdatetime(Constants.FELDOLGOZASDATUMA))
                {
                    datum = getSESSIONdatetime(Constants.FELDOLGOZASDATUMA);
                }

                return datum;
            }

        }


        /// <summary>
        /// ACTIVE-X-el kapcsolatos függvények
        /// </summary>

        public static class XmlFunczions
        {


            //szervezet fa  beolvasása xmlbe (táblaneveket, evthz_oszt vagy evetol_evig szerint kell megadni!)

            public static string GetSzervezetXMLFromDBForEdit(SqlDataSource SDSLEszarmazott, SqlParameter[] parameters = null)
            {
                // Builds XML from one table that refers to itself: each row's SzervprnID points at
                // another row's SzervID. Only the SelectCommand text of the data source is used,
                // together with the optional parameter array.
                DataSet dataSet = new DataSet();
                DataTable dataTable = DBFuncs.getValueFromSql<DataTable>(SDSLEszarmazott.SelectCommand, parameters, null);

                dataSet.DataSetName = "szervezetek";

                dataTable.TableName = "szervezet";
                // Copy() gives the DataSet a table of its own, since a DataTable can belong to
                // only one DataSet.
                dataSet.Tables.Add(dataTable.Copy());
                dataSet.Tables[0].TableName = "szervezet";

                //Create the relation
                DataRelation relation = new DataRelation("ParentChild", dataSet.Tables["szervezet"].Columns["SzervID"], dataSet.Tables["szervezet"].Columns["SzervprnID"], true);
                // createConstraints true above adds a unique constraint on SzervID and a foreign
                // key on SzervprnID. Nested makes GetXml write each child row inside its parent's
                // element.
                relation.Nested = true;

                //Add the relation to the DataSet.
                try { dataSet.Relations.Add(relation); }
                catch (Exception) { };


                // DataSetName becomes the XML root element "szervezetek", and each row becomes a
                // "szervezet" element with one child element per column.
                string ret = dataSet.GetXml();

                return ret;
            }

            public static string GetKozpontiAgazatXMLFromDB(SqlDataSource RootSource, SqlDataSource ChieldSource, int ev)
            {
              
                DataSet dataSet = new DataSet();
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@Ev", System.Data.SqlDbType.Int) };
                parameterek[0].Value = ev;

              
                DataTable dataTable = DBFuncs.getValueFromSql<DataTable>(RootSource.SelectCommand, parameterek, null);
                dataTable.TableName = "IRKozpontiAgazatCsoport";
                dataSet.Tables.Add(dataTable.Copy());

                DataTable dataTables = DBFuncs.getValueFromSql<DataTable>(ChieldSource.SelectCommand, parameterek, null);
                dataTables.TableName = "IRKozpontiAgazatok";
                dataSet.Tables.Add(dataTables.Copy());

                // Root element name of the returned XML; the table names set above become the
                // element names of the rows.
                dataSet.DataSetName = "KozpontiAgagazatok";
                //Kapcsolatot létesítünk a 0.tábla 0. oszlopa (AgazatCsoportID) és a 1.tábla 1. oszlopa (AgazatCsoportID) között

                DataRelation relation = new DataRelation("AgazatCsoportID", dataSet.Tables["IRKozpontiAgazatCsoport"].Columns["AgazatCsoportID"],
                dataSet.Tables["IRKozpontiAgazatok"].Columns["AgazatCsoportID"]);
                relation.Nested = true;
                try { dataSet.Relations.Add(relation); }
                catch (Exception) { };


                string ret = dataSet.GetXml();
                 

                return ret;
            }

            public static string GetKozpontiIrattaritetelekXMLFromDB(SqlDataSource RootSource, SqlDataSource ChieldSource, SqlDataSource TetelekSource, int ev)
            {
               
                DataSet dataSet = new DataSet();
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@Ev", System.Data.SqlDbType.Int) };
                parameterek[0].Value = ev;

               
                DataTable dataTable = DBFuncs.getValueFromSql<DataTable>(RootSource.SelectCommand, parameterek, null);
                dataTable.TableName = "IRKozpontiAgazatCsoport";
                dataSet.Tables.Add(dataTable.Copy());
                
                DataTable dataTables = DBFuncs.getValueFromSql<DataTable>(ChieldSource.SelectCommand, parameterek, null);
                dataTables.TableName = "IRKozpontiAgazatok";
                dataSet.Tables.Add(dataTables.Copy());
                
                DataTable dataTableIrattaritetelek = DBFuncs.getValueFromSql<DataTable>(TetelekSource.SelectCommand, parameterek, null);
                dataTableIrattaritetelek.TableName = "IRKozpontiIrattaritetelek";
                dataSet.Tables.Add(dataTableIrattaritetelek.Copy());

                dataSet.DataSetName = "KozpontiAgagazatok";
                //Kapcsolatot létesítünk a 0.tábla 0. oszlopa (AgazatCsoportID) és a 1.tábla 1. oszlopa (AgazatCsoportID) között

                DataRelation relation = new DataRelation("AgazatCsoportID", dataSet.Tables["IRKozpontiAgazatCsoport"].Columns["AgazatCsoportID"],
                dataSet.Tables["IRKozpontiAgazatok"].Columns["AgazatCsoportID"]);
                relation.Nested = true;

                // The middle table's IktAgazatID is the parent key for the third table, so GetXml
                // writes each item inside its IRKozpontiAgazatok element.
                DataRelation relationtetelek = new DataRelation("IktAgazatID", dataSet.Tables["IRKozpontiAgazatok"].Columns["IktAgazatID"],
                dataSet.Tables["IRKozpontiIrattaritetelek"].Columns["IktAgazatID"]);
                relationtetelek.Nested = true;

                //Add the relation to the DataSet.

                try
                {
                    dataSet.Relations.Add(relation);
                    dataSet.Relations.Add(relationtetelek);
                }
                catch (Exception) { };

                string ret = dataSet.GetXml();

                return ret;
            }

            public static string GetIrattaritetelekFaXMLFromDB(SqlDataSource RootSource, SqlDataSource ChieldSource, SqlDataSource TetelekSource, SqlParameter[] Rootparameterek, SqlParameter[] Chielparameterek, SqlParameter[] Tetelparameterek)
            {
                DataSet dataSet = new DataSet();


                DataTable dataTable = DBFuncs.getValueFromSql<DataTable>(RootSource.SelectCommand, Rootparameterek, null);
                dataTable.TableName = "IktAgazatCsoport";
                dataSet.Tables.Add(dataTable.Copy());

                DataTable dataTables = DBFuncs.getValueFromSql<DataTable>(ChieldSource.SelectCommand, Chielparameterek, null);
                dataTables.TableName = "IktAgazatok";
                dataSet.Tables.Add(dataTables.Copy());

                DataTable dataTableIrattaritetelek = DBFuncs.getValueFromSql<DataTable>(TetelekSource.SelectCommand, Tetelparameterek, null);
                dataTableIrattaritetelek.TableName = "IktIrattariJel";
                dataSet.Tables.Add(dataTableIrattaritetelek.Copy());

                dataSet.DataSetName = "Agazatok";
                //Kapcsolatot létesítünk a 0.tábla 0. oszlopa (AgazatCsoportID) és a 1.tábla 1. oszlopa (AgazatCsoportID) között

                DataRelation relation = new DataRelation("AgazatCsoportID", dataSet.Tables["IktAgazatCsoport"].Columns["AgazatCsoportID"],
                    dataSet.Tables["IktAgazatok"].Columns["AgazatCsoportID"]);
                relation.Nested = true;


                DataRelation relationtetelek = new DataRelation("IktAgazatID", dataSet.Tables["IktAgazatok"].Columns["IktAgazatID"],
                   dataSet.Tables["IktIrattariJel"].Columns["IktAgazatID"]);
                relationtetelek.Nested = true;

                //Add the relation to the DataSet.

                try
                {
                    dataSet.Relations.Add(relation);
                    dataSet.Relations.Add(relationtetelek);
                }
                catch (Exception) { };

                string ret = dataSet.GetXml();

                return ret;
            }

            public static string GetAgazatXMLFromDB(SqlDataSource RootSource, SqlDataSource ChieldSource, int ev)
            {
                DataSet dataSet = new DataSet();
               
                SqlParameter[] parameterek = new SqlParameter[]{new SqlParameter("@Ev", System.Data.SqlDbType.Int) };
                parameterek[0].Value = ev;

              
                DataTable dataTable = DBFuncs.getValueFromSql<DataTable>(RootSource.SelectCommand, parameterek, null);
                dataTable.TableName = "IktAgazatCsoport";
                dataSet.Tables.Add(dataTable.Copy());
                
                DataTable dataTables = DBFuncs.getValueFromSql<DataTable>(ChieldSource.SelectCommand, parameterek, null);
                dataTables.TableName = "IktAgazatok";
                dataSet.Tables.Add(dataTables.Copy());


                dataSet.DataSetName = "Agagazatok";
                //Kapcsolatot létesítünk a 0.tábla 0. oszlopa (AgazatCsoportID) és a 1.tábla 1. oszlopa (AgazatCsoportID) között

                DataRelation relation = new DataRelation("AgazatCsoportID", dataSet.Tables["IktAgazatCsoport"].Columns["AgazatCsoportID"],
                dataSet.Tables["IktAgazatok"].Columns["AgazatCsoportID"]);
                relation.Nested = true;
                

                //Add the relation to the DataSet.

                try
                {
                    dataSet.Relations.Add(relation);
                }
                catch (Exception) { };


                string ret = dataSet.GetXml();

                return ret;
            }

            /// <summary>
            /// Loads three tables in order and returns the literal "Üres" as soon as one query
            /// yields null, before the later queries run. Otherwise IktSzervDolgozo rows nest under
            /// their IktszervEgyseg by SzervID and AdmSzerepkor rows under their IktSzervDolgozo by
            /// UserID.
            /// </summary>
            public static string GetSzervezetUserszerepkorFaXMLFromDB(SqlDataSource RootSource, SqlDataSource ChieldSource, SqlDataSource TetelekSource, SqlParameter[] Rootparameterek = null, SqlParameter[] chielparameterek = null, SqlParameter[] Tetelparameterek = null)
            {
                string ret = "";
                DataSet dataSet = new DataSet();

                DataTable dataTableT = DBFuncs.getValueFromSql<DataTable>(RootSource.SelectCommand, Rootparameterek, null);
                if (dataTableT != null)
                {
                    dataTableT.TableName = "IktszervEgyseg";
                    dataSet.Tables.Add(dataTableT.Copy());
                }
                else
                {
                    ret = "Üres";
                    return ret;
                }
                DataTable dataTable = DBFuncs.getValueFromSql<DataTable>(ChieldSource.SelectCommand, chielparameterek, null);
                if (dataTable != null)
                {
                    dataTable.TableName = "IktSzervDolgozo";
                    dataSet.Tables.Add(dataTable.Copy());
                }
                else
                {
                    ret = "Üres";
                    return ret;
                }
                DataTable dataTables = DBFuncs.getValueFromSql<DataTable>(TetelekSource.SelectCommand, Tetelparameterek, null);
                if (dataTables != null)
                {
                    dataTables.TableName = "AdmSzerepkor";
                    dataSet.Tables.Add(dataTables.Copy());
                }
                else
                {
                    ret = "Üres";
                    return ret;
                }

                dataSet.DataSetName = "Szervezetek";
                //Létrehozzuk a kapcsolatot a 0. tábla 0. oszlopa és az 1. tábla 1. oszlopa között
                DataRelation relationT = new DataRelation("ParentChild", dataSet.Tables["IktszervEgyseg"].Columns["SzervID"], dataSet.Tables["IktszervEgyseg"].Columns["SzervprnID"]);
                relationT.Nested = true;

                DataRelation relation = new DataRelation("SzervID", dataSet.Tables["IktszervEgyseg"].Columns["SzervID"], dataSet.Tables["IktSzervDolgozo"].Columns["SzervID"]);
                relation.Nested = true;

                // Adding this relation creates a unique constraint on IktSzervDolgozo.UserID, so a
                // UserID appearing twice in that table makes Add throw and the method rethrow
                // below.
                DataRelation Tetelekrelation = new DataRelation("UserID", dataSet.Tables["IktSzervDolgozo"].Columns["UserID"], dataSet.Tables["AdmSzerepkor"].Columns["UserID"]);
                Tetelekrelation.Nested = true;

                try
                {
                    dataSet.Relations.Add(relation);
                    dataSet.Relations.Add(Tetelekrelation);
                }
                catch (Exception ex)
                {
                    // Unlike the other builders, a failure while adding the relations is rethrown
                    // with a message produced by Exceptions.ExceptionMessageTranslate.
                    throw new Exception(Exceptions.ExceptionMessageTranslate(false, ex, true));
                }
                ret = dataSet.GetXml();

                return ret;
            }

            /// <summary>
            /// The root query runs with no parameters. AdmRecordJog rows nest under the AdmTableJog
            /// row with the same JogTableID, below the root element "Jogobjektumok".
            /// </summary>
            public static string GetJogObjektumFaXMLFromDB(SqlDataSource RootSource, SqlDataSource ChieldSource, SqlParameter[] chielparameterek)
            {
                DataSet dataSet = new DataSet();

                DataTable dataTable = DBFuncs.getValueFromSql<DataTable>(RootSource.SelectCommand, null, null);
                dataTable.TableName = "AdmTableJog";
                dataSet.Tables.Add(dataTable.Copy());

                DataTable dataTables = DBFuncs.getValueFromSql<DataTable>(ChieldSource.SelectCommand, chielparameterek, null);
                dataTables.TableName = "AdmRecordJog";
                dataSet.Tables.Add(dataTables.Copy());

                dataSet.DataSetName = "Jogobjektumok";

                DataRelation relation = new DataRelation("JogTableID", dataSet.Tables["AdmTableJog"].Columns["JogTableID"],
                dataSet.Tables["AdmRecordJog"].Columns["JogTableID"]);
                relation.Nested = true;


                //Add the relation to the DataSet.

                try
                {
                    dataSet.Relations.Add(relation);
                }
                catch (Exception) { };


                string ret = dataSet.GetXml();

                return ret;
            }
        }



        /// <summary>
        /// Holds PanelControlsAppendPanel, which copies values from a source panel's input controls
        /// into new controls added to a destination panel.
        /// </summary>
        public static class ControlFunctions
        {
            /// <summary>
            /// Felfele akarjuk másolgatni a panelSourceből, ottani kontrollerokat az alap panelbe, a szerinttek kelleni fognak, hogy ne kelljen, ha valamit még ki tudnak tölteni.
            /// A panelSorce._onkor van kikalapcsolva, hogy ne lehessen módosítani az oda bevitt értékeket!
            /// </summary>
            /// <param name="SourceControl"></param>
            /// <param name="DestControl"></param>
            /// <returns></returns>

            public static Panel PanelControlsAppendPanel(Panel SourceControl, Panel DestControl)
            {
                // ret is DestControl itself, so the new controls land in the destination panel and
                // the same object is returned. Only direct children of SourceControl are examined;
                // controls nested deeper are not visited.
                Panel ret = DestControl;

                for (int i = 0; i < SourceControl.Controls.Count; i++)
                {
                    // Literal and Label children are skipped. Among the rest, an InterfaceControls
                    // control is copied only when its Kotelezo is 1. Any other control passes that
                    // test but is copied only if it is one of the four types below.
                    Control controlelem = SourceControl.Controls[i];

                    //csak inputkontrollereket hozzuk fel a régi panelbe, a többit nem!
                    if ((!(controlelem is LiteralControl))&& (!(controlelem is Label)))
                    {
                        if ((!(controlelem is BelneDex.Calsses.InterfaceControls)) ||
                              ((controlelem is BelneDex.Calsses.InterfaceControls) && ((BelneDex.Calsses.InterfaceControls)controlelem).Kotelezo == 1))
                        {
                            {
                                if (controlelem is BelneDex.TextBoxInPairs)
                                {
                                    // A TextBoxInPairs becomes a plain TextBoxDB whose Text is the
                                    // pair's TextId.
                                    BelneDex.TextBoxDB PTextBox = new BelneDex.TextBoxDB();

                                    // New IDs join the source panel ID and the control ID;
                                    // example: panel "pnl" and control "Nev" give "pnl_Nev", which
                                    // differs from the original control's ID.
                                    PTextBox.ID = SourceControl.ID + "_" + controlelem.ID;
                                    PTextBox.Text = ((BelneDex.TextBoxInPairs)controlelem).TextId;
                                    PTextBox.Kotelezo = ((BelneDex.TextBoxInPairs)controlelem).Kotelezo;
                                    PTextBox.Field = ((BelneDex.TextBoxInPairs)controlelem).Field;
                                    PTextBox.NullProperty = ((BelneDex.TextBoxInPairs)controlelem).NullProperty;
                                    PTextBox.ReadOnly = ((BelneDex.TextBoxInPairs)controlelem).ReadOnly;
                                    ret.Controls.Add(PTextBox);
                                }
                                else if (controlelem is BelneDex.TextBoxDB)
                                {
                                    // TextBoxDB copies carry the most settings, including Visible,
                                    // ValidationGroup, DataColumnType and ColumnType. The copy
                                    // therefore keeps the source's validation group and column
                                    // typing.
                                    BelneDex.TextBoxDB PTextBox = new BelneDex.TextBoxDB();

                                    PTextBox.ID = SourceControl.ID + "_" + controlelem.ID;
                                    PTextBox.Text = ((BelneDex.TextBoxDB)controlelem).Text;
                                    PTextBox.Field = ((BelneDex.TextBoxDB)controlelem).Field;
                                    PTextBox.Kotelezo = ((BelneDex.TextBoxDB)controlelem).Kotelezo;
                                    PTextBox.Visible = ((BelneDex.TextBoxDB)controlelem).Visible;
                                    PTextBox.ValidationGroup = ((BelneDex.TextBoxDB)controlelem).ValidationGroup;
                                    PTextBox.DataColumnType = ((BelneDex.TextBoxDB)controlelem).DataColumnType;
                                    PTextBox.ColumnType = ((BelneDex.TextBoxDB)controlelem).ColumnType;
                                    PTextBox.NullProperty = ((BelneDex.TextBoxDB)controlelem).NullProperty;
                                    PTextBox.ReadOnly = ((BelneDex.TextBoxDB)controlelem).ReadOnly;


                                    ret.Controls.Add(PTextBox);
                                }
                                else if (controlelem is BelneDex.DropDownListDB)
                                {
                                    // A drop-down becomes a TextBoxDB holding its SelectedValue.
                                    // Only Field and Kotelezo are copied, so the other settings
                                    // keep TextBoxDB defaults.
                                    BelneDex.TextBoxDB PTextBox = new BelneDex.TextBoxDB();

                                    PTextBox.ID = SourceControl.ID + "_" + controlelem.ID;
                                    PTextBox.Text = ((BelneDex.DropDownListDB)controlelem).SelectedValue;
                                    PTextBox.Field = ((BelneDex.DropDownListDB)controlelem).Field;
                                    PTextBox.Kotelezo = ((BelneDex.DropDownListDB)controlelem).Kotelezo;

                                    ret.Controls.Add(PTextBox);
                                }
                                else if (controlelem is BelneDex.GraphicalCheckBox)
                                {
                                    // Check boxes stay GraphicalCheckBox controls, with Checked,
                                    // ThreeState and CheckState all copied so that a third state
                                    // is kept.
                                    BelneDex.GraphicalCheckBox PTextBox = new BelneDex.GraphicalCheckBox();

                                    PTextBox.ID = SourceControl.ID + "_" + controlelem.ID;
                                    PTextBox.Checked = ((BelneDex.GraphicalCheckBox)controlelem).Checked;
                                    PTextBox.Field = ((BelneDex.GraphicalCheckBox)controlelem).Field;
                                    PTextBox.Kotelezo = ((BelneDex.GraphicalCheckBox)controlelem).Kotelezo;
                                    PTextBox.ThreeState = ((BelneDex.GraphicalCheckBox)controlelem).ThreeState;
                                    PTextBox.CheckState = ((BelneDex.GraphicalCheckBox)controlelem).CheckState;

                                    ret.Controls.Add(PTextBox);
                                }
                            }
                        }
                    }
                }

                return ret;
            }
        }

    }

}
