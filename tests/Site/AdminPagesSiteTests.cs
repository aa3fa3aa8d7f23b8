using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Admin;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The update page of the administration (~/pages/update/update.aspx) through its own markup: it lets
    /// in only a signed-in user of the Admin role, and refuses anyone else before it reads anything.
    /// The permission tree of a role (ObjectsPerm): a permission that a user already has is left alone
    /// when its box is unchanged, and only a change of it stops the save.
    /// </summary>
    public class AdminPagesSiteTests
    {
        [Fact]
        public void UpdatePage_RefusesABrowserThatHasNotSignedInAsAdmin()
        {
            string root = SiteHost.TempSite("Index.aspx", "<%@ Page Language=\"C#\" %>", "update/update.aspx");
            using (var host = new SiteHost(root))
            using (var response = host.Request("pages/update/update.aspx"))
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string answer = reader.ReadToEnd();
                Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
                Assert.Contains("Access Denied", answer);
                Assert.DoesNotContain("name=\"BTN_UPD\"", answer);
            }
        }

        [Fact]
        public void ObjectsPerm_AnUnchangedPermissionThatAUserHasGivesNoSqlAndAChangedOneStopsTheSave()
        {
            var page = (ObjectsPerm)FormatterServices.GetUninitializedObject(typeof(ObjectsPerm));
            MethodInfo getNodeSql = typeof(ObjectsPerm).GetMethod("getNodeSql", BindingFlags.NonPublic | BindingFlags.Instance);
            var group = new TreeNode("Mezők", "1");
            var node = new TreeNode("Név", "1_Nev_Dolg_1") { Checked = true };
            group.ChildNodes.Add(node);

            Assert.Equal("", getNodeSql.Invoke(page, new object[] { node, "5", new List<SqlParameter>() }));

            node.Checked = false;
            var ex = Assert.Throws<TargetInvocationException>(() => getNodeSql.Invoke(page, new object[] { node, "5", new List<SqlParameter>() }));
            Assert.StartsWith("Hiba:", ex.InnerException.Message);
        }
    }
}
