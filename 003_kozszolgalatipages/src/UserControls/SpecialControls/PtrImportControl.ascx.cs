/*
 * A user control that saves an uploaded Excel workbook to the application's temp folder, reads it
 * with PTRExcelImport using the district connection from the ChangeDatabase given to init, and
 * then posts the read tables into every database listed in the connection table. Page_Load binds
 * execute to ILBExecute, and init must run before execute, since execute takes both the district
 * connection and the table of target connections from that object. The outcome, including
 * per-sheet counts of faulty rows, is written into LiteralEredmeny.
 */
using Fuggvenyek;
using kozszolgalati.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;
using pages.Kulso.PTRExport;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class PtrImportControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Column of each connection-table row that holds the connection string used to open the
        /// target database.
        /// </summary>
        private static readonly string FIELD_CONNECTION = "Connection";

        /// <summary>
        /// a Connection tábla, amelyből export kész Ptr-ben
        /// ha nincs átadva, akkor a DB-ben értéke, minta a kiválasztott rekord
        /// </summary>
        private DataTable ConnectionTable;
        /// <summary>
        /// a jaras connection, amelyen a job-ot végezzük
        /// </summary>
        private ChangeDatabase MyDatabase = null;
        private string JarasConnection = null;


        /// <summary>
        /// Lets the parent reset the control by hiding the previous result text.
        /// </summary>
        public void setAlapAllapot()
        {
            LiteralEredmeny.Visible = false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                LiteralEredmeny.Visible = false;
            }
            // Registered on every load, including postbacks, so execute stays bound when the
            // button event is raised.
            ILBExecute.setEvent(execute);
        }

        private void BtnUpload_Click(object sender, EventArgs e)
        {
            uploadFile();
        }
        /// <summary>
        /// a szülő control ebben végzi el a JarasConnection kiválasztását....
        /// </summary>
        /// <remarks>Ebben még maga a választást nem végzi el!</remarks>
        /// <param name="MyDatabase"></param>
        public void init(ChangeDatabase MyDatabase)
        {
            this.MyDatabase = MyDatabase;
        }
        /// <summary>
        /// Returns an empty string when no file was posted or its extension is not .xls or .xlsx.
        /// </summary>
        private string uploadFile()
        {
            string path = "";
            // Only the workbook types that PTRExcelImport reads are saved in the served temp folder.
            string name = FileUpLoad1.FileName.ToLower();
            if (FileUpLoad1.HasFile && (name.EndsWith(".xlsx") || name.EndsWith(".xls")))
            {
                // The file name is passed through buildCorrectFileName with "_" before it is
                // appended to the application's physical path and temp directory.
                path = Request.PhysicalApplicationPath +
                    FileStoreTemp.DIR_TEMP + @"\" + StringFunctions.buildCorrectFileName(FileUpLoad1.FileName, "_");
                FileUpLoad1.SaveAs(path);
            }
            return path;
        }
        private void execute(object sender, EventArgs e)
        {
            if (MyDatabase != null)
            {
                // a Jaras Objektum connection string-je
                JarasConnection = MyDatabase.getJarasConnection(true);

                // a Connection táblában található via  JarasConnection
                // az egyes connection-ök, amelyekből ki kell exportálnml
                ConnectionTable = MyDatabase.getDatabase();
            }
            // If init was never called, ConnectionTable stays null and only this message is shown,
            // without an exception.
            if (ConnectionTable == null || ConnectionTable.Rows.Count == 0)
            {
                LiteralEredmeny.Text = "Nincs kiválasztva adatbázis.";
                LiteralEredmeny.Visible = true;
            }
            else
            {
                // Reached only when rows exist but getJarasConnection(true) yielded null.
                if (JarasConnection == null)
                {
                    throw new Exception("PtrImportControl: Hiányzik az init() meghívása.");
                }

                // The workbook is read and stored once through the district connection and only
                // then posted to each target database.
                string path = uploadFile();
                PTRExcelImport import = new PTRExcelImport(path);
                import.open(JarasConnection);
                import.StoreTables();

                // The same import object is posted once per row, and each SqlConnection is
                // disposed before the next row is handled.
                foreach (DataRow _row in ConnectionTable.Rows)
                {
                    // a Connection tábla aktuális rekordjához tartozó connection stringgel
                    // létrehozzuk az SQL connection objektumot
                    using (SqlConnection SQLDBConnection = new SqlConnection(_row[FIELD_CONNECTION].ToString()))
                    {
                        SQLDBConnection.Open();
                        import.PostTables(SQLDBConnection);
                    }
                }

                // The result text is replaced, not appended, so an earlier run's message does not
                // remain.
                if (import.IsHibatlan)
                {
                    LiteralEredmeny.Text = "Az állomány importálása elkészült.<br/>" +
                                           "Az exportált állomány hibátlan volt, gratulálok.<br/>";
                }
                else
                {
                    LiteralEredmeny.Text = "Az állomány importálása elkészült.<br/>" +
                                           "Az exportált állományban hibák voltak!<br/>";
                    // {0} is the sheet name and {1} the count, so 3 faulty rows in the first sheet
                    // yield a line ending in ": 3 sor".
                    string msg = "Hibás sorok száma a \"{0}\" munkafüzetben: {1} sor<br/>";
                    // Counters map to XlsxSheets indexes 0 to 3 in this order, and sheets without
                    // errors add no line.
                    if (import.GetUgyfelHiba > 0)
                        LiteralEredmeny.Text += string.Format(msg, 
                            PtrExcel.XlsxSheets[0], import.GetUgyfelHiba);
                    if (import.GetUgyfelHianyosHiba > 0)
                        LiteralEredmeny.Text += string.Format(msg, 
                            PtrExcel.XlsxSheets[1], import.GetUgyfelHianyosHiba);
                    if (import.GetEllatasHiba > 0)
                        LiteralEredmeny.Text += string.Format(msg, 
                            PtrExcel.XlsxSheets[2], import.GetEllatasHiba);
                    if (import.GetRelacioHiba > 0)
                        LiteralEredmeny.Text += string.Format(msg, 
                            PtrExcel.XlsxSheets[3], import.GetRelacioHiba);
                }
                // Makes the result visible once the import has run, whether or not it found faulty
                // rows.
                Fuggvenyek.Control_Functions.setControlsVisible(true,
                                        LiteralEredmeny);
            }
        }
    }
}
