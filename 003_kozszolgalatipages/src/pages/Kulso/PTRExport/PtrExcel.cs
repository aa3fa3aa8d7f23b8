/*
 * Fills an Excel template with pending PTR records from SQL Server. open picks the EPPlus wrapper
 * for .xlsx paths and the NPOI wrapper otherwise, loads the template and sets SikeresPost to 0 in
 * PTRHivatal. Each Export*Table method selects rows whose SikeresFeltoltesDatuma is null and
 * writes them into its sheet through InsertARow, starting at a per-sheet row cursor. close saves
 * to ToFile, checks that the file exists, then sets SikeresPost to 1 and stores AktualisAzonosito.
 * The expected order is open, then any of the exports, then close.
 */
using NPOI.POIFS.FileSystem;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Threading;

namespace pages.Kulso.PTRExport
{

    /// <summary>
    /// PTR-konkrét XLSX kitöltögető osztály
    /// </summary>
    public class PtrExcel
    {

        private string Pconnstring;
        private string FromFile;
        private string ToFile;
        /// <summary>
        /// Milliseconds of pause after each written row, so 1000 rows add about 25 seconds.
        /// </summary>
        private static readonly int SleepDelay = 25;
        /// <summary>
        /// The position of each name matches the sheet index that its export method selects (0 to
        /// 3).
        /// </summary>
        public static readonly string[] XlsxSheets = new string[] {
                "ÜGYFÉL (TELJES)", "ÜGYFÉL (HIÁNYOS)", "ELLÁTÁS", "RELÁCIÓ"
            };

        /// <summary>
        /// Every assignment goes through the setter, which also records the value in
        /// ConnectionStrings.
        /// </summary>
        private string connstring
        {
            get
            {
                return Pconnstring;
            }
            set
            {
                Pconnstring = value;
                putToConnectionStringList();
            }
        }

        private List<string> PConnectionstrings;
        public List<string> ConnectionStrings { get { return PConnectionstrings; } }


        /// <summary>
        /// Adds the current connstring only if no entry is equal to it by exact string comparison,
        /// so the list holds each distinct string once.
        /// </summary>
        public void putToConnectionStringList()
        {
            bool contains = false;
            foreach (string s in ConnectionStrings)
            {
                if (s.Equals(connstring))
                {
                    contains = true;
                }
            }
            if (!contains)
            {
                ConnectionStrings.Add(connstring);
            }
        }

        private IExcelTechnology MyExcel;
        public IExcelTechnology GetMyExcel
        {
            get { return MyExcel; }
        }

        /// <summary>
        /// Next 1-based row to write on each sheet, set in the constructor to 4, 4, 5 and 4; they
        /// are never reset, so a second call to the same export appends below the rows already
        /// written.
        /// </summary>
        private int UgyfelCursor;
        private int UgyfelHianyosCursor;
        private int EllatasCursor;
        private int RelacioCursor;

        DateTime SikeresFeltoltesDatuma = DateTime.MinValue;
        /// <summary>
        /// Written into PTRHivatal by close.
        /// </summary>
        int AktualisAzonosito = -2;
        public PtrExcel(string FromFile, string ToFile, DateTime SikeresFeltoltesDatuma, int AktualisAzonosito)
        {
            PConnectionstrings = new List<string>();
            this.FromFile = FromFile;
            this.ToFile = ToFile;
            this.SikeresFeltoltesDatuma = SikeresFeltoltesDatuma;
            this.AktualisAzonosito = AktualisAzonosito;
            UgyfelCursor = 4;
            UgyfelHianyosCursor = 4;
            EllatasCursor = 5;
            RelacioCursor = 4;
        }




        /// <summary>
        /// Megnyitjuk a sablont 
        /// </summary>
        public void open(string mainconnstring)
        {
            // Decided by a substring test on the template path; anything without ".xlsx" goes to
            // NPOIBase, whose open rejects paths that are not .xls.
            if (FromFile.Contains(".xlsx"))
            {
                MyExcel = new EPPlusBase();
            }
            else
            {
                MyExcel = new NPOIBase(); //automatikusan kezeli ha olyan bejövő fájlformatum van, amit nem!
            }

            MyExcel.open(FromFile);
            using (SqlConnection conn = new SqlConnection(PtrExcel.RepairConnectionString(mainconnstring)))
            {
                conn.Open();
                // No WHERE clause, so every PTRHivatal row gets SikeresPost = 0; it stays 0 unless
                // close finishes.
                using (SqlCommand updatecomm = new SqlCommand("update PTRHivatal set SikeresPost = 0", conn))
                {
                    updatecomm.ExecuteNonQuery();
                }
            }
        }

        public void close(string mainconnstring)
        {
            // If saving throws or no file appears, the update to SikeresPost = 1 does not run.
            MyExcel.close(ToFile);
            if (!File.Exists(ToFile))
                throw new Exception("Hiba az XLSX létrehozásakor.");
            
            using (SqlConnection conn = new SqlConnection(PtrExcel.RepairConnectionString(mainconnstring)))
            {
                conn.Open();
                using (SqlCommand updatecomm = new SqlCommand(
                    string.Format("update PTRHivatal set SikeresPost = 1, AktualisAzonosito = {0}", AktualisAzonosito),
                    conn))
                {
                    updatecomm.ExecuteNonQuery();
                }
            }
        }

        public void ExportUgyfelTable(string connstring)
        {
            // The string overload cleans the connection string, stores it and disposes the
            // connection afterwards; the SqlConnection overload hands the connection to
            // SqlDataAdapter.Fill, which opens and closes it when it starts out closed.
            this.connstring = PtrExcel.RepairConnectionString(connstring);
            using (SqlConnection conn = new SqlConnection(this.connstring))
            {
                ExportUgyfelTable(conn);
            }
        }

        /// <summary>
        /// A PTR Ügyfelek kiirása
        /// </summary>
        public void ExportUgyfelTable(SqlConnection conn)
        {
            if (!MyExcel.IsOpened)
            {
                throw new Exception("Hiba: nincs megnyitva a Stream!  ");
            }

            connstring = conn.ConnectionString;
            MyExcel.openWorkSheetByName(PtrExcel.XlsxSheets[0]);
            // The index call runs after the name lookup, so sheet 0 is the one written, whichever
            // name matched.
            MyExcel.openWorkSheetByIndex(0);
            // Selects clients not yet uploaded, plus clients whose TAJ appears as applicant or
            // beneficiary in a pending PTREllatas row, newest ID first; the column order here is
            // the sheet's column order.
            string select = @"select 
            TAJ, Titulus, CsaladiNev, UtoNev, SzulCsaladiNev, SzulUtoNev, SzulHely, SzulIdo, AnyaCsaladiNev, AnyaUtoNev, Neme, AdoAzonosito, 
            Allampolgarsag, IdegenrendJogallas, CsaladiAllapot, CsalAllapot, IskolaiVegzettseg, Szakkepesites, /*Lakohely,*/ LakohellyeNemRend, LakohelyTip, LakohelyCime, 
            LakohelyOrszag, LakohelyIrszam, LakohelyTelepules, LakohelyKozterulet, LakohelyKoztJelleg, LakohelyHazszam, LakohelyEpulet, LakohelyLepcsohaz, 
            LakohelyEmelet, LakohelyAjto, LakohelyHrsz, LakohelyEletvitelszOttEl, /*Tarthely,*/ /* TarthelyNemRend,*/ TarthelyOrszag, TarthelyIrszam, 
            TarthelyTelepules, TarthelyKozterulet, TarthelyKoztJelleg, TarthelyHazszam, TarthelyEpulet, TarthelyLepcsohaz, TarthelyEmelet, 
            TarthelyAjto, TarthelyHrsz, TarthelyEletvitelszOttEl, LevCim, LevCimOrszag, LevCimIrszam, LevCimTelepules, LevCimPostafiok, 
            LevCimKozterulet, LevCimKoztJelleg, LevCimHazszam, LevCimEpulet, LevCimLepcsohaz, LevCimEmelet, LevCimAjto, LevCimHrsz,  
            VezetekesTelefon, MobilTelefon , Email, UgyfelID, ID 
            from PTRUgyfel where (SikeresFeltoltesDatuma is null or TAJ in (select igenylotaj from ptrellatas where SikeresFeltoltesDatuma is null)
             or TAJ in (select jogosulttaj from ptrellatas where jogosulttaj is not null and SikeresFeltoltesDatuma is null) ) order by ID DESC ";

            using (SqlCommand comm = new SqlCommand(select, conn))
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(comm).Fill(ds);
                DataRowCollection drc = ds.Tables[0].Rows;

                foreach (DataRow row in drc)
                {
                    InsertARow(row, "A", "BH", UgyfelCursor);

                    // Column 2 holds CsaladiNev in the select order; when it is blank after
                    // pasting, the cursor is not advanced (for example 10 becomes 9 and then 10
                    // again), so the next row overwrites this one.
                    if (MyExcel.getCell(UgyfelCursor, 2).Trim().Equals(string.Empty))//CsaladiNev nem lehet üres...ezek csak a hülye ENTER-ek
                    {
                        UgyfelCursor -= 1;
                    }
                    UgyfelCursor += 1;
                }
            }
            MyExcel.closeWorkSheet();
        }


        public void ExportUgyfelHianyosTable(string connstring)
        {
            this.connstring = PtrExcel.RepairConnectionString(connstring);
            using (SqlConnection conn = new SqlConnection(this.connstring))
            {
                ExportUgyfelHianyosTable(conn);
            }
        }
        /// <summary>
        /// A PTR Ügyfelek kiirása
        /// </summary>
        public void ExportUgyfelHianyosTable(SqlConnection conn)
        {
            if (!MyExcel.IsOpened)
            {
                throw new Exception("Hiba: nincs megnyitva a Stream!  ");
            }

            connstring = conn.ConnectionString;
            MyExcel.openWorkSheetByName(PtrExcel.XlsxSheets[1]);
            MyExcel.openWorkSheetByIndex(1);
            string select = @"select PtrAzonosito, TAJ, Titulus, CsaladiNev, UtoNev, SzulCsaladiNev, SzulUtoNev, SzulHely, SzulIdo, AnyaCsaladiNev, AnyaUtoNev, Neme, AdoAzonosito, Allampolgarsag, IdegenrendJogallas, CsaladiAllapot, CsalAllapot, IskolaiVegzettseg, Szakkepesites, LakohellyeNemRend, LakohelyTip, LakohelyCime, LakohelyOrszag, LakohelyIrszam, LakohelyTelepules, LakohelyKozterulet, LakohelyKoztJelleg, LakohelyHazszam, LakohelyEpulet, LakohelyLepcsohaz, LakohelyEmelet, LakohelyAjto, LakohelyHrsz, LakohelyEletvitelszOttEl, TarthelyOrszag, TarthelyIrszam, TarthelyTelepules, TarthelyKozterulet, TarthelyKoztJelleg, TarthelyHazszam, TarthelyEpulet, TarthelyLepcsohaz, TarthelyEmelet, TarthelyAjto, TarthelyHrsz, TarthelyEletvitelszOttEl, JeloloAdat from PTRUgyfelHianyos where (SikeresFeltoltesDatuma is null) OR PtrAzonosito in (select jogosulttaj from ptrellatas where jogosulttaj is not null and SikeresFeltoltesDatuma is null) order by ID DESC ";

            using (SqlCommand comm = new SqlCommand(select, conn))
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(comm).Fill(ds);
                DataRowCollection drc = ds.Tables[0].Rows;

                foreach (DataRow row in drc)
                {
                    InsertARow(row, "A", "AT", UgyfelHianyosCursor);

                    // Same rewrite rule, checked on column 0, which holds PtrAzonosito.
                    if (MyExcel.getCell(UgyfelHianyosCursor, 0).Trim().Equals(string.Empty))//PtrAzonosito nem lehet üres...ezek csak a hülye ENTER-ek
                    {
                        UgyfelHianyosCursor -= 1;
                    }
                    UgyfelHianyosCursor += 1;
                }
            }
            MyExcel.closeWorkSheet();
        }


        public void ExportEllatasTable(string connstring)
        {
            this.connstring = PtrExcel.RepairConnectionString(connstring);
            using (SqlConnection conn = new SqlConnection(this.connstring))
            {
                ExportEllatasTable(conn);
            }
        }

        public void ExportEllatasTable(SqlConnection conn)
        {
            if (!MyExcel.IsOpened)
            {
                throw new Exception("Hiba: nincs megnyitva a Stream!  ");
            }

            connstring = conn.ConnectionString;
            MyExcel.openWorkSheetByName(PtrExcel.XlsxSheets[2]);
            MyExcel.openWorkSheetByIndex(2);
            // Pending benefit rows in ascending ID order; the \r characters only separate the
            // tokens of the SQL text.
            string select = " select  \r PtrAzonosito \r ,IgenyloTAJ \r ,JogosultTAJ \r ,EllatasTipusKod \r ,TamKezdete \r ,TamVege \r ,FelulvEsedekes \r ,HaviBruttoOsszeg \r ,SzolgaltatonakFizetendo \r ,SzolgaltatonakFizetendo2 \r ,TortHonap \r ,TortHonapOsszeg \r ,EgyeniGyogyszerkeret \r ,EsetiKeret \r ,TermeszetbeniKifiz \r ,PenzbeniHaviOsszeg \r ,PenzbeniPotlek \r ,SzunetelesKezdete \r ,SzunetelesVege \r ,SzunetelesTortHonap \r ,SzunetelesOsszeg \r ,SzunetelesVisszateritendoOsszeg \r ,FelfuggKezdete \r ,FelfuggVege \r ,EltartottGyermekekSzama \r ,EltartottEgyebSzama \r ,IgenylovelKozosHaztElok \r ,CsaladbaFogGyamulKirHozzatart \r ,TamogatasJogcime \r ,TamogatasJogcime2 \r ,SzolgaltatoNeve \r ,SzolgaltatoNeveEgyebEsMiaz \r ,FogyAzonosito \r ,FogyHelyAzonosito \r ,EgyebAzonosito \r ,SzolgaltatoNeve2 \r ,SzolgaltatoNeve2EgyebEsMiaz \r ,FogyAzonosito2 \r ,FogyHelyAzonosito2 \r ,EgyebAzonosito2 \r ,DontesJavaslatTipus \r ,Ugyiratszam \r ,EgyFogyEgysJutoJovedelem \r ,EgyForeJutoHaviJovedelem \r ,EgyForeSzamHaviCsaladiJovhatar \r ,KiadmanyozasKelte \r ,JogeroreEmelkedes \r ,FelvetelID \r from PTREllatas where (SikeresFeltoltesDatuma is null) \r order by ID  \r";

            using (SqlCommand comm = new SqlCommand(select, conn))
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(comm).Fill(ds);
                DataRowCollection drc = ds.Tables[0].Rows;

                foreach (DataRow row in drc)
                {
                    // No blank-row check here, so every fetched row takes its own sheet row.
                    InsertARow(row, "A", "AU", EllatasCursor);
                    EllatasCursor += 1;
                }
            }
            MyExcel.closeWorkSheet();
        }

        public void ExportRelacioTable(string connstring)
        {
            this.connstring = PtrExcel.RepairConnectionString(connstring);
            using (SqlConnection conn = new SqlConnection(this.connstring))
            {
                ExportRelacioTable(conn);
            }
        }
        public void ExportRelacioTable(SqlConnection conn)
        {
            if (!MyExcel.IsOpened)
            {
                throw new Exception("Hiba: nincs megnyitva a Stream!  ");
            }
            connstring = conn.ConnectionString;
            MyExcel.openWorkSheetByName(PtrExcel.XlsxSheets[3]);
            MyExcel.openWorkSheetByIndex(3);
            // Pending relation rows, newest ID first, written into columns A to E.
            string select = "select EllatasPTRAzonosito, Szerep, EgyebKapcsolat, Adattipus, Azonosito, ID from PtrRelacio where (SikeresFeltoltesDatuma is null) order by ID DESC";

            using (SqlCommand comm = new SqlCommand(select, conn))
            {
                DataSet ds = new DataSet();
                new SqlDataAdapter(comm).Fill(ds);
                DataRowCollection drc = ds.Tables[0].Rows;

                foreach (DataRow row in drc)
                {
                    InsertARow(row, "A", "E", RelacioCursor);
                    RelacioCursor += 1;
                }
            }

            MyExcel.closeWorkSheet();
        }

        /// <summary>
        /// Copies DataRow column i into sheet column i. Pasting starts at the column whose letter
        /// equals FromCol and stops after the ToCol column is written, so the range is inclusive.
        /// The value type decides the method: DBNull becomes empty text, DateTime a date, int,
        /// double and decimal numbers, bool "x" or empty, and string text. Values of any other
        /// type, such as long, are not written.
        /// </summary>
        private void InsertARow(DataRow row, string FromCol, string ToCol, int cursor)
        {
            MyExcel.prepareRow(cursor);
            bool inpaste = false;
            for (int i = 0; i < row.Table.Columns.Count; i++)
            {
                if (MyExcel.getColumnNameByIndex(i) == FromCol) { inpaste = true; }
                if (!inpaste) { continue; }

                if (row[i] == DBNull.Value)
                {
                    MyExcel.PasteText(cursor, i, string.Empty);
                }
                else if (row[i].GetType() == typeof(DateTime))
                {
                    MyExcel.PasteDate(cursor, i, (DateTime)row[i]);
                }
                else if (row[i].GetType() == typeof(int))
                {
                    MyExcel.PasteNumber(cursor, i, (int)row[i]);
                }
                else if (row[i].GetType() == typeof(double))
                {
                    MyExcel.PasteNumber(cursor, i, (double)row[i]);
                }
                else if (row[i].GetType() == typeof(decimal))
                {
                    MyExcel.PasteNumber(cursor, i, (decimal)row[i]);
                }
                else if (row[i].GetType() == typeof(bool))
                {
                    // A bool's ToString is "True" or "False", so true starts with "T" and becomes
                    // "x".
                    MyExcel.PasteText(cursor, i, ((row[i].ToString().ToUpper().StartsWith("T") || row[i].ToString().ToUpper().StartsWith("1")) ? "x" : string.Empty));
                }
                else if (row[i].GetType() == typeof(System.String))
                {
                    MyExcel.PasteText(cursor, i, row[i].ToString());
                }
                // Checked after pasting so that the ToCol column itself is still written.
                if (MyExcel.getColumnNameByIndex(i) == ToCol) { inpaste = false; }
            }
            Thread.Sleep(SleepDelay);

        }


        /// <summary>
        /// Splits on ';', trims spaces, drops OLE DB-only keywords case-insensitively and joins the
        /// rest with ';' without a trailing one. For example, "Provider=SQLOLEDB; Data
        /// Source=x;Initial Catalog=y" becomes "Data Source=x;Initial Catalog=y".
        /// </summary>
        public static string RepairConnectionString(string conns)
        {
            string[] connstrarray = conns.Split(';');
            string retval = string.Empty;
            string thispart, lowerpart;
            foreach (string s in connstrarray)
            {
                thispart = s.TrimStart(' ').TrimEnd(' ');
                lowerpart = thispart.ToLower();
                if (lowerpart.StartsWith("Provider=".ToLower())) { continue; }
                if (lowerpart.StartsWith("Use Procedure for Prepare=".ToLower())) { continue; }
                if (lowerpart.StartsWith("Auto Translate=".ToLower())) { continue; }
                if (lowerpart.StartsWith("Use Encryption for Data=".ToLower())) { continue; }
                if (lowerpart.StartsWith("Tag with column collation when possible=".ToLower())) { continue; }
                if (lowerpart.StartsWith("Packet Size=".ToLower())) { continue; }
                if (lowerpart.StartsWith("Workstation ID=".ToLower())) { continue; }

                retval += thispart + ";";
            }
            // Removes the separator added after the last kept part.
            retval = retval.Substring(0, retval.Length - 1);
            return retval;
        }
    }
}
