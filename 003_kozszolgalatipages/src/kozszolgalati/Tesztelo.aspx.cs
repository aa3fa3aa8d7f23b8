/*
 * Renders an inline XML change log in TreeView1 on every load, with one expandable node per
 * changed field and that field's old and new value as its children. Two image-button handlers
 * print or close the page through the Fuggvenyek helpers. Another handler loads a client
 * certificate, waits for a TCP connection on port 4242 and runs a TLS client handshake over that
 * connection. A static helper attaches a hashed username token to a WSE 2 client proxy.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.IO;
using System.Data;

namespace kozszolgalati
{
    public partial class Tesztelo : System.Web.UI.Page
    {
        public string teszt = "Körte";
        protected void Page_Load(object sender, EventArgs e)
        {
            string xmlStr = @"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes""?>
             <LogText>
	            <Vez_Nev>
		            <caption>Családi név</caption>
		            <oldValue>cs</oldValue>
		            <newValue>cs53</newValue>
	            </Vez_Nev>
	            <Uto_Nev>
		            <caption>Utónév</caption>
		            <oldValue>Erika</oldValue>
		            <newValue>Erika54</newValue>
	            </Uto_Nev>
	            <SzulIdo>
		            <caption>Születsi idő</caption>
		            <oldValue>1991.02.03.</oldValue>
		            <newValue>1991.03.13</newValue>
	            </SzulIdo>
            </LogText>";
            // ReadXml infers one DataTable per field element (Vez_Nev, Uto_Nev, SzulIdo), each
            // with a single row and the columns caption, oldValue and newValue in that order; the
            // loop below depends on that order and on row 0 existing.
            StringReader xmlSR = new StringReader(xmlStr);
            DataSet log = new DataSet();
            log.ReadXml(xmlSR);
            // Page_Load also runs on postbacks, so the tree is cleared first to keep repeated
            // loads from stacking duplicate nodes.
            TreeView1.Nodes.Clear();
            foreach (DataTable dt in log.Tables)
            {
                // The node's text is the caption and its value is the column name, so the Vez_Nev
                // table gives a node shown as "Családi név" with the value "caption".
                TreeNode parentNode = new TreeNode(dt.Rows[0][0].ToString(),dt.Columns[0].ColumnName);
                // Clicking the parent's text expands or collapses it instead of selecting it.
                parentNode.SelectAction = TreeNodeSelectAction.Expand;

                // Old value child: for Vez_Nev this reads "Régi érték: cs" with the red icon, and
                // the next child reads "Új érték: cs53" with the green one.
                TreeNode node1 = new TreeNode("Régi érték: " + dt.Rows[0][1].ToString(), dt.Columns[1].ColumnName);
                node1.ImageUrl = "~/images_elemek/RedBall.png";
                parentNode.ChildNodes.Add(node1);

                node1 = new TreeNode("Új érték: " + dt.Rows[0][2].ToString(), dt.Columns[2].ColumnName);
                node1.ImageUrl = "~/images_elemek/GreenBall.png";
                parentNode.ChildNodes.Add(node1);

                TreeView1.Nodes.Add(parentNode);
            }
            TreeView1.DataBind();
        }


        private static string[] fieldnames = new string[6] { "Név", "Születési idő", "Ügyiratszám", "Folyósítás", "Következő tervezett ellenörzés", "Cím" };


        protected void tempPrintPage(object sender, ImageClickEventArgs e)
        {
            // The browser's print dialog is started by passing a window.print() script to the page
            // helper.
            Fuggvenyek.PageAndBrowserFunctions.startJavaScriptStat(Page, "window.print();");
        }

        protected void tempPrintCancel(object sender, ImageClickEventArgs e)
        {
            Fuggvenyek.PageAndBrowserFunctions.windowClosePage(Page);
        }

        private void Button4_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Adds a WSE 2 username token to the proxy's request context, sending a hash rather than
        /// the plain password; call it on the proxy before the request so the token goes out with
        /// that call.
        /// </summary>
        private static void addSecurityToken(Microsoft.Web.Services2.WebServicesClientProtocol wsService,
          string username, string password)
        {
            Microsoft.Web.Services2.Security.Tokens.UsernameToken usernameToken =
              new Microsoft.Web.Services2.Security.Tokens.UsernameToken(
              username, password, Microsoft.Web.Services2.Security.Tokens.PasswordOption.SendHashed);
            wsService.RequestSoapContext.Security.Tokens.Add(usernameToken);
            // The security timestamp lets the message be treated as valid for 120 seconds.
            wsService.RequestSoapContext.Security.Timestamp.TtlInSeconds = 120;
        }

        protected void OsszegSzamolClick(object sender, EventArgs e)
        {

            // Loads a client certificate and its private key from a PKCS#12 file, with the key store's password from the appSettings.
            System.Security.Cryptography.X509Certificates.X509Certificate2 loadedCertificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(@"d:\mySrvKeystore.p12", System.Configuration.ConfigurationManager.AppSettings["KeystorePassword"]);
            // The single loaded certificate is wrapped in an array and then a collection, because
            // AuthenticateAsClient takes a certificate collection.
            System.Security.Cryptography.X509Certificates.X509Certificate[] certArray = new System.Security.Cryptography.X509Certificates.X509Certificate[] { loadedCertificate };

            System.Security.Cryptography.X509Certificates.X509CertificateCollection coll =
                             new System.Security.Cryptography.X509Certificates.X509CertificateCollection(certArray);

            // The listener binds port 4242, and AcceptTcpClient blocks this page request until a
            // peer connects.
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(4242);
            listener.Start();
            System.Net.Sockets.TcpClient c = listener.AcceptTcpClient();


            // The stream wraps the accepted connection, so this side takes the TLS client role
            // even though it accepted the socket.
            System.Net.Security.SslStream sslStream = new System.Net.Security.SslStream(c.GetStream());
            // The certificate collection is offered as the client certificate. The final true
            // enables the revocation check.
            sslStream.AuthenticateAsClient(
               "v1.query.service.example",
               coll, System.Security.Authentication.SslProtocols.Default, true);

            // The handler ends by throwing after the handshake, so the postback never completes
            // normally.
            throw new Exception();
        }

        protected void btn_Click(object sender, EventArgs e)
        {

        }
    }
}
