using System;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    // checkShortDate stands apart from the rest of the page: the date controls (Levonasok, ViszFizPopup,
    // PugyControl) and other pages call it, and it needs nothing of the page.
    public partial class Tamogatasok : System.Web.UI.Page
    {
        /// <summary>
        /// Accepts "yyyy.MM" by appending the day; for example "2020.03" with day "01" becomes
        /// 2020-03-01. A wrong separator, a non-numeric part, an invalid date or a short or null
        /// input shows the format message and returns false.
        /// </summary>
        public static bool checkShortDate(string date_text, MessageControl mc, string day = "01")
        {
            try
            {
                string tag = date_text + "." + day;
                if (!date_text.Substring(4, 1).Equals("."))
                {
                    throw new Exception();
                }
                DateTime tag2 = DateTime.MinValue;
                tag2 = new DateTime(int.Parse(tag.Substring(0, 4)), int.Parse(tag.Substring(5, 2)), int.Parse(tag.Substring(8, 2)));
                return true;
            }
            catch (Exception)
            {
                mc.myInitPage(false, "A dátum megadása yyyy.MM alakban", "350", null);
            }
            return false;
        }
    }
}
