/*
 * Print preview page for report text staged in session: the title is read from one session key on
 * load, getPrintText returns the body from another, and two image-button handlers open the browser
 * print dialog or close the window.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Data.SqlClient;
using kozszolgalati.pages;
using System.Net.Mail;

namespace kozszolgalati.pages.Common
{
    public partial class BaseReport : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // A missing session entry gives an empty title instead of a null reference.
            LabelReport.Text = (Session["BasicReportTittleText"] ?? "").ToString();

        }

        public String getPrintText()
        {
            return (Session["BasicReportText"] ?? "").ToString();
        }

        protected void tempPrintPage(object sender, ImageClickEventArgs e)
        {
            Fuggvenyek.PageAndBrowserFunctions.startJavaScriptStat(this.Page,
                "window.print();");
        }

        protected void tempPrintCancel(object sender, ImageClickEventArgs e)
        {
            Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this.Page);
        }
    }
}
