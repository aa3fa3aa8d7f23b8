/*
 * Has an empty load handler and assigns nothing to the header's two labels.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class ReportHeader : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e) {}
    }
}
