using System;
using System.IO;
using System.Web;
using System.Web.UI;

namespace Fuggvenyek
{
    //---------------[[ Fájlok: elkészült állomány megnyitása ]]---------------//
    public class FileFunctions
    {
        /// <summary>
        /// Az elkészült (tárolt) fájlt új böngészőablakban nyitja meg. A fájl lehet alkalmazáson belüli
        /// cím (~/temp/x.rtf), vagy az alkalmazás könyvtárán belüli fizikai útvonal.
        /// </summary>
        public static void popupNewStoredFile(Page page, string file)
        {
            string url = file;
            string root = page.Request.PhysicalApplicationPath;
            if (Path.IsPathRooted(file) && !string.IsNullOrEmpty(root) && file.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                url = "~/" + file.Substring(root.Length).Replace('\\', '/').TrimStart('/');
            url = page.ResolveUrl(url);
            page.ClientScript.RegisterStartupScript(page.GetType(), "popupNewStoredFile" + url.GetHashCode(),
                string.Format("window.open('{0}', '_blank');", HttpUtility.JavaScriptStringEncode(url)), true);
        }
    }
}
