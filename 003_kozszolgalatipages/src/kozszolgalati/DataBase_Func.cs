using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Xml;

namespace kozszolgalati
{
    /// <summary>
    /// Database helpers of the pages: the menu read from the menu table, and the INSERT/UPDATE/DELETE
    /// commands built from the data-entry controls of the pages' panels.
    /// </summary>
    public partial class DataBase_Func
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
                         "ORDER BY M.ParentID, M.Sorrend, M.MenuID";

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
    }
}
