/*
 * Login landing page: Page_Load first asks UserAdatok.getUser for a membership user and redirects
 * to the Start page if one comes back. Otherwise, an authenticated first request is signed out
 * through logOff. Any message stored in the error cookie is then HTML-encoded into
 * LabelErrorMessage, and the label is hidden when there is none.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages
{
    public class Default : System.Web.UI.Page
    {
        #region Változók

        private KSZH_Future MyMasterPage;
        protected global::System.Web.UI.WebControls.Label LabelErrorMessage;
        private Fuggvenyek F = new Fuggvenyek();
        /// <summary>
        /// The cookie named by COOCKIE_WEBIKSZERRORMESSAGE holds the message under the subkey
        /// COOCKIE_NINCSMODUL.
        /// </summary>
        public static readonly string COOCKIE_NINCSMODUL = "nincsmodul";
        public static readonly string COOCKIE_WEBIKSZERRORMESSAGE = "WebikszErrormessage";

        #endregion     

        #region Page-Control események

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (KSZH_Future)(this.Page.Master);

            MembershipUser MyMembershipUser = UserAdatok.getUser(this.Page, null, true);
            String aspnet_UserName = User.Identity.Name;
            // Response.Redirect with one argument ends the response, so the rest of Page_Load runs
            // only when no user is returned.
            if (MyMembershipUser != null)
            {
                Response.Redirect("~/pages/WinIKSZ_Szoc/Start.aspx");
            }
            
            // Postbacks are left signed in; only the first request of an authenticated user is
            // logged off.
            if (isLogOn() && !IsPostBack)
            {
                logOff();
            }

            // Hiba elrás esetén használjuk
            object cookieObject = null;
            // The cookie itself is checked first, since indexing a subkey on a missing cookie
            // would throw.
            if (Request.Cookies[COOCKIE_WEBIKSZERRORMESSAGE] != null) {
                cookieObject = Request.Cookies[COOCKIE_WEBIKSZERRORMESSAGE][COOCKIE_NINCSMODUL];
            }

            if (cookieObject != null)
            {
                // The cookie comes from the client, so it is encoded before becoming label text.
                setLabelErrorMessage(HttpUtility.HtmlEncode(cookieObject.ToString()));
                      
            } else {
                setLabelErrorMessage();
            }
        }

        #endregion

        #region Bejelentkezés

        /// <summary>
        /// Megadja, hogy a felhasználó be van-e jelentkezve.
        /// </summary>
        /// <returns><c>true</c> if this instance is log on; otherwise, <c>false</c>.</returns>
        public bool isLogOn()
        {
            return Request.IsAuthenticated;
        }

        /// <summary>
        /// Kijelentkezteti a felhasználót.
        /// (megszünteti a munkamenetet, és a bejelentkező oldalra irányít)
        /// </summary>
        public void logOff()
        {
            Session.Abandon();
            FormsAuthentication.SignOut();
            // The argument goes in as the extra query string of the configured login URL.
            FormsAuthentication.RedirectToLoginPage("~/Default.aspx");
        }

        #endregion

        #region Hibaüzenet

        /// <summary>
        /// Beállítja a hibaüzenet megjelenését. Ha nincs üzenet, a címke rejtve marad.
        /// </summary>
        /// <param name="message">the default message</param>
        private void setLabelErrorMessage(string message = null)
        {
            // Only null hides the label; an empty string keeps it visible with no text.
            if (message == null)
            {
                LabelErrorMessage.Text = "";
                LabelErrorMessage.Visible = false;
            } else {
                LabelErrorMessage.Visible = true;
                LabelErrorMessage.Text = message;
            }
        }

        #endregion

    }
}
