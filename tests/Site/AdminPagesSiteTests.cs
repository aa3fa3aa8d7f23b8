using System.IO;
using System.Net;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The update page of the administration (~/pages/update/update.aspx) through its own markup: it lets
    /// in only a signed-in user of the Admin role, and refuses anyone else before it reads anything.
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
    }
}
