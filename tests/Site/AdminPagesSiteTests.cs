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

        /// <summary>
        /// Serves a test page that runs the update page's first load (refused: nobody has signed in), then the
        /// given lines with the page as p; F and Set read and write a field of the page, Call calls its method.
        /// </summary>
        private static string UpdatePageRun(string lines)
        {
            string page = @"<%@ Page Language=""C#"" %>
<%@ Import Namespace=""System.IO"" %>
<%@ Import Namespace=""System.Reflection"" %>
<script runat=""server"">
const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
static readonly Type T = typeof(kozszolgalati.pages.update.update);
object F(Page p, string name) { return T.GetField(name, Any).GetValue(p); }
void Set(Page p, string name, object value) { T.GetField(name, Any).SetValue(p, value); }
object Call(Page p, string name, params object[] args) {
  try { return T.GetMethod(name, Any).Invoke(p, args); }
  catch (TargetInvocationException ex) { return ex.InnerException.GetType().Name; } }
protected void Page_Load(object sender, EventArgs e) {
  var p = (Page)System.Web.Compilation.BuildManager.CreateInstanceFromVirtualPath(""~/pages/update/update.aspx"", typeof(Page));
  try { Server.Execute(p, new StringWriter(), false); } catch (HttpException) { }
" + lines + @"}
</script>";
            string root = SiteHost.TempSite("Index.aspx", page, "update/update.aspx");
            using (var host = new SiteHost(root)) return host.Get("Index.aspx");
        }

        /// <summary>A script with no GO line: its one batch goes to the database (here it fails at the connection).</summary>
        [Fact]
        public void UpdatePage_RunsTheLastBatchOfAScriptThatHasNoGoAfterIt()
        {
            string answer = UpdatePageRun(@"
  Set(p, ""script"", ""SELECT 1"");
  Set(p, ""lscript"", new System.Collections.Generic.List<string> { ""SELECT 1"" });
  object failed = Call(p, ""upd"", ""Data Source=127.0.0.1;Initial Catalog=Telepules1;User ID=webiksz;Password=;Connect Timeout=2"", ""Telepules1"");
  Response.Write(""["" + failed + ""|"" + ((Label)F(p, ""Error"")).Text + ""]"");
");
            Assert.Contains("[True|Sikertelen futtatások<br/>Telepules1 | Ebben a sorban: 1 ", answer);
        }

        /// <summary>Upload pressed with the password but no file chosen: the script already on the server stays.</summary>
        [Fact]
        public void UpdatePage_UploadWithoutAFileKeepsTheScriptThere()
        {
            string answer = UpdatePageRun(@"
  string script = Server.MapPath(""~/pages/update/frissites.sql"");
  File.WriteAllText(script, ""SELECT 1"");
  ((TextBox)F(p, ""Pass"")).Text = ((kozszolgalati.pages.update.update)p).PASSWD;
  ((TextBox)F(p, ""UpdFile"")).Text = ""frissites.sql"";
  Response.Write(""["" + Call(p, ""BTNUpload_Click"", null, EventArgs.Empty) + ""|"" + File.Exists(script) + ""]"");
");
            Assert.Contains("[FileNotFoundException|True]", answer);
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
