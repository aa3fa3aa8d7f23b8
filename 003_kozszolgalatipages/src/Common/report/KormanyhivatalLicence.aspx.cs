using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using kozszolgalati.pages.WinIKSZ_Szoc.report;

namespace kozszolgalati.pages.Common.report
{
    /// <summary>
    /// The list of the government office's licensed users that UsersAndPermissions opens. Its opener stores
    /// neither a query nor parameters for it, and no file says which users the licence covers, so the page
    /// hands the master the list's title and the user columns of its sibling (UsersListReport) with an empty
    /// command: it lists nothing and runs no query of its own.
    /// </summary>
    public class KormanyhivatalLicence : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        private string[] fieldnames = { "Felhasználónév", "Teljes név" };
        private string[] fields = { "FelhNev", "TeljesNev" };
        private int[] fieldwidths = { 40, 60 };

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Kormányhivatali licences felhasználók");
            MyMasterPage.setField(fieldnames, fields, fieldwidths);
            MyMasterPage.setCommandstring("");
        }
    }
}
