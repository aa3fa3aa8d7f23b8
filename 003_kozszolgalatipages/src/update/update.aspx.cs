/*
 * Admin page that runs a SQL update script against a chosen set of client databases and produces
 * helper scripts. On first load it lists every distinct connection from reg.xml in a checkbox
 * list, all selected, and fills the organization list from Szervezet.xml. The select buttons
 * change which databases are ticked, the upload and preview buttons put a script file under
 * pages/update and show it, and the update button runs that script on each ticked database in
 * GO-separated batches. Progress and errors go to text files that the popup buttons open. Other
 * buttons collect user names and generate certificate and insert scripts for download.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Fuggvenyek;
using kozszolgalati.pages.Kulso.KeyStore;
using kozszolgalati.pages.reg;

namespace kozszolgalati.pages.update
{
    public class update : System.Web.UI.Page
    {
        /// <summary>
        /// Compared with the Pass text box before an upload is accepted.
        /// </summary>
        public readonly String PASSWD = "CHANGE_ME_PASSWORD";
        /// <summary>
        /// Script text cached for the current request so upd reads the file only once across all
        /// databases; Page_Load clears it on every request.
        /// </summary>
        private String script = String.Empty;
        private List<String> lscript;

        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected HyperLink Link;
        protected UpdatePanel UpdatePanel1;
        protected FileUpload FileUpLoad1;
        protected Button BTNUpload;
        protected Label LBFeltoltes;
        protected Button BTNProgress;
        protected Button BTNErrors;
        protected UpdateProgress UpdateProgress1;
        protected Label MSG;
        protected Label Error;
        protected TextBox UpdFile;
        protected Button BTN_UPD;
        protected Button BTNAll;
        protected Button BTNDel;
        protected Button ButtonMessageDelete;
        protected Button ButtonGeneral;
        protected Button ButtonUsers;
        protected TextBox JelolFrom;
        protected TextBox JelolTo;
        protected Button BtnJelol;
        protected CheckBox HIBAEset;
        protected DropDownList DDLSzervezet;
        protected Button BTNJarasKijelol;
        protected TextBox Pass;
        protected Button BtnPreview;
        protected TextBox TBPreview;
        protected CheckBoxList CblConns;
        protected Button ButtonInsertGenereal;

        /// <summary>
        /// Requires a logged-in user in the Admin role of the current role provider; any other case
        /// returns false.
        /// </summary>
        private bool isAdmin(System.Web.UI.Page page)
        {
            var user = UserAdatok.getUser(page, null, true);
            if (user == null)
            {
                return false;
            }
            if (!ConfigAndConnectionFunctions.getCurrentRoleProvider(page).IsUserInRole(user.UserName, "Admin"))
            {
                return false;
            }
            return true;
        }
         
        protected void Page_Load(object sender, EventArgs e)
        {

            script = String.Empty;
            // Non-admins get an exception before any control is filled or handler is attached.
            if (!isAdmin(this.Page))
            {
                throw new Exception("Access Denied");
            } 

            if (!IsPostBack)
            {
                //Válasszuk ki a kliens db-ket
                CblConns.Items.Clear();
                List<ConnectionPeer> peers = Reg.readReg(this.Page, Reg.WINALL);
                // readReg with WINALL returns one peer per module child, so consecutive peers
                // share an index; LAST keeps only the first of each run.
                int LAST = -1;
                foreach (var peer in peers)
                {
                    if (peer.index == LAST)
                    {
                        continue;
                    }
                    SqlConnectionStringBuilder bd = new SqlConnectionStringBuilder();
                    bd.ConnectionString = ConfigurationManager.ConnectionStrings[peer.index].ConnectionString;
                    // Item text has the form "name - catalog {index}"; BTNJarasKijelol_Click
                    // parses the index back out of the braces, and the item value is the full
                    // connection string used by upd and ButtonUsers_Click.
                    CblConns.Items.Add(new ListItem(
                        peer.name
                        + " - " + bd.InitialCatalog
                        + " {" + peer.index.ToString() + "}"
                        , ConfigurationManager.ConnectionStrings[peer.index].ConnectionString));
                    CblConns.Items[CblConns.Items.Count - 1].Selected = true;
                    LAST = peer.index;
                }

                List<SzervezetElem> elemek = new Szervezetek(this.Page).getElemek();
                foreach (var e1 in elemek)
                {
                    DDLSzervezet.Items.Add(new ListItem(e1.nev, e1.id));
                }
            }

            // Click handlers are attached on every request, including postbacks, so the button
            // events are raised.
            BTN_UPD.Click += new EventHandler(BTN_UPD_Click);
            BTNAll.Click += new EventHandler(BTNAll_Click);
            BTNDel.Click += new EventHandler(BTNDel_Click);
            BTNProgress.Click += new EventHandler(BTNProgress_Click);
            BtnJelol.Click += new EventHandler(BtnJelol_Click);
            BTNUpload.Click += new EventHandler(BTNUpload_Click);
            BtnPreview.Click += new EventHandler(BtnPreview_Click);
            BTNJarasKijelol.Click += new EventHandler(BTNJarasKijelol_Click);
            ButtonMessageDelete.Click += new EventHandler(ButtonMessageDelete_Click);
            ButtonInsertGenereal.Click += new EventHandler(ButtonInsertGenereal_Click);
            BTNErrors.Click += new EventHandler(BTNErrors_Click);
            ButtonGeneral.Click += new EventHandler(ButtonGeneral_Click);
            ButtonUsers.Click += new EventHandler(ButtonUsers_Click);

            // Folyamatjelzők 
            if (!IsPostBack)
            {
                BTNProgress_Click(null, null);
            }

        }

        /// <summary>
        /// Queries each ticked database for distinct non-null PTellUserName values and writes one
        /// "catalog,user;" line per row into the preview box, the format ButtonGeneral_Click
        /// parses.
        /// </summary>
        private void ButtonUsers_Click(object sender, EventArgs e)
        {
            MSG.Text = string.Empty;
            // Felhasználók lekérdezése
            string sql = "SELECT DISTINCT PTellUserName FROM AdmUser WHERE PTellUserName IS NOT NULL";
            string generalt=""; 
            SqlConnectionStringBuilder bd;
            foreach (ListItem cb in CblConns.Items)
            {
                if (cb.Selected)
                {
                    bd = new SqlConnectionStringBuilder();
                    bd.ConnectionString = cb.Value;
                    using (SqlConnection conn = new SqlConnection(cb.Value))
                    {
                        var table = DBFuncs.getValueFromSqlCon<DataTable>(conn, sql);
                        if (table != null && table.Rows.Count > 0)
                        {
                            foreach (DataRow row in table.Rows)
                            {
                                generalt += String.Format("{0},{1};", bd.InitialCatalog, row[0].ToString()) + System.Environment.NewLine;
                            }  
                        }
                    }
                }
            }
            TBPreview.Text = generalt;
            MSG.Text = "Felhasználók generálása kész!";
        }

        /// <summary>
        /// Parses "database,user;" entries from the preview box, generates a certificate file per
        /// user under ~/temp/database, and sends an SQL script that stores each generated file name
        /// in AdmUser of that database.
        /// </summary>
        private void ButtonGeneral_Click(object sender, EventArgs e)
        {
            MSG.Text = string.Empty;
 
            var lsql = new List<String>();

            // Example: "DB1,u1;\r\nDB1,u2;\r\nDB2,u3;" splits into "DB1,u1", "\r\nDB1,u2",
            // "\r\nDB2,u3" and an empty piece; the empty piece has one part and is skipped, and
            // Trim strips the line breaks.
            String[] array = TBPreview.Text.Split(';');
            var COUNT = GenKeyStore.COUNT;
            String last = null;
            try
            {
                foreach (var s in array)
                {
                    var inarrayt = s.Split(',');
                    if (inarrayt.Length == 2)
                    {
                        var DBname = inarrayt[0].Trim();
                        var Vegponti = inarrayt[1].Trim();
                        // When the database name changes from the previous entry,
                        // GenKeyStore.COUNT is restored to the value it had before the loop.
                        if(last!=null && !DBname.Equals(last))
                        {
                            GenKeyStore.COUNT = COUNT;
                        }

                        String kimenet = String.Format("~/temp/{0}", DBname);
                        if (!System.IO.Directory.Exists(Server.MapPath(kimenet)))
                        {
                            System.IO.Directory.CreateDirectory(Server.MapPath(kimenet));
                        }

                        //Tanúsítvány generálás 
                        String filenev = GenKeyStore.GenKeyStore_Click(Vegponti, this.Page, DBname + "\\", @"c:\Program Files\Java\jdk1.7.0_45\bin\");
 
                        // SQL script
                        lsql.Add(String.Format("UPDATE [{2}]..AdmUser SET PTellJKSFileName='{0}' WHERE PTellUserName='{1}' ", new object[] { filenev.Substring(filenev.LastIndexOf("/") + 1).Replace("'", "''"), Vegponti.Replace("'", "''"), DBname.Replace("]", "]]") }));
                        lsql.Add("GO");

                        last = DBname;
                    }
                }
            } catch (Exception ex)
            {
                String tt = ex.ToString();
                Error.Text = ex.Message;
                Error.Visible = true;
                return;
            }

            // The file name is cut after its last slash and single quotes are doubled, and closing
            // brackets in the database name are doubled so it stays inside the brackets.
            if (lsql.Count > 0)
            {
                var script = StringFunctions.TransformFunctions.ListToString(lsql);
                StringFunctions.SaveCorrectFile(this.Page.Request.PhysicalApplicationPath + "temp\\generaltscript", script, Constants.CodePage.utf_8);
                Response.ContentType = "text/plain";
                Response.AppendHeader("Content-Disposition", "attachment; filename=generaltscript");
                Response.TransmitFile(Server.MapPath("~/temp/generaltscript"));
                // Response.End stops the request after the file is sent; the message below is set
                // when no entry qualified.
                Response.End();
            }
 
            MSG.Text = "Tanusítvány generálás kész!";  
        }

        private void BTNErrors_Click(object sender, EventArgs e)
        {
            PageAndBrowserFunctions.popupNewPageSt(this, "./errors.txt", 700, 100, '1', '1', '1', false);
        }

        /// <summary>
        /// Builds an INSERT into adatbazisok for each distinct connection from reg.xml, holding its
        /// Initial Catalog and name with quotes doubled, and sends it as a download in the
        /// Windows-1250 code page.
        /// </summary>
        private void ButtonInsertGenereal_Click(object sender, EventArgs e)
        {
            MSG.Text = string.Empty;
            //Összes külső kapcsolat felderítése
            List<ConnectionPeer> peers = Reg.readReg(this.Page.Request.PhysicalApplicationPath, Reg.WINALL);
            int LAST = -1;
            List<String> lsqlGENERAL = new List<String>();
            foreach (var peer in peers)
            {
                if (peer.index == LAST)
                {
                    continue;
                }
                SqlConnectionStringBuilder bd = new SqlConnectionStringBuilder();
                bd.ConnectionString = ConfigurationManager.ConnectionStrings[peer.index].ConnectionString;
                lsqlGENERAL.Add(String.Format("INSERT INTO adatbazisok (db,name) Values ('{0}','{1}') ", bd.InitialCatalog.Replace("'", "''"), (peer.name ?? String.Empty).Replace("'", "''")));
 
                LAST = peer.index;
            }
             
            var scriptGENERAL = StringFunctions.TransformFunctions.ListToString(lsqlGENERAL);

            StringFunctions.SaveCorrectFile(this.Page.Request.PhysicalApplicationPath + "temp\\generaltscript", scriptGENERAL, Constants.CodePage.windows_1250);
            Response.ContentType = "text/plain";
            Response.AppendHeader("Content-Disposition", "attachment; filename=generaltscript");
            Response.TransmitFile(Server.MapPath("~/temp/generaltscript"));
            Response.End();

            MSG.Text = "Insert script generálás kész!";  
        }

 

        private void ButtonMessageDelete_Click(object sender, EventArgs e)
        {
            Error.Text = string.Empty;
            MSG.Text = string.Empty;
        }

        /// <summary>
        /// Ticks exactly those connections whose organization id equals the selected organization;
        /// e.g. the text "X - DB {12}" yields index 12, which is looked up among the peers.
        /// </summary>
        private void BTNJarasKijelol_Click(object sender, EventArgs e)
        {
            List<ConnectionPeer> ConnectionPeers = Reg.readReg(this.Page, Reg.WINALL);

            foreach (ListItem li in CblConns.Items)
            {
                li.Selected = ConnectionPeer.getByIndex(ConnectionPeers, Int32.Parse(li.Text.Substring(li.Text.IndexOf('{') + 1).Replace("}", ""))).SzervezetID.ToString().Equals(DDLSzervezet.SelectedValue);
            }
        }

        protected void BtnPreview_Click(object sender, EventArgs e)
        {
            BTN_UPD.Enabled = true;
            try
            {
                // Angle brackets are replaced by spaces before the script text is placed in the
                // preview box, and a successful preview or missing file both leave the update
                // button enabled.
                TBPreview.Text = System.IO.File.ReadAllText(this.Page.Request.PhysicalApplicationPath + "pages\\update\\" + UpdFile.Text)
                    .Replace("<", " ")
                    .Replace(">", " ")
                    ;
            }
            catch (FileNotFoundException)
            {
                TBPreview.Text = "Nem található a fájl!";
            }
        }

        protected void BTNUpload_Click(object sender, EventArgs e)
        {
            if (!Pass.Text.Equals(PASSWD))
            {
                throw new Exception("Hibás jelszó");
            }
            if (FileUpLoad1.HasFile)
            {
                System.IO.File.Delete(this.Page.Request.PhysicalApplicationPath + "pages\\update\\" + UpdFile.Text);
                string filename = this.Page.Request.PhysicalApplicationPath + "pages\\update\\" + UpdFile.Text;
                FileUpLoad1.SaveAs(filename);
            }
            else
            {
                throw new FileNotFoundException();
            }
            LBFeltoltes.Text = "'" + FileUpLoad1.FileName + "' feltöltése kész!";
            LBFeltoltes.Visible = true;
            BtnPreview_Click(sender, e);
        }

        /// <summary>
        /// Clears all ticks, then ticks positions From through To inclusive; positions beyond the
        /// list end are skipped, and non-numeric input throws FormatException.
        /// </summary>
        protected void BtnJelol_Click(object sender, EventArgs e)
        {
            BTNDel_Click(sender, e);
            for (int i = Convert.ToInt32(JelolFrom.Text); i <= Convert.ToInt32(JelolTo.Text); i++)
            {
                if (i >= CblConns.Items.Count)
                {
                    continue;
                }
                else
                CblConns.Items[i].Selected = true;
            }
        }

        protected void BTNProgress_Click(object sender, EventArgs e)
        {
            PageAndBrowserFunctions.popupNewPageSt(this, "./progress.txt", 700, 100, '1', '1', '1', false);
        }

        protected void BTNDel_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < CblConns.Items.Count; i++)
            {
                CblConns.Items[i].Selected = false;
            }
        }

        protected void BTNAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < CblConns.Items.Count; i++)
            {
                CblConns.Items[i].Selected = true;
            }
        }


        

        /// <summary>
        /// Runs the script on each ticked database in list order; upd returns true on failure, and
        /// the loop stops at the first failure unless HIBAEset is checked.
        /// </summary>
        protected void BTN_UPD_Click(object sender, EventArgs e)
        {
            // The preview text is held aside and put back at the end, so the box shows the script
            // again after the run.
            String preview = TBPreview.Text;
            TBPreview.Text = string.Empty;
            Error.Text = string.Empty;
            try
            {
                // Resets the error log to a single space; if pages/update cannot be written, the
                // reset goes to temp/!!errors.txt instead.
                System.IO.File.WriteAllText(Server.MapPath("~/pages/update/errors.txt"), " ", Encoding.ASCII);
            }
            catch (Exception) { System.IO.File.WriteAllText(Server.MapPath("~/temp/!!errors.txt"), " ", Encoding.ASCII); }


            foreach (ListItem cb in CblConns.Items)
            {
                if (cb.Selected)
                {
                    if (upd(cb.Value, cb.Text) && !HIBAEset.Checked)
                    {
                        break;
                    }
                }
            }
            TBPreview.Text = preview;
            MSG.Text = "Adatbázisok frissítése kész!";
            MSG.Visible = true;
            Error.Visible = true;
        }

        /// <summary>
        /// Executes the script from the file named in UpdFile against one connection string,
        /// recording progress under the given label, and returns true when a batch failed.
        /// </summary>
        private bool upd(String conns, String progress)
        {
            bool ret = false;
            if (script.Equals(String.Empty))
            {
                script = System.IO.File.ReadAllText(
                    Server.MapPath("~/pages/update/" + UpdFile.Text)
                    ,Encoding.UTF8
                    );

                // The script is split into lines, and each line is compared with GO after trimming
                // spaces and tabs.
                lscript = StringFunctions.TransformFunctions.StringToList(script);
            }
            try
            {
                System.IO.File.WriteAllText(Server.MapPath("~/pages/update/progress.txt"), progress + "...", Encoding.ASCII);
            }
            catch (Exception)
            {
            }

            String buffer = String.Empty;
            int index = -1;
            char[] charsToTrim = { ' ', '\t' };
            try
            {
                // The extra pass at i == Count sends the last batch when no GO ends the script; an
                // all-blank remainder is skipped. Example: lines A, GO, B, C send "A" at i=1 and
                // "B\r\nC" at i=4.
                for (int i = 0; i <= lscript.Count; i++)
                {
                    if (i == lscript.Count && buffer.Trim().Length == 0)
                    {
                        break;
                    }
                    if (i == lscript.Count || lscript[i].Trim(charsToTrim).Equals("GO"))
                    {
                        // Each batch gets its own connection and transaction, committed before the
                        // next, so batches already run stay applied when a later one fails.
                        var con = new SqlConnection(conns);
                        con.Open();
                        var cmd = new SqlCommand(buffer, con);
                        cmd.Transaction = con.BeginTransaction();
                        // Each batch may run up to 900 seconds.
                        cmd.CommandTimeout = 900;
                        cmd.ExecuteNonQuery();
                        cmd.Transaction.Commit();
                        con.Close();

                        buffer = String.Empty;
                    }
                    else
                    {
                        // index tracks the last line added to the buffer, so the reported line
                        // (index + 1) is the 1-based number of the last line of the failing batch.
                        index = i;
                        buffer += lscript[i] + "\r\n";
                    }
                }
            }
            catch (Exception exc)
            {
                // The first failure adds a header line; each failure appends the label, line
                // number and message, and the whole text is rewritten to errors.txt with <br/>
                // turned into line breaks.
                ret = true;
                Error.Text += (Error.Text.Length == 0 ? "Sikertelen futtatások<br/>" : "") + progress + " | Ebben a sorban: " + (index + 1).ToString() + "  " + exc.Message + "<br/>";
                try
                {
                    System.IO.File.WriteAllText(Server.MapPath("~/pages/update/errors.txt"), Error.Text.Replace("<br/>", "\n"));
                } catch (Exception) { System.IO.File.WriteAllText(Server.MapPath("~/temp/!!errors.txt"), Error.Text.Replace("<br/>", "\n")); }
            }
  
            try
            {
                // Written after the try block, so it is also reached after a caught failure; if
                // pages/update cannot be written, temp/!!progress.txt is tried, and a second
                // failure is ignored.
                System.IO.File.WriteAllText(Server.MapPath("~/pages/update/progress.txt"), progress + "... OK!", Encoding.ASCII);
            }
            catch (Exception) {
                try
                {
                    System.IO.File.WriteAllText(Server.MapPath("~/temp/!!progress.txt"), progress + "... OK!", Encoding.ASCII);
                }
                catch (Exception) { }
                    }
            return ret;
        }
    }
}
