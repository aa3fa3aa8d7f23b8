/*
 * Updates a web site from this program's own folder. A click copies the files under its pub folder
 * into the folder of a chosen web.config. It then runs numbered SQL scripts from its sql folder
 * against each database whose connection string appears in that config. Each database stores the
 * number of the last script it ran under the parameter webp, and only scripts with a higher number
 * run, each followed by storing its number. All work runs synchronously on the UI thread, so each
 * progress line is pushed to the screen by forcing a render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using System.IO;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Win32;
using System.Threading.Tasks;


namespace TavoliFrissito
{
    public static class ExtensionMethods
    {
        private static Action EmptyDelegate = delegate() { };
        /// <summary>
        /// Invoking an empty delegate at Render priority blocks until the dispatcher has processed
        /// queued work down to that priority, so text set just before becomes visible while the
        /// caller keeps the UI thread busy.
        /// </summary>
        public static void Refresh(this UIElement uiElement)
        {
            uiElement.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Render,EmptyDelegate);
        }
    }

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

        }

       

        /// <summary>
        /// Fills the path box only when the dialog returns OK; the filter offers only files named
        /// web.config.
        /// </summary>
        private void BTNBrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.FileName = "web.config";
            openFileDialog1.Filter = "web konfigurációs fájl (web.config) | web.config";
            if (openFileDialog1.ShowDialog() == true)
                TBConfig.Text = openFileDialog1.FileName;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Connection strings are read first, so an unreadable config throws before any file is
            // copied.
            readConnections();

            // Strips the file name from the lower-cased path and appends a backslash, so
            // "C:\Site\web.config" becomes "c:\site" followed by two backslashes.
            string SourcePath =
                (TBConfig.Text.ToLower().Replace("web.config", string.Empty) + "\\");

            string DestinationPath =
                System.IO.Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]) + "\\pub\\";
            
            print("Fájlok másolása...");
            // The pub folder is passed first, into the parameter named SourcePath, so files flow
            // from pub into the site folder.
            CopyAll(DestinationPath, SourcePath);
            print("OK\n");

            // DBup prints its own errors; on false the final message is skipped.
            bool res = DBup();

            if (!res) return;
            print("A frissítés kész!");                  
            
           
        }

        /// <summary>
        /// Mirrors the tree under the first path into the second by swapping the path prefix in
        /// each full name with a plain, case-sensitive string replace, so the prefix is found only
        /// when its text and case match the enumerated names.
        /// </summary>
        static void CopyAll(string SourcePath, string DestinationPath)
        {
            //Now Create all the directories
            string[] dirPaths = Directory.GetDirectories(SourcePath, "*.*",SearchOption.AllDirectories);
            // CreateDirectory also creates missing parents, so the parallel order of the folders
            // does not matter.
            Parallel.ForEach(dirPaths, dirPath => Directory.CreateDirectory(dirPath.Replace(SourcePath, DestinationPath)));

            //Copy all the files & Replaces any files with the same name



            string[] filePaths = Directory.GetFiles(SourcePath, "*.*", SearchOption.AllDirectories);
            Parallel.ForEach(filePaths, newPath =>
            {
                // File.Copy without an overwrite flag throws when the target exists, hence the
                // delete first.
                if (File.Exists(newPath.Replace(SourcePath, DestinationPath)))
                {
                    File.Delete(newPath.Replace(SourcePath, DestinationPath));
                }
                File.Copy(newPath, newPath.Replace(SourcePath, DestinationPath));
            });
        }
     

        /// <summary>
        /// Clears the log box once the window has first been drawn.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            TBDebug.Text = string.Empty;
        }

        /// <summary>
        /// Returns the value of the first connectionString attribute on each config line that has
        /// one, skipping lines that mention localsqlserver or contain a comment opener; these
        /// checks run on a lower-cased copy.
        /// </summary>
        private List<string> readConnections()
        {
            List<string> connections = new List<string>();
            string[] lines= File.ReadAllLines(TBConfig.Text);
            
            foreach (string line in lines)
            {
                if (line.ToLower().Contains("connectionstring=")
                    && !line.ToLower().Contains("localsqlserver") 
                    && !line.ToLower().Contains("<!--")
                    )
                {
                    string connectionstring = line;
                    // Any ß already in the line is parked as $qq, the three spellings of the
                    // attribute name become ß, and the parked text is restored, so the split below
                    // cuts at the attribute name.
                    connectionstring = connectionstring.Replace("ß", "$qq");
                    connectionstring = connectionstring.Replace("connectionString", "ß");
                    connectionstring = connectionstring.Replace("ConnectionString", "ß"); 
                    connectionstring = connectionstring.Replace("connectionstring", "ß");
                    connectionstring = connectionstring.Replace("$qq", "ß");

                  
                    char[] separators = { 'ß' };
                    char[] separators2 = { '"' };
                    // Example: add name="Db" connectionString="Data Source=s;..." gives list[1] =
                    // ="Data Source=s;...", and the text between its first two quotes is the
                    // connection string.
                    string[] list = connectionstring.Split(separators);                                    
                    string[] list2 = list[1].Split(separators2);
                    connections.Add(list2[1]);                   

                            
                }
            }
            return connections;
        }

        /// <summary>
        /// Returns false at the first database that cannot be opened or script that fails;
        /// databases handled before it keep their updates.
        /// </summary>
        private bool DBup()
        {

            string fpatBase = System.IO.Path.GetDirectoryName(System.Environment.GetCommandLineArgs()[0]) + "\\sql\\";

            string[] scripts =
                System.IO.Directory.GetFiles(
                fpatBase, "*.sql", SearchOption.TopDirectoryOnly);

            // Array.Sort orders the paths as text, and the scripts run in that order.
            Array.Sort(scripts);

            List<string> cons = readConnections();

            int iDB = 0;
            foreach (string constr in cons)
            {
                SqlConnection conn = new SqlConnection(constr);
                try
                {
                    conn.Open();
                }
                catch (Exception)
                {   
                    print("\nNem sikerült a kapcsolódás az alábbi beállítással:\n\""+conn.ConnectionString+"\"");
                    return false;
                }

                foreach (string fpat in scripts)
                {
                    if (!(System.IO.Path.GetFileName(fpat).ToLower().StartsWith("f")
                        && System.IO.Path.GetFileName(fpat).ToLower().EndsWith(".sql")))
                        continue;

                    // The stored number is read again before each script, so it reflects the
                    // setStrDBParam call made after the previous one.
                    int webp = int.Parse(getValueFromSqlCon<DataRowCollection>(conn, "select dbo.GetStrDBParam('webp','0') webp", null, null, true)[0][0].ToString());
                    // Every "f" in the file name is removed and the part before the first dot is
                    // parsed, so "f0012.sql" gives 12.
                    string inumbers = System.IO.Path.GetFileName(fpat).Replace("f", string.Empty).Split(new char[] { '.' })[0];
                    int inumber = int.Parse(inumbers);

                    if (inumber > webp)
                    {
                        // iDB counts databases from 0.
                        print(System.IO.Path.GetFileName(fpat) + "futtatás.." + "(" + iDB + ". adatbázis)");
                        bool r = UpdScript(File.ReadAllLines(fpat), conn);
                        if (!r) return false;

                        // The number is stored only after the whole script has run; its batches
                        // commit one by one, so a script that fails partway is run again from its
                        // start by the next update.
                        execSqlcon(conn, "exec setStrDBParam 'webp'," + inumber);
                        print(System.IO.Path.GetFileName(fpat) + "..OK");

                    }

                }

                conn.Close();
                iDB++;
            }

            return true;
        }

        /// <summary>
        /// Runs a query into a DataSet and returns the part TIP asks for: the DataSet or first
        /// DataTable when allrows is null, the row collection when allrows is true, otherwise the
        /// first DataRow or the value of column in the first row. An empty first table or a DBNull
        /// value gives default(TIP).
        /// </summary>
        public static TIP getValueFromSqlCon<TIP>(SqlConnection con, string commandString, SqlParameter[] parameters = null, string column = "COLUMN1", bool? allrows = false, string user = null, int cmdto = 0)
        {
            DataSet ds = new DataSet();
            if (parameters == null)
                parameters = new SqlParameter[0];

            using (SqlCommand cmd = new SqlCommand(commandString, con))
            {
                foreach (SqlParameter parameter in parameters)
                    cmd.Parameters.Add(parameter);

                if (cmdto > 0)
                    cmd.CommandTimeout = cmdto;

                new SqlDataAdapter(cmd).Fill(ds);
                // Clearing lets the same SqlParameter objects be added to another command, which a
                // parameter still held by a collection would refuse.
                cmd.Parameters.Clear();
            }

            if (ds != null)
            {
                if (!allrows.HasValue && ds is TIP)
                    return (TIP)(object)ds;

                DataTable table = ds.Tables[0];
                if (table != null)
                {
                    if (table.Rows.Count == 0)
                        return default(TIP);

                    if (!allrows.HasValue && table is TIP)
                        return (TIP)(object)table;

                    if (allrows.Value && table.Rows is TIP)
                        return (TIP)(object)table.Rows;

                    DataRow row = table.Rows[0];
                    if (row != null)
                    {
                        if (row is TIP)
                            return (TIP)(object)row;

                        object value = row[column];
                        if (value != null && value != DBNull.Value)
                            return (TIP)value;
                    }
                }
            }

            return default(TIP);
        }

        /// <summary>
        /// Runs one command inside its own transaction on the already open connection; a failure
        /// rolls it back and rethrows the exception to the caller.
        /// </summary>
        public static bool execSqlcon(SqlConnection con, string commandString, SqlParameter[] parameters = null, CommandType tip = CommandType.Text, string user = null)
        {
            bool result = true;
            if (parameters == null)
                parameters = new SqlParameter[0];

            using (SqlCommand cmd = new SqlCommand(commandString, con))
            {
                cmd.CommandType = tip;
                foreach (SqlParameter parameter in parameters)
                    cmd.Parameters.Add(parameter);

                try
                {
                    cmd.Transaction = con.BeginTransaction();
                    cmd.ExecuteNonQuery();
                    cmd.Transaction.Commit();
                }
                catch (Exception)
                {
                    result = false;
                    if (cmd.Transaction != null)
                        cmd.Transaction.Rollback();
                    throw;
                }
                finally
                {
                    cmd.Parameters.Clear();
                }
            }

            return result;
        }
      
        /// <summary>
        /// GO is not SQL, so batches are split at lines starting with GO. A last batch with no GO
        /// line after it runs at the end.
        /// </summary>
        private bool UpdScript(string[] script, SqlConnection conn)
        {
            string sqltext = String.Empty;
            // ci is the 1-based number of the line being read; the appended GO is number
            // script.Length + 1.
            int ci = 1;
            int s = 0;
            foreach (string line in script.Concat(new[] { "GO" }))
            {
                // The GO added after the last line runs only a last batch that has text.
                if (ci > script.Length && sqltext.Trim().Length == 0)
                    break;
                if (line.StartsWith("GO"))
                {
                    try
                    {                        
                        // Writes an o before batches 1, 101, 201 and so on as progress.
                        if (s % 100 == 0)
                        { printplus("o"); }
                        s++;
                        execSqlcon(conn, sqltext);
                               
                    }
                    catch (Exception e)
                    {
                        // Errors whose message mentions ARITHABORT are ignored, and the next batch
                        // still runs.
                        if (!e.Message.ToUpper().Contains("ARITHABORT"))
                        {
                        // The excerpt starts at the second character of the batch; ci here is the
                        // line of the GO that ended it.
                        print("\nHiba történt a " + ci + " sorban.\n Script: " + ((sqltext.Length > 40) ? sqltext.Substring(1, 40) : sqltext) + " \n " + e.ToString());
                        System.Windows.MessageBox.Show("Hiba történt script futtatása során!");
                        return false;
                        }
                    }
                    sqltext = string.Empty;

                }
                else
                {
                    sqltext += line + "\n";
                }
                ci++;
            }

            return true;

        }
       
        /// <summary>
        /// Appends a line to the log box, keeps the caret and view at the end and forces a render
        /// so the text shows during long synchronous work.
        /// </summary>
        private void print(string s)
        {
            TBDebug.Text += s + "\r";
            TBDebug.Focus();
            TBDebug.CaretIndex = TBDebug.Text.Length;
            TBDebug.ScrollToEnd();
            this.Refresh();
        }
        /// <summary>
        /// Same as print but without the line break, for the progress marks.
        /// </summary>
        private void printplus(string s)
        {
            TBDebug.Text += s;
            TBDebug.Focus();
            TBDebug.CaretIndex = TBDebug.Text.Length;
            TBDebug.ScrollToEnd();
            this.Refresh();
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
