using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

// The site tests start hosts that compile their pages with Mono's compiler: one at a time, so that no request waits
// behind another host's compilations past its timeout.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Enterprise.Tests
{
    /// <summary>Serves a site folder with the README's host on a free loopback port, for one test class.</summary>
    public sealed class SiteHost : IDisposable
    {
        private readonly Process m_Process;
        private readonly CookieContainer m_Cookies = new CookieContainer();
        public readonly string BaseUrl;

        public SiteHost(string root)
        {
            // Port 0 lets the system pick a free loopback port; the listener is stopped so the
            // host process can bind that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port + "/";
            string host = Path.Combine(Path.GetDirectoryName(typeof(SiteHost).Assembly.Location), "Xsp4Host.exe");
            var start = new ProcessStartInfo("mono", "\"" + host + "\" --root \"" + root + "\" --address 127.0.0.1 --port " + port)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            // Makes Mono match file paths regardless of letter case and separator style, as the
            // pages would be served on Windows.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            m_Process = Process.Start(start);
            // Output and error are redirected, so both are drained asynchronously; this keeps the
            // host from blocking on a full pipe.
            m_Process.BeginOutputReadLine();
            m_Process.BeginErrorReadLine();
            // The host is ready once it accepts a connection: up to 100 tries 200 ms apart, about
            // 20 s, before giving up.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (var client = new TcpClient("127.0.0.1", port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new TimeoutException("The site host did not start on port " + port);
        }

        /// <summary>
        /// A temporary site for one test page: the built assemblies in bin/, the given markup files of 003's src
        /// under ~/pages/ (paths as under src), a web.config with the BelneDex and toolkit tag prefixes, and the page.
        /// </summary>
        public static string TempSite(string pageName, string page, params string[] srcMarkup)
        {
            string root = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
            string src = Path.Combine(RepositoryRoot(), "003_kozszolgalatipages", "src");
            string built = Path.GetDirectoryName(typeof(SiteHost).Assembly.Location);
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            Directory.CreateDirectory(Path.Combine(root, "temp"));
            foreach (string markup in srcMarkup)
            {
                string target = Path.Combine(root, "pages", markup);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(Path.Combine(src, markup), target);
            }
            // An assembly missing from the build output is skipped, not copied.
            foreach (string dll in new[] { "kozszolgalati.dll", "BelneDex.dll", "AjaxControlToolkit.dll", "NPOI.Core.dll", "EPPlus.dll" })
                if (File.Exists(Path.Combine(built, dll)))
                    File.Copy(Path.Combine(built, dll), Path.Combine(root, "bin", dll));
            File.WriteAllText(Path.Combine(root, "web.config"),
                "<?xml version=\"1.0\"?><configuration><system.web><compilation debug=\"true\" /><pages><controls>" +
                "<add tagPrefix=\"BelneDex\" assembly=\"BelneDex\" namespace=\"BelneDex\" />" +
                "<add tagPrefix=\"ajaxToolkit\" assembly=\"AjaxControlToolkit\" namespace=\"AjaxControlToolkit\" />" +
                "</controls></pages></system.web></configuration>");
            File.WriteAllText(Path.Combine(root, pageName), page);
            return root;
        }

        /// <summary>The folder that holds the repository, found upwards from the test assembly.</summary>
        public static string RepositoryRoot()
        {
            var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(SiteHost).Assembly.Location));
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Enterprise.slnx"))) dir = dir.Parent;
            return dir.FullName;
        }

        public HttpWebResponse Request(string path, IDictionary<string, string> form = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(BaseUrl + path);
            // One container for the whole host, so cookies such as a session carry over between
            // requests.
            request.CookieContainer = m_Cookies;
            // 120 s covers a first request that waits for its page to compile.
            request.Timeout = 120000;
            // Redirects are returned as they are, so tests can assert on the redirect response
            // itself.
            request.AllowAutoRedirect = false;
            if (form != null)
            {
                var body = new StringBuilder();
                foreach (var pair in form)
                {
                    if (body.Length > 0) body.Append('&');
                    body.Append(Uri.EscapeDataString(pair.Key)).Append('=').Append(Uri.EscapeDataString(pair.Value));
                }
                byte[] data = Encoding.UTF8.GetBytes(body.ToString());
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // The length must be set before the request stream is opened.
                request.ContentLength = data.Length;
                using (var stream = request.GetRequestStream()) stream.Write(data, 0, data.Length);
            }
            try
            {
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                return (HttpWebResponse)ex.Response;
            }
        }

        public string Get(string path, IDictionary<string, string> form = null)
        {
            using (var response = Request(path, form))
            using (var reader = new StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
        }

        /// <summary>Posts a page back as a browser does: its hidden fields, then the given fields.</summary>
        public string PostBack(string path, string html, IDictionary<string, string> fields)
        {
            var form = new Dictionary<string, string>();
            // Matches hidden inputs rendered with attributes in the order type, name, id, value.
            // Their values are HTML-encoded in the markup, so they are decoded before posting.
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            // A given field overrides a hidden field of the same name.
            foreach (var pair in fields) form[pair.Key] = pair.Value;
            return Get(path, form);
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException when the process has already exited.
            try { m_Process.Kill(); } catch (InvalidOperationException) { }
            m_Process.WaitForExit(5000);
        }
    }
}
