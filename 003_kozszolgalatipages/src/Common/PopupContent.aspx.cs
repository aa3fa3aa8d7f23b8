using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace kozszolgalati.pages.Common
{
    public partial class PopupContent : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Literal Lit;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton Print;
        protected kozszolgalati.pages.WinIKSZ_Szoc.UserControls.ImageLinkButton Close;

        /// <summary>
        /// Passes the content to the popup through session key "newpagecontent", because the popup
        /// is loaded by a separate request. Page_Load reads the same key, so the two must change
        /// together.
        /// </summary>
        public static void show(Page page, String content, bool modal = true)
        {           
            page.Session["newpagecontent"] = content;
            Fuggvenyek.PageAndBrowserFunctions.popupNewPageSt(page, "../../../pages/Common/PopupContent.aspx", 700, 500, '1', '0', '0', modal);
        }
        

        protected void Page_Load(object sender, EventArgs e)
        {
            Print.setEvent(OnPrint);
            Close.setEvent(OnClose);

            // The content is read only on first load and the key is then cleared, so a later popup
            // never shows stale content. On postbacks (Print, Close) the Literal keeps its text
            // through view state.
            if (!IsPostBack)
            {
                Lit.Text = Convert.ToString(Session["newpagecontent"]);
                Session["newpagecontent"] = null;
            }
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
