/*
 * Builds a PTR Excel export from a template and offers it as a download link. init stores the
 * ChangeDatabase and attaches execute to the ILBExecute button. Because MyDatabase lives only in
 * an instance field, init has to run on the same request that handles the click. execute picks the
 * file format, reads the Jaras connection and the list of connections, and takes the next
 * identifier from PTRHivatal. It then opens a PtrExcel and runs four table exports for each
 * connection row before closing the workbook and showing the result. Each step is logged to a text
 * file in the temp folder through debug.
 */
using Fuggvenyek;
using kozszolgalati.Classes;
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using pages.Kulso.PTRExport;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;


namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class PtrExportControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// This is the base name of the template; together with FILE_SABLON_EXT it gives
        /// sablon\ptr.xlsx or sablon\ptr.xls.
        /// </summary>
        private static readonly string FILE_SABLON_NAME = "ptr";
        /// <summary>
        /// This is the column of each ConnectionTable row that holds the connection string to
        /// export from.
        /// </summary>
        private static readonly string FIELD_CONNECTION = "Connection";
        private static readonly string LETOLTES_SZOVEG = "Amennyiben nem indulna el automatikusan a letöltés kattintson ide.";
        /// <summary>
        /// The extension is set again on every click from the dropdown, and it is used for both the
        /// template and the generated file.
        /// </summary>
        private string FILE_SABLON_EXT = "";
        // a Connection tábla, amelyből export kész Ptr-ben
        // ha nincs átadva, akkor a DB-ben értéke, minta a kiválasztott rekord
        private DataTable ConnectionTable;
       
        /// <summary>
        /// When true the generated file name has no UJ_ prefix; when false it starts with UJ_.
        /// </summary>
        private bool exporttipus;

        /// <summary>
        /// This is the path of the debug log file, and execute sets it before the first debug call.
        /// </summary>
        private string dpath;

        /// <summary>
        /// Clears the result text and the download link so a parent can reset the control.
        /// </summary>
        public void setAlapAllapot()
        {
            HLink.Text = "";
            LiteralEredmeny.Text = "";
        }
        /// <summary>
        /// The value is kept in ViewState so it survives postbacks, and it reads as an empty string
        /// when it has never been set.
        /// </summary>
        private string GeneratedFile
        {
            get
            {
                return (ViewState["GeneratedFile"] ?? String.Empty).ToString();
            }
            set
            {
                ViewState["GeneratedFile"] = value;
            }
        }

        private ChangeDatabase MyDatabase = null;
        private string JarasConnection = null;
        /// <summary>
        /// Reads AktualisAzonosito from the first PTRHivatal row through JarasConnection, with NULL
        /// read as 0. Any failure, such as no row, a value that will not parse or a connection
        /// error, is rethrown as one exception with a fixed message, so -2 is never returned.
        /// </summary>
        private int getAktualisAzonosito()
        {
            int ret = -2;
            try
            {
                ret = int.Parse(DBFuncs.getValueFromSqlCon<DataRowCollection>(
                    new SqlConnection(JarasConnection),
                    "select top 1 isnull(AktualisAzonosito,0) from PTRHivatal", null, null, true, null, 0)[0][0].ToString());
            }
            catch (Exception)
            {
                throw new Exception("PtrExportControl: Hiányzik az  adatsor a PTRHivatal táblából.");
            }

            return ret;
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // Only the first load clears the texts, so a result shown after a click is kept across
            // later postbacks.
            if (!IsPostBack)
            {
                LiteralEredmeny.Text = "";
                HLink.Text = "";
            }
        }
        /// <summary>
        /// a szülő control ebben végzi el a JarasConnection kiválasztását....
        /// </summary>
        /// <remarks>Ebben még maga a választást nem végzi el!</remarks>
        /// <param name="MyDatabase"></param>
        /// <param name="exporttipus"></param>
        public void init(ChangeDatabase MyDatabase, bool exporttipus)
        {
            this.MyDatabase = MyDatabase;
            ILBExecute.setEvent(execute);
            this.exporttipus = exporttipus;
        }
        private void execute(object sender, EventArgs e)
        {
            // Index 0 selects .xlsx; any other index selects .xls.
            if (DropDownListTech.SelectedIndex == 0)
                FILE_SABLON_EXT = ".xlsx";
            else
                FILE_SABLON_EXT = ".xls";

            // The timestamp becomes part of the debug file name under temp.
            string fileneve = string.Format("{0:yyyyMMdd_HHmmSS}", DateTime.Now);
            dpath = Request.PhysicalApplicationPath + "temp\\!ptrdebug" + fileneve + ".txt";
            // Any log already at this path is deleted so the run starts a new file.
            clearDebug();
            debug("-- INDUL --");

            // On a request where init was not called, MyDatabase and ConnectionTable are null, so
            // the code below shows the no-database message.
            if (MyDatabase != null)
            {
                // a Jaras Objektum connection string-je
                JarasConnection = MyDatabase.getJarasConnection(true);

                // a Connection táblában található via  JarasConnection
                // az egyes connection-ök, amelyekből ki kell exportálnml
                ConnectionTable = MyDatabase.getDatabase();
                debug("  MyDatabase != null");
                // Only the presence of the connection string is logged, not its value.
                debug("    JarasConnection:" + (MyDatabase.getJarasConnection(true) != null ? "***" : "null"));
                debug("    ConnectionTable.Rows.Count:" + ConnectionTable.Rows.Count.ToString());
            }
            if (ConnectionTable == null || ConnectionTable.Rows.Count == 0)
            {
                debug("  ConnectionTable == null || ConnectionTable.Rows.Count == 0");
                LiteralEredmeny.Text = "Nincs kiválasztva adatbázis.";
            }
            else
            {
                // A ConnectionTable with rows but no Jaras connection cannot be exported, so the
                // run stops with an exception.
                if (JarasConnection == null)
                {
                    debug("  JarasConnection == null");
                    throw new Exception("PtrExportControl: Hiányzik az init() meghívása.");
                }
                debug("  AktualisAzonosito kiolvasása");
                // AktualisAzonosito := AktualisAzonosito +1
                int AktualisAzonosito = getAktualisAzonosito() + 1;
                debug("     AktualisAzonosito:" + AktualisAzonosito.ToString());
                DateTime ExportDate = DateTime.Now;
                // itt adjuk vissza a létrehozott file nevét
                var file = FileStoreTemp.store(this.Page, 
                    string.Format(((exporttipus == true) ? "" : "UJ_")+"PTRExportalas_{0}",
                        StringFunctions.DateAndAgeFunctions.formatDateNow(false).Replace(".", "").Replace(":", "_").Replace(" ", "_")),
                    FILE_SABLON_EXT);
                debug("  file:" + file);
                debug("    OK!");
                // The result text and the link are set here already. If close fails, the catch
                // below clears them, and on success they are set again.
                LiteralEredmeny.Text = "Az állomány elkészült.";

                HLink.NavigateUrl = "~/" + FileStoreTemp.DIR_TEMP + "/" + file;
                HLink.Text = LETOLTES_SZOVEG;

                // minta file (excel 2007) elérési útja
                string templateFile = Request.PhysicalApplicationPath + "sablon\\" + FILE_SABLON_NAME + FILE_SABLON_EXT;
                debug("  sablon:" + templateFile);
                // The physical output path points to the same temp file that the download link
                // targets.
                string GeneratedXlFile =  Request.PhysicalApplicationPath + FileStoreTemp.DIR_TEMP + "\\" + file;
                debug("  GeneratedFile:" + GeneratedXlFile);
                debug("  excel = new PTRExport.PtrExcel(...) ...");
                PtrExcel excel = new PtrExcel(templateFile, GeneratedXlFile, ExportDate, AktualisAzonosito);
                debug("    OK");
                debug("  excel.open(JarasConnection)..");
                // The workbook is opened with the Jaras connection before any per-connection
                // export runs.
                excel.open(JarasConnection);
                debug("    OK!");
                // For each connection row, a SqlConnection is opened and disposed by using. The
                // four exports write into the same PtrExcel instance in a fixed order.
                foreach (DataRow _row in ConnectionTable.Rows)
                {
                    // a Connection tábla aktuális rekordjához tartozó connection stringgel
                    // létrehozzuk az SQL connection objektumot
                    debug("    using(SqlConnection): ***");
                    using (SqlConnection SQLDBConnection = new SqlConnection(_row[FIELD_CONNECTION].ToString()))
                    {
                        SQLDBConnection.Open();

                        debug("    excel.ExportUgyfelTable(..)");
                        excel.ExportUgyfelTable(SQLDBConnection);

                        debug("    excel.ExportUgyfelHianyosTable(..)");
                        excel.ExportUgyfelHianyosTable(SQLDBConnection);

                        debug("    excel.ExportEllatasTable(..)");
                        excel.ExportEllatasTable(SQLDBConnection);

                        debug("    excel.ExportRelacioTable(..)");
                        excel.ExportRelacioTable(SQLDBConnection);
                    }
                }
                debug("  excel.close(..) ... ");
                // Only a failure in close is caught here; it is logged, the link is cleared and a
                // failure text is shown. Exceptions from the export calls are not caught in this
                // method.
                try
                {
                    excel.close(JarasConnection);
                }
                catch (Exception exc)
                {
                    debug(exc.Message);
                    HLink.Text = "";
                    LiteralEredmeny.Text = "Az állomány elkészítése sikertelen.";
                    return;
                }

                
                debug("    OK!");

                LiteralEredmeny.Text = "Az állomány elkészült.";

                HLink.NavigateUrl = "~/" + FileStoreTemp.DIR_TEMP + "/" + file;
                HLink.Text = LETOLTES_SZOVEG;
                // Makes the result literal and the link visible once the file has been written.
                Fuggvenyek.Control_Functions.setControlsVisible(true,
                        LiteralEredmeny, HLink);
                debug("-- VEGE --");
            }
        }

        /// <summary>
        /// Creates the log file on the first message and appends to it afterwards, opening and
        /// closing the file for each line.
        /// </summary>
        public void debug(string msg)
        {
            if (!File.Exists(dpath))
            {
                using (StreamWriter sw = File.CreateText(dpath))
                {
                    sw.WriteLine(msg);
                }
            }
            else
            {
                using (StreamWriter sw = File.AppendText(dpath))
                {
                    sw.WriteLine(msg);
                }
            }
        }
        public void clearDebug()
        {
            // Check if file already exists. If yes, delete it.     
            if (File.Exists(dpath))
            {
                File.Delete(dpath);
            }
        }
    }
}
