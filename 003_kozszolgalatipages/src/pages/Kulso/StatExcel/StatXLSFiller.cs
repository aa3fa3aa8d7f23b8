/*
 * Fills a spreadsheet template with a year's statistics read from SQL Server and saves the filled
 * copy under a new path. The caller builds StatXlsFiller with the template path, the output path
 * and a connection string, then calls start, which does all the work in one pass. start loads the
 * year's cell mapping rows from Osap and writes each value into its mapped sheet, row and column,
 * never overwriting a formula cell. Depending on the dbTipus argument it then writes organisation
 * parameters into fixed cells, and for type 0 builds lists of benefit reasons and counts employees
 * across the organisation's peer databases. It then deletes one of two fixed ranges of sheets,
 * recalculates formulas and writes the output file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;

namespace pages.Kulso.StatExcel
{
    /// <summary>
    /// One instance serves one template and output pair; start reads the fields set by the
    /// constructor and sets Xls, Ksh and DBTipus itself.
    /// </summary>
    public class StatXlsFiller
    {
        /// <summary>
        /// Spreadsheet backend chosen in start from the template's extension; every read, write,
        /// sheet switch and delete goes through it.
        /// </summary>
        private pages.Kulso.PTRExport.IExcelTechnology Xls;
        /// <summary>
        /// Scratch row collection that each query in start overwrites in turn, so it only ever
        /// holds the result of the most recent query.
        /// </summary>
        private DataRowCollection Ksh;      // Sor
        private string XlsSablon;
        private string XlsOut;
        /// <summary>
        /// Raw connection string given to the constructor; every main-database connection passes it
        /// through RepairConnectionString first.
        /// </summary>
        private string ConnString;
        /// <summary>
        /// Filled in start from the database function result as text; the branches in start test
        /// the dbTipus argument, not this field.
        /// </summary>
        private string DBTipus;

        /// <summary>
        /// Pause in milliseconds taken inside the mapping loop, once every SleepStep rows.
        /// </summary>
        private static readonly int SleepDelay = 50;

        /// <summary>
        /// Row count between pauses: with 25 mapping rows the loop pauses after rows 10 and 20, 100
        /// ms in total.
        /// </summary>
        private static readonly int SleepStep = 10;

        /// <summary>
        /// Only stores the three strings; nothing is opened or checked until start runs.
        /// </summary>
        public StatXlsFiller(string XlsSablon, string XlsOut, string ConnString)
        {
            this.XlsSablon= XlsSablon;
            this.XlsOut= XlsOut;
            this.ConnString= ConnString;
        }

        public void start(int dbTipus, string year, Page page)
        {
            // The extension test is case-insensitive through ToLower; for any other extension Xls
            // stays null, so the later open call fails and surfaces as the template-not-found
            // message.
            if (XlsSablon.ToLower().EndsWith(".xls"))
                Xls = new pages.Kulso.PTRExport.NPOIBase();
            else if (XlsSablon.ToLower().EndsWith(".xlsx"))
                Xls = new pages.Kulso.PTRExport.EPPlusBase();

            // The mapping rows and the dbtipus value are read on one connection, which the using
            // block closes before any spreadsheet work starts.
            try
            {
                using (System.Data.SqlClient.SqlConnection Sql = new System.Data.SqlClient.SqlConnection(RepairConnectionString(ConnString)))
                {
                    Sql.Open();
                    // Selects only the given year's rows that have a positive target row and a
                    // non-empty target column; ordering by sheet and row keeps the writes grouped
                    // sheet by sheet.
                    System.Data.SqlClient.SqlCommand SqlCom = new System.Data.SqlClient.SqlCommand(
                    @"
                    select 
                    ID
                    ,Oszlop
                    ,Ertek
                    ,XLSMunkalap
                    ,XLSOszlop
                    ,XLSSor
                    ,Tipus
                    from Osap 
                    where 
                    Ev = @Year 
                    and isnull(XLSSor,0) > 0 
                    and isnull(XLSOszlop,'') <> '' 
                    order by XLSMunkalap, XLSSor", Sql);
                    // The year is passed as a parameter rather than concatenated, and the dates
                    // built from it in the later queries are also computed on the server from this
                    // parameter.
                    SqlCom.Parameters.AddWithValue("@Year", year);
                    DataSet ds = new DataSet();
                    new System.Data.SqlClient.SqlDataAdapter(SqlCom).Fill(ds);
                    // The DataSet is filled before the connection closes, so these rows stay
                    // usable after the using block ends.
                    this.Ksh = ds.Tables[0].Rows;
                    
                    System.Data.SqlClient.SqlCommand SqlCom2 = new System.Data.SqlClient.SqlCommand(
                    @"select dbo.getIntDBParam('dbtipus')", Sql);
                    
                    DataSet ds2 = new DataSet();
                    new System.Data.SqlClient.SqlDataAdapter(SqlCom2).Fill(ds2);
                    // A scalar select returns one row with one column; a NULL result becomes an
                    // empty string through ToString.
                    this.DBTipus= ds2.Tables[0].Rows[0][0].ToString();
                }
            }
            catch (Exception) { throw new Exception("Nem sikerült a kapcsolódás az adatbázishoz"); }

            // Must follow the database step: if loading the mappings throws, the template is never
            // opened.
            try { Xls.open(XlsSablon); }
            catch (Exception) { throw new Exception("Nem található a sablon fájl:" + XlsSablon); }

            string Oszlop;
            object Ertek;
            int Munkalap;
            string XlsOszlop;
            int XlsSor;
            string Tipus;
            char[] whitespace = " ".ToCharArray(); // space
            int i = 0;
            // Starts at -1, which matches no 1-based sheet number, so the first row always counts
            // as a sheet change.
            int CurrentWorkSheet = -1;

            // Each mapping row names a 1-based sheet, a column letter and a row; rows are
            // processed in query order.
            foreach (DataRow r in this.Ksh)
            {
                // The query already excludes empty rows and columns, but XLSMunkalap can still be
                // NULL and int.Parse would fail on it, so such rows are skipped.
                if ((r["XLSMunkalap"] == DBNull.Value) || (r["XLSSor"] == DBNull.Value) || (r["XLSOszlop"] == DBNull.Value)) continue;

                Oszlop = r["Oszlop"].ToString();
                Ertek = r["ertek"];
                // Parsing through ToString accepts the column whether the database returns it as a
                // number or as text.
                Munkalap = int.Parse(r["XLSMunkalap"].ToString());
                XlsOszlop = r["XLSOszlop"].ToString();
                XlsSor = int.Parse(r["XLSSor"].ToString());
                Tipus = r["tipus"].ToString();

                // Converts the column letter from the mapping into the numeric column index the
                // backend methods take.
                int XlsOszlopInt = PTRExport.IExcelTechnologyConsts.getIndex(XlsOszlop);

                // Sheet numbers in Osap are 1-based while the backend is 0-based: XLSMunkalap 3
                // opens sheet index 2.
                Xls.openWorkSheetByIndex(Munkalap - 1);

                //küldéskor a cellába képlet és érték is beírásra kerülöz ezért ha formula van benne akkor nem írjuk bele nincs benne amit ellenőrizhetnénk
                if (!Xls.isFormulaCell(XlsSor, XlsOszlopInt) && Ertek != DBNull.Value && !string.IsNullOrEmpty(Ertek.ToString()))
                {
                    Xls.PasteNumber(XlsSor, XlsOszlopInt, Convert.ToDouble(Ertek));
                }

                // Runs after the write, so a row that starts a new sheet is written first and
                // closeWorkSheet is called only on the first row of each new sheet number.
                if (CurrentWorkSheet != Munkalap)
                {
                    CurrentWorkSheet = Munkalap;
                    Xls.closeWorkSheet();
                }

                // Counts every processed row, including those whose value was not written.
                i++;
                if ((i % SleepStep) == 0) System.Threading.Thread.Sleep(SleepDelay);
            }

            // Type 0 templates get the organisation parameters on several sheets and four reason
            // lists on sheets 3 and 4, all read through one connection.
            if (dbTipus == 0)
            {
                // Column D is used for the three lists on sheet 3 and column B for the list on
                // sheet 4.
                int iA4c = PTRExport.IExcelTechnologyConsts.getIndex("D");
                int iA4d = PTRExport.IExcelTechnologyConsts.getIndex("B");

                try
                {

                    // A failure anywhere in this block, including in the spreadsheet calls, is
                    // rethrown as the generic database message.
                    using (System.Data.SqlClient.SqlConnection Sql = new System.Data.SqlClient.SqlConnection(RepairConnectionString(ConnString)))
                    {
                        Sql.Open();

                        string strszoveg = "";

                        // Loads only the eight named parameters; each row is written to its fixed
                        // cells by name below, so their order in the result does not matter.
                        System.Data.SqlClient.SqlCommand SqlCom = new System.Data.SqlClient.SqlCommand(
                            @"SELECT ParamName, ParamStr  FROM DBParams WHERE ParamName in ('KSHAdatSzolg', 'KSHBizSzam', 'KSHASzolgNeve', 'KSHASzolgIrsz', 'KSHASzolgTelepules'," +
                            "'KSHASzolgKozter', 'INT_MEGYEKOD', 'INT_HAZSZAM')", Sql);
                        DataSet ds = new DataSet();
                        new System.Data.SqlClient.SqlDataAdapter(SqlCom).Fill(ds);
                        Ksh = ds.Tables[0].Rows;
                        // Each parameter is written only when both its name and its value are
                        // non-null and non-empty.
                        foreach (DataRow r in Ksh)
                        {
                            if ((r["ParamStr"] != DBNull.Value) && (r["ParamName"] != DBNull.Value))
                            {
                                // The house number goes only to the first sheet.
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "INT_HAZSZAM"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(12, PTRExport.IExcelTechnologyConsts.getIndex("N")))
                                        Xls.PasteText(12, PTRExport.IExcelTechnologyConsts.getIndex("N"), r["ParamStr"].ToString());
                                }
                                // The county code goes to the first sheet and to row 1 of sheets 1
                                // to 5, always in column H.
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "INT_MEGYEKOD"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(9, PTRExport.IExcelTechnologyConsts.getIndex("K")))
                                        Xls.PasteText(9, PTRExport.IExcelTechnologyConsts.getIndex("K"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(1);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("H")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("H"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(2);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("H")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("H"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(3);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("H")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("H"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(4);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("H")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("H"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(5);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("H")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("H"), r["ParamStr"].ToString());
                                }
                                // The document number goes to the first sheet in column G, to
                                // column F on sheets 1 to 3 and to column E on sheets 4 and 5.
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHBizSzam"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(9, PTRExport.IExcelTechnologyConsts.getIndex("G")))
                                        Xls.PasteText(9, PTRExport.IExcelTechnologyConsts.getIndex("G"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(1);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("F")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("F"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(2);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("F")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("F"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(3);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("F")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("F"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(4);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("E")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("E"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(5);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("E")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("E"), r["ParamStr"].ToString());
                                }
                                // This parameter goes to the first sheet in column B, to column D
                                // on sheets 1 to 3 and to column C on sheets 4 and 5.
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHAdatSzolg"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(9, PTRExport.IExcelTechnologyConsts.getIndex("B")))
                                        Xls.PasteText(9, PTRExport.IExcelTechnologyConsts.getIndex("B"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(1);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("D")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("D"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(2);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("D")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("D"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(3);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("D")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("D"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(4);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("C")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("C"), r["ParamStr"].ToString());
                                    Xls.openWorkSheetByIndex(5);
                                    if (!Xls.isFormulaCell(1, PTRExport.IExcelTechnologyConsts.getIndex("C")))
                                        Xls.PasteText(1, PTRExport.IExcelTechnologyConsts.getIndex("C"), r["ParamStr"].ToString());
                                }
                                // The remaining parameters, from here on, go only to fixed cells
                                // of the first sheet.
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHASzolgNeve"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(10, PTRExport.IExcelTechnologyConsts.getIndex("B")))
                                        Xls.PasteText(10, PTRExport.IExcelTechnologyConsts.getIndex("B"), r["ParamStr"].ToString());
                                }
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHASzolgIrsz"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(12, PTRExport.IExcelTechnologyConsts.getIndex("A")))
                                        Xls.PasteText(12, PTRExport.IExcelTechnologyConsts.getIndex("A"), r["ParamStr"].ToString());
                                }
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHASzolgTelepules"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(12, PTRExport.IExcelTechnologyConsts.getIndex("C")))
                                        Xls.PasteText(12, PTRExport.IExcelTechnologyConsts.getIndex("C"), r["ParamStr"].ToString());
                                }
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHASzolgKozter"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(12, PTRExport.IExcelTechnologyConsts.getIndex("H")))
                                        Xls.PasteText(12, PTRExport.IExcelTechnologyConsts.getIndex("H"), r["ParamStr"].ToString());
                                }
                            }
                        }



                        // Finds the distinct short reason and title pairs for non-voided records
                        // of the listed classification ids whose period overlaps the year: for
                        // year "2023" the start must be on or before '2023.12.31' and the end,
                        // NULL counting as '9900.01.01', on or after '2023.01.01'.
                        System.Data.SqlClient.SqlCommand SqlCom1 = new System.Data.SqlClient.SqlCommand(
                            @"SELECT DISTINCT ek.RovidOk, jc.Jogcim FROM EllFelvetel ef
                                       INNER JOIN EllKerelem ek on ek.KerelemID = ef.KerelemID
                                       INNER JOIN EllForma fo on ef.EllFormaID=fo.EllFormaID
                                       INNER JOIN EllJogcim jc on ef.JogcimID=jc.JogcimID
                                     WHERE 
                                       ef.FolyositasDatum<=@Year + '.12.31' AND ISNULL(ef.MegszunesDatuma,'9900.01.01')>=@Year + '.01.01'
                                       AND ef.JogcimID IN (SELECT jogcimid FROM EllJogcimBesorolas WHERE besorolasid IN ( 119, 139 )) AND ef.Rontott= 0", Sql);
                        SqlCom1.Parameters.AddWithValue("@Year", year);
                        // The header text that the matching reasons are appended to; the finished
                        // string is pasted as one cell value.
                        string Kamatmentesen = "Kamatmentes kölcsön formájában részesült,- Szt. 45. § alapján, éspedig: ";
                        string Kamatmentesentmp = Kamatmentesen;
                        DataSet ds1 = new DataSet();
                        new System.Data.SqlClient.SqlDataAdapter(SqlCom1).Fill(ds1);
                        Ksh = ds1.Tables[0].Rows;
                        // Each row adds at most one entry: the short reason if present and not yet
                        // in the text, otherwise the title under the same test.
                        foreach (DataRow r in Ksh)
                        {
                            // Contains is a substring test against the whole accumulated text,
                            // header included: once "AB" has been appended, a later "A" counts as
                            // present and is not added.
                            if (r["RovidOk"] != DBNull.Value && !Kamatmentesen.Contains(r["RovidOk"].ToString()))
                                strszoveg = r["RovidOk"].ToString();
                            else if (r["Jogcim"] != DBNull.Value && !Kamatmentesen.Contains(r["Jogcim"].ToString()))
                            {
                                // The two capitalisations of this literal are excluded; in that
                                // case strszoveg keeps whatever it held before and the append
                                // below still runs.
                                if ((r["Jogcim"].ToString() != "Nincs jogcím") && (r["Jogcim"].ToString() != "nincs jogcím"))
                                    strszoveg = r["Jogcim"].ToString();
                            }
                            else continue;
                            // Every entry ends with a comma, which the Remove call after the loop
                            // trims from the last one.
                            Kamatmentesen += strszoveg + ",";
                        }
                        // Drops the final character: "header: X,Y," becomes "header: X,Y"; with no
                        // rows appended it removes the header's trailing space instead.
                        Kamatmentesen = Kamatmentesen.Remove(Kamatmentesen.Length - 1);
                       
                        // The combined text goes to column D of sheet index 3.
                        Xls.openWorkSheetByIndex(3);

                        // The target row depends on the year string: "2024" uses row 39, every
                        // other year row 40.
                        if (year == "2024")
                        {
                            if (!Xls.isFormulaCell(39, iA4c))
                                Xls.PasteText(39, iA4c, Kamatmentesen);
                        }
                        else
                        {
                            if(!Xls.isFormulaCell(40, iA4c))
                                Xls.PasteText(40, iA4c, Kamatmentesen);
                        }

                        // Same query shape as the previous list, differing only in the
                        // classification ids.
                        System.Data.SqlClient.SqlCommand SqlCom2 = new System.Data.SqlClient.SqlCommand(
                            @"SELECT DISTINCT ek.RovidOk, jc.Jogcim FROM EllFelvetel ef
                                       INNER JOIN EllKerelem ek on ek.KerelemID = ef.KerelemID
                                       INNER JOIN EllForma fo on ef.EllFormaID=fo.EllFormaID
                                       INNER JOIN EllJogcim jc on ef.JogcimID=jc.JogcimID
                                     WHERE 
                                       ef.FolyositasDatum<=@Year + '.12.31' AND ISNULL(ef.MegszunesDatuma,'9900.01.01')>=@Year + '.01.01'
                                       AND ef.JogcimID IN (SELECT jogcimid FROM EllJogcimBesorolas WHERE besorolasid IN ( 106, 109 )) AND ef.Rontott= 0", Sql);
                        SqlCom2.Parameters.AddWithValue("@Year", year);
                        string Egyebsegely = "Egyéb - Szt. 45. § alapján - települési támogatásként nyújtott ellátás (25+26+27), éspedig: ";
                        string Egyebsegelytmp = Egyebsegely;
                        DataSet ds2 = new DataSet();
                        new System.Data.SqlClient.SqlDataAdapter(SqlCom2).Fill(ds2);
                        Ksh = ds2.Tables[0].Rows;                        
                        foreach (DataRow r in Ksh)
                        {
                            if (r["RovidOk"] != DBNull.Value && !Egyebsegely.Contains(r["RovidOk"].ToString()))
                                strszoveg = r["RovidOk"].ToString();
                            else if (r["Jogcim"] != DBNull.Value && !Egyebsegely.Contains(r["Jogcim"].ToString()))
                            {
                                if ((r["Jogcim"].ToString() != "Nincs jogcím") && (r["Jogcim"].ToString() != "nincs jogcím"))
                                    strszoveg = r["Jogcim"].ToString();
                            }
                            else continue;
                            Egyebsegely += strszoveg + ",";
                        }
                        // Trims the trailing comma the same way as for the previous list.
                        Egyebsegely = Egyebsegely.Remove(Egyebsegely.Length - 1);

                        Xls.openWorkSheetByIndex(3);

                        // As for the previous list, "2024" moves the target one row up, from 36 to
                        // 35.
                        if (year == "2024")
                        {
                            if (!Xls.isFormulaCell(35, iA4c))
                                Xls.PasteText(35, iA4c, Egyebsegely);
                        }
                        else
                        {
                            if (!Xls.isFormulaCell(36, iA4c))
                                Xls.PasteText(36, iA4c, Egyebsegely);
                        }

                        // Third list, same shape with its own classification ids; its result goes
                        // to sheet index 4 instead of 3.
                        System.Data.SqlClient.SqlCommand SqlCom3 = new System.Data.SqlClient.SqlCommand(
                            @"SELECT DISTINCT ek.RovidOk, jc.Jogcim FROM EllFelvetel ef
                                       INNER JOIN EllKerelem ek on ek.KerelemID = ef.KerelemID
                                       INNER JOIN EllForma fo on ef.EllFormaID=fo.EllFormaID
                                       INNER JOIN EllJogcim jc on ef.JogcimID=jc.JogcimID
                                     WHERE 
                                       ef.FolyositasDatum<=@Year + '.12.31' AND ISNULL(ef.MegszunesDatuma,'9900.01.01')>=@Year + '.01.01'
                                       AND ef.JogcimID IN (SELECT jogcimid FROM EllJogcimBesorolas WHERE besorolasid IN ( 112, 114 )) AND ef.Rontott= 0", Sql);
                        SqlCom3.Parameters.AddWithValue("@Year", year);
                        string Eloadottak = "Előzőekben fel nem sorolt egyéb önkormányzati támogatások (kivéve az A.4/d. táblában külön felsorolt támogatások), éspedig: ";
                        string Eloadottaktmp = Eloadottak;
                        DataSet ds3 = new DataSet();
                        new System.Data.SqlClient.SqlDataAdapter(SqlCom3).Fill(ds3);
                        Ksh = ds3.Tables[0].Rows;
                        foreach (DataRow r in Ksh)
                        {
                            if (r["RovidOk"] != DBNull.Value && !Eloadottak.Contains(r["RovidOk"].ToString()))
                                strszoveg = r["RovidOk"].ToString();
                            else if (r["Jogcim"] != DBNull.Value && !Eloadottak.Contains(r["Jogcim"].ToString()))
                            {
                                if ((r["Jogcim"].ToString() != "Nincs jogcím") && (r["Jogcim"].ToString() != "nincs jogcím"))
                                    strszoveg = r["Jogcim"].ToString();
                            }
                            else continue;
                            Eloadottak += strszoveg + ",";
                        }
                        Eloadottak = Eloadottak.Remove(Eloadottak.Length - 1);

                        // Written to column B of sheet index 4, row 30, with no year-dependent
                        // row.
                        Xls.openWorkSheetByIndex(4);
                        if (!Xls.isFormulaCell(30, iA4d))
                            Xls.PasteText(30, iA4d, Eloadottak);

                        // Fourth list, same shape; its result goes to sheet index 3, row 32, for
                        // every year.
                        System.Data.SqlClient.SqlCommand SqlCom4 = new System.Data.SqlClient.SqlCommand(
                            @"SELECT DISTINCT ek.RovidOk, jc.Jogcim FROM EllFelvetel ef
                                       INNER JOIN EllKerelem ek on ek.KerelemID = ef.KerelemID
                                       INNER JOIN EllForma fo on ef.EllFormaID=fo.EllFormaID
                                       INNER JOIN EllJogcim jc on ef.JogcimID=jc.JogcimID
                                     WHERE 
                                       ef.FolyositasDatum<=@Year + '.12.31' AND ISNULL(ef.MegszunesDatuma,'9900.01.01')>=@Year + '.01.01'
                                       AND ef.JogcimID IN (SELECT jogcimid FROM EllJogcimBesorolas WHERE besorolasid IN ( 104, 105 )) AND ef.Rontott= 0", Sql);
                        SqlCom4.Parameters.AddWithValue("@Year", year);
                        string Rendkivuleti = "Rendkívüli települési támogatás (Szt. 45. § (3) bekezdés) (21+22+23), éspedig: ";
                        string Rendkivuletitmp = Rendkivuleti;
                        DataSet ds4 = new DataSet();
                        new System.Data.SqlClient.SqlDataAdapter(SqlCom4).Fill(ds4);
                        Ksh = ds4.Tables[0].Rows;
                        foreach (DataRow r in Ksh)
                        {
                            if (r["RovidOk"] != DBNull.Value && !Rendkivuleti.Contains(r["RovidOk"].ToString()))
                                strszoveg = r["RovidOk"].ToString();
                            else if (r["Jogcim"] != DBNull.Value && !Rendkivuleti.Contains(r["Jogcim"].ToString()))
                            {
                                if ((r["Jogcim"].ToString() != "Nincs jogcím") && (r["Jogcim"].ToString() != "nincs jogcím"))
                                    strszoveg = r["Jogcim"].ToString();
                            }
                            else continue;
                            Rendkivuleti += strszoveg + ",";
                        }
                        Rendkivuleti = Rendkivuleti.Remove(Rendkivuleti.Length - 1);

                        // Reopens sheet 3 because the previous write left sheet 4 as the current
                        // sheet.
                        Xls.openWorkSheetByIndex(3);
                        if (!Xls.isFormulaCell(32, iA4c))
                            Xls.PasteText(32, iA4c, Rendkivuleti);
                    }
                }
                catch (Exception)
                {
                    throw new Exception("Nem sikerült a kapcsolódás az adatbázishoz");
                }
            }


            // A6. alapadatok kitöltése
            // dbtipus == 1 (Jegyzői igazgatás)
            if (dbTipus == 1)
            {

                // Both column indexes are computed here, but only the parameter cells below are
                // written in this branch.
                int iA6 = PTRExport.IExcelTechnologyConsts.getIndex("D");
                int iA6_2 = PTRExport.IExcelTechnologyConsts.getIndex("B");

                try
                {
                    using (System.Data.SqlClient.SqlConnection Sql = new System.Data.SqlClient.SqlConnection(RepairConnectionString(ConnString)))
                    {
                        Sql.Open();

                        string strszoveg = "";

                        // The same eight parameters as in the type 0 branch, but each is written
                        // only to the first sheet, at the same cells the type 0 branch uses there.
                        System.Data.SqlClient.SqlCommand SqlCom = new System.Data.SqlClient.SqlCommand(
                            @"SELECT ParamName, ParamStr  FROM DBParams WHERE ParamName in ('KSHAdatSzolg', 'KSHBizSzam', 'KSHASzolgNeve', 'KSHASzolgIrsz', 'KSHASzolgTelepules'," +
                            "'KSHASzolgKozter', 'INT_MEGYEKOD', 'INT_HAZSZAM')", Sql);
                        DataSet ds = new DataSet();
                        new System.Data.SqlClient.SqlDataAdapter(SqlCom).Fill(ds);
                        Ksh = ds.Tables[0].Rows;
                        foreach (DataRow r in Ksh)
                        {
                            if ((r["ParamStr"] != DBNull.Value) && (r["ParamName"] != DBNull.Value))
                            {
                                // Holds the current value as text; the writes below read the row
                                // directly.
                                strszoveg = r["ParamStr"].ToString();
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "INT_HAZSZAM"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(12, PTRExport.IExcelTechnologyConsts.getIndex("N")))
                                        Xls.PasteText(12, PTRExport.IExcelTechnologyConsts.getIndex("N"), r["ParamStr"].ToString());
                                }
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "INT_MEGYEKOD"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(9, PTRExport.IExcelTechnologyConsts.getIndex("K")))
                                        Xls.PasteText(9, PTRExport.IExcelTechnologyConsts.getIndex("K"), r["ParamStr"].ToString());
                                }
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHBizSzam"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(9, PTRExport.IExcelTechnologyConsts.getIndex("G")))
                                        Xls.PasteText(9, PTRExport.IExcelTechnologyConsts.getIndex("G"), r["ParamStr"].ToString());
                                }
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHAdatSzolg"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(9, PTRExport.IExcelTechnologyConsts.getIndex("B")))
                                        Xls.PasteText(9, PTRExport.IExcelTechnologyConsts.getIndex("B"), r["ParamStr"].ToString());
                                }
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHASzolgNeve"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(10, PTRExport.IExcelTechnologyConsts.getIndex("B")))
                                        Xls.PasteText(10, PTRExport.IExcelTechnologyConsts.getIndex("B"), r["ParamStr"].ToString());
                                }
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHASzolgIrsz"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(12, PTRExport.IExcelTechnologyConsts.getIndex("A")))
                                        Xls.PasteText(12, PTRExport.IExcelTechnologyConsts.getIndex("A"), r["ParamStr"].ToString());
                                }
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHASzolgTelepules"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(12, PTRExport.IExcelTechnologyConsts.getIndex("C")))
                                        Xls.PasteText(12, PTRExport.IExcelTechnologyConsts.getIndex("C"), r["ParamStr"].ToString());
                                }
                                if ((r["ParamStr"].ToString() != "") && (r["ParamName"].ToString() != "") && (r["ParamName"].ToString() == "KSHASzolgKozter"))
                                {
                                    Xls.openWorkSheetByIndex(0);
                                    if (!Xls.isFormulaCell(12, PTRExport.IExcelTechnologyConsts.getIndex("H")))
                                        Xls.PasteText(12, PTRExport.IExcelTechnologyConsts.getIndex("H"), r["ParamStr"].ToString());
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    throw new Exception("Nem sikerült a kapcsolódás az adatbázishoz");
                }
            }

            // A7. alkalmazotti létszám kimutatása
            if (dbTipus == 0)
            {
                // The peer connection strings for the signed-in organisation; it can hold several
                // databases, and each count below spans all of them.
                System.Collections.Generic.Dictionary<string, string> sConnections = this.getConnectionList(page);
                // All counts are written to column J of sheet index 5.
                int iA6 = PTRExport.IExcelTechnologyConsts.getIndex("J");
                string SQLcom = "";
                int alkalmaztszam = 0;

                // Iterations 1 to 5 count by education code equal to the iteration, 7 to 9 by job
                // code 1 to 3, and iteration 6 writes nothing.
                for (int tablasor = 1; tablasor < 10; tablasor++)
                {
                    System.Collections.Generic.Dictionary<string, string> szotar = new System.Collections.Generic.Dictionary<string, string>();

                    // The code is concatenated as an integer from the loop counter, while the year
                    // stays a parameter; an employee counts when active and with no end date or
                    // one on or after 31 December of the year.
                    if (tablasor < 6)
                        SQLcom = "SELECT DISTINCT d.DolgozoNev, d.DolgozoID FROM Dolgozo d "
                            + " WHERE d.KshVegzettsege = " + tablasor.ToString()
                            + " AND d.Aktiv = 1 AND ISNULL(d.MunkaVege, '2099.12.31') >= @Year + '.12.31';";
                    else if (tablasor > 6)
                        SQLcom = "SELECT DISTINCT d.DolgozoNev, d.DolgozoID FROM Dolgozo d "
                            + " WHERE d.KshMunkakor = " + (tablasor - 6).ToString()
                            + " AND d.Aktiv = 1 AND ISNULL(d.MunkaVege, '2099.12.31') >= @Year + '.12.31';";
                    else continue;

                    // Peers are queried one after another; a peer that fails only loses its own
                    // rows, because the empty catch moves on to the next one.
                    foreach (System.Collections.Generic.KeyValuePair<string, string> peer in sConnections)
                    {
                        try
                        {
                            // The connection is not opened explicitly; SqlDataAdapter.Fill opens a
                            // closed connection itself and closes it afterwards.
                            using (System.Data.SqlClient.SqlConnection Sql = new System.Data.SqlClient.SqlConnection(peer.Value))
                            {
                                System.Data.SqlClient.SqlCommand SqlCom = new System.Data.SqlClient.SqlCommand(SQLcom, Sql);
                                SqlCom.Parameters.AddWithValue("@Year", year);

                                DataSet ds = new DataSet();
                                new System.Data.SqlClient.SqlDataAdapter(SqlCom).Fill(ds);
                                // These peer connection strings come from configuration and are
                                // not passed through RepairConnectionString.
                                this.Ksh = ds.Tables[0].Rows;

                                foreach (DataRow r in this.Ksh)
                                {
                                    // Keyed by employee name across all peers, so the same name
                                    // found in two databases counts once, and two different people
                                    // with the same name also count once.
                                    if (!szotar.ContainsKey(r["DolgozoNev"].ToString()))
                                    {
                                        szotar.Add(r["DolgozoNev"].ToString(), r["DolgozoID"].ToString());
                                        alkalmaztszam++;
                                    }
                                }
                            }
                        }
                        catch (Exception) { }//sql hiba esetén nem adunk hozzá újat
                    }
                    // Written after all peers are queried, so each row holds the count of distinct
                    // names for that code: iteration 3 writes row 25, iteration 8 writes row 30.
                    Xls.openWorkSheetByIndex(5);
                    if (!Xls.isFormulaCell(22 + tablasor, iA6))
                        Xls.PasteNumber(22 + tablasor, iA6, szotar.Count());
                }
            }

            if (dbTipus == 1)
            {
                //Ha a sablon nem szociális/Egyéb osztályba tartozó önkormányzatok számára lett kitalálva akkor töröljük belőle az 
                //ez alatta lévő rövid kérdőívtábla. Hasonlóan ha a sablon a Szociális, egyéb osztályba tartozó hivatalok számára 
                //lett akkor a 2-6-ig tartbélő sablonlapot töröljük, hisz azokra ott nincs szükség.
                Xls.deleteWorkSheet(6);
                // Recalculates after each deletion; the sheets go from index 6 down to 2, so
                // removing one never shifts the index of a sheet still to be removed.
                Xls.EvaluateAll();
                Xls.deleteWorkSheet(5);
                Xls.EvaluateAll();
                Xls.deleteWorkSheet(4);
                Xls.EvaluateAll();
                Xls.deleteWorkSheet(3);
                Xls.EvaluateAll();
                Xls.deleteWorkSheet(2);
                Xls.EvaluateAll();
            }
            else
            {
                // Every other dbTipus value removes sheets 12 down to 7, again highest first so
                // the remaining indexes stay valid, without a recalculation between deletions.
                Xls.deleteWorkSheet(12);
                Xls.deleteWorkSheet(11);
                Xls.deleteWorkSheet(10);
                Xls.deleteWorkSheet(9);
                Xls.deleteWorkSheet(8);
                Xls.deleteWorkSheet(7);
            }

            // A final recalculation so formula cells reflect all written values before saving.
            Xls.EvaluateAll();
            // Writes the workbook to the output path; the template file passed to open is not the
            // save target.
            Xls.close(XlsOut);
        }

        /// <summary>
        /// Rebuilds the string part by part, trimming spaces around each part and dropping the
        /// parts whose keyword, compared case-insensitively, is in the fixed list. Example:
        /// "Server=x; Provider=y;" splits into "Server=x", " Provider=y" and an empty part; the
        /// first is kept as "Server=x;", the second is dropped, the empty part adds ";", and the
        /// final Substring removes one ";", returning "Server=x;". If every part is dropped, value
        /// is empty and the Substring call throws ArgumentOutOfRangeException.
        /// </summary>
        public static string RepairConnectionString(string conns)
        {
            string[] subs = conns.Split(';');
            string value = String.Empty;
            foreach (string sub in subs)
            {
                // Only spaces are trimmed, not tabs or other whitespace, so a part starting with a
                // tab is not matched by the keyword tests.
                string current = sub.TrimStart(' ').TrimEnd(' ');
                string currentString = current.ToLower();
                // provider may needed for distibut sql connection
                if (currentString.StartsWith("Provider=".ToLower())) continue;
                // Each test is a prefix match on the lowercased part, so the "=" in the literal
                // keeps a longer keyword with the same start from being dropped.
                if (currentString.StartsWith("Use Procedure for Prepare=".ToLower())) continue;
                if (currentString.StartsWith("Auto Translate=".ToLower())) continue;
                if (currentString.StartsWith("Use Encryption for Data=".ToLower())) continue;
                if (currentString.StartsWith("Tag with column collation when possible=".ToLower())) continue;
                if (currentString.StartsWith("Packet Size=".ToLower())) continue;
                if (currentString.StartsWith("Workstation ID=".ToLower())) continue;

                // Kept parts keep their original casing; only the comparison copy is lowercased.
                value = value + current + ";";

            }
            // Removes the single trailing separator added after the last kept part.
            value = value.Substring(0, value.Length - 1);
            return value;
        }

        /// <summary>
        /// Returns name-to-connection-string pairs for the peers whose organisation id equals the
        /// signed-in organisation's id, read through the page.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> getConnectionList(Page page)
        {
            System.Collections.Generic.Dictionary<string, string> sRes = new System.Collections.Generic.Dictionary<string, string>();

            //bejelentkezett szervezet lekérése
            kozszolgalati.pages.reg.Reg sReg = kozszolgalati.pages.reg.Reg.getCurrentReg(page);
            kozszolgalati.pages.reg.Szervezetek sSzervezetek = new kozszolgalati.pages.reg.Szervezetek(page);

            // Reads the peer list through the page with the argument 1; the ids and names compared
            // below come from these entries.
            System.Collections.Generic.List<kozszolgalati.pages.reg.ConnectionPeer> sConnections = kozszolgalati.pages.reg.Reg.readReg(page, 1);
            foreach (kozszolgalati.pages.reg.ConnectionPeer peer in sConnections)
            {
                // When several peers share a name, only the first one in list order is kept, so
                // the dictionary never holds duplicate keys.
                if (sReg.getSzervezetID().Equals(peer.SzervezetID) && sRes.ContainsKey(peer.name).Equals(false))
                {
                    // The connection string is looked up in the application's configured
                    // connection strings by the peer's index value.
                    sRes.Add(peer.name, System.Configuration.ConfigurationManager.ConnectionStrings[peer.index].ConnectionString);
                }
            }

            // An empty dictionary means no matching peers; the employee counts then come out as 0.
            return sRes;
        }
    }
}
