/*
 * Exports unpaid payment breakdown items to spreadsheet or CSV files, prints a summary with an
 * optional handover list, and starts a data-sending step, all through the master page. Page_Load
 * wires the master page's shared buttons to this page's handlers on every request. Each export
 * handler builds SQL text from the master's due-date range, filters and the KTK text, runs it
 * through master-page or shared helpers, repairs street numbers, optionally checks field lengths,
 * and writes the file. The print and send paths first ask the master page whether the display is
 * consistent; if it is not, they show a confirmation panel whose OK button runs the same work. The
 * change-report exports reuse excelApolasi and excelGyod with a start one month earlier, then
 * collapse and filter the rows in memory before writing.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.WebControls.Expressions;
using System.Xml.Linq;
using System.Collections.Generic;
using AjaxControlToolkit;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.WinIKSZ_Penzugy.report;
using kozszolgalati.Classes;
using BelneDex;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class JarasEgyszeruLak : System.Web.UI.Page
    {
        /// <summary>
        /// Typed reference to the master page, set at the start of every Page_Load. Each handler
        /// below reads filters, dates, file type, flags and buttons through it, so none of them can
        /// work before Page_Load has run on the request.
        /// </summary>
        private JarasEgyszUtalas MyMasterPage;
    
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The direct cast throws InvalidCastException if this page is placed under any master
            // page that is not a JarasEgyszUtalas.
            MyMasterPage = ((JarasEgyszUtalas) (this.Page.Master));
                 // Marks the bank-account label as required through the shared control helper. It
                 // is redone on each request, postbacks included.
                 Fuggvenyek.Control_Functions.setKotelezo(new System.Web.UI.Control[] {
                         this.LabelHivatalSzamlaszam});

            // Passes the grid, filter control, tab container, detail panel, the PugyPenzugyBontas
            // table with its PugyBontasID key and the filter's data source to the master page.
            // IsPostBack goes along, so the master can tell the first load from later postbacks.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok,
                "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, true);

            // Location name of the current registry entry. Only the first-load block below reads
            // it, to decide which extra export panels become visible.
            string RegLoc = kozszolgalati.pages.reg.Reg.getCurrentReg(this.Page).getLocation_name();

            // The defaults below are set only on the first request. On postbacks the controls keep
            // the values restored from view state, so the user's edits are not overwritten.
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(this.PanelKodtarak, null, this.TabContainer2);

                // Both dates default to today in yyyy.MM.dd form. That is the same dotted layout
                // SQL Server style 102 produces in the export queries.
                InputDateTerhelesDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");             
                InputDateEloallitasDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");
                
                // The index is zero based, so the third item of the first notice dropdown is
                // preselected.
                DropDownListKozlemeny1.SelectedIndex = 2;
                TextBoxKTK.Visible = LabelKTK.Visible = true;

                // The location is upper-cased before the lookup, so registry values in any letter
                // case match. The first listed name appears in both checks, so that location gets
                // both extra export panels.
                if (new[] { "MAGYARFALU", "VALNORIA" }.Contains(RegLoc.ToUpper()))
                {
                    MyMasterPage.PanelExcelExportHivVALNORIA.Visible = true;
                }

                if (new[] { "MAGYARFALU", "CYMERO" }.Contains(RegLoc.ToUpper()))
                {
                    MyMasterPage.PanelExcelExportHivMELDANIX.Visible = true;
                }
            }
            
            // Handlers are attached on every request because the page object is rebuilt each time.
            // ASP.NET raises postback Click events after Page_Load, so attaching here is early
            // enough for the click to reach them.
            MyMasterPage.ButtonAdatkuldes.Click += new System.Web.UI.ImageClickEventHandler(AdatkuldesClick);           
            MyMasterPage.ButtonNyomtatasKep.Click += new System.Web.UI.ImageClickEventHandler(NyomtatasKepClick);
            // Each master export button maps to one handler. The general export and the Gy export
            // build their own query; the Ap and Gyod buttons call excelApolasi or excelGyod in
            // normal mode; the Id, Oth and Fht buttons call excelHiv with different EllFormaID
            // lists.
            MyMasterPage.ButtonExcelExport.Click += new System.Web.UI.ImageClickEventHandler(KozpontiEgyszeruGIRO_Click);
            MyMasterPage.ButtonExcelExport_Ap.Click += new System.Web.UI.ImageClickEventHandler(KozpontiEgyszeruGIRO_Ap_Click);
            MyMasterPage.ButtonExcelExport_Gyod.Click += new System.Web.UI.ImageClickEventHandler(KozpontiEgyszeruGIRO_Gyod_Click);
            MyMasterPage.ButtonExcelExport_Id.Click += new System.Web.UI.ImageClickEventHandler(KozpontiEgyszeruGIRO_Id_Click);
            MyMasterPage.ButtonExcelExport_Gy.Click += new System.Web.UI.ImageClickEventHandler(KozpontiEgyszeruGIRO_Gy_Click);
            MyMasterPage.ButtonExcelExport_Oth.Click += new System.Web.UI.ImageClickEventHandler(KozpontiEgyszeruGIRO_Ot_Click);
            MyMasterPage.ButtonExcelExport_Fht.Click += new System.Web.UI.ImageClickEventHandler(KozpontiEgyszeruGIRO_Fht_Click);

            // OK buttons of the confirmation panels. They resume printing or sending without
            // repeating the display check that opened the panel.
            MyMasterPage.ButtonQuestionListOk.Click += new System.Web.UI.ImageClickEventHandler(ButtonQuestionOk_Click);
            MyMasterPage.ButtonQuestionFinishOk.Click += new System.Web.UI.ImageClickEventHandler(ButtonQuestionFinishOk_Click);

            // Change-report buttons. They run excelApolasi or excelGyod in change-report mode
            // after a one-month range check.
            MyMasterPage.ButtonExcelApolasiValtozasJelento.Click += new System.Web.UI.ImageClickEventHandler(ButtonExcelApolasiValtozasJelento_Click);
            MyMasterPage.ButtonExcelGyodValtozasJelento.Click += new System.Web.UI.ImageClickEventHandler(ButtonExcelGyodValtozasJelento_Click);
        }
        
        /// <summary>
        /// General export over the view PugyTetelekWebViewFirst, restricted by the master page's
        /// current filter. It writes recipient, case number, postcode, town, street, amount, notice
        /// and a constant KTK column.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {            
            // The text is formatted in two passes. The inner Format puts in either the client name
            // with birth date (when CheckEllatasbanReszesul is set) or an empty string; that part
            // is appended to CimzettNev only when BontasJogcimID is not 12. The outer Format puts
            // the KTK text, with quotes doubled, into every row. The notice parts are joined with
            // spaces and RTRIMmed: 'A', NULL, NULL gives 'A', while 'A', NULL, 'C' gives 'A  C'.
            var SQLstr = string.Format(@"SELECT"
                + string.Format(" UPPER(ISNULL(B.CimzettNev,''))+CASE WHEN B.BontasJogcimID!=12 THEN {0} ELSE '' END AS CimzettNev", MyMasterPage.CheckEllatasbanReszesul ? "+ ' ('+B.UgyfelNev+', '+dbo.LongYearMonthDay2(SzulIdo)+')'" : "''")
                + @",FelvUgyiratszam,IrSzam,ISNULL(CAST( PugyCityShortName AS varchar(50)),TelepulesNev) AS TelepulesNev,ISNULL(CAST( PugyStreetShortName AS varchar(50)),UtcaNev)+' '+CimzettHazszam AS Utca
                    ,CAST(ROUND(KifizetendoKerek,0) AS INT) AS KifizetendoKerek
                    ,RTRIM(ISNULL(Kozlemeny1,'')+' '+ISNULL(Kozlemeny2,'')+' '+ISNULL(Kozlemeny3,'')) AS kozl,'{0}' AS KTK FROM PugyTetelekWebViewFirst B WHERE " + MyMasterPage.GetWhereString(true),
                TextBoxKTK.Text.Replace("'", "''"));
                 // A throwaway SqlDataSource carries the query text into MyMasterPage.newSelect.
                 // The SelectCommand it returns is the text that is actually run.
                 System.Web.UI.WebControls.SqlDataSource cmd2 = new System.Web.UI.WebControls.SqlDataSource();
                cmd2.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                cmd2.SelectCommand = SQLstr;
         
                // ORDER BY is appended after newSelect, so the sort applies to the rewritten text
                // and rows come out alphabetically by recipient.
                SQLstr = MyMasterPage.newSelect(cmd2, false, true).SelectCommand + " ORDER BY CimzettNev";
 
                // This connection serves only kozlemenyUpdate. The export query later goes through
                // DBFuncs.getValueFromSql, which is not given this connection.
                var Conn_S = Fuggvenyek.ConnS_Func_Ret().ToString();
                using (System.Data.SqlClient.SqlConnection MyConn = new System.Data.SqlClient.SqlConnection(Conn_S))
                {
                    // A newly constructed SqlConnection starts Closed, so Open is called here. The
                    // using block closes the connection when the export ends or throws.
                    if(!MyConn.State.Equals(System.Data.ConnectionState.Open))
                    {
                        MyConn.Open();
                    }
                    
                     // Runs with the three notice dropdown indexes before any row is read, so
                     // whatever it writes is already in the database when the export query runs.
                     MyMasterPage.kozlemenyUpdate(MyConn, DropDownListKozlemeny1.SelectedIndex, DropDownListKozlemeny2.SelectedIndex, DropDownListKozlemeny3.SelectedIndex);

                    if (SQLstr != null)
                    {
                        var queryResult = string.Format(SQLstr);
                        var ext = "xls";
                        // Maps the master's file-type code to an extension: 0 and 2 give xls, 1
                        // gives Csv, 3 gives xlsx. Any other code keeps the xls default.
                        switch (MyMasterPage.TextFileType)
                        {
                            case "0":
                                ext = "xls";
                                break;
                            case "1":
                                ext = "Csv";
                                break;
                            case "2":
                                ext = "xls";
                                break;
                            case "3":
                                ext = "xlsx";
                                break;
                        }

                        // Both names depend only on the user, so a new export by the same user
                        // overwrites the previous temp file. Example: user X choosing type 3 gets
                        // tablazatX.xlsx; newFileName has no extension because Sql2Xls receives it
                        // separately.
                        string newFileName = String.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
                        string Name = String.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), ext);

                        // File1 is the physical disk path under the application's temp folder.
                        // File is the app-relative ~ path of the same file. Both go to
                        // exportAndSave.
                        string File1 = String.Format("{0}{1}\\{2}", this.Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, Name);
                        string File = String.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, Name);

                        // Runs the final query with a 300000 timeout argument. A null result or an
                        // empty table skips both the street repair and the export, so the user
                        // gets neither a file nor a message.
                        DataTable res = Fuggvenyek.DBFuncs.getValueFromSql<System.Data.DataTable>(queryResult, null, null, null, null, 300000);
                        if (res != null && res.Rows.Count > 0) {
                            foreach (DataRow item in res.Rows)
                            {
                                // Street values are rewritten by repairStreetNumber before the
                                // length check, so the check and the file both see the repaired
                                // text.
                                item["Utca"] = JarasEgyszUtalas.repairStreetNumber(item["Utca"].ToString());
                            }
                        }

                        // Only InvalidOperationException is caught and shown as an
                        // unsupported-output message. Any other exception leaves the handler.
                        try
                        {
                            if (res != null && res.Rows.Count > 0) {

                                DataTable dt_temp_output = null;

                                // When the length-check box is ticked, town and street values are
                                // checked against a limit of 24, with dbname as the row label. The
                                // street list numbers its IDs after the town list, so the union on
                                // ID keeps both. Example: three town errors make the street IDs
                                // start at 4.
                                if (this.GraphicalCheckBoxCheckLenght.Checked)
                                {
                                    //ellenorizzuk a mezok hosszat
                                    var dt_tel = JarasEgyszUtalas.getFalseLengths(res, "TelepulesNev", "dbname", 24, "Település név", "");
                                    var dt_str = JarasEgyszUtalas.getFalseLengths(res, "Utca", "dbname", 24, "Utca név", "", dt_tel != null ? dt_tel.Rows.Count + 1 : 1);
                                    dt_temp_output = Fuggvenyek.DBFuncs.union(dt_tel, dt_str, "ID");
                                }
                                // dbname is removed whether or not the check ran. That leaves
                                // exactly the eight columns the headers below describe.
                                res.Columns.Remove("dbname");

                                // Any length error replaces the export. The error table is stored
                                // for the report page and shown in a 1000 by 670 popup, and no
                                // file is written.
                                if (dt_temp_output != null && dt_temp_output.Rows.Count > 0)
                                {
                                    // megjelenítjük
                                    kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this.Page, "", kozszolgalati.pages.WebIKSZ.getModulIDStat().ToString(),
                                                        dt_temp_output);
                                    Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/PugyLengthErrorReport.aspx?MODAL=1",
                                        1000, 670, '1', '0', '0', false);
                                }
                                else
                                {
                                    // Headers and cell types are matched by position to the
                                    // query's columns: name, case number, postcode, town, street,
                                    // amount, notice, KTK. Only the amount is typed as an integer.
                                    var titles = new[]{ "Címzett neve",  "Címzett azonosítója"
                                        , "Irányítószám",  "Rendeltetési hely",  "Utca házszám",  "Összeg",  "Közlemény",  "KTK"};
                                    var cellTypes = new[] { ExcelFunctions.CellType.Str
                                        , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Int , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str };
                                    // Type 1 (CSV) is written with explicit cell types and type 0
                                    // without them. Every other type code goes through Sql2Xls
                                    // with the chosen extension.
                                    if (MyMasterPage.TextFileType.Equals("1"))
                                    {
                                        ExcelFunctions.exportAndSave(this.Page, Name, File, File1, new ExcelFunctions.ExcelInfo(titles, res, cellTypes));
                                    }
                                    else if (MyMasterPage.TextFileType.Equals("0"))
                                    {
                                        ExcelFunctions.exportAndSave(this.Page, Name, File, File1, new ExcelFunctions.ExcelInfo(titles, res));
                                    }
                                    else
                                    {
                                        ExcelFunctions.Sql2Xls(this.Page, res, newFileName, "." + ext, titles, MyMasterPage.ExcelHyperLink, 2, "ures");
                                    }
                                }
                            }

                        }
                        catch (InvalidOperationException ex)
                        {
                            MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                        }
                    }
                }

        }


        /// <summary>
        /// Runs excelApolasi in normal mode, so only items with no UtalasDatum and Fizetve 'N' in
        /// the master's range are exported.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Ap_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            excelApolasi();
        }
        /// <summary>
        /// Runs excelGyod in normal mode, the same export as excelApolasi for EllFormaID 2117.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Gyod_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            excelGyod();
        }
        
        /// <summary>
        /// excelHiv pastes its argument into an IN (...) list, so one code or a comma-separated
        /// list both work. The same text also picks the switch case and the headers.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Id_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            excelHiv("2101");
        }

        /// <summary>
        /// This two-code list has its own ADOStr case, its own header branch and a birth date added
        /// to the recipient name.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Fht_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            excelHiv("2116,2200");
        }
        
        /// <summary>
        /// Groups breakdown items of EllFormaID 1103 and 17002 with no UtalasDatum, Fizetve 'N' and
        /// a positive Osszeg in the range into one row per recipient, address, case number, notice,
        /// dbname, period and TAJ. The amounts are summed and the items counted. Example: items of
        /// 1000 and 1500 for the same recipient and period become one row with Kerek 2500 and db 2.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Gy_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The recipient name comes from the client table or the legal-person table, combined
            // with UNION; ISNULL turns a recipient found in neither into an empty name. The period
            // start is dbo.MaxDate of the disbursement start, the range start and the end of a
            // pause ending inside the range, with an early fallback date when there is none. The
            // period end is dbo.MinDate of the termination date, the range end and a pause start,
            // with a far-future fallback. Both are printed with style 102.
            var SQLstr = string.Format(@"SELECT UPPER(ISNULL((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID),''))"
            + string.Format("+CASE WHEN B.BontasJogcimID!=12 THEN {0} ELSE '' END", MyMasterPage.CheckEllatasbanReszesul ? "+ ' ('+(SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo) AS UgyfelNevSzul FROM SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)+')'" : "''")
            + @" AS CimzettNev,F.FelvUgyiratszam,ISNULL(T.IrSzam,'') AS IrSzam,ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) AS TelepulesNev,ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ISNULL(B.CimzettHazszam,'') AS HazSz,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek,LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl,CONVERT(VARCHAR(10),
                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),
                                ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))
                        ,102) + ' - '+
                        CONVERT(VARCHAR(10),
                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),
                                ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))
                        ,102)
                         AS tartam
                        ,(SELECT TAJSzam FROM SzeUgyfel Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID) AS TAJ FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID INNER JOIN EllForma FO ON F.EllFormaID=FO.EllFormaID LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID WHERE F.EllFormaID IN (1103,17002) ",
            sqlLiteral(TextBoxKTK.Text), sqlLiteral(MyMasterPage.DatumEsedekesseg.getDatumFromValue()), sqlLiteral(MyMasterPage.DatumEsedekesseg.getDatumToValue()));

            // The GROUP BY lists every output column except the summed amount and the count, so
            // rows differing in any listed column stay separate.
            var SQLstr2 = string.Format(@"SELECT CimzettNev,FelvUgyiratszam,IrSzam,TelepulesNev,HazSz,SUM(KifizetendoKerek) AS Kerek,kozl,dbname,tartam,COUNT(*) AS db,TAJ FROM ({0}) k GROUP BY CimzettNev,IrSzam,TelepulesNev,HazSz,FelvUgyiratszam,kozl,tartam,dbname,TAJ", SQLstr);
            
                if (SQLstr2 != null)
                {
                    // Same file-type mapping as the general export: 0 and 2 give xls, 1 gives Csv,
                    // 3 gives xlsx, and any other code gives xls.
                    var ext = "xls";
                    switch (MyMasterPage.TextFileType)
                    {
                        case "0":
                            ext = "xls";
                            break;
                        case "1":
                            ext = "Csv";
                            break;
                        case "2":
                            ext = "xls";
                            break;
                        case "3":
                            ext = "xlsx";
                            break;
                    }

                    string newFileName = String.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
                    string Name = String.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), ext);

                    string File1 = String.Format("{0}{1}\\{2}", this.Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, Name);
                    string File = String.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, Name);

                    // Rows are fetched through selectAllDataBase with the marker ' AS kozl' and
                    // flags true, false, false, not through DBFuncs directly as in the general
                    // export.
                    DataTable res = MyMasterPage.selectAllDataBase(SQLstr2, " AS kozl", true, false, false);

                    if (res != null && res.Rows.Count > 0) {
                        foreach (DataRow item in res.Rows)
                        {
                            // This query names the street column HazSz, so the repair and the
                            // length check use that name.
                            item["HazSz"] = JarasEgyszUtalas.repairStreetNumber(item["HazSz"].ToString());
                        }
                    }

                    try
                    {
                        if (res != null && res.Rows.Count > 0)
                        {
                            DataTable dt_temp_output = null;

                            // Unlike the general export, dbname is not removed afterwards; it
                            // stays in the file under the Járás megnevezése header.
                            if (this.GraphicalCheckBoxCheckLenght.Checked)
                            {
                                //ellenorizzuk a mezok hosszat
                                var dt_tel = JarasEgyszUtalas.getFalseLengths(res, "TelepulesNev", "dbname", 24, "Település név", "");
                                var dt_str = JarasEgyszUtalas.getFalseLengths(res, "HazSz", "dbname", 24, "Utca név", "", dt_tel != null ? dt_tel.Rows.Count + 1 : 1);
                                dt_temp_output = Fuggvenyek.DBFuncs.union(dt_tel, dt_str, "ID");
                            }

                            if (dt_temp_output != null && dt_temp_output.Rows.Count > 0)
                            {
                                // megjelenítjük
                                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this.Page, "", kozszolgalati.pages.WebIKSZ.getModulIDStat().ToString(),
                                                    dt_temp_output);
                                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/PugyLengthErrorReport.aspx?MODAL=1",
                                    1000, 670, '1', '0', '0', false);
                            }
                            else {
                                // Eleven headers, in SQLstr2's select order: name, case number,
                                // postcode, town, street, summed amount, notice, dbname, period,
                                // count, TAJ.
                                var titles = new[]{ "Címzett neve",  "Címzett azonosítója"
                                    , "Irányítószám",  "Rendeltetési hely",  "Utca házszám",  "Kifizetendő összeg",  "Közlemény",  "Járás megnevezése",  
                            "Időszak megjelölése (tól-ig)",  "Gyermekek száma",  "TAJ"};
                                if (MyMasterPage.TextFileType.Equals("1"))
                                {
                                    // In CSV only the summed amount is an integer cell; the item
                                    // count db is written as text.
                                    var cellTypes = new[] { ExcelFunctions.CellType.Str
                            , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Int , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str };
                                    ExcelFunctions.exportAndSave(this.Page, Name, File, File1, new ExcelFunctions.ExcelInfo(titles, res, cellTypes));
                                }
                                else if (MyMasterPage.TextFileType.Equals("0"))
                                {
                                    ExcelFunctions.exportAndSave(this.Page, Name, File, File1, new ExcelFunctions.ExcelInfo(titles, res));
                                }
                                else
                                {
                                    // File types 2 and 3, and any unknown code, go through Sql2Xls
                                    // with the extension from the switch above.
                                    ExcelFunctions.Sql2Xls(this.Page, res, newFileName, "." + ext, titles, MyMasterPage.ExcelHyperLink, 2, "ures");
                                }
                            }
                        }
                    }
                    catch (InvalidOperationException ex)
                    {
                        MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                    }
                }

        }
        
        /// <summary>
        /// None of excelHiv's switch cases matches this three-code list. ADOStr stays empty, so the
        /// tax and pension columns and their two headers are left out.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Ot_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            excelHiv("1104,1204,17001");
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' SQL literal; for example a'b
        /// becomes a''b. Null passes through, and string.Format then inserts an empty string for
        /// it.
        /// </summary>
        private static string sqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Export for EllFormaID 2104 with personal, address and date columns. In normal mode it
        /// reads items with no UtalasDatum and Fizetve 'N' due in the master's range. With
        /// valtozasjelento it reads from one month earlier, drops that payment filter and reduces
        /// the rows in memory to a change report. The rows then go through selectAllDataBase,
        /// optional admin sorting, column pruning and the shared writer.
        /// </summary>
        public void excelApolasi(bool valtozasjelento = false)
        {
            // strAdd contains {1} and {2} and is concatenated into the format string below, so the
            // same string.Format fills in the range dates. It gives 'igen' when a deduction whose
            // type matches 'Nyugdíjjárulék' gets a non-zero dbo.IsSameInterval result; TOP 1 with
            // VAN DESC picks the largest. It gives 'nem' when there is no such deduction or every
            // result is 0.
            String strAdd = @"
                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL
                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN 
 	                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')
                                  ORDER BY VAN DESC
                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas";

            // Change-report start: one month before the range start, formatted by the ToStr
            // extension. Since the change report requires a range inside one month, this reads
            // items of the previous month as well as the selected one.
            var dt = this.MyMasterPage.DatumEsedekesseg.DateFrom.AddMonths(-1);
            var dtStr = dt.ToStr(true);
            // Address columns are filled only when UtalasFajta is 2, and the account number
            // (dashes removed) only when it is 5; otherwise they are NULL. House numbers lose '
            // ajtó', 'fsz' becomes ' fsz/' and ' em.' becomes '/'; for example '12 2 em. 5 ajtó'
            // becomes '12 2/ 5'. felul takes the termination case number when the admission ended
            // and has one, otherwise the newest review's number, otherwise the admission number.
            var SQLstr = string.Format(@"SELECT UPPER(ISNULL((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID),'')) AS CimzettNev,(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID
                         UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(T.IrSzam,'') ELSE NULL END AS IrSzam
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) ELSE NULL END AS TelepulesNev, CASE WHEN UtalasFajta = 2 THEN ISNULL(CAST(U.PugyShortName AS varchar(50)), ISNULL(U.UtcaNev, '')) + ' ' + ISNULL(REPLACE(REPLACE(REPLACE(B.CimzettHazszam, ' ajtó', ''), 'fsz', ' fsz/'), ' em.', '/'), '') ELSE NULL END AS HazSzam,CASE WHEN UtalasFajta=5 THEN REPLACE(B.CimzettSzamlaSzam,'-','') ELSE NULL END  AS CimzettSzamlaSzam,(CASE WHEN F.megszunt=1 AND F.MegszUgyiratszam IS NOT NULL THEN F.MegszUgyiratszam WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul" +
                        (MyMasterPage.Kerekit ? ",CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT)" : ",B.Osszeg") + " AS KifizetendoKerek" +
                        (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(p.utalasosszeg,GetDate()) AS INT)" : ",CAST(ROUND(p.utalasosszeg,0) AS INT)") + " AS KifizetendoKerek" +
                        @",LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl,CONVERT(VARCHAR(10),
                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),
                                ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))
                        ,102) + ' - '+
                        CONVERT(VARCHAR(10),
                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),
                                ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))
                        ,102)
                         AS tartam" + strAdd +

                        @",LeanykoriNev,AnyjaNeve,TAJSzam,ISNULL((SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID=Ugy.SzulHely),'')+', '+ISNULL(dbo.LongYearMonthDay2(Ugy.SzulIdo),'') AS SzulHely,ISNULL((SELECT TOP 1 
                                    ISNULL(TT.IrSzam,'') +' '+ISNULL(CAST( TT.PugyShortName AS varchar(50)),ISNULL(TT.TelepulesNev,'')) +' '+
                                    ISNULL(CAST( UU.PugyShortName AS varchar(50)),ISNULL(UU.UtcaNev,''))+' '+ISNULL(BB.Hazszam,'') 
                                FROM SzeUgyfelCim BB
                                LEFT OUTER JOIN CimTelepules TT ON BB.TelepulesID=TT.TelepulesID
                                LEFT OUTER JOIN CimUtca AS UU ON BB.UtcaID=UU.UtcaID
                                WHERE UgyfelID=Ugy.UgyfelID AND CimTipusID=1),'') AS Lakcim
                    , CONVERT(VARCHAR(10),F.FolyositasDatum,102) AS FolyositasDatum" +
                    @"                    ,CONVERT(VARCHAR(10),
                            dbo.MaxDate(
                                dbo.MaxDate(F.FolyositasDatum
                                    ,ISNULL(Esedekesdatum,'1900.01.01')
                                )
                                ,ISNULL(
                                    (SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01')
                            )
                        ,102) AS begindate
                    ,P.FelvetelID
                    ,(SELECT COUNT(*) 
                      FROM PugyPenzugy PP 
                      WHERE PP.FelvetelID=P.FelvetelID AND PP.UtalasDatum IS NULL AND PP.Fizetve='N' AND PP.Esedekesdatum BETWEEN '{1}' AND '{2}' AND PP.UtalasOsszeg>0) AS tetdb
                    ,CONVERT(VARCHAR(10),F.JogosultsagVege,102) AS JogosultsagVege
                    ,CONVERT(VARCHAR(10),F.MegszunesDatuma,102) AS MegszunesDatuma"+
                    @",F.ModifyDate AS Modositasdatuma"+
                    @",F.Tertimegjegy AS FelsoMegjegyzes"+
                    @",F.Terti2megjegy AS AlsoMegjegyzes" +
                    @" FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam
                           FROM PugyPenzugyBontas
                           WHERE {4} Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID LEFT OUTER JOIN PugyUtalasTipus AS UT ON UT.PugyUtalasTipusID=B.UtalasTipusID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID LEFT OUTER JOIN Szeugyfel AS Ugy ON ISNULL(B.CimzettUgyfelID,F.UgyfelID)=Ugy.UgyfelID INNER JOIN EllForma FO ON F.EllFormaID=FO.EllFormaID INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID WHERE " +
                    @" F.EllFormaID IN ({3}) AND dbo.isFailedDelivery( P.felvetelid ,P.EsedekesDatum)=0",
            sqlLiteral(TextBoxKTK.Text), sqlLiteral(valtozasjelento ? dtStr : MyMasterPage.DatumEsedekesseg.getDatumFromValue()), sqlLiteral(MyMasterPage.DatumEsedekesseg.getDatumToValue()), "2104", valtozasjelento ? "" : "UtalasDatum IS NULL AND Fizetve='N' AND");

            
                // string.Format never returns null, so this block always runs.
                if (SQLstr != null)
                {
                    var ext = "xls";
                    switch (MyMasterPage.TextFileType)
                    {
                        case "0":
                            ext = "xls";
                            break;
                        case "1":
                            ext = "Csv";
                            break;
                        case "2":
                            ext = "xls";
                            break;
                        case "3":
                            ext = "xlsx";
                            break;
                    }

                    string newFileName = String.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
                    string Name = String.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), ext);

                    string File1 = String.Format("{0}{1}\\{2}", this.Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, Name);
                    string File = String.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, Name);

                    // selectAllDataBase receives the marker ' AS VanLevonas' and the mode flag.
                    // The result has two KifizetendoKerek columns. The first comes from B.Osszeg,
                    // raw when Kerekit is off. The second comes from P.utalasosszeg, ROUNDed when
                    // Kerekit is off. With Kerekit both go through PugyKerekit5. Later come
                    // FolyositasDatum, begindate, FelvetelID and tetdb (the admission's open items
                    // in the window), then the end-date and note columns.
                    DataTable res = MyMasterPage.selectAllDataBase(SQLstr, " AS VanLevonas", true, true, valtozasjelento);

                    // Admins get the rows sorted by CimzettNev through a DataView copy. Other
                    // users keep the database order, since the query has no ORDER BY.
                    if (res != null && res.Rows.Count > 0 && MyMasterPage.MyMasterPage.IsAdmin) {
                        res.DefaultView.Sort = "CimzettNev";
                        res = res.DefaultView.ToTable();
                    }

                    // Change-report mode first groups rows on every column except index 19,
                    // keeping the largest string at index 19 and the group size in an added darab
                    // column. It then filters and rewrites the groups for the report month.
                    if (valtozasjelento)
                    {
                        try
                        {
                            // Clone copies the schema only. darab is appended last, so resulstep1
                            // reads the group size at Columns.Count - 1.
                            var dt_gorup = res.Clone();
                            dt_gorup.Columns.Add("darab", typeof(int));
                            var resultGroup = from item in res.AsEnumerable()
                                              group item by new
                                              {
                                                  // Text keys are right-trimmed, so values that differ
                                                  // only in trailing blanks group together. Index 7 is
                                                  // truncated to an int because the first amount can
                                                  // be a raw decimal when Kerekit is off; 1234.9
                                                  // groups as 1234. Index 8 must parse as an int. Key
                                                  // fields Field19 to Field25 come from indexes 20 to
                                                  // 26, skipping 19.
                                                  Field0 = item[0].ToString().TrimEnd(),
                                                  Field1 = item[1].ToString().TrimEnd(),
                                                  Field2 = item[2].ToString().TrimEnd(),
                                                  Field3 = item[3].ToString().TrimEnd(),
                                                  Field4 = item[4].ToString().TrimEnd(),
                                                  Field5 = item[5].ToString().TrimEnd(),
                                                  Field6 = item[6].ToString().TrimEnd(),
                                                  Field7 = Convert.ToInt32(Math.Truncate(Convert.ToDouble(item[7]))),
                                                  Field8 = Convert.ToInt32(item[8].ToString()),
                                                  Field9 = item[9].ToString().TrimEnd(),
                                                  Field10 = item[10].ToString().TrimEnd(),                                                  
                                                  Field11 = item[11].ToString().TrimEnd(),
                                                  Field12 = item[12].ToString().TrimEnd(),
                                                  Field13 = item[13].ToString().TrimEnd(),
                                                  Field14 = item[14].ToString().TrimEnd(),
                                                  Field15 = item[15].ToString().TrimEnd(),
                                                  Field16 = item[16].ToString().TrimEnd(),
                                                  Field17 = item[17].ToString().TrimEnd(),
                                                  Field18 = item[18].ToString().TrimEnd(),
                                                  Field19 = item[20].ToString().TrimEnd(),
                                                  Field20 = item[21].ToString().TrimEnd(),
                                                  Field21 = item[22].ToString().TrimEnd(),
                                                  Field22 = item[23].ToString().TrimEnd(),
                                                  Field23 = item[24].ToString().TrimEnd(),
                                                  Field24 = item[25].ToString().TrimEnd(),
                                                  Field25 = item[26].ToString().TrimEnd()
                                              } into grp
                                              select dt_gorup.LoadDataRow(new object[] {
                                        grp.Key.Field0
                                      , grp.Key.Field1
                                      , grp.Key.Field2
                                      , grp.Key.Field3
                                      , grp.Key.Field4
                                      , grp.Key.Field5
                                      , grp.Key.Field6
                                      , grp.Key.Field7
                                      , grp.Key.Field8
                                      , grp.Key.Field9
                                      , grp.Key.Field10
                                      , grp.Key.Field11
                                      , grp.Key.Field12
                                      , grp.Key.Field13
                                      , grp.Key.Field14
                                      , grp.Key.Field15
                                      , grp.Key.Field16
                                      , grp.Key.Field17
                                      , grp.Key.Field18
                                      , grp.Max(item => item[19].ToString())
                                      , grp.Key.Field19
                                      , grp.Key.Field20
                                      , grp.Key.Field21
                                      , grp.Key.Field22
                                      , grp.Key.Field23
                                      , grp.Key.Field24
                                      , grp.Key.Field25
                                      , grp.Count()
                                      }, false);

                            // The grouping query is lazy. CopyToDataTable enumerates it, each
                            // LoadDataRow adds a row to dt_gorup, and the copy takes dt_gorup's
                            // schema with darab included. darab is removed from dt_gorup only
                            // afterwards, so the 27 values loaded in the next pass fit.
                            var resulstep1 = resultGroup.CopyToDataTable();
                            dt_gorup.Columns.Remove("darab");

                            // Let m mean that index 19 contains the yyyy.MM prefix of the range
                            // end, and t the integer at index 21. A group is kept when it has one
                            // row and either m holds or t is 0. It is also kept when m holds,
                            // index 22 is not empty and indexes 19 and 22 fall in the same month.
                            // Example: a single row outside the end month with t 2 is dropped; the
                            // same row with t 0 is kept.
                            var resultHaviDij = (from item in resulstep1.AsEnumerable()
                                                 where !((Convert.ToInt32(item[resulstep1.Columns.Count - 1].ToString()) >= 2
                                                       || (item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) <= -1 &&
                                                           (item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) != -1 || Fuggvenyek.StringFunctions.NumberFunctions.toNumber<Int32>(item[21].ToString()) != 0))))
                                                       || (item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) > -1 && item[22].ToString().Length > 0 && item[19].ToString().ToDateFormat(true).Substring(0, 7) == item[22].ToString().ToDateFormat(true).Substring(0, 7))
                                                 select dt_gorup.LoadDataRow(new object[] {
                                  item[0].ToString()
                                , item[1].ToString()
                                , item[2].ToString()
                                , item[3].ToString()
                                , item[4].ToString()
                                , item[5].ToString()
                                , item[6].ToString()
                                , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ? 0 : Convert.ToInt32(item[7].ToString())
                                , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ? 0 : Convert.ToInt32(item[8].ToString())
                                , item[9].ToString()
                                , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ? string.Format("{0} - {1}", MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue()) : item[19].ToString()+item[10].ToString().Substring(10)
                                , item[11].ToString()
                                , item[12].ToString()
                                , item[13].ToString()
                                , item[14].ToString()
                                , item[15].ToString()
                                , item[16].ToString()
                                , item[17].ToString()
                                , item[18].ToString()
                                , DBNull.Value
                                , DBNull.Value
                                , DBNull.Value
                                , item[22].ToString()
                                , item[23].ToString()
                                , item[24].ToString()
                                , item[25].ToString()
                                , item[26].ToString()
                                }, false));

                            // Rows outside the end month get both amounts set to 0 and the period
                            // replaced by the master's full from - to range. Rows inside it keep
                            // their amounts, and the period becomes index 19 followed by the
                            // period text from character 10 on; for a 'start - end' period this
                            // swaps in the new start. Positions 19 to 21 are nulled, then dropped
                            // by name below.
                            if (resultHaviDij != null && resultHaviDij.Count() > 0)
                            {
                                res = resultHaviDij.CopyToDataTable();
                                res.Columns.Remove("begindate");
                                res.Columns.Remove("FelvetelID");
                                res.Columns.Remove("tetdb");
                            }
                            else {
                                // No surviving rows leaves res null, so no file is written and no
                                // message is shown.
                                res = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the grouping, such as a non-numeric amount or a
                            // period shorter than 10 characters, also leaves res null with no file
                            // and no message on the page.
                            res = null;
                            var errmessage = ex.Message;
                        }
                    } else {
                        // Normal mode drops the helper columns and FolyositasDatum. Change-report
                        // mode keeps FolyositasDatum for the Folyósítás kezdete header.
                        if (res != null)
                        {
                            res.Columns.Remove("begindate");
                            res.Columns.Remove("FelvetelID");
                            res.Columns.Remove("tetdb");
                            res.Columns.Remove("FolyositasDatum");
                        }
                    }

                    try
                    {
                        if (res != null && res.Rows.Count > 0)
                        {
                            // Twenty-four headers for change-report mode, matched by position to
                            // the remaining columns.
                            var titles = new[]{ "Címzett neve", "Adóazonosító jel", "Irányítószám",  "Rendeltetési hely",  "Utca házszám",  "Jogosult számlaszáma", "Címzett azonosítója",  "Összeg",  "Bruttó",  "Közlemény",  
                            "Időszak megjelölése (tól-ig)",  "Levont nyugdíjjárulék van",  "Járás megnevezése",  "Születési név",  "Anyja neve", "TAJ", "Születési hely, idő", "Lakcím",
                            "Folyósítás kezdete","Jogosultság vége", "Folyósítás vége","Módosítás Dátuma", "Megjegyzés", "Megjegyzés2" };
                            if (!valtozasjelento)
                            {
                                // In normal mode the array is shortened by one, which drops the
                                // last header. The new last two entries are overwritten with the
                                // entitlement-end and disbursement-end headers.
                                Array.Resize(ref titles, titles.Length-1);
                                titles[titles.Length - 2] = "Jogosultság vége";
                                titles[titles.Length - 1] = "Folyósítás vége";
                            }
                                

                            if (MyMasterPage.TextFileType.Equals("1"))
                            {
                                // Twenty-one CSV cell types, with integer cells at positions 7 and
                                // 8 for the two amounts. Normal mode drops the last entry.
                                var cellTypes = new[] { ExcelFunctions.CellType.Str,  ExcelFunctions.CellType.Str
                                , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Int
                                , ExcelFunctions.CellType.Int , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str
                                , ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str };
                                if (!valtozasjelento)
                                {
                                    Array.Resize(ref cellTypes, cellTypes.Length - 1);
                                }
                                ExcelFunctions.exportAndSave(this.Page, Name, File, File1, new ExcelFunctions.ExcelInfo(titles, res, cellTypes));
                            }
                            else if (MyMasterPage.TextFileType.Equals("0"))
                            {
                                ExcelFunctions.exportAndSave(this.Page, Name, File, File1, new ExcelFunctions.ExcelInfo(titles, res));
                            }
                            else
                            {
                                ExcelFunctions.Sql2Xls(this.Page, res, newFileName, "." + ext, titles, MyMasterPage.ExcelHyperLink, 2, "ures");
                            }
                        }

                    }
                    catch (InvalidOperationException ex)
                    {
                        // Like the other exports, only InvalidOperationException from writing is
                        // turned into a message.
                        MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                    }
                }

        }
        /// <summary>
        /// Same export as excelApolasi but for EllFormaID 2117. The query, the change-report
        /// grouping and filter, the pruning and the headers are the same, so a change to one of
        /// them usually has to be made in both.
        /// </summary>
        public void excelGyod(bool valtozasjelento = false)
        {
            String strAdd = @"
                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL
                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN 
 	                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')
                                  ORDER BY VAN DESC
                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas";

            // As in excelApolasi, the change report reads from one month before the range start.
            var dt = this.MyMasterPage.DatumEsedekesseg.DateFrom.AddMonths(-1);
            var dtStr = dt.ToStr(true);
            // Only the fourth format argument differs from excelApolasi. The fifth inserts the
            // UtalasDatum and Fizetve conditions before Esedekesdatum in normal mode, and an empty
            // string in change-report mode, so the inner WHERE then tests only the date range and
            // the positive amount.
            var SQLstr = string.Format(@"SELECT UPPER(ISNULL((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID),'')) AS CimzettNev,(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID
                         UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(T.IrSzam,'') ELSE NULL END AS IrSzam
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) ELSE NULL END AS TelepulesNev,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+ ' ' +ISNULL(REPLACE(REPLACE(REPLACE(B.CimzettHazszam,' ajtó',''),'fsz',' fsz/'), ' em.','/'),'') ELSE NULL END AS HazSzam,CASE WHEN UtalasFajta=5 THEN REPLACE(B.CimzettSzamlaSzam,'-','') ELSE NULL END  AS CimzettSzamlaSzam,(CASE WHEN F.megszunt=1 AND F.MegszUgyiratszam IS NOT NULL THEN F.MegszUgyiratszam WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul" +
                (MyMasterPage.Kerekit ? ",CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT)" : ",B.Osszeg") + " AS KifizetendoKerek" +
                (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(p.utalasosszeg,GetDate()) AS INT)" : ",CAST(ROUND(p.utalasosszeg,0) AS INT)") + " AS KifizetendoKerek" +
                        @",LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl,CONVERT(VARCHAR(10),
                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),
                                ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))
                        ,102) + ' - '+
                        CONVERT(VARCHAR(10),
                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),
                                ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))
                     ,102)
                     AS tartam" + strAdd +
                        @",LeanykoriNev,AnyjaNeve,TAJSzam,ISNULL((SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID=Ugy.SzulHely),'')+', '+ISNULL(dbo.LongYearMonthDay2(Ugy.SzulIdo),'') AS SzulHely,ISNULL((SELECT TOP 1 
                                    ISNULL(TT.IrSzam,'') +' '+ISNULL(CAST( TT.PugyShortName AS varchar(50)),ISNULL(TT.TelepulesNev,'')) +' '+
                                    ISNULL(CAST( UU.PugyShortName AS varchar(50)),ISNULL(UU.UtcaNev,''))+' '+ISNULL(BB.Hazszam,'') 
                                FROM SzeUgyfelCim BB
                                LEFT OUTER JOIN CimTelepules TT ON BB.TelepulesID=TT.TelepulesID
                                LEFT OUTER JOIN CimUtca AS UU ON BB.UtcaID=UU.UtcaID
                                WHERE UgyfelID=Ugy.UgyfelID AND CimTipusID=1),'') AS Lakcim
                    , CONVERT(VARCHAR(10),F.FolyositasDatum,102) AS FolyositasDatum" +
                    @"                    ,CONVERT(VARCHAR(10),
                            dbo.MaxDate(
                                dbo.MaxDate(F.FolyositasDatum
                                    ,ISNULL(Esedekesdatum,'1900.01.01')
                                )
                                ,ISNULL(
                                    (SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01')
                            )
                        ,102) AS begindate
                    ,P.FelvetelID
                    ,(SELECT COUNT(*) 
                      FROM PugyPenzugy PP 
                      WHERE PP.FelvetelID=P.FelvetelID AND PP.UtalasDatum IS NULL AND PP.Fizetve='N' AND PP.Esedekesdatum BETWEEN '{1}' AND '{2}' AND PP.UtalasOsszeg>0) AS tetdb
                    ,CONVERT(VARCHAR(10),F.JogosultsagVege,102) AS JogosultsagVege
                    ,CONVERT(VARCHAR(10),F.MegszunesDatuma,102) AS MegszunesDatuma" +
                    @",F.ModifyDate AS Modositasdatuma" +
                    @",F.Tertimegjegy AS FelsoMegjegyzes" +
                    @",F.Terti2megjegy AS AlsoMegjegyzes" +
                    @" FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam
                           FROM PugyPenzugyBontas
                           WHERE {4} Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID LEFT OUTER JOIN PugyUtalasTipus AS UT ON UT.PugyUtalasTipusID=B.UtalasTipusID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID LEFT OUTER JOIN Szeugyfel AS Ugy ON ISNULL(B.CimzettUgyfelID,F.UgyfelID)=Ugy.UgyfelID INNER JOIN EllForma FO ON F.EllFormaID=FO.EllFormaID INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID WHERE " +
                    @" F.EllFormaID IN ({3}) AND dbo.isFailedDelivery( P.felvetelid ,P.EsedekesDatum)=0",
            sqlLiteral(TextBoxKTK.Text), sqlLiteral(valtozasjelento ? dtStr : MyMasterPage.DatumEsedekesseg.getDatumFromValue()), sqlLiteral(MyMasterPage.DatumEsedekesseg.getDatumToValue()), "2117", valtozasjelento ? "" : "UtalasDatum IS NULL AND Fizetve='N' AND");

            if (SQLstr != null)
            {
                var ext = "xls";
                switch (MyMasterPage.TextFileType)
                {
                    case "0":
                        ext = "xls";
                        break;
                    case "1":
                        ext = "Csv";
                        break;
                    case "2":
                        ext = "xls";
                        break;
                    case "3":
                        ext = "xlsx";
                        break;
                }

                string newFileName = String.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
                string Name = String.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), ext);

                string File1 = String.Format("{0}{1}\\{2}", this.Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, Name);
                string File = String.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, Name);

                // Same selectAllDataBase call and marker as in excelApolasi, so the grouping below
                // relies on the same column positions.
                DataTable res = MyMasterPage.selectAllDataBase(SQLstr, " AS VanLevonas", true, true, valtozasjelento);

                // Only admins get the CimzettNev sort.
                if (res != null && res.Rows.Count > 0 && MyMasterPage.MyMasterPage.IsAdmin) {
                    res.DefaultView.Sort = "CimzettNev";
                    res = res.DefaultView.ToTable();
                }

                if (valtozasjelento)
                {
                    try
                    {
                        // Schema copy with a trailing darab column for the group size, as in
                        // excelApolasi.
                        var dt_gorup = res.Clone();
                        dt_gorup.Columns.Add("darab", typeof(int));
                        var resultGroup = from item in res.AsEnumerable()
                                          group item by new
                                          {
                                              // Same trimmed 26-field key as in excelApolasi;
                                              // index 19 is left out and later replaced by its
                                              // group maximum.
                                              Field0 = item[0].ToString().TrimEnd(),
                                              Field1 = item[1].ToString().TrimEnd(),
                                              Field2 = item[2].ToString().TrimEnd(),
                                              Field3 = item[3].ToString().TrimEnd(),
                                              Field4 = item[4].ToString().TrimEnd(),
                                              Field5 = item[5].ToString().TrimEnd(),
                                              Field6 = item[6].ToString().TrimEnd(),
                                              Field7 = Convert.ToInt32(Math.Truncate(Convert.ToDouble(item[7]))),
                                              Field8 = Convert.ToInt32(item[8].ToString()),
                                              Field9 = item[9].ToString().TrimEnd(),
                                              Field10 = item[10].ToString().TrimEnd(),
                                              Field11 = item[11].ToString().TrimEnd(),
                                              Field12 = item[12].ToString().TrimEnd(),
                                              Field13 = item[13].ToString().TrimEnd(),
                                              Field14 = item[14].ToString().TrimEnd(),
                                              Field15 = item[15].ToString().TrimEnd(),
                                              Field16 = item[16].ToString().TrimEnd(),
                                              Field17 = item[17].ToString().TrimEnd(),
                                              Field18 = item[18].ToString().TrimEnd(),
                                              Field19 = item[20].ToString().TrimEnd(),
                                              Field20 = item[21].ToString().TrimEnd(),
                                              Field21 = item[22].ToString().TrimEnd(),
                                              Field22 = item[23].ToString().TrimEnd(),
                                              Field23 = item[24].ToString().TrimEnd(),
                                              Field24 = item[25].ToString().TrimEnd(),
                                              Field25 = item[26].ToString().TrimEnd()
                                          } into grp
                                          select dt_gorup.LoadDataRow(new object[] {
                                        grp.Key.Field0
                                      , grp.Key.Field1
                                      , grp.Key.Field2
                                      , grp.Key.Field3
                                      , grp.Key.Field4
                                      , grp.Key.Field5
                                      , grp.Key.Field6
                                      , grp.Key.Field7
                                      , grp.Key.Field8
                                      , grp.Key.Field9
                                      , grp.Key.Field10
                                      , grp.Key.Field11
                                      , grp.Key.Field12
                                      , grp.Key.Field13
                                      , grp.Key.Field14
                                      , grp.Key.Field15
                                      , grp.Key.Field16
                                      , grp.Key.Field17
                                      , grp.Key.Field18
                                      , grp.Max(item => item[19].ToString())
                                      , grp.Key.Field19
                                      , grp.Key.Field20
                                      , grp.Key.Field21
                                      , grp.Key.Field22
                                      , grp.Key.Field23
                                      , grp.Key.Field24
                                      , grp.Key.Field25
                                      , grp.Count()
                                      }, false);

                        // Enumerating the query fills dt_gorup. darab is removed only after the
                        // copy, so resulstep1 still has it.
                        var resulstep1 = resultGroup.CopyToDataTable();
                        dt_gorup.Columns.Remove("darab");

                        // Same keep rule as in excelApolasi: one-row groups in the end month or
                        // with zero at index 21, or rows whose index 19 and index 22 fall in the
                        // same month.
                        var resultHaviDij = (from item in resulstep1.AsEnumerable()
                                             where !((Convert.ToInt32(item[resulstep1.Columns.Count - 1].ToString()) >= 2
                                                   || (item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) <= -1 &&
                                                       (item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) != -1 || Fuggvenyek.StringFunctions.NumberFunctions.toNumber<Int32>(item[21].ToString()) != 0))))
                                                   || (item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) > -1 && item[22].ToString().Length > 0 && item[19].ToString().ToDateFormat(true).Substring(0, 7) == item[22].ToString().ToDateFormat(true).Substring(0, 7))
                                             select dt_gorup.LoadDataRow(new object[] {
                                  item[0].ToString()
                                , item[1].ToString()
                                , item[2].ToString()
                                , item[3].ToString()
                                , item[4].ToString()
                                , item[5].ToString()
                                , item[6].ToString()
                                , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ? 0 : Convert.ToInt32(item[7].ToString())
                                , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ? 0 : Convert.ToInt32(item[8].ToString())
                                , item[9].ToString()
                                , item[19].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue().Substring(0, 7)) == -1 ? string.Format("{0} - {1}", MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue()) : item[19].ToString()+item[10].ToString().Substring(10)
                                , item[11].ToString()
                                , item[12].ToString()
                                , item[13].ToString()
                                , item[14].ToString()
                                , item[15].ToString()
                                , item[16].ToString()
                                , item[17].ToString()
                                , item[18].ToString()
                                , DBNull.Value
                                , DBNull.Value
                                , DBNull.Value
                                , item[22].ToString()
                                , item[23].ToString()
                                , item[24].ToString()
                                , item[25].ToString()
                                , item[26].ToString()
                                }, false));

                        // Surviving rows become the result without the helper columns. An empty
                        // result leaves res null and no file.
                        if (resultHaviDij != null && resultHaviDij.Count() > 0)
                        {
                            res = resultHaviDij.CopyToDataTable();
                            res.Columns.Remove("begindate");
                            res.Columns.Remove("FelvetelID");
                            res.Columns.Remove("tetdb");
                        }
                        else {
                            res = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure during grouping leaves res null, so the writer below skips it
                        // silently.
                        res = null;
                        var errmessage = ex.Message;
                    }
                }
                else {
                    if (res != null)
                    {
                        // Normal mode also drops FolyositasDatum, leaving one fewer column than
                        // change-report mode.
                        res.Columns.Remove("begindate");
                        res.Columns.Remove("FelvetelID");
                        res.Columns.Remove("tetdb");
                        res.Columns.Remove("FolyositasDatum");
                    }
                }

                try
                {
                    if (res != null && res.Rows.Count > 0)
                    {
                        // Header handling matches excelApolasi: 24 entries in change-report mode,
                        // shortened by one with the last two renamed in normal mode.
                        var titles = new[]{ "Címzett neve", "Adóazonosító jel", "Irányítószám",  "Rendeltetési hely",  "Utca házszám",  "Jogosult számlaszáma", "Címzett azonosítója",  "Összeg",  "Bruttó",  "Közlemény",  
                            "Időszak megjelölése (tól-ig)",  "Levont nyugdíjjárulék van",  "Járás megnevezése",  "Születési név",  "Anyja neve", "TAJ", "Születési hely, idő", "Lakcím",
                            "Folyósítás kezdete","Jogosultság vége", "Folyósítás vége","Módosítás Dátuma", "Megjegyzés", "Megjegyzés2" };
                        if (!valtozasjelento)
                        {
                            Array.Resize(ref titles, titles.Length - 1);
                            titles[titles.Length - 2] = "Jogosultság vége";
                            titles[titles.Length - 1] = "Folyósítás vége";
                        }


                        if (MyMasterPage.TextFileType.Equals("1"))
                        {
                            // CSV cell types as in excelApolasi, with integer cells at positions 7
                            // and 8 and the last entry dropped in normal mode.
                            var cellTypes = new[] { ExcelFunctions.CellType.Str,  ExcelFunctions.CellType.Str
                                , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Int
                                , ExcelFunctions.CellType.Int , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str
                                , ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str, ExcelFunctions.CellType.Str };
                            if (!valtozasjelento)
                            {
                                Array.Resize(ref cellTypes, cellTypes.Length - 1);
                            }
                            ExcelFunctions.exportAndSave(this.Page, Name, File, File1, new ExcelFunctions.ExcelInfo(titles, res, cellTypes));
                        }
                        else if (MyMasterPage.TextFileType.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(this.Page, Name, File, File1, new ExcelFunctions.ExcelInfo(titles, res));
                        }
                        else
                        {
                            ExcelFunctions.Sql2Xls(this.Page, res, newFileName, "." + ext, titles, MyMasterPage.ExcelHyperLink, 2, "ures");
                        }
                    }

                }
                catch (InvalidOperationException ex)
                {
                    MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }
            }

        }

        /// <summary>
        /// Export shared by several EllFormaID lists. The list is pasted into IN ({3}) and also
        /// chooses the extra ADOStr columns and the headers at the end. A new list therefore needs
        /// matching entries in the switch, the header branch and the cell-type branch.
        /// </summary>
        private void excelHiv(string EllFormaID, bool valtozasjelento = false)
        {
            string ADOStr = "";
            switch (EllFormaID)
            {
                case "2104":
                    // Adds the recipient's tax number and the pension flag. The {1} and {2} in
                    // this text are filled in by the outer string.Format, because ADOStr is
                    // concatenated into its format string.
                    ADOStr = @",(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID
                         UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam
                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL
                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN 
 	                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')
                                  ORDER BY VAN DESC
                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas";
                    break;
                case "2117":
                    ADOStr = @",(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID
                         UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam
                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL
                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN 
 	                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')
                                  ORDER BY VAN DESC
                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas";
                    break;
                case "2101":
                    // The adoszam column holds 'name, birth date jogán' of the admission's client
                    // only when the recipient client differs; otherwise it is an empty string.
                    // That is why its header is renamed to jogán below.
                    ADOStr = @",CASE WHEN B.CimzettUgyfelID!=F.UgyfelID THEN 
                            (SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo)+ ' jogán' FROM SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)
                         ELSE '' END AS adoszam";
                    break;
                case "2116,2200":
                    ADOStr = @",CASE WHEN B.CimzettUgyfelID!=F.UgyfelID THEN 
                            (SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo)+ ' jogán' FROM SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)
                         ELSE '' END AS adoszam";
                    break;
            }

            // Change-report start, one month before the range start, as in the other change
            // reports.
            var dt = this.MyMasterPage.DatumEsedekesseg.DateFrom.AddMonths(-1);
            var dtStr = dt.ToStr(true);
            // For the two-code list the recipient name also gets the birth date. Unlike the other
            // exports, the period start adds one day to a pause end and the period end subtracts
            // one day from a pause start, so the pause days are left out; the fallbacks shift by
            // the same day. Breakdown rows need no UtalasDatum and Fizetve 'N' in every mode.
            // pugyFelt adds a condition on alias P.
            var SQLstr = string.Format(@"SELECT UPPER(ISNULL((SELECT Sz.UgyfelNev"
            + (EllFormaID.Equals("2116,2200") ? "+' '+dbo.LongYearMonthDay2(Sz.SzulIdo)" : "")
            + " FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID),''))"
            + string.Format("+CASE WHEN B.BontasJogcimID!=12 THEN {0} ELSE '' END", MyMasterPage.CheckEllatasbanReszesul ? "+ ' ('+(SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo) AS UgyfelNevSzul FROM SzeUgyfel Sz \r\n                                    WHERE F.UgyfelID=Sz.UgyfelID)+')'" : "''")
            + @" AS CimzettNev,F.FelvUgyiratszam,ISNULL(T.IrSzam,'') AS IrSzam,ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) AS TelepulesNev,ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ISNULL(B.CimzettHazszam,'') AS HazSz,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek,LTRIM(ISNULL(FO.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS kozl,CONVERT(VARCHAR(10),
                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),
                                DATEADD(day,1, ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.02')))
                        ,102) + ' - '+
                        CONVERT(VARCHAR(10),
                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),
                                DATEADD(day,-1, ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.02')))
                        ,102)
                         AS tartam
                        ,(SELECT TAJSzam FROM SzeUgyfel Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID) AS TAJ" + ADOStr +
            " FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID INNER JOIN EllForma FO ON F.EllFormaID=FO.EllFormaID LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID WHERE F.EllFormaID In ({3}) " +
                    @" AND " + JarasEgyszUtalas.pugyFelt("P"),
            sqlLiteral(TextBoxKTK.Text), sqlLiteral(valtozasjelento ? dtStr : MyMasterPage.DatumEsedekesseg.getDatumFromValue()), sqlLiteral(MyMasterPage.DatumEsedekesseg.getDatumToValue()), EllFormaID);


                if (SQLstr != null)
                {
                    var ext = "xls";
                    switch (MyMasterPage.TextFileType)
                    {
                        case "0":
                            ext = "xls";
                            break;
                        case "1":
                            ext = "Csv";
                            break;
                        case "2":
                            ext = "xls";
                            break;
                        case "3":
                            ext = "xlsx";
                            break;
                    }

                    string newFileName = String.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
                    string Name = String.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), ext);

                    string File1 = String.Format("{0}{1}\\{2}", this.Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, Name);
                    string File = String.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, Name);

                    // Marker ' AS kozl' with flags true, true, false; the last flag stays false
                    // even in change-report mode.
                    DataTable res = MyMasterPage.selectAllDataBase(SQLstr, " AS kozl", true, true, false);

                    // Change-report mode groups on all eleven columns, so only exact duplicates
                    // merge. It then keeps groups of one whose index 8 contains the range end
                    // after its first character. Example: a period 'start - end' that ends on the
                    // range end is kept; a duplicated row is dropped.
                    if (valtozasjelento) 
                    {
                        try
                        {
                            var dt_gorup = res.Clone();
                            dt_gorup.Columns.Add("darab", typeof(int));
                            // Unlike excelApolasi, the keys are not trimmed. Index 5 must parse as
                            // an int, which the INT cast in the query provides.
                            var resultGroup = from item in res.AsEnumerable()
                                              group item by new {
                                                  Field0 = item[0].ToString(),
                                                  Field1 = item[1].ToString(),
                                                  Field2 = item[2].ToString(),
                                                  Field3 = item[3].ToString(),
                                                  Field4 = item[4].ToString(),
                                                  Field5 = Convert.ToInt32(item[5].ToString()),
                                                  Field6 = item[6].ToString(),
                                                  Field7 = item[7].ToString(),
                                                  Field8 = item[8].ToString(),
                                                  Field9 = item[9].ToString(),
                                                  Field10 = item[10].ToString()
                                              } into grp
                                              select dt_gorup.LoadDataRow(new object[] {
                                        grp.Key.Field0
                                      , grp.Key.Field1
                                      , grp.Key.Field2
                                      , grp.Key.Field3
                                      , grp.Key.Field4
                                      , grp.Key.Field5
                                      , grp.Key.Field6
                                      , grp.Key.Field7
                                      , grp.Key.Field8
                                      , grp.Key.Field9
                                      , grp.Key.Field10
                                      , grp.Count()
                                      }, false);

                            // As in excelApolasi, enumerating fills dt_gorup first, and darab is
                            // removed only after the copy, so the eleven values loaded below fit.
                            var resulstep1 = resultGroup.CopyToDataTable();
                            dt_gorup.Columns.Remove("darab");

                            var resultHaviDij = from item in resulstep1.AsEnumerable()
                                                where ((Convert.ToInt32(item[resulstep1.Columns.Count - 1].ToString()) < 2
                                                      && item[8].ToString().IndexOf(MyMasterPage.DatumEsedekesseg.getDatumToValue()) > 0 ))
                                                select dt_gorup.LoadDataRow(new object[] {
                                  item[0].ToString()
                                , item[1].ToString()
                                , item[2].ToString()
                                , item[3].ToString()
                                , item[4].ToString()
                                , Convert.ToInt32(item[5].ToString())
                                , item[6].ToString()
                                , item[7].ToString()
                                , item[8].ToString()
                                , item[9].ToString()
                                , item[10].ToString()
                                }, false);

                            // Surviving rows replace res; none leaves res null, so nothing is
                            // exported.
                            if (resultHaviDij != null && resultHaviDij.Count() > 0)
                            {
                                res = resultHaviDij.CopyToDataTable();
                            }
                            else {
                                res = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any grouping failure leaves res null, with no file and no message.
                            res = null;
                        }
                    }

                    if (res != null && res.Rows.Count > 0) {
                        foreach (DataRow item in res.Rows)
                        {
                            // Street text is repaired after the change-report filter, so the
                            // filter saw the raw text.
                            item["HazSz"] = JarasEgyszUtalas.repairStreetNumber(item["HazSz"].ToString());
                        }
                    }

                    try
                    {
                        if (res!=null && res.Rows.Count > 0)
                        {
                            DataTable dt_temp_output = null;

                            // The length check is skipped in change-report mode even when the box
                            // is ticked.
                            if (this.GraphicalCheckBoxCheckLenght.Checked && !valtozasjelento)
                            {
                                //ellenorizzuk a mezok hosszat
                                var dt_tel = JarasEgyszUtalas.getFalseLengths(res, "TelepulesNev", "dbname", 24, "Település név", "");
                                var dt_str = JarasEgyszUtalas.getFalseLengths(res, "HazSz", "dbname", 24, "Utca név", "", dt_tel != null ? dt_tel.Rows.Count + 1 : 1);
                                dt_temp_output = Fuggvenyek.DBFuncs.union(dt_tel, dt_str, "ID");
                            }

                            // Length errors open the error report instead of writing the file, as
                            // in the general export.
                            if (dt_temp_output != null && dt_temp_output.Rows.Count > 0)
                            {
                                // megjelenítjük
                                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this.Page, "", kozszolgalati.pages.WebIKSZ.getModulIDStat().ToString(),
                                                    dt_temp_output);
                                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/PugyLengthErrorReport.aspx?MODAL=1",
                                    1000, 670, '1', '0', '0', false);
                            }
                            else
                            {
                                // Twelve headers. For 2104 and 2117 all of them stay. For 2101 and
                                // the two-code list the last one is dropped and the new last is
                                // renamed jogán. Any other list drops both the tax and pension
                                // headers; for example the three-code list exports ten columns
                                // ending with TAJ.
                                var titles = new[]{ "Címzett neve",  "Címzett azonosítója"
                                    , "Irányítószám",  "Rendeltetési hely",  "Utca házszám",  "Összeg",  "Közlemény",  "Járás megnevezése",  
                            "Időszak megjelölése (tól-ig)",  "TAJ",  "Adóazonosító jel", "Levont nyugdíjjárulék van"};
                                if (EllFormaID.Equals("2104"))
                                {
                                    titles[titles.Length - 2] = "Adóazonosító jel";
                                }
                                else if (EllFormaID.Equals("2117"))
                                {
                                    titles[titles.Length - 2] = "Adóazonosító jel";
                                }
                                else if (EllFormaID.Equals("2101") || EllFormaID.Equals("2116,2200"))
                                {
                                    Array.Resize(ref titles, titles.Length - 1);
                                    titles[titles.Length - 1] = "jogán";
                                }
                                else {
                                    Array.Resize(ref titles, titles.Length - 2);
                                }

                                if (MyMasterPage.TextFileType.Equals("1"))
                                {
                                    // Twelve cell types, with only the amount at index 5 as an
                                    // integer. 2101 and the two-code list drop one entry; every
                                    // other list drops two.
                                    var cellTypes = new[] { ExcelFunctions.CellType.Str
                                        , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Int , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str , ExcelFunctions.CellType.Str };
                                    if (EllFormaID.Equals("2101") || EllFormaID.Equals("2116,2200"))
                                    {
                                        Array.Resize(ref cellTypes, cellTypes.Length - 1);
                                    }
                                    else {
                                        Array.Resize(ref cellTypes, cellTypes.Length - 2);
                                    }
                                    ExcelFunctions.exportAndSave(this.Page, Name, File, File1, new ExcelFunctions.ExcelInfo(titles, res, cellTypes));
                                }
                                else if (MyMasterPage.TextFileType.Equals("0"))
                                {
                                    ExcelFunctions.exportAndSave(this.Page, Name, File, File1, new ExcelFunctions.ExcelInfo(titles, res));
                                }
                                else
                                {
                                    ExcelFunctions.Sql2Xls(this.Page, res, newFileName, "." + ext, titles, MyMasterPage.ExcelHyperLink, 2, "ures");
                                }
                            }
                        }

                    }
                    catch (InvalidOperationException ex)
                    {
                        MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                    }
                }

        }

        /// <summary>
        /// The change report runs only when the master's date range lies within one month.
        /// ArgumentNullException and FormatException are reported as a bad date format. Any other
        /// error is shown only to admins, so other users see nothing.
        /// </summary>
        private void ButtonExcelApolasiValtozasJelento_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                if (MyMasterPage.DatumEsedekesseg.isSameMonth) {
                    excelApolasi(true);
                }
                else {
                    // The message says a change report needs a one-month interval.
                    MyMasterPage.MasterPage.setLBLMessage("Változásjelentésnél az időintervallum egy hónap", false);
                }                
            }            
            catch (ArgumentNullException ex)
            {
                MyMasterPage.MasterPage.setLBLMessage("Az időintervallum nem megfelelő formátumú!", false);
            }
            catch (FormatException ex)
            {
                MyMasterPage.MasterPage.setLBLMessage("Az időintervallum nem megfelelő formátumú!", false);
            }
            catch (Exception ex)
            {
                if (MyMasterPage.MyMasterPage.IsAdmin) { MyMasterPage.MasterPage.setLBLMessage(ex.Message, false); }
            }
        }

        /// <summary>
        /// Same checks and messages as the other change-report button, but it runs excelGyod.
        /// </summary>
        private void ButtonExcelGyodValtozasJelento_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                if (MyMasterPage.DatumEsedekesseg.isSameMonth)
                {
                    excelGyod(true);
                }
                else
                {
                    MyMasterPage.MasterPage.setLBLMessage("Változásjelentésnél az időintervallum egy hónap", false);
                }
            }
            catch (ArgumentNullException ex)
            {
                MyMasterPage.MasterPage.setLBLMessage("Az időintervallum nem megfelelő formátumú!", false);
            }
            catch (FormatException ex)
            {
                MyMasterPage.MasterPage.setLBLMessage("Az időintervallum nem megfelelő formátumú!", false);
            }
            catch (Exception ex)
            {
                if (MyMasterPage.MyMasterPage.IsAdmin) { MyMasterPage.MasterPage.setLBLMessage(ex.Message, false); }
            }
        }

        #region export button
        /// <summary>
        /// Saves the office-head text to the master's cookie property first. If
        /// MegjelenesitesEllenorzese fails, the question panel is shown and printing waits for
        /// ButtonQuestionListOk, whose handler calls nyomtatasClick.
        /// </summary>
        protected void NyomtatasKepClick(object sender, System.EventArgs e)
        {
            MyMasterPage.CookiesHivatalVezeto = MyMasterPage.TextHivatalVezeto;
            if (!MyMasterPage.MegjelenesitesEllenorzese())
            {
                MyMasterPage.ShowQuestionList();
            }
            else
            {
                nyomtatasClick();
            }
        }

        private void ButtonQuestionOk_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            nyomtatasClick();
        }

        /// <summary>
        /// Prepares the print report: updates the notices, puts the payer name into session and
        /// stores a count-and-sum summary command. When the handover-list box is ticked, it also
        /// stores the list command and report parameters and opens the JarasPostaRpt popup; without
        /// it, only the summary is stored and no page opens.
        /// </summary>
        protected void nyomtatasClick()
        {
            string SQLstr = "";
            string Conn_S = Fuggvenyek.ConnS_Func_Ret().ToString();
            using (System.Data.SqlClient.SqlConnection MyConn = new System.Data.SqlClient.SqlConnection(Conn_S))
            {
                if (!MyConn.State.Equals(System.Data.ConnectionState.Open))
                {
                    MyConn.Open();
                }

                // Notices are updated first, so the summary and list queries read them afterwards.
                MyMasterPage.kozlemenyUpdate(MyConn, DropDownListKozlemeny1.SelectedIndex, DropDownListKozlemeny2.SelectedIndex, DropDownListKozlemeny3.SelectedIndex);

                int utalasTipusID;
                // TryParse leaves 0 when the selected value is empty or not a number, and 0 is
                // then used in the lookup.
                Int32.TryParse(DropDownListHivatalSzamlaszam.SelectedValue, out utalasTipusID);
                // The lookup concatenates an int, so only digits reach this SQL text.
                String UtaloCim = Fuggvenyek.DBFuncs.getValueFromSqlCon<String>(MyConn, "SELECT ISNULL(UtaloNeve,'') UtaloNeve FROM PugyUtalasTipus WHERE PugyUtalasTipusID=" + utalasTipusID,
                        null, "UtaloNeve");
                // An empty payer name on the transfer type falls back to the current registry's
                // full name.
                if (UtaloCim == "")
                {
                    Reg currReg = kozszolgalati.pages.reg.Reg.getCurrentReg(this);
                    UtaloCim = currReg.getFullNev();
                }
                // Stored in session under the report's payer-name key, for the report page to
                // read.
                Fuggvenyek.SessionFunctions.putSessionStat(this.Page, Fuggvenyek.StringFunctions.ReportFunctions.SESSION_UTALO_NEVE, UtaloCim);        
            }

            // The raw master filter, kept for the handover-list query below.
            SQLstr = MyMasterPage.GetWhereString(true);

            // This command only carries CommandText to the report store. No connection is
            // attached, and it is not executed here.
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();
           
            var alairasok = MyMasterPage.GetAlairasok();
            String Kozlemeny = (GraphicalCheckBoxKozlemeny.Checked ? "Közlemény" : "");

            // Counts rows and sums KifizetendoKerek over the master's filter. newSelect may
            // rewrite the text, so the outer query adds up the fo and osszeg of every row it
            // returns.
            var SQLstr2 = "SELECT COUNT(*) fo, SUM(B.KifizetendoKerek) osszeg FROM PugyTetelekWebViewFirst B WHERE " + MyMasterPage.GetWhereString(true);
                System.Web.UI.WebControls.SqlDataSource cmd2 = new System.Web.UI.WebControls.SqlDataSource();
                cmd2.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                cmd2.SelectCommand = SQLstr2;
                SQLstr2 = MyMasterPage.newSelect(cmd2, false, true).SelectCommand;
                // ISNULL turns an empty sum into 0, the signature text has its quotes doubled, and
                // the notice flag becomes a literal heading or an empty string. Example: inner
                // rows (3, 4500) and (2, 1000) give fo 5 and osszeg 5500.
                var sumsql = string.Format(@"SELECT SUM(fo) fo, SUM(ISNULL(osszeg,0)) osszeg,'{1}' AS alairasok, '{2}' AS kozlemeny FROM ({0}) k", SQLstr2, (alairasok ?? "").Replace("'", "''"), Kozlemeny);
                cmd.CommandText = sumsql;
          

            // The summary command is stored under the module's statistics ID for the report page.
            kozszolgalati.Classes.ServerVariables.Store.storeReportSummary(this.Page, "", kozszolgalati.pages.WebIKSZ.getModulIDStat().ToString(), cmd);

            if (GraphicalCheckBoxAtadojegyzek.Checked)
            {
                // With CheckJogcimenkent, the legal title follows the form name after an HTML line
                // break, so the report shows them on two lines.
                var SQLstr3 = "SELECT B.EllFormaTeljesNev" + (MyMasterPage.CheckJogcimenkent ? "+'<br/>'+B.JogcimTeljesNev AS EllFormaTeljesNev" : "");
                    SQLstr3 += string.Format(",ISNULL(B.CimzettNevSzul,'')+CASE WHEN B.BontasJogcimID!=12 THEN {0} ELSE '' END AS CimzettNev, B.UtalasCim,B.KifizetendoKerek AS Kifizetendo,'HUF' AS Penznem ", MyMasterPage.CheckEllatasbanReszesul ? "+ ' ('+B.UgyfelNev+', '+dbo.LongYearMonthDay2(SzulIdo)+')'" : "''");
                    SQLstr3 += ", ISNULL(B.Adoszam,'') AS Adoszam,FelvUgyiratSzam, EsedekesDatum";
                    // rank restarts at 1 for each form name. It is ordered by recipient name, or
                    // by legal title and then name when titles are shown.
                    if (!MyMasterPage.CheckJogcimenkent)
                    {
                        SQLstr3 += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.CimzettNevSzul) AS rank";
                    }
                    else
                    {
                        SQLstr3 += ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.JogcimTeljesNev, B.CimzettNevSzul) AS rank";
                    }
                    // Notice parts 2 and 3 are appended after <br/> only when they are not null,
                    // so missing parts leave no empty lines.
                    SQLstr3 += GraphicalCheckBoxKozlemeny.Checked ? @",ISNULL(B.Kozlemeny1,'')
                        +CASE WHEN B.Kozlemeny2 IS NULL THEN '' ELSE '<br/>'+B.Kozlemeny2 END
                        +CASE WHEN B.Kozlemeny3 IS NULL THEN '' ELSE '<br/>'+B.Kozlemeny3 END AS Kozlemeny" : "";

                    // Uses SQLstr, the filter taken before the summary was built.
                    SQLstr3 += " FROM PugyTetelekWebViewFirst B WHERE " + SQLstr;
                    System.Web.UI.WebControls.SqlDataSource cmd3 = new System.Web.UI.WebControls.SqlDataSource();
                    cmd3.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                    cmd3.SelectCommand = SQLstr3;
                    SQLstr3 = MyMasterPage.newSelect(cmd3, false, true).SelectCommand;
                    System.Data.SqlClient.SqlCommand cmd4 = new System.Data.SqlClient.SqlCommand();
                    cmd4.CommandText = SQLstr3;
         
                // The bare list command, then a JarasEgyszeruRptParam holding it with the office
                // head and the summary command, are stored in this order under the same module ID
                // before the popup opens.
                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this.Page, "", kozszolgalati.pages.WebIKSZ.getModulIDStat().ToString(),
                            cmd4);
                kozszolgalati.Classes.ServerVariables.Store.storeReportParams(this.Page, "", kozszolgalati.pages.WebIKSZ.getModulIDStat().ToString(),
                       new JarasEgyszeruRptParam(cmd4, MyMasterPage.TextHivatalVezeto, cmd));
                // Opens the postal report in a 1000 by 670 modal popup.
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/JarasPostaRpt.aspx?MODAL=1",
                        1000, 670, '1', '0', '0', true);
            }
        }

        #endregion

        /// <summary>
        /// Sets the ScriptManager's async postback timeout to 150000 seconds for this request. It
        /// is reached through two master levels, and the cast to KSZH_Future fails under any other
        /// outer master.
        /// </summary>
        protected void AdatkuldesClick(object sender, System.EventArgs e)
        {
            ((ScriptManager)((KSZH_Future)MyMasterPage.Master.Master).MyToolkitScriptManager).AsyncPostBackTimeout = 150000;
           
            // If the display check fails, the finish question is shown and the send step waits for
            // ButtonQuestionFinishOk, whose handler calls the parameterless AdatkuldesClick.
            if (!MyMasterPage.MegjelenesitesEllenorzese())
            {
                MyMasterPage.ShowQuestionFinish();
            }
            else
            {
                 AdatkuldesClick();
            }

        }

        private void ButtonQuestionFinishOk_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            AdatkuldesClick();
        }

        /// <summary>
        /// Builds the ordered item list for the send step and validates the daily sequence number
        /// through CreateAllomany. Only if that passes does it call CreateTranzakcio with the raw
        /// filter on the same open connection.
        /// </summary>
        protected void AdatkuldesClick()
        {
            string SQLstr1 = MyMasterPage.GetWhereString(true);
           
            // newSelect gets false, false here, unlike the true flag of the export and print
            // paths. The ordering by form name, then recipient, is appended after the rewrite.
            string SQLstr2 = @"SELECT B.CimzettSzamlaSzam,B.CimzettNev,B.UtcaNev,B.CimzettHazszam,B.TelepulesNev,B.IrSzam,B.KifizetendoKerek
                            ,EllFormaTeljesNev,Kozlemeny1,Kozlemeny2
                        FROM PugyTetelekWebViewFirst B WHERE " + MyMasterPage.GetWhereString(true);
                System.Web.UI.WebControls.SqlDataSource cmd = new System.Web.UI.WebControls.SqlDataSource();
                cmd.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                cmd.SelectCommand = SQLstr2;
                SQLstr2 = MyMasterPage.newSelect(cmd, false, false).SelectCommand + " ORDER BY EllFormaTeljesNev,CimzettNev";

            string Conn_S = Fuggvenyek.ConnS_Func_Ret().ToString();
            using (System.Data.SqlClient.SqlConnection MyConn = new System.Data.SqlClient.SqlConnection(Conn_S))
            {
                if (!MyConn.State.Equals(System.Data.ConnectionState.Open))
                {
                    MyConn.Open();
                }

                // A false return (invalid daily number) exits before CreateTranzakcio, leaving
                // only the error text set by CreateAllomany.
                if (!CreateAllomany(MyConn, SQLstr2, true))
                    return;
            
                // SQLstr1 is the unchanged master filter, not the ordered select.
                MyMasterPage.CreateTranzakcio(MyConn, SQLstr1);
            }
        }

        #region Allomany

        /// <summary>
        /// Only the daily sequence number is checked here, and the parameters are not used.
        /// Empty or non-numeric text and values under 1 are refused.
        /// </summary>
        public bool CreateAllomany(System.Data.SqlClient.SqlConnection con, string sql, bool orig)
        {
            //Ellenorzesek
            int napiSorszam;
            // A number too large for Int32 also fails TryParse and is refused.
            if (!Int32.TryParse(this.InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
            {
                // The error goes to the master page's message label. Returning false stops
                // AdatkuldesClick before the transaction step.
                MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                return false;
            }
            return true;
        }

        #endregion
    }
}
