/*
 * Builds a Java keystore for a user name: keytool, run through cmd.exe, imports a certificate
 * template into a new .JKS file in the application's temp folder, and a relative link to that file
 * is returned. The generate button rejects a blank name, locks the name box and shows the link,
 * and the reset button undoes that. The static COUNT, shared by all requests, gives each file its
 * numeric suffix.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using static kozszolgalati.Fuggvenyek;
using System.Diagnostics;

namespace kozszolgalati.pages.Kulso.KeyStore
{
    public partial class GenKeyStore : System.Web.UI.Page
    {
        /// <summary>
        /// Default working directory for the process; cmd.exe searches the current directory for
        /// keytool.exe before PATH.
        /// </summary>
        private static string JDK_BIN = "c:\\Program Files\\Java\\jdk1.7.0_51\\bin\\";
        /// <summary>
        /// Incremented once per call by every request. Only its last two digits reach the file
        /// name, so names repeat every 100 calls.
        /// </summary>
        public static int COUNT = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            BTNGenKeyStore.Click += new EventHandler(BTNGenKeyStore_Click);
            BTNUjra.Click += new EventHandler(BTNUjra_Click);
        }

        void BTNUjra_Click(object sender, EventArgs e)
        {
            LitMSG.Visible = false;
            TBFelhNev.Enabled = true;
            HLKeyStore.NavigateUrl = String.Empty;
            HLKeyStore.Visible = false;
            TBFelhNev.Text = String.Empty;
        }

        void BTNGenKeyStore_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrWhiteSpace(TBFelhNev.Text))
            {
                LitMSG.Text = "Adja meg előbb a felhasználónevet.";
                LitMSG.Visible = true;
            }
            else
            {
                TBFelhNev.Enabled = false;
                HLKeyStore.NavigateUrl = GenKeyStore_Click(TBFelhNev.Text, Page);
                HLKeyStore.Visible = true;
                LitMSG.Visible = false;
            }
        }

        public static string GenKeyStore_Click(string FelhNev, Page page, string subdir="", string jdk_bin = null)
        {
            COUNT++;

            Process scriptProc = new Process();

            scriptProc.StartInfo.WorkingDirectory = (jdk_bin==null) ? JDK_BIN : jdk_bin;

            scriptProc.StartInfo.UseShellExecute = false;
            scriptProc.StartInfo.FileName = @"cmd.exe";
            // Pads and cuts the name to at most 10 characters. "abcdefghijkl" becomes "abcdefghij"
            // and "ab" stays "ab".
            string store = (FelhNev + "                      ").Substring(0, 10).TrimEnd(' ');
            string tempfile = page.Request.PhysicalApplicationPath + "\\temp\\" + subdir + Fuggvenyek.StringFunctions.buildCorrectFileName(store, "_") + (COUNT % 100).ToString() + ".JKS";
            // Keeps only letters, digits, space, '.', '_', '-' and '@', so the alias cannot break
            // out of its quotes.
            string alias = new string(FelhNev.Where(c => char.IsLetterOrDigit(c) || " ._-@".IndexOf(c) >= 0).ToArray());
            scriptProc.StartInfo.Arguments = String.Format("/c keytool.exe -importcert -noprompt -keystore \"{0}\" -alias \"" + alias + "\" -storepass KEYSTORE_PASSWORD -file \"{1}\"", tempfile, page.Request.PhysicalApplicationPath + "\\sablon\\szolgaltatas.example.crt");
            scriptProc.StartInfo.CreateNoWindow = true;
            scriptProc.StartInfo.RedirectStandardInput = true;
            scriptProc.StartInfo.RedirectStandardOutput = true;
            scriptProc.StartInfo.RedirectStandardError = true;

            // Waits for keytool to finish and checks its exit code before the handle is freed.
            scriptProc.Start();
            // Closing stdin keeps keytool from waiting for typed input.
            scriptProc.StandardInput.Close();
            // Reading stderr asynchronously while stdout is read to the end keeps either full pipe
            // from blocking the child.
            var errorTask = scriptProc.StandardError.ReadToEndAsync();
            string output = scriptProc.StandardOutput.ReadToEnd();
            scriptProc.WaitForExit();
            string error = errorTask.Result;
            int exitCode = scriptProc.ExitCode;
            scriptProc.Close();
            if (exitCode != 0)
            {
                throw new InvalidOperationException("keytool failed (" + exitCode + "): " + error + output);
            }

            // Built with the same expressions as tempfile, so the two must be changed together.
            return "../../temp/" + Fuggvenyek.StringFunctions.buildCorrectFileName(store, "_") + (COUNT % 100).ToString() + ".JKS";
        }
    }
}
