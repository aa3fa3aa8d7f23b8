using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The pages whose first load stops at the database (their Page_Load, or their master's, opens SQL Server
    /// before the rest can run), served from one temporary site: the built assemblies, the site's settings
    /// (siteconfig), every master and user control of 003's src, the pages' own markup, and a test page for each
    /// page under test. A test page signs a user in (user code 1, the clerk of the "ugyintezo" query value or 7,
    /// database kind 1, the module of the "modul" query value or 14), runs the page's first load through its own
    /// markup and masters until the database stops it, then sets the page's filters and calls the page's own
    /// method, and writes what it gave. Started once for the collection.
    /// </summary>
    public sealed class StoppedPageSite : IDisposable
    {
        public const string Name = "Pages stopped at the database";

        /// <summary>
        /// The start of a test page: Open runs a page's first load and returns the page, failing unless it stopped
        /// at SQL Server; F reads a field of a page or master, Call calls a method of the page's class (giving the
        /// name of the exception it throws), Message reads what a MessageControl of the page shows.
        /// </summary>
        public const string Head =
            "<%@ Page Language=\"C#\" %>\n" +
            "<%@ Import Namespace=\"System.Data\" %>\n" +
            "<%@ Import Namespace=\"System.IO\" %>\n" +
            "<%@ Import Namespace=\"System.Linq\" %>\n" +
            "<%@ Import Namespace=\"System.Reflection\" %>\n" +
            "<%@ Import Namespace=\"kozszolgalati.pages.UserControls\" %>\n" +
            "<script runat=\"server\">\n" +
            "const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;\n" +
            "Page Open(string path) {\n" +
            "  Context.User = new System.Security.Principal.GenericPrincipal(new System.Security.Principal.GenericIdentity(\"teszt\"), new string[0]);\n" +
            "  var user = new kozszolgalati.pages.Szoc.WinIKSZ.DefaultMasterData(\"1\");\n" +
            "  user.UgyintezoID = int.Parse(Request[\"ugyintezo\"] ?? \"7\"); user.setDBTipus(1);\n" +
            "  Session[kozszolgalati.pages.Szoc.WinIKSZ.DEFAULT_MASTER_DATA] = user;\n" +
            "  Session[kozszolgalati.pages.KSZH_Future.SESSION_MODULID] = Request[\"modul\"] ?? \"14\";\n" +
            "  var page = (Page)System.Web.Compilation.BuildManager.CreateInstanceFromVirtualPath(path, typeof(Page));\n" +
            "  try { Server.Execute(page, new StringWriter(), false); }\n" +
            "  catch (HttpException ex) { if (!(ex.InnerException is System.Data.SqlClient.SqlException)) throw; }\n" +
            "  return page; }\n" +
            "object F(object o, string name) { for (Type t = o.GetType(); ; t = t.BaseType) { FieldInfo f = t.GetField(name, Any); if (f != null) return f.GetValue(o); } }\n" +
            "object Call(Page p, string name, params object[] args) {\n" +
            "  MethodInfo m = p.GetType().BaseType.GetMethods(Any).First(x => x.Name == name && x.GetParameters().Length == args.Length);\n" +
            "  try { return m.Invoke(p, args); } catch (TargetInvocationException ex) { return ex.InnerException.GetType().Name; } }\n" +
            "string Message(Page p, string control) { return ((BaseValidator)((Control)F(p, control)).FindControl(\"CompareValidatorMessage\")).ErrorMessage; }\n";

        public readonly SiteHost Host;

        public StoppedPageSite()
        {
            string src = Path.Combine(SiteHost.RepositoryRoot(), "003_kozszolgalatipages", "src");
            string[] markup = Directory.GetFiles(src, "*.ascx", SearchOption.AllDirectories)
                .Concat(Directory.GetFiles(src, "*.Master", SearchOption.AllDirectories))
                .Select(f => f.Substring(src.Length + 1))
                .Where(f => f.Contains(Path.DirectorySeparatorChar))
                .Concat(new[] { "WinIKSZ_Szoc/TamogatasokKeres.aspx", "WinIKSZ_Szoc/Listazas/ListakJaras.aspx",
                    "WinIKSZ_Szoc/Listazas/EllatottakNyilv.aspx", "Common/common_pages/TaskManager.aspx",
                    "WinIKSZ_Szoc/report/JarasListakrpt.aspx" })
                .ToArray();
            string root = SiteHost.TempSite("Tamogatasok.aspx", TamogatasokKeresSiteTests.Page, markup);
            File.WriteAllText(Path.Combine(root, "Listak.aspx"), ListakJarasSiteTests.Page);
            File.WriteAllText(Path.Combine(root, "Ellatottak.aspx"), EllatottakNyilvSiteTests.Page);
            File.WriteAllText(Path.Combine(root, "Feladatok.aspx"), TaskManagerSiteTests.Page);
            File.WriteAllText(Path.Combine(root, "Riport.aspx"), ReportMasterSiteTests.Page);
            foreach (string master in Directory.GetFiles(src, "*.Master"))
                File.Copy(master, Path.Combine(root, Path.GetFileName(master)));
            string config = Path.Combine(SiteHost.RepositoryRoot(), "003_kozszolgalatipages", "siteconfig");
            foreach (string file in Directory.GetFiles(config, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(root, file.Substring(config.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            Host = new SiteHost(root);
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    [CollectionDefinition(StoppedPageSite.Name)]
    public class StoppedPageSiteCollection : ICollectionFixture<StoppedPageSite> { }
}
