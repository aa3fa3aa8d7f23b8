using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The start of the program through the laid-out site (../site, made by 003's build): the host serves
    /// ~/Default.aspx, which answers the sign-in form of its master page (KSZH_Future).
    /// </summary>
    public class StartPageTests
    {
        private static string SiteRoot()
        {
            var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(StartPageTests).Assembly.Location));
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Enterprise.slnx"))) dir = dir.Parent;
            Assert.True(dir != null, "repository root not found above " + typeof(StartPageTests).Assembly.Location);
            return Path.Combine(dir.FullName, "site");
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        private static string Get(string url, TimeSpan within, out HttpStatusCode status)
        {
            DateTime deadline = DateTime.UtcNow + within;
            while (true)
            {
                try
                {
                    var req = (HttpWebRequest)WebRequest.Create(url);
                    req.Timeout = 90000;
                    req.AllowAutoRedirect = false;
                    using (var resp = (HttpWebResponse)req.GetResponse())
                    using (var sr = new StreamReader(resp.GetResponseStream()))
                    {
                        status = resp.StatusCode;
                        return sr.ReadToEnd();
                    }
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    using (var resp = (HttpWebResponse)ex.Response)
                    using (var sr = new StreamReader(resp.GetResponseStream()))
                    {
                        status = resp.StatusCode;
                        return sr.ReadToEnd();
                    }
                }
                catch (WebException) when (DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(300); // the host is not listening yet
                }
            }
        }

        // The server's error page, less its markup and styles: the exception's name and message.
        private static string ErrorText(string html)
        {
            string text = System.Text.RegularExpressions.Regex.Replace(html, "<style[^>]*>.*?</style>|<script[^>]*>.*?</script>|<[^>]+>", " ",
                System.Text.RegularExpressions.RegexOptions.Singleline);
            text = System.Text.RegularExpressions.Regex.Replace(text, "\\s+", " ");
            int at = text.IndexOf("Exception", StringComparison.Ordinal);
            return text.Substring(Math.Max(0, at - 20), Math.Min(600, text.Length - Math.Max(0, at - 20)));
        }

        [Fact]
        public void DefaultAspx_AnswersTheSignInForm()
        {
            string site = SiteRoot();
            Assert.True(File.Exists(Path.Combine(site, "web.config")), "no laid-out site at " + site);
            int port = FreePort();
            var psi = new ProcessStartInfo("mono", string.Format("bin/SiteHost.exe --address 127.0.0.1 --port {0} --nonstop", port))
            {
                WorkingDirectory = site,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var host = Process.Start(psi))
            {
                try
                {
                    host.BeginOutputReadLine();
                    host.BeginErrorReadLine();
                    HttpStatusCode status;
                    string html = Get(string.Format("http://127.0.0.1:{0}/Default.aspx", port), TimeSpan.FromSeconds(60), out status);

                    Assert.True(status == HttpStatusCode.OK, "status " + status + ": " + ErrorText(html));
                    Assert.Contains("<form method=\"post\" action=\"Default.aspx\"", html);
                    Assert.Contains("name=\"ctl00$LoginView1$Login1$UserName\"", html);
                    Assert.Contains("type=\"password\" name=\"ctl00$LoginView1$Login1$Password\"", html);
                    Assert.Contains("name=\"ctl00$LoginView1$Login1$LoginButton\"", html);
                    // The lists that the master fills from Szervezet.xml, its module list and reg.xml.
                    Assert.Contains("<option selected=\"selected\" value=\"14\">", html);
                    Assert.Contains("name=\"ctl00$LoginView1$Login1$FutDropDownLisJarasID\"", html);
                    Assert.Contains("name=\"ctl00$LoginView1$Login1$FutDropDownListDatabase\"", html);
                    Assert.Contains("<option selected=\"selected\" value=\"1\">Telepules1</option>", html);
                }
                finally
                {
                    if (!host.HasExited) host.Kill();
                    host.WaitForExit(10000);
                }
            }
        }
    }
}
