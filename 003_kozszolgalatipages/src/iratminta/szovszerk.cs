/*
 * Builds SQL text for document-template variables and reads named SQL strings from an XML resource
 * file. The static SzovSzerkSqlResources class holds format strings whose {0} slot takes a record
 * ID. In the client queries, a {1} slot takes a prefix that isTrueSql checks and that names the
 * result columns. Two helpers run their query through DBFuncs on a given connection and return a
 * DataTable. XmlResourceReader loads one XML file when it is constructed, then answers each read
 * call by walking nested region elements by id and returning an attribute of the single matching
 * leaf.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Data;
using System.Xml;
using System.IO;
using BelneDex;
using kozszolgalati.pages.UserControls;
using System.Xml.Linq;
using AjaxControlToolkit;
using System.Security.Principal;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.pages.Szoc;

namespace kozszolgalati.pages.iratminta
{
    /// <summary>
    /// Marked obsolete, so each use of this class produces a compiler warning that points to the
    /// XML resource file instead.
    /// </summary>
    [Obsolete("nem ezt használjuk hanem helyette a SzovSzerkSqlResources.xml-t")]
    public static class SzovSzerkSqlResources
    {
        /// <summary>
        /// Guards the column-alias prefix: only UGYFEL, GYERMEK, KOTELEZETT and GONDOZO pass, and
        /// any other value, null included, throws before a query is formatted.
        /// </summary>
        private static void isTrueSql(string id)
        {
            if (new string[] { "UGYFEL", "GYERMEK", "KOTELEZETT", "GONDOZO" }.Contains(id) == false)
            {
                throw new Exception(string.Format("A iratmintaváltozó előtagja nem jó (Az előtag {0})", id));
            }
        }
        #region metaadat
        /// <summary>
        /// Each metadata query has a single {0} slot for the record ID.
        /// </summary>
        public readonly static string SQL_POSTAZO = @"Select Pleiras from iktpostazo where postazoID={0}";
        public readonly static string SQL_HIVATALADATOK = @"Select Nev as kiserolap_keszult from IkTIntezmeny ";
        /// <summary>
        /// Returns one row per postazoID; the registering, opening and organisation names come from
        /// database functions called per column.
        /// </summary>
        public readonly static string SQL_BEJOVOKISEROLAP_POSTAZO = @"Select PDatum as kiserolap_beerkezes, dbo.getIktSzervezetnev(Szervid) as kiserolap_Szervezet, 
 dbo.GetAdmUSerTeljesneveszulidoBeosztas(PErkeztetoID) as kiserolap_erkezteto, 
 dbo.GetAdmUSerTeljesneveszulidoBeosztas(PBonto) as kiserolap_bonto, 
 Adathordozoparameterei as kiserolap_parameterek, 
 cimzesadatai as kiserolap_cimzes_parameterek 
 from iktpostazo where postazoID={0}";
        public readonly static string SQL_BEJOVOKISEROLAP_TETELEK = @"SELECT T.Targy as kiserolap_targy, T.Fajlneve as kiserolap_filenev, T.fajltipus kiserolap_filetipus 
 FROM IKtKiserolaptetelek T 
 WHERE T.PostazoID={0}";
        #endregion
        #region Metaadat
        /// <summary>
        /// METAADATOK is selected twice, once under its own name and once as NAPLO, so both names
        /// are present in the result.
        /// </summary>
        public readonly static string SQL_MEATADAT = @"Select METAADATOK ,METAADATOK as NAPLO,CAPTION as CAPTION from IRMetaadatMegjelenito where MetaadatID={0}";
        #endregion

        public static class Ugyfel
        {
            #region Ugyfelfuggveny
            /// <summary>
            /// {0} is the client ID and {1} the prefix, so prefix GYERMEK with ID 15 yields
            /// GYERMEK_UGYFELNEV, GYERMEK_ANYJANEVE and GYERMEK_SZULHELYIDO for UgyfelID=15; the
            /// left join keeps the client when the birthplace is unknown.
            /// </summary>
            private static string SQL_UGYFEL_SHORT = @"SELECT U.UgyfelNev AS {1}_UGYFELNEV, 
 U.AnyjaNeve AS {1}_ANYJANEVE,
dbo.VesszovelOsszerak(S.TelepulesNev, dbo.LongYearMonthDay2(U.SzulIdo)) {1}_SZULHELYIDO FROM SzeUgyfel U LEFT OUTER JOIN CimTelepules S ON (S.TelepulesID = U.SzulHely) WHERE U.UgyfelID={0}";
            public static string getSQL_UGYFEL_SHORT(string id, string UgyfelID)
            {
                isTrueSql(id);
                // The arguments are placed here with UgyfelID filling {0} and the checked prefix
                // filling {1}.
                return string.Format(SQL_UGYFEL_SHORT, UgyfelID, id);
            }

            /// <summary>
            /// The residence-right title is trimmed and null becomes an empty string. The text
            /// 'Magyar állampolgár' is removed from it before it is passed, together with the
            /// citizenship name, to the database function.
            /// </summary>
            private static string SQL_ALLAMPOLGARSAG = @"SELECT 
    dbo.VesszovelOsszerak(
        A.MEGNEVEZES,
        REPLACE(             
             ISNULL(LTRIM(
                           rtrim(
                                  MT.MEGNEVEZES
                                 )
                         )
                    ,'')
        , 'Magyar állampolgár','') 
    ) {1}_ALLAMPOLGARSAG 
FROM SzeUgyfel U LEFT OUTER JOIN SzeAllampolgarsag A on (A.ID = U.AllampolgarsagID) LEFT OUTER JOIN SzeMoTartozkodasJogcim MT on (MT.ID = U.MoTartozkodasJogcimID) WHERE U.UgyfelID={0}";
            public static string getSQL_ALLAMPOLGARSAG(string id, string UgyfelID)
            {
                isTrueSql(id);
                return string.Format(SQL_ALLAMPOLGARSAG, UgyfelID, id);
            }

            /// <summary>
            /// Only addresses whose type text matches 'Székhely/elérhetőségi hely' are read, and a
            /// pattern with no wildcards must match the whole text. ISNULL yields an empty string
            /// when either the postcode or the settlement name is missing.
            /// </summary>
            private static string SQL_UGYFELSZEKHELY = @"SELECT ISNULL( CT1.IrSzam+' '+CT1.TelepulesNev,'') {1}_SZEKHELY 
FROM SzeUgyfelCim UC1 LEFT OUTER JOIN CimTelepules CT1 on (CT1.TelepulesID = UC1.TelepulesID) LEFT OUTER JOIN CimTipus CT on (CT.ID = UC1.CimTipusID) WHERE UgyfelID={0} AND CT.Megnevezes LIKE 'Székhely/elérhetőségi hely'";
            public static string getSQL_UGYFELSZEKHELY(string id, string UgyfelID)
            {
                isTrueSql(id);
                return string.Format(SQL_UGYFELSZEKHELY, UgyfelID, "GONDOZO");
            }

            /// <summary>
            /// Reads the address with CimTipusID=2. The TA_ columns give each part, and
            /// TARTOZKODASI_HELY joins postcode, settlement, street and house number with spaces;
            /// that joined value becomes NULL if any part is NULL.
            /// </summary>
            private static readonly string SQL_UGYFELCIM1b = @"SELECT CimTelepules.TelepulesNev AS {1}_TA_TELEPULES, CimTelepules.IrSzam AS {1}_TA_IRSZAM, CimUtca.UtcaNev AS {1}_TA_UTCA, SzeUgyfelCim.Hazszam AS {1}_TA_HAZSZAM, CimTelepules.IrSzam+' '+CimTelepules.TelepulesNev+' '+CimUtca.UtcaNev+' '+SzeUgyfelCim.Hazszam AS {1}_TARTOZKODASI_HELY, CimUtca.UtcaNev+' '+SzeUgyfelCim.Hazszam AS {1}_TA_UTCH FROM SzeUgyfelCim LEFT OUTER JOIN CimTelepules ON (SzeUgyfelCim.TelepulesID=CimTelepules.TelepulesID) LEFT OUTER JOIN CimUtca ON (SzeUgyfelCim.UtcaID=CimUtca.UtcaID) WHERE UgyfelID={0} AND CimTipusID=2";
            public static string getSQL_UGYFELTARTCIM(string id, string UgyfelID)
            {
                isTrueSql(id);
                return string.Format(SQL_UGYFELCIM1b, UgyfelID, id);
            }

            /// <summary>
            /// Same shape as the previous query with LA_ columns, but it selects addresses flagged
            /// Elsodleges=1 instead of a fixed address type.
            /// </summary>
            private static readonly string SQL_UGYFELCIM3b = @"SELECT CimTelepules.TelepulesNev AS {1}_LA_TELEPULES, CimTelepules.IrSzam AS {1}_LA_IRSZAM, CimUtca.UtcaNev AS {1}_LA_UTCA, SzeUgyfelCim.Hazszam AS {1}_LA_HAZSZAM, CimTelepules.IrSzam+' '+CimTelepules.TelepulesNev+' '+CimUtca.UtcaNev+' '+SzeUgyfelCim.Hazszam AS {1}_LAKCIM, CimUtca.UtcaNev+' '+SzeUgyfelCim.Hazszam AS {1}_LA_UTCH FROM SzeUgyfelCim LEFT OUTER JOIN CimTelepules ON (SzeUgyfelCim.TelepulesID=CimTelepules.TelepulesID) LEFT OUTER JOIN CimUtca ON(SzeUgyfelCim.UtcaID=CimUtca.UtcaID) WHERE UgyfelID={0} AND Elsodleges=1";
            public static string getSQL_UGYFELLAKCIM(string id, string UgyfelID)
            {
                isTrueSql(id);
                return string.Format(SQL_UGYFELCIM3b, UgyfelID, id);
            }
            #endregion
        }


        public static class SzocGyv
        {
            #region getEloirasPlus
            /// <summary>
            /// {0} is the FelvetelID used in both subqueries and {1} is either TOP 1 or empty.
            /// Plus-info rows join on equal EloirasDatum, and style 102 formats ELO_DATUM as
            /// yyyy.mm.dd, so ascending text order is also date order.
            /// </summary>
            private static readonly string SQL_ELOIRASPLUS = @"SELECT {1} 
      dbo.EzresCsop(PenzOsszeg,' ') AS ELO_ALAPOSSZEG
      , PenzOsszeg AS ELO_ALAPOSSZEGB_ABC
 , CONVERT(VARCHAR(10),ELO.EloirasDatum,102) ELO_DATUM 
 , BirIteletSzam AS BIROSAGPLUSITELETSZAM
 , BirDatum AS BIROSAGPLUSDATUM
 , BirJogeros AS BIROSAGPLUSJOGEROS
 , ISNULL(JSZ.Nev,'') AS BIROSAGPLUSHIVATALNEVE
 , HatUgyiratszam AS HATAROZATPLUSUGYIRATSZAM
 , HatDatum AS HATAROZATPLUSDATUM
 , ElsoEgyedi, HatJogeros AS HATAROZATPLUSJOGEROS
 FROM 
 (SELECT * FROM EllEloiras WHERE FelvetelID={0}) ELO
 LEFT OUTER JOIN
 (SELECT * FROM EllEloirasPlusInfo WHERE FelvetelID={0}) PLUS
 ON ELO.EloirasDatum=PLUS.EloirasDatum
 LEFT OUTER JOIN
 JogiSzemely JSZ
 ON
 JSZ.JogiSzemelyID=PLUS.BirJogiSzemelyID
 WHERE
 ElsoEgyedi=0
 ORDER BY ELO_DATUM ASC
";
            /// <summary>
            /// Returns null when no result set comes back. With elsodleges true it returns the
            /// table, or an empty copy with the same columns when there are no rows. With false it
            /// returns the rows kept by the filter below, or null when none remain.
            /// </summary>
            public static DataTable getEloirasPlus(SqlConnection con, string FelvetelID, bool elsodleges)
            {
                 
                    // Example: FelvetelID 42 with elsodleges true gives SELECT TOP 1 ... with
                    // FelvetelID=42 in both subqueries; with false the {1} slot is left empty.
                    string query = string.Format(SQL_ELOIRASPLUS, FelvetelID, elsodleges ? "TOP 1" : "");
                    DataSet ds = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataSet>(con, query);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            if (elsodleges == false)
                            {
                                if (dt.Rows.Count > 0)
                                {
                                    // Keeps rows whose ElsoEgyedi is DBNull or converts to false;
                                    // the query is deferred, so it runs on Any and again when
                                    // copied.
                                    var objects = from items in dt.AsEnumerable()
                                                  where items["ElsoEgyedi"] == DBNull.Value || Convert.ToBoolean(items["ElsoEgyedi"]) == false
                                                  select items;

                                    if (objects != null && objects.Any())
                                    {
                                        // CopyToDataTable throws on an empty sequence, which is
                                        // why Any is checked first.
                                        return objects.CopyToDataTable();
                                    }
                                    else
                                    {
                                        return null;
                                    }

                                }
                                else
                                {
                                    return null;
                                }
                            }
                            else
                            {
                                return dt;
                            }
                        }
                        else
                        {
                            if (elsodleges)
                            {
                                return IratmintaValtozoCsere.copyEmptyTable(dt);
                            }
                            else
                            {
                                return null;
                            }
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                #endregion
                #region szunetEles
                /// <summary>
                /// Returns at most one row: the decision number and the start date (yyyy.mm.dd),
                /// each empty when null, joined by a space. The descending order makes the top row
                /// the one with the greatest SZUNETKEZDETE.
                /// </summary>
                private static readonly string SQL_SZUNETELES2 = @"SELECT TOP 1 ISNULL(KezdeteHatSzam,'')+' '+ISNULL(CONVERT(varchar(10),S.Kezdete,102),'') AS SZUNETKEZDETE_ES_HATAROZATA FROM (SELECT * FROM EllSzunet WHERE FelvetelID={0}) S LEFT OUTER JOIN EllSzunetPlusInfo p on S.FelvetelID=p.FelvetelID and S.Kezdete=p.SzunetKezdete ORDER BY SZUNETKEZDETE DESC";
            public static string getSQL_SZUNETELES2(string FelvetelID)
            {
                // The query has only a {0} slot, so FelvetelID is the sole argument.
                return string.Format(SQL_SZUNETELES2, FelvetelID);
            }
            #endregion
        }
        #region GyamHivatal
        //megje:csak az SQL elérés miatt kell, nem c#-ozni
        public static class GyamHivatal
        {
            public static class OtthonTeremtesi
            {
                #region Ingatlanadatok
                /// <summary>
                /// {0} is the client ID, {1} the Elsodleges flag as 1 or 0, and {2} either TOP 1 or
                /// empty. ING_IDEGENNEM holds X when Ev is null and ING_IDEGENIGEN holds X
                /// otherwise, so exactly one of the two is marked.
                /// </summary>
                private static readonly string SQL_UGYINGATLAN = @"SELECT {2} CimTelepules.TelepulesNev AS ING_TELEPULES,CimTelepules.IrSzam AS ING_IRSZAM,CimUtca.UtcaNev AS ING_UTCA,CimTelepules.IrSzam+' '+CimTelepules.TelepulesNev+' '+CimUtca.UtcaNev+' ' AS INGATLAN_CIM,HelyrajziSzam AS ING_HELYRAJZISZAM,Ev AS ING_IDEGENEV,CASE WHEN Ev IS NULL THEN 'X' ELSE ' ' END AS ING_IDEGENNEM,CASE WHEN Ev IS NULL THEN ' ' ELSE 'X' END AS ING_IDEGENIGEN,Epulet AS ING_EPULET,LepcsoHaz AS ING_LEPCSOHAZ,Emelet AS ING_EMELET,Ajto AS ING_AJTO,HazSz AS ING_HAZSZ FROM SzeIngatlanCim LEFT OUTER JOIN CimTelepules ON (SzeIngatlanCim.TelepulesID=CimTelepules.TelepulesID) LEFT OUTER JOIN CimUtca ON (SzeIngatlanCim.UtcaID=CimUtca.UtcaID) WHERE UgyfelID={0} AND Elsodleges={1}";

                public static DataTable getDataTableIngatlan(SqlConnection con, string UgyfelID, bool elodleges)
                {
                    // Example: elodleges true gives Elsodleges=1 with TOP 1; false gives
                    // Elsodleges=0 and returns every non-primary row.
                    string query = string.Format(SQL_UGYINGATLAN, UgyfelID, elodleges ? "1" : "0", elodleges ? "TOP 1" : "");

                    DataSet ds = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataSet>(con, query);
                    if (ds != null && ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            // INGATLAN_CIM from SQL ends with a space after the street name. For
                            // each row, the result of UgyfelAll.hazSzamIlleszt over the house
                            // number, building, stairwell, floor, door and lot number is appended
                            // to it. DBNull columns, including a NULL INGATLAN_CIM, become empty
                            // strings through ToString.
                            foreach (DataRow item in dt.Rows)
                            {
                                item["INGATLAN_CIM"] = item["INGATLAN_CIM"].ToString() +
                                    UgyfelAll.hazSzamIlleszt(item["ING_HAZSZ"].ToString(),
                                    item["ING_EPULET"].ToString(),
                                    item["ING_LEPCSOHAZ"].ToString(),
                                    item["ING_EMELET"].ToString(),
                                    item["ING_AJTO"].ToString(),
                                    item["ING_HELYRAJZISZAM"].ToString());
                            }
                            return dt;
                        }
                        else
                        {
                            // With no rows, the primary request gets an empty copy of the table
                            // and the non-primary request gets null, the same split as
                            // getEloirasPlus.
                            if (elodleges)
                            {
                                return IratmintaValtozoCsere.copyEmptyTable(dt);
                            }
                            else
                            {
                                return null;
                            }
                        }
                    }
                    else
                    {
                        return null;
                    }
                    #endregion
                }
            }
        }
        #endregion
    }
    /// <summary>
    /// Each instance keeps one parsed XML document for its lifetime, so read calls never touch the
    /// file again.
    /// </summary>
    public class XmlResourceReader
    {
        /// <summary>
        /// filename and xmltext are kept after loading; xdoc is the parsed form used by every read.
        /// </summary>
        string filename;
        string xmltext;
        XmlDocument xdoc;
        /// <summary>
        /// These names define the expected layout: RootTag at the top, nested NodeTag elements with
        /// id attributes, and LeafTag elements whose ReadAttribute holds the returned text.
        /// </summary>
        private string RootTag;
        private string NodeTag;
        private string LeafTag;
        private string ReadAttribute;

        public XmlResourceReader(string filename,  string RootTag = "regions",
               string NodeTag = "region",
               string LeafTag = "sql",
               string ReadAttribute = "select")

        {
            this.filename = filename;
            this.RootTag = RootTag;
            this.NodeTag = NodeTag;
            this.LeafTag = LeafTag;
            this.ReadAttribute = ReadAttribute;
            // The whole file is read as text first; a missing file or malformed XML makes the
            // constructor throw.
            using (StreamReader file = new StreamReader(filename))
            {
                xmltext = file.ReadToEnd();
                file.Close();
            }
            this.xdoc = new XmlDocument();
            // With no resolver set, external DTDs and entities referenced by the file are not
            // fetched while loading.
            xdoc.XmlResolver = null;
            xdoc.LoadXml(xmltext);
        }

        /// <summary>
        /// A megfelelő xml elemet visszaadó függvény
        /// </summary>
        /// <param name="regions">Pl: pages/adatlap/kiserolapmeghagyas </param>
        /// <param name="element">Pl: A_PERES_JOGI_FORMA</param>
        /// <param name="ltgt">Tudok vele cserélni &lt; és &gt; jelet,mentés miatt</param>
        /// <returns></returns>
        public string read(string regions,
            string element,
            bool ltgt = false)
        {
            // Each slash-separated segment selects one nested region by id; with the default tags,
            // "pages/adatlap" gives /regions/region[@id='pages']/region[@id='adatlap'].
            string[] partialregions = regions.Split(new char[] { '/' });
            string xpath = "/" + RootTag + "";

            foreach (string item in partialregions)
            {
                xpath += String.Format("/{1}[@id='{0}']", item, NodeTag );
            }
            // Only the first node matching the path is used, and a missing path throws with the
            // built XPath in the message.
            XmlNode node = xdoc.SelectSingleNode(string.Format(xpath, 0));
            if (node == null)
            {
                throw new Exception("Hibás a következő xpath elérési útvonal: " + xpath);
            }
            // ChildNodes is copied into an array so the LINQ query below runs over typed nodes.
            XmlNode[] tempnode = new List<XmlNode>(Shim<XmlNode>(node.ChildNodes)).ToArray();
            IEnumerable<AttributeValue<string>> query;

            string temp;
            try
            {
                // A leaf matches when its name is LeafTag and its id equals element. A leaf with
                // that name but no id or no ReadAttribute throws a NullReferenceException when the
                // query is enumerated.
                query = from p in tempnode
                        where p.Name.Equals(LeafTag) &&
                        p.Attributes["id"].Value.Equals(element)
                        select new AttributeValue<string>(p.Attributes[ReadAttribute].Value);
                // Each Count or ElementAt call enumerates the deferred query again over the child
                // array.
                if (query.Count() == 0)
                {
                    throw new Exception(String.Format("Nem található a \"{1}\" elem az \"{0}\" xpath-ban: ", xpath, element));
                }
                else if (query.Count() > 1)
                {
                    throw new Exception(String.Format("Több \"{1}\" elem is szerepel az \"{0}\" xpath-ban: ", xpath, element));
                }
                else
                {
                    if (ltgt == true)
                    {
                        // With ltgt true, the text &lt; and &gt; in the value is turned back into
                        // < and >.
                        temp = query.ElementAt(0).ertek.Replace("&lt;", "<").Replace("&gt;", ">");
                    }
                    else
                    {
                        temp = query.ElementAt(0).ertek;
                    }

                }
            }
            catch (Exception)
            {
                // Every exception inside the try, including the not-found and duplicate errors
                // thrown above, surfaces only as this message about the attribute name.
                throw new Exception(String.Format("Hibás az elem attribútumneve: xpath:{0} elem:{1} ", xpath, element));
            }
            return temp;

        }

        /// <summary>
        /// Casts each item of a non-generic sequence to T lazily; an item of another type throws
        /// InvalidCastException when it is reached.
        /// </summary>
        private static IEnumerable<T> Shim<T>(IEnumerable enumerable)
        {
            foreach (object current in enumerable)
            {
                yield return (T)current;
            }
        }

    }
}
