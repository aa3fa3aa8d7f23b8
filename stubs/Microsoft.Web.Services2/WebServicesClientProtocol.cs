// Stand-in for the Microsoft.Web.Services2 (WSE 2.0) library: only what the project's code calls.
using System.Web.Services.Protocols;

namespace Microsoft.Web.Services2
{
    /// <summary>
    /// A SOAP client proxy that carries a SoapContext for the outgoing request.
    /// </summary>
    public class WebServicesClientProtocol : SoapHttpClientProtocol
    {
        private readonly SoapContext requestSoapContext = new SoapContext();

        /// <summary>The context (security tokens, timestamp) of the next request.</summary>
        public SoapContext RequestSoapContext
        {
            get { return requestSoapContext; }
        }
    }

    /// <summary>
    /// What goes with one SOAP message besides its body: here, its security header.
    /// </summary>
    public class SoapContext
    {
        private readonly Security.Security security = new Security.Security();

        public Security.Security Security
        {
            get { return security; }
        }
    }
}
