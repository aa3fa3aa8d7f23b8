/*
 * Has no page logic; Page_Load is empty, so all behaviour lies in the controls the page declares.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.kodtarak
{
    public partial class NapKalk : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
