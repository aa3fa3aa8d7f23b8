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
    /// nothing for it, so the page runs its own query on the signed-in user's connection: the users that the
    /// licence counts, read as the admin page's user list reads them, ordered by user name.
    /// </summary>
    public class KormanyhivatalLicence : System.Web.UI.Page
    {
        private ReportMaster MyMasterPage;

        private string[] fieldnames = { "Felhasználónév", "Teljes név" };
        private string[] fields = { "FelhNev", "TeljesNev" };
        private int[] fieldwidths = { 40, 60 };

        private string commandString = @"SELECT FelhNev,TeljesNev
                FROM AdmUser WHERE UserID>30 AND Visible=1 AND Ervenyesseg>=getDate()";

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (ReportMaster)Page.Master;
            MyMasterPage.setTitle_name("Kormányhivatali licences felhasználók");
            MyMasterPage.setField(fieldnames, fields, fieldwidths);
            MyMasterPage.setCommandstring(commandString);
            MyMasterPage.setOrderBy("FelhNev");
        }
    }
}
