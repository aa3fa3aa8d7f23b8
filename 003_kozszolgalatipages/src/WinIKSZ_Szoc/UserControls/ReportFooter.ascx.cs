/*
 * Gives report footers the printable name of the module whose ID is in session, or an empty string
 * when none is stored.
 */
using Fuggvenyek;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public partial class ReportFooter : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public string getPrintModulText()
        {
            object o = Session[KSZH_Future.SESSION_MODULID];
            if (o != null)
            {
                // A non-numeric session value throws here.
                return StringFunctions.ReportFunctions.getReportModulName(int.Parse(o.ToString()));
            }

            return "";
        }
    }
}
