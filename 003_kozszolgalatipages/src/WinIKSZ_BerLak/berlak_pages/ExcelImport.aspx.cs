/*
 * Imports rental-housing spreadsheet data into SQL Server tables and splits imported applicant
 * names into person rows. On every request Page_Load wires the three buttons and makes sure the
 * title lookup table (`titulus`) is loaded, either from the per-module store or from SzeTitulus.
 * OnLevalogat reads the fixed berlak_import.xlsx row by row. It uses the `Adatok` table both to
 * pick sheet columns and to build the BerLakImport column list, then inserts one row per
 * spreadsheet row. OnEditData reads names already in BerLakImportIgenylo, splits them into
 * individual people, strips known titles via FindTitulus, and inserts BerLakImportIgenyloPerson
 * rows. `MyExcel` is shared state that NewExcelInstance must set before any handler opens a
 * workbook.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using static kozszolgalati.Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.Szoc;
using pages.Kulso.PTRExport;

namespace kozszolgalati.pages.WinIKSZ_BerLak.berlak_pages
{
    public partial class ExcelImport : Page
    {
        /// <summary>
        /// Result of FindTitulus: the matched title's ID and the name with that title text removed.
        /// When no title matches, TitulusID stays null and NameWithoutTitulus is the input
        /// unchanged.
        /// </summary>
        class Titulus
        {
            public string TitulusID { get; set; }
            public string NameWithoutTitulus { get; set; }
        }

       /// <summary>
       /// Assigned in Page_Load, which in Web Forms runs before postback button handlers, so every
       /// handler can use it without a null check.
       /// </summary>
       private Szoc.WinIKSZ MyMasterPage;
        /// <summary>
        /// Set by NewExcelInstance from the file extension; both import handlers call that before
        /// `open`, and ErtekekOsszepakolasa takes its workbook as a parameter instead.
        /// </summary>
        private IExcelTechnology MyExcel;
        /// <summary>
        /// Rows of MEGNEVEZES and ID from SzeTitulus, sorted by MEGNEVEZES; FindTitulus depends on
        /// it being filled by Page_Load before OnEditData runs.
        /// </summary>
        private DataTable titulus = null;

        /// <summary>
        /// Fixed path under the application's temp folder; because it ends in .xlsx,
        /// NewExcelInstance picks EPPlusBase for it.
        /// </summary>
        private string ImportFile
        {
            get
            {
                return Page.Request.PhysicalApplicationPath + @"temp\berlak_import.xlsx";
            }
            
        }
        /// <summary>
        /// Also ends in .xlsx, so it too is opened through EPPlusBase.
        /// </summary>
        private string ImportFileIgenylok
        {
            get
            {
                return Page.Request.PhysicalApplicationPath + @"temp\Palyazok.xlsx";
            }

        }


        /// <summary>
        /// Each row is target column name, maximum length, and flags. Row position i is both the
        /// position in the INSERT column list and the 0-based sheet column index read, so adding or
        /// removing a row shifts every later column. For example, KamuM at index 12 reads sheet
        /// column 12, shown as letter M in error messages. Flags here are empty or "D", which marks
        /// a date column.
        /// </summary>
        private string[,] Adatok = new string[,]
        {
            {"Cim",          "100",                     ""},
            {"Kezelo",          "50",                     ""},
            {"KikForAzon",          "50",                     ""},
            {"Berlo", "100",""},
            {"Elerhetosege",         "100",                     ""},
            {"LevCim",         "200",                     ""},
            {"BerlokijelolesiJog",          "100",                     ""},
            {"LakasJellege",          "50",                     ""},
            {"Komfort",          "50",                     ""},
            {"Ovezet",          "50",                     ""},
            {"Hrsz",          "50",                     ""},
            {"Alapterulet",          "10",                     ""},
            {"KamuM",          "200",                     ""},
            {"KamuN",          "200",                     ""},
            {"Allapot",          "50",                     ""},
            {"MiotaBerlo",          "50","D"},
            {"SzerzodesLejarat",          "50",                     ""},
            {"Megjegyzes",          "200",                     ""},
            {"LakberAugIg",         "10",                     ""},
            {"BefizLejarat",          "50",                     ""},
            {"Ev",          "10",                     ""},
            {"Ho",          "10",                     ""},
            {"nap",          "10",                     ""},
            {"Ertekesites",          "50",                     ""},
            {"BerlemenyEllenorzes",         "50","D"},
            {"EnergetikaiTanusitvany",         "50",                     ""},
            {"Rendelet",          "10",                     ""},
            {"LakberAugtol",          "10",                     ""},
            {"AlapLakber",          "10",                     ""},
            {"FutesKorszerusites",          "10",                     ""},
            {"HoszigeteltLakasok",          "10",                     ""},
            {"HoszigeteltFutesesLak",          "10",                     ""},
            {"OtEmeletNincsLift",          "10",                     ""},
            {"OsszeMod",          "10",                     ""},
            {"LaberModsitasokkal",          "10",                     ""},
            {"Lift",          "10",                     ""},
            {"LiftDij",          "10",                     ""},
            {"BerletiDij",          "10",                     ""},
            {"EloIrtOvadek",          "10",                     ""},
            {"BefizetettOvadek",          "10",                     ""},
            {"Ev2",          "10",                     ""},
            {"Ho2",          "10",                     ""},
            {"Nap2",          "10",                     ""},
            {"Reszletfizetes",          "100",                     ""},
            {"KozosKepv",          "100",                     ""},
            {"HatarozatSzam",          "100",                     ""},
            {"Foldkonyv",          "50",                     ""},
            {"Eszmeihanyad",          "50",                     ""},
            {"Alapterulet2",          "50",                     ""},
            {"igennem",          "10",                     ""},
            {"hatarozat",          "200",                     ""},
            {"ftmketto",          "10",                     ""},
            {"ftho",          "10",                     ""},
            {"igennem2",          "10",                     ""},
            {"hat2",         "200",                     ""},
            {"ftmketto2",          "10",                     ""},
            {"ftho2",          "10",                     ""},
            {"Takaritas",          "10",                     ""},
            {"Kepviseloidij",          "10",                     ""},
            {"Biztositas",          "20",                     ""},
            {"Szemetszallitas",          "50",                     ""},
            {"LTp",          "50",                     ""},
            {"Hitelothon",          "50",                     ""},
            {"HitelothonIdo",          "50",                     ""},
            {"OsszKozos",          "50",                     ""},
            {"KozosBerlo",          "50",                     ""},
            {"KozosKikfor",          "50",                     ""},
            {"KamuBP",          "100",                     ""},
            {"KamuBR",          "100",                     ""},
            {"KamuBS",          "100",                     ""},
            {"KamuBT",          "100",                     ""},
            {"KamuBU",          "100",                     ""},
            {"KamuBPuff",          "100",                     ""},
            {"Hidegviz",          "50",                     ""},
            {"Melegviz",          "50",                     ""},
            {"Futes",          "50",                     ""},
            {"Gaz",          "50",                     ""},
            {"Villany",          "50",                     ""},
            {"Szemet",          "50",                     ""},
            {"AramMero",          "50",                     ""},
            {"GazMero",          "50",                     ""},
            {"HidegVizMero",          "50",                     ""},
            {"MelegvizMero",          "50",                     ""},
            {"KamuCF",          "100",                     ""},
            {"KamuCG",          "100",                     ""},
            {"KamuCH",          "100",                     ""},
            {"MuszFelnt",          "50",                     ""},
            {"GazMuszFel",          "50",                     ""},
            {"IngatlanTerulet",          "50",                     ""},
            {"FutesModja",          "50",                     ""},
            {"MelegvizVetelezes",          "50",                     ""},
            {"SzobakSZama",          "50",                     ""},
            {"SzobakTerulete",          "50",                     ""},
            {"FelszobakSzama",          "50",                     ""},
            {"FelszobakTerulete",          "50",                     ""},
            {"Eloter",          "50",                     ""},
            {"EloterTerulete",          "50",                     ""},
            {"Konyha",          "50",                     ""},
            {"KonyhaTerulet",          "50",                     ""},
            {"Furoszoba",          "50",                     ""},
            {"FurdoszobaTerulet",          "50",                     ""},
            {"Wc",          "50",                     ""},
            {"WcTerulet",          "50",                     ""},
            {"FolyosoTerulet",          "50",                     ""},
            {"Kamra",          "50",                     ""},
            {"KamraTerulet",          "50",                     ""},
            {"IngatlanAzon_DC",          "50",         ""},
            {"BerbeadasJogcim_DD",       "50",          ""},
		    {"SzulHely_DE",        "100",           ""},	
			{"SzulIDo_DF",        "50",           "D"},
			{"AnyjaNeve_DG",     "100",           ""},
			{"AllandoLakcim_DH",  "200",           ""},
			{"LevelezesiCim_DI",  "200",           ""},
			{"Foglalkozas_DJ",  "100",           ""},
			{"Munkahely_DK",      "100",           ""},
			{"MunkaviszonyKezdete_DL",  "50",    "D"},
			{"Jovedelem_DM",          "50",           ""},
			{"CsalAllapot_DN",          "50",           ""},
			{"GyerSzam_DO",        "10",           ""},
			{"Email_DP",        "50",           ""},
            {"EnerTAn_DQ",          "50",           "D"},
            {"Enertan_DR",          "50",           ""},
        };

        
    /// <summary>
    /// Same three-part shape as Adatok (name, length, flags), with no flags set, so every value is
    /// read as plain text and only truncated.
    /// </summary>
    private string[,] AdatokSzoc = new string[,]
        {
 
{"Nev",         "100",                     ""},
{"Sorszam",        "5",                     ""},
{"Szulido",       "4",                     ""},
{"Cim",         "100",                     ""},
{"Intezkedes",        "500",                     ""},
{"Egyuttkoltozok",          "2",                     ""},
{"Gyermekszam",         "3",                     ""},
{"Verseny",         "3",                     ""},
{"TartosBeteg",         "3",                     ""},
{"AllamiGondozott",         "3",                     ""},
{"LakhatasK",         "3",                     ""},
{"Zsufolt",         "3",                     ""},
{"Romos",         "3",                     ""},
{"EgykeresoreTobbEltartott",         "3",                     ""},
{"TobbAlkalommalSzerepel",         "3",                     ""},
{"JovedelmiViszony",         "3",                     ""},
        };
        
      /// <summary>
      /// Same shape as Adatok; identical to AdatokSzoba except that Pont allows 3 characters
      /// instead of 2.
      /// </summary>
      private string[,] AdatokNyugd = new string[,]
        {
            {"Ev",                     "4",               ""},
            {"Ho",                     "2",               ""},
            {"Nap",                     "2",               ""},
            {"Nev",                     "100",               ""},
            {"Munkahely",                     "100",               ""},
            {"Tamogato",                     "100",               ""},
            {"Pont",                     "3",               ""},
            {"Megjegyzes",                     "500",               ""},
            {"Elhelyezkedes",                     "100",               ""},
            {"Szobaszam",                     "100",               ""},
        };
        
        
        /// <summary>
        /// Same shape as AdatokNyugd; Pont is limited to 2 characters here.
        /// </summary>
        private string[,] AdatokSzoba = new string[,]
        {
            {"Ev",                     "4",               ""},
            {"Ho",                     "2",               ""},
            {"Nap",                     "2",               ""},
            {"Nev",                     "100",               ""},
            {"Munkahely",                     "100",               ""},
            {"Tamogato",                     "100",               ""},
            {"Pont",                     "2",               ""},
            {"Megjegyzes",                     "500",               ""},
            {"Elhelyezkedes",                     "100",               ""},
            {"Szobaszam",                     "100",               ""},
        };


        /// <summary>
        /// Runs on every request, including postbacks, before the button click handlers fire.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)Page.Master;
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.getMasterControl().showButtons(false);
            ScriptManager scriptmanager = ((KSZH_Future)MyMasterPage.Master).MyToolkitScriptManager as ScriptManager;
            // AsyncPostBackTimeout is in seconds, so 150000 is roughly 41 hours; a long row-by-row
            // import inside an async postback is not cut off at the ScriptManager's 90-second
            // default.
            scriptmanager.AsyncPostBackTimeout = 150000;
            // Handlers are attached on every request, not only the first, because code-attached
            // event wiring does not survive between requests and a click would otherwise not reach
            // its handler.
            ButtonExport.setEvent(new System.EventHandler(OnLevalogat));
            ButtonExportIgenylo.setEvent(new System.EventHandler(OnImportIgenylo));
            ButtonUgyfelGeneral.setEvent(new System.EventHandler(OnEditData));

            // Looks up the cached title table keyed by the module ID; a null result means nothing
            // is stored yet for this module.
            titulus = ServerVariables.Store.getLocalParams<DataTable>(Page, null, MyMasterPage.getModulID().ToString());
            // Reloads on the first GET and also on any postback where the cache came back empty,
            // so `titulus` is non-null for later handlers.
            if (!IsPostBack || titulus == null)
            {
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    if (!conn.State.Equals(ConnectionState.Open))
                    {
                        conn.Open();
                    }

                    dataSourceCharge(conn);

                }

            }


        }

        /// <summary>
        /// Queries all titles sorted by MEGNEVEZES and stores them under the module ID, so later
        /// postbacks reuse them instead of querying again. It also assigns the field so the current
        /// request can use the table immediately.
        /// </summary>
        private void dataSourceCharge(SqlConnection con)
        {

            DataTable dataSource = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                con, "SELECT MEGNEVEZES,ID FROM SzeTitulus ORDER BY MEGNEVEZES");

            ServerVariables.Store.storeLocalParams(Page, null, MyMasterPage.getModulID().ToString(), dataSource);
            titulus = dataSource;
        }

        /// <summary>
        /// Finds titles by case-insensitive substring test. A row matches when its uppercased
        /// MEGNEVEZES occurs anywhere in the uppercased name, so several titles can match one name.
        /// </summary>
        private Titulus FindTitulus(string name)
        {
            EnumerableRowCollection<DataRow> titulusRow = titulus.AsEnumerable().Where(item =>
                name.ToUpper().IndexOf(item["MEGNEVEZES"].ToString().ToUpper()) > -1);

            // With no match, the returned object keeps TitulusID null; the caller then writes SQL
            // NULL for the title.
            if (titulusRow != null && titulusRow.Count() > 0)
            {
                // The ID comes from the last matching row and the stripped text from the first.
                // Because rows are sorted by MEGNEVEZES, these are the alphabetically last and
                // first matches; with a single match they are the same row. After removal, runs of
                // spaces are collapsed and the result is trimmed.
                return  new Titulus()
                {
                    TitulusID = titulusRow.Last()["ID"].ToString(),
                    NameWithoutTitulus = name.ReplaceAny(titulusRow.First()["MEGNEVEZES"].ToString(), "").ReplaceMultipleSpaces().Trim()
                };

            }
            else
                return new Titulus() {NameWithoutTitulus = name};
        }

        /// <summary>
        /// Imports berlak_import.xlsx into BerLakImport. One INSERT … SELECT TOP 1 of quoted
        /// literals is executed per spreadsheet row, row errors are collected in `hibak`, and at
        /// the end the completion message and any errors are shown.
        /// </summary>
        public void OnLevalogat(object sender, EventArgs e)
        {
            string hibak = string.Empty;
            if (String.IsNullOrEmpty(ImportFile))
            {
                MyMasterPage.setLBLMessage("Nincs Excel file! ");
                return;
            }

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                {
                    conn.Open();
                }

                // The order is required: NewExcelInstance picks the reader, then the workbook is
                // opened, then the first sheet is selected so that getCell has a sheet to read.
                NewExcelInstance(ImportFile);
                MyExcel.open(ImportFile);
                MyExcel.openWorkSheetByIndex(0);

                // Reading starts at row index 4 as passed to getCell; rows before it are never
                // read.
                int RowXLS = 4;
                // The column list comes from Adatok column 0 in order, giving e.g. "INSERT INTO
                // BerLakImport (Cim,Kezelo,…,Enertan_DR ) SELECT TOP 1 " after the trailing comma
                // is trimmed.
                string insert = "INSERT INTO BerLakImport (";
                for (int i = 0; i < Adatok.GetLength(0); i++)
                {
                    insert += Adatok[i, 0];
                    insert += ",";
                }
                insert = string.Format("{0} ) SELECT TOP 1 ", insert.TrimEnd(','));
                string ertek = string.Empty;
                // The loop ends at the first row whose columns 0, 1 and 2 are all blank; 9000000
                // is only an upper bound on the row index.
                while (RowXLS < 9000000)
                {
                    String tempsql = insert;
                   
                    if (string.IsNullOrWhiteSpace(MyExcel.getCell(RowXLS, 2)) &&
                        string.IsNullOrWhiteSpace(MyExcel.getCell(RowXLS, 0)) &&
                        string.IsNullOrWhiteSpace(MyExcel.getCell(RowXLS, 1)))
                    {
                        break;
                    }

                    for (int i = 0; i < Adatok.GetLength(0); i++)
                    {

                        // For date columns on the EPPlus reader, the formatted date is tried
                        // first. If that throws, the raw cell text is used; if that also throws,
                        // an error naming the row and column letter is recorded.
                        if (MyExcel is EPPlusBase && Adatok[i, 2].Contains("D"))
                        {
                            try
                            {
                                 ertek = MyExcel.getCellAsDateString(RowXLS, i);
                            }
                            catch (Exception xc)
                            {
                                try
                                {
                                    ertek = MyExcel.getCell(RowXLS, i);
                                }
                                catch (Exception xcc)
                                {
                                    hibak += " Hibás a dátumformátum:  SOR:" + RowXLS.ToString() + " ,  OSZLOP:" + IExcelTechnologyConsts.XlsxColumns[i] + "       " + "\r\n";
                                }
                            }
                        }
                        else
                        {
                            // Non-date columns, and every column on the NPOI reader, are read as
                            // text with leading and trailing spaces removed (spaces only, not
                            // other whitespace).
                            ertek = MyExcel.getCell(RowXLS, i).TrimStart(' ').TrimEnd(' ');
                        }
                        

                        // Flagged columns get all inner spaces removed, so a value like "1 234"
                        // becomes "1234"; unflagged text keeps its inner spaces.
                        if (!Adatok[i, 2].Equals(string.Empty) )
                        {
                            ertek = ertek.Replace(" ",
                                string.Empty); // A számformátumban nem szabad szóköz (ezer esetleg) ; ennek kivétele


                            //ha üres akkor  0 az érték ezt ki kell cserélni.
                            try
                            {
                                // For an "I"-flagged column that read as empty, the integer value
                                // is read and its separators stripped. A resulting "0" is turned
                                // back into empty unless the flags also contain "0". If the
                                // integer read throws, the raw cell text is used instead.
                                if (ertek.Equals(string.Empty) && Adatok[i, 2].Contains("I"))
                                {
                                    ertek = MyExcel.getCellAsInt(RowXLS, i).ToString().Replace(".", "").Replace(",","");
                                    if (ertek.Equals("0") && !Adatok[i, 2].Contains("0"))
                                    {
                                        ertek = string.Empty;
                                    }
                                }
                            }
                            catch (Exception x)
                            {
                                ertek = MyExcel.getCell(RowXLS, i);
                            }

                            try
                            {
                                // On the NPOI reader, an empty date column gets a second attempt
                                // through getCellAsDateString; if that throws, a date-format error
                                // naming the row and column letter is recorded.
                                if (!(MyExcel is EPPlusBase) && ertek.Equals(string.Empty) && Adatok[i, 2].Contains("D"))
                                {
                                    try
                                    {
                                        ertek = MyExcel.getCellAsDateString(RowXLS, i);


                                    }
                                    catch (Exception xc)
                                    {
                                        hibak += " Hibás a dátumformátum:  SOR:" + RowXLS.ToString() + " ,  OSZLOP:" + IExcelTechnologyConsts.XlsxColumns[i] + "       " + "\r\n";
                                    }
                                }
                            }
                            catch (Exception ex2)
                            {

                            }
                        }

                                 
                                // Cuts the value to the maximum length in Adatok column 1; that
                                // entry must be a valid integer or int.Parse throws and aborts the
                                // import.
                                ertek = Fuggvenyek.StringFunctions.SubString(ertek, int.Parse(Adatok[i, 1]));
                        
                        // Dates starting 9999.12.31 or 1900.01.01 are stored as empty strings
                        // rather than as those values.
                        if (Adatok[i, 2].Contains("D") && ertek.StartsWith("9999.12.31"))
                        {
                            ertek = string.Empty;
                        }


                        if (Adatok[i, 2].Contains("D") && ertek.StartsWith("1900.01.01"))
                        {
                            ertek = string.Empty;
                        }

                       

                        // Every value, numbers and dates included, is written as a quoted string
                        // literal, with single quotes doubled so that a value like O'B becomes
                        // 'O''B'.
                        tempsql = tempsql + "'" + (ertek ?? string.Empty).Replace("'", "''") + "'";
                        tempsql += ",";

                    }

                    tempsql = tempsql.TrimEnd(',');
                    try
                    {
                        // Each row runs in its own BEGIN/COMMIT. A failing row is logged with its
                        // row index and message and the loop moves on, so earlier committed rows
                        // stay in the table.
                        string sqlCommand = "\r\n" + "  BEGIN TRAN;" + tempsql + " \r\n" + "COMMIT TRAN; ";
                        DBFuncs.execSqlcon(conn, sqlCommand, Page);
                    }
                    catch (Exception q)
                    {
                        // Line breaks in the SQL error message become <br /> so the error shows on
                        // separate lines in the message label.
                        hibak += "  " + RowXLS.ToString() + "  , " + q.Message.Replace("\r\n", "<br />");
                    }

                    RowXLS++;
                }


                Adatok = null;
                insert = null;


               

                // The sheet is closed before the workbook, mirroring the open order.
                MyExcel.closeWorkSheet();
                MyExcel.close(ImportFile);
                MyMasterPage.setLBLMessage("Az exportálás kész. ");
        }



        // The errors are added to the label's current text, which at this point follows the
        // completion message set just above.
        if (!string.IsNullOrEmpty(hibak))
                {
                    MyMasterPage.getLBLMessage().Text += hibak;
                }

        }

        /// <summary>
        /// Creates a reader for Palyazok.xlsx, opens and closes it, and sets the completion
        /// message; no worksheet is selected or read in between.
        /// </summary>
        public void OnImportIgenylo(object sender, EventArgs e)
        {
            string hibak = string.Empty;
            if (String.IsNullOrEmpty(ImportFileIgenylok))
            {
                MyMasterPage.setLBLMessage("Nincs Excel file! ");
                return;
            }

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                {
                    conn.Open();
                }

                NewExcelInstance(ImportFileIgenylok);
                MyExcel.open(ImportFileIgenylok);


                MyExcel.close(ImportFileIgenylok);
                MyMasterPage.setLBLMessage("Az exportálás kész. ");
            }



            if (!string.IsNullOrEmpty(hibak))
            {
                MyMasterPage.getLBLMessage().Text += hibak;
            }

        }

        /// <summary>
        /// Builds the comma-separated, quoted value list for one spreadsheet row, using the same
        /// per-cell rules as OnLevalogat. The caller passes any column table shaped like Adatok
        /// (name, length, flags) and an opened workbook. Date-format errors come back through
        /// `Hibak`, which is reset on entry.
        /// </summary>
        private static string ErtekekOsszepakolasa(int RowXLS, out string Hibak, string[,] MyAdatok, IExcelTechnology myExcel)
        {
            Hibak = "";
            string sor = "";

            for (int i = 0; i < MyAdatok.GetLength(0); i++)
            {
                // `ertek` starts empty for each column, so if both date reads throw, that column
                // is written as an empty string.
                string  ertek = string.Empty;
                
                if (myExcel is EPPlusBase && MyAdatok[i, 2].Contains("D"))
                {
                    try
                    {
                        ertek = myExcel.getCellAsDateString(RowXLS, i);
                    }
                    catch (Exception xc)
                    {
                        try
                        {
                            ertek = myExcel.getCell(RowXLS, i);
                        }
                        catch (Exception xcc)
                        {
                            Hibak += " Hibás a dátumformátum:  SOR:" + RowXLS.ToString() + " ,  OSZLOP:" + IExcelTechnologyConsts.XlsxColumns[i] + "       " + "\r\n";
                        }
                    }
                }
                else
                {
                    // Unflagged columns and all NPOI reads are text trimmed of leading and
                    // trailing spaces.
                    ertek = myExcel.getCell(RowXLS, i).TrimStart(' ').TrimEnd(' ');
                }


                // Flagged columns lose all inner spaces before any integer or date handling.
                if (!MyAdatok[i, 2].Equals(string.Empty))
                {
                    ertek = ertek.Replace(" ",
                        string.Empty); // A számformátumban nem szabad szóköz (ezer esetleg) ; ennek kivétele


                    //ha üres akkor  0 az érték ezt ki kell cserélni.
                    try
                    {
                        // An empty "I" column falls back to the integer read. A resulting zero
                        // becomes empty unless the flags include "0"; if the read throws, the raw
                        // text is used.
                        if (ertek.Equals(string.Empty) && MyAdatok[i, 2].Contains("I"))
                        {
                            ertek = myExcel.getCellAsInt(RowXLS, i).ToString().Replace(".", "").Replace(",", "");
                            if (ertek.Equals("0") && !MyAdatok[i, 2].Contains("0"))
                            {
                                ertek = string.Empty;
                            }
                        }
                    }
                    catch (Exception x)
                    {
                        ertek = myExcel.getCell(RowXLS, i);
                    }

                    try
                    {
                        // Only the NPOI reader gets this retry for an empty date column; EPPlus
                        // dates were already handled above.
                        if (!(myExcel is EPPlusBase) && ertek.Equals(string.Empty) && MyAdatok[i, 2].Contains("D"))
                        {
                            try
                            {
                                ertek = myExcel.getCellAsDateString(RowXLS, i);


                            }
                            catch (Exception xc)
                            {
                                Hibak += " Hibás a dátumformátum:  SOR:" + RowXLS.ToString() + " ,  OSZLOP:" + IExcelTechnologyConsts.XlsxColumns[i] + "       " + "\r\n";
                            }
                        }
                    }
                    catch (Exception ex2)
                    {

                    }
                }


                // Truncates to the length in column 1 of the passed table; a non-numeric length
                // makes int.Parse throw out of this method.
                ertek = Fuggvenyek.StringFunctions.SubString(ertek, int.Parse(MyAdatok[i, 1]));

                // The two sentinel dates are blanked exactly as in OnLevalogat.
                if (MyAdatok[i, 2].Contains("D") && ertek.StartsWith("9999.12.31"))
                {
                    ertek = string.Empty;
                }


                if (MyAdatok[i, 2].Contains("D") && ertek.StartsWith("1900.01.01"))
                {
                    ertek = string.Empty;
                }



                // Single quotes are doubled so the value stays a valid SQL string literal.
                sor = sor + "'" + (ertek ?? string.Empty).Replace("'", "''") + "'";
                sor += ",";

            }

            // With no columns the result is an empty string; otherwise it has exactly one quoted
            // value per table row.
            sor = sor.TrimEnd(',');
            return sor;

        }

        /// <summary>
        /// Splits each name string in BerLakImportIgenylo into individual people and inserts one
        /// BerLakImportIgenyloPerson row per person, with a title ID where FindTitulus finds one.
        /// </summary>
        public void OnEditData(object sender, EventArgs e)
        {
           

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                {
                    conn.Open();
                }

                // The SQL REPLACE turns every " és " separator into a comma, so "A B és C D"
                // arrives as "A B,C D" and splits into two people.
                string selectData=string.Format(@"SELECT ID,REPLACE(Nev,' és ',',') AS Berlo FROM BerLakImportIgenylo");

                DataTable alldata = DBFuncs.getValueFromSqlCon<DataTable>(conn, selectData);

                    foreach (DataRow row in alldata.Rows)
                    {
                       
                        string strPersons = row["Berlo"].ToString();
                        if (strPersons.Length > 0)
                        {
                            
                            // Each comma-separated piece is one person; all of a row's people go
                            // into one INSERT built from UNION SELECTs.
                            var persons =   strPersons.Split(',');
                                string updateValues =string.Format(@"INSERT INTO BerLakImportIgenyloPerson (VezNev,UtoNev,Elsodleges,ImportID,TitulusID)");
                                // Only the first non-blank person of each row gets Elsodleges = 1;
                                // it is cleared after that person is added.
                                bool vezeteknev = true;
                                string update1 ="";
                                foreach (string person in persons)
                                {
                                string strupdate = person.Trim();
                                // Blank pieces, e.g. from ",," or a trailing comma, are skipped
                                // and do not use up the Elsodleges = 1 slot.
                                if (strupdate == "") continue;
                                string reverseStr= strupdate.Reverse();
                                
                                // Working on the reversed text, the last word of the name becomes
                                // the surname, and everything before it goes on to the title
                                // check. A name with no space is taken whole as the surname.
                                int spaceIndex = reverseStr.IndexOf(' ');
                                // When there is no space, `spaceIndex` equals the length, so the
                                // following Substring(spaceIndex) gives an empty leading part.
                                if (spaceIndex < 0) spaceIndex = reverseStr.Length;
                                string VezetekNev = reverseStr.Substring(0, spaceIndex).Trim().Reverse().Capitalize().QuotedStr();
                                string tituluslessName = reverseStr.Substring(spaceIndex).Trim().Reverse();
                                // The literal text null is inserted unquoted, so a person with no
                                // matched title gets SQL NULL for TitulusID.
                                string titulus = "null";
                                Titulus t = FindTitulus(tituluslessName);
                                if(   t != null && t.NameWithoutTitulus != null) tituluslessName = t.NameWithoutTitulus;
                                if (t != null && t.TitulusID != null)  titulus = t.TitulusID;
                                // Column order follows the INSERT header: the leading words (after
                                // title removal) go to VezNev and the last word to UtoNev. For "A
                                // B" this gives VezNev 'A' and UtoNev 'B', then Elsodleges, the
                                // source row ID, and the title ID.
                                update1 += string.Format(" UNION SELECT {0},{1},{2},{3},{4}", tituluslessName.QuotedStr(), VezetekNev, vezeteknev ? "1" : "0", row["ID"].ToString(), titulus);
                                
                                vezeteknev = false;
                            }

                            // `update1` starts with " UNION SELECT", and TrimStart is applied to
                            // that prefix before it is appended under the INSERT header; the whole
                            // row's people are inserted in one statement.
                            DBFuncs.execSqlcon(conn, updateValues + Environment.NewLine + update1.TrimStart("UNION "), Page);
                        }
                    }

            }

    }


        /// <summary>
        /// Chooses the workbook reader from the file extension: .xlsx gets EPPlusBase and .xls gets
        /// NPOIBase. Any other extension throws before MyExcel is replaced.
        /// </summary>
        private void NewExcelInstance(string import)
        {
            
            if (import.EndsWith(".xlsx"))
            {
                MyExcel = new EPPlusBase();
            }
            else if (import.EndsWith(".xls"))
            {
                MyExcel = new NPOIBase();
            }
            else
                throw new Exception("A kiválasztott fájl nem excel fájl.");
        }

    }
}
