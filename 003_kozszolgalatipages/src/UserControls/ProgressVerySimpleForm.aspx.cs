/*
 * Calls PBar.OnLoad on every load so the progress bar gets its script manager and timer handler.
 */
using System;
using System.Web.UI;

namespace kozszolgalati.pages.UserControls
{
    public partial class ProgressVerySimpleForm : System.Web.UI.Page
    {
        protected void Page_Load( object sender, EventArgs e )
        {
            PBar.OnLoad();
        }
    }
}
