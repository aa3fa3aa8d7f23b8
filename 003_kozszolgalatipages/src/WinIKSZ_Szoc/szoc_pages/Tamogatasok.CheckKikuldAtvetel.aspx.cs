using System;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages
{
    // checkKikuldAtvetel stands apart from the rest of the page, as checkShortDate does: the date
    // handlers of the mailings call it, and it needs nothing of the page.
    public partial class Tamogatasok : System.Web.UI.Page
    {
        /// <summary>
        /// The receipt of a mailed decision cannot come before its dispatch: a receipt date before
        /// the dispatch date is refused with a message and emptied. True when the pair is in order.
        /// </summary>
        public static bool checkKikuldAtvetel(kozszolgalati.pages.UserControls.InputDate kikuld, kozszolgalati.pages.UserControls.InputDate atvetel, MessageControl mc)
        {
            if (kikuld.IsEmpty || atvetel.IsEmpty)
            {
                return true;
            }
            DateTime k, a;
            try
            {
                k = kikuld.Date;
                a = atvetel.Date;
            }
            catch (FormatException)
            {
                return true;
            }
            if (a >= k)
            {
                return true;
            }
            mc.myInitPage(false, "Az átvétel dátuma nem lehet korábbi a kiküldés dátumánál!", "350", null);
            atvetel.Text = "";
            return false;
        }
    }
}
