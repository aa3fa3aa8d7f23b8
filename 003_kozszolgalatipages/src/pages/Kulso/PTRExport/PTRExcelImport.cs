/*
 * Reads a returned four-sheet workbook of client, incomplete-client, care and relation rows, and
 * marks the matching database rows as exported. open picks an Excel reader from the file name and
 * loads the export identifier from PTRHivatal, StoreTables then copies each sheet's rows whose
 * status starts with "OK" into a list, and PostTables writes those lists back. The calls must run
 * in that order, since the lists and identifier are set by the earlier steps. Every post method
 * stamps matched rows with the identifier and the import timestamp, then deletes rows of that
 * table still lacking an identifier.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace pages.Kulso.PTRExport
{
    public class PTRExcelImport
    {
        /// <summary>
        /// Path of the workbook; its extension alone chooses the reader in open.
        /// </summary>
        private string FromFile;
        /// <summary>
        /// Export identifier read from PTRHivatal in open and written into ExportAzonosito of every
        /// matched row.
        /// </summary>
        private int AktualisAzonosito;
        private IExcelTechnology MyExcel;
        /// <summary>
        /// Current worksheet row, shared by the four Store methods and reset by each before it
        /// scans.
        /// </summary>
        private int Cursor;
        /// <summary>
        /// Timestamp taken once in the constructor, so every row stamped by one import carries the
        /// same SikeresFeltoltesDatuma.
        /// </summary>
        private string ma;
        private List<string[]> UgyfelTable;
        private List<string[]> EllatasTable;
        private List<string[]> UgyfelHianyosTable;
        private List<string[]> RelacioTable;


        /// <summary>
        /// Number of client rows rejected by status or by an unparsable TAJ; the four counters only
        /// grow, so a second StoreTables call adds to the first run's totals.
        /// </summary>
        public int GetUgyfelHiba
        {
            get
            {
                return UgyfelHiba;
            }
        }
        public int GetUgyfelHianyosHiba
        {
            get
            {
                return UgyfelHianyosHiba;
            }
        }
        public int GetEllatasHiba
        {
            get
            {
                return EllatasHiba;
            }
        }
        public int GetRelacioHiba
        {
            get
            {
                return RelacioHiba;
            }
        }
        public bool IsHibatlan
        {
            get
            {
                // This is true only when all four sheets had no rejected rows. Accepted client
                // rows with an unparsable TAJ count as rejected.
                return GetUgyfelHiba + GetUgyfelHianyosHiba + GetEllatasHiba + GetRelacioHiba == 0;
            }
        }

        public IExcelTechnology GetMyExcel
        {
            get
            {
                return MyExcel;
            }
        }

        private int UgyfelHiba = 0;
        private int UgyfelHianyosHiba = 0;
        private int EllatasHiba = 0;
        private int RelacioHiba = 0;

        public PTRExcelImport(string FromFile)
        {
            this.FromFile = FromFile;
            ma = $"{System.DateTime.Now:yyyy.MM.dd HH:mm:ss.000}";
        }

        /// <summary>
        /// A name containing ".xlsx" gets the EPPlus reader and any other name gets NPOI; a
        /// PTRHivatal table with no rows makes Rows[0] throw before the workbook is opened, and a
        /// null identifier becomes 0.
        /// </summary>
        public void open(string mainconnstring)
        {
            if (FromFile.Contains(".xlsx"))
            {
                MyExcel = new EPPlusBase();
            }
            else
            {
                MyExcel = new NPOIBase();
            }
            using (SqlConnection conn = new SqlConnection(PtrExcel.RepairConnectionString(mainconnstring)))
            {
                conn.Open();
                using (SqlCommand cmd = new SqlCommand("select top 1 isnull(AktualisAzonosito,0) from PTRHivatal", conn))
                {
                    DataSet ds = new DataSet();
                    new SqlDataAdapter(cmd).Fill(ds);
                    AktualisAzonosito = int.Parse(ds.Tables[0].Rows[0][0].ToString());
                }
            }
            MyExcel.open(FromFile);
        }

        /// <summary>
        /// Sheets are read in a fixed order, each into its own list, and each sets Cursor before
        /// using it.
        /// </summary>
        public void StoreTables()
        {
            StoreUgyfelTable();
            StoreUgyfelHianyosTable();
            StoreEllatasTable();
            StoreRelacioTable();
        }

        private void StoreUgyfelTable()
        {
            MyExcel.openWorkSheetByName(PtrExcel.XlsxSheets[0]);
            MyExcel.openWorkSheetByIndex(0);
            UgyfelTable = new List<string[]>();

            // Data starts at row 4 and the scan stops at the first row whose column 3 cell is
            // blank after trimming.
            Cursor = 4;
            int colStatusz2 = IExcelTechnologyConsts.getIndex("BI");
            int colTaj = IExcelTechnologyConsts.getIndex("C");
            while (!string.IsNullOrWhiteSpace(MyExcel.getCell(Cursor, 3).Trim()))
            {
                if (MyExcel.getCell(Cursor, colStatusz2).StartsWith(OK_STATUSZ))
                {
                    // Dashes are removed before parsing and the stripped text is what gets stored,
                    // e.g. "123-456-789" becomes "123456789", which parses and is later matched
                    // against PTRUgyfel.TAJ.
                    string taj = MyExcel.getCell(Cursor, 0).Trim().Replace("-", "");
                    try
                    {
                        // Accepted rows whose TAJ does not parse as an int are skipped and
                        // counted as errors.
                        int tajValue = int.Parse(taj);
                        UgyfelTable.Add(new string[] {
                            taj
                    });
                    }
                    catch (Exception) { UgyfelHiba++; }
                }
                else
                {
                    UgyfelHiba++;
                }
                Cursor++;
            }
        }

        private void StoreUgyfelHianyosTable()
        {
            MyExcel.openWorkSheetByName(PtrExcel.XlsxSheets[1]);
            MyExcel.openWorkSheetByIndex(1);
            UgyfelHianyosTable = new List<string[]>();

            Cursor = 4;
            int colNev = IExcelTechnologyConsts.getIndex("D");
            int colUtonev = IExcelTechnologyConsts.getIndex("E");
            int colHely = IExcelTechnologyConsts.getIndex("H");
            int colIdo = IExcelTechnologyConsts.getIndex("I");
            int colAnyjaCsaladi = IExcelTechnologyConsts.getIndex("J");
            int colAnyjaUto = IExcelTechnologyConsts.getIndex("K");
            int colJelolo = IExcelTechnologyConsts.getIndex("AT");
            int colStatusz = IExcelTechnologyConsts.getIndex("AU");
            int colEsItWorks = IExcelTechnologyConsts.getIndex("D");
            // The scan ends at the first empty column D cell; unlike the client sheet this test
            // does not trim, so a cell holding only spaces keeps the loop going.
            while (!string.IsNullOrEmpty(MyExcel.getCell(Cursor, colEsItWorks)))
            {
                if (MyExcel.getCell(Cursor, colStatusz).StartsWith(OK_STATUSZ))
                {
                    // Field order here matters: postUgyfelHianyos reads these by index, with index
                    // 3 being the birth date text.
                    UgyfelHianyosTable.Add(new string[] {
                        MyExcel.getCell(Cursor, colNev),
                        MyExcel.getCell(Cursor, colUtonev),
                        MyExcel.getCell(Cursor, colHely),
                        MyExcel.getCellAsDateString(Cursor, colIdo),
                        MyExcel.getCell(Cursor, colAnyjaCsaladi),
                        MyExcel.getCell(Cursor, colAnyjaUto),
                        MyExcel.getCell(Cursor, colJelolo)
                });
                }
                else
                {
                    UgyfelHianyosHiba++;
                }
                Cursor++;
            }
        }

        private void StoreEllatasTable()
        {
            MyExcel.openWorkSheetByName(PtrExcel.XlsxSheets[2]);
            MyExcel.openWorkSheetByIndex(2);
            EllatasTable = new List<string[]>();

            // This sheet's data starts one row lower, at row 5, and the loop stops on the first
            // blank column A cell after trimming.
            Cursor = 5;
            int colStatusz = IExcelTechnologyConsts.getIndex("AV");
            int colEllatasAzonosito = IExcelTechnologyConsts.getIndex("AX");
            int colPtrAzonosito = IExcelTechnologyConsts.getIndex("A");
            string ptrAzonosito;
            while (!string.IsNullOrWhiteSpace(ptrAzonosito = MyExcel.getCell(Cursor, colPtrAzonosito).Trim()))
            {
                if (MyExcel.getCell(Cursor, colStatusz).StartsWith(OK_STATUSZ))
                {
                    // Stored as [PTR identifier from column A, care identifier from column AX],
                    // which postEllatas binds to @ptrAzonosito and @ptrAzonositoVissza.
                    EllatasTable.Add(new string[] {
                        ptrAzonosito,
                        MyExcel.getCell(Cursor, colEllatasAzonosito)
                });
                }
                else
                {
                    EllatasHiba++;
                }
                Cursor++;
            }
        }

        private void StoreRelacioTable()
        {
            MyExcel.openWorkSheetByName(PtrExcel.XlsxSheets[3]);
            MyExcel.openWorkSheetByIndex(3);
            RelacioTable = new List<string[]>();

            Cursor = 4;
            int colAnyjaUto = IExcelTechnologyConsts.getIndex("A");
            int colEllatasAzonosito = IExcelTechnologyConsts.getIndex("E");
            int colStatusz = IExcelTechnologyConsts.getIndex("F");
            string ptrAzonosito;
            // Column A is not trimmed here, and it is stored first, becoming @ellatasPtrAzonosito,
            // while column E becomes @azonosito.
            while (!string.IsNullOrWhiteSpace(ptrAzonosito = MyExcel.getCell(Cursor, colAnyjaUto)))
            {
                if (MyExcel.getCell(Cursor, colStatusz).StartsWith(OK_STATUSZ))
                {
                    RelacioTable.Add(new string[] {
                        ptrAzonosito,
                        MyExcel.getCell(Cursor, colEllatasAzonosito)
                });
                }
                else
                {
                    RelacioHiba++;
                }
                Cursor++;
            }
        }

        /// <summary>
        /// Opens its own connection from the repaired connection string and closes it when all four
        /// tables are posted.
        /// </summary>
        public void PostTables(string connstring)
        {
            using (SqlConnection conn = new SqlConnection(PtrExcel.RepairConnectionString(connstring)))
            {
                conn.Open();
                PostTables(conn);
            }
        }
        /// <summary>
        /// Expects an already open connection; all four lists must have been filled by StoreTables,
        /// or the first foreach meets a null list.
        /// </summary>
        public void PostTables(SqlConnection sqlconn)
        {
            postUgyfel(sqlconn);
            postUgyfelHianyos(sqlconn);
            postEllatas(sqlconn);
            postRelacio(sqlconn);
        }

        /// <summary>
        /// One UPDATE per accepted TAJ; rows whose TAJ matches nothing are left untouched and, if
        /// they never had an ExportAzonosito, are removed by the delete that follows.
        /// </summary>
        public void postUgyfel(SqlConnection sqlconn)
        {
            foreach (string[] Ugyfel in UgyfelTable)
            {
                string SQL = "update PTRUgyfel" +
                    string.Format(" set ExportAzonosito = {0}, SikeresFeltoltesDatuma = @ma", AktualisAzonosito) +
                    " where TAJ = @taj;";
                using (SqlCommand cmd = new SqlCommand(SQL, sqlconn))
                {
                    cmd.Parameters.AddWithValue("@ma", ma);
                    cmd.Parameters.AddWithValue("@taj", Ugyfel[0] ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }
            }
            deleteHibasTetelek("PTRUgyfel", sqlconn);
        }

        public void postEllatas(SqlConnection sqlconn)
        {
            foreach (string[] Ellatas in EllatasTable)
            {
                // After stamping the care row, its FelvetelID is looked up; if that admission
                // exists in ellfelvetel, PTELL gets a new row when none exists, otherwise only a
                // PTELL row with a blank EllatasAzon gets the returned identifier, so a filled one
                // is kept. The insert selects every PTREllatas row sharing the returned
                // identifier, so several rows can be inserted.
                string SQL = $@" 
                         update PTREllatas set ExportAzonosito = {AktualisAzonosito}, SikeresFeltoltesDatuma = @ma , PtrAzonositoVissza = @ptrAzonositoVissza
                         where PtrAzonosito = @ptrAzonosito; 

                         declare @felvetelid int;
                         select @felvetelid = FelvetelID from PTREllatas where PtrAzonosito = @ptrAzonosito;

                         if (@felvetelid is not null) and (exists (select 1 from ellfelvetel where felvetelid=@felvetelid)) begin
                             if not exists (select 1 from PTELL where FelvetelID = @felvetelid) begin
                               insert into PTELL(FelvetelID, EllatasAzon, MigrAzon) select FelvetelID, PtrAzonositoVissza, PtrAzonosito from PTREllatas where PtrAzonositoVissza = @ptrAzonositoVissza
                             end
                             else begin
                               update PTELL set EllatasAzon = @ptrAzonositoVissza, MigrAzon = @ptrAzonosito where FelvetelID = @felvetelid and ltrim(isnull(EllatasAzon,''))='';
                             end;                         
                         end;
                        ";
                using (SqlCommand cmd = new SqlCommand(SQL, sqlconn))
                {
                    cmd.Parameters.AddWithValue("@ma", ma);
                    cmd.Parameters.AddWithValue("@ptrAzonositoVissza", Ellatas[1] ?? string.Empty);
                    cmd.Parameters.AddWithValue("@ptrAzonosito", Ellatas[0] ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }
            }
            deleteHibasTetelek("PTREllatas", sqlconn);
        }

        public void postUgyfelHianyos(SqlConnection sqlconn)
        {
            foreach (string[] Hianyos in UgyfelHianyosTable)
            {
                // Keeps the first ten characters of the date text, e.g. "1980.05.12 00:00:00"
                // becomes "1980.05.12"; the stored array itself is changed.
                if (Hianyos[3].Length > 10)
                {
                    Hianyos[3] = Hianyos[3].Substring(0, 10);
                }
                // The isnull defaults let database nulls match empty sheet cells, and a null birth
                // date matches only the text "1900.01.01"; all seven fields must be equal for a
                // row to be stamped.
                string SQL = $@"update PTRUgyfelHianyos set
ExportAzonosito={AktualisAzonosito}, SikeresFeltoltesDatuma=@ma
where
isnull(CsaladiNev,'')=@csaladiNev
and isnull(UtoNev,'')=@utoNev
and isnull(SzulHely,'')=@szulHely
and isnull(SzulIdo,'1900.01.01')=@szulIdo
and isnull(AnyaCsaladiNev,'')=@anyaCsaladiNev
and isnull(AnyaUtoNev,'')=@anyaUtoNev
and isnull(JeloloAdat,'')=@jeloloAdat;
";
                using (SqlCommand cmd = new SqlCommand(SQL, sqlconn))
                {
                    cmd.Parameters.AddWithValue("@ma", ma);
                    cmd.Parameters.AddWithValue("@csaladiNev", Hianyos[0] ?? string.Empty);
                    cmd.Parameters.AddWithValue("@utoNev", Hianyos[1] ?? string.Empty);
                    cmd.Parameters.AddWithValue("@szulHely", Hianyos[2] ?? string.Empty);
                    cmd.Parameters.AddWithValue("@szulIdo", Hianyos[3] ?? string.Empty);
                    cmd.Parameters.AddWithValue("@anyaCsaladiNev", Hianyos[4] ?? string.Empty);
                    cmd.Parameters.AddWithValue("@anyaUtoNev", Hianyos[5] ?? string.Empty);
                    cmd.Parameters.AddWithValue("@jeloloAdat", Hianyos[6] ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }
            }
            deleteHibasTetelek("PTRUgyfelHianyos", sqlconn);
        }

        public void postRelacio(SqlConnection sqlconn)
        {
            foreach (string[] Relacio in RelacioTable)
            {
                // Relation rows are found by both identifiers together, again treating null
                // columns as empty strings.
                string SQL = $@"update PtrRelacio set
ExportAzonosito={AktualisAzonosito}, SikeresFeltoltesDatuma=@ma
where
isnull(EllatasPTRAzonosito,'')=@ellatasPtrAzonosito
and isnull(Azonosito,'')=@azonosito;";
                using (SqlCommand cmd = new SqlCommand(SQL, sqlconn))
                {
                    cmd.Parameters.AddWithValue("@ma", ma);
                    cmd.Parameters.AddWithValue("@ellatasPtrAzonosito", Relacio[0] ?? string.Empty);
                    cmd.Parameters.AddWithValue("@azonosito", Relacio[1] ?? string.Empty);
                    cmd.ExecuteNonQuery();
                }
            }
            deleteHibasTetelek("PtrRelacio", sqlconn);
        }

        /// <summary>
        /// Runs after that table's updates, so it removes the rows not matched in this import and
        /// never stamped by an earlier one; rows carrying any identifier survive.
        /// </summary>
        private void deleteHibasTetelek(string table, SqlConnection sqlconn)
        {
            string SQL = string.Format("delete {0} where (ExportAzonosito is null);", table);
            using (SqlCommand cmd = new SqlCommand(SQL, sqlconn))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Status cells are accepted when they begin with this text, so "OK" followed by more text
        /// also counts as accepted.
        /// </summary>
        private const string OK_STATUSZ = "OK";
    }
}
