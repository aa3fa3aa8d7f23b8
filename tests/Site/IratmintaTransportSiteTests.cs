/*
 * Posts hand-built SOAP 1.1 Authenticate envelopes to the template transport service of the shared
 * built site and returns the raw response body. A SOAP fault arrives with an error status, which
 * HttpWebRequest raises as a WebException, so the body is then read from the exception's response.
 * The test checks both a refused token and an unknown connection name.
 */
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The template transport web service through the built site: every call authenticates its caller first, by the
    /// connection it names and the token of ~/services/WebServiceSettings.config.
    /// </summary>
    [Collection(BuiltSite.Name)]
    public class IratmintaTransportSiteTests
    {
        private readonly BuiltSite m_Site;

        public IratmintaTransportSiteTests(BuiltSite site)
        {
            m_Site = site;
        }

        private string Authenticate(string connectionName, string token)
        {
            var request = (HttpWebRequest)WebRequest.Create(m_Site.Host.BaseUrl + "pages/kozszolgalati/services/IratmintaTransport.asmx");
            request.Method = "POST";
            request.Timeout = 120000;
            request.ContentType = "text/xml; charset=utf-8";
            // ASMX routes the call by this quoted SOAPAction, which must match the Authenticate
            // operation's namespace and name.
            request.Headers.Add("SOAPAction", "\"http://tempuri.org/Authenticate\"");
            // The connection name and token are placed into the XML text as given, so the values
            // passed here are plain text without markup characters.
            byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<Authenticate xmlns=\"http://tempuri.org/\"><ConnectionName>" + connectionName + "</ConnectionName><token>" + token + "</token></Authenticate></soap:Body></soap:Envelope>");
            using (var stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            try
            {
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream())) return reader.ReadToEnd();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var reader = new StreamReader(ex.Response.GetResponseStream())) return reader.ReadToEnd();
            }
        }

        [Fact]
        public void AWrongTokenOrAnUnknownConnectionIsRefused()
        {
            Assert.Contains("<AuthenticateResult>false</AuthenticateResult>", Authenticate("Connection_01", "not-the-token"));
            // The refusal text is HTML-decoded before matching, so entity-encoded accented letters
            // compare as plain characters.
            Assert.Contains("Nem létezik a megadott kapcsolat-kulcs", WebUtility.HtmlDecode(Authenticate("NoSuchConnection", "")));
        }
    }
}
