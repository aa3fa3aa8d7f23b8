/*
 * Loads an uploaded Excel workbook into two staging tables, FHTExport from the first sheet and
 * FHTCsaladExport from the second, then calls stored procedures that turn pending staged rows into
 * records. Each workbook row becomes a generated SQL batch of quoted literal values, and a
 * per-column table of name, length and format flags drives that conversion. An upload stores the
 * saved file path in ViewState, OnLevalogat loads both sheets, and OnTamGen runs the code-table
 * sync, FHTEllatasImport for each pending row and then InsertFamilyDatas. Each database method
 * assigns a new connection to the shared Connection field, so a method closes it before it calls
 * another one. Deletions first show a confirmation popup, and torlesTipus in ViewState tells the
 * OK handler which delete to run.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using pages.Kulso.PTRExport;
using kozszolgalati.pages.Common.StoredProcedures.Base;
using kozszolgalati.pages.Szoc;
using System.Data.SqlClient;
using kozszolgalati.Classes;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.reg;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class FHTImport : System.Web.UI.Page
    {
        /// <summary>
        /// Set again on every Page_Load. OnTamGen and CsaladAdatokImport read its Master caption to
        /// build log file names.
        /// </summary>
        WebIKSZ MyMasterPage = null;

        /// <summary>
        /// Full physical path of the last saved workbook, kept in ViewState so it survives between
        /// the upload postback and the load postback. It is empty when nothing has been uploaded.
        /// Both upload buttons write it, so a family-data upload replaces the path of an earlier
        /// main upload.
        /// </summary>
        private string ImportFile
        {
            get { return ViewState["ImportFile"] != null ? ViewState["ImportFile"].ToString() : string.Empty; }
            set { ViewState["ImportFile"] = value; }
        }

        /// <summary>
        /// Reader created by NewExcelInstance for each load. Its type depends on the file extension
        /// and decides which date-reading branch the row loops take.
        /// </summary>
        IExcelTechnology MyExcel = null;

        private string ConnectionString = "";
        /// <summary>
        /// Shared by every database method. Each method assigns a new SqlConnection, opens it and
        /// closes it itself. The field is not disposed by a using block.
        /// </summary>
        SqlConnection Connection;
        /// <summary>
        /// Row number passed to getCell while a sheet is read. It starts at 3 for the main sheet
        /// and at 4 for the family sheet.
        /// </summary>
        int RowXLS;
        /// <summary>
        /// Selects the delete that ConfirmOkDeleteEvent runs: 1 deletes all imported FHT/EGYT data
        /// and 2 deletes family data. It lives in ViewState because the request that shows the
        /// popup and the request that confirms it are separate. The default is 0, which matches no
        /// case.
        /// </summary>
        private int torlesTipus
        {
            get { return ViewState["torlesTipus"] is int ? (int)ViewState["torlesTipus"] : 0; }
            set { ViewState["torlesTipus"] = value; }
        }

        /// <summary>
        /// Event handlers are attached on every request, postbacks included, because dynamically
        /// attached handlers are not kept between requests and the click events would otherwise not
        /// fire.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.getMasterControl().showButtons(false);

            (MyMasterPage.Master as KSZH_Future).MyToolkitScriptManager.AsyncPostBackTimeout = 150000;

            ButtonExport.setEvent(new EventHandler(OnLevalogat));
            ButtonUPLOAD.setEvent(new EventHandler(OnUPLOAD));
            ButtonTamGen.setEvent(new EventHandler(OnTamGen));
            ButtonSikeresTetelek.setEvent(new EventHandler(OnSikeresTetelek));
            ButtonHibasTetelek.setEvent(new EventHandler(OnHibasTetelek));
            ButtonDelAll.setEvent(new EventHandler(OnDelAll));
            ButtonFolyTetelek.setEvent(new EventHandler(OnFolyTetelek));
            ButtonCompareReport.Click += new ImageClickEventHandler(ButtonCompareReport_Click);
            ImageButtonCompareSave.Click += new ImageClickEventHandler(ImageButtonCompareSave_Click);
            ImageButtonReplaceEllatasAzon.Click += new ImageClickEventHandler(ImageButtonReplaceEllatasAzon_Click);

            // Családi adatok export kezelése
            ibtnXLSFileUpload.setEvent(new EventHandler(OnUPLOADCsaladAdatok));
            ibtnXLSDataLoad.setEvent(new EventHandler(ibtnCsaladAdatokKonvert_Click));
            ibtnCsaladAdatok.setEvent(new EventHandler(ibtnCsaladAdatok_Click));
            keszOKButton.Click += new ImageClickEventHandler(ConfirmOkDeleteEvent);
            keszNOButton.Click += new ImageClickEventHandler(keszNOButton_Click);


            ibtnDeleteAllFamilyDatas.setEvent(new EventHandler(ibtnDeleteAllFamilyDatas_Click));

            // Initial button state, set only on the first GET: loading stays disabled until a file
            // is uploaded.
            if (!IsPostBack)
            {
                ButtonExport.setEnabled(false);
                ButtonTamGen.setEnabled(true);

                ibtnXLSDataLoad.setEnabled(false);
                ibtnCsaladAdatok.setEnabled(true);
            }

        }

        /// <summary>
        /// Runs the same UPDATE against each database returned by ChangeDatabase.getDatabases. It
        /// copies EllatasAzon into ElozmenyAzon and replaces EllatasAzon with the Ujazon found in
        /// the ptell_MoveAzon table of a separate database, for rows whose EllatasAzon starts with
        /// RSZS.
        /// </summary>
        private void ImageButtonReplaceEllatasAzon_Click(object sender, ImageClickEventArgs e)
        {
            var rs  = Reg.getCurrentReg(Page).getLocation_name();
            // Name of the database that holds ptell_MoveAzon. A different name is used when the
            // upper-cased location name of the current registration equals the single listed
            // value.
            string wellaTiaHost = "szoftverhaz0";
            if ((new string[] { "WELLATIA" }).Contains(rs.ToUpper()))
            {
                wellaTiaHost = "lormetec_szoftverhaz";
            }

            // In T-SQL both SET expressions read the row's values from before the update, so
            // ElozmenyAzon receives the old id and the subquery also looks up the old, RTRIM-ed
            // id. The EXISTS condition limits the update to rows that have a mapping, so
            // EllatasAzon is never set to NULL. Without an ORDER BY, TOP 1 takes any one match
            // when several exist.
            string teszt = string.Format(@"UPDATE PTELL SET ElozmenyAzon=ellatasazon
                , ellatasazon=(SELECT TOP 1 Ujazon FROM {0}..ptell_MoveAzon M WHERE M.ElozmenyAzon=RTRIM(EllatasAzon) )
            WHERE EllatasAzon is not null and EllatasAzon LIKE 'RSZS%'
                AND exists (select 1 FROM {0}..ptell_MoveAzon M WHERE M.ElozmenyAzon=RTRIM(EllatasAzon))", wellaTiaHost);

           
            try
            {
                // The returned path is used only as a gate: when it is null, no database is
                // updated.
                string path = MyMasterPage.getJarasDatabase(true);
                if (path != null)
                {
                    DataTable dt = kozszolgalati.pages.UserControls.ChangeDatabase.getDatabases(this.Page, null, null);
                    foreach (DataRow row in dt.Rows)
                    {
                        string dbName = row["DatabaseName"].ToString();
                        // This local variable hides the ConnectionString field, so the field is
                        // left unchanged by this handler.
                        string ConnectionString = row["Connection"].ToString();


                        using (SqlConnection conn = new SqlConnection(ConnectionString))
                        {
                            if (!conn.State.Equals(ConnectionState.Open))
                            {
                                conn.Open();
                            }

                            Fuggvenyek.DBFuncs.execSqlConnect(conn, teszt, null, CommandType.Text, kozszolgalati.pages.Szoc.WinIKSZ.TextAdminStatic(Page), 0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The first failing database ends the loop. Databases processed before it stay
                // updated and the ones after it are skipped.
                LabelERR.Text = ex.Message;
            }
        
        }

        /// <summary>
        /// Runs FHTNemImportaltAdatokAtvetele on the main connection. A non-zero return value shows
        /// an error text and zero shows the success message.
        /// </summary>
        private void ImageButtonCompareSave_Click(object sender, ImageClickEventArgs e)
        {

            ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            Connection = new SqlConnection(ConnectionString);
            // Open is called before the try block, so a failed open propagates out of the handler
            // and the finally block is not reached.
            Connection.Open();

            try
            {
                 
                StoredProcedure sp = new StoredProcedure("FHTNemImportaltAdatokAtvetele");
                sp.Exec(Connection);

                if (sp.ReturnValue != 0)
                {
                    LabelERR.Text = "Hiba történt sql tárolt eljárásban FHTNemImportaltAdatokAtvetele";
                }
                else
                {
                    LabelInfo.Visible = true;
                    LabelInfo.Text = "Sikeres volt az importálás, a hibás tételeket a hibás tételek gomb alatt találja.";
                }
            }
            catch(Exception ex)
            {
                LabelERR.Text = ex.Message;
                LabelERR.Visible = true;                
            }
            finally
            {
                Connection.Close();
            }
        }

        /// <summary>
        /// Builds a comparison of staged import values against existing Szeugyfel clients from two
        /// queries, merges the results, marks differing import values in bold and opens the
        /// CompareInImport report in a popup.
        /// </summary>
        private void ButtonCompareReport_Click(object sender, ImageClickEventArgs e)
        {
            // Finds staged rows not yet linked to a client (ex.ugyfelid null) whose TAJ number
            // matches an existing client after '-', ' ' and '/' are removed, with equal Vez_Nev.
            // For example '123-456 789' matches '123456789'. The ISNULL defaults '-' and '+'
            // differ, so a NULL name on either side never matches. The import address uses the TH
            // columns when THElsodleges is 'IGEN' and the LH columns otherwise.
            string str = @"
                SELECT 
                ISNULL(ex.Vez_Nev,'')+' '+ISNULL(ex.Uto_Nev,'') AS vez,ISNULL(u.Vez_Nev,'')+' '+ISNULL(u.Uto_Nev,'') AS vezDB
                ,ISNULL(ex.AnyjaVezNev,'')+' '+ISNULL(ex.AnyjaUtoNev,'') AS anya,ISNULL(u.AnyjaVezNev,'')+' '+ISNULL(u.AnyjaUtoNev,'') AS anyaDB
                ,ISNULL(ex.SzulHely,'') AS szu,ISNULL(sh.TelepulesNev,'') AS szuDB
                ,ISNULL(ex.SzulIdo,'') AS szi,ISNULL(convert(VARCHAR(10),u.SzulIdo,102),'') AS sziDB
                ,ISNULL(ex.Adoszam,'') AS ado,ISNULL(u.Adoszam,'') AS adoDB
                ,ISNULL(ex.Szamlaszam,'') AS sza,REPLACE(ISNULL(u.Szamlaszam,''),'-','') AS szaDB
                ,CASE WHEN UPPER(ISNULL(THElsodleges,'')) like 'IGEN' THEN 
	                ISNULL(THIrSzam,'') +' '+ISNULL(THTelepulesNev,'') +' '+
	                ISNULL(THKozteruletNev,'')+' '+ISNULL(THJelleg,'')+' '+ISNULL(THHazSz,'') +
                    ISNULL(THEpulet,'')+' '+ISNULL(THLepcsoHaz,'')+' '+ISNULL(THEmelet,'') +' '+ISNULL(THAjto,'')
                ELSE  
	                ISNULL(LHIrSzam,'') +' '+ISNULL(LHTelepulesNev,'') +' '+
	                ISNULL(LHKozteruletNev,'')+' '+ISNULL(LHJelleg,'')+' '+ISNULL(LHHazSz,'') +
                    ISNULL(LHEpulet,'')+' '+ISNULL(LHLepcsoHaz,'')+' '+ISNULL(LHEmelet,'') +' '+ISNULL(LHAjto,'')
                END AS cim
                ,
	            ISNULL(ct.IrSzam,'') +' '+ISNULL(ct.TelepulesNev,'') +' '+
	            ISNULL(cu.KozteruletNev,'')+' '+ISNULL(ckj.Megnevezes,'')+' '+ISNULL(HazSz,'') +
                ISNULL(Epulet,'')+' '+ISNULL(LepcsoHaz,'')+' '+ISNULL(Emelet,'') +' '+ISNULL(Ajto,'') AS cimDB
,'Új adat' AS newdata
,'Adatbázisban' AS olddata
,'Új adat' AS newdata2
,'Adatbázisban' AS olddata2
                FROM FHTExport ex
                LEFT OUTER JOIN Szeugyfel u on 
                  REPLACE(REPLACE(REPLACE(ISNULL(ex.TAJSzam,''), '-', ''), ' ', ''), '/', '')=
                  REPLACE(REPLACE(REPLACE(ISNULL(u.tajszam,''), '-', ''), ' ', ''), '/', '')
                  AND ISNULl(u.Vez_Nev,'-')=ISNULL(ex.Vez_Nev,'+')
                LEFT OUTER JOIN szeugyfelcim c on c.CimTipusID=u.UtalasiCimTipus and c.ugyfelid=u.ugyfelid
                LEFT OUTER JOIN CimTelepules ct ON (c.TelepulesID = ct.TelepulesID)
                LEFT OUTER JOIN CimOrszag co ON (co.OrszagID = ct.OrszagID)
                LEFT OUTER JOIN CimUtca cu ON (cu.UtcaID = c.UtcaID)
                LEFT OUTER JOIN CimKozterJellege ckj ON ckj.KozJellegID = cu.JellegID
                LEFT OUTER JOIN CimTelepules sh ON sh.TelepulesID = u.SzulHely
                WHERE ex.ugyfelid is null AND U.ugyfelid IS NOT NULL AND ex.TAJSzam IS NOT NULL AND LEN(ex.TAJSzam)>0
                ";


            DataTable dt0 = null;
            // The timeout argument of 300000 is passed to the query helper for this long join.
            dt0 = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(str, null, null, null, null, 300000);

            // Does the same for the J-prefixed columns, without the unlinked-row condition, and
            // keeps only pairs where at least one compared field differs. Style 102 formats dates
            // as yyyy.mm.dd, matching the text dates produced by the import. This query also
            // returns JTAJSzam, a column the first query lacks.
            string str1 = @"
SELECT 
                ISNULL(ex.JVez_Nev,'')+' '+ISNULL(ex.JUto_Nev,'') AS vez,ISNULL(u.Vez_Nev,'')+' '+ISNULL(u.Uto_Nev,'') AS vezDB
                ,ISNULL(ex.JAnyjaVezNev,'')+' '+ISNULL(ex.JAnyjaUtoNev,'') AS anya,ISNULL(u.AnyjaVezNev,'')+' '+ISNULL(u.AnyjaUtoNev,'') AS anyaDB
                ,ISNULL(ex.JSzulHely,'') AS szu,ISNULL(sh.TelepulesNev,'') AS szuDB
                ,ISNULL(ex.JSzulIdo,'') AS szi,ISNULL(convert(VARCHAR(10),u.SzulIdo,102),'') AS sziDB
                ,ISNULL(ex.JAdoszam,'') AS ado,ISNULL(u.Adoszam,'') AS adoDB
                ,ISNULL(ex.JSzamlaszam,'') AS sza,REPLACE(ISNULL(u.Szamlaszam,''),'-','') AS szaDB
                ,
                ISNULL(JLHIrSzam,'') +' '+ISNULL(JLHTelepulesNev,'') +' '+
                ISNULL(JLHKozteruletNev,'')+' '+ISNULL(JLHJelleg,'')+' '+ISNULL(JLHHazSz,'') +
                ISNULL(JLHEpulet,'')+' '+ISNULL(JLHLepcsoHaz,'')+' '+ISNULL(JLHEmelet,'') +' '+ISNULL(JLHAjto,'')
				 AS cim
                ,
	            ISNULL(ct.IrSzam,'') +' '+ISNULL(ct.TelepulesNev,'') +' '+
	            ISNULL(cu.KozteruletNev,'')+' '+ISNULL(ckj.Megnevezes,'')+' '+ISNULL(HazSz,'') +
                ISNULL(Epulet,'')+' '+ISNULL(LepcsoHaz,'')+' '+ISNULL(Emelet,'') +' '+ISNULL(Ajto,'') AS cimDB
,'Új adat' AS newdata
,'Adatbázisban' AS olddata
,'Új adat' AS newdata2
,'Adatbázisban' AS olddata2
,ex.JTAJSzam
                FROM FHTExport ex
                LEFT OUTER JOIN Szeugyfel u on 
                  REPLACE(REPLACE(REPLACE(ISNULL(ex.JTAJSzam,''), '-', ''), ' ', ''), '/', '')=
                  REPLACE(REPLACE(REPLACE(ISNULL(u.tajszam,''), '-', ''), ' ', ''), '/', '')
                  AND ISNULl(u.Vez_Nev,'-')=ISNULL(ex.JVez_Nev,'+')
                LEFT OUTER JOIN szeugyfelcim c on c.CimTipusID=u.UtalasiCimTipus and c.ugyfelid=u.ugyfelid
                LEFT OUTER JOIN CimTelepules ct ON (c.TelepulesID = ct.TelepulesID)
                LEFT OUTER JOIN CimOrszag co ON (co.OrszagID = ct.OrszagID)
                LEFT OUTER JOIN CimUtca cu ON (cu.UtcaID = c.UtcaID)
                LEFT OUTER JOIN CimKozterJellege ckj ON ckj.KozJellegID = cu.JellegID
                LEFT OUTER JOIN CimTelepules sh ON sh.TelepulesID = u.SzulHely
WHERE U.ugyfelid IS NOT NULL AND ex.JTAJSzam IS NOT NULL AND LEN(ex.JTAJSzam)>0 AND
(
   ISNULL(ex.JVez_Nev,'')!=ISNULL(u.Vez_Nev,'')
OR ISNULL(ex.JUto_Nev,'')!=ISNULL(u.Uto_Nev,'')
OR ISNULL(ex.JAnyjaVezNev,'')!=ISNULL(u.AnyjaVezNev,'')
OR ISNULL(ex.JAnyjaUtoNev,'')!=ISNULL(u.AnyjaUtoNev,'')
OR ISNULL(ex.JSzulHely,'') !=ISNULL(sh.TelepulesNev,'')
OR ISNULL(ex.JSzulIdo,'') !=ISNULL(convert(VARCHAR(10),u.SzulIdo,102),'')
OR ISNULL(ex.JAdoszam,'') !=ISNULL(u.Adoszam,'')
OR ISNULL(ex.JSzamlaszam,'') !=REPLACE(ISNULL(u.Szamlaszam,''),'-','')
)"
            ;

            DataTable dt1 = null;
            dt1 = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(str1, null, null, null, null, 300000);
           
            // If the first query returned null, the second result is used alone. Otherwise
            // DataTable.Merge appends the second result's rows, and with the default schema action
            // it adds the extra JTAJSzam column to the combined table.
            try
            {
                if (dt0 == null)
                {
                    dt0 = dt1;
                }
                else
                {
                    if (dt1 != null)
                    {
                        dt0.Merge(dt1);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            // Each import value is wrapped in <b> when the upper-cased database value does not
            // contain it. For example sza '1177' against szaDB '11773000' stays plain, while
            // '1178' is bolded. An empty import value is always found (IndexOf of an empty string
            // is 0), so it is never bolded. The vez pair is not compared.
            if (dt0 != null && dt0.Rows.Count > 0)
            {
                foreach (DataRow r in dt0.Rows)
                {
                    if (r["szaDB"].ToString().ToUpper().IndexOf(r["sza"].ToString().ToUpper()) < 0)
                    {
                        r["sza"] = string.Format("<b>{0}</b>",r["sza"].ToString());
                    }
                    if (r["cimDB"].ToString().ToUpper().IndexOf(r["cim"].ToString().ToUpper()) < 0)
                    {
                        r["cim"] = string.Format("<b>{0}</b>" ,r["cim"].ToString());
                    }
                    if (r["anyaDB"].ToString().ToUpper().IndexOf(r["anya"].ToString().ToUpper())<0)
                    {
                        r["anya"] = string.Format("<b>{0}</b>",r["anya"].ToString());
                    }
                    if (r["szuDB"].ToString().ToUpper().IndexOf(r["szu"].ToString().ToUpper()) < 0)
                    {
                        r["szu"] = string.Format("<b>{0}</b>", r["szu"].ToString());
                    }
                    if (r["sziDB"].ToString().ToUpper().IndexOf(r["szi"].ToString().ToUpper()) < 0)
                    {
                        r["szi"] = string.Format("<b>{0}</b>", r["szi"].ToString());
                    }
                    if (r["adoDB"].ToString().ToUpper().IndexOf(r["ado"].ToString().ToUpper()) < 0)
                    {
                        r["ado"] = string.Format("<b>{0}</b>", r["ado"].ToString());
                    }
               
                }

                // The report page reads the table stored under the current module id. The popup
                // opens only when at least one row exists.
                ServerVariables.Store.storeReportParams<DataTable>(Page, "", WebIKSZ.getModulIDStat().ToString(), dt0);
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Szoc/report/CompareInImport.aspx?MODAL=1",
                    1000, 670, '1', '0', '0', false);
            }

        }


        /// <summary>
        /// Saves the file chosen in FileUpLoad1 into the temp directory under a name made of "FHT",
        /// a millisecond timestamp and a random 7-digit number, so repeated uploads get separate
        /// files. The extension comes from the uploaded name: .xlsx or .xls, anything else leaves
        /// it empty and NewExcelInstance later refuses the file. With no file chosen it returns an
        /// empty string.
        /// </summary>
        private string uploadFile()
        {
            string virtualpath = "";
            string extension = "";
            if (FileUpLoad1.HasFile)
            {
                if (FileUpLoad1.FileName.ToLower().EndsWith(".xlsx"))
                {
                    extension = ".xlsx";
                }
                else if (FileUpLoad1.FileName.ToLower().EndsWith(".xls"))
                {
                    extension = ".xls";
                }
                virtualpath = this.Page.Request.PhysicalApplicationPath + FileStoreTemp.DIR_TEMP + "\\" +
                    string.Format("FHT{0:yyyyMMdd_hhmmss_fff_}{1}.{2}", DateTime.Now, new Random().Next(1000000, 9999999), extension);

                FileUpLoad1.SaveAs(virtualpath);
                ButtonUPLOAD.setEnabled(true);
                ButtonExport.setEnabled(true);

                // Resets the content-type list to its first item after each upload.
                DDLAllomanyTipus.SelectedIndex = 0;
            }

            return virtualpath;
        }


        #region FHTExport 
        /// <summary>
        /// Stores the saved path. When no file was chosen, ImportFile becomes empty and OnLevalogat
        /// later asks for an upload.
        /// </summary>
        public void OnUPLOAD(object sender, EventArgs e)
        {
            ImportFile = uploadFile();
            LabelInfo.Text = "Az Excel fájl (" + Path.GetFileName(FileUpLoad1.FileName) + ") feltöltése kész, kattintson a '2. Excel adatok betöltése adatbázisba' gombra a folytatáshoz.";
            LabelInfo.Visible = true;
            ButtonUPLOAD.setEnabled(false);
            ButtonExport.setEnabled(true);
            
        }

        /// <summary>
        /// Main load step. It requires an uploaded file and a selected content type, reads sheet 0
        /// row by row into FHTExport, and then loads sheet 1 through
        /// CsaladAdatokImportFHTCsaladExport. Problems with single rows are collected in Hibak and
        /// do not stop the loop.
        /// </summary>
        public void OnLevalogat(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(ImportFile))
            {
                LabelERR.Text = "Előbb töltse fel az Excel fájlt.";
                LabelERR.Visible = true;

                ButtonUPLOAD.setEnabled(true);
                ButtonExport.setEnabled(false);
            }
            else if (DDLAllomanyTipus.SelectedValue.Equals(string.Empty))
            {
                LabelERR.Text = "Előbb töltse ki az 'Állomány tartalma' mezőt.";
                LabelERR.Visible = true;
            }
            else
            {
                ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                Connection = new SqlConnection(ConnectionString);
                Connection.Open();

                NewExcelInstance();

                MyExcel.open(ImportFile);

                LabelERR.Visible = false;
                // Row errors from this run and from the family sheet load accumulate here and are
                // shown together at the end.
                Hibak = string.Empty;
                string colname, colparam,value;
                string adatSor = string.Empty;

                MyExcel.openWorkSheetByIndex(0);

                // One entry per sheet column, in column order: target column name, maximum length
                // and format flags. Column i of the sheet fills entry i, so the order must match
                // the workbook layout and the insert column list. Flags: 'D' date; 'I' retry as
                // integer when the text is empty; '-' strip dashes and slashes; '0' keep a zero
                // integer. Any non-empty flag removes spaces. For example TAJSzam "I-" turns
                // '123-456-789' into '123456789', cut to 9.
                string[,] superField = new string[,]{ 
                    {"TAJSzam" ,"9","I-"} 
                    ,{"Titulus" ,"20",""}
                    ,{"Vez_Nev" ,"50",""}
                    ,{"Uto_Nev" ,"50",""}
                    ,{"SzulVezNev" ,"50",""}
                    ,{"SzulUtoNev" ,"50",""}
                    ,{"SzulHely" ,"50",""}
                    ,{"SzulIdo" ,"10","D "}
                    ,{"AnyjaVezNev" ,"50",""}
                    ,{"AnyjaUtoNev" ,"50",""}
                    ,{"Neme" ,"5"," "}
                    ,{"Adoszam" ,"16","I-"}
                    ,{"Allampolgarsag" ,"50",""}
                    ,{"TartozkodasJogcim" ,"50",""}
                    ,{"Szamlaszam" ,"26","I-"}
                    ,{"LHOrszagNev" ,"50",""}
                    ,{"LHIrSzam" ,"4","I "}
                    ,{"LHTelepulesNev" ,"50",""}
                    ,{"LHKozteruletNev" ,"50",""}
                    ,{"LHJelleg" ,"30",""}
                    ,{"LHHazSz" ,"20","I"}
                    ,{"LHEpulet" ,"10","I"}
                    ,{"LHLepcsoHaz" ,"10","I"}
                    ,{"LHEmelet" ,"10","I"}
                    ,{"LHAjto" ,"10","I"}
                    ,{"LHHelyrajziszam" ,"30",""}
                    ,{"LHElsodleges" ,"4",""}
                    ,{"THOrszagNev" ,"50",""}
                    ,{"THIrSzam" ,"4","I "}
                    ,{"THTelepulesNev" ,"50",""}
                    ,{"THKozteruletNev" ,"50",""}
                    ,{"THJelleg" ,"30",""}
                    ,{"THHazSz" ,"20","I"}
                    ,{"THEpulet" ,"10","I"}
                    ,{"THLepcsoHaz" ,"10","I"}
                    ,{"THEmelet" ,"10","I"}
                    ,{"THAjto" ,"10","I"}
                    ,{"THHelyrajziszam" ,"30"," "}
                    ,{"THElsodleges" ,"4",""}
                    ,{"Telefon" ,"20",""}
                    ,{"Mobil" ,"20",""}
                    ,{"EMail" ,"50",""}
                    ,{"KTajSzam" ,"9","I-"}
                    ,{"KTitulus" ,"20",""}
                    ,{"KVez_Nev" ,"50",""}
                    ,{"KUto_Nev" ,"50",""}
                    ,{"KSzulVezNev" ,"50",""}
                    ,{"KSzulUtoNev" ,"50",""}
                    ,{"KSzulHely" ,"50",""}
                    ,{"KSzulIdo" ,"10","D "}
                    ,{"KAnyjaVezNev" ,"50",""}
                    ,{"KAnyjaUtoNev" ,"50",""}
                    ,{"KNeme" ,"5"," "}
                    ,{"KLHOrszagNev" ,"50",""}
                    ,{"KLHIrSzam" ,"4","I "}
                    ,{"KLHTelepulesNev" ,"50",""}
                    ,{"KLHKozteruletNev" ,"50",""}
                    ,{"KLHJelleg" ,"30",""}
                    ,{"KLHHazSz" ,"20","I"}
                    ,{"KLHEpulet" ,"10","I"}
                    ,{"KLHLepcsoHaz" ,"10","I"}
                    ,{"KLHEmelet" ,"10","I"}
                    ,{"KLHAjto" ,"10","I"}
                    ,{"KLHHelyrajziszam" ,"30",""}
                    ,{"EllatasTipus" ,"35",""}
                    ,{"EllatasAzon" ,"50",""}
                    ,{"BeadasDatuma" ,"10","D "}
                    ,{"ElutKelte" ,"10","D "}
                    ,{"ElutJogero" ,"10","D "}
                    ,{"ElutElbAzon" ,"50"," "}
                    ,{"FolyositasDatum" ,"10","D "}
                    ,{"MegszunesDatuma" ,"10","D "}
                    ,{"Kiadmanyozasdatuma" ,"10","D "}
                    ,{"HatJogero" ,"10","D "}
                    ,{"MegallapitAzon" ,"50"," "}
                    ,{"FelvUgyiratszam" ,"30",""}
                    ,{"PugyUtalasTipusNev" ,"15",""}
                    ,{"KovFelulVizsg" ,"10","D "}
                    ,{"EloirasOsszeg" ,"10","I .,0"}
                    ,{"JTAJSzam" ,"9","I-"}
                    ,{"JAdoszam" ,"16","-"}
                    ,{"JTitulus" ,"20",""}
                    ,{"JVez_Nev" ,"50",""}
                    ,{"JUto_Nev" ,"50",""}
                    ,{"JSzulVezNev" ,"50",""}
                    ,{"JSzulUtoNev" ,"50",""}
                    ,{"JSzulHely" ,"50",""}
                    ,{"JSzulIdo" ,"10","D "}
                    ,{"JAnyjaVezNev" ,"50",""}
                    ,{"JAnyjaUtoNev" ,"50",""}
                    ,{"JNeme" ,"5"," "}
                    ,{"JLHOrszagNev" ,"50",""}
                    ,{"JLHIrSzam" ,"4","I "}
                    ,{"JLHTelepulesNev" ,"50",""}
                    ,{"JLHKozteruletNev" ,"50",""}
                    ,{"JLHJelleg" ,"30"," "}
                    ,{"JLHHazSz" ,"20","I"}
                    ,{"JLHEpulet" ,"10","I"}
                    ,{"JLHLepcsoHaz" ,"10","I"}
                    ,{"JLHEmelet" ,"10","I"}
                    ,{"JLHAjto" ,"10","I"}
                    ,{"JLHHelyrajziszam" ,"30"," "}
                    ,{"JSzamlaszam" ,"26","I-"}
                    ,{"SzunKezdet" ,"10","D "}
                    ,{"SzunVarhVege" ,"10","D "}
                    ,{"SzunVege" ,"10","D "}
                    ,{"SzunElbirAzon" ,"50"," "}
                    ,{"HaviJov" ,"10","I .,0"}
                    ,{"SzunetIndok" ,"40",""}
                    ,{"MegszIndok" ,"40",""}
                    ,{"FHTStatusz" ,"40",""}
                };

                // Rows before 3 are headers.
                RowXLS = 3;
                colname = string.Empty;
                // Produces "insert into FHTExport (c1,...,cN,BetoltottEllatasTipus ) select top 1
                // ". Every row value is followed by a comma, and the selected content type closes
                // the list, so no trailing comma remains.
                adatSor = "insert into FHTExport (";

                for (int i = 0; i < superField.GetLength(0); i++)
                {
                    adatSor += superField[i, 0];
                    adatSor += ",";
                }

                adatSor += "BetoltottEllatasTipus ) select top 1 ";
                value = string.Empty;



                    // Before loading, removes staged rows that did not succeed and have an empty
                    // TAJ number.
                    Fuggvenyek.DBFuncs.execSqlcon(Connection,
            @" 
                    DELETE FROM FHTExport where isnull(Sikeres,0)=0 AND ISNULL(TajSzam, '') = ''", this.Page, 0);


                // Reads rows until the cell in column index 2 is blank, so the first empty row
                // ends the sheet. The 9,000,000 limit caps the loop.
                while (!string.IsNullOrWhiteSpace(MyExcel.getCell(RowXLS, 2)) && RowXLS < 9000000)
                {
                    colparam = adatSor;

                    for (int i = 0; i < superField.GetLength(0); i++)
                    {
                        #region sor adat feldolgozása
                        // With EPPlus, date columns are read as date strings. If that throws, the
                        // raw cell text is tried and a date-format error naming the row and column
                        // letter is recorded.
                        if (MyExcel is EPPlusBase && superField[i, 2].Contains("D"))
                        {
                            try
                            {
                                value = MyExcel.getCellAsDateString(RowXLS, i);
                            }
                            catch (Exception eeee)
                            {
                                try
                                {
                                    value = MyExcel.getCell(RowXLS, i);
                                }
                                catch(Exception)
                                {
                                    Hibak += " Hibás a dátumformátum:  SOR:" + RowXLS + " ,  OSZLOP:" + IExcelTechnologyConsts.XlsxColumns[i] + "       \r\n"; ;    
                                }
                            }
                        }
                        else
                        {
                            // Other cells are read as text and trimmed of spaces. For flagged
                            // non-date columns, dots, commas and spaces are removed, so an amount
                            // '1.250' becomes '1250'.
                            value = MyExcel.getCell(RowXLS, i).TrimStart(' ').TrimEnd(' ');
                            if (!superField[i, 2].Contains("D") && !superField[i, 2].Equals(string.Empty) && (value.Contains(".") || value.Contains(",")))
                            {
                                value = value.Replace(".", "").Replace(",", "").Replace(" ", "");
                            }
                        }

                        if (!superField[i, 2].Equals(string.Empty))
                        {
                           
                            // Every flagged column loses inner spaces, e.g. LHIrSzam '1 234'
                            // becomes '1234'.
                            value = value.Replace(" ", string.Empty);

                            try
                            {
                                // An empty integer-flagged cell is read again as an integer. A
                                // result of 0 is dropped unless the flag has '0', so a blank
                                // EloirasOsszeg or HaviJov is stored as '0', while a blank house
                                // number stays empty. If the integer read throws, the raw cell
                                // text is used.
                                if (value.Equals(string.Empty) && superField[i, 2].Contains("I"))
                                {
                                    value = MyExcel.getCellAsInt(RowXLS, i).ToString().Replace(".", "").Replace(",", "");

                                    if (value.Equals("0") && !superField[i, 2].Contains("0"))
                                    {
                                        value = string.Empty;
                                    }
                                }
                            }
                            catch
                            {
                                value = MyExcel.getCell(RowXLS, i);
                            }

                            try
                            {
                                // With NPOI, a date column whose text came out empty is read again
                                // as a date string. A failure is recorded as a date-format error.
                                if (MyExcel is NPOIBase && value.Equals(string.Empty) && superField[i, 2].Contains("D"))
                                {
                                    try
                                    {
                                        value = MyExcel.getCellAsDateString(RowXLS, i);
                                    }
                                    catch (Exception eeee)
                                    {
                                        Hibak += " Hibás a dátumformátum:  SOR:" + RowXLS + " ,  OSZLOP:" + IExcelTechnologyConsts.XlsxColumns[i] + "       \r\n"; ;                          
                                    }
                                }
                            }
                            catch(Exception)
                            {
                            }

                            // The '-' flag removes slashes and dashes, e.g. an account number
                            // '11773-00000000' keeps only its digits.
                            if (superField[i, 2].Contains("-"))
                            {
                                value = value.Replace("/", string.Empty);
                                value = value.Replace("-", string.Empty);
                            }
                        }

                        // Limits the value to the length given in the field table.
                        value = Fuggvenyek.StringFunctions.SubString(value, int.Parse(superField[i, 1]));

                        // Sentinel dates are cleared, so 9999.12.31 and 1900.01.01 are stored as
                        // empty strings. This relies on dates being formatted as yyyy.MM.dd text.
                        if (superField[i, 2].Contains("D") && value.StartsWith("9999.12.31"))
                        {
                            value = string.Empty;
                        }

                        if (superField[i, 2].Contains("D") && value.StartsWith("1900.01.01"))
                        {
                            value = string.Empty;
                        }

                        // Every value is inserted as a quoted literal, with SqlText doubling
                        // quotes, so O'Neil becomes 'O''Neil'.
                        colparam = colparam + "'" + SqlText(value) + "'";

                        colparam += ",";

                        #endregion sor adat feldolgozása

                          
                      }

                    try
                    {
                        // The row key is recomputed from the raw cells: the TAJ from column 0 with
                        // spaces and dashes removed, cut to 9, and FelvUgyiratszam from column BX,
                        // cut to 30. If no successful row exists for that key, unsuccessful rows
                        // with the same key are deleted and the new row is inserted, each in its
                        // own transaction. Otherwise only unsuccessful duplicates are removed, so
                        // a successfully imported row is never loaded again.
                        colname = "if not exists (select 1 from FHTExport where isnull(Sikeres,0)=1 and TAJSzam = '" + 
                            SqlText(Fuggvenyek.StringFunctions.SubString(MyExcel.getCell(RowXLS, 0).Replace(" ", string.Empty).Replace("-", string.Empty),9)) + 
                            "' and FelvUgyiratszam = '"+ 
                            SqlText(Fuggvenyek.StringFunctions.SubString(MyExcel.getCell(RowXLS, IExcelTechnologyConsts.getIndex ("BX") ).TrimStart(' ').TrimEnd(' '),30))+"' )\r\n\r\nbegin\n\n  begin tran;"+
                            @"
 delete FHTExport where isnull(Sikeres,0)=0 and TAJSzam = '" + 
                            SqlText(Fuggvenyek.StringFunctions.SubString(MyExcel.getCell(RowXLS, 0).Replace(" ", string.Empty).Replace("-", string.Empty),9)) + 
                            "' and FelvUgyiratszam = '"+
                            SqlText(Fuggvenyek.StringFunctions.SubString(MyExcel.getCell(RowXLS, IExcelTechnologyConsts.getIndex ("BX")).TrimStart(' ').TrimEnd(' '),30))+@"';
commit tran;
  begin tran;" + 
                            colparam + "'" + SqlText(DDLAllomanyTipus.SelectedValue) + "' \r\ncommit tran; \r\nend \r\n" +
                             @"                                    ELSE 
                                    BEGIN 
                                        begin tran;
                                        delete FHTExport where isnull(Sikeres,0)=0 and TAJSzam = '" +
                            SqlText(Fuggvenyek.StringFunctions.SubString(MyExcel.getCell(RowXLS, 0).Replace(" ", string.Empty).Replace("-", string.Empty),9))+ 
                            "' and FelvUgyiratszam = '" + 
                            SqlText(Fuggvenyek.StringFunctions.SubString(MyExcel.getCell(RowXLS, IExcelTechnologyConsts.getIndex ("BX")).TrimStart(' ').TrimEnd(' '),30))+
                            @"';
commit tran;   END ";

                        Fuggvenyek.DBFuncs.execSqlcon(Connection, colname, this.Page, 0);
                    }
                    catch (Exception e1)
                    {
                        // The failing row number is recorded and the loop continues with the next
                        // row.
                        Hibak += "  " + RowXLS + "  , " + e1.Message.Replace("\r\n", "<br />");
                    }

                    RowXLS = RowXLS + 1;
                }

                superField = null;
                colparam = null;
                colname = null;


                // --- családtagok és családok feltöltése --
                Connection.Close();
                // The family sheet is loaded from the same workbook. That method assigns a new
                // connection to the shared field, which is why the current one was closed first.
                CsaladAdatokImportFHTCsaladExport();

                Connection.Close();

                LabelInfo.Text = "Az exportálás kész. ";

                if (!string.IsNullOrEmpty(Hibak))
                {
                    // Appends to any text already present, so earlier messages from the family
                    // load are kept.
                    LabelERR.Text += Hibak;
                    LabelERR.Visible = true;
                }

                ButtonUPLOAD.setEnabled(true);
                ButtonExport.setEnabled(false);

                LabelInfo.Visible = true;
               
            }
        }


        #region Családi adatok Export Feltöltés



        /// <summary>
        /// Same saving scheme as uploadFile, but reads FileUpLoadCsalad and enables the family load
        /// button. Its path also goes into ImportFile.
        /// </summary>
        private string uploadFileCsaladAdatok()
        {
            string virtualpath = "";
            string extension = "";
            if (FileUpLoadCsalad.HasFile)
            {
                if (FileUpLoadCsalad.FileName.ToLower().EndsWith(".xlsx"))
                {
                    extension = ".xlsx";
                }
                else if (FileUpLoadCsalad.FileName.ToLower().EndsWith(".xls"))
                {
                    extension = ".xls";
                }

                virtualpath = this.Page.Request.PhysicalApplicationPath + FileStoreTemp.DIR_TEMP + "\\" +
                    string.Format("FHT{0:yyyyMMdd_hhmmss_fff_}{1}.{2}", DateTime.Now, new Random().Next(1000000, 9999999), extension);

                FileUpLoadCsalad.SaveAs(virtualpath);
                ibtnXLSFileUpload.setEnabled(true);
                ibtnXLSDataLoad.setEnabled(true);

                DDLAllomanyTipus.SelectedIndex = 0;
            }

            return virtualpath;
        }


        /// <summary>
        /// After this upload, ibtnXLSDataLoad loads sheet 1 of the saved file into FHTCsaladExport.
        /// </summary>
        public void OnUPLOADCsaladAdatok(object sender, EventArgs e)
        {
            ImportFile = uploadFileCsaladAdatok();
            LabelInfo.Text = "Az Excel fájl (" + Path.GetFileName(FileUpLoadCsalad.FileName) + ") feltöltése kész, kattintson a '2. Excel adatok betöltése adatbázisba' gombra a folytatáshoz.";
            LabelInfo.Visible = true;

            ibtnXLSFileUpload.setEnabled(false);
            ibtnXLSDataLoad.setEnabled(true);
           
        }

        #endregion

        #endregion

        #region Tám Generálás
        /// <summary>
        /// Processes every staged FHTExport row whose Sikeres is NULL, which is the state of rows
        /// freshly inserted by OnLevalogat. The reszleges flag passed to FHTEllatasImport is "1"
        /// when the content type is R and "0" otherwise.
        /// </summary>
        public void OnTamGen(object sender, EventArgs e)
        {
            string reszleges =  (DDLAllomanyTipus.SelectedValue.Equals("R")) ? "1" : "0";
            string virtualpath = this.Page.Request.PhysicalApplicationPath + FileStoreTemp.DIR_TEMP + "\\" +
                    (Fuggvenyek.StringFunctions.buildCorrectFileName(
                    string.Format("FHT" + (MyMasterPage.Master as KSZH_Future).GetCaption() + "{0:yyyyMMdd_hhmmss_fff_}{1}.log",
                    DateTime.Now, new Random().Next(1000000, 9999999))
                    , "_"));

            ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            Connection = new SqlConnection(ConnectionString);
            Connection.Open();

            LabelERR.Text = string.Empty;

            try
            {
                // The code-table sync must finish before any row is imported. If it fails, the
                // whole run stops and the connection is closed.
                Fuggvenyek.DBFuncs.execSqlcon(Connection,"exec FHTImportKodtarSzinkron", this.Page, 900);
            }
            catch (Exception ex)
            {
                LabelERR.Text += "Hiba a kódtár szinkronizálás során!\nBővebben:"+ex.Message;
                LabelERR.Visible = true;
                Connection.Close();
                return;
            }


            DataRowCollection dr = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(Connection, "select ID from FHTExport where sikeres is null", null,null,true, null, 0);

            if (dr != null && dr.Count > 0)
            {
                foreach (DataRow row in dr)
                {
                    // The log file is overwritten with the current row ID before each call, so it
                    // always holds the ID being processed when a run is interrupted.
                    File.WriteAllText(virtualpath, row["ID"].ToString());

                    try
                    {
                        StoredProcedure sp = new StoredProcedure("FHTEllatasImport");
                        sp.addVariable(row["ID"].ToString());
                        sp.addVariable(reszleges); 
                        sp.Exec(Connection);

                        // A non-zero return code marks the row as failed with a message that
                        // contains the code.
                        if (sp.ReturnValue != 0)
                        {
                            Fuggvenyek.DBFuncs.execSqlcon(Connection, "update FHTExport set Sikeres=0, HibaUzenet='Az FHTEllatasImport(..) hibakódja: " + sp.ReturnValue + "' where ID = " + row["ID"].ToString(), null, CommandType.Text, null, 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        LabelERR.Text += "<br/>Hiba a támogatás beszúrása során! <br/>Bővebben: ID: " + row["ID"].ToString() + "  Kivételüzenet:<br/>" + ex.Message;
                        // Quotes in the exception message are replaced by '$' so the message fits
                        // inside the SQL string literal. It is then cut to 800 characters. Later
                        // rows are still processed.
                        Fuggvenyek.DBFuncs.execSqlcon(Connection, "update FHTExport set Sikeres=0, HibaUzenet = convert(varchar(800), 'Kivétel történt az FHTEllatasImport(..) futtatása során: " + ex.Message.Replace("'", "$") + "') where ID = " + row["ID"].ToString(), null, CommandType.Text, null, 0);
                    }
                }
            }

            // Any row with a non-empty HibaUzenet is marked failed, including messages written by
            // the stored procedure itself.
            Fuggvenyek.DBFuncs.execSqlcon(Connection, "update FHTExport set Sikeres=0 where isnull(HibaUzenet,'') <> '' ", null, CommandType.Text, null, 0);

            // -- családi adatok import --
            Connection.Close();
            // Family data is inserted after the records, through CsaladAdatokImport on its own
            // connection.
            CsaladAdatokImport();

            // Visibility follows the accumulated text, which includes errors from
            // CsaladAdatokImport. The success text below is set even when errors occurred.
            LabelERR.Visible = !LabelERR.Text.Equals(string.Empty);

            Connection.Close();

            LabelInfo.Text = "A támogatások felvitelre kerültek";
            LabelInfo.Visible = true;
        }
        #endregion

        #region Egyéb
        /// <summary>
        /// Opens the row list filtered by sikeres=1.
        /// </summary>
        public void OnSikeresTetelek(object sender, EventArgs e)
        {
            ShowTetelek("1");
        }

        /// <summary>
        /// Opens the row list filtered by sikeres=0.
        /// </summary>
        public void OnHibasTetelek(object sender, EventArgs e)
        {
            ShowTetelek("0");
        }

        /// <summary>
        /// Opens the row list with sikeres=2.
        /// </summary>
        public void OnFolyTetelek(object sender, EventArgs e)
        {
            ShowTetelek("2");
        }

        /// <summary>
        /// Only asks for confirmation. The delete itself runs in ConfirmOkDeleteEvent on a later
        /// postback.
        /// </summary>
        public void OnDelAll(object sender, EventArgs e)
        {
            keszUzenetLabel.Text = "Bizotsan törli az összes FHT/EGYT bejegyzést?";
            torlesTipus = 1;
            popupkesz.Show();
        }


        /// <summary>
        /// The value is passed unchanged as the sikeres query parameter of the FHTXLSTetelek popup.
        /// </summary>
        private void ShowTetelek(string sikeres)
        {
            Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this.Page, "../../../pages/WinIKSZ_Szoc/szoc_page_onk/FHTXLSTetelek.aspx?MODAL=1&sikeres=" + sikeres, 700, 370, '1', '0', '0', true);
        }
        #endregion

        #region --- CSALÁDADATOK IMPORT ----
        /// <summary>
        /// Collects row-level load errors. The page object is new on every request, and OnLevalogat
        /// also resets it, so messages never carry over between requests.
        /// </summary>
        private string Hibak = string.Empty;
        #endregion

        /// <summary>
        /// Picks the reader by the stored path: .xlsx gives EPPlusBase and .xls gives NPOIBase. Any
        /// other ending throws. When this is called from a load method, the connection is already
        /// open at that point.
        /// </summary>
        private void NewExcelInstance()
        {
            if (ImportFile.EndsWith(".xlsx"))
            {
                MyExcel = new EPPlusBase();
            }
            else if (ImportFile.EndsWith(".xls"))
            {
                MyExcel = new NPOIBase();
            }
            else
                throw new Exception("A kiválasztott fájl nem excel fájl.");
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL literal. Null is
        /// returned as null.
        /// </summary>
        private static string SqlText(string text)
        {
            return text == null ? text : text.Replace("'", "''");
        }

        
        /// <summary>
        /// Loads only the family sheet. The completion message is set unconditionally, including
        /// when ImportFile is empty and nothing was loaded.
        /// </summary>
        protected void ibtnCsaladAdatokKonvert_Click(object sender, EventArgs e)
        {
            CsaladAdatokImportFHTCsaladExport();
            keszUzenetLabel.Visible = true;
            keszUzenetLabel.Text = "Családi adatok átemelése sikeresen megtörtént! A hibás tételeknél tudja megtekinteni a nem migrált tételeket!";
        }


        /// <summary>
        /// Reads sheet index 1 of the uploaded workbook into FHTCsaladExport, using the same
        /// per-column conversion rules as the main load. Rows are keyed by EllatasTAJ (column 0)
        /// and TAJ (column 1). When ImportFile is empty, it only shows an error and resets the main
        /// upload buttons.
        /// </summary>
        private void CsaladAdatokImportFHTCsaladExport()
        {
           if (string.IsNullOrEmpty(ImportFile))
            {
                LabelERR.Text = "Előbb töltse fel az Excel fájlt.";
                LabelERR.Visible = true;
                

                ButtonUPLOAD.setEnabled(true);
                ButtonExport.setEnabled(false);
            }
            else
            {

                ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                Connection = new SqlConnection(ConnectionString);
                Connection.Open();

                NewExcelInstance();

                MyExcel.open(ImportFile);

                string colname, colparam,value;
                string adatSor = string.Empty;

                MyExcel.openWorkSheetByIndex(1);  // nem 1. sheet, hanem a 2.

                // Same flag meanings as the main field table. Column i of the sheet fills entry i,
                // so the layout must match this order.
                string[,] superField = new string[,]{ 
                    {"EllatasTAJ" ,"9","I-"}  
                    ,{"TAJ" ,"9","I-"}  
                    ,{"Titulus" ,"20",""}
                    ,{"Vez_Nev" ,"50",""}
                    ,{"Uto_Nev" ,"50",""}
                    ,{"SzulVezNev" ,"50",""}
                    ,{"SzulUtoNev" ,"50",""}
                    ,{"SzulHely" ,"50",""}
                    ,{"SzulIdo" ,"10","D "}
                    ,{"AnyjaVezNev" ,"50",""}
                    ,{"AnyjaUtoNev" ,"50",""}
                    ,{"Neme" ,"5",""}
                    ,{"Allampolgarsag" ,"50",""}
                    ,{"LHOrszagNev" ,"50",""}
                    ,{"LHIrSzam" ,"4","I "}
                    ,{"LHTelepulesNev" ,"50",""}
                    ,{"LHKozteruletNev" ,"50",""}
                    ,{"LHJelleg" ,"30",""}
                    ,{"LHHazSz" ,"20","I"}
                    ,{"LHEpulet" ,"10","I"}
                    ,{"LHLepcsoHaz" ,"10","I"}
                    ,{"LHEmelet" ,"10","I"}
                    ,{"LHAjto" ,"10","I"}
                    ,{"LHHelyrajziszam" ,"30",""}
                    ,{"Jogallas" ,"7",""}
                    ,{"HaviJov" ,"10","I .,0"}
                    ,{"FigyelembeVeendo" ,"4",""}
                    ,{"Fogyatek" ,"4",""}
                };

                // Family rows start at row 4.
                RowXLS = 4;
                colname = string.Empty;
                // Commas are added only between column names, because no extra column follows the
                // sheet values here.
                adatSor = "insert into FHTCsaladExport (";

                for (int i = 0; i < superField.GetLength(0); i++)
                {
                    adatSor += superField[i, 0];
                    if (i != (superField.GetLength(0) - 1))
                    {
                        adatSor += ",";
                    }
                }

                adatSor += ") select top 1 ";
                value = string.Empty;

                // The loop stops at the first row whose column D is blank.
                int nemVisszaadottFejlecIndex = IExcelTechnologyConsts.getIndex("D");

                while (!string.IsNullOrWhiteSpace(MyExcel.getCell(RowXLS, nemVisszaadottFejlecIndex)) && RowXLS < 9000000)
                {
                

                    colparam = adatSor;

                    for (int i = 0; i < superField.GetLength(0); i++)
                    {
                        #region sor adat feldolgozása
                        // Unlike the main load, a failed EPPlus date read records an error without
                        // retrying as plain text.
                        if (MyExcel is EPPlusBase && superField[i, 2].Contains("D"))
                        {
                            try
                            {
                                value = MyExcel.getCellAsDateString(RowXLS, i);
                            }
                            catch (Exception eeee)
                            {
                                Hibak += " Hibás a dátumformátum:  SOR:" + RowXLS + " ,  OSZLOP:" + IExcelTechnologyConsts.XlsxColumns[i] + "       \r\n"; ;                          
                            }
                        }
                        else
                        {
                            value = MyExcel.getCell(RowXLS, i).TrimStart(' ').TrimEnd(' ');
                            if (!superField[i, 2].Contains("D") && !superField[i, 2].Equals(string.Empty) && (value.Contains(".") || value.Contains(",")))
                            {
                                value = value.Replace(".", "").Replace(",", "").Replace(" ", "");
                            }
                        }

                        if (!superField[i, 2].Equals(string.Empty))
                        {
                            
                            value = value.Replace(" ", string.Empty);

                            try
                            {
                                if (value.Equals(string.Empty) && superField[i, 2].Contains("I"))
                                {
                                    value = MyExcel.getCellAsInt(RowXLS, i).ToString().Replace(".", "").Replace(",", "");

                                    if (value.Equals("0") && !superField[i, 2].Contains("0"))
                                    {
                                        value = string.Empty;
                                    }
                                }
                            }
                            catch
                            {
                                value = MyExcel.getCell(RowXLS, i);
                            }

                            try
                            {
                                // This date retry runs for either reader, not only for NPOI.
                                if (value.Equals(string.Empty) && superField[i, 2].Contains("D"))
                                {
                                    try
                                    {
                                        value = MyExcel.getCellAsDateString(RowXLS, i);
                                    }
                                    catch (Exception eeee)
                                    {
                                        Hibak += " Hibás a dátumformátum:  SOR:" + RowXLS + " ,  OSZLOP:" + IExcelTechnologyConsts.XlsxColumns[i] + "       \r\n"; ;                          
                                    }
                                }
                            }
                            catch(Exception)
                            {
                            }

                            if (superField[i, 2].Contains("-"))
                            {
                                value = value.Replace("-", string.Empty);
                                value = value.Replace("/", string.Empty);
                            }
                        }

                        value = Fuggvenyek.StringFunctions.SubString(value, int.Parse(superField[i, 1]));

                        if (superField[i, 2].Contains("D") && value.StartsWith("9999.12.31"))
                        {
                            value = string.Empty;
                        }

                        if (superField[i, 2].Contains("D") && value.StartsWith("1900.01.01"))
                        {
                            value = string.Empty;
                        }

                        colparam = colparam + "'" + SqlText(value) + "'";

                        // No comma after the last value, matching the column list built above.
                        if (i != (superField.GetLength(0) - 1))
                        {
                            colparam += ",";
                        }
                        #endregion sor adat feldolgozása
                    }

                    try
                    {
                        // If no successful row exists for the EllatasTAJ/TAJ pair, unsuccessful
                        // rows for that pair are deleted and the new row is inserted. When a
                        // successful row exists, the batch does nothing, so unsuccessful
                        // duplicates are kept in that case. No explicit transaction wraps the
                        // delete and the insert.
                        colname = "if not exists (select 1 from FHTCsaladExport where isnull(Sikeres,0)=1 and EllatasTAJ = '" + SqlText(Fuggvenyek.StringFunctions.SubString(MyExcel.getCell(RowXLS, 0).Replace(" ", string.Empty).Replace("-", string.Empty),9)) + "' and TAJ = '" + SqlText(Fuggvenyek.StringFunctions.SubString(MyExcel.getCell(RowXLS, 1).Replace(" ", string.Empty).Replace("-", string.Empty),9)) + @"') 
begin
delete FHTCsaladExport where isnull(Sikeres,0)=0 and EllatasTAJ = '" + SqlText(Fuggvenyek.StringFunctions.SubString(MyExcel.getCell(RowXLS, 0).Replace(" ", string.Empty).Replace("-", string.Empty),9)) + "' and TAJ = '" + SqlText(Fuggvenyek.StringFunctions.SubString(MyExcel.getCell(RowXLS, 1).Replace(" ", string.Empty).Replace("-", string.Empty),9)) + @"' 
" +
                            colparam + @"
end
";

                        Fuggvenyek.DBFuncs.execSqlcon(Connection, colname, this.Page, 0);
                    }
                    catch (Exception e1)
                    {
                        // Unlike the main load, line breaks in the message are not converted to
                        // <br />.
                        Hibak += "  " + RowXLS + "  , " + e1.Message;
                    }

                    RowXLS = RowXLS + 1;
                }

                superField = null;
                colparam = null;
                colname = null;

                // The connection is closed only on this branch, the one that opened it.
                Connection.Close();
            }
        }


        /// <summary>
        /// Runs InsertFamilyDatas on a new connection and reads its return status. A non-zero
        /// status adds an error with the code. If the call throws, r stays 0, so only the exception
        /// text is shown.
        /// </summary>
        public void CsaladAdatokImport()
        {
            ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            Connection = new SqlConnection(ConnectionString);
            Connection.Open();

            string virtualpath = this.Page.Request.PhysicalApplicationPath + FileStoreTemp.DIR_TEMP + "\\" +
                    (Fuggvenyek.StringFunctions.buildCorrectFileName(
                    string.Format("FHT" + (MyMasterPage.Master as KSZH_Future).GetCaption() +
                    "{0:yyyyMMdd_hhmmss_fff_}{1}.log", DateTime.Now, new Random().Next(1000000, 9999999))
                    , "_"));

            // The log file receives a fixed marker text before the procedure runs.
            File.WriteAllText(virtualpath, "Család beszúrás");
            int r = 0;

            try
            {
                // The batch captures the procedure's return status with exec @err = ... and
                // selects it as the err column, which the helper reads as an int.
                r = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(Connection, "declare @err int; exec @err = InsertFamilyDatas; select @err err", null, "err", false, null, 0);
            }
            catch(Exception ex)
            {
                LabelERR.Text += "Hiba a támogatás beszúrása során! <br/>Kivételüzenet: " + ex.Message;
                LabelERR.Visible = true;
            }
            if (r!=0)
            {
                LabelERR.Text += "<br/>Hiba a családtagok beszúrása során! <br/>Hibakód: " + r.ToString();
            }


            Connection.Close();
        }


        /// <summary>
        /// Runs only the family insert step, without the record import in OnTamGen.
        /// </summary>
        protected void ibtnCsaladAdatok_Click(object sender, EventArgs e)
        {
            CsaladAdatokImport();
        }

        /// <summary>
        /// Removes all data produced by the import, then clears both staging tables. The order
        /// matters: the statements select their targets through fhtexport and FHTCsaladExport, so
        /// those tables are emptied only after the rows that depend on them are gone. Each
        /// statement runs separately with a 900 timeout, and a failure stops the sequence where it
        /// is.
        /// </summary>
        private void DeleteAllFHTEgyt()
        {
            ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            Connection = new SqlConnection(ConnectionString);
            Connection.Open();


            // This statement and the next one drop the ellrszsugyfelparam foreign key to
            // ellfelvetel if it exists and re-create it with ON DELETE CASCADE, so deleting
            // ellfelvetel rows below also removes their parameter rows.
            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            if (select dbo.objExists('EllRSZSUgyfelParam_fk_FelvetelID'))=1
            ALTER TABLE [dbo].[ellrszsugyfelparam]
            DROP CONSTRAINT [EllRSZSUgyfelParam_fk_FelvetelID]
            ", this.Page, 900);

            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            if (select dbo.objExists('EllRSZSUgyfelParam_fk_FelvetelID'))=0
            ALTER TABLE [dbo].[ellrszsugyfelparam]
              ADD CONSTRAINT [EllRSZSUgyfelParam_fk_FelvetelID] FOREIGN KEY ([felvetelid])
              REFERENCES [dbo].[ellfelvetel] ([felvetelid]) ON UPDATE no action ON DELETE
              CASCADE
            ", this.Page, 900);

            // Same drop-and-re-create for the key to ellkerelem, so deleting ellkerelem rows
            // cascades to ellrszsugyfelparam.
            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            if (select dbo.objExists('EllRSZSUgyfelParam_fk_KerelemID'))=1
            ALTER TABLE [dbo].[ellrszsugyfelparam]
                DROP CONSTRAINT [EllRSZSUgyfelParam_fk_KerelemID]
            ", this.Page, 900);

            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            if (select dbo.objExists('EllRSZSUgyfelParam_fk_KerelemID'))=0
            ALTER TABLE [dbo].[ellrszsugyfelparam]
              ADD CONSTRAINT [EllRSZSUgyfelParam_fk_KerelemID] FOREIGN KEY ([kerelemid])
              REFERENCES [dbo].[ellkerelem] ([kerelemid]) ON UPDATE no action ON DELETE
              CASCADE
            ", this.Page, 900);


            // ISNULL(...,0) maps NULL ids to 0 in the IN list.
            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            DELETE ellfelvetel
            WHERE  felvetelid IN (SELECT Isnull(Z.felvetelid, 0)
                FROM   fhtexport Z)
            ", this.Page, 900);

            // Remaining ellfelvetel rows that point at request rows about to be deleted get
            // kerelemid set to NULL, so the delete below leaves none of them pointing at a missing
            // row.
            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            UPDATE ellfelvetel
            SET    kerelemid = NULL
            WHERE  kerelemid IN (SELECT Isnull(Z.kerelemid, 0)
                                 FROM   fhtexport Z)
            ", this.Page, 900);

            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            DELETE ellkerelem
            WHERE  kerelemid IN (SELECT Isnull(Z.kerelemid, 0)
                                 FROM fhtexport Z)
            ", this.Page, 900);

            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            delete SzeCsaladTag where SzeCsaladTag.UgyfelID in
              (SELECT Isnull(Z.ugyfelid, 0) FROM fhtexport Z)
            ", this.Page, 900);

            // A client is removed only when no ellfelvetel, ellkerelem or szecsaladtag row still
            // refers to it, so clients used elsewhere survive.
            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            DELETE szeugyfel
            WHERE  ugyfelid IN (SELECT Isnull(Z.ugyfelid, 0) FROM fhtexport Z)
                AND NOT EXISTS (SELECT X1.ugyfelid FROM ellfelvetel X1 WHERE X1.ugyfelid = szeugyfel.ugyfelid)
                AND NOT EXISTS (SELECT X2.ugyfelid FROM ellkerelem X2 WHERE X2.ugyfelid = szeugyfel.ugyfelid)
                AND NOT EXISTS (SELECT X3.ugyfelid FROM szecsaladtag X3 WHERE X3.ugyfelid = szeugyfel.ugyfelid)
            ", this.Page, 900);

            // The staging table is emptied only after the statements above have used it to find
            // their targets.
            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            DELETE fhtexport
            ", this.Page, 900);


            // Removes membership rows with TagsagKezdete 2015.01.01 for clients whose TAJ, with
            // '-', ' ' and '/' removed, equals a staged family TAJ. NULL TAJ numbers become 'xx'
            // and do not match. A row is kept when the client is referenced elsewhere or has
            // another membership row (X3.ID <> ID).
            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            DELETE SzeCsaladTag WHERE TagsagKezdete = '2015.01.01'
            AND UGyfelID IN (
                SELECT ugyfelid FROM SzeUgyfel U
                INNER JOIN FHTCsaladExport ON ISNULL(REPLACE(REPLACE(REPLACE(TAJSzam, '-', ''), ' ', ''), '/', ''),'xx') = TAJ 
                )
            AND NOT EXISTS (SELECT X1.ugyfelid FROM ellfelvetel X1 WHERE X1.ugyfelid = SzeCsaladTag.ugyfelid)
            AND NOT EXISTS (SELECT X2.ugyfelid FROM ellkerelem X2 WHERE X2.ugyfelid = SzeCsaladTag.ugyfelid)
            AND NOT EXISTS (SELECT X3.ugyfelid FROM szecsaladtag X3 WHERE X3.ugyfelid = SzeCsaladTag.ugyfelid AND X3.ID <> SzeCsaladTag.ID)
            ", this.Page, 900);

            // Removes families left without any member by the deletes above.
            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            DELETE szecsalad where id not in (select csaladid from szecsaladtag)
            ", this.Page, 900);

            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            DELETE fhtcsaladexport
            ", this.Page, 900);


            // This statement and the next one drop the ell_visszafizetve foreign key if it exists
            // and re-create it with ON DELETE no action.
            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            if (select dbo.objExists('FK_Ell_visszafizetve_ELL_Visszafizetendo'))=1
            ALTER TABLE [dbo].[ell_visszafizetve]
              DROP CONSTRAINT [FK_Ell_visszafizetve_ELL_Visszafizetendo]
            ", this.Page, 900);

            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
            if (select dbo.objExists('FK_Ell_visszafizetve_ELL_Visszafizetendo'))=0
            ALTER TABLE [dbo].[ell_visszafizetve]
                ADD CONSTRAINT [FK_Ell_visszafizetve_ELL_Visszafizetendo] FOREIGN KEY (
                [visszafizetendoid]) REFERENCES [dbo].[ell_visszafizetendo] (
                [visszafizetendoid]) ON UPDATE no action ON DELETE no action
            ", this.Page, 900);
     

            Connection.Close();


            // Shown only if every statement above completed without throwing.
            LabelInfo.Text = "A törlés kész.";
            LabelInfo.Visible = true;
        }



        /// <summary>
        /// Runs the delete chosen by torlesTipus. Any other value, including the default 0, does
        /// nothing. The popup is hidden before the delete starts.
        /// </summary>
        protected void ConfirmOkDeleteEvent(object sender, EventArgs e)
        {
            switch (torlesTipus)
            {
                case 1:
                    popupkesz.Hide();
                    DeleteAllFHTEgyt();
                    break;
                case 2:
                    popupkesz.Hide();
                    DeleteAllFamilyData();
                    break;
            }
        }

        /// <summary>
        /// Only asks for confirmation. DeleteAllFamilyData runs after OK is pressed on a later
        /// postback.
        /// </summary>
        protected void ibtnDeleteAllFamilyDatas_Click(object sender, EventArgs e)
        {
            torlesTipus = 2;
            keszUzenetLabel.Text = "Bizotsan törli az összes Családi adatok bejegyzést?";
            popupkesz.Show();
            
        }


        /// <summary>
        /// Runs the family part of DeleteAllFHTEgyt as a single batch: members and clients of
        /// imported rows, the 2015.01.01 memberships, empty families and then FHTCsaladExport.
        /// Unlike the full delete, it keeps fhtexport, the ellfelvetel and ellkerelem rows, and the
        /// foreign keys unchanged.
        /// </summary>
        private void DeleteAllFamilyData()
        { 
            ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            Connection = new SqlConnection(ConnectionString);
            Connection.Open();

            Fuggvenyek.DBFuncs.execSqlcon(Connection, @"
                DELETE SzeCsaladTag 
                WHERE 
	                SzeCsaladTag.UgyfelID IN (SELECT Isnull(Z.ugyfelid, 0) FROM fhtexport Z)
                ;

                DELETE szeugyfel
                WHERE  
	                ugyfelid IN 
    	                (SELECT Isnull(Z.ugyfelid, 0) FROM fhtexport Z)
                        AND NOT EXISTS (SELECT X1.ugyfelid FROM ellfelvetel X1 WHERE X1.ugyfelid = szeugyfel.ugyfelid)
                        AND NOT EXISTS (SELECT X2.ugyfelid FROM ellkerelem X2 WHERE X2.ugyfelid = szeugyfel.ugyfelid)
                        AND NOT EXISTS (SELECT X3.ugyfelid FROM szecsaladtag X3 WHERE X3.ugyfelid = szeugyfel.ugyfelid)
                ;

                DELETE SzeCsaladTag 
                WHERE 
	                TagsagKezdete = '2015.01.01'
                    AND UgyfelID IN 
                    (
    	                SELECT ugyfelid FROM SzeUgyfel U
                        INNER JOIN FHTCsaladExport ON ISNULL(REPLACE(REPLACE(REPLACE(TAJSzam, '-', ''), ' ', ''), '/', ''),'xx') = TAJ 
                    )
                    AND NOT EXISTS (SELECT X1.ugyfelid FROM ellfelvetel X1 WHERE X1.ugyfelid = SzeCsaladTag.ugyfelid)
                    AND NOT EXISTS (SELECT X2.ugyfelid FROM ellkerelem X2 WHERE X2.ugyfelid = SzeCsaladTag.ugyfelid)
                    AND NOT EXISTS (SELECT X3.ugyfelid FROM szecsaladtag X3 WHERE X3.ugyfelid = SzeCsaladTag.ugyfelid AND X3.ID <> SzeCsaladTag.ID)
                 ;
    
                DELETE szecsalad where id not in (select csaladid from szecsaladtag)
                ;

                DELETE fhtcsaladexport;
            ", null, CommandType.Text, null, 0);
            Connection.Close();

        }



        /// <summary>
        /// Only closes the popup. torlesTipus keeps its value in ViewState.
        /// </summary>
        protected void keszNOButton_Click(object sender, EventArgs e)
        {
            popupkesz.Hide();
        }
    }
}
