/*
 * Keeps values in the ASP.NET session under composite keys, so the same kind of value (filter
 * source, summary, log data, local parameters, tab cursor and others) can exist separately for
 * each table name, module ID and optional list of extra parameters. The nested Store class binds
 * each fixed key prefix to a store, get and clear wrapper, and these call the put, get and clear
 * helpers further down. Those helpers build the key with generateSessionName. Most store calls
 * also record the key in a per-module set, so clearDeletedServerVariables can null all of them in
 * one call; the user-level ones write directly and stay out of that set.
 */
using Fuggvenyek;
using kozszolgalati.pages;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;

namespace kozszolgalati.Classes
{
    public class ServerVariables
    {

        /// <summary>
        /// Each constant is only the leading segment of a session key. generateSessionName puts
        /// table name, module ID and any extra parameters after it, so the full key never equals
        /// the constant alone.
        /// </summary>
        private static string SESSION_UGYINTEZO = "SESSION_UGYINTEZO";
        private static string SESSION_UGYINTEZO_ALL = "SESSION_UGYINTEZO_ALL";
        /// <summary>
        /// Public, unlike the other prefixes, and used by storePenznem; code outside this class
        /// that reads it still has to compose the full key.
        /// </summary>
        public static readonly string SESSION_PENZNEMID = "SESSION_PENZNEMID";

        private static string SESSION_USER_PERMISSIONS = "SESSION_USER_PERMISSIONS";

        /// <summary>
        /// Used only by the tab cursor helpers, which always take extra parameters as part of the
        /// key.
        /// </summary>
        private static readonly string SESSION_TABCURSOR = "SESSION_TABCURSOR";

        private static string SESSION_SZUKITES_SOURCE = "SESSION_SZUKITES_SOURCE";
        private static string SESSION_LOG_OLD_SOURCE = "SESSION_LOG_OLD_SOURCE";
        private static string SESSION_LOG_NEW_SOURCE = "SESSION_LOG_NEW_SOURCE";
        private static string SESSION_LOG_DIRECT_MESSAGE = "SESSION_LOG_DIRECT_MESSAGE";
        private static string SESSION_LOG_POST_ID = "SESSION_LOG_POST_ID";

        private static string SESSION_REPORT_SUMMARY = "SESSION_REPORT_SUMMARY";
        private static string SESSION_LOCAL_PARAM = "SESSION_LOCAL_PARAM";

        private static string SESSION_LOG_OLD_ELLATAS_PAR = "SESSION_LOG_OLD_ELLATAS_PAR";

        /// <summary>
        /// Besides its Store wrappers, this prefix and the one below are also exposed through the
        /// two static properties that follow.
        /// </summary>
        private static readonly string SESSIONPARRSZSPARAMETER = "SESSIONPARRSZSPARAMETER";

        private static readonly string SESSIONPARUGYFELJOV = "SESSIONPARUGYFELJOV";

        private static readonly string SESSIONCONTROLINANOTHERPANEL = "SESSIONCONTROLINANOTHERPANEL";

        private static readonly string SESSIONITEMINANOTHERPANEL = "SESSIONITEMINANOTHERPANEL";

        /// <summary>
        /// Prefix of the per-module key that holds the HashSet of every key written through the
        /// tracked put helpers; see putDeletedServerVariables and clearDeletedServerVariables.
        /// </summary>
        private static string SESSION_DELETED_IN_LOADING = "SESSION_DELETED_IN_LOADING";

        /// <summary>
        /// Returns the bare prefix, not a usable session key; a caller who needs the stored value
        /// must still combine it with table name and module ID through generateSessionName.
        /// </summary>
        public static string StroreVariablesNameRszsPar
        {
            get
            {
                return SESSIONPARRSZSPARAMETER;
            }
        }

        public static string StroreVariablesNameUgyfelJov
        {
            get
            {
                return SESSIONPARUGYFELJOV;
            }
        }

        /// <summary>
        /// Every store, get and clear triple here uses one fixed prefix, so the caller only
        /// supplies page, table name, module ID and value. The get and clear calls must receive the
        /// same table name and module ID as the store call to reach the same key, and the generic
        /// getters must be called with the type the value was stored as.
        /// </summary>
        public class Store
        {
            /// <summary>
            /// Szukítés forrásának tárolása a sessionben
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static string storeReportParams<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // Tracked path: the value is written, its key joins the cleanup set of modulID,
                // and the composed key is returned, or String.Empty when page is null.
                return putStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_SZUKITES_SOURCE, val);
            }

            /// <summary>
            /// Szűkítés forrását kéri le a sessionből
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static TIP getReportParams<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                // Builds the same key from prefix, table name and module ID and reads it; a null
                // page gives default(TIP).
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_SZUKITES_SOURCE);
                return reportParams;
            }

            /// <summary>
            /// Szűkítés forrását törli a sessionből
            /// </summary>
            /// <param name="page"></param>
            public static void clearReportParams(System.Web.UI.Page page, string table_name, string modulID)
            {
                // Writes null under the key. The key stays listed in the module's cleanup set,
                // which is harmless because clearDeletedServerVariables also only writes null.
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSION_SZUKITES_SOURCE);
            }


            /// <summary>
            /// Összesítés sessionbe tárolása
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <param name="val"></param>
            /// <returns></returns>
            public static string storeReportSummary<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // A separate prefix, so a summary and a filter source stored for the same table
                // and module never overwrite each other.
                return putStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_REPORT_SUMMARY, val);
            }


            /// <summary>
            /// Összesítés sessionből lekérése
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static TIP getReportSummary<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_REPORT_SUMMARY);
                return reportParams;
            }

            /// <summary>
            /// Összesítés sessionbe tárolt adatainak törlése
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void clearReportSummary(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSION_REPORT_SUMMARY);
            }

            /// <summary>
            /// Napló beküldési azonosító sessionbe tárolása
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <param name="val"></param>
            /// <returns></returns>
            public static string StoreLogPostID<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // TIP is not fixed, so GetLogPostID must be called with the same type argument;
                // the read goes through SessionFunctions.getStaticSessionByID<TIP>.
                return putStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_LOG_POST_ID, val);
            }


            /// <summary>
            /// Napló beküldési azonosító lekérése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static TIP GetLogPostID<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_LOG_POST_ID);
                return reportParams;
            }


            /// <summary>
            /// Napló beküldési azonosító törlése
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void ClearLogPostID(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSION_LOG_POST_ID);
            }


            /// <summary>
            /// Napló változás régi érték sessionbe tárolása
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <param name="val"></param>
            /// <returns></returns>
            public static string StoreLogOldParams<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // Old and new log values use two different prefixes, so both can be held at once
                // for the same table and module.
                return putStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_LOG_OLD_SOURCE, val);
            }


            /// <summary>
            /// Napló változás régi érték lekérése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static TIP GetLogOldParams<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_LOG_OLD_SOURCE);
                return reportParams;
            }


            /// <summary>
            /// Napló változás régi érték törlése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void ClearLogOldParams(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSION_LOG_OLD_SOURCE);
            }

            /// <summary>
            /// Napló változás régi ellátási adatok sessionbe tárolása
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <param name="val"></param>
            /// <returns></returns>
            public static string StoreLogOldEllatasParams(System.Web.UI.Page page, string table_name, string modulID, DataTable val)
            {
                // Fixed to DataTable, so the matching getter needs no type argument.
                return putStatServerVariablesOnPageWithModul<DataTable>(page, table_name, modulID, SESSION_LOG_OLD_ELLATAS_PAR, val);
            }


            /// <summary>
            /// Napló változás régi érték lekérése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static DataTable GetLogOldEllatasParams(System.Web.UI.Page page, string table_name, string modulID)
            {
                DataTable reportParams = getStatServerVariablesOnPageWithModul<DataTable>(page, table_name, modulID, SESSION_LOG_OLD_ELLATAS_PAR);
                return reportParams;
            }


            /// <summary>
            /// Napló változás régi ellátásra vonatkozó paraméterek törlése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void ClearLogOldEllatasParams(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSION_LOG_OLD_ELLATAS_PAR);
            }

            /// <summary>
            /// Napló változás új érték sessionbe tárolása
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <param name="val"></param>
            /// <returns></returns>
            public static string StoreLogNewParams<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                return putStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_LOG_NEW_SOURCE, val);
            }


            /// <summary>
            /// Napló változás új érték lekérése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static TIP GetLogNewParams<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_LOG_NEW_SOURCE);
                return reportParams;
            }


            /// <summary>
            /// Napló változás új érték törlése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void ClearLogNewParams(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSION_LOG_NEW_SOURCE);
            }

            /// <summary>
            /// Napló változás direkt üzenet sessionbe tárolása
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <param name="val"></param>
            /// <returns></returns>
            public static string StoreLogDirectMessage(System.Web.UI.Page page, string table_name, string modulID, 
                Hashtable val)
            {
                // Fixed to Hashtable; like the other tracked stores, the key joins the cleanup set
                // of modulID.
                return putStatServerVariablesOnPageWithModul<Hashtable>(page, table_name, modulID, SESSION_LOG_DIRECT_MESSAGE, val);
            }

            /// <summary>
            /// Napló változás direkt üzenet  lekérése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static Hashtable GetLogDirectMessage(System.Web.UI.Page page, string table_name, string modulID)
            {
                return getStatServerVariablesOnPageWithModul<Hashtable>(page, table_name, modulID, 
                    SESSION_LOG_DIRECT_MESSAGE);
            }


            /// <summary>
            /// Napló változás direkt üzenet törlése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void ClearLogDirectMessage(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, 
                    SESSION_LOG_DIRECT_MESSAGE);
            }

            /// <summary>
            /// Lokálisan tárolt paraméterek paramétereinek
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static string storeLocalParams<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // Stored without extra parameters. The helper passes one empty string, and
                // generateSessionName trims the trailing underscore, so this key is the same one
                // storeLocalParamsWithPars and GetLocalParamsVariableName build when given no
                // extra parameters.
                return putStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_LOCAL_PARAM, val);
            }


            /// <summary>
            /// Lokálisan tárolt paraméterek paramétereinek
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static string storeLocalParamsWithPars<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val, params string[] otherpars)
            {
                // Each extra parameter becomes a further key segment: table "T", module "5" and
                // pars ("a") give "SESSION_LOCAL_PARAM_T_5__a". getLocalParams and
                // clearLocalParams never reach such a key; only the WithPars variants called with
                // the same parameters in the same order do.
                return putStatServerVariablesOnPageWithParsAndModul<TIP>(page, table_name, modulID, SESSION_LOCAL_PARAM, val, otherpars);
            }



            /// <summary>
            /// Computes the local-parameter key without touching the session, so a caller can learn
            /// the name in advance or pass it to getStatServerVariables.
            /// </summary>
            public static string GetLocalParamsVariableName(string table_name, string modulID, params string[] otherpars)
            {
                string[] p = otherpars;
                // A null array only arrives when null is passed explicitly. It becomes one empty
                // string, which gives the same key as passing no parameters, because the trailing
                // underscore is trimmed.
                if (otherpars == null)
                {
                    p = new string[] { "" };
                }



                string paramName = generateSessionName(table_name, modulID, SESSION_LOCAL_PARAM, p);
                return paramName;

            }



            /// <summary>
            /// lokálisan tárolt paraméterek  lekérése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static TIP getLocalParams<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_LOCAL_PARAM);
                return reportParams;
            }


            /// <summary>
            /// Lokálisan tárolt paraméterek lekérése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static TIP getLocalParamsWithPars<TIP>(System.Web.UI.Page page, string table_name, string modulID, params string[] otherpars)
            {
                // The extra parameters must match the ones used at store time, both in value and
                // in order.
                TIP reportParams = getStatServerVariablesOnPageWithParsAndModul<TIP>(page, table_name, modulID, SESSION_LOCAL_PARAM, otherpars);
                return reportParams;
            }



            /// <summary>
            /// Lokálisan tárolt paraméterek törlése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void clearLocalParams(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSION_LOCAL_PARAM);
            }

            /// <summary>
            /// Lokálisan tárolt paraméterek törlése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void clearLocalParamsWithPars(System.Web.UI.Page page, string table_name, string modulID, params string[] otherpars)
            {
                // Nulls only the key built from these exact parameters; keys stored with other
                // parameter lists keep their values.
                clearStatServerVariablesOnPageWithParsAndModul(page, table_name, modulID, SESSION_LOCAL_PARAM, otherpars);
            }



            /// <summary>
            /// Ellátás rendszám paraméter
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <param name="val"></param>
            /// <returns></returns>
            public static string storeEllatasRszsPar<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // Same prefix as the one StroreVariablesNameRszsPar returns.
                return putStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSIONPARRSZSPARAMETER, val);
            }


            /// <summary>
            /// Ellátás rendszám paraméter
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static TIP getEllatasRszsPar<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSIONPARRSZSPARAMETER);
                return reportParams;
            }


            /// <summary>
            /// Ellátás rendszám paraméter
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void clearEllatasRszsPar(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSIONPARRSZSPARAMETER);
            }


            /// <summary>
            /// Ellátás futó ügyfél jóváhagyási adatok tárolása sessionba
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <param name="val"></param>
            /// <returns></returns>
            public static string storeEllatasUgyfJov<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // Same prefix as the one StroreVariablesNameUgyfelJov returns.
                return putStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSIONPARUGYFELJOV, val);
            }


            /// <summary>
            /// Ellátás futó ügyfél jóváhagyási adatok kérése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static TIP getEllatasUgyfJov<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSIONPARUGYFELJOV);
                return reportParams;
            }


            /// <summary>
            /// Ellátás futó ügyfél jóváhagyási adatok törlése sessionból
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void clearEllatasUgyfJov(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSIONPARUGYFELJOV);
            }


            /// <summary>
            /// Ellátásnál egyéb megjelenő large_grid bindingjának komponensei
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <param name="val"></param>
            /// <returns></returns>
            public static string storeEllatasEgyebFul<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // Tracked like the other component stores, so clearDeletedServerVariables for the
                // module removes it.
                return putStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSIONCONTROLINANOTHERPANEL, val);
            }


            /// <summary>
            /// Ellátásnál egyéb megjelenő large_grid bindingjának komponensei
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static TIP getEllatasEgyebFul<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSIONCONTROLINANOTHERPANEL);
                return reportParams;
            }


            /// <summary>
            /// Ellátásnál egyéb megjelenő large_grid bindingjának komponensei
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void clearEllatasEgyebFul(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSIONCONTROLINANOTHERPANEL);
            }


            /// <summary>
            /// Ellátásnál nem tartalmazott plusz adatok mentéséhez komponensek tárolása
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <param name="val"></param>
            /// <returns></returns>
            public static string storeEllatasKGYMentendoAdatok<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // Separate prefix from storeEllatasEgyebFul, so both can be kept for the same
                // table and module.
                return putStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSIONITEMINANOTHERPANEL, val);
            }


            /// <summary>
            /// Ellátásnál nem tartalmazott plusz adatok mentéséhez komponensek kérése
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            /// <returns></returns>
            public static TIP getEllatasKGYMentendoAdatok<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSIONITEMINANOTHERPANEL);
                return reportParams;
            }


            /// <summary>
            /// Ellátásnál nem tartalmazott plusz adatok mentéséhez komponensek törlése
            /// </summary>
            /// <param name="page"></param>
            /// <param name="table_name"></param>
            /// <param name="modulID"></param>
            public static void clearEllatasKGYMentendoAdatok(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSIONITEMINANOTHERPANEL);
            }

            /// <summary>
            /// Ügyintéző keresésének tárolása a sessionben
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static string storeUgyintezo<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // Untracked path: the value is written straight into the session and not added to
                // the module's cleanup set, so clearDeletedServerVariables leaves it alone and
                // only clearUgyintezo or a new store changes it. The key is composed the same way
                // as on the tracked path, so getUgyintezo and clearUgyintezo still find it.
                return putStatServerVariablesWithModul<TIP>(page, table_name, modulID, SESSION_UGYINTEZO, val);
            }

            /// <summary>
            /// Ügyintéző keresésének forrását kéri le a sessionből
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static TIP getUgyintezo<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_UGYINTEZO);
                return reportParams;
            }

            /// <summary>
            /// Ügyintéző keresésének forrását törli a sessionből
            /// </summary>
            /// <param name="page"></param>
            public static void clearUgyintezo(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSION_UGYINTEZO);
            }

            /// <summary>
            /// Ügyintéző összes adatának tárolása a sessionben
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static string storeUgyintezoAll(System.Web.UI.Page page, string table_name, string modulID, string[,] val)
            {
                // Also untracked, and typed to a two-dimensional string array.
                return putStatServerVariablesWithModul<string[,]>(page, table_name, modulID, SESSION_UGYINTEZO_ALL, val);
            }

            /// <summary>
            /// Ügyintéző összes adatának forrását kéri le a sessionből
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static string[,] getUgyintezoAll(System.Web.UI.Page page, string table_name, string modulID)
            {
                string[,] reportParams = getStatServerVariablesOnPageWithModul<string[,]>(page, table_name, modulID, SESSION_UGYINTEZO_ALL);
                return reportParams;
            }

            /// <summary>
            /// Ügyintéző összes adatának etörlése a sessionből
            /// </summary>
            /// <param name="page"></param>
            public static void clearUgyintezoAll(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSION_UGYINTEZO_ALL);
            }


            /// <summary>
            /// Pénznem tárolása a sessionben
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static string storePenznem<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // Untracked like the other user-level values; it survives a module cleanup.
                return putStatServerVariablesWithModul<TIP>(page, table_name, modulID, SESSION_PENZNEMID, val);
            }

            /// <summary>
            /// Pénznem  lekérése a sessionből
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static TIP getPenznem<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_PENZNEMID);
                return reportParams;
            }

            /// <summary>
            /// Pénznem kérésének törlése a sessionből
            /// </summary>
            /// <param name="page"></param>
            public static void clearPenznem(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSION_PENZNEMID);
            }

            /// <summary>
           /// User jogosultságok tárolása
           /// </summary>
           /// <param name="page"></param>
           /// <returns></returns>
            public static string storeUserPermissions<TIP>(System.Web.UI.Page page, string table_name, string modulID, TIP val)
            {
                // Untracked as well, so a module cleanup does not remove stored permissions.
                return putStatServerVariablesWithModul<TIP>(page, table_name, modulID, SESSION_USER_PERMISSIONS, val);
            }

            /// <summary>
            /// User jogosultságok lekérése
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static TIP getUserPermissions<TIP>(System.Web.UI.Page page, string table_name, string modulID)
            {
                TIP reportParams = getStatServerVariablesOnPageWithModul<TIP>(page, table_name, modulID, SESSION_USER_PERMISSIONS);
                return reportParams;
            }

            /// <summary>
            /// User jogosultságok törlése
            /// </summary>
            /// <param name="page"></param>
            /// <returns></returns>
            public static void clearUserPermissions(System.Web.UI.Page page, string table_name, string modulID)
            {
                clearStatServerVariablesOnPageWithModul(page, table_name, modulID, SESSION_USER_PERMISSIONS);
            }



            /// <summary>
            /// Untracked and parameterised: the extra parameters extend the key, so getTabCursor
            /// and clearTabCursor need the same parameters in the same order.
            /// </summary>
            public static string storeTabCursor<TIP>(Page page, string table_name, string modulID, TIP val, params string[] otherpars)
            {
                return putStatServerVariablesWithParsAndModul<TIP>(page, table_name, modulID, SESSION_TABCURSOR, val, otherpars);
            }

            public static TIP getTabCursor<TIP>(Page page, string table_name, string modulID, params string[] otherpars)
            {
                TIP tabCursor = getStatServerVariablesOnPageWithParsAndModul<TIP>(page, table_name, modulID, SESSION_TABCURSOR, otherpars);
                return tabCursor;
            }

            public static void clearTabCursor(Page page, string table_name, string modulID, params string[] otherpars)
            {
                clearStatServerVariablesOnPageWithParsAndModul(page, table_name, modulID, SESSION_TABCURSOR, otherpars);
            }
        }


        /// <summary>
        /// Passing String.Empty as the only extra parameter gives the same key as
        /// putStatServerVariablesOnPageWithModul(WebIKSZ, ...) and
        /// getStatServerVariablesOnPageWithModul(WebIKSZ, ...) use.
        /// </summary>
        public static void clearServerVariablesOnPageWithModul(WebIKSZ master, string id)
        {
            clearServerVariablesOnPageWithParsAndModul(master, id, String.Empty);
        }

        private static void clearServerVariablesOnPageWithParsAndModul(WebIKSZ master, string id, params string[] otherpars)
        {
            // A null master is ignored; otherwise the key is nulled directly in
            // master.Page.Session.
            if (master == null) return;
            string params_id = generateSessionName(master, id, otherpars);
            master.Page.Session[params_id] = null;
        }

        /// <summary>
        /// WebIKSZ overloads take table name and module ID from the master instead of from
        /// arguments. With a null master nothing is written and String.Empty is returned.
        /// </summary>
        public static string putStatServerVariablesOnPageWithModul<TIP>(WebIKSZ winiksz, string id, TIP val)
        {
            return putStatServerVariablesOnPageWithParsAndModul<TIP>(winiksz, id, val, String.Empty);
        }

        private static string putStatServerVariablesOnPageWithParsAndModul<TIP>(WebIKSZ master, string id, TIP val, params string[] otherpars)
        {
            if (master == null) return String.Empty;
            string ses_name = generateSessionName(master, id, otherpars);
            // The key joins the cleanup set of the master's module, so clearDeletedServerVariables
            // with that module ID clears it.
            putDeletedServerVariables<TIP>(master.Page, ses_name, master.getModulID().ToString(), val);
            return ses_name;
        }

        public static TIP getStatServerVariablesOnPageWithModul<TIP>(WebIKSZ master, string id)
        {
            return getStatServerVariablesOnPageWithParsAndModul<TIP>(master, id, String.Empty);
        }

        private static TIP getStatServerVariablesOnPageWithParsAndModul<TIP>(WebIKSZ master, string id, params string[] otherpars)
        {
            // Master matters here only for the null check and for the key parts; the value is read
            // by key through SessionFunctions.getStaticSessionByID, not through
            // master.Page.Session.
            if (master == null) return default(TIP);
            string ses_name = generateSessionName(master, id, otherpars);
            return SessionFunctions.getStaticSessionByID<TIP>(ses_name);
        }

        /// <summary>
        /// Takes a complete key, such as the string returned by a store call or by
        /// GetLocalParamsVariableName; the page argument is not used.
        /// </summary>
        public static TIP getStatServerVariables<TIP>(Page page, string session_name)
        {
            return SessionFunctions.getStaticSessionByID<TIP>(session_name);
        }


        /// <summary>
        /// Entry point for the Store clear wrappers; one empty extra parameter gives the same key
        /// as the matching put and get helpers.
        /// </summary>
        public static void clearStatServerVariablesOnPageWithModul(System.Web.UI.Page page, string table_name, string modulID, string id)
        {
            clearStatServerVariablesOnPageWithParsAndModul(page, table_name, modulID, id, String.Empty);
        }

        private static void clearStatServerVariablesOnPageWithParsAndModul(Page page, string table_name, string modulID, string id, params string[] otherpars)
        {
            // A null page makes this a no-op.
            if (page == null) return;
            string params_id = generateSessionName(table_name, modulID, id, otherpars);
            page.Session[params_id] = null;
        }

        /// <summary>
        /// Tracked entry point used by most Store wrappers.
        /// </summary>
        public static string putStatServerVariablesOnPageWithModul<TIP>(Page page, string table_name, string modulID, string id, TIP val)
        {
            return putStatServerVariablesOnPageWithParsAndModul<TIP>(page, table_name, modulID, id, val, String.Empty);
        }

        private static string putStatServerVariablesOnPageWithParsAndModul<TIP>(Page page, string table_name, string modulID, string id, TIP val, params string[] otherpars)
        {
            // With a null page nothing is written and String.Empty is returned, so a caller can
            // tell a skipped store from a real one by the returned key.
            if (page == null) return String.Empty;
            string ses_name = generateSessionName(table_name, modulID, id, otherpars);
            // modulID decides which cleanup set the key joins, independently of the table name.
            putDeletedServerVariables<TIP>(page, ses_name, modulID, val);
            return ses_name;
        }


        /// <summary>
        /// Untracked entry point used by the user-level Store wrappers.
        /// </summary>
        public static string putStatServerVariablesWithModul<TIP>(Page page, string table_name, string modulID, string id, TIP val)
        {
            return putStatServerVariablesWithParsAndModul<TIP>(page, table_name, modulID, id, val, String.Empty);
        }

        private static string putStatServerVariablesWithParsAndModul<TIP>(Page page, string table_name, string modulID, string id, TIP val, params string[] otherpars)
        {
            if (page == null) return String.Empty;
            string ses_name = generateSessionName(table_name, modulID, id, otherpars);
            // Writes straight into the page session and skips the cleanup set.
            page.Session[ses_name] = val;
            return ses_name;
        }

        public static TIP getStatServerVariablesOnPageWithModul<TIP>(Page page, string table_name, string modulID, string id)
        {
            return getStatServerVariablesOnPageWithParsAndModul<TIP>(page, table_name, modulID, id, String.Empty);
        }

        private static TIP getStatServerVariablesOnPageWithParsAndModul<TIP>(Page page, string table_name, string modulID, string id, params string[] otherpars)
        {
            // A null page returns default(TIP), which is null for reference types and zero for
            // numbers.
            if (page == null) return default(TIP);
            string ses_name = generateSessionName(table_name, modulID, id, otherpars);
            // Reads through SessionFunctions instead of page.Session, so beyond the null check the
            // page does not affect the result.
            return SessionFunctions.getStaticSessionByID<TIP>(ses_name);
        }


        /// <summary>
        /// Adds a key to the per-module cleanup set. The set's own key has an empty table name and
        /// no extra parameters: module "5" gives "SESSION_DELETED_IN_LOADING__5_", trimmed to
        /// "SESSION_DELETED_IN_LOADING__5".
        /// </summary>
        private static void putDeletedServerVariables(Page page, string ID, string ModulID)
        {
            string ses = generateSessionName("", ModulID, SESSION_DELETED_IN_LOADING);
            string deletables = ID;
            HashSet<string> hs = new HashSet<string>();
            // Reuses the set already stored under that key. Whatever sits there must be a
            // HashSet<string>, or the cast throws.
            if (page.Session[ses] != null)
            {
                hs = (HashSet<string>)page.Session[ses];
            }
            // HashSet ignores duplicates, so storing the same key again keeps a single entry.
            hs.Add(deletables);
            // Writing back is needed for a newly created set; for an existing one it stores the
            // same reference again.
            page.Session[ses] = hs;
        }
        private static void putDeletedServerVariables<TIP>(Page page, string ID, string ModulID, TIP val)
        {
            // The value is written first and the key is registered after it. page is not checked
            // here; the callers check it.
            page.Session[ID] = val;
            putDeletedServerVariables(page, ID, ModulID);
        }

        /// <summary>
        /// Nulls every key listed in the module's cleanup set, then the set itself, so the next
        /// tracked put starts a fresh set. When no set exists nothing happens. page is not checked
        /// and must not be null.
        /// </summary>
        public static void clearDeletedServerVariables(Page page, string ModulID)
        {
            string ses = generateSessionName("", ModulID, SESSION_DELETED_IN_LOADING);
            if (page.Session[ses] != null)
            {
                HashSet<string> hs = (HashSet<string>)page.Session[ses];
                foreach (string del in hs)
                {
                    page.Session[del] = null;
                }
                page.Session[ses] = null;
            }
        }


        /// <summary>
        /// Oldal ID, kontroll id, paraméterek
        /// </summary>
        /// <param name="table_name"></param>
        /// <param name="modulID"></param>
        /// <param name="id"></param>
        /// <param name="otherpars"></param>
        /// <returns></returns>
        public static string generateSessionName(string table_name, string modulID, string id, params string[] otherpars)
        {
            // Key layout is id, table name, module ID, then each extra parameter preceded by an
            // underscore. Example: id "X", table "T", module "5", pars ("a","b") give otherpar
            // "_a_b" and name "X_T_5__a_b"; pars ("") give otherpar "_" and "X_T_5__", which trims
            // to "X_T_5".
            string otherpar = string.Empty;
            // A null or empty array adds nothing to the key.
            if (otherpars != null && otherpars.Length > 0)
            {
                foreach (string par in otherpars)
                {
                    otherpar += "_" + par;
                }
            }
            string name = string.Format("{3}_{0}_{1}_{2}", table_name, modulID, otherpar, id);
            // TrimEnd strips every trailing underscore, so trailing empty parameters, an empty
            // module ID with no parameters, or a last value that ends in underscores all collapse.
            // Pars ("") and no pars therefore yield the same key.
            return name.TrimEnd('_');
        }

        /// <summary>
        /// Same layout as the overload above, but the table name comes from
        /// master.getMasterControl().getTBName() and the module ID from master.getModulID(). master
        /// is dereferenced without a check, so callers must pass a non-null one.
        /// </summary>
        public static string generateSessionName(WebIKSZ master, string id, params string[] otherpars)
        {
            string otherpar = string.Empty;
            if (otherpars != null && otherpars.Length > 0)
            {
                foreach (string par in otherpars)
                {
                    otherpar += "_" + par;
                }
            }

            string param_id = "";
            string modulID = "";
            param_id = master.getMasterControl().getTBName();
            modulID = master.getModulID().ToString();
            string name = string.Format("{3}_{0}_{1}_{2}", param_id, modulID, otherpar, id);
            return name.TrimEnd('_');
        }


    }
}
