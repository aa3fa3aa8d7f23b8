/*
 * Builds the export, print and send actions of a payment page that runs inside a
 * JarasOsszevontUtalas master page. On every request Page_Load binds the master's shared grid,
 * filter and panels and attaches the handlers here to the master's buttons. Each spreadsheet
 * export builds a T-SQL string from the master's aggregation mode, date range and filter, runs it,
 * and passes the rows with matching header names and cell types to ExcelFunctions in the file type
 * chosen on the master. Printing saves a summary command, and optionally a detail command, through
 * Store and opens a report popup. Sending checks the daily sequence number before calling the
 * master's CreateTranzakcio, and both print and send go through a question dialog when
 * MegjelenesitesEllenorzese fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static kozszolgalati.Fuggvenyek;
using System.Web.UI.HtmlControls;
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ExcelFunctions;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.reg;
using kozszolgalati.pages.WinIKSZ_Penzugy.report;


namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class JarasOsszevontLak : System.Web.UI.Page
    {
        /// <summary>
        /// Typed reference to the master page. Every handler reads its filter, aggregation mode,
        /// file type and buttons through it. It is assigned at the start of Page_Load on every
        /// request, and ASP.NET raises button click events after Load, so the handlers always see
        /// it set.
        /// </summary>
        private JarasOsszevontUtalas MyMasterPage;

        /// <summary>
        /// Runs on every request, first load and postback alike. The master is cast first because
        /// all later steps use it. First-load-only defaults are inside the IsPostBack check. The
        /// event wiring at the end sits outside that check: handlers added in code do not survive
        /// between requests, so they must be attached again before ASP.NET raises the click that
        /// caused the postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Direct cast, so the page only works under a JarasOsszevontUtalas master; any other
            // master makes this line throw InvalidCastException before anything else runs.
            MyMasterPage = (JarasOsszevontUtalas)Page.Master;

            // Runs on every request, not only the first load, so the account-number label is
            // passed to Control_Functions.setKotelezo each time the page is built.
            Control_Functions.setKotelezo(new System.Web.UI.Control[] { LabelHivatalSzamlaszam});


            // Hands the filter control's grid and data source, the tab container, the data panel,
            // the table name PugyPenzugyBontas with key PugyBontasID, and the current IsPostBack
            // value to the master. It must run after MyMasterPage is assigned and is repeated on
            // postbacks, with IsPostBack telling the master which case it is in.
            MyMasterPage.initLeszarmazottData(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugyBontas", "PugyBontasID", SzukitoControlMaster.DsMaster, IsPostBack, true);

            string locationName = Reg.getCurrentReg(Page).getLocation_name();

            // Defaults below are applied only on the first request. On postbacks the controls keep
            // whatever the user posted instead of being reset.
            if (!IsPostBack)
            {

                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
                // Both date inputs start at the server's current date in "yyyy.MM.dd" form, the
                // same dotted order used for dates elsewhere in this page.
                InputDateTerhelesDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");


                InputDateEloallitasDatuma.Text = DateTime.Now.ToString("yyyy.MM.dd");

                // Preselects the third entry of the first notice dropdown. Its index, together
                // with the other two notice dropdowns, is later passed to kozlemenyUpdate before
                // exporting or printing.
                DropDownListKozlemeny1.SelectedIndex = 2;


                TextBoxKTK.Visible = LabelKTK.Visible = true;


                // The location name is upper-cased before the lookup, so the match ignores the
                // case of the stored name. One name appears in both lists, so that location gets
                // both extra export panels, while each other listed name opens only one.
                if (((string[])new string[] { "MAGYARFALU", "VALNORIA" }).Contains(locationName.ToUpper()))
                {
                    MyMasterPage.PanelExcelExportHivVALNORIA.Visible = true;
                }


                if (((string[])new string[] { "MAGYARFALU", "CYMERO" }).Contains(locationName.ToUpper()))
                {
                    MyMasterPage.PanelExcelExportHivMELDANIX.Visible = true;
                }
            }


            // All nine buttons are owned by the master and subscribed here on every request.
            // Removing any line means that button's click does nothing on this page, because
            // nothing else in this class handles it.
            MyMasterPage.ButtonAdatkuldes.Click += AdatkuldesClick;

            MyMasterPage.ButtonNyomtatasKep.Click += NyomtatasKepClick;

            MyMasterPage.ButtonExcelExport.Click += KozpontiEgyszeruGIRO_Click;

            MyMasterPage.ButtonExcelExport_Ap.Click += KozpontiEgyszeruGIRO_Ap_Click;

            MyMasterPage.ButtonExcelExport_Gyod.Click += KozpontiEgyszeruGIRO_Gyod_Click;

            MyMasterPage.ButtonExcelExport_Id.Click += KozpontiEgyszeruGIRO_Id_Click;

            MyMasterPage.ButtonExcelExport_Gy.Click += KozpontiEgyszeruGIRO_Gy_Click;

            MyMasterPage.ButtonExcelExport_Oth.Click += KozpontiEgyszeruGIRO_Ot_Click;

            MyMasterPage.ButtonExcelExport_Fht.Click += KozpontiEgyszeruGIRO_Fht_Click;

            // The question dialogs' OK buttons resume the step that was interrupted: the list
            // dialog continues printing and the finish dialog continues sending.
            MyMasterPage.ButtonQuestionListOk.Click += ButtonQuestionOk_Click;


            MyMasterPage.ButtonQuestionFinishOk.Click += ButtonQuestionFinishOk_Click;
        }

        /// <summary>
        /// Exports one row per recipient group from the PugyTetelekWebViewFirst view. The query is
        /// built in three layers: an inner grouped select, the master's newSelect rewrite of it,
        /// and an outer select that formats columns and adds the KTK constant. The eight resulting
        /// columns line up one-to-one with the eight header names and cell types below.
        /// </summary>
        private void KozpontiEgyszeruGIRO_Click(object sender, ImageClickEventArgs e)
        {
            string csoportKifejezes = "";
            string csoportKifejezes2 = "";
            string ellatasFelulvizsgalat = "";

            // The master returns two fragments. The first becomes the "Esedekes" column
            // expression. The second is a GROUP BY prefix placed directly before " B.CimzettID",
            // so it has to be empty or end with a comma.
            MyMasterPage.GetOsszevonasMertek(out csoportKifejezes,out csoportKifejezes2);

            string whereString = MyMasterPage.GetWhereString(true);

            // Without case-number merging, FelvUgyiratSzam is both selected and added to the GROUP
            // BY prefix (with its trailing comma), so a recipient with two case numbers yields two
            // rows. With merging, MAX keeps one case number per group; for example, 'A/1' and
            // 'A/2' collapse to 'A/2' by string comparison.
            if (!MyMasterPage.CheckBoxOsszevonUgyirat)
            {
                ellatasFelulvizsgalat += ",FelvUgyiratSzam";
                csoportKifejezes2 += "FelvUgyiratSzam,";
            }
            else
            {
                ellatasFelulvizsgalat += ",MAX(FelvUgyiratszam) AS FelvUgyiratszam";
            }

            // Amounts are summed per group. The city and street use the short Pugy names when
            // present, cast to varchar(50), and otherwise fall back to the full names. The house
            // number is appended to the street after a space.
            string selectCommand = "SELECT B.EllFormaTeljesNev,CimzettNev,B.IrSzam,ISNULL(CAST( PugyCityShortName AS varchar(50)),B.TelepulesNev) AS TelepulesNev\r\n                    ,ISNULL(CAST( PugyStreetShortName AS varchar(50)),B.UtcaNev)+' '+B.CimzettHazszam AS Utca," + csoportKifejezes + " AS Esedekes, SUM(B.KifizetendoKerek) AS KifizetendoKerek,B.CimzettID" + ellatasFelulvizsgalat + " FROM PugyTetelekWebViewFirst B WHERE " + MyMasterPage.GetWhereString(true) + " GROUP BY " + csoportKifejezes2 + " B.CimzettID,CimzettNev,B.EllFormaTeljesNev,B.IrSzam,B.TelepulesNev,PugyCityShortName,B.UtcaNev,PugyStreetShortName,B.CimzettHazszam  ";

            SqlDataSource ds = new SqlDataSource();
            ds.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            ds.SelectCommand = selectCommand;

            // From here on the command returned by the master's newSelect replaces the hand-built
            // one. The outer query below reads Kozlemeny1 to Kozlemeny3, which the select above
            // does not list, so it depends on the rewritten command exposing those columns.
            selectCommand = MyMasterPage.newSelect(ds, false, true, true).SelectCommand;

            // The outer select upper-cases names, rounds the sum to an int, and joins the three
            // notice parts with spaces. RTRIM then removes the trailing gaps left by empty parts,
            // e.g. 'X', NULL, NULL gives 'X  ' and then 'X'. Single quotes in the KTK text are
            // doubled so it stays one SQL literal: O'K is returned as O'K. The ORDER BY is
            // appended after formatting.
            selectCommand = string.Format("\r\n                    SELECT \r\n                        UPPER(CimzettNev) AS CimzettNev,FelvUgyiratszam,IrSzam,TelepulesNev, Utca\r\n                        ,CAST(ROUND(KifizetendoKerek,0) AS INT) AS KifizetendoKerek\r\n                        ,RTRIM(ISNULL(Kozlemeny1,'')+' '+ISNULL(Kozlemeny2,'')+' '+ISNULL(Kozlemeny3,'')) AS Kozlemeny,'{0}' AS KTK \r\n                    FROM (" + selectCommand + ") K", TextBoxKTK.Text.Replace("'", "''")) + " ORDER BY CimzettNev";

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }


                // Called on the open connection with the three notice dropdown indices before the
                // export data is read, so it sits ahead of the query in the request's order of
                // steps.
                MyMasterPage.kozlemenyUpdate(con, DropDownListKozlemeny1.SelectedIndex, DropDownListKozlemeny2.SelectedIndex, DropDownListKozlemeny3.SelectedIndex);

                if (selectCommand != null)
                {


                    string senderCommand = string.Format(selectCommand);
                    string outputType = "xls";

                    // Maps the master's file type code to an extension: "0" and "2" give xls, "1"
                    // gives Csv and "3" gives xlsx. Any other code keeps the xls default set just
                    // above.
                    switch (MyMasterPage.TextFileType)
                    {

                        case "0":
                            outputType = "xls";
                            break;
                        case "1":
                            outputType = "Csv";
                            break;
                        case "2":
                            outputType = "xls";
                            break;
                        case "3":
                            outputType = "xlsx";
                            break;
                    }





                    // File names depend only on the current user and the extension, so a user gets
                    // the same name on every export. For a user "u1" with type "3" the file is
                    // tablazatu1.xlsx, and filename stays tablazatu1 without an extension for
                    // Sql2Xls.
                    string filename = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());

                    string contentToOutfile = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), outputType);

                    // The same file is described twice: as a physical path (application root, then
                    // the temp folder, then the file name joined with a backslash) and as an
                    // application-relative "~/" path. exportAndSave receives both.
                    string physicalFileName = string.Format("{0}{1}\\{2}"
                                    , Request.PhysicalApplicationPath
                                    , FileStoreTemp.DIR_TEMP
                                    , contentToOutfile);

                    string physicalFullFileName = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, contentToOutfile);



                    // Fetched separately from the connection opened above, with 300000 passed as
                    // the last argument. A null or empty result leads to no file and no message.
                    DataTable myDT = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(senderCommand, null, null, null, null, 300000);

                    if (myDT != null && myDT.Rows.Count > 0)
                    {
                        foreach (DataRow myRow in myDT.Rows)
                        {
                            // Each address cell is rewritten in place through
                            // JarasEgyszUtalas.repairStreetNumber before export, so the file shows
                            // the repaired street and house number text rather than the raw query
                            // value.
                            myRow["Utca"] = JarasEgyszUtalas.repairStreetNumber(myRow["Utca"].ToString());
                        }
                    }

                    try
                    {
                        if (myDT != null && myDT.Rows.Count > 0)
                        {


                            // Order matters: the names are applied by position to the outer
                            // query's columns CimzettNev, FelvUgyiratszam, IrSzam, TelepulesNev,
                            // Utca, KifizetendoKerek, Kozlemeny, KTK. The "Címzett azonosítója"
                            // column therefore carries the case number.
                            string[] headerNames =
                        {
                           "Címzett neve",
                            "Címzett azonosítója",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Összeg",
                            "Közlemény",
                            "KTK"
                        };

                            // Only the sixth column, the rounded amount, is typed as Int; every
                            // other column, including postal codes and case numbers, is exported
                            // as text.
                            CellType[] celltypes =
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str
                        };


                            // Type "1" is exported with explicit cell types, type "0" without
                            // them, and any other code (such as "2" or "3") goes through Sql2Xls.
                            // For Sql2Xls the extension is passed separately as "." plus
                            // outputType, e.g. ".xlsx".
                            if (MyMasterPage.TextFileType.Equals("1"))
                            {
                                ExcelFunctions.exportAndSave(Page, contentToOutfile, physicalFullFileName, physicalFileName, new ExcelInfo(headerNames, myDT, celltypes));

                            }
                            else if (MyMasterPage.TextFileType.Equals("0"))
                            {
                                ExcelFunctions.exportAndSave(Page, contentToOutfile, physicalFullFileName, physicalFileName, new ExcelInfo(headerNames, myDT));

                            }
                            else
                            {
                                ExcelFunctions.Sql2Xls(Page, myDT
                                                    , filename
                                                    , "." + outputType
                                                    , headerNames
                                                    , MyMasterPage.ExcelHyperLink
                                                    , 2
                                                    , "ures");


                            }
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // Only InvalidOperationException from the export is turned into a user
                        // message asking for another file type. Any other exception propagates out
                        // of the handler.
                        MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                    }
                }


            }
        }


        // Ápolási díj
        private void KozpontiEgyszeruGIRO_Ap_Click(object sender, ImageClickEventArgs e)
        {

            // The whole export is in excelApolasi, which always filters on the single form ID
            // passed inside its own query.
            excelApolasi();

        }

        private void KozpontiEgyszeruGIRO_Gyod_Click(object sender, ImageClickEventArgs e)
        {

            // The whole export is in excelGyod, which mirrors excelApolasi with a different fixed
            // form ID.
            excelGyod();

        }



        // Gyes
        private void KozpontiEgyszeruGIRO_Id_Click(object sender, ImageClickEventArgs e)
        {

            // The argument is inserted verbatim into an SQL IN list and also matched exactly in
            // excelHiv's switch, so its text has to stay identical to the switch labels there.
            excelHiv("2101");

        }

        // ÓT
        private void KozpontiEgyszeruGIRO_Ot_Click(object sender, ImageClickEventArgs e)
        {

            // A comma-separated list is passed as one string; inside excelHiv it becomes IN
            // (1104,1204,17001). It matches no switch label, so it gets no extra columns and its
            // headers are cut by two.
            excelHiv("1104,1204,17001");

        }


        // FHT
        private void KozpontiEgyszeruGIRO_Fht_Click(object sender, ImageClickEventArgs e)
        {

            // This string must equal the "2116,2200" label in excelHiv character for character. It
            // selects the "jogán" column and appends the birth date to recipient names.
            excelHiv("2116,2200");

        }


        /// <summary>
        /// Exports unpaid breakdown rows for the given form IDs. The steps are: pick ID-specific
        /// extra columns, pick grouping fragments and header and cell-type arrays by aggregation
        /// mode, build an inner per-item query, wrap it in a grouping query, trim the header arrays
        /// to the real column count, repair house numbers, and export. The arrays have to stay in
        /// step with the columns the query produces.
        /// </summary>
        private void excelHiv(string EllFormaID)
        {
            string csoportKifejezes = "";
            string csoportMezok = "";
            string csoportKifejezes2 = "";
            string tajAdoszam2 = "";
            CellType[] felulvizsgalatCelltype = null;
            string elozo = "";
            string ellatasFelulvizsgalat2 = "";
            string adoszam2 = "";
            string egyebJogcimMezok = "";

            // Extra columns depend on the exact ID string. The fragments contain '{1}' and '{2}',
            // which are only filled in because they are concatenated into the pattern of the
            // string.Format call below, where they become the due-date range start and end. IDs
            // without a label add nothing.
            switch (EllFormaID)
            {


                // Adds the tax number from either the client or the legal-entity table. It also
                // adds VanLevonas: the top result of dbo.IsSameInterval over this record's
                // deduction rows whose title matches 'Nyugdíjjárulék', ordered descending. A NULL
                // or 0 result gives 'nem', anything else 'igen'.
                case "2104":
                    egyebJogcimMezok = ",(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n                         UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n \t                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n                                  ORDER BY VAN DESC\r\n                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas";
                    adoszam2 = ",adoszam,VanLevonas";
                    break;

                case "2117":
                    egyebJogcimMezok = ",(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n                         UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n                                  WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n \t                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n                                  ORDER BY VAN DESC\r\n                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas";
                    adoszam2 = ",adoszam,VanLevonas";
                    break;

                // The column keeps the name adoszam so the shared outer query can group on it.
                // When the payee differs from the record's client, it holds the client's name,
                // formatted birth date and ' jogán'; otherwise it is empty.
                case "2101": // 2101 Gyes
                    egyebJogcimMezok = ",CASE WHEN B.CimzettUgyfelID!=F.UgyfelID THEN \r\n                            (SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo)+ ' jogán' FROM SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)\r\n                         ELSE '' END AS adoszam";
                    adoszam2 = ",adoszam";
                    break;

                case "2116,2200": // 2116-2200 Fht,Kiírás
                    egyebJogcimMezok = ",CASE WHEN B.CimzettUgyfelID!=F.UgyfelID THEN \r\n                            (SELECT Sz.UgyfelNev+', '+dbo.LongYearMonthDay2(Sz.SzulIdo)+ ' jogán' FROM SzeUgyfel Sz WHERE F.UgyfelID=Sz.UgyfelID)\r\n                         ELSE '' END AS adoszam";
                    adoszam2 = ",adoszam";
                    break;
            }


            string[] headerNames = null;


            // The mode is asked for again in each condition. Mode 0 groups by legal title, mode 1
            // by form, and mode 2 by form ID with an arrears column. Any other value leaves
            // headerNames and the cell types null.
            if (MyMasterPage.GetOsszevonasMertek() == 0)
            {
                // Mode 0 labels each item with the form short name (or EllForma) plus the
                // legal-title short name. It needs the EllJogcim join carried in tajAdoszam2. The
                // case number and that label become grouping columns, so each title gets its own
                // row.
                csoportKifejezes = ",LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS JogcimTeljesNev,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek";
                tajAdoszam2 = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                ellatasFelulvizsgalat2 = ",felul";
                // The outer query sums the rounded item amounts as Kerek. In mode 0 this column is
                // followed by JogcimTeljesNev, which fills the "Közlemény" header position.
                csoportKifejezes2 = ",SUM(KifizetendoKerek) AS Kerek,JogcimTeljesNev";
                csoportMezok = ",FelvUgyiratszam,JogcimTeljesNev";

                headerNames =
                    new[] {
                             "Címzett neve",
                            "Címzett azonosítója",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Összeg",
                            "Közlemény",
                            "Járás megnevezése",
                            "Időszak megjelölése (tól-ig)",
                            "TAJ",
                            "Adóazonosító jel",
                            "Levont nyugdíjjárulék van"
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str
                        };

            }
            else if (MyMasterPage.GetOsszevonasMertek() == 1)
            {
                // Mode 1 labels rows by form only and adds no EllJogcim join, so items with
                // different legal titles under one form fall into one group.
                csoportKifejezes = ",ISNULL(Ef.Rovidnev,EllForma) AS EllForma,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek";
                ellatasFelulvizsgalat2 = ",felul";
                csoportKifejezes2 = ",SUM(KifizetendoKerek) AS Kerek,EllForma";
                csoportMezok = ",EllForma";

                headerNames =
                    new[] {
                             "Címzett neve",
                            "Címzett azonosítója",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Összeg",
                            "Közlemény",
                            "Járás megnevezése",
                            "Időszak megjelölése (tól-ig)",
                            "TAJ",
                            "Adóazonosító jel",
                            "Levont nyugdíjjárulék van"
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str
                        };

            }
            else if (MyMasterPage.GetOsszevonasMertek() == 2)
            {
                // Mode 2 prefixes the label with the due date in style 102, which is always 10
                // characters of the form yyyy.mm.dd. elozo keeps an item's amount only when its
                // due month is before the month of the range end, and 0 otherwise.
                csoportKifejezes = ",CASE WHEN J.Rovidnev IS NULL THEN CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+''+ISNULL(J.Rovidnev,'')) ELSE CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) END AS JogcimTeljesNev,F.EllFormaID,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek,CASE WHEN dbo.FirstDayOfMonth('{2}')>dbo.FirstDayOfMonth(P.EsedekesDatum)  THEN CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) ELSE 0 END elozo  ";
                tajAdoszam2 = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                ellatasFelulvizsgalat2 = ",felul";
                // Because every label starts with a fixed-width date, MAX picks the label of the
                // latest due date. RIGHT with LEN minus 10 then strips the date, e.g. a
                // 10-character date plus 'AB CD' is 15 characters, leaving the last 5, 'AB CD'.
                csoportKifejezes2 = ",SUM(KifizetendoKerek) AS Kerek,RIGHT(MAX(JogcimTeljesNev),LEN(MAX(JogcimTeljesNev))-10)";
                elozo = ",SUM(elozo) AS elozoKerek";
                csoportMezok = ",EllFormaID";

                headerNames =
                    new[] {
                            "Címzett neve",
                            "Címzett azonosítója",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Összeg",
                            "Közlemény",
                            "Járás megnevezése",
                            "Időszak megjelölése (tól-ig)",
                            "TAJ",
                            "Elmaradt összeg",
                            "Adóazonosító jel",
                            "Levont nyugdíjjárulék van"
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str
                        };

            }

            // The inner query selects unpaid, unsent, positive breakdown rows due within the range
            // and joins them to the payment, the record and the form. The period runs from the
            // latest of start date, range start and the day after a pause ending in range, to the
            // earliest of end date, range end and the day before a pause starting in range;
            // fallback constants take over when no pause matches. felul is the newest review case
            // number, or the record's case number when there is none.
            string selectCommand = string.Format("SELECT UPPER((SELECT Sz.UgyfelNev" + (EllFormaID.Equals("2116,2200") ? "+' '+dbo.LongYearMonthDay2(Sz.SzulIdo)" : "") + " FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)) AS CimzettNev" + egyebJogcimMezok + ",ISNULL(T.IrSzam,'') AS IrSzam,ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) AS TelepulesNev,ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ISNULL(B.CimzettHazszam,'') AS HazSz,F.FelvUgyiratszam,CONVERT(VARCHAR(10),\r\n                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n                                DATEADD(day,1, ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.02')))\r\n                        ,102) + ' - '+\r\n                        CONVERT(VARCHAR(10),\r\n                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n                                DATEADD(day,-1, ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.02')))\r\n                        ,102)\r\n                         AS tartam,\r\n                        (CASE  WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul\r\n                        ,(SELECT TAJSzam FROM SzeUgyfel Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID) AS TAJ" + csoportKifejezes + " FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllForma Ef ON F.EllFormaID=Ef.EllFormaID LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID" + tajAdoszam2 + " WHERE F.EllFormaID IN ({3}) AND " + JarasEgyszUtalas.pugyFelt("P"),
                TextBoxKTK.Text,
                MyMasterPage.DatumEsedekesseg.getDatumFromValue(),
                MyMasterPage.DatumEsedekesseg.getDatumToValue(), EllFormaID);

            if (selectCommand != null)
            {


                // Placeholders: {1} is the sum and label, {2} the grouping fields, {3} felul, {4}
                // the ID extras, {5} the arrears. For mode 0 with "2101" the columns are name,
                // felul, postcode, city, street, Kerek, label, dbname, period, TAJ and adoszam,
                // eleven in all, matching the trimmed headers. dbname is not produced by the inner
                // query.
                selectCommand = string.Format("SELECT CimzettNev{3},IrSzam,TelepulesNev,HazSz{1},dbname,tartam,TAJ{5}{4} FROM ({0}) k GROUP BY CimzettNev{4},IrSzam,TelepulesNev,HazSz{2},dbname,tartam,TAJ,felul"
                    , selectCommand, csoportKifejezes2, csoportMezok, ellatasFelulvizsgalat2, adoszam2, elozo);




                string outputType = "xls";

                switch (MyMasterPage.TextFileType)
                {

                    case "0":
                        outputType = "xls";
                        break;
                    case "1":
                        outputType = "Csv";
                        break;
                    case "2":
                        outputType = "xls";
                        break;
                    case "3":
                        outputType = "xlsx";
                        break;
                }





                string filename = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());

                string contentToOutfile = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), outputType);

                string physicalFileName = string.Format("{0}{1}\\{2}"
                                , Request.PhysicalApplicationPath
                                , FileStoreTemp.DIR_TEMP
                                , contentToOutfile);

                string physicalFullFileName = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, contentToOutfile);

                // The finished command runs through the master's selectAllDataBase with flags true
                // and false instead of a direct connection.
                DataTable myDt = MyMasterPage.selectAllDataBase(selectCommand,true,false);


                // The header arrays start with the widest layout and are cut to the real column
                // count. "2104" and "2117" keep every column and overwrite the second-to-last
                // header. "2101" and "2116,2200" drop the last header and rename the new last one,
                // e.g. 12 headers in mode 0 become 11 ending in "jogán". Any other ID drops two,
                // e.g. 12 become 10 ending in "TAJ".
                if (EllFormaID.Equals("2104"))
                {
                    headerNames[headerNames.Length - 2] = "Adóazonosító jel";
                }
                else if (EllFormaID.Equals("2117"))
                {
                    headerNames[headerNames.Length - 2] = "Adóazonosító jel";
                }
                else if (EllFormaID.Equals("2101") || EllFormaID.Equals("2116,2200"))
                {
                    // After shrinking, the last slot is renamed "jogán" to label the adoszam
                    // column, which holds the on-behalf text for these IDs. The cell-type array is
                    // cut by one as well so both arrays keep the same length.
                    Array.Resize<string>(ref headerNames, headerNames.Length - 1);

                    headerNames[headerNames.Length - 1] = "jogán";


                    Array.Resize<CellType>(ref felulvizsgalatCelltype, felulvizsgalatCelltype.Length - 1);
                }
                else
                {
                    // These IDs add no extra column, so both the tax-number header and the
                    // pension-deduction header are removed, and the cell types are cut by two to
                    // keep the same length as the headers.
                    Array.Resize<string>(ref headerNames, headerNames.Length - 2);

                    Array.Resize<CellType>(ref felulvizsgalatCelltype, felulvizsgalatCelltype.Length - 2);
                }

                if (myDt != null && myDt.Rows.Count > 0)
                {
                    foreach (DataRow myRow in myDt.Rows)
                    {
                        // Only the HazSz column is repaired; the other address columns are
                        // exported as the query returned them.
                        myRow["HazSz"] = JarasEgyszUtalas.repairStreetNumber(myRow["HazSz"].ToString());
                    }
                }


                try
                {
                    // The extra null check on headerNames covers aggregation modes other than 0, 1
                    // and 2, for which no header array was built.
                    if (myDt != null && myDt.Rows.Count > 0 && headerNames != null)
                    {


                        if (MyMasterPage.TextFileType.Equals("1"))
                        {
                            ExcelFunctions.exportAndSave(Page, contentToOutfile, physicalFullFileName, physicalFileName, new ExcelInfo(headerNames, myDt, felulvizsgalatCelltype));

                        }
                        else if (MyMasterPage.TextFileType.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(Page, contentToOutfile, physicalFullFileName, physicalFileName, new ExcelInfo(headerNames, myDt));

                        }
                        else
                        {
                            ExcelFunctions.Sql2Xls(Page, myDt
                                                , filename
                                                , "." + outputType
                                                , headerNames
                                                , MyMasterPage.ExcelHyperLink
                                                , 2
                                                , "ures");


                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }
            }
        }

        /// <summary>
        /// Exports one fixed form ID with a wider personal-data layout. It shows the address only
        /// for one payment kind and the account number only for another, and it reports both the
        /// breakdown sum and the payment-amount sum. Unlike excelHiv there is no switch by ID and
        /// no header trimming, so each mode's header array must match the query's columns exactly.
        /// </summary>
        private void excelApolasi()
        {
            string csoportKifejezes = "";
            string ellatasFelulvizsgalat2 = "";
            string csoportKifejezes2 = "";
            string tajAdoszam2 = "";
            CellType[] felulvizsgalatCelltype = null;
            string elozo = "";

            string[] headerNames = null;

            if (MyMasterPage.GetOsszevonasMertek() == 0)
            {
                // In mode 0 the Kerekit flag switches between rounded and raw values. KerekB is
                // either the PugyKerekit5 value rounded to int or the raw B.Osszeg.
                // KifizetendoKerek, taken from p.utalasosszeg, is either the PugyKerekit5 value
                // cast to int or a plain ROUND to int. Modes 1 and 2 always use the PugyKerekit5
                // form.
                csoportKifejezes = ",LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS JogcimTeljesNev" + (MyMasterPage.Kerekit ? ",CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT)" : ",B.Osszeg") + " AS KerekB"+ (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(p.utalasosszeg,GetDate()) AS INT)" : ",CAST(ROUND(p.utalasosszeg,0) AS INT)") + " AS KifizetendoKerek";
                tajAdoszam2 = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                // Sums are taken twice: KerekBS from breakdown amounts feeds the "Összeg" column
                // and Kerek from payment amounts feeds "Bruttó". The label that follows lands
                // under "Közlemény".
                csoportKifejezes2 = ",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek,JogcimTeljesNev";
                ellatasFelulvizsgalat2 = ",felul,JogcimTeljesNev";

                headerNames =
                    new[] {
                             "Címzett neve",
                            "Adóazonosító jel",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Jogosult számlaszáma",
                            "Címzett azonosítója",
                            "Összeg",
                            "Bruttó",
                            "Közlemény",
                            "Időszak megjelölése (tól-ig)",
                            "Levont nyugdíjjárulék van",
                            "Járás megnevezése",
                            "Születési név",
                            "Anyja neve",
                            "TAJ",
                            "Születési hely, idő",
                            "Lakcím",
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str
                        };
            }
            else if (MyMasterPage.GetOsszevonasMertek() == 1)
            {
                // Mode 1 drops the EllJogcim join, so groups are per form and the label column
                // holds the form name.
                csoportKifejezes = ",ISNULL(Ef.Rovidnev,EllForma) AS EllForma,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KerekB,CAST(ROUND(dbo.PugyKerekit5(p.utalasosszeg,GetDate()),0) AS INT) AS KifizetendoKerek";
                csoportKifejezes2 = ",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek,EllForma";
                ellatasFelulvizsgalat2 = ",EllForma";

                headerNames =
                    new[] {
                             "Címzett neve",
                            "Adóazonosító jel",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Jogosult számlaszáma",
                            "Címzett azonosítója",
                            "Összeg",
                            "Bruttó",
                            "Közlemény",
                            "Időszak megjelölése (tól-ig)",
                            "Levont nyugdíjjárulék van",
                            "Járás megnevezése",
                            "Születési név",
                            "Anyja neve",
                            "TAJ",
                            "Születési hely, idő",
                            "Lakcím"
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str
                        };

            }
            else if (MyMasterPage.GetOsszevonasMertek() == 2)
            {
                // Same date-prefixed label and arrears column as excelHiv's mode 2, here with both
                // the breakdown amount and the payment amount. The '{2}' inside is the range end,
                // filled by the string.Format call that follows.
                csoportKifejezes = ",CASE WHEN J.Rovidnev IS NULL THEN CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+''+ISNULL(J.Rovidnev,'')) ELSE CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) END AS JogcimTeljesNev,F.EllFormaID,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KerekB,CAST(ROUND(dbo.PugyKerekit5(p.utalasosszeg,GetDate()),0) AS INT) AS KifizetendoKerek,CASE WHEN dbo.FirstDayOfMonth('{2}')>dbo.FirstDayOfMonth(P.EsedekesDatum)  THEN CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) ELSE 0 END elozo  ";
                tajAdoszam2 = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                csoportKifejezes2 = ",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek\r\n                            ,RIGHT(MAX(JogcimTeljesNev),LEN(MAX(JogcimTeljesNev))-10)";
                elozo = ",SUM(elozo) AS elozoKerek";
                ellatasFelulvizsgalat2 = ",EllFormaID";

                headerNames =
                    new[] {
                            "Címzett neve",
                            "Adóazonosító jel",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Jogosult számlaszáma",
                            "Címzett azonosítója",
                            "Összeg",
                            "Bruttó",
                            "Közlemény",
                            "Időszak megjelölése (tól-ig)",
                            "Levont nyugdíjjárulék van",
                            "Járás megnevezése",
                            "Születési név",
                            "Anyja neve",
                            "TAJ",
                            "Születési hely, idő",
                            "Lakcím",
                            "Elmaradt összeg"
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int
                        };

            }


            // Address fields are filled only when UtalasFajta is 2 and the account number only
            // when it is 5, with hyphens removed. Otherwise they are NULL. House numbers are
            // reshaped in SQL instead of with repairStreetNumber: ' ajtó' is removed, 'fsz'
            // becomes ' fsz/', and ' em.' becomes '/', so '12 1 em. 3 ajtó' becomes '12 1/ 3'. The
            // form ID is fixed as the {3} argument.
            string selectCommandApolasi = string.Format("SELECT UPPER((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)) AS CimzettNev,(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n                            UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(T.IrSzam,'') ELSE NULL END AS IrSzam\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) ELSE NULL END AS TelepulesNev\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ ISNULL(REPLACE(REPLACE(REPLACE(B.CimzettHazszam, ' ajtó', ''), 'fsz', ' fsz/'), ' em.', '/'), '') ELSE NULL END AS HazSzam\r\n\r\n                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n                                    WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n \t                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n                                    ORDER BY VAN DESC\r\n                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas,CASE WHEN UtalasFajta=5 THEN REPLACE(B.CimzettSzamlaSzam,'-','') ELSE NULL END AS CimzettSzamlaSzam,F.FelvUgyiratszam,CONVERT(VARCHAR(10),\r\n                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n                                ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))\r\n                        ,102) + ' - '+\r\n                        CONVERT(VARCHAR(10),\r\n                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n                                ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))\r\n                        ,102)\r\n                         AS tartam,\r\n                        (CASE  WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul\r\n                    ,LeanykoriNev,AnyjaNeve,TAJSzam\r\n                    ,ISNULL((SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID=Ugy.SzulHely),'')+', '+ISNULL(dbo.LongYearMonthDay2(Ugy.SzulIdo),'')\r\n                        AS SzulHely,ISNULL((SELECT TOP 1 \r\n                                    ISNULL(TT.IrSzam,'') +' '+ISNULL(CAST( TT.PugyShortName AS varchar(50)),ISNULL(TT.TelepulesNev,'')) +' '+\r\n                                    ISNULL(CAST( UU.PugyShortName AS varchar(50)),ISNULL(UU.UtcaNev,''))+' '+ISNULL(BB.Hazszam,'') \r\n                                FROM SzeUgyfelCim BB\r\n                                LEFT OUTER JOIN CimTelepules TT ON BB.TelepulesID=TT.TelepulesID\r\n                                LEFT OUTER JOIN CimUtca AS UU ON BB.UtcaID=UU.UtcaID\r\n                                WHERE UgyfelID=Ugy.UgyfelID AND CimTipusID=1),'') AS Lakcim" + csoportKifejezes + " FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID LEFT OUTER JOIN PugyUtalasTipus AS UT ON UT.PugyUtalasTipusID=B.UtalasTipusID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllForma Ef ON F.EllFormaID=Ef.EllFormaID LEFT OUTER JOIN Szeugyfel AS Ugy ON F.UgyfelID=Ugy.UgyfelID LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID" + tajAdoszam2 + " WHERE F.EllFormaID IN ({3}) AND " + JarasEgyszUtalas.pugyFelt("P"),
                TextBoxKTK.Text,
                MyMasterPage.DatumEsedekesseg.getDatumFromValue(),
                MyMasterPage.DatumEsedekesseg.getDatumToValue(), "2104");



                // MIN(VanLevonas) works because 'igen' sorts before 'nem', so a group with any
                // 'igen' row reports 'igen'. In mode 0 the columns are name, tax number, postcode,
                // city, house number, account, felul, KerekBS, Kerek, label, period, deduction
                // flag, dbname, maiden name, mother's name, TAJ, birth place and date, and
                // address: 18, matching the 18 headers. Mode 2 adds elozoKerek as a 19th column.
                string selectCommand = string.Format("SELECT CimzettNev,adoszam,IrSzam,TelepulesNev,HazSzam,CimzettSzamlaSzam{1},tartam,MIN(VanLevonas),dbname,LeanykoriNev,AnyjaNeve,TAJSzam,SzulHely,Lakcim{3} FROM ({0}) k GROUP BY CimzettNev,adoszam,IrSzam,TelepulesNev,HazSzam,CimzettSzamlaSzam{2},dbname,tartam,LeanykoriNev,AnyjaNeve,TAJSzam,SzulHely,Lakcim,felul"
                    , selectCommandApolasi, csoportKifejezes2, ellatasFelulvizsgalat2,elozo);




                string outputType = "xls";

                switch (MyMasterPage.TextFileType)
                {

                    case "0":
                        outputType = "xls";
                        break;
                    case "1":
                        outputType = "Csv";
                        break;
                    case "2":
                        outputType = "xls";
                        break;
                    case "3":
                        outputType = "xlsx";
                        break;
                }




                string filename = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());

                string contentToOutfile = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), outputType);

                string physicalFileName = string.Format("{0}{1}\\{2}"
                                , Request.PhysicalApplicationPath
                                , FileStoreTemp.DIR_TEMP
                                , contentToOutfile);

                string physicalFullFileName = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, contentToOutfile);

                // No null check on the command precedes this call, and no house-number repair
                // follows it, because the SQL above already reshaped HazSzam.
                DataTable myDt = MyMasterPage.selectAllDataBase(selectCommand,true,false);

                try
                {
                    // The three export paths are the same as in the other exports: "1" with cell
                    // types, "0" without, and anything else through Sql2Xls.
                    if (myDt != null && myDt.Rows.Count > 0 && headerNames != null)
                    {
                        if (MyMasterPage.TextFileType.Equals("1"))
                        {
                            ExcelFunctions.exportAndSave(Page, contentToOutfile, physicalFullFileName, physicalFileName, new ExcelInfo(headerNames, myDt, felulvizsgalatCelltype));

                        }
                        else if (MyMasterPage.TextFileType.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(Page, contentToOutfile, physicalFullFileName, physicalFileName, new ExcelInfo(headerNames, myDt));

                        }
                        else
                        {
                            ExcelFunctions.Sql2Xls(Page, myDt
                                                , filename
                                                , "." + outputType
                                                , headerNames
                                                , MyMasterPage.ExcelHyperLink
                                                , 2
                                                , "ures");


                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }

        }

        /// <summary>
        /// The body mirrors excelApolasi line for line. The differences are the variable name of
        /// the inner query and the fixed form ID passed as {3}, so a change meant for both exports
        /// has to be made in both.
        /// </summary>
        private void excelGyod()
        {
            string csoportKifejezes = "";
            string ellatasFelulvizsgalat2 = "";
            string csoportKifejezes2 = "";
            string tajAdoszam2 = "";
            CellType[] felulvizsgalatCelltype = null;
            string elozo = "";

            string[] headerNames = null;

            if (MyMasterPage.GetOsszevonasMertek() == 0)
            {
                // Mode 0 rounding depends on the master's Kerekit flag, exactly as in
                // excelApolasi; the other modes always use the PugyKerekit5 form.
                csoportKifejezes = ",LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS JogcimTeljesNev" + (MyMasterPage.Kerekit ? ",CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT)" : ",B.Osszeg") + " AS KerekB" + (MyMasterPage.Kerekit ? ",CAST(dbo.PugyKerekit5(p.utalasosszeg,GetDate()) AS INT)" : ",CAST(ROUND(p.utalasosszeg,0) AS INT)") + " AS KifizetendoKerek";
                tajAdoszam2 = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                csoportKifejezes2 = ",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek,JogcimTeljesNev";
                ellatasFelulvizsgalat2 = ",felul,JogcimTeljesNev";

                headerNames =
                    new[] {
                             "Címzett neve",
                            "Adóazonosító jel",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Jogosult számlaszáma",
                            "Címzett azonosítója",
                            "Összeg",
                            "Bruttó",
                            "Közlemény",
                            "Időszak megjelölése (tól-ig)",
                            "Levont nyugdíjjárulék van",
                            "Járás megnevezése",
                            "Születési név",
                            "Anyja neve",
                            "TAJ",
                            "Születési hely, idő",
                            "Lakcím",
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str
                        };
            }
            else if (MyMasterPage.GetOsszevonasMertek() == 1)
            {
                csoportKifejezes = ",ISNULL(Ef.Rovidnev,EllForma) AS EllForma,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KerekB,CAST(ROUND(dbo.PugyKerekit5(p.utalasosszeg,GetDate()),0) AS INT) AS KifizetendoKerek";
                csoportKifejezes2 = ",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek,EllForma";
                ellatasFelulvizsgalat2 = ",EllForma";

                headerNames =
                    new[] {
                             "Címzett neve",
                            "Adóazonosító jel",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Jogosult számlaszáma",
                            "Címzett azonosítója",
                            "Összeg",
                            "Bruttó",
                            "Közlemény",
                            "Időszak megjelölése (tól-ig)",
                            "Levont nyugdíjjárulék van",
                            "Járás megnevezése",
                            "Születési név",
                            "Anyja neve",
                            "TAJ",
                            "Születési hely, idő",
                            "Lakcím"
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str
                        };

            }
            else if (MyMasterPage.GetOsszevonasMertek() == 2)
            {
                csoportKifejezes = ",CASE WHEN J.Rovidnev IS NULL THEN CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+''+ISNULL(J.Rovidnev,'')) ELSE CONVERT(VARCHAR(10),P.EsedekesDatum,102)+LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) END AS JogcimTeljesNev,F.EllFormaID,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KerekB,CAST(ROUND(dbo.PugyKerekit5(p.utalasosszeg,GetDate()),0) AS INT) AS KifizetendoKerek,CASE WHEN dbo.FirstDayOfMonth('{2}')>dbo.FirstDayOfMonth(P.EsedekesDatum)  THEN CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) ELSE 0 END elozo  ";
                tajAdoszam2 = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                csoportKifejezes2 = ",felul,SUM(KerekB) AS KerekBS,SUM(KifizetendoKerek) AS Kerek\r\n                            ,RIGHT(MAX(JogcimTeljesNev),LEN(MAX(JogcimTeljesNev))-10)";
                elozo = ",SUM(elozo) AS elozoKerek";
                ellatasFelulvizsgalat2 = ",EllFormaID";

                headerNames =
                    new[] {
                            "Címzett neve",
                            "Adóazonosító jel",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Jogosult számlaszáma",
                            "Címzett azonosítója",
                            "Összeg",
                            "Bruttó",
                            "Közlemény",
                            "Időszak megjelölése (tól-ig)",
                            "Levont nyugdíjjárulék van",
                            "Járás megnevezése",
                            "Születési név",
                            "Anyja neve",
                            "TAJ",
                            "Születési hely, idő",
                            "Lakcím",
                            "Elmaradt összeg"
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int
                        };

            }


            // Identical inner query to excelApolasi, with "2117" as the only form ID. The
            // deduction check inside uses the range start and end as '{1}' and '{2}'.
            string selectCommandGyod = string.Format("SELECT UPPER((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)) AS CimzettNev,(SELECT Sz.Adoszam FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID\r\n                            UNION SELECT Sz.Adoszam FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID) AS adoszam\r\n\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(T.IrSzam,'') ELSE NULL END AS IrSzam\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) ELSE NULL END AS TelepulesNev\r\n                        ,CASE WHEN UtalasFajta=2 THEN ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ ISNULL(REPLACE(REPLACE(REPLACE(B.CimzettHazszam, ' ajtó', ''), 'fsz', ' fsz/'), ' em.', '/'), '') ELSE NULL END AS HazSzam\r\n\r\n                        ,CASE WHEN ISNULL(( SELECT TOP 1 dbo.IsSameInterval(LevonasKezdete,LevonasVege,'{1}','{2}') VAN FROM PugyLevonas PL\r\n                                    WHERE PL.FelvetelID=F.FelvetelID AND PL.LevonasJogcimID IN \r\n \t                                (SELECT LevonasJogcimID FROM LevonasJogcim WHERE LevonasJogcim LIKE 'Nyugdíjjárulék')\r\n                                    ORDER BY VAN DESC\r\n                        ),0)=0 THEN 'nem' ELSE 'igen' END AS VanLevonas,CASE WHEN UtalasFajta=5 THEN REPLACE(B.CimzettSzamlaSzam,'-','') ELSE NULL END AS CimzettSzamlaSzam,F.FelvUgyiratszam,CONVERT(VARCHAR(10),\r\n                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n                                ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))\r\n                        ,102) + ' - '+\r\n                        CONVERT(VARCHAR(10),\r\n                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n                                ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))\r\n                        ,102)\r\n                         AS tartam,\r\n                        (CASE  WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul\r\n                    ,LeanykoriNev,AnyjaNeve,TAJSzam\r\n                    ,ISNULL((SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID=Ugy.SzulHely),'')+', '+ISNULL(dbo.LongYearMonthDay2(Ugy.SzulIdo),'')\r\n                        AS SzulHely,ISNULL((SELECT TOP 1 \r\n                                    ISNULL(TT.IrSzam,'') +' '+ISNULL(CAST( TT.PugyShortName AS varchar(50)),ISNULL(TT.TelepulesNev,'')) +' '+\r\n                                    ISNULL(CAST( UU.PugyShortName AS varchar(50)),ISNULL(UU.UtcaNev,''))+' '+ISNULL(BB.Hazszam,'') \r\n                                FROM SzeUgyfelCim BB\r\n                                LEFT OUTER JOIN CimTelepules TT ON BB.TelepulesID=TT.TelepulesID\r\n                                LEFT OUTER JOIN CimUtca AS UU ON BB.UtcaID=UU.UtcaID\r\n                                WHERE UgyfelID=Ugy.UgyfelID AND CimTipusID=1),'') AS Lakcim" + csoportKifejezes + " FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,CimzettSzamlaSzam,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID LEFT OUTER JOIN PugyUtalasTipus AS UT ON UT.PugyUtalasTipusID=B.UtalasTipusID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllForma Ef ON F.EllFormaID=Ef.EllFormaID LEFT OUTER JOIN Szeugyfel AS Ugy ON F.UgyfelID=Ugy.UgyfelID LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID" + tajAdoszam2 + " WHERE F.EllFormaID IN ({3}) AND " + JarasEgyszUtalas.pugyFelt("P"),
                TextBoxKTK.Text,
                MyMasterPage.DatumEsedekesseg.getDatumFromValue(),
                MyMasterPage.DatumEsedekesseg.getDatumToValue(), "2117");



                // Same grouping as excelApolasi. The header arrays above were written for this
                // column order, so any change here must be matched there.
                string selectCommand = string.Format("SELECT CimzettNev,adoszam,IrSzam,TelepulesNev,HazSzam,CimzettSzamlaSzam{1},tartam,MIN(VanLevonas),dbname,LeanykoriNev,AnyjaNeve,TAJSzam,SzulHely,Lakcim{3} FROM ({0}) k GROUP BY CimzettNev,adoszam,IrSzam,TelepulesNev,HazSzam,CimzettSzamlaSzam{2},dbname,tartam,LeanykoriNev,AnyjaNeve,TAJSzam,SzulHely,Lakcim,felul"
                    , selectCommandGyod, csoportKifejezes2, ellatasFelulvizsgalat2, elozo);




                string outputType = "xls";

                switch (MyMasterPage.TextFileType)
                {

                    case "0":
                        outputType = "xls";
                        break;
                    case "1":
                        outputType = "Csv";
                        break;
                    case "2":
                        outputType = "xls";
                        break;
                    case "3":
                        outputType = "xlsx";
                        break;
                }




                string filename = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());

                string contentToOutfile = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), outputType);

                string physicalFileName = string.Format("{0}{1}\\{2}"
                                , Request.PhysicalApplicationPath
                                , FileStoreTemp.DIR_TEMP
                                , contentToOutfile);

                string physicalFullFileName = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, contentToOutfile);

                DataTable myDt = MyMasterPage.selectAllDataBase(selectCommand, true, false);

                try
                {
                    if (myDt != null && myDt.Rows.Count > 0 && headerNames != null)
                    {


                        if (MyMasterPage.TextFileType.Equals("1"))
                        {
                            ExcelFunctions.exportAndSave(Page, contentToOutfile, physicalFullFileName, physicalFileName, new ExcelInfo(headerNames, myDt, felulvizsgalatCelltype));

                        }
                        else if (MyMasterPage.TextFileType.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(Page, contentToOutfile, physicalFullFileName, physicalFileName, new ExcelInfo(headerNames, myDt));

                        }
                        else
                        {
                            ExcelFunctions.Sql2Xls(Page, myDt
                                                , filename
                                                , "." + outputType
                                                , headerNames
                                                , MyMasterPage.ExcelHyperLink
                                                , 2
                                                , "ures");


                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }

        }

        // Gyermekek
        private void KozpontiEgyszeruGIRO_Gy_Click(object sender, ImageClickEventArgs e)
        {
            // Exports rows for the form IDs 1103 and 17002, which are fixed in the query text.
            // Alongside the amounts it reports a child count per group. Columns, headers and cell
            // types are chosen per aggregation mode and must keep the same count: 11 in modes 0
            // and 1, and 12 in mode 2.
            string csoportKifejezes = "";
            string csoportMezok = "";
            string csoportKifejezes2 = "";
            string tajAdoszam2 = "";
            CellType[] felulvizsgalatCelltype = null;
            string darabszam = "";
            string ellatasFelulvizsgalat2 = "";

            string[] headerNames = null;

            if (MyMasterPage.GetOsszevonasMertek() == 0)
            {
                ellatasFelulvizsgalat2 = ",felul";
                csoportKifejezes = ",LTRIM(ISNULL(Ef.Rovidnev,EllForma)+' '+ISNULL(J.Rovidnev,'')) AS JogcimTeljesNev,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek";
                tajAdoszam2 = " INNER JOIN EllJogcim J ON F.JogcimID=J.JogcimID";
                csoportKifejezes2 = ",SUM(KifizetendoKerek) AS Kerek,JogcimTeljesNev";
                // COUNT(*) counts the breakdown rows falling into a group. For example, three
                // unpaid items for one payee under one title give a count of 3 in the "Gyermekek
                // száma" column.
                darabszam = ",COUNT(*) AS db";
                csoportMezok = ",JogcimTeljesNev";

                headerNames =
                    new[] {
                            "Címzett neve",
                            "Címzett azonosítója",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Összeg",
                            "Közlemény",
                            "Járás megnevezése",
                            "Időszak megjelölése (tól-ig)",
                            "Gyermekek száma",
                            "TAJ"
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str
                        };
            }
            else if (MyMasterPage.GetOsszevonasMertek() == 1)
            {
                csoportKifejezes = ",ISNULL(Ef.Rovidnev,EllForma) AS EllForma,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek";
                csoportKifejezes2 = ",SUM(KifizetendoKerek) AS Kerek,EllForma";
                darabszam = ",COUNT(*) AS db";
                // In mode 1 the second column is the largest record case number in the group
                // instead of felul; felul is still used as the last grouping column.
                ellatasFelulvizsgalat2 = ",MAX(FelvUgyiratszam) AS FelvUgyiratszam";
                csoportMezok = ",EllForma";

                headerNames =
                    new[] {
                            "Címzett neve",
                            "Címzett azonosítója",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Összeg",
                            "Közlemény",
                            "Járás megnevezése",
                            "Időszak megjelölése (tól-ig)",
                            "Gyermekek száma",
                            "TAJ"
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str
                        };
            }
            else if (MyMasterPage.GetOsszevonasMertek() == 2)
            {
                // Mode 2 flags with fo=1 the items whose due month equals the month of the range
                // end. elozo keeps the amounts of items due in earlier months.
                csoportKifejezes = ",ISNULL(Ef.Rovidnev,EllForma) AS EllForma,CASE WHEN dbo.FirstDayOfMonth('{2}')=dbo.FirstDayOfMonth(P.EsedekesDatum) THEN 1 ELSE 0 END fo,CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) AS KifizetendoKerek,CASE WHEN dbo.FirstDayOfMonth('{2}')>dbo.FirstDayOfMonth(P.EsedekesDatum)  THEN CAST(ROUND(dbo.PugyKerekit5(B.Osszeg,GetDate()),0) AS INT) ELSE 0 END elozo  ";
                csoportKifejezes2 = ",SUM(KifizetendoKerek) AS Kerek,EllForma";
                // With fo summed, the count covers only the current month. For example, two
                // current-month items plus one earlier item of 5000 give db = 2 and elozoKerek =
                // 5000, while Kerek sums all three.
                darabszam = ",SUM(fo) AS db,SUM(elozo) AS elozoKerek";
                ellatasFelulvizsgalat2 = ",felul";
                csoportMezok = ",EllForma";

                headerNames =
                    new[] {
                            "Címzett neve",
                            "Címzett azonosítója",
                            "Irányítószám",
                            "Rendeltetési hely",
                            "Utca házszám",
                            "Összeg",
                            "Közlemény",
                            "Járás megnevezése",
                            "Időszak megjelölése (tól-ig)",
                            "Gyermekek száma az aktuális hónapban",
                            "Elmaradt összeg",
                            "TAJ"
                    };

                felulvizsgalatCelltype = new CellType[]
                        {
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Str,
                            CellType.Int,
                            CellType.Str
                        };
            }

            // Only three format arguments are supplied here, and the pattern uses {1} and {2} for
            // the range. The period fallbacks have no one-day shift, unlike excelHiv, so a pause
            // ending in range starts the period on its own end date.
            string selectCommand = string.Format("SELECT UPPER((SELECT Sz.UgyfelNev FROM SzeUgyfel AS Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz WHERE B.CimzettJogiSzemelyID=Sz.JogiSzemelyID)) AS CimzettNev,ISNULL(T.IrSzam,'') AS IrSzam,ISNULL(CAST( T.PugyShortName AS varchar(50)),ISNULL(T.TelepulesNev,'')) AS TelepulesNev,ISNULL(CAST( U.PugyShortName AS varchar(50)),ISNULL(U.UtcaNev,''))+' '+ISNULL(B.CimzettHazszam,'') AS HazSz,F.FelvUgyiratszam" + csoportKifejezes + ",CONVERT(VARCHAR(10),\r\n                            dbo.MaxDate(dbo.MaxDate(F.FolyositasDatum,'{1}'),\r\n                                ISNULL((SELECT TOP 1 Vege FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Vege BETWEEN '{1}' AND '{2}'),'1900.01.01'))\r\n                        ,102) + ' - '+\r\n                        CONVERT(VARCHAR(10),\r\n                            dbo.MinDate(dbo.MinDate(F.MegszunesDatuma,'{2}'),\r\n                                ISNULL((SELECT TOP 1 Kezdete FROM EllSzunet ss WHERE ss.FelvetelID=f.felvetelid AND Kezdete BETWEEN '{1}' AND '{2}'),'2900.01.01'))\r\n                        ,102)\r\n                         AS tartam,\r\n                        (CASE  WHEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) IS NOT NULL THEN (SELECT TOP 1 CONVERT(varchar(100),Ugyiratszam,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) ELSE F.FelvUgyiratszam END) AS felul\r\n                        ,(SELECT TAJSzam FROM SzeUgyfel Sz WHERE B.CimzettUgyfelID=Sz.UgyfelID) AS TAJ FROM (SELECT PugyID,CimzettUgyfelID,CimzettJogiSzemelyID,BontasJogcimID,Osszeg,UtalasTipusID,CimzettTelepulesID,CimzettUtcaID,CimzettHazszam FROM PugyPenzugyBontas WHERE UtalasDatum IS NULL AND Fizetve='N' AND Esedekesdatum BETWEEN '{1}' AND '{2}' AND Osszeg>0) AS B LEFT OUTER JOIN PugyPenzugy AS P ON B.PugyID=P.PugyID INNER JOIN EllFelvetel F ON F.FelvetelID=P.FelvetelID INNER JOIN EllForma Ef ON F.EllFormaID=Ef.EllFormaID LEFT OUTER JOIN CimTelepules T ON B.CimzettTelepulesID=T.TelepulesID LEFT OUTER JOIN CimUtca AS U ON B.CimzettUtcaID=U.UtcaID" + tajAdoszam2 + " WHERE F.EllFormaID IN (1103,17002) AND " + JarasEgyszUtalas.pugyFelt("P"),
                TextBoxKTK.Text,
                MyMasterPage.DatumEsedekesseg.getDatumFromValue(),
                MyMasterPage.DatumEsedekesseg.getDatumToValue());

            if (selectCommand != null)
            {
                // Placeholder order differs from excelHiv: {3} is the case-number field, {4} the
                // count (plus arrears in mode 2) placed before TAJ. In mode 0 this gives name,
                // felul, postcode, city, street, Kerek, label, dbname, period, count and TAJ,
                // eleven columns.
                selectCommand = string.Format("SELECT CimzettNev{3},IrSzam,TelepulesNev,HazSz{1},dbname,tartam{4},TAJ FROM ({0}) k GROUP BY CimzettNev,IrSzam,TelepulesNev,HazSz{2},dbname,tartam,TAJ,felul"
                    , selectCommand, csoportKifejezes2, csoportMezok, ellatasFelulvizsgalat2, darabszam);

                string outputType = "xls";

                switch (MyMasterPage.TextFileType)
                {

                    case "0":
                        outputType = "xls";
                        break;
                    case "1":
                        outputType = "Csv";
                        break;
                    case "2":
                        outputType = "xls";
                        break;
                    case "3":
                        outputType = "xlsx";
                        break;
                }

                string filename = string.Format("tablazat{0}", MyMasterPage.MasterPage.getUser());

                string contentToOutfile = string.Format("tablazat{0}.{1}", MyMasterPage.MasterPage.getUser(), outputType);

                string physicalFileName = string.Format("{0}{1}\\{2}"
                                , Request.PhysicalApplicationPath
                                , FileStoreTemp.DIR_TEMP
                                , contentToOutfile);

                string physicalFullFileName = string.Format("~/{0}/{1}", FileStoreTemp.DIR_TEMP, contentToOutfile);

                DataTable myDt = MyMasterPage.selectAllDataBase(selectCommand, true, false);

                if (myDt != null && myDt.Rows.Count > 0)
                {
                    foreach (DataRow myRow in myDt.Rows)
                    {
                        // House numbers are repaired the same way as in excelHiv before export.
                        myRow["HazSz"] = JarasEgyszUtalas.repairStreetNumber(myRow["HazSz"].ToString());
                    }
                }

                try
                {
                    if (myDt != null && myDt.Rows.Count > 0 && headerNames != null)
                    {
                        if (MyMasterPage.TextFileType.Equals("1"))
                        {
                            ExcelFunctions.exportAndSave(Page, contentToOutfile, physicalFullFileName, physicalFileName, new ExcelInfo(headerNames, myDt, felulvizsgalatCelltype));
                        }
                        else if (MyMasterPage.TextFileType.Equals("0"))
                        {
                            ExcelFunctions.exportAndSave(Page, contentToOutfile, physicalFullFileName, physicalFileName, new ExcelInfo(headerNames, myDt));
                        }
                        else
                        {
                            ExcelFunctions.Sql2Xls(Page, myDt
                                                , filename
                                                , "." + outputType
                                                , headerNames
                                                , MyMasterPage.ExcelHyperLink
                                                , 2
                                                , "ures");
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    MyMasterPage.MasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }
            }
        }

        /// <summary>
        /// Saves the office head's name from the master into its cookie property before anything
        /// else, so the value is stored even when the confirmation dialog interrupts the print. The
        /// report then runs directly, or only after the user confirms the question list.
        /// </summary>
        protected void NyomtatasKepClick(object sender, EventArgs e)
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


        /// <summary>
        /// OK on the question list runs the same print step that the check would have run directly.
        /// </summary>
        private void ButtonQuestionOk_Click(object sender, ImageClickEventArgs e)
        {

            nyomtatasClick();
        }

        /// <summary>
        /// Prepares the print report in two parts. First, on an open connection, it updates the
        /// notices and stores the transferring party's name in the session. Then it stores a
        /// summary command through Store and, if the transfer list box is ticked, a detail command
        /// with its parameters, and opens the report popup.
        /// </summary>
        protected void nyomtatasClick()
        {

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                MyMasterPage.kozlemenyUpdate(con, DropDownListKozlemeny1.SelectedIndex, DropDownListKozlemeny2.SelectedIndex, DropDownListKozlemeny3.SelectedIndex);

                int hivatalSzamlaszamID;
                // A non-numeric or empty selection leaves the ID at 0, and the lookup then runs
                // with 0.
                int.TryParse(DropDownListHivatalSzamlaszam.SelectedValue, out hivatalSzamlaszamID);

                // Reads the transferring party's name for the selected account type. ISNULL turns
                // a NULL name into an empty string so the fallback below catches it.
                string utaloNeve = DBFuncs.getValueFromSqlCon<string>(con, "SELECT ISNULL(UtaloNeve,'') UtaloNeve FROM PugyUtalasTipus WHERE PugyUtalasTipusID=" + hivatalSzamlaszamID, null, "UtaloNeve", false, null);

                // An empty stored name falls back to the full name of the current Reg user, so the
                // report always has some name in the session when the lookup returned a row.
                if (utaloNeve == "")
                {
                    Reg reg = Reg.getCurrentReg(this);

                    utaloNeve = reg.getFullNev();

                }


                // Saved under the report-functions session key. It is written before the report
                // parameters are stored and before the popup opens.
                SessionFunctions.putSessionStat<string>(Page, StringFunctions.ReportFunctions.SESSION_UTALO_NEVE, utaloNeve);

            }

            // Csoportosit
            string csoportKifejezes = "";
            string csoportKifejezes2 = "";

            // Csoportosit
            MyMasterPage.GetOsszevonasMertek(out csoportKifejezes, out csoportKifejezes2);

            SqlCommand sqlStat = new SqlCommand();



            string alairasok = MyMasterPage.GetAlairasok();



            // Szummazo rekordok

            string selectCommand = "SELECT COUNT(*) fo, SUM(KifizetendoKerek) osszeg,dbname FROM (SELECT B.EllFormaTeljesNev,B.CimzettNevSzul AS CimzettNev, SUM(KifizetendoKerek) AS KifizetendoKerek \r\n                        FROM PugyTetelekWebViewFirst B WHERE " + MyMasterPage.GetWhereString(true) + " GROUP BY " + csoportKifejezes2 + " B.CimzettID,B.CimzettNevSzul,B.CimzettSzamlaSzam,B.UtalasCim,B.EllFormaTeljesNev,B.Penznem,B.Adoszam ) csop GROUP  BY dbname";

            // The summary query above counts groups and sums amounts per dbname, grouping with the
            // master's prefix plus the recipient, account, address, form, currency and tax-number
            // columns. It is then rewritten by newSelect.
            SqlDataSource ds = new SqlDataSource();
            ds.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            ds.SelectCommand = selectCommand;

            selectCommand = MyMasterPage.newSelect(ds, false, true, false).SelectCommand;

            // Folds the per-dbname totals into one row and adds the signature text as a literal
            // column, with null treated as empty and quotes doubled. For example, one dbname with
            // 3 groups totalling 30000 and another with 2 totalling 12000 give fo = 5 and osszeg =
            // 42000.
            string selectCommand2 = string.Format("SELECT SUM(fo) fo, SUM(ISNULL(osszeg,0)) osszeg,'{1}' AS alairasok FROM ({0}) k", selectCommand, (alairasok ?? "").Replace("'", "''"));

            sqlStat.CommandText = selectCommand2;



            // The summary is stored under the current module ID whether or not the transfer list
            // is requested, but only the detail branch below opens the report.
            Store.storeReportSummary<SqlCommand>(Page, "", WebIKSZ.getModulIDStat().ToString(), sqlStat);

            string where = MyMasterPage.GetWhereString(true);

            SqlCommand sqlPara = new SqlCommand();

            // Atadojegyzek
            if (GraphicalCheckBoxAtadojegyzek.Checked)
            {
                // The case-number grouping is added only now, after the summary was built, so the
                // summary groups never split by case number while the detail rows can.
                if (!MyMasterPage.CheckBoxOsszevonUgyirat)
                {
                    csoportKifejezes2 += "B.FelvUgyiratSzam ,";
                }


                // Detail rows per payee group. rank numbers rows from 1 within each form name in
                // payee-name order, so each form's list restarts at 1.
                selectCommand = "SELECT B.EllFormaTeljesNev,B.CimzettNevSzul AS CimzettNev, B.UtalasCim, ISNULL(B.Adoszam,'') AS Adoszam," + csoportKifejezes + " AS EsedekesDatum, SUM(B.KifizetendoKerek) AS Kifizetendo,B.Penznem,row_number() over ( PARTITION BY B.EllFormaTeljesNev ORDER BY B.CimzettNevSzul) AS rank  FROM PugyTetelekWebViewFirst B WHERE " + where + " GROUP BY " + csoportKifejezes2 + " B.CimzettID,B.CimzettNevSzul,B.UtalasCim,B.EllFormaTeljesNev,B.Penznem,B.Adoszam ";

                SqlDataSource ds2 = new SqlDataSource();
                ds2.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
                ds2.SelectCommand = selectCommand;


                // When notices are requested, newSelect gets two extra fragments. The notice is
                // MAX of each part, with parts 2 and 3 prefixed by '<br/>' only when present, e.g.
                // 'a', NULL, 'c' gives 'a<br/>c'. The second fragment supplies an empty Kozlemeny.
                if (GraphicalCheckBoxKozlemeny.Checked)
                {
                    selectCommand = MyMasterPage.newSelect(ds2, false, true, true
                            , new string[]{",MAX(ISNULL(B.Kozlemeny1,''))\r\n                    +MAX(CASE WHEN B.Kozlemeny2 IS NULL THEN '' ELSE '<br/>'+B.Kozlemeny2 END)\r\n                    +MAX(CASE WHEN B.Kozlemeny3 IS NULL THEN '' ELSE '<br/>'+B.Kozlemeny3 END) AS Kozlemeny"
                            , ",'' AS Kozlemeny"}).SelectCommand;

                }
                else
                {
                    selectCommand = MyMasterPage.newSelect(ds2, false, true, false).SelectCommand;

                }

                sqlPara.CommandText = selectCommand;

                // The parameter object carries the detail command, the office head's name and the
                // same summary command already stored above, all under the same module ID.
                Store.storeReportParams<JarasEgyszeruRptParam>(Page, "", WebIKSZ.getModulIDStat().ToString(), new JarasEgyszeruRptParam(sqlPara, MyMasterPage.TextHivatalVezeto, sqlStat));

                // The popup window size is passed as 1000 by 670. It opens only in this branch, so
                // an unticked transfer list ends the print after storing the summary.
                PageAndBrowserFunctions.popupNewPage(this, "../../../pages/WinIKSZ_Penzugy/report/JarasPostaRpt.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);

            }

        }

        // Adatküldő változat
        protected void AdatkuldesClick(object sender, EventArgs e)
        {
            ((ScriptManager)((KSZH_Future)MyMasterPage.Master.Master).MyToolkitScriptManager).AsyncPostBackTimeout = 150000;

            // The script manager of the master's own master gets an async postback timeout of
            // 150000 seconds before the check, so the send step, whether run now or after the
            // dialog, has that limit. When the check fails, the finish dialog is shown and its OK
            // continues the send.
            if (!MyMasterPage.MegjelenesitesEllenorzese())
            {
                MyMasterPage.ShowQuestionFinish();

            }
            else
            {
                AdatkuldesClick();
            }
        }


        /// <summary>
        /// OK on the finish question runs the same send step that the check would have run
        /// directly.
        /// </summary>
        private void ButtonQuestionFinishOk_Click(object sender, ImageClickEventArgs e)
        {

            AdatkuldesClick();
        }

        /// <summary>
        /// Builds the send query, validates the daily sequence number and, only if it is valid,
        /// calls the master's CreateTranzakcio with the current WHERE filter on the same open
        /// connection.
        /// </summary>
        protected void AdatkuldesClick()
        {

            string where = MyMasterPage.GetWhereString(true);

            // Csoportosit
            string csoportKifejezes = "";
            string csoportKifejezes2 = "";

            // The returned string is not used further here; only the grouping fragment is needed.
            string nextDayAllowArray = MyMasterPage.GetOsszevonasMertek(out csoportKifejezes, out csoportKifejezes2);

            // Csoportosit
            if (!MyMasterPage.CheckBoxOsszevonUgyirat)
            {
                // Without case-number merging, each case number forms its own group; the trailing
                // comma keeps the GROUP BY prefix valid before B.CimzettSzamlaSzam.
                csoportKifejezes2 += "FelvUgyiratSzam,";
            }

            // Groups by account number, name, address and form, summing amounts, so one payee with
            // one account and one form yields one line per group.
            string selectCommand = "SELECT B.CimzettSzamlaSzam,B.CimzettNev,B.UtcaNev,B.CimzettHazszam,B.TelepulesNev,B.IrSzam,sum(B.KifizetendoKerek) KifizetendoKerek\r\n                            ,EllFormaTeljesNev\r\n                           FROM PugyTetelekWebViewFirst B Where " + MyMasterPage.GetWhereString(true) + " GROUP BY " + csoportKifejezes2 + " B.CimzettSzamlaSzam,B.CimzettNev,B.UtcaNev,B.CimzettHazszam,B.TelepulesNev,B.IrSzam,B.EllFormaTeljesNev ";


            SqlDataSource ds = new SqlDataSource();
            ds.ConnectionString = Fuggvenyek.ConnS_Func_Ret();
            ds.SelectCommand = selectCommand;

            selectCommand = MyMasterPage.newSelect(ds, false, true, true).SelectCommand;


            // The ORDER BY is appended after newSelect's rewrite so it applies to the final
            // command, sorting by form name and then payee name.
            selectCommand += " ORDER BY EllFormaTeljesNev,CimzettNev";


            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                {
                    con.Open();
                }

                // Allomany hiba
                if (!CreateAllomany(con, selectCommand, true))
                {
                    // An invalid daily sequence number stops the send here, before
                    // CreateTranzakcio, and the master's message label already explains why.
                    return;
                }



                // Vegrehajtas tabla modositasa, ugyiratba tetel letrehozasa, van-e elozmeny, kifizetendobol levonas
                MyMasterPage.CreateTranzakcio(con, where);


            }

        }


        /// <summary>
        /// Only validates the daily sequence number typed on the page. The connection, query and
        /// flag parameters are accepted but the result depends on the number alone.
        /// </summary>
        public bool CreateAllomany(SqlConnection con, string sql, bool orig)
        {
            int napiSorszam;
            // Text that is not a whole number fails TryParse, and 0 or negatives fail the range
            // check. For example "abc" and "0" are rejected and "3" passes.
            if (!int.TryParse(InputTextNapiSorszam.Text, out napiSorszam) || napiSorszam < 1)
            {
                MyMasterPage.setLabelUzenet("Hibás napisorszám! A napisorszám nem lehet 1-nél kisebb!");

                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
