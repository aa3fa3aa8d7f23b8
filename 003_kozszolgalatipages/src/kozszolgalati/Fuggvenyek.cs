using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati
{
    /// <summary>
    /// The shared functions as the pages of kozszolgalati reach them: "Fuggvenyek.X" there names
    /// this class, so each class of namespace Fuggvenyek they use stands here too, by derivation.
    /// </summary>
    public partial class Fuggvenyek : Page
    {
        public class DBFuncs : global::Fuggvenyek.DBFuncs { }
        public class SessionFunctions : global::Fuggvenyek.SessionFunctions { }
        public class PageAndBrowserFunctions : global::Fuggvenyek.PageAndBrowserFunctions { }
        public class ConfigAndConnectionFunctions : global::Fuggvenyek.ConfigAndConnectionFunctions { }
        public class Constants : global::Fuggvenyek.Constants { }
        public class Registry : global::Fuggvenyek.Registry { }

        public class ConnS_Func
        {
            public static string ConnS_Func_Ret()
            {
                return global::Fuggvenyek.DBFuncs.ConnS_Func_Ret();
            }
        }

        /// <summary>The connection string of the current user's database.</summary>
        public static string ConnS_Func_Ret()
        {
            return global::Fuggvenyek.DBFuncs.ConnS_Func_Ret();
        }

        /// <summary>The name of the current user's database.</summary>
        public static string getCurrentDatabase()
        {
            return global::Fuggvenyek.DBFuncs.getDBName();
        }

        /// <summary>The appSettings key that marks the operator's own (headquarters) installation.</summary>
        public static readonly string KEY_HQ = "IsHQ";

        /// <summary>Whether this installation is the operator's own: appSettings IsHQ is true or 1.</summary>
        public static bool IsHQ()
        {
            string value = ConfigurationManager.AppSettings[KEY_HQ];
            return value != null && (value.Trim() == "1" || value.Trim().Equals("true", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Whether the PTELL interface is in use in this session (the login sets
        /// SESSION_INTERFACEUSE when the interface's deadline has not passed).
        /// </summary>
        public static bool isPTELLVisible()
        {
            return HttpContext.Current != null && HttpContext.Current.Session != null
                && HttpContext.Current.Session["SESSION_INTERFACEUSE"] != null;
        }

        /// <summary>A spoiled (rontott) record's panels are locked; otherwise they are enabled again.</summary>
        public static void RontottAllpot(Panel[] panels, bool rontott)
        {
            foreach (Panel panel in panels)
                if (panel != null)
                    panel.Enabled = !rontott;
        }

        /// <summary>
        /// Removes the finance entries of a spoiled admission that are not yet paid.
        /// </summary>
        public static void RontottPunzugyDelete(Page page, string felvetelId)
        {
            global::Fuggvenyek.DBFuncs.execSql("DELETE PugyPenzugy WHERE FelvetelID = @FelvetelID AND Fizetve = 'N'",
                new SqlParameter[] { new SqlParameter("@FelvetelID", int.Parse(felvetelId)) });
        }

        /// <summary>
        /// A picker page over table fills the select parameters of its data source from the
        /// values its opener put in the address (such as ...?MODAL=1&amp;EllForma=5).
        /// </summary>
        public void setParameterInSqlSource(string table, SqlDataSource ds)
        {
            HttpRequest request = HttpContext.Current.Request;
            foreach (Parameter par in ds.SelectParameters)
            {
                string value = request.QueryString[par.Name] ?? request.QueryString[table + "_" + par.Name];
                if (value != null)
                    par.DefaultValue = value;
            }
        }

        /// <summary>
        /// Loads a user control and runs its constructor that takes these arguments, which
        /// Page.LoadControl alone cannot.
        /// </summary>
        public UserControl LoadControl(string userControlPath, params object[] constructorParameters)
        {
            List<Type> types = new List<Type>();
            foreach (object par in constructorParameters)
                types.Add(par.GetType());

            // The page of the current request loads it, as this helper object serves no request.
            Page current = HttpContext.Current == null ? null : HttpContext.Current.Handler as Page;
            UserControl control = (UserControl)(current != null ? current.LoadControl(userControlPath) : base.LoadControl(userControlPath));
            // The loaded type is the one compiled from the markup; its base is the code-behind.
            ConstructorInfo constructor = control.GetType().BaseType.GetConstructor(types.ToArray());
            if (constructor == null)
                throw new MemberAccessException("The requested constructor was not found on : " + control.GetType().BaseType.ToString());
            constructor.Invoke(control, constructorParameters);
            return control;
        }

        /// <summary>
        /// Adds the session key to the module's keys that are cleared together when a module is
        /// loaded again (the set ServerVariables.clearDeletedServerVariables empties).
        /// </summary>
        public static void putDeletedSessionStat(string key)
        {
            System.Web.SessionState.HttpSessionState session = HttpContext.Current.Session;
            // The same name as ServerVariables.generateSessionName("", modulID, SESSION_DELETED_IN_LOADING).
            string setName = ("SESSION_DELETED_IN_LOADING__" + session[global::Fuggvenyek.SessionFunctions.SESSION_MODULID]).TrimEnd('_');
            HashSet<string> keys = (session[setName] as HashSet<string>) ?? new HashSet<string>();
            keys.Add(key);
            session[setName] = keys;
        }
    }
}
