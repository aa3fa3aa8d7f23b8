using System.Data.SqlClient;
using System.Web.UI;

namespace Fuggvenyek
{
    /// <summary>
    /// A user's own settings of a page (such as the last chosen case officer, which a new record
    /// starts from), kept in the database's DBParams under "class.key.user".
    /// </summary>
    public class Registry
    {
        /// <summary>The stored value, or an empty string when the user has none.</summary>
        public static string getValue(Page page, string className, string key)
        {
            using (SqlConnection con = new SqlConnection(DBFuncs.ConnS_Func_Ret()))
            {
                con.Open();
                return DBFuncs.Settings.GetStrDBParam(con, paramName(page, className, key), string.Empty);
            }
        }

        public static void setValue(Page page, string className, string key, string value)
        {
            using (SqlConnection con = new SqlConnection(DBFuncs.ConnS_Func_Ret()))
            {
                con.Open();
                DBFuncs.Settings.SetStrDBParam(con, paramName(page, className, key), value);
            }
        }

        public static string paramName(Page page, string className, string key)
        {
            return className + "." + key + "." + page.User.Identity.Name;
        }
    }
}
