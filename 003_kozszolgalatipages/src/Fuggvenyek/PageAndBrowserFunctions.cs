using System;
using System.Web;
using System.Web.UI;

namespace Fuggvenyek
{
    /// <summary>
    /// Opening, closing and printing windows from the server, site addresses and the browser.
    /// </summary>
    public class PageAndBrowserFunctions
    {
        /// <summary>The window.open call for a page of w x h with the given yes/no ('1'/'0') features.</summary>
        public static string popupScript(string url, int w, int h, char resizable, char scrollbars, char status, string windowName)
        {
            return string.Format("var w=window.open('{0}','{1}','width={2},height={3},resizable={4},scrollbars={5},status={6},toolbar=0,menubar=0,location=0');if(w)w.focus();",
                HttpUtility.JavaScriptStringEncode(url), windowName, w, h, resizable, scrollbars, status);
        }

        /// <summary>
        /// Opens the page in a popup window when the page is sent back. A modal popup always uses
        /// the one window named "modal", so a picker opened twice is not doubled. Left out, the window
        /// options are resizable, no scroll bars, no status bar.
        /// </summary>
        public static void popupNewPage(Page page, string url, int w, int h, char resizable = '1', char scrollbars = '0', char status = '0', bool modal = false)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), "popup" + url,
                popupScript(url, w, h, resizable, scrollbars, status, modal ? "modal" : "popup"), true);
        }

        /// <summary>As popupNewPage, but also within a partial (UpdatePanel) postback.</summary>
        public static void popupNewPageSt(Page page, string url, int w, int h, char resizable, char scrollbars, char status, bool modal = false)
        {
            ScriptManager.RegisterStartupScript(page, page.GetType(), "popup" + url,
                popupScript(url, w, h, resizable, scrollbars, status, modal ? "modal" : "popup"), true);
        }

        /// <summary>Opens the page in a window of its own each time.</summary>
        public static void popupNewPageNewWin(Page page, string url, int w, int h, char resizable, char scrollbars, char status, bool modal = false)
        {
            ScriptManager.RegisterStartupScript(page, page.GetType(), "popup" + url,
                popupScript(url, w, h, resizable, scrollbars, status, "_blank"), true);
        }

        /// <summary>Closes the window of the page (a popup) when it is sent back.</summary>
        public static void windowClosePage(Page page)
        {
            startJavaScriptStat(page, "if(window.opener&&!window.opener.closed)window.opener.focus();window.close();");
        }

        public static void startJavaScriptStat(Page page, string script)
        {
            ScriptManager.RegisterStartupScript(page, page.GetType(), "script" + script.GetHashCode(), script, true);
        }

        public static void printPage(Page page)
        {
            startJavaScriptStat(page, "window.print();");
        }

        public static void ShowMessage(Page page, string message)
        {
            startJavaScriptStat(page, "alert('" + HttpUtility.JavaScriptStringEncode(message) + "');");
        }

        /// <summary>The address of a path of the site (such as "pages/x.aspx" or "~/x"), from the server root.</summary>
        public static string Map(string path)
        {
            string app = HttpRuntime.AppDomainAppVirtualPath ?? "/";
            return app.TrimEnd('/') + "/" + path.TrimStart('~').TrimStart('/');
        }

        /// <summary>The full http address of a path of the site (or of one Map already gave).</summary>
        public static string mapServerHttp(Page page, string path)
        {
            return page.Request.Url.GetLeftPart(UriPartial.Authority) + (path.StartsWith("/") ? path : Map(path));
        }

        /// <summary>Whether the page was opened as a modal picker (MODAL=1).</summary>
        public static bool PageisModal(Page page)
        {
            return page.Request.Params.Get("MODAL") == "1";
        }

        /// <summary>The file name of the current request's page, with or without its extension.</summary>
        /// <summary>The page's file name (default.aspx), with its query string when withQuery is set.</summary>
        public static string GetUrlFileName(bool withQuery)
        {
            HttpRequest request = HttpContext.Current.Request;
            string name = System.IO.Path.GetFileName(request.Path);
            return withQuery ? name + request.Url.Query : name;
        }

        public static bool IsChrome(Page page)
        {
            string agent = page.Request.UserAgent;
            return agent != null && agent.Contains("Chrome");
        }

        public static bool isFirefox(HttpRequest request)
        {
            return request.Browser != null && string.Equals(request.Browser.Browser, "Firefox", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Whether the browser's version is below the given one (such as "8.0").</summary>
        public static bool isLessVersion(HttpRequest request, string minVersion)
        {
            return isLessVersion(request.Browser == null ? null : request.Browser.Version, minVersion);
        }

        public static bool isLessVersion(string version, string minVersion)
        {
            Version v, min;
            if (!Version.TryParse(normalVersion(version), out v) || !Version.TryParse(normalVersion(minVersion), out min))
                return false;
            return v < min;
        }

        private static string normalVersion(string version)
        {
            if (string.IsNullOrEmpty(version))
                return null;
            return version.Contains(".") ? version : version + ".0";
        }
    }
}
