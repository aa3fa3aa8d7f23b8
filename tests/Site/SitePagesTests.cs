using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// Every page that the build lays out in the site (../site), requested from one start of the site as
    /// a browser that has not signed in: each must be served (200, or 302 to the sign-in page) or get as
    /// far as the database (SQL Server is not on these machines). The sorting is shared/site_check.py's.
    /// </summary>
    [Collection(BuiltSite.Name)]
    public class SitePagesTests
    {
        private readonly BuiltSite m_Site;

        public SitePagesTests(BuiltSite site)
        {
            m_Site = site;
        }

        /// <summary>
        /// Pages whose own code stops a browser that comes without sign-in, or without what the page that opens
        /// them puts in the session first (a popup's content, a report's stored query or parameters), with what
        /// that answer holds: it is their own answer (their code says so), not a fault of the site, and they must give it.
        /// </summary>
        private static readonly Dictionary<string, string> OwnRefusals = new Dictionary<string, string>
        {
            // Page_Load throws for anyone but a signed-in user of the Admin role.
            { "pages/update/update.aspx", "Access Denied" },
            // Page_Load throws on purpose ("Nem tudom használja e ezt valami, de így kiderül").
            { "pages/admin/ContentEditor1.aspx", "de így kiderül" },
            // Its data source takes the template connection that the session holds.
            { "pages/iratminta/IratmintaBrowser.aspx", "at kozszolgalati.pages.iratminta.IratmintaBrowser.SetConnection" },
            // The print list that the opening page stores.
            { "pages/Common/PrintHTML.aspx", "at kozszolgalati.pages.Common.PrintHTML.getReport" },
            // The query or the parameters that the list pages store for their reports.
            { "pages/Gyamugy/Report/Kezd.aspx", "at kozszolgalati.pages.Gyamugy.Report.Kezd.get_commandString" },
            { "pages/Gyamugy/Report/Nevsor.aspx", "at kozszolgalati.pages.Gyamugy.Report.Nevsor.get_commandString" },
            { "pages/Gyamugy/Report/Normal.aspx", "at kozszolgalati.pages.Gyamugy.Report.Normal.get_commandString" },
            { "pages/Gyamugy/Report/Vesz.aspx", "at kozszolgalati.pages.Gyamugy.Report.Vesz.get_commandString" },
            { "pages/WinIKSZ_Penzugy/report/JarasEgyszeruRpt.aspx", "at kozszolgalati.pages.WinIKSZ_Penzugy.report.JarasEgyszeruRpt.setParameters" },
            { "pages/WinIKSZ_Penzugy/report/JarasPostaRpt.aspx", "at kozszolgalati.pages.WinIKSZ_Penzugy.report.JarasPostaRpt.setParameters" },
            { "pages/WinIKSZ_Penzugy/report/LevonasokListazasa.aspx", "at kozszolgalati.pages.WinIKSZ_Penzugy.report.LevonasokListazasaRpt.Page_Load" },
            // Reports whose query stands in the page: the report master runs it, and answers the failed connection with
            // its own message ("Adatbázis hiba!") in place of the SqlException, to anyone but an administrator.
            { "pages/WinIKSZ_Szoc/report/statbesorolj.aspx", "at kozszolgalati.pages.WinIKSZ_Szoc.report.ReportMaster.generateSource" },
            { "pages/WinIKSZ_Szoc/report/statbesorolszo.aspx", "at kozszolgalati.pages.WinIKSZ_Szoc.report.ReportMaster.generateSource" },
            { "pages/Common/report/KormanyhivatalLicence.aspx", "at kozszolgalati.pages.WinIKSZ_Szoc.report.ReportMaster.generateSource" },
        };

        /// <summary>Null when the answer counts as served, otherwise what was wrong.</summary>
        private static string Fault(string page, HttpStatusCode status, string body)
        {
            string refusal;
            if (OwnRefusals.TryGetValue(page, out refusal))
                return WebUtility.HtmlDecode(body).Contains(refusal) ? null : "does not stop at " + refusal;
            if (status == HttpStatusCode.OK || status == HttpStatusCode.Found)
                return null;
            if (Regex.IsMatch(body, "SqlException|SNI_ERROR"))
                return null;
            if (Regex.IsMatch(body, @"HttpParseException|HttpCompileException|Compilation Error|Parser Error|CS\d{4}"))
                return "markup/compile error: " + Detail(body);
            if (status == HttpStatusCode.NotFound)
                return "missing";
            return "runtime error " + (int)status + ": " + Detail(body);
        }

        /// <summary>The exception of the server's error page, and the first lines of its message.</summary>
        private static string Detail(string body)
        {
            string text = WebUtility.HtmlDecode(Regex.Replace(body, "<style[^>]*>.*?</style>|<script[^>]*>.*?</script>|<[^>]+>", " ", RegexOptions.Singleline));
            Match m = Regex.Match(text, @"(System\.[\w.]*Exception|Parser Error|Compilation Error)[^\n]*(\n[^\n]*){0,2}");
            return Regex.Replace(m.Success ? m.Value : text.Substring(0, Math.Min(200, text.Length)), @"\s+", " ").Trim();
        }

        [Fact]
        public void EveryPageIsServedOrReachesTheDatabase()
        {
            string site = m_Site.Root;
            List<string> pages = Directory.GetFiles(site, "*.aspx", SearchOption.AllDirectories)
                .Select(f => f.Substring(site.Length + 1).Replace(Path.DirectorySeparatorChar, '/'))
                .OrderBy(p => p, StringComparer.Ordinal).ToList();
            Assert.Contains("pages/WinIKSZ_Szoc/Start.aspx", pages);

            var faults = new List<string>();
            foreach (string page in pages)
            {
                string fault;
                try
                {
                    using (var response = m_Site.Host.Request(page))
                    using (var reader = new StreamReader(response.GetResponseStream()))
                        fault = Fault(page, response.StatusCode, reader.ReadToEnd());
                }
                catch (WebException ex)
                {
                    fault = "no answer: " + ex.Message;
                }
                if (fault != null)
                    faults.Add(page + "  " + fault);
            }
            Assert.True(faults.Count == 0, faults.Count + " of " + pages.Count + " pages answer an error:\n" + string.Join("\n", faults));
        }
    }
}
