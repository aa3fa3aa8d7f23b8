using System;
using System.IO;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The laid-out site (../site, made by 003's build), started once for the tests that request it: two hosts
    /// on one site folder would share ASP.NET's temporary files and spoil each other's compilations.
    /// </summary>
    public sealed class BuiltSite : IDisposable
    {
        public const string Name = "The built site";
        public readonly string Root = Path.Combine(SiteHost.RepositoryRoot(), "site");
        public readonly SiteHost Host;

        public BuiltSite()
        {
            Assert.True(File.Exists(Path.Combine(Root, "web.config")), "no laid-out site at " + Root);
            Host = new SiteHost(Root);
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    [CollectionDefinition(BuiltSite.Name)]
    public class BuiltSiteCollection : ICollectionFixture<BuiltSite> { }
}
