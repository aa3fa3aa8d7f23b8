using System;
using System.IO;
using System.Web.UI;

namespace kozszolgalati.pages.Common.common_pages
{
    /// <summary>
    /// The help of a menu item, opened in a popup from the master's help button: the page
    /// ~/help/&lt;menu id&gt;.htm of the site. The menu id comes from the query string (menuid) or else
    /// from the session, where the master left the id of the page shown.
    /// </summary>
    public partial class Help : System.Web.UI.Page
    {
        public static readonly string HELP_FOLDER = "~/help/";

        private static string helpFile(Page page, string menuId)
        {
            return page.Server.MapPath(HELP_FOLDER + int.Parse(menuId) + ".htm");
        }

        /// <summary>Whether the menu item has a help page.</summary>
        public static bool isHelp(Page page, string menuId)
        {
            return File.Exists(helpFile(page, menuId));
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            string menuId = Request.QueryString["menuid"] ?? (string)Session[KSZH_Future.SESSION_HELP_URL];
            LiteralHelp.Text = menuId != null && isHelp(this, menuId)
                ? File.ReadAllText(helpFile(this, menuId))
                : "Ehhez az oldalhoz nincs súgó.";
        }
    }
}
