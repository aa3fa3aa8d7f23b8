/*
 * Shows caller-supplied HTML in a popup print window. A page calls the static Preview, which
 * stores the markup in session state and opens this page in a 900 by 650 popup. On load, this page
 * renders that markup into a Literal and wires Print and Close to the browser print and
 * window-close helpers. The session key is the only link between the two requests, so Preview must
 * run first in the same session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Common;

namespace kozszolgalati.pages.Common
{
    public partial class PrintHTML : System.Web.UI.Page, IReports
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton Print;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton Close;
        protected System.Web.UI.WebControls.Literal Jelentes;

        private static readonly string SESSION_PRINTHTML = "SESSION_PRINTHTML";

        public static void Preview(Page page, String html)
        {
            // Stored before the popup opens, because the popup is a separate request and can read
            // the markup only from session.
            page.Session[SESSION_PRINTHTML] = html;

            Fuggvenyek.PageAndBrowserFunctions.popupNewPageSt(page, Fuggvenyek.PageAndBrowserFunctions.Map("pages/Common/PrintHTML.aspx"),
                900, 650, '1', '0', '0', true);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Print.ImageUrl = Fuggvenyek.PageAndBrowserFunctions.mapServerHttp(Page, "images_elemek/KSZH_PRINTVIEW_28_28.png");
            Close.ImageUrl = Fuggvenyek.PageAndBrowserFunctions.mapServerHttp(Page, "images_elemek/KSZH_CANCEL_28_28.png");

            Print.setEvent(OnPrint);
            Close.setEvent(OnClose);

            Jelentes.Text = getReport();
        }

        public string getReport()
        {
            // If Preview has not run in this session, the value is null and ToString throws
            // NullReferenceException; otherwise the HTML is passed to the Literal, which by
            // default writes it out unencoded.
            return Session[SESSION_PRINTHTML].ToString();
        }

        public void OnPrint(System.Object sender, System.EventArgs e)
        {
            Fuggvenyek.PageAndBrowserFunctions.printPage(this);
        }

        public void OnClose(System.Object sender, System.EventArgs e)
        {
            Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this);
        }
    }
}
