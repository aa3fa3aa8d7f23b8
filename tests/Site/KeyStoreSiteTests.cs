using System.Collections.Generic;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The key store page (~/pages/Kulso/KeyStore/GenKeyStore.aspx) through its own markup: without a user
    /// name it refuses to make the key store, and keeps the form as it was.
    /// </summary>
    public class KeyStoreSiteTests
    {
        [Theory]
        [InlineData("")]
        [InlineData("   ")]
        public void GenKeyStore_RefusesAnEmptyUserName(string name)
        {
            string root = SiteHost.TempSite("Index.aspx", "<%@ Page Language=\"C#\" %>", "Kulso/KeyStore/GenKeyStore.aspx");
            using (var host = new SiteHost(root))
            {
                const string page = "pages/Kulso/KeyStore/GenKeyStore.aspx";
                string form = host.Get(page);
                Assert.DoesNotContain("Adja meg előbb a felhasználónevet.", form);

                string answer = host.PostBack(page, form, new Dictionary<string, string>
                {
                    { "TBFelhNev", name }, { "BTNGenKeyStore", "Kulcstár készítése" },
                });
                Assert.Contains("Adja meg előbb a felhasználónevet.", answer);
                // The name box stays open for the name and no key store link is offered.
                Assert.Contains("name=\"TBFelhNev\"", answer);
                Assert.DoesNotMatch("<input[^>]*id=\"TBFelhNev\"[^>]*disabled", answer);
                Assert.DoesNotContain("id=\"HLKeyStore\"", answer);
            }
        }
    }
}
