/*
 * Each page load creates a membership user named admin with the configured password, adds it to
 * the Admin role through the SqlRoleManager provider, then shows a success message.
 */
using System;
using kozszolgalati;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;

namespace kozszolgalati
{
	public partial class NewAdmin : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Label Label1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The first administrator's password is the installation's setting (web.config appSettings).
				Membership.CreateUser("admin", System.Configuration.ConfigurationManager.AppSettings["NewAdminPassword"], "admin@mail.example");
				// Reached only if CreateUser did not throw, so a failed creation never reaches
				// role assignment.
				Roles.Providers["SqlRoleManager"].AddUsersToRoles(new string[] { "admin" }, new string[] { "Admin" });
				Label1.Text = "Az Admin létrehozása OK!";
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
