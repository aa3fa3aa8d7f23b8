/*
 * Error page that shows a re-login message when the first request parameter is "404"; its link
 * control returns the user to Default.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.Common
{
    public partial class Error : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request.Params.Count > 0)
            {
                // Request.Params merges query string, form, cookies and server variables in that
                // order, so index 0 is the first query string value when one exists.
                String errorCode = Request.Params[0];
                if (errorCode.Equals("404"))
                {
                    LabelError.Text = "Ismeretlen hiba történt, kérem jelentkezzen be újra";
                }
            }

            LinkError.setEvent(new EventHandler(errorEvent));
        }

        private void errorEvent(object sender, EventArgs e)
        {
            Response.Redirect("~/Default.aspx");
        }
    }
}
