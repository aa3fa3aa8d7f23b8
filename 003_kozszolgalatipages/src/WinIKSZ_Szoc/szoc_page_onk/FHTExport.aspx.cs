/*
 * Builds four Excel workbooks from database queries when the export button is pressed: active FHT,
 * active RSZS, closed FHT and closed RSZS. Each is filled from the same template and saved into
 * the temp folder, then offered through a hyperlink. The click handler opens one SQL connection
 * kept in a field, loads the pause table once, then calls Export four times in a row with
 * different query strings. Export reuses that connection and the shared row cursor and counter
 * fields, writing supports (and optionally rejections) to the first sheet and family data to the
 * second. The links become visible only after all four files have been written.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using pages.Kulso.PTRExport;
using SQLFHTExport = XLSXExport.SQLFHTExport;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class FHTExport : System.Web.UI.Page
    {
        
        private WebIKSZ MyMasterPage;

        /// <summary>
        /// Workbook wrapper; Export creates a new instance for each file and sets it to null after
        /// saving.
        /// </summary>
        private EPPlusBase MyExcel;
        private String ConnectionString;
        private SqlConnection Connection;
        /// <summary>
        /// Result set of the latest query; Export overwrites it for supports, rejections and family
        /// rows in turn.
        /// </summary>
        private DataRowCollection Rows;

        /// <summary>
        /// Current target row on the active worksheet; Export resets it to 3 for the first sheet
        /// and 4 for the second, and rejection rows continue from wherever the support rows
        /// stopped.
        /// </summary>
        private int RowXLS;

        private String OutFileName_FHT;
        private String OutFileName_RSZS;
        private String OutFileName_FHTLezart;
        private String OutFileName_RSZLezart;

        /// <summary>
        /// Progress holders whose Content is written but not read by any code here.
        /// </summary>
        KamuProgress LabelCsaladProgress = new KamuProgress();
        KamuProgress LabelTamProgress = new KamuProgress();
        KamuProgress LabelElutProgress = new KamuProgress();

        /// <summary>
        /// Total and current item counts of the loop in progress, used only to build progress text.
        /// </summary>
        int OsszTetel;
        int AktTetel;

        /// <summary>
        /// Pause records loaded once per click and searched by FelvetelID for every support row in
        /// all four exports.
        /// </summary>
        DataRowCollection SzunetTabla;

        String SQL;
        String SQLCSALAD;
        String SQLELUT;

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.getMasterControl().showButtons(false);
            ((System.Web.UI.ScriptManager)((KSZH_Future)MyMasterPage.Master).MyToolkitScriptManager).AsyncPostBackTimeout = 150000;

            // Page_Load runs on every request, so the click handler is attached again on each
            // postback, which lets the button raise it.
            ButtonExport.setEvent(new EventHandler(OnLevalogat));
        }
        public void OnLevalogat(object sender, EventArgs e)
        { 
            try
            {
                // Links are hidden first so that a run that fails leaves none of them pointing at
                // an unfinished file.
                HLFHTXls.Visible = false;
                HLRSZSXls.Visible = false;
                HLLezartFHTXls.Visible = false;
                HLLezartRSZSXls.Visible = false;

                // One timestamp serves all four names, so the files of one run share the same
                // suffix of date, time and milliseconds.
                DateTime AktIdo = DateTime.Now;

                string TempDir = Request.PhysicalApplicationPath + @"\temp\";
                string Sablon_FHT = Request.PhysicalApplicationPath + @"\sablon\ImportFHT.xlsx";
                string Sablon_FHTLezart = Request.PhysicalApplicationPath + @"\sablon\ImportFHT_Lezart.xlsx";
                string[] Fnevek = {"1_AktivFHT" + String.Format("{0:yyyyMMdd_hhmmss_fff}", AktIdo) + ".xlsx",
                                   "2_AktivRSZS" + String.Format("{0:yyyyMMdd_hhmmss_fff}", AktIdo) + ".xlsx",
                                   "3_LezartFHT" + String.Format("{0:yyyyMMdd_hhmmss_fff}", AktIdo) + ".xlsx",
                                   "4_LezartRSZS" + String.Format("{0:yyyyMMdd_hhmmss_fff}", AktIdo) + ".xlsx" };

                // Physical paths for writing and relative URLs for the links point at the same
                // temp file names.
                OutFileName_FHT = TempDir + Fnevek[0];
                OutFileName_RSZS = TempDir + Fnevek[1];
                OutFileName_FHTLezart = TempDir + Fnevek[2];
                OutFileName_RSZLezart = TempDir + Fnevek[3];
                
                HLFHTXls.NavigateUrl = @"../../../temp/" + Fnevek[0];
                HLRSZSXls.NavigateUrl = @"../../../temp/" + Fnevek[1];
                HLLezartFHTXls.NavigateUrl = @"../../../temp/" + Fnevek[2];
                HLLezartRSZSXls.NavigateUrl = @"../../../temp/" + Fnevek[3];

                ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                Connection = new SqlConnection(ConnectionString);
                Connection.Open();

                MyExcel = new EPPlusBase();
                // Loaded once here and reused by all four Export calls.
                SzunetTabla = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(Connection, SQLFHTExport.SQL_SZUNETTABLA, null, null, true);
                
                // Active exports pass foly as true, so the status column is filled; the closed
                // exports pass false but add a rejection query.
                SQL = SQLFHTExport.getSQL(SQLFHTExport.SQL_SELECT + SQLFHTExport.SQL_JOIN + SQLFHTExport.SQL_FHT_WHERE, "FHT");
                SQLCSALAD = SQLFHTExport.SQL_CSALADSELECT + SQLFHTExport.SQL_CSALADJOIN + SQLFHTExport.SQL_FHTCSALAD_WHERE;
                Export(Sablon_FHT, OutFileName_FHT, SQL, SQLCSALAD, "", "", true);

                SQL = SQLFHTExport.getSQL(SQLFHTExport.SQL_SELECT + SQLFHTExport.SQL_JOIN + SQLFHTExport.SQL_RSZS_WHERE, "RSZS");
                SQLCSALAD = SQLFHTExport.SQL_CSALADSELECT + SQLFHTExport.SQL_CSALADJOIN + SQLFHTExport.SQL_RSZSCSALAD_WHERE;
                Export(Sablon_FHT, OutFileName_RSZS, SQL, SQLCSALAD, "", "", true);

                SQL = SQLFHTExport.getSQL(SQLFHTExport.SQL_SELECTLEZART + SQLFHTExport.SQL_JOIN + SQLFHTExport.SQL_FHT_LEZART_WHERE, "FHT");
                SQLCSALAD = SQLFHTExport.SQL_CSALADSELECT + SQLFHTExport.SQL_CSALADJOIN + SQLFHTExport.SQL_FHTCSALADLEZART_WHERE;
                SQLELUT = SQLFHTExport.SQL_ELUTASITAS_SELECT + SQLFHTExport.SQL_ELUTASITAS_JOIN + SQLFHTExport.SQL_ELUTASITAS_FHT_WHERE;
                Export(Sablon_FHT, OutFileName_FHTLezart, SQL, SQLCSALAD, SQLELUT, "", false);

                SQL = SQLFHTExport.getSQL(SQLFHTExport.SQL_SELECTLEZART + SQLFHTExport.SQL_JOIN + SQLFHTExport.SQL_RSZS_LEZART_WHERE, "RSZS");
                SQLCSALAD = SQLFHTExport.SQL_CSALADSELECT + SQLFHTExport.SQL_CSALADJOIN + SQLFHTExport.SQL_RSZSCSALADLEZART_WHERE;
                SQLELUT = SQLFHTExport.SQL_ELUTASITAS_SELECT + SQLFHTExport.SQL_ELUTASITAS_JOIN + SQLFHTExport.SQL_ELUTASITAS_RSZS_WHERE;
                Export(Sablon_FHT, OutFileName_RSZLezart, SQL, SQLCSALAD, SQLELUT, "", false);

                HLFHTXls.Visible = true;
                HLRSZSXls.Visible = true;
                HLLezartFHTXls.Visible = true;
                HLLezartRSZSXls.Visible = true;

                Connection.Close();
            }
            catch (Exception x)
            {
                // The exception message is shown to the user; the links stay hidden because the
                // lines that show them were not reached.
                LabelERR.Text = "SAJNÁLATOS DOLOG TÖRTÉNT, EZÉRT A MŰVELET MEGSZAKADT!" + "\n" + "A HIBA OKA:" + x.Message;
                LabelERR.Visible = true;
                Connection.Close();
            }
        }

        /// <summary>
        /// Fills one workbook from the template and saves it to OutFileName. Sheet 0 gets one row
        /// per support starting at row 3, then rejection rows right after them when ElutSQL is not
        /// empty; sheet 1 gets family rows from row 4. msg only prefixes the info text, and foly
        /// turns on the status column for FHT files.
        /// </summary>
        private void Export(String sablon, String OutFileName, String TamSQL, String CsaladSQL, String ElutSQL, String msg, Boolean foly)
        {
            // The file type is read from the output name: both FHT names contain FHT and not RSZS,
            // and both RSZS names the reverse.
            bool IsRSZS = OutFileName.Contains("RSZS");
            bool IsFHT = OutFileName.Contains("FHT");

            // Target columns for the status text and for the four pause fields, looked up by their
            // column letters.
            int col_statusz_index = IExcelTechnologyConsts.getIndex("DG");
            int col_SzunetIndex = IExcelTechnologyConsts.getIndex("CZ");

            addInfo("\n" + msg + " .. ");

            MyExcel = new EPPlusBase();          
            addInfo(" Támogatások leválogatása .. "); 
            
            Rows = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(Connection, TamSQL, null, null, true);
            
            addInfo("OK .. Értékek beszúrása .. ");           

            MyExcel.open(sablon);
            RowXLS = 3;
            MyExcel.openWorkSheetByIndex(0);
            // A null result counts as zero rows, so the loop is skipped and the template is still
            // saved with an empty first sheet.
            OsszTetel = (Rows != null) ? Rows.Count : 0;
            AktTetel = 1;
            string jogerosjelzes = String.Empty;
            string SzunetKezde = String.Empty;
            if (OsszTetel > 0)
            {
                foreach (DataRow row in Rows)
                {
                    // Null and DBNull values leave the cell as it is in the template, and a failed
                    // paste of one cell is ignored so the rest of the row is still written.
                    for (int i = 0; i < row.ItemArray.Count() - 2; i++)     // z,aa oszlopok mezőit nem másolom
                    {
                        try
                        {
                            if ((row[i] != null) && (row[i] != System.DBNull.Value))
                            {
                                MyExcel.PasteText(RowXLS, i, row[i].ToString());
                            }                            
                        }
                        catch (Exception) {}
                    }
                    if (SzunetTabla != null)
                    {
                        // FelvetelID must unbox to int in both tables; otherwise the cast throws
                        // and the catch in OnLevalogat ends the whole run.
                        var Szunet=SzunetTabla.Cast<DataRow>().Where(szunet => (int)szunet["FelvetelID"] == (int)(row["FelvetelID"]));
                        // Cleared for each row so that a pause found for an earlier row does not
                        // affect this row's status.
                        jogerosjelzes = String.Empty;
                        SzunetKezde = String.Empty;
                        if (Szunet != null && Szunet.Count() > 0)
                        {
                            // Only the first matching pause is used: its first four fields go to
                            // the four columns starting at col_SzunetIndex, then the loop breaks.
                            foreach (DataRow szunet in Szunet)
                            {
                                for (int j = 0; j < 4; j++)
                                {
                                   
                                    MyExcel.PasteText(RowXLS, j + col_SzunetIndex, szunet[j].ToString());
                                }
                                SzunetKezde = szunet["Kezdete"].ToString();
                                jogerosjelzes = szunet["Jogero"].ToString();
                                break;
                            }

                        }
                        Szunet = null;
                    }

                    if (IsFHT && foly)
                    {
                        // The first true condition wins. A row with a pause start but empty Jogero
                        // gets the pause text even if FelulvFoly is 1. With no pause start and
                        // FelulvFoly 1 it gets the review text. Otherwise a filled FolyositasDatum
                        // with empty HatJogero gives the determination text, and any other row
                        // leaves the column blank.
                        if (!String.IsNullOrEmpty(SzunetKezde) && String.IsNullOrEmpty(jogerosjelzes))
                        {
                            MyExcel.PasteText(RowXLS, col_statusz_index, "szünetetetésre vár");
                        }
                        else if (row["FelulvFoly"].ToString().Equals("1"))
                        {
                            MyExcel.PasteText(RowXLS, col_statusz_index, "felülvizsgálatra vár");
                        }
                        else if (!String.IsNullOrEmpty(row["FolyositasDatum"].ToString()) && String.IsNullOrEmpty(row["HatJogero"].ToString()))
                        {
                            MyExcel.PasteText(RowXLS, col_statusz_index, "megállapításra vár");
                        }
                    }
                    LabelTamProgress.Content = AktTetel.ToString() + " / " + OsszTetel.ToString() + " .. ";
                    Refresh();
                    // The cursor advances once per row: with five support rows, rows 3 to 7 are
                    // written and the first rejection row goes to row 8.
                    RowXLS++;
                    AktTetel++;
                }
            }
            LabelTamProgress.Content = OsszTetel.ToString() + " / " + OsszTetel.ToString() + " .. kész";
            if (!String.IsNullOrEmpty(ElutSQL))
            {
                addInfo( " Elutasítások leválogatása .. " );
                Rows = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(Connection, ElutSQL, null, null, true);
                addInfo("OK .. Értékek beszúrása .. ");
                
                OsszTetel = (Rows != null) ? Rows.Count : 0;
                AktTetel = 1;
                if (OsszTetel > 0)
                {
                    foreach (DataRow row in Rows)
                    {
                        // The last field of each rejection row is skipped; unlike the support
                        // loop, a failing paste here is not caught and stops the run.
                        for (int i = 0; i < row.ItemArray.Count() - 1; i++)
                        {
                            MyExcel.PasteText(RowXLS, i, row[i].ToString());
                        }
                        LabelElutProgress.Content = AktTetel.ToString() + " / " + OsszTetel.ToString() + " .. ";
                        Refresh();
                        RowXLS++;
                        AktTetel++;
                    }

                }
                Rows = null;
                
            }
            
            addInfo( " Család adatok leválogatása .. ");
            Rows = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(Connection, CsaladSQL, null, null, true);
            
            addInfo(" OK .. Értékek beszúrása .. " );
            // Family data goes to the second sheet from row 4, however many rows the first sheet
            // received.
            RowXLS = 4;
            MyExcel.openWorkSheetByIndex(1);
            OsszTetel = (Rows != null) ? Rows.Count : 0;
            AktTetel = 1;
            if (OsszTetel > 0)
            {
                foreach (DataRow row in Rows)
                {
                    for (int i = 0; i < row.ItemArray.Count() - 1; i++)
                    {
                        MyExcel.PasteText(RowXLS, i, row[i].ToString());
                    }
                    LabelCsaladProgress.Content = AktTetel.ToString() + " / " + OsszTetel.ToString() + " .. ";
                    Refresh();
                    RowXLS++;
                    AktTetel++;
                }
            }
            LabelCsaladProgress.Content = OsszTetel.ToString() + " / " + OsszTetel.ToString() + " .. kész";
            addInfo("kész\n");
            // The output path is used only here, after both sheets are filled.
            MyExcel.close(OutFileName);
            MyExcel = null;
        }    //end Export
        /// <summary>
        /// Both helpers have empty bodies, so the text passed to addInfo and the Refresh calls have
        /// no effect.
        /// </summary>
        void addInfo(String sss)
        {
        }
        void Refresh()
        {
        }
    }
    /// <summary>
    /// Plain holder for progress text that stands where a UI control would be; its only member is
    /// the Content field.
    /// </summary>
    class KamuProgress
    {
        public String Content;
    }
    
}
