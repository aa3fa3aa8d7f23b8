using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The start of the program through the laid-out site (../site, made by 003's build), served as the
    /// README serves it: ~/Default.aspx answers the sign-in form of its master page (KSZH_Future).
    /// </summary>
    [Collection(BuiltSite.Name)]
    public class StartPageTests
    {
        private readonly BuiltSite m_Site;

        public StartPageTests(BuiltSite site)
        {
            m_Site = site;
        }

        // The server's error page, less its markup and styles: the exception's name and message.
        private static string ErrorText(string html)
        {
            string text = Regex.Replace(html, "<style[^>]*>.*?</style>|<script[^>]*>.*?</script>|<[^>]+>", " ", RegexOptions.Singleline);
            text = Regex.Replace(text, "\\s+", " ");
            int at = Math.Max(0, text.IndexOf("Exception", StringComparison.Ordinal) - 20);
            return text.Substring(at, Math.Min(600, text.Length - at));
        }

        [Fact]
        public void DefaultAspx_AnswersTheSignInForm()
        {
            using (var response = m_Site.Host.Request("Default.aspx"))
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                string html = reader.ReadToEnd();
                Assert.True(response.StatusCode == HttpStatusCode.OK, "status " + response.StatusCode + ": " + ErrorText(html));
                Assert.Contains("<form method=\"post\" action=\"Default.aspx\"", html);
                Assert.Contains("name=\"ctl00$LoginView1$Login1$UserName\"", html);
                Assert.Contains("type=\"password\" name=\"ctl00$LoginView1$Login1$Password\"", html);
                Assert.Contains("name=\"ctl00$LoginView1$Login1$LoginButton\"", html);
                // The lists that the master fills from Szervezet.xml, its module list and reg.xml.
                Assert.Contains("name=\"ctl00$LoginView1$Login1$FutDropDownLisJarasID\"", html);
                Assert.Contains("<option selected=\"selected\" value=\"14\">", html);
                Assert.Contains("<option selected=\"selected\" value=\"1\">Telepules1</option>", html);
            }
        }

        [Fact]
        public void DefaultAspx_DoesNotAskABrowserThatTakesCookiesToEnableThem()
        {
            // The first visit has no cookie of the program yet; the second sends back what the first set.
            for (int visit = 1; visit <= 2; visit++)
                Assert.DoesNotContain("engedélyezni kell a coockie-k", m_Site.Host.Get("Default.aspx"));
        }
    }
}
