/*
 * Builds bank-transfer exports and reports from unpaid payment splits whose due date falls in the
 * range chosen on the master page. Page_Load must run first: it stores the typed master in
 * MyMasterPage and attaches every master button to a handler here. Each export handler assembles
 * SQL text from the master's settings: the merge level (GetOsszevonasMertek), the rounding flag
 * (Kerekit), the due-date range and the filter string. It then runs the query and writes the rows
 * to a per-user temp file in the format named by TextFileType. The print path stores two commands
 * as report parameters and opens a report popup. The data-send path checks settings and then calls
 * the master's CreateTranzakcio. A cookie shared with JarasEgyszeruGIRO remembers the group-order
 * title between visits.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.Classes;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Penzugy.report;
using CellType = kozszolgalati.Classes.ExcelFunctions.CellType;


namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class JarasOsszevontGIRO : System.Web.UI.Page
    {
        /// <summary>
        /// Typed reference to this page's master, assigned at the start of each Page_Load. Every
        /// click handler reads it. This works because ASP.NET raises Load before postback control
        /// events, so the field is set before any handler runs.
        /// </summary>
        private JarasOsszevontUtalas MyMasterPage;


        /// <summary>
        /// On the first request only, restores the group-order title last chosen in the popup.
        /// ButtonOK_Click saved it in the cookie as "id|text", so the control gets both its id and
        /// its visible text back.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            // Any failure while restoring is caught and ignored, so the page still loads with an
            // empty selection. One such failure is a stored value with no '|', where ert[1] is out
            // of range.
            try
            {
                if (!IsPostBack)
                {
                    // Uses the cookie and key names defined on JarasEgyszeruGIRO, so both pages
                    // share one remembered value. A missing cookie gives null, and the restore is
                    // skipped.
                    string lejarat = Request.Cookies[JarasEgyszeruGIRO.CSOPMEGB] != null ? Request.Cookies[JarasEgyszeruGIRO.CSOPMEGB][JarasEgyszeruGIRO.CSOPMEGB2] : null;
                    if (!string.IsNullOrEmpty(lejarat))
                    {
                        // Splits the stored value at the separator. For example, "7|abc" gives
                        // TextId "7" and Text "abc".
                        string[] ert = lejarat.Split('|');
                        TextBoxInPairsCsopMegB.TextId = ert[0];
                        ((TextBox)TextBoxInPairsCsopMegB).Text = ert[1];
                    }
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Runs on every request, including postbacks. It binds the master to this page's grid,
        /// sets default inputs on the first load only, and re-attaches all click handlers.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // This cast fails with InvalidCastException if the page is placed under a master of
            // another type. Every later use of MyMasterPage depends on this line.
            MyMasterPage = (JarasOsszevontUtalas)this.Page.Master;
            Fuggvenyek.Control_Functions.setKotelezo(LabelHivatalSzamlaszam, LabelCsopMegB);
            // Passes the grid, filter control, tabs and data panel to the master together with the
            // table name "PugyPenzugyBontas", its key "PugyBontasID" and IsPostBack. The master
            // therefore knows on every request whether to rebind the grid.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, false);
            // The location name is used only below, to pick which location-specific export panels
            // to show on the first load.
            string location_name = Reg.getCurrentReg(this.Page).getLocation_name();
            if (!IsPostBack)
            {
                // Sizing and the default values below are applied only on the first load, so
                // values the user changes survive postbacks.
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // Both date inputs default to today in year.month.day form with dots, which is the
                // same shape SQL Server style 102 produces elsewhere in this page.
                InputDateTerhelesDatuma.Text = System.DateTime.Now.ToString("yyyy.MM.dd");
                InputDateEloallitasDatuma.Text = System.DateTime.Now.ToString("yyyy.MM.dd");
                // Preselects the third entry of the first Közlemény list. The selected indexes of
                // all three lists are later passed to kozlemenyUpdate before exporting or
                // printing.
                DropDownListKozlemeny1.SelectedIndex = 2;

                // Shows the KTK field. Its text is written into every export as a constant column
                // or a query argument.
                TextBoxKTK.Visible = LabelKTK.Visible = true;
                // The comparison is case-insensitive because the location name is upper-cased
                // before it is matched against the fixed list.
                if (new string[] { "MAGYARFALU", "VALNORIA" }.Contains(location_name.ToUpper()))
                {
                    MyMasterPage.PanelExcelExportHivVALNORIA.Visible = true;
                }
                if (new string[] { "MAGYARFALU", "CYMERO" }.Contains(location_name.ToUpper()))
                {
                    MyMasterPage.PanelExcelExportHivMELDANIX.Visible = true;
                }
                else
                {
                    MyMasterPage.PanelExcelExportHivMELDANIX.Visible = true;
                }
            }
            // Hooks the browse button and the popup to the group-order title picker. As with the
            // handlers below, this runs on every request.
            PopupCsoportosMegb.myInit(BrowseButtonCsopMegB, "PugyCsoportosMegbizasJogcime", TextBoxInPairsCsopMegB, null, MyMasterPage.PanelBasicData, MyMasterPage.PanelButtonsD);
            // Confirming the popup calls ButtonOK_Click, which saves the choice to the cookie.
            PopupCsoportosMegb.ButtonOK.Click += new ImageClickEventHandler(ButtonOK_Click);

            // Handlers added in code are not kept across postbacks. They are attached on every
            // request, because attaching them only on the first load would make the button clicks
            // do nothing.
            MyMasterPage.ButtonAdatkuldes.Click += new ImageClickEventHandler(AdatkuldesClick);
            MyMasterPage.ButtonNyomtatasKep.Click += new ImageClickEventHandler(NyomtatasKepClick);
            // The general export button reads the grouped view. Each dedicated export button below
            // queries a fixed set of form ids instead.
            MyMasterPage.ButtonExcelExport.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Click);
            // Ap goes to excelApolasi (form id 2104) and Gyod to excelGyod (form id 2117). Id, Oth
            // and Fht go to excelHiv with their own id lists, and Gy uses ids 1103 and 17002.
            MyMasterPage.ButtonExcelExport_Ap.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Ap_Click);
            MyMasterPage.ButtonExcelExport_Gyod.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Gyod_Click);
            MyMasterPage.ButtonExcelExport_Id.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Id_Click);
            MyMasterPage.ButtonExcelExport_Gy.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Gy_Click);
            MyMasterPage.ButtonExcelExport_Oth.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Ot_Click);
            MyMasterPage.ButtonExcelExport_Fht.Click += new ImageClickEventHandler(KozpontiEgyszeruGIRO_Fht_Click);
            // The OK buttons of the master's confirmation dialogs resume printing or data sending
            // after MegjelenesitesEllenorzese has failed and the user has confirmed.
            MyMasterPage.ButtonQuestionListOk.Click += new ImageClickEventHandler(ButtonQuestionOk_Click);
            MyMasterPage.ButtonQuestionFinishOk.Click += new ImageClickEventHandler(ButtonQuestionFinishOk_Click);


        }

        /// <summary>
        /// Csop megbizas tipus cookie-ba
        /// </summary>
        private void ButtonOK_Click(object sender, ImageClickEventArgs e)
        {
            //megbízásjogcim kiválasztásakor elmentjük a jogcímet a cookie-ba
            if (((TextBox)TextBoxInPairsCsopMegB).Text.Length > 0)
            {
                // Stored as "id|text", the exact format Page_Init splits. Nothing is written when
                // the text is empty, so an empty choice never overwrites the saved one.
                Response.Cookies[JarasEgyszeruGIRO.CSOPMEGB][JarasEgyszeruGIRO.CSOPMEGB2] = TextBoxInPairsCsopMegB.TextId + "|" + ((TextBox)TextBoxInPairsCsopMegB).Text;
                // An expiry of DateTime.MaxValue keeps the cookie for as long as the browser
                // allows.
                Response.Cookies[JarasEgyszeruGIRO.CSOPMEGB].Expires = DateTime.MaxValue; // nem jár le
            }
        }
        /// <summary>
        /// General export. It groups the view's rows per recipient and due-date expression, lets
        /// the master's newSelect rewrite the query, and wraps the result. The wrapper upper-cases
        /// names, strips dashes from account numbers, joins the three Közlemény fields and adds KTK
        /// as a constant column.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Click(object sender, ImageClickEventArgs e)
        {
            //datum szerint formazva
            string esedekesseg = "";
            string eseddatum = "";
            string felul = "";
            string[] head = null;
            CellType[] celltype = null;

            // Returns two SQL fragments. esedekesseg is the expression selected as Esedekes.
            // eseddatum is the start of the GROUP BY list and must end with a comma, because it is
            // joined directly before "B.CimzettID".
            MyMasterPage.GetOsszevonasMertek(out esedekesseg, out eseddatum);

            string whereA = MyMasterPage.GetWhereString(true);

            // Without case merging, FelvUgyiratSzam joins the grouping, so each case number gets
            // its own row. With merging, MAX picks one case number per recipient group so that the
            // outer query can still select the column.
            if (!MyMasterPage.CheckBoxOsszevonUgyirat)
            {
                felul += ",FelvUgyiratSzam";
                eseddatum += "FelvUgyiratSzam,";
            }
            else
            {
                felul += ",MAX(FelvUgyiratszam) AS FelvUgyiratszam";
            }
            // With Kerekit set, the precomputed rounded column is summed. Otherwise each amount is
            // rounded to whole units first: for example, 100.4 and 200.6 become 100 and 201, so
            // the sum is 301.
            string sqlA = "SELECT B.EllFormaTeljesNev,CimzettNev, B.CimzettSzamlaSzam," + esedekesseg + " AS Esedekes," + (MyMasterPage.Kerekit ? "SUM(CAST(B.KifizetendoKerek AS INT))" : "SUM(CAST(ROUND(B.Kifizetendo,0) AS INT))") + " AS KifizetendoKerek,B.CimzettID" + felul +
                        " FROM PugyTetelekWebViewFirst B WHERE " + MyMasterPage.GetWhereString(true) + " GROUP BY " + eseddatum + " B.CimzettID,CimzettNev,B.CimzettSzamlaSzam,B.EllFormaTeljesNev";

            SqlDataSource ds = new SqlDataSource();
            ds.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            ds.SelectCommand = sqlA;
            // The outer query below reads Kozlemeny1 to Kozlemeny3, which this select list does
            // not contain. The command returned by newSelect must therefore supply them.
            sqlA = MyMasterPage.newSelect(ds, false, true, true, null).SelectCommand;


            // Single quotes in the KTK text are doubled before it is embedded as a literal, so
            // O'Neil becomes O''Neil. RTRIM removes the spaces left by missing parts: "a", NULL,
            // NULL gives "a".
            sqlA = string.Format("SELECT  UPPER(CimzettNev) AS CimzettNev,REPLACE(CimzettSzamlaSzam,'-','') AS CimzettSzamlaSzam,FelvUgyiratszam,CAST(ROUND(KifizetendoKerek,0) AS INT) AS KifizetendoKerek,RTRIM(ISNULL(Kozlemeny1,'')+' '+ISNULL(Kozlemeny2,'')+' '+ISNULL(Kozlemeny3,'')) AS Kozlemeny,'{0}' AS KTK " +
                " FROM (" + sqlA + ") K", TextBoxKTK.Text.Replace("'", "''")) + " ORDER BY CimzettNev";
            // kozlemenyUpdate and the select run on the same open connection, with the update
            // first, so the read follows whatever the update did.
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {

                if (!conn.State.Equals(System.Data.ConnectionState.Open)) { conn.Open(); }

                MyMasterPage.kozlemenyUpdate(conn, DropDownListKozlemeny1.SelectedIndex, DropDownListKozlemeny2.SelectedIndex, DropDownListKozlemeny3.SelectedIndex);
                if (sqlA != null)
                {
                    DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, string.Format(sqlA));
                    // Maps the file type code to an extension: "0" and "2" give xls, "1" gives Csv
                    // and "3" gives xlsx. Any other code keeps the xls default.
                    string nyelv = "xls";
                    //0->xls 1->csv 2->xls 3->xlsx
                    switch (MyMasterPage.TextFileType)
                    {
                        case "0": nyelv = "xls"; break;
                        case "1": nyelv = "Csv"; break;
                        case "2": nyelv = "xls"; break;
                        case "3": nyelv = "xlsx"; break;
                    }

                    // The file name carries the user name, so users do not overwrite each other's
                    // temp files. For user "u1" the name is "tablazatu1.xls". The version without
                    // an extension is used by Sql2Xls, which receives the extension separately.
                    string nameEx = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
                    string nameFrom = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), nyelv);

                    // The physical path is used for writing and the app-relative path for the
                    // browser link. Both point to the same file in the temp folder.
                    string pathToFile = string.Format(@"{0}{1}\{2}", Page.Request.PhysicalApplicationPath, kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, nameFrom);
                    string pathFrom = string.Format(@"~/{0}/{1}", kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, nameFrom);
                    // An InvalidOperationException from the export is turned into a message asking
                    // for another file type. Other exceptions are not caught here. An empty result
                    // writes no file and shows no message.
                    try
                    {
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                // The six titles match the six wrapper columns in order: name,
                                // account, case number, amount, Közlemény and KTK.
                                head = new string[] { "Jogosult neve",  "Jogosult számlaszáma", 
                                    "Jogosult azonosítója", "Összeg", "Közlemény", "KTK" };
                                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str, CellType.Str };
                                // CSV output gets explicit cell types and type "0" gets none.
                                // Types "2" and "3" go through Sql2Xls with the master's hyperlink
                                // control.
                                if (MyMasterPage.TextFileType.Equals("1"))
                                {
                                    ExcelFunctions.exportAndSave(this.Page, nameFrom, pathFrom, pathToFile, new ExcelFunctions.ExcelInfo(head, dt, celltype));
                                }
                                else if (MyMasterPage.TextFileType.Equals("0"))
                                {
                                    ExcelFunctions.exportAndSave(this.Page, nameFrom, pathFrom, pathToFile, new ExcelFunctions.ExcelInfo(head, dt));
                                }
                                else
                                {
                                    ExcelFunctions.Sql2Xls(this.Page, dt, nameEx, "." + nyelv, head, MyMasterPage.ExcelHyperLink);
                                }
                            }
                        }
                    }
                    catch (System.InvalidOperationException) { MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false); }

                }
            }
        }


        private void KozpontiEgyszeruGIRO_Ap_Click(object sender, ImageClickEventArgs e)
        {
            // Export for form id 2104 with address and personal columns.
            excelApolasi();
        }

        private void KozpontiEgyszeruGIRO_Gyod_Click(object sender, ImageClickEventArgs e)
        {
            // Same export as excelApolasi, but for form id 2117.
            excelGyod();
        }
        private void KozpontiEgyszeruGIRO_Id_Click(object sender, ImageClickEventArgs e)
        {
            // The id string is used both as the IN list in SQL and as the switch key in excelHiv,
            // so its text must match exactly.
            excelHiv("2101");
        }
        private void KozpontiEgyszeruGIRO_Ot_Click(object sender, ImageClickEventArgs e)
        {
            // This list matches no case in excelHiv's switch, so no extra columns are added and
            // two titles are dropped from the header.
            excelHiv("1104,1204,17001");
        }
        private void KozpontiEgyszeruGIRO_Fht_Click(object sender, ImageClickEventArgs e)
        {
            // The text "2116,2200" has no space, which is what lets it match the switch case of
            // the same text.
            excelHiv("2116,2200");
        }
        
        /// <summary>
        /// Exports unpaid splits for the form ids in EllFormaID, a comma list placed directly into
        /// an IN clause. An inner query builds one row per split, and an outer query groups those
        /// rows per recipient and period. The header array is then trimmed to match the columns the
        /// id list produced.
        /// </summary>
        private void excelHiv(string EllFormaID)
        {
            //datum szerint formazva
            string osszeg = "";
            string eseddatum = "";
            string felul = "";
            string join = "";
            CellType[] celltype = null;
            string gr = "";
            string r = "";
            string cs="";

            // Picks the extra columns for the id list: cs holds their SQL and r their names in the
            // outer query. A key with no case leaves both empty.
            switch (EllFormaID)
            {
                // cs is joined into the format string below, so its {1} and {2} are filled with
                // the range start and end. Any literal brace added here would break string.Format.
                case "2104":                    
                    cs=",(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n" +
                         "UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n" +
                        ",CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n" +
                                  "WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n " +
 	                                "(SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n" +
                                  "ORDER BY VAN DESC\r\n" +
                        "),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas";
                    // The names in r are added to both the outer SELECT and the GROUP BY, after
                    // CimzettNev.
                    r = ",adoszam,VanLevonas";
                    break;
                case "2117":
                    cs=",(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n" +
                         "UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n" +
                        ",CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n" +
                                  "WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n " +
 	                                "(SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n" +
                                  "ORDER BY VAN DESC\r\n" +
                        "),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas";
                    r = ",adoszam,VanLevonas";
                    break;
                
                case "2101"://BECSERTI IDÖSKORÚ NYUGELLÁTÁS
                    // When the recipient is not the client of the record, the adoszam column holds
                    // the client's name and birth date followed by " jogán". Otherwise it is
                    // empty.
                    cs=",CASE WHEN B.CimzettUgyfelID!=F.UgyfelID THEN \r\n" +
                            "(SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo)+ ' jogán' FROM SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)\r\n" +
                         "ELSE '' END AS adoszam";
                    r = ",adoszam";
                    break;
                case "2116,2200"://Facsokhoz Hozzátartozói támogatás
                    cs=",CASE WHEN B.CimzettUgyfelID!=F.UgyfelID THEN \r\n" +
                            "(SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo)+ ' jogán' FROM SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)\r\n" +
                         "ELSE '' END AS adoszam";
                    r = ",adoszam";
                    break;
            }
            

            string[] head = null;
            // Only merge levels 0, 1 and 2 set head and celltype. The level decides both the
            // columns and the grouping.
            if (MyMasterPage.GetOsszevonasMertek() == 0)
            {
                // Level 0 groups per title name. With Kerekit the amount goes through
                // PugyKerekit5; otherwise it is rounded to whole units.
                osszeg = ",LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS JogcimTeljesNev"
                    + (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(B.Osszeg,GetDate()) AS INT)" : ",CAST(ROUND(B.Osszeg,0) AS INT)") + " AS KifizetendoKerek";
                join = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                // felul is inserted into the outer SELECT right after CimzettSzamlaSzam, and
                // eseddatum into the GROUP BY. Both start with a comma because they follow a
                // column name directly.
                felul += ",felul,SUM(KifizetendoKerek) AS Kerek,JogcimTeljesNev";
                eseddatum += ",FelvUgyiratszam,JogcimTeljesNev";

                // Ten titles for the widest case. They are trimmed after the query, depending on
                // the id list.
                head = new string[] { "Jogosult neve",  "Jogosult számlaszáma", 
                                "Címzett azonosítója", "Összeg", "Közlemény", "Járás megnevezése"
                                , "Időszak megjelölése (tól-ig)", "TAJ","Adóazonosító jel","Levont nyugdíjjárulék van"};
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str };
            }
            else if (MyMasterPage.GetOsszevonasMertek() == 1)
            {
                // Level 1 groups per form name. Here the amount always goes through PugyKerekit5,
                // whatever Kerekit says.
                osszeg = ",ISNULL(Ef.Rovidnev,EllForma) AS EllForma,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek";
                felul += ",felul,SUM(KifizetendoKerek) AS Kerek,EllForma";
                eseddatum += ",EllForma";

                head = new string[] { "Jogosult neve",  "Jogosult számlaszáma", 
                                "Címzett azonosítója", "Összeg", "Közlemény", "Járás megnevezése"
                                , "Időszak megjelölése (tól-ig)", "TAJ","Adóazonosító jel","Levont nyugdíjjárulék van"};
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str };
            }

            else if (MyMasterPage.GetOsszevonasMertek() == 2)
            {
                // The title is prefixed with the due date in style 102, which is ten characters
                // (yyyy.mm.dd), so MAX over a group picks the title of the latest due date. elozo
                // keeps the amount only when the due month is earlier than the month of the range
                // end ({2}).
                osszeg = ",CASE WHEN J.Rovidnev IS NULL THEN CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+''+ISNULL(J.Rovidnev,'')) ELSE CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) END AS JogcimTeljesNev,F.EllFormaID,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek,CASE WHEN dbo.FirstDayOfMonth('{2}')>dbo.FirstDayOfMonth(P.EsedekesDatum)  THEN CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) ELSE 0 END elozo  ";

                // RIGHT with length minus 10 strips the ten-character date prefix, so a value
                // shaped like yyyy.mm.ddXYZ becomes XYZ.
                felul += @",felul,SUM(KifizetendoKerek) AS Kerek
                            ,RIGHT(MAX(JogcimTeljesNev),LEN(MAX(JogcimTeljesNev))-10)";

                // gr is inserted into the outer SELECT only. Summing elozo gives the arrears
                // column that the header calls "Elmaradt összeg".
                gr += @",SUM(elozo) AS elozoKerek";

                join = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                eseddatum += ",EllFormaID";

                head = new string[] { "Címzett neve",  "Jogosult számlaszáma", 
                                "Címzett azonosítója", "Összeg", "Közlemény", "Járás megnevezése"
                                , "Időszak megjelölése (tól-ig)", "TAJ","Elmaradt összeg","Adóazonosító jel","Levont nyugdíjjárulék van"};
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str, CellType.Str, CellType.Str };

            }
            // The inner query takes unpaid splits with no transfer date, a due date in range and a
            // positive amount. It gets the recipient's name from either the client or the
            // legal-entity table, and the period from the later start and earlier end. Breaks that
            // start or end inside the range shift the period by one day, and far-past or
            // far-future fallback dates make a missing break neutral. felul holds the case number
            // of the latest review, or the original one.
            string sqlA = string.Format("SELECT UPPER((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)) AS CimzettNev"+cs+",REPLACE(B.CimzettSzamlaSzam,'-','') AS CimzettSzamlaSzam,F.FelvUgyiratszam,CONVERT(VARCHAR(10),\r\n" +
                            "dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n" +
                                "DATEADD(day,1, ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.02')))\r\n" +
                        ",102) + ' - '+\r\n" +
                        "CONVERT(VARCHAR(10),\r\n" +
                            "dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n" +
                                "DATEADD(day,-1, ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.02')))\r\n" +
                        ",102)\r\n " +
                         @"AS tartam,
                        (CASE  WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul
                        ,(SELECT TAJSzam FROM SzeUgyfel Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID) AS TAJ" + osszeg +
                        " FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID" +
                         " INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllForma Ef ON F.EllFormaID=Ef.EllFormaID" + join +
                         " WHERE F.EllFormaID IN ({3}) AND " + JarasEgyszUtalas.pugyFelt("P"), TextBoxKTK.Text, MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue(),EllFormaID);
            // Outer grouping by position: {1} adds felul after the account number, {2} adds
            // eseddatum to the GROUP BY, {4} is gr and {3} is r. The column order produced here is
            // what the header array must follow.
            sqlA = string.Format("SELECT CimzettNev,CimzettSzamlaSzam{1},dbname,tartam,TAJ{4}{3} FROM ({0}) k GROUP BY CimzettNev{3},CimzettSzamlaSzam{2},dbname,tartam,TAJ,felul", sqlA, felul, eseddatum,r,gr);

            string nyelv = "xls";
            //0->xls 1->csv 2->xls 3->xlsx
            switch (MyMasterPage.TextFileType)
            {
                case "0": nyelv = "xls"; break;
                case "1": nyelv = "Csv"; break;
                case "2": nyelv = "xls"; break;
                case "3": nyelv = "xlsx"; break;
            }

            string nameEx = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
            string nameFrom = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), nyelv);

            string pathToFile = string.Format(@"{0}{1}\{2}", Page.Request.PhysicalApplicationPath, kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, nameFrom);
            string pathFrom = string.Format(@"~/{0}/{1}", kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, nameFrom);
            // The query runs before the header is trimmed. An empty or null result leaves nothing
            // to export.
            DataTable dt = MyMasterPage.selectAllDataBase(sqlA, true);
            // For 2104 and 2117 all titles are kept. For 2101 and 2116,2200 the last title is
            // dropped and the new last one becomes "jogán", to match adoszam (at level 0, 10
            // titles become 9). For any other list the last two are dropped (10 become 8).
            if (EllFormaID.Equals("2104"))
            {
                head[head.Length - 2] = "Adóazonosító jel";
            }
            else if (EllFormaID.Equals("2117"))
            {
                head[head.Length - 2] = "Adóazonosító jel"; 
            }
            else if (EllFormaID.Equals("2101") || EllFormaID.Equals("2116,2200"))
            {
                Array.Resize<string>(ref head, head.Length - 1);
                head[head.Length - 1] = "jogán";
                Array.Resize<CellType>(ref celltype, celltype.Length - 1);
            }
            else
            {
                Array.Resize<string>(ref head, head.Length - 2);
                Array.Resize<CellType>(ref celltype, celltype.Length - 2);
            }
            try
            {
                if (dt != null)
                {
                    // Rows are exported only when the query returned at least one row and a merge
                    // level produced a header.
                    if (dt.Rows.Count > 0 && head != null)
                    {
                        if (MyMasterPage.TextFileType.Equals("1"))
                        {
                            ExcelFunctions.exportAndSave(this.Page, nameFrom, pathFrom, pathToFile, new ExcelFunctions.ExcelInfo(head, dt, celltype));
                        }
                        else if (MyMasterPage.TextFileType.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(this.Page, nameFrom, pathFrom, pathToFile, new ExcelFunctions.ExcelInfo(head, dt));
                        }
                        else
                        {
                            ExcelFunctions.Sql2Xls(this.Page, dt, nameEx, "." + nyelv, head, MyMasterPage.ExcelHyperLink);
                        }
                    }
                }
            }
            catch (System.InvalidOperationException) { MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false); }
        }

        /// <summary>
        /// Export for form id 2104. It adds the client's tax number, the recipient's postal address
        /// (only when UtalasFajta is 2) and the account number (only when UtalasFajta is 5). It
        /// also adds birth name, mother's name, TAJ, birth place and date, and the home address.
        /// </summary>
        private void excelApolasi()
        {
            //datum szerint formazva
            string osszeg = "";
            string eseddatum = "";
            string felul = "";
            string join = "";
            CellType[] celltype = null;
            string gr = "";
            string[] head = null;

            if (MyMasterPage.GetOsszevonasMertek() == 0)
            {
                // KerekB comes from the split amount and KifizetendoKerek from P.utalasosszeg. By
                // position in the outer query, their sums fill the "Összeg" and "Bruttó" titles in
                // that order.
                osszeg = ",LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS JogcimTeljesNev"
                    + (MyMasterPage.Kerekit ? ",CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT)" : ",B.Osszeg") + " AS KerekB"
                    + (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(p.utalasosszeg,GetDate()) AS INT)" : ",CAST(ROUND(p.utalasosszeg,0) AS INT)") + " AS KifizetendoKerek";
                join = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                // Both sums go into the outer SELECT right after the account number, followed by
                // the title column, which the header calls "Közlemény".
                felul += ",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek,JogcimTeljesNev";
                eseddatum += ",FelvUgyiratszam,JogcimTeljesNev";

                head = new string[] { "Címzett neve", "Adóazonosító jel","Irányítószám","Rendeltetési hely","Utca házszám","Jogosult számlaszáma",
                                "Címzett azonosítója", "Összeg","Bruttó", "Közlemény","Időszak megjelölése (tól-ig)","Levont nyugdíjjárulék van", "Járás megnevezése"
                                ,"Születési név", "Anyja neve", "TAJ", "Születési hely, idő", "Lakcím"};
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Str,
                  CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str };
            }
            else if (MyMasterPage.GetOsszevonasMertek() == 1)
            {
                // At level 1, both amounts always go through PugyKerekit5, whatever Kerekit says.
                osszeg = ",ISNULL(Ef.Rovidnev,EllForma) AS EllForma,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KerekB,CAST(ROUND(dbo.PugyKerekit5(p.utalasosszeg,GetDate()),0) AS INT) AS KifizetendoKerek";
                felul += ",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek,EllForma";
                eseddatum += ",EllForma";

                head = new string[] { "Címzett neve", "Adóazonosító jel","Irányítószám","Rendeltetési hely","Utca házszám","Jogosult számlaszáma",
                                "Címzett azonosítója", "Összeg","Bruttó", "Közlemény","Időszak megjelölése (tól-ig)","Levont nyugdíjjárulék van", "Járás megnevezése"
                                ,"Születési név", "Anyja neve", "TAJ", "Születési hely, idő", "Lakcím"};
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Str,
                  CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str };
            }

            else if (MyMasterPage.GetOsszevonasMertek() == 2)
            {
                // Uses the same date-prefix trick as in excelHiv: MAX picks the latest title, and
                // the ten characters are stripped in the outer query.
                osszeg = ",CASE WHEN J.Rovidnev IS NULL THEN CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+''+ISNULL(J.Rovidnev,'')) ELSE CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) END AS JogcimTeljesNev,F.EllFormaID,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KerekB,CAST(ROUND(dbo.PugyKerekit5(p.utalasosszeg,GetDate()),0) AS INT) AS KifizetendoKerek,CASE WHEN dbo.FirstDayOfMonth('{2}')>dbo.FirstDayOfMonth(P.EsedekesDatum)  THEN CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) ELSE 0 END elozo  ";

                felul += @",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek
                            ,RIGHT(MAX(JogcimTeljesNev),LEN(MAX(JogcimTeljesNev))-10)";

                gr += @",SUM(elozo) AS elozoKerek";

                join = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                eseddatum += ",EllFormaID";

                head = new string[] { "Címzett neve", "Adóazonosító jel","Irányítószám","Rendeltetési hely","Utca házszám","Jogosult számlaszáma",
                                "Címzett azonosítója", "Összeg","Bruttó", "Közlemény","Időszak megjelölése (tól-ig)","Levont nyugdíjjárulék van", "Járás megnevezése"
                                ,"Születési név", "Anyja neve", "TAJ", "Születési hely, idő", "Lakcím","Elmaradt összeg"};
                // Nineteen types. Only the two amount columns and the trailing "Elmaradt összeg"
                // column are numeric.
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Str,
                  CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Int };
            }
            // The house number is reformatted by three replacements. For example, "3 2 em. 5 ajtó"
            // becomes "3 2/ 5". VanLevonas is 'igen' when a deduction whose title matches
            // 'Nyugdíjjárulék' gives a non-zero IsSameInterval result for the range. Unlike
            // excelHiv, the break dates here are used without a one-day shift. Lakcim is the first
            // address of type id 1.
            string sqlA = string.Format("SELECT UPPER((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)) AS CimzettNev,(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n" +
                            "UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n" +
                           @",CASE WHEN UtalasFajta=2 THEN ISNULL(T.IrSzam,'') ELSE NULL END AS IrSzam
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) ELSE NULL END AS TelepulesNev
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ ISNULL(REPLACE(REPLACE(REPLACE(B.CimzettHazszam, ' ajtó', ''), 'fsz', ' fsz/'), ' em.', '/'), '') ELSE NULL END AS HazSzam" +
                           ",CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n" +
                                    "WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n " +
 	                                "(SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n" +
                                    "ORDER BY VAN DESC\r\n" +
                        "),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas" +
                        ",CASE WHEN UtalasFajta=5 THEN REPLACE(B.CimzettSzamlaSzam,'-','') ELSE NULL END AS CimzettSzamlaSzam,F.FelvUgyiratszam,CONVERT(VARCHAR(10),\r\n" +
                            "dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n" +
                                "ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))\r\n" +
                        ",102) + ' - '+\r\n" +
                        "CONVERT(VARCHAR(10),\r\n" +
                            "dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n" +
                                "ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))\r\n" +
                        ",102)\r\n " +
                         @"AS tartam,
                        (CASE  WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul
                    ,LeanykoriNev,AnyjaNeve,TAJSzam
                    ,ISNULL((SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID=Ugy.SzulHely),'')+', '+ISNULL(dbo.LongYearMonthDay2(Ugy.SzulIdo),'')
                        AS SzulHely,ISNULL((SELECT TOP 1 " +
                                    "ISNULL(TT.IrSzam,'') +' '+ISNULL(CAST( TT.PugyShortName AS varchar(50)),ISNULL(TT.TelepulesNev,'')) +' '+\r\n" +
                                    "ISNULL(CAST( UU.PugyShortName AS varchar(50)),ISNULL(UU.UtcaNev,''))+' '+ISNULL(BB.Hazszam,'') \r\n" +
                                "FROM SzeUgyfelCim BB\r\n" +
                                "LEFT OUTER JOIN CimTelepules TT ON BB.TelepulesID=TT.TelepulesID\r\n" +
                                "LEFT OUTER JOIN CimUtca AS UU ON BB.UtcaID=UU.UtcaID\r\n" +
                                "WHERE UgyfelID=Ugy.UgyfelID AND CimTipusID=1),'') AS Lakcim" + osszeg +
                        " FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID" +
                         " LEFT OUTER JOIN PugyUtalasTipus AS UT ON UT.PugyUtalasTipusID=B.UtalasTipusID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllForma Ef ON F.EllFormaID=Ef.EllFormaID LEFT OUTER JOIN Szeugyfel AS Ugy ON F.UgyfelID=Ugy.UgyfelID LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID" + join +
                         " WHERE F.EllFormaID IN ({3}) AND " + JarasEgyszUtalas.pugyFelt("P"), TextBoxKTK.Text, MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue(),"2104");
            // MIN(VanLevonas) yields 'igen' if any row in the group has it, because 'igen' sorts
            // before 'nem'. The other personal columns are grouped on, so differing values produce
            // separate rows.
            sqlA = string.Format("SELECT CimzettNev,adoszam,IrSzam,TelepulesNev,HazSzam,CimzettSzamlaSzam{1},tartam,MIN(VanLevonas),dbname,LeanykoriNev,AnyjaNeve,TAJSzam,SzulHely,Lakcim{3} FROM ({0}) k GROUP BY CimzettNev,adoszam,IrSzam,TelepulesNev,HazSzam,CimzettSzamlaSzam{2},dbname,tartam,LeanykoriNev,AnyjaNeve,TAJSzam,SzulHely,Lakcim,felul", sqlA, felul, eseddatum, gr);

            string nyelv = "xls";
            //0->xls 1->csv 2->xls 3->xlsx
            switch (MyMasterPage.TextFileType)
            {
                case "0": nyelv = "xls"; break;
                case "1": nyelv = "Csv"; break;
                case "2": nyelv = "xls"; break;
                case "3": nyelv = "xlsx"; break;
            }

            string nameEx = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
            string nameFrom = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), nyelv);

            string pathToFile = string.Format(@"{0}{1}\{2}", Page.Request.PhysicalApplicationPath, kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, nameFrom);
            string pathFrom = string.Format(@"~/{0}/{1}", kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, nameFrom);
            // The column order of this result is the order the header titles are written in, so
            // any change to the SELECT needs a matching change to head and celltype.
            DataTable dt = MyMasterPage.selectAllDataBase(sqlA, true);

            try
            {
                if (dt != null)
                {
                    if (dt.Rows.Count > 0 && head != null)
                    {

                        if (MyMasterPage.TextFileType.Equals("1"))
                        {
                            ExcelFunctions.exportAndSave(this.Page, nameFrom, pathFrom, pathToFile, new ExcelFunctions.ExcelInfo(head, dt, celltype));
                        }
                        else if (MyMasterPage.TextFileType.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(this.Page, nameFrom, pathFrom, pathToFile, new ExcelFunctions.ExcelInfo(head, dt));
                        }
                        else
                        {
                            ExcelFunctions.Sql2Xls(this.Page, dt, nameEx, "." + nyelv, head, MyMasterPage.ExcelHyperLink);
                        }
                    }
                }
            }
            catch (System.InvalidOperationException) { MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false); }
        }
        /// <summary>
        /// Same query and layout as excelApolasi, but filtered to form id 2117.
        /// </summary>
        private void excelGyod()
        {
            //datum szerint formazva
            string osszeg = "";
            string eseddatum = "";
            string felul = "";
            string join = "";
            CellType[] celltype = null;
            string gr = "";
            string[] head = null;

            if (MyMasterPage.GetOsszevonasMertek() == 0)
            {
                osszeg = ",LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS JogcimTeljesNev"
                    + (MyMasterPage.Kerekit ? ",CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT)" : ",B.Osszeg") + " AS KerekB"
                    + (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(p.utalasosszeg,GetDate()) AS INT)" : ",CAST(ROUND(p.utalasosszeg,0) AS INT)") + " AS KifizetendoKerek";
                join = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                felul += ",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek,JogcimTeljesNev";
                eseddatum += ",FelvUgyiratszam,JogcimTeljesNev";

                head = new string[] { "Címzett neve", "Adóazonosító jel","Irányítószám","Rendeltetési hely","Utca házszám","Jogosult számlaszáma",
                                "Címzett azonosítója", "Összeg","Bruttó", "Közlemény","Időszak megjelölése (tól-ig)","Levont nyugdíjjárulék van", "Járás megnevezése"
                                ,"Születési név", "Anyja neve", "TAJ", "Születési hely, idő", "Lakcím"};
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Str,
                  CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str };
            }
            else if (MyMasterPage.GetOsszevonasMertek() == 1)
            {
                osszeg = ",ISNULL(Ef.Rovidnev,EllForma) AS EllForma,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KerekB,CAST(ROUND(dbo.PugyKerekit5(p.utalasosszeg,GetDate()),0) AS INT) AS KifizetendoKerek";
                felul += ",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek,EllForma";
                eseddatum += ",EllForma";

                head = new string[] { "Címzett neve", "Adóazonosító jel","Irányítószám","Rendeltetési hely","Utca házszám","Jogosult számlaszáma",
                                "Címzett azonosítója", "Összeg","Bruttó", "Közlemény","Időszak megjelölése (tól-ig)","Levont nyugdíjjárulék van", "Járás megnevezése"
                                ,"Születési név", "Anyja neve", "TAJ", "Születési hely, idő", "Lakcím"};
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Str,
                  CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str };
            }

            else if (MyMasterPage.GetOsszevonasMertek() == 2)
            {
                osszeg = ",CASE WHEN J.Rovidnev IS NULL THEN CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+''+ISNULL(J.Rovidnev,'')) ELSE CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) END AS JogcimTeljesNev,F.EllFormaID,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KerekB,CAST(ROUND(dbo.PugyKerekit5(p.utalasosszeg,GetDate()),0) AS INT) AS KifizetendoKerek,CASE WHEN dbo.FirstDayOfMonth('{2}')>dbo.FirstDayOfMonth(P.EsedekesDatum)  THEN CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) ELSE 0 END elozo  ";

                felul += @",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek
                            ,RIGHT(MAX(JogcimTeljesNev),LEN(MAX(JogcimTeljesNev))-10)";

                gr += @",SUM(elozo) AS elozoKerek";

                join = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                eseddatum += ",EllFormaID";

                head = new string[] { "Címzett neve", "Adóazonosító jel","Irányítószám","Rendeltetési hely","Utca házszám","Jogosult számlaszáma",
                                "Címzett azonosítója", "Összeg","Bruttó", "Közlemény","Időszak megjelölése (tól-ig)","Levont nyugdíjjárulék van", "Járás megnevezése"
                                ,"Születési név", "Anyja neve", "TAJ", "Születési hely, idő", "Lakcím","Elmaradt összeg"};
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Str,
                  CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Str,CellType.Int };
            }
            string sqlA = string.Format("SELECT UPPER((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)) AS CimzettNev,(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n" +
                            "UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n" +
                           @",CASE WHEN UtalasFajta=2 THEN ISNULL(T.IrSzam,'') ELSE NULL END AS IrSzam
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) ELSE NULL END AS TelepulesNev
                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ ISNULL(REPLACE(REPLACE(REPLACE(B.CimzettHazszam, ' ajtó', ''), 'fsz', ' fsz/'), ' em.', '/'), '') ELSE NULL END AS HazSzam" +
                           ",CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n" +
                                    "WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n " +
 	                                "(SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n" +
                                    "ORDER BY VAN DESC\r\n" +
                        "),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas" +
                        ",CASE WHEN UtalasFajta=5 THEN REPLACE(B.CimzettSzamlaSzam,'-','') ELSE NULL END AS CimzettSzamlaSzam,F.FelvUgyiratszam,CONVERT(VARCHAR(10),\r\n" +
                            "dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n" +
                                "ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))\r\n" +
                        ",102) + ' - '+\r\n" +
                        "CONVERT(VARCHAR(10),\r\n" +
                            "dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n" +
                                "ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))\r\n" +
                        ",102)\r\n " +
                         @"AS tartam,
                        (CASE  WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul
                    ,LeanykoriNev,AnyjaNeve,TAJSzam
                    ,ISNULL((SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID=Ugy.SzulHely),'')+', '+ISNULL(dbo.LongYearMonthDay2(Ugy.SzulIdo),'')
                        AS SzulHely,ISNULL((SELECT TOP 1 " +
                                    "ISNULL(TT.IrSzam,'') +' '+ISNULL(CAST( TT.PugyShortName AS varchar(50)),ISNULL(TT.TelepulesNev,'')) +' '+\r\n" +
                                    "ISNULL(CAST( UU.PugyShortName AS varchar(50)),ISNULL(UU.UtcaNev,''))+' '+ISNULL(BB.Hazszam,'') \r\n" +
                                "FROM SzeUgyfelCim BB\r\n" +
                                "LEFT OUTER JOIN CimTelepules TT ON BB.TelepulesID=TT.TelepulesID\r\n" +
                                "LEFT OUTER JOIN CimUtca AS UU ON BB.UtcaID=UU.UtcaID\r\n" +
                                "WHERE UgyfelID=Ugy.UgyfelID AND CimTipusID=1),'') AS Lakcim" + osszeg +
                        " FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID" +
                         " LEFT OUTER JOIN PugyUtalasTipus AS UT ON UT.PugyUtalasTipusID=B.UtalasTipusID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllForma Ef ON F.EllFormaID=Ef.EllFormaID LEFT OUTER JOIN Szeugyfel AS Ugy ON F.UgyfelID=Ugy.UgyfelID LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID" + join +
                         " WHERE F.EllFormaID IN ({3}) AND " + JarasEgyszUtalas.pugyFelt("P"), TextBoxKTK.Text, MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue(), "2117");
            // Same outer grouping as excelApolasi, so both exports share one header layout.
            sqlA = string.Format("SELECT CimzettNev,adoszam,IrSzam,TelepulesNev,HazSzam,CimzettSzamlaSzam{1},tartam,MIN(VanLevonas),dbname,LeanykoriNev,AnyjaNeve,TAJSzam,SzulHely,Lakcim{3} FROM ({0}) k GROUP BY CimzettNev,adoszam,IrSzam,TelepulesNev,HazSzam,CimzettSzamlaSzam{2},dbname,tartam,LeanykoriNev,AnyjaNeve,TAJSzam,SzulHely,Lakcim,felul", sqlA, felul, eseddatum, gr);

            string nyelv = "xls";
            //0->xls 1->csv 2->xls 3->xlsx
            switch (MyMasterPage.TextFileType)
            {
                case "0": nyelv = "xls"; break;
                case "1": nyelv = "Csv"; break;
                case "2": nyelv = "xls"; break;
                case "3": nyelv = "xlsx"; break;
            }

            string nameEx = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
            string nameFrom = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), nyelv);

            string pathToFile = string.Format(@"{0}{1}\{2}", Page.Request.PhysicalApplicationPath, kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, nameFrom);
            string pathFrom = string.Format(@"~/{0}/{1}", kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, nameFrom);
            DataTable dt = MyMasterPage.selectAllDataBase(sqlA, true);

            try
            {
                if (dt != null)
                {
                    if (dt.Rows.Count > 0 && head != null)
                    {

                        if (MyMasterPage.TextFileType.Equals("1"))
                        {
                            ExcelFunctions.exportAndSave(this.Page, nameFrom, pathFrom, pathToFile, new ExcelFunctions.ExcelInfo(head, dt, celltype));
                        }
                        else if (MyMasterPage.TextFileType.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(this.Page, nameFrom, pathFrom, pathToFile, new ExcelFunctions.ExcelInfo(head, dt));
                        }
                        else
                        {
                            ExcelFunctions.Sql2Xls(this.Page, dt, nameEx, "." + nyelv, head, MyMasterPage.ExcelHyperLink);
                        }
                    }
                }
            }
            catch (System.InvalidOperationException) { MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false); }
        }
        /// <summary>
        /// Export for form ids 1103 and 17002, with a count column placed after the period. At
        /// levels 0 and 1 it counts the rows grouped per recipient. At level 2 it counts only the
        /// rows due in the same month as the range end.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Gy_Click(object sender, ImageClickEventArgs e)
        {
            //datum szerint formazva
            string eseddatum = "";
            string felul = "";
            string osszeg = "";
            string[] head = null;
            CellType[] celltype = null;
            string join = "";
            string gr = "";

            if (MyMasterPage.GetOsszevonasMertek() == 0)
            {
                // At level 0 felul comes first here and the grouping uses only the title name, not
                // the case number, so one recipient's cases merge into one row per title.
                felul += ",felul";
                osszeg = ",LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS JogcimTeljesNev"
                    + (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(B.Osszeg,GetDate()) AS INT)" : ",CAST(ROUND(B.Osszeg,0) AS INT)") + " AS KifizetendoKerek";
                join = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                felul += ",SUM(KifizetendoKerek) AS Kerek,JogcimTeljesNev";
                // COUNT(*) counts the inner rows in each group and fills the column titled
                // "Gyermekek száma".
                gr += ",COUNT(*) AS db";
                eseddatum += ",JogcimTeljesNev";

                head = new string[] { "Jogosult neve",  "Jogosult számlaszáma", 
                                "Címzett azonosítója", "Összeg", "Közlemény", "Járás megnevezése"
                                , "Időszak megjelölése (tól-ig)", "Gyermekek száma", "TAJ"};
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str };
            }
            else if (MyMasterPage.GetOsszevonasMertek() == 1)
            {
                osszeg = ",ISNULL(Ef.Rovidnev,EllForma) AS EllForma,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek";
                felul += ",felul,SUM(KifizetendoKerek) AS Kerek,EllForma";
                gr += ",COUNT(*) AS db";
                eseddatum += ",EllForma";

                head = new string[] { "Jogosult neve",  "Jogosult számlaszáma", 
                                "Címzett azonosítója", "Összeg", "Közlemény", "Járás megnevezése"
                                , "Időszak megjelölése (tól-ig)", "Gyermekek száma", "TAJ"};
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Str };
            }

            else if (MyMasterPage.GetOsszevonasMertek() == 2)
            {
                // fo is 1 for rows due in the month of the range end, so SUM(fo) counts only those
                // rows, while elozo collects the amounts due in earlier months.
                osszeg = ",ISNULL(Ef.Rovidnev,EllForma) AS EllForma,CASE WHEN dbo.FirstDayOfMonth('{2}')=dbo.FirstDayOfMonth(P.EsedekesDatum) THEN 1 ELSE 0 END fo,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek,CASE WHEN dbo.FirstDayOfMonth('{2}')>dbo.FirstDayOfMonth(P.EsedekesDatum)  THEN CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) ELSE 0 END elozo  ";

                felul += @",felul, SUM(KifizetendoKerek) AS Kerek,EllForma";

                gr += @",SUM(fo) AS db,SUM(elozo) AS elozoKerek";

                eseddatum += ",EllForma";

                head = new string[] { "Jogosult neve",  "Jogosult számlaszáma", 
                                "Címzett azonosítója", "Összeg","Közlemény", "Járás megnevezése"
                                , "Időszak megjelölése (tól-ig)","Gyermekek száma az aktuális hónapban","Elmaradt összeg", "TAJ"};
                celltype = new CellType[] { CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str, CellType.Str, CellType.Str, CellType.Str, CellType.Int, CellType.Str };
            }
            string sqlA = string.Format("SELECT UPPER((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)) AS CimzettNev,REPLACE(B.CimzettSzamlaSzam,'-','') AS CimzettSzamlaSzam,F.FelvUgyiratszam,CONVERT(VARCHAR(10),\r\n" +
                            "dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n" +
                                "ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))\r\n" +
                        ",102) + ' - '+\r\n" +
                        "CONVERT(VARCHAR(10),\r\n" +
                            "dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n" +
                                "ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))\r\n" +
                        ",102)\r\n " +
                         @"AS tartam,
                        (CASE  WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul
                        ,(SELECT TAJSzam FROM SzeUgyfel Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID) AS TAJ" + osszeg +
                        " FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID" +
                         " INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllForma Ef ON F.EllFormaID=Ef.EllFormaID" + join +
            " WHERE F.EllFormaID IN (1103,17002) AND " + JarasEgyszUtalas.pugyFelt("P"), TextBoxKTK.Text, MyMasterPage.DatumEsedekesseg.getDatumFromValue(), MyMasterPage.DatumEsedekesseg.getDatumToValue());
            // gr is inserted after tartam and before TAJ, which is why the count and arrears
            // titles come before "TAJ" in the header.
            sqlA = string.Format("SELECT CimzettNev,CimzettSzamlaSzam{1},dbname,tartam{3},TAJ FROM ({0}) k GROUP BY CimzettNev,CimzettSzamlaSzam{2},dbname,tartam,TAJ,felul", sqlA, felul, eseddatum, gr);

            string nyelv = "xls";
            //0->xls 1->csv 2->xls 3->xlsx
            switch (MyMasterPage.TextFileType)
            {
                case "0": nyelv = "xls"; break;
                case "1": nyelv = "Csv"; break;
                case "2": nyelv = "xls"; break;
                case "3": nyelv = "xlsx"; break;
            }

            string nameEx = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());
            string nameFrom = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), nyelv);

            string pathToFile = string.Format(@"{0}{1}\{2}", Page.Request.PhysicalApplicationPath, kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, nameFrom);
            string pathFrom = string.Format(@"~/{0}/{1}", kozszolgalati.Classes.FileStoreTemp.DIR_TEMP, nameFrom);
            DataTable dt = MyMasterPage.selectAllDataBase(sqlA, true);

            try
            {
                if (dt != null)
                {
                    if (dt.Rows.Count > 0 && head != null)
                    {
                        if (MyMasterPage.TextFileType.Equals("1"))
                        {
                            ExcelFunctions.exportAndSave(this.Page, nameFrom, pathFrom, pathToFile, new ExcelFunctions.ExcelInfo(head, dt, celltype));
                        }
                        else if (MyMasterPage.TextFileType.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(this.Page, nameFrom, pathFrom, pathToFile, new ExcelFunctions.ExcelInfo(head, dt));
                        }
                        else
                        {
                            ExcelFunctions.Sql2Xls(this.Page, dt, nameEx, "." + nyelv, head, MyMasterPage.ExcelHyperLink);
                        }
                    }
                }
            }
            catch (System.InvalidOperationException) { MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false); }
        }

        /// <summary>
        /// Saves the office-head name to the master's cookie property. If the master's check fails,
        /// it shows the question list and waits for ButtonQuestionListOk, which then calls
        /// nyomtatasClick.
        /// </summary>
        protected void NyomtatasKepClick(object sender, EventArgs e)
        {
            MyMasterPage.CookiesHivatalVezeto = MyMasterPage.TextHivatalVezeto;
            if (!MyMasterPage.MegjelenesitesEllenorzese()) { MyMasterPage.ShowQuestionList(); return; }
            else { nyomtatasClick(); }
        }
        private void ButtonQuestionOk_Click(object sender, ImageClickEventArgs e)
        {
            nyomtatasClick();
        }
        /// <summary>
        /// Prepares the transfer report. It stores the payer name in session and builds a summary
        /// command and a listing command. If the Átadójegyzék box is checked, it saves both as
        /// report parameters and opens the report popup.
        /// </summary>
        protected void nyomtatasClick()
        {
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open)) { conn.Open(); }
                MyMasterPage.kozlemenyUpdate(conn, DropDownListKozlemeny1.SelectedIndex, DropDownListKozlemeny2.SelectedIndex, DropDownListKozlemeny3.SelectedIndex);

                // The payer name comes from the selected transfer type. An empty name falls back
                // to the current user's full name. Single quotes in the selected value are doubled
                // before it is embedded.
                string tmp = Fuggvenyek.DBFuncs.getValueFromSqlCon<string>(conn, "SELECT ISNULL(UtaloNeve,'') UtaloNeve FROM PugyUtalasTipus WHERE PugyUtalasTipusID='" + DropDownListHivatalSzamlaszam.SelectedValue.Replace("'", "''") + "'", null, "UtaloNeve", false);
                if (tmp == "")
                {
                    Reg r = Reg.getCurrentReg(this);
                    tmp = r.getFullNev();
                }
                Fuggvenyek.SessionFunctions.putSessionStat<string>(this.Page, Fuggvenyek.StringFunctions.ReportFunctions.SESSION_UTALO_NEVE, tmp);
            }

            string esedekesseg = "";
            string eseddatum = "";
            MyMasterPage.GetOsszevonasMertek(out esedekesseg, out eseddatum);
            SqlCommand cmd = new SqlCommand();
            string alairasok = MyMasterPage.GetAlairasok();
            // The inner query builds one row per recipient group, so fo counts groups, not items.
            // For example, three groups summing 100, 200 and 300 give fo 3 and osszeg 600, per
            // dbname.
            string sql3 = "SELECT COUNT(*) fo, SUM(KifizetendoKerek) osszeg,dbname FROM ("
                        + string.Format("SELECT B.EllFormaTeljesNev,B.CimzettNevSzul AS CimzettNev, SUM(CAST({0} AS INT)) AS KifizetendoKerek " +
                                      "FROM PugyTetelekWebViewFirst B WHERE {1}", MyMasterPage.Kerekit ? "B.KifizetendoKerek" : "ROUND(B.Kifizetendo,0)", MyMasterPage.GetWhereString(true))
                            + " GROUP BY " + eseddatum + " B.CimzettID,B.CimzettNevSzul,B.CimzettSzamlaSzam,B.UtalasCim,B.EllFormaTeljesNev) csop  GROUP  BY dbname";

            SqlDataSource ds = new SqlDataSource();
            ds.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            ds.SelectCommand = sql3;
            sql3 = MyMasterPage.newSelect(ds, false, true, false, null).SelectCommand;
            // Adds up the per-dbname rows into one total. A null sum counts as 0, and the
            // signatures text is embedded as a constant column.
            sql3 = string.Format("SELECT SUM(fo) fo, SUM(ISNULL(osszeg,0)) osszeg,'{1}' AS alairasok FROM ({0}) k", sql3, alairasok);
            cmd.CommandText = sql3;

            string wherePrint = MyMasterPage.GetWhereString(true);

            ///Atadojegyzekek

            SqlCommand cmdnet = new SqlCommand();
            // Unless the checkbox is set, no report opens, although the session value above has
            // already been stored.
            if (GraphicalCheckBoxAtadojegyzek.Checked)
            {
                // Mirrors the export grouping: without case merging, each case number gets its own
                // row in the listing.
                if (!MyMasterPage.CheckBoxOsszevonUgyirat)
                {
                    eseddatum += "FelvUgyiratSzam,";                    
                }
                // rank numbers the recipients from 1 within each form name, in name order. The
                // account number is formatted by GetSzamlaszamTagolt.
                string sqlA = "SELECT B.EllFormaTeljesNev,B.CimzettNevSzul AS CimzettNev, B.UtalasCim, dbo.GetSzamlaszamTagolt(B.CimzettSzamlaSzam) AS CimzettSzamlaSzam, ISNULL(B.Adoszam,'') AS Adoszam," + esedekesseg
                            + string.Format(" AS EsedekesDatum, SUM(CAST({0} AS INT)) AS Kifizetendo,'HUF' AS Penznem", MyMasterPage.Kerekit ? "B.KifizetendoKerek" : "ROUND(B.Kifizetendo,0)")
                            + ",row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.CimzettNevSzul) AS rank " +

                            " FROM PugyTetelekWebViewFirst B WHERE " + wherePrint + " GROUP BY " + eseddatum + " B.CimzettID,B.CimzettNevSzul,B.CimzettSzamlaSzam,B.UtalasCim,B.EllFormaTeljesNev,B.Adoszam ";
                SqlDataSource dsnet = new SqlDataSource();
                dsnet.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                dsnet.SelectCommand = sqlA;
               
                // With the Közlemény box checked, newSelect receives two alternative column
                // fragments. One joins up to three Közlemény lines with <br/>, skipping null ones;
                // the other is an empty Kozlemeny.
                if (GraphicalCheckBoxKozlemeny.Checked)
                {
                    sqlA = MyMasterPage.newSelect(dsnet, false, true, true, new string[] { ",MAX(ISNULL(B.Kozlemeny1,''))\r\n" +
                        "+MAX(CASE WHEN B.Kozlemeny2 IS NULL THEN '' ELSE '<br/>'+B.Kozlemeny2 END)\r\n" +
                        "+MAX(CASE WHEN B.Kozlemeny3 IS NULL THEN '' ELSE '<br/>'+B.Kozlemeny3 END) AS Kozlemeny", ",'' AS Kozlemeny" }).SelectCommand;
                }
                else
                {
                    sqlA = MyMasterPage.newSelect(dsnet, false, true, false, null).SelectCommand;
                }
                cmdnet.CommandText = sqlA;

                // Both commands are stored under the current module id together with the
                // office-head name. The popup page opened next reads them from there.
                ServerVariables.Store.storeReportParams<JarasEgyszeruRptParam>(this.Page, "", WebIKSZ.getModulIDStat().ToString(),
                    new JarasEgyszeruRptParam(cmdnet, MyMasterPage.TextHivatalVezeto, cmd));
                Fuggvenyek.PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/JarasEgyszeruRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
            }
        }

        
        /// <summary>
        /// Raises the async postback timeout to 150000 seconds before the long-running send. If the
        /// master's check fails, it shows the finish question, whose OK button calls the
        /// parameterless overload.
        /// </summary>
        protected void AdatkuldesClick(object sender, EventArgs e)
        {
            ((System.Web.UI.ScriptManager)((KSZH_Future)this.MyMasterPage.Master.Master).MyToolkitScriptManager).AsyncPostBackTimeout = 150000;
            if (!MyMasterPage.MegjelenesitesEllenorzese()) { MyMasterPage.ShowQuestionFinish(); return; }
            else { AdatkuldesClick(); }
        }
        private void ButtonQuestionFinishOk_Click(object sender, ImageClickEventArgs e)
        {
            AdatkuldesClick();
        }
        /// <summary>
        /// Builds the grouped listing ordered by form name and recipient. It then creates the
        /// transaction only if CreateAllomany's checks pass.
        /// </summary>
        protected void AdatkuldesClick()
        {
            string whereA = MyMasterPage.GetWhereString(true);

            string esedekesseg = "";
            string eseddatum = "";
            MyMasterPage.GetOsszevonasMertek(out esedekesseg, out eseddatum);

            // Without case merging, case numbers join the grouping, the same as in the export and
            // print paths.
            if (!MyMasterPage.CheckBoxOsszevonUgyirat)
            {
                eseddatum += "FelvUgyiratSzam,";
            }

            string sqlA = "SELECT B.EllFormaTeljesNev,B.CimzettNevSzul AS CimzettNev, B.UtalasCim, B.CimzettSzamlaSzam, ISNULL(B.Adoszam,'') AS Adoszam," + esedekesseg
                        + " AS EsedekesDatum, SUM(CAST(ROUND(B.Kifizetendo,0) AS INT)) AS KifizetendoKerek,'HUF' AS Penznem,B.CimzettID" +
                        " FROM PugyTetelekWebViewFirst B WHERE " + MyMasterPage.GetWhereString(true) + " GROUP BY " + eseddatum + " B.CimzettID,B.CimzettNevSzul,B.CimzettSzamlaSzam,B.UtalasCim,B.EllFormaTeljesNev,B.Adoszam ";
            SqlDataSource ds = new SqlDataSource();
            ds.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            ds.SelectCommand = sqlA;
            // ORDER BY is appended after newSelect, so the rewrite never sees it.
            sqlA = MyMasterPage.newSelect(ds, false, true, true, null).SelectCommand + " ORDER BY EllFormaTeljesNev,CimzettNev";

            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(System.Data.ConnectionState.Open)) { conn.Open(); }
                // If a check fails, the method returns before CreateTranzakcio, so no transaction
                // is created and the check's message is shown.
                if (!CreateAllomany(conn, sqlA, true)) return;
                MyMasterPage.CreateTranzakcio(conn, whereA);
            }
        }

        /// <summary>
        /// Checks that the "PugyTechnikaiAzonosito" setting is not empty and that the daily serial
        /// number is a whole number of at least 1. It returns false after showing a message when
        /// either check fails. It also looks up the payer name as the print path does.
        /// </summary>
        public bool CreateAllomany(SqlConnection con, string sql, bool orig)
        {
            string ugyfelAzonosito = Fuggvenyek.DBFuncs.Settings.GetStrDBParam(con, "PugyTechnikaiAzonosito", "");
            if (ugyfelAzonosito == "")
            {
                MyMasterPage.setLabelUzenet("Nincs megadva az ügyfél azonosító! Utalás előtt állítsa be a Adminisztráció/Beállítások menüben!");
                return false;
            }
            int napiSorszam;
            // TryParse rejects text such as "abc", and the range check rejects "0" or "-2". "3"
            // passes.
            if (!int.TryParse(InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
            {
                MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");
                return false;
            }

            // Same payer-name lookup as in nyomtatasClick, with the same fallback to the current
            // user's full name.
            string h1 = Fuggvenyek.DBFuncs.getValueFromSqlCon<string>(con, "SELECT ISNULL(UtaloNeve,'') UtaloNeve FROM PugyUtalasTipus WHERE PugyUtalasTipusID='" + DropDownListHivatalSzamlaszam.SelectedValue.Replace("'", "''") + "'", null, "UtaloNeve", false);
            if (string.IsNullOrEmpty(h1))
            {
                Reg r = Reg.getCurrentReg(this);
                h1 = r.getFullNev();
            }

            return true;
        }
    }
}
