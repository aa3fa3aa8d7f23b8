using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.Welleren
{
    /// <summary>The README's example page, served as the README serves it, with the built welleren.dll.</summary>
    public class ExampleSite : IDisposable
    {
        public readonly SiteHost Host;

        public ExampleSite()
        {
            // A fresh folder per fixture, so parallel or repeated runs never share files.
            string root = Path.Combine(Path.GetTempPath(), "welleren-example-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            string example = Path.Combine(SiteHost.RepositoryRoot(), "examples", "welleren");
            File.Copy(Path.Combine(example, "Default.aspx"), Path.Combine(root, "Default.aspx"));
            File.Copy(Path.Combine(example, "web.config"), Path.Combine(root, "web.config"));
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(SiteHost).Assembly.Location), "welleren.dll"), Path.Combine(root, "bin", "welleren.dll"));
            // Beside it, a box inside a user control (a naming container, as a master page's content is).
            File.WriteAllText(Path.Combine(root, "Box.ascx"), "<%@ Control Language=\"C#\" %><%@ Register Assembly=\"welleren\" Namespace=\"welleren.controls\" TagPrefix=\"wl\" %>" +
                "<wl:RequiredTextBox ID=\"Name\" runat=\"server\" ErrorProvider=\"Text\" ValidatorMessage=\"Name is required\" />");
            File.WriteAllText(Path.Combine(root, "InUserControl.aspx"), "<%@ Page Language=\"C#\" %><%@ Register Src=\"Box.ascx\" TagPrefix=\"uc\" TagName=\"Box\" %>" +
                "<html><body><form id=\"form1\" runat=\"server\"><uc:Box ID=\"Box\" runat=\"server\" /><asp:Button ID=\"Submit\" runat=\"server\" Text=\"Submit\" /></form></body></html>");
            // IClassFixture builds this once per test class, so all its tests share one host and
            // its cookies.
            Host = new SiteHost(root);
        }

        public void Dispose()
        {
            Host.Dispose();
        }
    }

    public class RequiredTextBoxTests : IClassFixture<ExampleSite>
    {
        private readonly SiteHost m_Host;

        public RequiredTextBoxTests(ExampleSite site)
        {
            m_Host = site.Host;
        }

        private string Submit(string text, string still, string anim)
        {
            // The postback needs the hidden fields of a freshly served page.
            string first = m_Host.Get("Default.aspx");
            return m_Host.PostBack("Default.aspx", first, new Dictionary<string, string>
            {
                { "NameText", text }, { "NameStill", still }, { "NameAnim", anim }, { "Submit", "Submit" },
            });
        }

        private static string Marker(string html, string box)
        {
            // Group 1 is the optional marker span between the input and its wrapper's closing
            // span; it is empty when no marker is rendered.
            Match m = Regex.Match(html, "name=\"" + box + "\" id=\"" + box + "\" />(<span[^>]*>.*?</span>)?</span>");
            Assert.True(m.Success, box + " is not on the page");
            return m.Groups[1].Value;
        }

        [Fact]
        public void EmptyBoxesShowTheirMarkersAndLeaveThePageInvalid()
        {
            string html = Submit("", "", "");

            Assert.Contains("&nbsp;*", Marker(html, "NameText"));
            string still = Regex.Match(Marker(html, "NameStill"), "<img src=\"([^\"]+)\" alt=\"Town is required\"").Groups[1].Value;
            string anim = Regex.Match(Marker(html, "NameAnim"), "<img src=\"([^\"]+)\" alt=\"Street is required\"").Groups[1].Value;
            Assert.Contains("WebResource.axd", still);
            Assert.Contains("WebResource.axd", anim);
            Assert.NotEqual(still, anim);
            Assert.Contains("<span id=\"Result\">Invalid</span>", html);

            // The src is HTML-encoded and root-relative, while BaseUrl already ends in a slash.
            using (var icon = m_Host.Request(WebUtility.HtmlDecode(still).TrimStart('/')))
            {
                Assert.Equal(HttpStatusCode.OK, icon.StatusCode);
                Assert.Equal("image/gif", icon.ContentType);
            }
        }

        [Fact]
        public void FilledBoxesShowNoMarkerAndThePageIsValid()
        {
            string html = Submit("Anna", "Pécs", "Fő utca");

            // Filled inputs render value before name; removing the values lets Marker's pattern
            // match.
            Assert.Equal("", Marker(html.Replace(" value=\"Anna\"", "").Replace(" value=\"Pécs\"", "").Replace(" value=\"Fő utca\"", ""), "NameText"));
            Assert.Contains("<span id=\"Result\">Valid</span>", html);
        }

        [Fact]
        public void ABoxInsideAUserControlValidatesItsOwnValue()
        {
            string first = m_Host.Get("InUserControl.aspx");
            // Inside the user control, the name is joined with $ and the id with _.
            Assert.Contains("name=\"Box$Name\" id=\"Box_Name\"", first);

            string empty = m_Host.PostBack("InUserControl.aspx", first, new Dictionary<string, string> { { "Box$Name", "" }, { "Submit", "Submit" } });
            Assert.Contains("id=\"Box_Name\" /><span style=\"color:Red;\">&nbsp;*</span></span>", empty);
            // Posts back from the first page again, so this submission does not build on the empty
            // one.
            string filled = m_Host.PostBack("InUserControl.aspx", first, new Dictionary<string, string> { { "Box$Name", "Anna" }, { "Submit", "Submit" } });
            Assert.Contains("value=\"Anna\" name=\"Box$Name\" id=\"Box_Name\" /></span>", filled);
        }

        [Fact]
        public void OneEmptyBoxAloneMakesThePageInvalid()
        {
            string html = Submit("Anna", "", "Fő utca");

            // Only NameStill is empty here, so its image is the one expected.
            Assert.Contains("<img src=", html);
            Assert.Contains("<span id=\"Result\">Invalid</span>", html);
        }
    }
}
