/*
 * Every handler on this page, the load handler and the three button clicks, throws an exception as
 * soon as it runs. Any request for the page therefore ends in an error before its designer
 * controls are used. The same exception text is repeated in each handler.
 */
namespace kozszolgalati.pages.admin
{
    using AjaxControlToolkit;
    using kozszolgalati.pages.Szoc;
    using System;
    using System.Data.SqlClient;

    public partial class ContentEditor1 : System.Web.UI.Page
    {
        private Fuggvenyek F = new Fuggvenyek();
        private DataBase_Func DBF = new DataBase_Func();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Page_Load runs on every request, so the page fails here even on its first load. The
            // button handlers below are never reached by a normal request.
            throw new Exception("Nem tudom használja e ezt valami, de így kiderül");
        }

        protected void BTNTovabb_Click(object sender, EventArgs e)
        {
            throw new Exception("Nem tudom használja e ezt valami, de így kiderül");
        }

        protected void BTNBack_Click(object sender, EventArgs e)
        {
            throw new Exception("Nem tudom használja e ezt valami, de így kiderül");
        }

        protected void BTNMent_Click(object sender, EventArgs e)
        {
            throw new Exception("Nem tudom használja e ezt valami, de így kiderül");
        }
    }
}
